using System;
using System.Windows.Forms;
using ClassGetText;

namespace UpAndGo
{
    static class Program
    {
        /// <summary>
        /// The start: the notice for users of the older program on the first load, then the card,
        /// waited for when none is in a reader, then what was read is recorded and shown.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Global.Init();

            if (Global.IsMkUpgPresent && Global.Settings.FirstLoad)
                new FormMakeUpgrade().ShowDialog();
            Global.Settings.FirstLoad = false;

            bool cardRead = Global.GetFirstProgrammedDrive() >= 0;
            if (!cardRead)
            {
                FormMessage wait = new FormMessage(gt._("Please insert the card into the card reader"), FormMessage.Mode.Message, true);
                wait.OnExit += delegate(int driveIndex, string[] driveLetters) { cardRead = Global.GetCardInfo(driveIndex); };
                wait.ShowDialog();
            }

            Global.Settings.SaveDevice(Global.CurrentCard);
            Global.Settings.WriteSettings();

            if (cardRead)
                Global.ShowMessage(Global.CurrentCard.Name + " " + Global.CurrentCard.Version);
        }
    }
}
