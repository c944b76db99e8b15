using System;
using System.IO;
using System.Reflection;
using System.Resources;

namespace ClassGetText
{
    /// <summary>
    /// Translated strings from a catalogue: an assembly embedding the .resources made from a
    /// gettext .po file (resgen XX.po XX.resources; al -t:lib -embed:XX.resources -out:XX.po.dll).
    /// </summary>
    public class gt
    {
        static GNU.Gettext.GettextResourceSet _catalogue = null;

        /// <summary>
        /// Loads the catalogue when the file exists, otherwise none is loaded. The file is read
        /// through System.IO, so a path with backslashes loads under MONO_IOMAP=all.
        /// </summary>
        public static void init(string path)
        {
            _catalogue = null;
            if (!File.Exists(path))
                return;
            Assembly catalogue = Assembly.Load(File.ReadAllBytes(path));
            foreach (string name in catalogue.GetManifestResourceNames())
            {
                if (name.EndsWith(".resources"))
                {
                    _catalogue = new GNU.Gettext.GettextResourceSet(catalogue.GetManifestResourceStream(name));
                    return;
                }
            }
        }

        /// <summary>
        /// The translation of msgid, or msgid itself when there is no catalogue or no non-empty
        /// translation.
        /// </summary>
        public static string _(string msgid)
        {
            string translation = (_catalogue == null) ? null : _catalogue.GetString(msgid);
            return String.IsNullOrEmpty(translation) ? msgid : translation;
        }
    }
}

namespace ClassGetText.GNU.Gettext
{
    /// <summary>
    /// The msgid/msgstr pairs of one catalogue.
    /// </summary>
    public class GettextResourceSet : ResourceSet
    {
        public GettextResourceSet(Stream stream)
            : base(stream)
        {
        }
    }
}
