using App.Controls;

namespace Utilities
{
    /// <summary>
    /// The program's settings file: Save (and bv) writes the settings as they are now, bb reads
    /// them again from the file. o is the style of a dialog's message text.
    /// </summary>
    public static class Preferences
    {
        public static int o = 0x01030044;

        public static void Save()
        {
            SettingsStore store = EntryLoader.GetInstance(null);
            if (store != null)
            {
                store.CreateSnapshot().Save();
            }
        }

        public static void bv()
        {
            Save();
        }

        public static void bb()
        {
            SettingsStore store = EntryLoader.GetInstance(null);
            if (store != null)
            {
                store.LoadSettings();
            }
        }
    }
}
