using System;
using System.Windows.Forms;

namespace y
{
    public static class ControlHelpers
    {
        [System.Security.SecuritySafeCritical]
        internal static MouseButtons ReadMouseButton<T0>(T0 args, int key1, int key2) where T0 : MouseEventArgs
        {
            return args.Button;
        }

        [System.Security.SecuritySafeCritical]
        internal static Caption WrapException<T0>(T0 error, int key1, int key2) where T0 : Exception
        {
            return (Caption)error.Message;
        }
    }
}
