/*
 * Drives the program's dialogs. It closes a modal message from a second thread, answers a yes/no
 * message by clicking its buttons, reads the upgrade notice's text, and checks how BBTabControl
 * lays out its pages when its tabs are hidden. ShowDialog blocks the test thread until the form
 * closes, so the clicks run from Application.Idle or from the Shown event.
 */
using System.Drawing;
using System.Windows.Forms;
using Quavetec;
using UpAndGo;
using Xunit;

public class DialogTests
{
    [Fact]
    public void AMessageIsClosedFromAnotherThread()
    {
        Global.Message = null;
        // ShowMessage below blocks this thread until its form is closed, so the closing has to
        // come from another thread. That thread waits until the form is shown before it calls
        // CloseMessage.
        System.Threading.Thread closer = new System.Threading.Thread(() =>
        {
            TestSupport.WaitFor(() => TestSupport.Shown(Global.Message));
            Global.CloseMessage();
        });
        closer.Start();
        Global.ShowMessage("Reading the card", false);
        closer.Join();
        Assert.Null(Global.Message);
        Assert.Empty(Application.OpenForms);
    }

    [Fact]
    public void YesNoAnswersWhichButtonWasClicked()
    {
        // The answer is registered before the dialog opens and runs on the first idle after the
        // FormMessage is shown. The No button maps to Cancel, the Ok button to OK.
        TestSupport.Answer<FormMessage>(form => ((Button)TestSupport.Find(form, "btnNo_OkNo")).PerformClick());
        Assert.Equal(DialogResult.Cancel, Global.ShowMessageYesNo("Update?"));
        TestSupport.Answer<FormMessage>(form => ((Button)TestSupport.Find(form, "btnOk_OkNo")).PerformClick());
        Assert.Equal(DialogResult.OK, Global.ShowMessageYesNo("Update?"));
    }

    [Fact]
    public void TheUpgradeNoticeShowsItsTextWithTheLinkAndClosesOnOk()
    {
        string text = null;
        using (FormMakeUpgrade notice = new FormMakeUpgrade())
        {
            notice.Shown += (sender, e) =>
            {
                // The text is read inside Shown, while the form still exists, and it is checked
                // after ShowDialog has returned.
                text = TestSupport.Find(notice, "lblMsg").Text;
                ((Button)TestSupport.Find(notice, "btnOk_Ok")).PerformClick();
            };
            Assert.Equal(DialogResult.OK, notice.ShowDialog());
        }
        Assert.StartsWith("MakeUpgrade now becomes simpler", text);
        Assert.EndsWith("\n\nFind out how it works on the website: www.vendor.example/UPandGO/index.html\n", text);
    }

    [Fact]
    public void HiddenTabsLeaveThePagesTheWholeControl()
    {
        using (BBTabControl tabs = new BBTabControl { Size = new Size(300, 120) })
        {
            tabs.TabPages.Add("one");
            Assert.Equal(4, tabs.DisplayRectangle.X);
            tabs.HideTabs = true;
            tabs.Multiline = false;
            // Setting HideTabs forces Multiline on, so the false assignment does not stick. The
            // display rectangle then becomes the whole 300 by 120 area instead of starting 4
            // pixels in.
            Assert.True(tabs.Multiline);
            Assert.Equal(new Rectangle(0, 0, 300, 120), tabs.DisplayRectangle);
        }
    }
}
