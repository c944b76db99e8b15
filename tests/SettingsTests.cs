/*
 * Checks that XmlSettings writes to its XML file, and reads back from it, the first-load flag,
 * card speed, translation, the devices seen and the registration data. It also checks that a file
 * in an older layout loads with defaults and is completed when it is saved again. Each test proves
 * what was written by building a new XmlSettings on the same path.
 */
using System.IO;
using UpAndGo;
using Utility;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void CardsAndRegistrationDataAreWrittenAndReadBack()
    {
        string file = Path.Combine(TestSupport.TempDir(), "settings.xml");
        XmlSettings settings = new XmlSettings(file);
        // A file that does not exist yet gives the defaults: first load, speed -1 and no devices.
        Assert.True(settings.FirstLoad);
        Assert.Equal(-1, settings.CardSpeed);
        Assert.Empty(settings.Devices);

        RemovableMedia card = new RemovableMedia { Serial = "SN1", Name = "Fast", Version = "1.0", FileName = "/f", Language = "IT", Brand = "rennevia" };
        settings.SaveDevice(card);
        // A card without a serial is not recorded, so SN1 is the only device in the file
        // afterwards.
        settings.SaveDevice(new RemovableMedia { Name = "no serial" });
        settings.SaveRegData(new XmlSettings.RegData { Garage = "Garage Rossi", City = "Bologna", CodeReg = "R1" });
        settings.FirstLoad = false;
        settings.CardSpeed = 2;
        settings.Translation = "IT";
        settings.WriteSettings();
        card.Version = "1.1";
        card.Brand = null;
        // Saving the same serial again updates its entry in place. The new version is kept, and
        // the null brand leaves the stored brand as it was.
        settings.SaveDevice(card);
        settings.WriteSettings();

        XmlSettings reread = new XmlSettings(file);
        Assert.False(reread.FirstLoad);
        Assert.Equal(2, reread.CardSpeed);
        Assert.Equal("IT", reread.Translation);
        XmlSettings.Device device = Assert.Single(reread.Devices);
        Assert.Equal("SN1", reread.LastDevice.Serial);
        // The entry is found by the card's serial. An unknown serial gives a device with an empty
        // name, and a card with no serial gives back its own name.
        XmlSettings.Device loaded = reread.LoadDevice(card);
        Assert.Equal(new[] { "Fast", "1.1", "/f", "IT", "rennevia" }, new[] { loaded.Name, loaded.Version, loaded.FilePath, loaded.Language, loaded.Brand });
        Assert.Equal("", reread.LoadDevice(new RemovableMedia { Serial = "unknown" }).Name);
        Assert.Equal("card only", reread.LoadDevice(new RemovableMedia { Name = "card only" }).Name);
        Assert.Equal("Garage Rossi", reread.RegistrationData.Garage);
        Assert.Equal("Bologna", reread.RegistrationData.City);
        Assert.Equal("R1", reread.RegistrationData.CodeReg);
        // A field that was never saved reads back as an empty string, not null.
        Assert.Equal("", reread.RegistrationData.Vat);
    }

    [Fact]
    public void AnOlderFileIsReadWithDefaultsAndItsPartialNodesAreUpdated()
    {
        string file = Path.Combine(TestSupport.TempDir(), "settings.xml");
        // The older layout has a card speed that is not a number, no first-load attribute, devices
        // carrying only sn, isreg and codereg, and a REGDATA node with only garage.
        File.WriteAllText(file, "<SETTINGS cardspeed=\"x\"><DEVICES><DEVICE sn=\"A\" isreg=\"2\" codereg=\"\" /><DEVICE sn=\"B\" isreg=\"2\" codereg=\"C\" /></DEVICES><REGDATA garage=\"G\" /></SETTINGS>");
        XmlSettings settings = new XmlSettings(file);
        // The unreadable card speed reads as 0, unlike the -1 given when there is no file.
        Assert.Equal(0, settings.CardSpeed);
        Assert.True(settings.FirstLoad);
        // With isreg 2, an empty codereg gives NotReg and a filled one gives Registered.
        Assert.Equal(XmlSettings.Device.NotReg, settings.LoadDevice(new RemovableMedia { Serial = "A" }).IsReg);
        Assert.Equal(XmlSettings.Device.Registered, settings.LoadDevice(new RemovableMedia { Serial = "B" }).IsReg);

        // Saving into the partial nodes adds the missing attributes, the brand on the device and
        // the city on REGDATA, as the reread shows.
        settings.SaveDevice(new RemovableMedia { Serial = "A", Brand = "mivero" });
        settings.SaveRegData(new XmlSettings.RegData { City = "Roma" });
        settings.WriteSettings();
        XmlSettings reread = new XmlSettings(file);
        Assert.Equal("mivero", reread.LoadDevice(new RemovableMedia { Serial = "A" }).Brand);
        Assert.Equal("Roma", reread.RegistrationData.City);
    }
}
