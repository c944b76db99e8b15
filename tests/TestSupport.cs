using System;
using System.Diagnostics;
using System.IO;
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
            Assert.Equal(0, p.ExitCode);
        }
    }

    public static void WaitFor(Func<bool> condition)
    {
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
        return Application.OpenForms.Count > 0 && Shown(Application.OpenForms[0]);
    }

    /// <summary>Once a form is shown, runs answer on its thread from a helper thread.</summary>
    public static Thread Answer(Action<Form> answer)
    {
        Thread t = new Thread(() =>
        {
            WaitFor(AFormIsShown);
            Form form = Application.OpenForms[0];
            form.Invoke((MethodInvoker)(() => answer(form)));
        });
        t.Start();
        return t;
    }

    public static Control Find(Form form, string name)
    {
        return form.Controls.Find(name, true)[0];
    }
}

/// <summary>A card in a reader: a folder bind-mounted under /media (needs root).</summary>
sealed class StandInCard : IDisposable
{
    public readonly string Folder = TestSupport.TempDir();
    public readonly string Root;

    public StandInCard(string name)
    {
        Root = "/media/" + name;
        Directory.CreateDirectory(Root);
        TestSupport.Run("mount", "--bind " + Folder + " " + Root, "/");
    }

    public void Image(string file, string info)
    {
        foreach (string old in Directory.GetFiles(Folder))
            File.Delete(old);
        File.WriteAllText(Path.Combine(Folder, file), info + "\n\n\u0001\u0002 program");
    }

    public int Index
    {
        get
        {
            RemovableMedia media = new RemovableMedia();
            media.GetIndexDrives();
            return Array.IndexOf(media.DriveLetters, Root);
        }
    }

    public void Dispose()
    {
        TestSupport.Run("umount", Root, "/");
        Directory.Delete(Root);
        Directory.Delete(Folder, true);
    }
}
