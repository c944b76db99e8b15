/*
 * Mounts a folder under /media so it looks like a card drive, then checks Global.GetCardInfo: it
 * reads the card's info block into Global.CurrentCard and turns the header and image name into a
 * file path, or it returns false and leaves the card cleared. Each test first replaces
 * Global.CurrentCard, because that state is static and shared with the other tests.
 */
using System.Linq;
using UpAndGo;
using Utility;
using Xunit;

public class CardTests
{
    [Fact]
    public void CardsGiveTheirFlashFilePathAndADriveWithoutImageAClearedCard()
    {
        Global.CurrentCard = new RemovableMedia();
        using (StandInCard card = new StandInCard("uptest-card"))
        {
            // The bind mount sits under /media/, so RemovableMedia counts it as a card drive once
            // it is ready.
            Assert.Contains(card.Index, Global.CurrentCard.GetIndexDrives().Cast<int>());

            card.Image("FAST.bin", "FASTCARD 1.0\nSERIAL=F1\nNAME=Fast 6000\nVERSION=1.2\nLANGUAGE=IT\nBRAND=mivero\nUNLOCK=K9");
            Assert.True(Global.GetCardInfo(card.Index));
            Assert.Equal("/Software/Files//SX6000/SX6000-00-IT", Global.CurrentCard.FileName);
            Assert.Equal("FASTCARD 1.0", Global.CurrentCard.Header);
            Assert.Equal(new[] { "F1", "Fast 6000", "1.2", "mivero", "K9" }, new[] { Global.CurrentCard.Serial,
                Global.CurrentCard.Name, Global.CurrentCard.Version, Global.CurrentCard.Brand, Global.CurrentCard.UnlockCode });

            card.Image("ST5000-03.BIN", "ST5000\nSERIAL=S1\nLANGUAGE=EN");
            Assert.True(Global.GetCardInfo(card.Index));
            // Here the two digits after the family come from the -03 suffix of the image name. The
            // .BIN extension is matched whatever its case.
            Assert.Equal("/Software/Files//SX5000/SX5000-03-EN", Global.CurrentCard.FileName);
            // Image replaces every file in the folder, and ReadBinInfo clears the card first. So
            // fields that are missing from this second info block come back null and do not keep
            // the first card's values.
            Assert.Null(Global.CurrentCard.Name);

            card.Image("readme.txt", "FASTCARD 1.0\nSERIAL=F1");
            // With no .bin file in the folder, GetCardInfo answers false and every field is null
            // again, the file name included.
            Assert.False(Global.GetCardInfo(card.Index));
            Assert.Null(Global.CurrentCard.Serial);
            Assert.Null(Global.CurrentCard.FileName);
        }
    }

    [Fact]
    public void TheHeaderAndFileNamePickTheFamilyOrRejectTheCard()
    {
        Global.CurrentCard = new RemovableMedia();
        using (StandInCard card = new StandInCard("uptest-rules"))
        {
            card.Image("FAST.bin", "FASTCARD 4\nLANGUAGE=DE");
            Assert.True(Global.GetCardInfo(card.Index));
            // The image name is the same, but header FASTCARD 4 gives the SX8000 family, where
            // FASTCARD 1.0 gave SX6000.
            Assert.Equal("/Software/Files//SX8000/SX8000-00-DE", Global.CurrentCard.FileName);

            card.Image("ST5000.bin", "ST5000\nLANGUAGE=DE");
            Assert.True(Global.GetCardInfo(card.Index));
            // When the ST5000 image name has no suffix, the expected path carries 01.
            Assert.Equal("/Software/Files//SX5000/SX5000-01-DE", Global.CurrentCard.FileName);

            card.Image("FAST.bin", "FASTCARD 5");
            // A later FASTCARD version, a header cut short and an unknown family all return false.
            // So does the drive index -1.
            Assert.False(Global.GetCardInfo(card.Index));
            card.Image("FAST.bin", "FAST");
            Assert.False(Global.GetCardInfo(card.Index));
            card.Image("OTHER.bin", "OTHERCARD 1");
            Assert.False(Global.GetCardInfo(card.Index));
            Assert.False(Global.GetCardInfo(-1));
        }
    }
}
