using System.Drawing;
using System.Threading;

namespace App.Data
{
    public class NamedLookup
    {
        [System.Security.SecuritySafeCritical]
        internal static int GetImageHeight<T0>(T0 image, int key1, int key2) where T0 : Image
        {
            return image.Height;
        }

        [System.Security.SecuritySafeCritical]
        internal static void l<T0>(T0 thread, int key1, int key2) where T0 : class
        {
            ((Thread)(object)thread).Interrupt();
        }
    }
}
