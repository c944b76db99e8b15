/*
 * Downloads over HTTP in three ways. DownloadBytes fetches RemoteFile into RemoteBytes,
 * DownloadFile saves RemoteFile to LocalFile, and DownloadHttpFiles fetches a batch synchronously,
 * resuming each file from what already exists locally. Callers set the properties and subscribe to
 * the events first. ReturnCode starts at 1 and is only set to 0 on success. The two asynchronous
 * methods raise TransferCompleted even after a failure, so handlers read ReturnCode to tell the
 * cases apart.
 */
using System.Net;
using System.IO;
using System;

namespace Utility
{
	public class BBDownload
	{
		#region DECLARATIONS
		private string _remoteFile = "";
		private string _localFile = "";
		private string _localFolder = "";
		private string _remoteHost = "";

		private byte[] _remoteBytes;
		private string[] _remoteFolders;
		private string[] _remoteFiles;
		private string[] _localFiles;
		private string[] _srvVersion;

		private int _retCode = 1;
		private byte[][] _bytesRet;
		#endregion

		#region EVENTS
		public delegate void HandlerTransferStarted(int index, long size, int pos);
		public event HandlerTransferStarted TransferStarted;
		
		public delegate void HandlerTransferProgress(long bytesRead);
		public event HandlerTransferProgress TransferProgress;

		public delegate void HandlerTransferPartialCompleted();
		public event HandlerTransferPartialCompleted TransferPartialCompleted;

		public delegate void HandlerTransferCompleted();
		public event HandlerTransferCompleted TransferCompleted;
	
		public delegate void HandlerTransferError();
		public event HandlerTransferError TransferError;
		#endregion

		#region GET/SET PROPERTIES
		public string RemoteHost
		{
			get{ return _remoteHost; }
			set{_remoteHost = value;}
		}
		public string RemoteFile
		{
			get{ return _remoteFile; }
			set{_remoteFile = value;}
		}
		public string[] RemoteFiles
		{
			get{ return _remoteFiles; }
			set{_remoteFiles = value;}
		}
		public string[] RemoteFolders
		{
			get{ return _remoteFolders; }
			set{_remoteFolders = value;}
		}
		public byte[] RemoteBytes
		{
			get{ return _remoteBytes; }
			set{_remoteBytes = value;}
		}
		public string[] ServerVersion
		{
			get{ return _srvVersion; }
			set{_srvVersion = value;}
		}
		public string[] LocalFiles
		{
			get{ return _localFiles; }
			set{_localFiles = value;}
		}
		public string LocalFile
		{
			get{ return _localFile; }
			set{_localFile = value;}
		}
		public string LocalFolder
		{
			get{ return _localFolder; }
			set{_localFolder = value;}
		}
		public byte[][] DownloadedBytes
		{
			get{ return _bytesRet; }
		}
		public int ReturnCode
		{
			get{ return _retCode; }
		}
		#endregion

		#region DOWNLOAD BYTES HTTP
		public void DownloadBytes()
		{
			using(WebClient myWebClient = new WebClient())
			{
			
				// The WebClient is disposed as soon as the using block ends, while this
				// asynchronous call is still running.
				myWebClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(myWebClient_DownloadDataCompleted);
				myWebClient.DownloadDataAsync(new System.Uri(_remoteFile));
				
			}

		}

		/// <summary>
		/// e.Result is read only when Error is null, because reading it after a failure throws.
		/// </summary>
		private void myWebClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
		{
            if(e.Error == null)
			{
                _retCode = 0;
				_remoteBytes = e.Result;
			}

			if(TransferCompleted != null)
                TransferCompleted();

        }
        #endregion

        #region DOWNLOAD HTTP
        public void DownloadFile()
		{
			using(WebClient myWebClient = new WebClient())
			{
			
				myWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(myWebClient_DownloadProgressChanged);
				myWebClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(myWebClient_DownloadFileCompleted);
				
				myWebClient.DownloadFileAsync(new System.Uri(_remoteFile), _localFile);
				
			}

        }

		private void myWebClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			if(e.Error == null)
                _retCode = 0;

			if(TransferCompleted != null)
                TransferCompleted();

        }

		/// <summary>
		/// Passes the percentage complete, 0 to 100, whereas DownloadHttpFiles passes a byte count,
		/// so handlers get different units depending on the method.
		/// </summary>
		private void myWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{

			if (TransferProgress != null)
                TransferProgress(e.ProgressPercentage);
		}
        #endregion

        #region DOWNLOAD HTTP RESUME
        /// <summary>
        /// Runs on the calling thread. RemoteFolders and ServerVersion are indexed in step with
        /// RemoteFiles and need at least as many items. LocalFolder is joined to each name with no
        /// separator added. The first failure stops the batch and raises TransferError instead of
        /// TransferCompleted, leaving earlier files complete.
        /// </summary>
        public void DownloadHttpFiles()
		{
			HttpWebResponse WebRsp = null;
			Stream WebStream = null;
			FileStream LocalFileStream = null;

			int iLenRead;
			int iLenBuf = 2048;
			byte[] inBuf = new byte[iLenBuf];

			try 
			{
				for(int i=0; i<_remoteFiles.Length; i++)
				{					
					// The text after the last dot is replaced. For example, "map.img" with server
					// version "5" becomes "map.5.000".
					string ext = _remoteFiles[i].Substring(_remoteFiles[i].LastIndexOf(".")+1);
					// A name with no dot makes LastIndexOf return -1, so ext is the whole name and
					// all of it is removed: "readme" with version "5" becomes "5.000".
					string LocalFilePath = _localFolder + _remoteFiles[i].Remove(_remoteFiles[i].Length - ext.Length) + _srvVersion[i]+".000";

					long lFilePos = 0;
					if (System.IO.File.Exists(LocalFilePath)) 
						lFilePos = new System.IO.FileInfo(LocalFilePath).Length;

					// Convert.ToInt32 throws for a local file longer than int.MaxValue bytes,
					// which ends the batch through the catch block.
					int iStartPos = System.Convert.ToInt32(lFilePos);

					// get file size
					HttpWebRequest CheckRequest = (HttpWebRequest)WebRequest.Create(_remoteHost + "/" + _remoteFolders[i]+ "/" + _remoteFiles[i]);
					CheckRequest.Credentials = CredentialCache.DefaultCredentials;
					// This first response is used only for ContentLength, the full remote size,
					// and is closed unread. A server that sends no length gives -1, so no range is
					// requested and the size check below throws.
					WebRsp = (HttpWebResponse)CheckRequest.GetResponse();				
					long lReqSize = WebRsp.ContentLength;
					WebRsp.Close();
					CheckRequest = null;
					WebRsp = null;

					// Create request and set range in source file.
					HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(_remoteHost + "/" + _remoteFolders[i]+ "/" + _remoteFiles[i]);
					webRequest.Credentials = CredentialCache.DefaultCredentials;

					// download only difference
					if (lFilePos < lReqSize)
					{
						// For example, with 1000 local bytes of a 4000-byte file, only the
						// remaining 3000 are fetched and appended. A local file already at full
						// length skips straight to the size check.
						webRequest.AddRange(iStartPos);
						WebRsp = (HttpWebResponse)webRequest.GetResponse();
						WebStream = WebRsp.GetResponseStream();

						// Move pointer to the end of the file.
						if (iStartPos == 0)
						{
							LocalFileStream = new System.IO.FileStream(LocalFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
						}
						else
						{
							LocalFileStream = new System.IO.FileStream(LocalFilePath, FileMode.Append, FileAccess.Write, FileShare.None);
						}

						if(TransferStarted != null) TransferStarted(i ,WebRsp.ContentLength ,iStartPos);

						// Read File. If we still have more to read, loop.
						while ((iLenRead = WebStream.Read(inBuf, 0, inBuf.Length)) > 0)
						{
							LocalFileStream.Write(inBuf, 0, iLenRead);
							// Reports the whole local file length, including bytes from earlier
							// runs.
							if (TransferProgress != null) TransferProgress(LocalFileStream.Length);
						}

						// check that everything is OK now.
						if (WebStream.CanRead != true) 
							throw new System.Exception();

						// Close both files.
						LocalFileStream.Close();
						WebStream.Close();
						WebRsp.Close();

					}

					// check size are the same
					FileInfo fileInfo = new System.IO.FileInfo(LocalFilePath);
					// Only a file of exactly the remote size counts as done; a longer local file
					// or a short read ends up in the catch block.
					if (fileInfo.Length != lReqSize)
						throw new System.Exception();

					// partial download completed
					if(TransferPartialCompleted != null)
						TransferPartialCompleted();
				}
				
				_retCode = 0;

				// full download completed
				if(TransferCompleted != null)
					TransferCompleted();
			}
			catch(System.Exception)
			{
				if(TransferError != null)
					TransferError();
			}

			// Streams still open after an exception are closed here, so the local file can be
			// resumed later.
			if(WebRsp != null)
				WebRsp.Close();
			if(LocalFileStream != null)
				LocalFileStream.Close();
			if(WebStream != null)
				WebStream.Close();
		}
		#endregion

	}

}
