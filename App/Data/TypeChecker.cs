using System;
using System.Drawing;

namespace App.Data
{
    public class TypeChecker
    {
        [System.Security.SecuritySafeCritical]
        internal static bool AreTypesEqual<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : Type where T1 : Type
        {
            return first == second;
        }

        [System.Security.SecuritySafeCritical]
        internal static Image GetThumbnail<T0, T1>(T0 image, int width, int height, T1 abort, IntPtr data, int key1, int key2) where T0 : Image where T1 : class
        {
            return image.GetThumbnailImage(width, height, (Image.GetThumbnailImageAbort)(object)abort, data);
        }
    }
}
