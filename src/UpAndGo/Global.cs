/*
 * Keeps application-wide state in static fields that are filled once, when Init first builds the
 * single instance and its constructor runs. SetTranslations settles on a language code and turns
 * it into a locale file path. ShowMessage and CloseMessage share the Message field, so a dialog
 * shown on one thread can be closed from another. GetFirstProgrammedDrive and GetCardInfo read
 * drives into the shared CurrentCard and swap its file name for a flash file path.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Utility;
using System.IO;
using System.Xml;
using ClassGetText;

namespace UpAndGo
{
    class Global
    {
        public const string PATH_APP_UPGRADE = "http://update.vendor.example/AutoUpdate/UPandGO/";
        public const string PATH_REG_INFO = "http://www.vendor.example/UPandGO/UPandGO.aspx";
        public const string QUAVETEC_SERVER = "http://download.vendor.example/";
        public const string URL_HELP = "http://www.vendor.example/UPandGO/index.html";
        public const string FILE_APP_CFG = "settings.xml";
        public const string FILE_APP_VERSION = "version.txt";
        public const string EXTRA_FOLDER = @"\UpAndGo\extra\";
        public const string TMP_FOLDER = @"\UpAndGo\temp\";
        public const string FILE_APP_UPGRADE = "setup.exe";
        public const string FILE_RESELLER = "reseller.bin";
        public const string FILE_TYPE = ".pro";
        public const string MAIL = "@upandgo.";
        /// <summary>
        /// Block sizes in bytes: the write sizes are 1, 2 or 4 KiB, and the read sizes are 64 KiB,
        /// 256 KiB or 1 MiB.
        /// </summary>
        public const int SAFE_WRITE = 1 * 1024;
        public const int STANDARD_WRITE = 2 * 1024;
        public const int FAST_WRITE = 4 * 1024;
        public const int SAFE_READ = 64 * 1024;
        public const int STANDARD_READ = 256 * 1024;
        public const int FAST_READ = 1 * 1024 * 1024;

        #region Static data
        
        /// <summary>
        /// Delete clears only this reference; the static fields keep their values until a later
        /// Init runs the constructor again and overwrites them.
        /// </summary>
        static Global _instance = null;
        public static FileVersionInfo Version = null;
        public static ClassGetText.GNU.Gettext.GettextResourceSet GetText = null;
        public static XmlSettings Settings = null;
        public static RemovableMedia CurrentCard = null;
        /// <summary>
        /// The form that ShowMessage is showing right now, or null once CloseMessage has run.
        /// </summary>
        public static FormMessage Message = null;
        public static bool IsReseller = false;
        public static bool IsOpenPro = false;
        public static bool IsMkUpgPresent = false;
        public static string PATH_DIR_SAVE = "";
        public static string PATH_DB = "";
        public static string STR_CONN = "";
        #endregion

        public Global()
        {
            // The common application data folder plus a trailing backslash is the root for the
            // settings file and the database path. It is set first, and Settings is created before
            // SetTranslations reads it.
            PATH_DIR_SAVE = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)  + @"\";
            Version = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            Settings = new XmlSettings(PATH_DIR_SAVE + EXTRA_FOLDER + FILE_APP_CFG);
            CurrentCard = new RemovableMedia();
            PATH_DB = PATH_DIR_SAVE + EXTRA_FOLDER + @"\upandgo.fdb";
            STR_CONN = @"ServerType=1;User=SYSDBA;Password=masterkey;Dialect=3;Database=" + PATH_DB;
            SetTranslations();
        }
        public static void SetTranslations()
        {
            SetTranslations(null);
        }
        /// <summary>
        /// The first source that yields a language wins: a non-empty argument, then the saved
        /// Settings.Translation, then the language attribute in the other settings file, then the
        /// current culture in upper case. The choice is saved back and passed on.
        /// </summary>
        public static void SetTranslations(string lang)
        {
            if (String.IsNullOrEmpty(lang))//At start, or firmware update triggered
            {
                if (!String.IsNullOrEmpty(Settings.Translation))//Keep user selection
                    lang = Settings.Translation;
                else//Set language as found in MakeUpgrade/extra/settings.xml
                {
                    try
                    {
                        string dataFile = PATH_DIR_SAVE + @"\MakeUpgrade\extra\settings.xml";
                        // IsMkUpgPresent only records that the file exists; it is set even when
                        // the file later fails to parse or holds no language.
                        if (File.Exists(dataFile)) IsMkUpgPresent = true;
                        XmlDocument xmlDoc = new XmlDocument();
                        // With a null resolver, Load does not fetch external entities or DTDs that
                        // the file refers to.
                        xmlDoc.XmlResolver = null;
                        // Load throws when the file is missing or malformed, so control passes to
                        // the catch and the culture fallback.
                        xmlDoc.Load(dataFile);
                        // Only DOWNLOADS children of the root that carry a language attribute
                        // match, so the attribute lookup on the first match finds it.
                        XmlNodeList xmlTradLang = xmlDoc.DocumentElement.SelectNodes("DOWNLOADS[@language]");
                        if (xmlTradLang != null && xmlTradLang.Count > 0)
                        {
                            lang = xmlTradLang[0].Attributes["language"].Value;
                        }
                        //no language found: use the fallback below
                        if (String.IsNullOrEmpty(lang)) throw new Exception();
                    }
                    catch//settings.xml missing or empty settings, or language node value is set to "auto"
                    {
                        //fallback: current culture language
                        lang = Application.CurrentCulture.TwoLetterISOLanguageName.ToUpper();
                    }
                }
            }
            Settings.Translation = lang;
            // Example: lang "GB" becomes "EN" in GetPoFile, giving locale\EN.po.dll under the
            // startup folder.
            gt.init(Path.Combine(Application.StartupPath, GetPoFile(lang)));
        }

        static string GetPoFile(string cardLang)
        {
            string poLang = GetPoLang(cardLang);
            return @"locale\" + poLang + ".po.dll";
        }
        /// <summary>
        /// Maps stored codes to locale file codes for eight listed cases, such as "CZ" to "CS"; any
        /// other code passes through unchanged.
        /// </summary>
        public static string GetPoLang(string appLang)
        {
            switch (appLang)
            {
                case "GB": return "EN";
                case "CZ": return "CS";
                case "DK": return "DA";
                case "EE": return "ET";
                case "EG": return "AR";
                case "GR": return "EL";
                case "AL": return "SQ";
                case "SH": return "SR";
                default: return appLang;
            }
        }
        /// <summary>
        /// The reverse of GetPoLang for the same eight pairs, and unlisted codes pass through, so
        /// "EN" becomes "GB" while "IT" stays "IT".
        /// </summary>
        public static string GetAppLang(string poLang)
        {
            switch (poLang)
            {
                case "EN": return "GB";
                case "CS": return "CZ";
                case "DA": return "DK";
                case "ET": return "EE";
                case "AR": return "EG";
                case "EL": return "GR";
                case "SQ": return "AL";
                case "SR": return "SH";
                default: return poLang;
            }
        }
        
        #region Funzioni statiche
        public static Global Init()
        {
            if (_instance == null)
            {
                _instance = new Global();
            }

            return _instance;
        }

        public static void Delete()
        {
            _instance = null;
        }

        delegate void HideMessageCallback();

        /// <summary>
        /// ShowDialog blocks until the form closes. Message keeps the form so CloseMessage can
        /// reach it from another thread while it is shown.
        /// </summary>
        public static void ShowMessage(string msg, bool showOk)
        {
            if (showOk)
                Message = new FormMessage(msg, FormMessage.Mode.ButtonOk);
            else
                Message = new FormMessage(msg, FormMessage.Mode.Message);
            // A modal form is only hidden when it closes, so it is disposed here.
            using (FormMessage form = Message)
                form.ShowDialog();
        }
        /// <summary>
        /// Mostra messaggi con pulsante OK
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowMessage(string msg)
        {
            ShowMessage(msg, true);
        }
        public static void CloseMessage()
        {
            // Returns at once when no message is shown, so repeated or late calls do nothing.
            if (Message == null) return;
            // When called from another thread, the method re-enters itself through Invoke on the
            // form's thread, which then takes the else branch.
            if (Message.InvokeRequired)
            {
                HideMessageCallback cbk = new HideMessageCallback(CloseMessage);
                Message.Invoke(cbk);
            }
            else
            {
                Message.Close();
                Message = null;
            }
        }
        public static DialogResult ShowMessageYesNo(string msg)
        {
            // Any open message form is closed first, so it does not stay open behind the yes/no
            // dialog.
            CloseMessage();
            using (FormMessage form = new FormMessage(msg, FormMessage.Mode.ButtonOkNo))
                return form.ShowDialog();
        }
        /// <summary>
        /// Gets the first fast programmed drive or -1 if none
        /// </summary>
        /// <returns></returns>
        public static int GetFirstProgrammedDrive()
        {
            // CurrentCard is cleared first, so a card read by an earlier call is not reported when
            // no drive matches.
            CurrentCard.Clear();
            int ret = -1;
            System.Collections.ArrayList driveIndexes = CurrentCard.GetIndexDrives();
            // Drives are tried in the order GetIndexDrives returns them, and the loop stops at the
            // first one GetCardInfo accepts, leaving CurrentCard filled from that drive.
            foreach (int index in driveIndexes)
            {
                if (GetCardInfo(index))
                {
                    ret = index;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns true only for a recognised header and file name; any other outcome, including an
        /// exception while reading, clears CurrentCard and returns false.
        /// </summary>
        public static bool GetCardInfo(int driveIndex)
        {
            if (driveIndex < 0) return false;
            try
            {
                CurrentCard.ReadBinInfo(driveIndex);
                if (CurrentCard.Header.Length > 1)
                {
                    if (CurrentCard.FileName.StartsWith("FAST"))
                    {
                        // The header character at index 9 picks the family: "1" or "2" selects
                        // "6000", "3" or "4" selects "8000", and anything else fails. A header
                        // shorter than ten characters throws, which also fails.
                        if (CurrentCard.Header.Substring(9, 1) == "1" || CurrentCard.Header.Substring(9, 1) == "2")
                        {
                            CurrentCard.FileName = Devices.GetFlashFilePath("6000", "00", CurrentCard.Language);
                        }
                        else if (CurrentCard.Header.Substring(9, 1) == "3" || CurrentCard.Header.Substring(9, 1) == "4")
                        {
                            CurrentCard.FileName = Devices.GetFlashFilePath("8000", "00", CurrentCard.Language);
                        }
                        else throw new Exception();

                    }
                    else if (CurrentCard.FileName.StartsWith("ST5000"))
                    {
                        string revision = CurrentCard.FileName;
                        string[] parts = revision.Split(new char[] { '-' },
                        StringSplitOptions.RemoveEmptyEntries);
                        // Examples: "ST5000-03" splits into two parts and gives revision "03";
                        // both "ST5000" and "ST5000-3" fall back to "01".
                        revision = (parts.Length == 2 && parts[1].Trim().Length == 2)
                            ? parts[1].Trim() : "01";
                        CurrentCard.FileName = Devices.GetFlashFilePath("5000", revision, CurrentCard.Language);
                    }
                    else throw new Exception();
                    return true;
                }
                else throw new Exception();
            }
            catch
            {
                CurrentCard.Clear();
                return false;
            }
        }
        #endregion
    }
}
