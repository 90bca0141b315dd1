using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace App.Data
{
    public class Utilities
    {
        [System.Security.SecuritySafeCritical]
        internal static CultureInfo GetCurrentCulture(int key1, int key2)
        {
            return CultureInfo.CurrentCulture;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetLarger(int a, int b, int key1, int key2)
        {
            return Math.Max(a, b);
        }

        [System.Security.SecuritySafeCritical]
        internal static Icon LoadIcon<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return new Icon((string)(object)path);
        }

        /// <summary>
        /// What a TrayNotifier shows through: the application context and its tray icon.
        /// </summary>
        internal sealed class TrayContext
        {
            internal SubscriptionHub AppConfig;
            internal NotifyIcon TrayIcon;
        }
    }
}
