/*
 * Static gated accessors that read or write a control's Text, negate a BoolResult, or read a draw
 * event's Item only when key XOR check minus a constant is zero. Otherwise they return null or the
 * default, or do nothing. Each instance holds a fresh CounterState and gives the host context both
 * to the ActionButton base and to Host.
 */
using y;
using HostContext = y.Context;
using System.Security;
using System.Windows.Forms;

namespace App.Controls
{
    public class ControlBinder : ActionButton
    {
        private SearchBox.ControlUtils.CounterState counterState = new SearchBox.ControlUtils.CounterState();

        public ControlBinder(HostContext host) : base(host)
        {
            Host = host;
        }

        [SecuritySafeCritical]
        internal static string ReadText<T0>(T0 control, char key, int check) where T0 : Control
        {
            if ((key ^ check) - 124 == 0)
            {
                return control.Text;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static BoolResult InvertFlag(BoolResult value, short key, short check)
        {
            if ((check ^ key) - 36 == 0)
            {
                return !value;
            }
            // On a failed gate the result is default(BoolResult) rather than the negation, so a
            // wrong key pair yields the default.
            return default(BoolResult);
        }

        [SecuritySafeCritical]
        internal static void WriteText<T0, T1>(T1 control, T0 value, int key, int check) where T0 : class where T1 : Control
        {
            if ((check ^ key) - 70 == 0)
            {
                // The value is cast through object to string, so a class argument that is not a
                // string throws InvalidCastException.
                control.Text = (string)(object)value;
            }
        }

        [SecuritySafeCritical]
        internal static ListViewItem ReadItem<T0>(T0 args, char key, char check) where T0 : DrawListViewSubItemEventArgs
        {
            if ((check ^ key) - 84 == 0)
            {
                return args.Item;
            }
            return null;
        }
    }
}
