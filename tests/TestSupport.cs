/*
 * Helpers shared by the tests: temporary folders, running a command that must succeed, polling for
 * a condition, finding shown forms and their controls, and answering a dialog from
 * Application.Idle. StandInCard makes a folder look like a card in a reader by bind-mounting it
 * under /media. Parallel runs are turned off for the whole assembly because the tests share
 * Global's static state, the open forms and the mounts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSupport
{
    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static void Run(string program, string args, string dir)
    {
        ProcessStartInfo info = new ProcessStartInfo(program, args) { WorkingDirectory = dir, UseShellExecute = false };
        using (Process p = Process.Start(info))
        {
            p.WaitForExit();
            // A non-zero exit code fails the calling test.
            Assert.Equal(0, p.ExitCode);
        }
    }

    public static void WaitFor(Func<bool> condition)
    {
        // Polls every 50 ms for up to 200 tries, about ten seconds, then asserts once more so that
        // a timeout fails the test.
        for (int i = 0; i < 200 && !condition(); i++)
            Thread.Sleep(50);
        Assert.True(condition());
    }

    /// <summary>Shown, with the handle that Invoke needs.</summary>
    public static bool Shown(Form form)
    {
        return form != null && form.Visible && form.IsHandleCreated;
    }

    public static bool AFormIsShown()
    {
        return Application.OpenForms.Cast<Form>().Any(Shown);
    }

    /// <summary>Answers the next dialog of type T, on its own thread, once it is shown.</summary>
    public static void Answer<T>(Action<T> answer) where T : Form
    {
        EventHandler idle = null;
        idle = (sender, e) =>
        {
            // LastOrDefault picks the most recently opened shown form of type T, so a dialog
            // opened over another one is the one answered.
            T form = Application.OpenForms.OfType<T>().LastOrDefault(Shown);
            if (form == null)
                return;
            // The handler removes itself before answering, so each Answer call answers a single
            // dialog even though Idle keeps firing.
            Application.Idle -= idle;
            answer(form);
        };
        Application.Idle += idle;
    }

    public static Control Find(Form form, string name)
    {
        // Searches child controls at every depth. When the name is not found, indexing the empty
        // result throws.
        return form.Controls.Find(name, true)[0];
    }
}

/// <summary>A card in a reader: a folder bind-mounted under /media (needs root).</summary>
sealed class StandInCard : IDisposable
{
    /// <summary>
    /// The files live in this folder, and Root is where the card appears.
    /// </summary>
    public readonly string Folder = TestSupport.TempDir();
    public readonly string Root;

    public StandInCard(string name)
    {
        Root = "/media/" + name;
        Directory.CreateDirectory(Root);
        // A bind mount needs root, and a failed mount stops the test through Run.
        TestSupport.Run("mount", "--bind " + Folder + " " + Root, "/");
    }

    public void Image(string file, string info)
    {
        foreach (string old in Directory.GetFiles(Folder))
            File.Delete(old);
        // The info block ends at the first empty line, so the bytes written after it are never
        // read as fields.
        File.WriteAllText(Path.Combine(Folder, file), info + "\n\n\u0001\u0002 program");
    }

    public int Index
    {
        get
        {
            RemovableMedia media = new RemovableMedia();
            media.GetIndexDrives();
            // The position of Root in the drive list, or -1 when the mount is not listed.
            return Array.IndexOf(media.DriveLetters, Root);
        }
    }

    public void Dispose()
    {
        // Unmounts first, so that Root is an empty directory again and Directory.Delete can remove
        // it.
        TestSupport.Run("umount", Root, "/");
        Directory.Delete(Root);
        Directory.Delete(Folder, true);
    }
}
