using System.Windows.Forms;

namespace y
{
    public static class InputHelpers
    {
        public static class KeyReader
        {
            [System.Security.SecuritySafeCritical]
            internal static Keys GetKeyCode<T0>(T0 args, int key1, int key2) where T0 : KeyEventArgs
            {
                return args.KeyCode;
            }
        }
    }
}
