using System.Drawing;

namespace App.Data
{
    /// <summary>
    /// Holds the stream that a ByteWriter writes to.
    /// </summary>
    public class StreamWrapper2
    {
        public System.IO.Stream BaseStream;

        public StreamWrapper2(System.IO.Stream stream)
        {
            BaseStream = stream;
        }

        [System.Security.SecuritySafeCritical]
        internal static Image LoadImage<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return Image.FromFile((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ReleaseComponent<T0>(T0 component, int key1, int key2) where T0 : System.ComponentModel.Component
        {
            component.Dispose();
        }

        [System.Security.SecuritySafeCritical]
        internal static void h<T0, T1>(T0 trayIcon, T1 title, int key1, int key2) where T0 : class where T1 : class
        {
            ((System.Windows.Forms.NotifyIcon)(object)trayIcon).BalloonTipTitle = (string)(object)title;
        }
    }
}
