/*
 * Tests BBDownload against a local HTTP server. It covers a download into memory, a download to a
 * file with progress, and a list of files saved under names that carry the version, resumed from
 * partial local files with Range requests. It also covers a missing file, and a transfer cut off
 * by a reset that is finished on the next call. FileServer records every Range header it receives,
 * so the tests can check where each transfer resumed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Utility;
using Xunit;

/// <summary>Serves files from 127.0.0.1, honouring "Range: bytes=N-", in place of the download server.</summary>
sealed class FileServer : IDisposable
{
    /// <summary>
    /// Keyed by the request's absolute path, such as /fw/card.bin. The test fills it before
    /// BBDownload asks for the file.
    /// </summary>
    public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
    /// <summary>
    /// Written from the serving thread under a lock and read by the tests after the download
    /// returns.
    /// </summary>
    public readonly List<string> Ranges = new List<string>();
    public readonly string Url;
    readonly HttpListener _listener = new HttpListener();

    public FileServer()
    {
        // Binding to port 0 lets the system pick a free port. That port is released at once for
        // HttpListener to take.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        _listener.Prefixes.Add(Url + "/");
        _listener.Start();
        // A background thread, so it does not keep the test host alive. It ends when Close makes
        // GetContext throw one of the two exceptions caught below.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        try
        {
            while (true)
            {
                HttpListenerContext context = _listener.GetContext();
                byte[] body;
                if (!Files.TryGetValue(context.Request.Url.AbsolutePath, out body))
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    continue;
                }
                string range = context.Request.Headers["Range"];
                int start = 0;
                if (range != null)
                {
                    lock (Ranges) Ranges.Add(range);
                    // Only the open-ended form bytes=N- is parsed. For bytes=30000- on a
                    // 100000-byte body, start is 30000 and the reply is 206 with Content-Range
                    // bytes 30000-99999/100000.
                    start = int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
                    context.Response.StatusCode = 206;
                    context.Response.AddHeader("Content-Range", "bytes " + start + "-" + (body.Length - 1) + "/" + body.Length);
                }
                // Without a Range header, start stays 0 and the whole body goes out with status
                // 200.
                context.Response.ContentLength64 = body.Length - start;
                context.Response.OutputStream.Write(body, start, body.Length - start);
                context.Response.Close();
            }
        }
        catch (HttpListenerException) { }
        catch (ObjectDisposedException) { }
    }

    public void Dispose()
    {
        _listener.Close();
    }
}

public class DownloadTests
{
    /// <summary>
    /// 100000 bytes of a repeating pattern, i*7 cut to a byte, so a misplaced or missing chunk
    /// shows up in the comparison.
    /// </summary>
    static readonly byte[] Content = Enumerable.Range(0, 100000).Select(i => (byte)(i * 7)).ToArray();

    [Fact]
    public void ABinaryIsDownloadedIntoMemory()
    {
        using (FileServer server = new FileServer())
        {
            server.Files["/fw/card.bin"] = Content;
            BBDownload download = new BBDownload { RemoteFile = server.Url + "/fw/card.bin" };
            ManualResetEvent done = new ManualResetEvent(false);
            download.TransferCompleted += () => done.Set();
            download.DownloadBytes();
            // The test waits up to ten seconds for TransferCompleted instead of taking
            // DownloadBytes' return as the end of the transfer.
            Assert.True(done.WaitOne(10000));
            Assert.Equal(0, download.ReturnCode);
            Assert.Equal(Content, download.RemoteBytes);
        }
    }

    [Fact]
    public void AFileIsDownloadedWithItsProgress()
    {
        using (FileServer server = new FileServer())
        {
            server.Files["/setup.exe"] = Content;
            BBDownload download = new BBDownload { RemoteFile = server.Url + "/setup.exe", LocalFile = Path.Combine(TestSupport.TempDir(), "setup.exe") };
            List<long> progress = new List<long>();
            ManualResetEvent done = new ManualResetEvent(false);
            download.TransferProgress += percent => { lock (progress) progress.Add(percent); };
            download.TransferCompleted += () => done.Set();
            download.DownloadFile();
            Assert.True(done.WaitOne(10000));
            Assert.Equal(0, download.ReturnCode);
            Assert.Equal(Content, File.ReadAllBytes(download.LocalFile));
            // Progress is reported as a percentage and reaches 100 by the end.
            Assert.Equal(100, progress.Max());
        }
    }

    [Fact]
    public void FilesAreResumedFromThePartialLocalFile()
    {
        using (FileServer server = new FileServer())
        {
            server.Files["/maps/map.img"] = Content;
            server.Files["/maps/new.dat"] = Content.Take(5000).ToArray();
            string folder = TestSupport.TempDir() + "/";
            // The partial file has 30000 bytes and uses the local name of the first download:
            // remote map.img with server version 5 is saved as map.5.000.
            File.WriteAllBytes(folder + "map.5.000", Content.Take(30000).ToArray());
            BBDownload download = new BBDownload
            {
                RemoteHost = server.Url, LocalFolder = folder, RemoteFolders = new[] { "maps", "maps" },
                RemoteFiles = new[] { "map.img", "new.dat" }, ServerVersion = new[] { "5", "2" }
            };
            List<string> events = new List<string>();
            download.TransferStarted += (index, size, pos) => events.Add("started " + index + " " + size + " " + pos);
            download.TransferPartialCompleted += () => events.Add("partial");
            download.TransferCompleted += () => events.Add("completed");
            download.TransferError += () => events.Add("error");
            download.DownloadHttpFiles();

            Assert.Equal(0, download.ReturnCode);
            // TransferStarted carries the file's index, the bytes still to fetch and the position
            // it resumes from. For map.img, 100000 less the 30000 on disk gives 70000 from 30000.
            // new.dat has no partial file, so it starts at 0 for its 5000 bytes. Each file ends
            // with partial, and the whole list ends with completed.
            Assert.Equal(new[] { "started 0 70000 30000", "partial", "started 1 5000 0", "partial", "completed" }, events);
            // Both files are requested with a Range header, even the one that starts from 0.
            Assert.Equal(new[] { "bytes=30000-", "bytes=0-" }, server.Ranges);
            Assert.Equal(Content, File.ReadAllBytes(folder + "map.5.000"));
            // The second file is named from its own version, 2.
            Assert.Equal(5000, new FileInfo(folder + "new.2.000").Length);
        }
    }

    [Fact]
    public void AMissingRemoteFileRaisesTheError()
    {
        using (FileServer server = new FileServer())
        {
            BBDownload download = new BBDownload
            {
                RemoteHost = server.Url, LocalFolder = TestSupport.TempDir() + "/", RemoteFolders = new[] { "maps" },
                RemoteFiles = new[] { "missing.img" }, ServerVersion = new[] { "1" }
            };
            bool error = false;
            download.TransferError += () => error = true;
            // The server answers 404 for any path it does not hold.
            download.DownloadHttpFiles();
            Assert.True(error);
            // ReturnCode 1 marks the failed run, against 0 for success.
            Assert.Equal(1, download.ReturnCode);
        }
    }

    [Fact]
    public void ADownloadCutOffIsResumedOnTheNextCall()
    {
        // A bare socket listener plays a server that breaks off in mid-transfer.
        TcpListener cut = new TcpListener(IPAddress.Loopback, 0);
        cut.Start();
        new Thread(() =>
        {
            // Answers the size request, then breaks the ranged download off with a reset.
            for (int i = 0; i < 2; i++)
                using (Socket socket = cut.AcceptSocket())
                {
                    // The request is read without being parsed. Each of the two connections gets
                    // the same 200 header, which announces all 100000 bytes.
                    socket.Receive(new byte[4096]);
                    socket.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nConnection: close\r\nContent-Length: " + Content.Length + "\r\n\r\n"));
                    // Only the first 40000 bytes are sent, and that is where the next call should
                    // resume.
                    socket.Send(Content, 40000, SocketFlags.None);
                    Thread.Sleep(300);
                    // A zero linger time makes the close send a reset instead of a normal end. The
                    // client then sees an error rather than a short reply that looks complete.
                    socket.LingerState = new LingerOption(true, 0);
                }
        }) { IsBackground = true }.Start();
        BBDownload download = new BBDownload
        {
            RemoteHost = "http://127.0.0.1:" + ((IPEndPoint)cut.LocalEndpoint).Port, LocalFolder = TestSupport.TempDir() + "/",
            RemoteFolders = new[] { "maps" }, RemoteFiles = new[] { "map.img" }, ServerVersion = new[] { "5" }
        };
        download.DownloadHttpFiles();
        // The cut-off run fails with ReturnCode 1 but keeps the 40000 bytes received in map.5.000.
        Assert.Equal(1, download.ReturnCode);
        cut.Stop();

        using (FileServer server = new FileServer())
        {
            server.Files["/maps/map.img"] = Content;
            // The same BBDownload, now pointed at a working server, picks up from the partial
            // file.
            download.RemoteHost = server.Url;
            download.DownloadHttpFiles();
            Assert.Equal(0, download.ReturnCode);
            // Only the second call's request reaches this server, and it resumes at 40000.
            Assert.Equal(new[] { "bytes=40000-" }, server.Ranges);
            Assert.Equal(Content, File.ReadAllBytes(download.LocalFolder + "map.5.000"));
        }
    }
}
