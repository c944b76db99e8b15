/*
 * Runs the program's Main on its own STA thread and plays the user's part. It waits for the
 * insert-card prompt, mounts a card with an image and checks that the card's name and version are
 * shown. It then closes the message, which ends Main, and checks that the card was recorded in the
 * settings.
 */
using System.Threading;
using System.Windows.Forms;
using UpAndGo;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartWaitsForTheCardThenRecordsAndShowsIt()
    {
        Global.Delete();
        Global.Message = null;
        // With IsMkUpgPresent false, Main skips the upgrade notice, so the first form shown is the
        // insert-card prompt.
        Global.IsMkUpgPresent = false;
        // EntryPoint is the Main of the assembly that holds Global. Its forms need the STA
        // apartment set below.
        Thread main = new Thread(() => typeof(Global).Assembly.EntryPoint.Invoke(null, null));
        main.SetApartmentState(ApartmentState.STA);
        main.Start();
        TestSupport.WaitFor(TestSupport.AFormIsShown);

        using (StandInCard card = new StandInCard("uptest-start"))
        {
            card.Image("FAST.bin", "FASTCARD 2\nSERIAL=START1\nNAME=Fast\nVERSION=3.4\nLANGUAGE=EN");
            // The prompt closes once the new card is read. The next message shown is the card's
            // name and version.
            TestSupport.WaitFor(() => TestSupport.Shown(Global.Message));
            Assert.Equal("Fast 3.4", TestSupport.Find(Global.Message, "lblMsg").Text);
            Global.CloseMessage();
            main.Join();
        }

        Assert.False(Global.Settings.FirstLoad);
        Assert.Contains(Global.Settings.Devices, d => d.Serial == "START1" && d.FilePath == "/Software/Files//SX6000/SX6000-00-EN");
    }
}
