namespace App.Data
{
    public class UriPartReader
    {
        [System.Security.SecuritySafeCritical]
        internal static void j<T0>(T0 trayIcon, bool visible, int key1, int key2) where T0 : class
        {
            ((System.Windows.Forms.NotifyIcon)(object)trayIcon).Visible = visible;
        }
    }
}
