using System;
using System.Collections;
using System.IO;
using System.Threading;

namespace Utility
{
    /// <summary>
    /// The card in a card reader. A card drive is a ready drive that is removable or mounted under
    /// /media/, where Linux mounts cards. The card's image is the first *.bin file of its root; it
    /// starts with an info block of text lines that ends at the first empty line.
    /// </summary>
    public class RemovableMedia
    {
        public delegate void dGetDrive();
        public event dGetDrive OnGetDrive;

        private int _driveIndex = -1;
        private string[] _driveLetters = new string[] { };

        public int DriveIndex
        {
            get { return _driveIndex; }
        }
        public string[] DriveLetters
        {
            get { return _driveLetters; }
        }

        public string Header { get; set; }
        public string FileName { get; set; }
        public string Serial { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Language { get; set; }
        public string Brand { get; set; }
        public string UnlockCode { get; set; }
        public string ServerVersion { get; set; }
        public string RegistrationStatus { get; set; }

        /// <summary>
        /// Lists the drives again and returns the indexes of the card drives.
        /// </summary>
        public ArrayList GetIndexDrives()
        {
            DriveInfo[] drives = DriveInfo.GetDrives();
            string[] letters = new string[drives.Length];
            ArrayList cards = new ArrayList();
            for (int i = 0; i < drives.Length; i++)
            {
                letters[i] = drives[i].Name;
                if (drives[i].IsReady && (drives[i].DriveType == DriveType.Removable || drives[i].Name.StartsWith("/media/")))
                    cards.Add(i);
            }
            _driveLetters = letters;
            return cards;
        }

        /// <summary>
        /// Waits, looking every half second, for a card drive that was not there at the start,
        /// then raises OnGetDrive once with DriveIndex set to it.
        /// </summary>
        public void GetLastRemovableDrive()
        {
            ArrayList known = new ArrayList();
            foreach (int index in GetIndexDrives())
                known.Add(_driveLetters[index]);

            while (_driveIndex < 0)
            {
                Thread.Sleep(500);
                foreach (int index in GetIndexDrives())
                {
                    if (!known.Contains(_driveLetters[index]))
                    {
                        _driveIndex = index;
                        break;
                    }
                }
            }

            if (OnGetDrive != null)
                OnGetDrive();
        }

        /// <summary>
        /// Reads the info block of the card at DriveLetters[driveIndex]; throws when there is no
        /// such drive or no image on it.
        /// </summary>
        public void ReadBinInfo(int driveIndex)
        {
            Clear();
            GetIndexDrives();
            string[] files = Directory.GetFiles(_driveLetters[driveIndex]);
            Array.Sort(files, StringComparer.Ordinal);
            string image = Array.Find(files, delegate(string f) { return f.EndsWith(".bin", StringComparison.OrdinalIgnoreCase); });
            if (image == null)
                throw new FileNotFoundException("No card image", _driveLetters[driveIndex]);

            using (StreamReader reader = new StreamReader(image, System.Text.Encoding.ASCII))
            {
                Header = reader.ReadLine();
                string line;
                while (!String.IsNullOrEmpty(line = reader.ReadLine()))
                {
                    int sep = line.IndexOf('=');
                    if (sep < 0)
                        continue;
                    string value = line.Substring(sep + 1);
                    switch (line.Substring(0, sep))
                    {
                        case "SERIAL": Serial = value; break;
                        case "NAME": Name = value; break;
                        case "VERSION": Version = value; break;
                        case "LANGUAGE": Language = value; break;
                        case "BRAND": Brand = value; break;
                        case "UNLOCK": UnlockCode = value; break;
                    }
                }
            }
            FileName = Path.GetFileNameWithoutExtension(image);
        }

        public void Clear()
        {
            Header = FileName = Serial = Name = Version = Language = Brand = UnlockCode = null;
            ServerVersion = RegistrationStatus = null;
        }
    }
}
