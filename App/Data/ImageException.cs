using System;
using System.Drawing;

namespace App.Data
{
    public class ImageException : Exception
    {
        [System.Security.SecuritySafeCritical]
        internal static int GetImageWidth<T0>(T0 image, int key1, int key2) where T0 : Image
        {
            return image.Width;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsDerivedFrom<T0, T1>(T0 type, T1 baseType, int key1, int key2) where T0 : Type where T1 : Type
        {
            return type.IsSubclassOf(baseType);
        }
    }
}
