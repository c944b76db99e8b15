/*
 * Tests drive the static Global state and the gt catalogue. Each test sets Global.Settings to a
 * settings file in a temporary directory before calling SetTranslations. The first test checks
 * where the language comes from, and the second builds a catalogue from a po file and checks
 * lookups.
 */
using System.IO;
using System.Windows.Forms;
using ClassGetText;
using UpAndGo;
using Xunit;

public class TranslationTests
{
    [Fact]
    public void TheLanguageIsTheArgumentThenTheSavedChoiceThenTheOlderProgramsThenTheCulture()
    {
        string dir = TestSupport.TempDir();
        Global.PATH_DIR_SAVE = dir + "/";
        Global.IsMkUpgPresent = false;
        Global.Settings = new XmlSettings(Path.Combine(dir, "settings.xml"));

        // An explicit argument is stored in Settings.Translation. A later call with no argument
        // keeps it.
        Global.SetTranslations("DK");
        Assert.Equal("DK", Global.Settings.Translation);
        Global.SetTranslations();
        Assert.Equal("DK", Global.Settings.Translation);

        Directory.CreateDirectory(Path.Combine(dir, "MakeUpgrade/extra"));
        // The DOWNLOADS element with a language attribute supplies GR, even though an earlier
        // DOWNLOADS has none.
        File.WriteAllText(Path.Combine(dir, "MakeUpgrade/extra/settings.xml"), "<SETTINGS><DOWNLOADS /><DOWNLOADS language=\"GR\" /></SETTINGS>");
        Global.Settings.Translation = "";
        Global.SetTranslations();
        Assert.Equal("GR", Global.Settings.Translation);
        Assert.True(Global.IsMkUpgPresent);

        // With no language attribute left, the upper-cased two-letter culture code is used.
        File.WriteAllText(Path.Combine(dir, "MakeUpgrade/extra/settings.xml"), "<SETTINGS><DOWNLOADS /></SETTINGS>");
        Global.Settings.Translation = "";
        Global.SetTranslations();
        Assert.Equal(Application.CurrentCulture.TwoLetterISOLanguageName.ToUpper(), Global.Settings.Translation);

        // GR maps to EL and back, while other codes such as IT pass through unchanged.
        Assert.Equal("EL", Global.GetPoLang("GR"));
        Assert.Equal("GR", Global.GetAppLang("EL"));
        Assert.Equal("IT", Global.GetPoLang("IT"));
    }

    [Fact]
    public void ACatalogueMadeFromAPoFileTranslates()
    {
        string locale = Path.Combine(Application.StartupPath, "locale");
        Directory.CreateDirectory(locale);
        File.WriteAllText(Path.Combine(locale, "EN.po"), "msgid \"Page\"\nmsgstr \"Sheet\"\n\nmsgid \"Errors\"\nmsgstr \"\"\n");
        // The po file becomes EN.po.dll beside the application.
        TestSupport.Run("resgen", "EN.po EN.resources", locale);
        TestSupport.Run("al", "-t:lib -embed:EN.resources -out:EN.po.dll", locale);
        Global.Settings = new XmlSettings(Path.Combine(TestSupport.TempDir(), "settings.xml"));
        try
        {
            // GB selects the EN catalogue.
            Global.SetTranslations("GB");
            Assert.Equal("Sheet", gt._("Page"));
            // An empty msgstr or an unknown msgid returns the msgid itself.
            Assert.Equal("Errors", gt._("Errors"));
            Assert.Equal("Type", gt._("Type"));
        }
        finally
        {
            // ZZ resets the catalogue so that the final assertion sees untranslated text.
            Global.SetTranslations("ZZ");
            Directory.Delete(locale, true);
        }
        Assert.Equal("Page", gt._("Page"));
    }
}
