using System.Globalization;

namespace App.Data
{
    public class SettingsStore2
    {
        [System.Security.SecuritySafeCritical]
        internal static string GetCultureName<T0>(T0 culture, int key1, int key2) where T0 : CultureInfo
        {
            return culture.Name;
        }

        [System.Security.SecuritySafeCritical]
        internal static void k<T0, T1>(T0 trayIcon, T1 icon, int key1, int key2) where T0 : class where T1 : class
        {
            ((System.Windows.Forms.NotifyIcon)(object)trayIcon).Icon = (System.Drawing.Icon)(object)icon;
        }
    }
}
