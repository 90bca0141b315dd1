using System.Drawing;
using System.Windows.Forms;

namespace y
{
    /// <summary>
    /// A control that holds other controls at a size.
    /// </summary>
    public class SizedControlHost
    {
        [System.Security.SecuritySafeCritical]
        internal static void ApplySize<T0>(T0 control, Size size, int key1, int key2) where T0 : Control
        {
            control.Size = size;
        }
    }
}
