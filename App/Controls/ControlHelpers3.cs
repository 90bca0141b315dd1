/*
 * Provides static generic helpers that each perform one WinForms operation on the object passed
 * in: setting a property, reading one, attaching a click handler, logging an exception or starting
 * a message loop. The generic constraints let callers pass any subclass of the named control or
 * event type, and the trailing key arguments take no part in any result. The nested wrappers carry
 * a delegate in a public field that their constructor fills, and they share no state with the
 * static helpers.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using y;

namespace App.Controls
{
    public class ControlHelpers3
    {
        [SecuritySafeCritical]
        internal static void SetTextImageRelation<T>(T item, TextImageRelation relation, int key1, char key2) where T : ToolStripItem
        {
            item.TextImageRelation = relation;
        }

        [SecuritySafeCritical]
        internal static Point GetLocation<T>(T args, char key1, short key2) where T : MouseEventArgs
        {
            return args.Location;
        }

        [SecuritySafeCritical]
        internal static bool IsMatch<T0, T1>(T1 caption, T0 value, int key1, char key2) where T0 : class where T1 : Caption
        {
            // The value is cast through object to string, so any non-null argument that is not a
            // string throws InvalidCastException before the pattern check runs.
            return caption.MatchesPattern((string)(object)value);
        }

        public class CallbackWrapper
        {
            public CallbackWrapper(Action<object> callback)
            {
                this.Callback = callback;
            }

            [SecuritySafeCritical]
            internal static string ConvertToString<T>(T value, short key1, char key2)
            {
                // The value is boxed before ToString is called, so value types work, but a null
                // reference argument throws NullReferenceException.
                return ((object)value).ToString();
            }

            [SecuritySafeCritical]
            internal static void SetControlHeight<T>(T control, int height, short key1, short key2) where T : Control
            {
                control.Height = height;
            }

            [SecuritySafeCritical]
            internal static bool AreTypesEqual<T0, T1>(T1 first, T0 second, int key1, int key2) where T0 : Type where T1 : Type
            {
                // Compares with the Type equality operator, so two null arguments count as equal.
                return (Type)first == (Type)second;
            }

            [SecuritySafeCritical]
            internal static void SetAutoScroll<T>(T control, bool value, int key1, char key2) where T : ScrollableControl
            {
                control.AutoScroll = value;
            }

            public Action<object> Callback;
        }

        public class FormClosedWrapper
        {
            public FormClosedWrapper(FormClosedEventHandler handler)
            {
                this.Handler = handler;
            }

            [SecuritySafeCritical]
            internal static void SetDock<T>(T control, DockStyle dock, short key1, short key2) where T : Control
            {
                control.Dock = dock;
            }

            public FormClosedEventHandler Handler;
        }

        public class EventSource
        {
            public EventSource(Action<object> callback)
            {
                this.Callback = callback;
            }

            [SecuritySafeCritical]
            internal static void ReportError<T>(T error, char key1, int key2) where T : Exception
            {
                ErrorLog.o(error);
            }

            [SecuritySafeCritical]
            internal static ListView.ListViewItemCollection GetItems<T>(T listView, short key1, char key2) where T : ListView
            {
                return listView.Items;
            }

            [SecuritySafeCritical]
            internal static void RunMessageLoop(char key1, int key2)
            {
                // Runs a message loop on the calling thread with no main form, so the call blocks
                // until Application.Exit or ExitThread ends the loop.
                Application.Run();
            }

            [SecuritySafeCritical]
            internal static void AttachHandler<T0, T1>(T1 button, T0 handler, int key1, int key2) where T0 : class where T1 : RadioButton
            {
                // The handler is cast through object to EventHandler, so any other delegate type
                // throws InvalidCastException; each call adds another subscription, so attaching
                // the same handler twice runs it twice per click.
                button.Click += (EventHandler)(object)handler;
            }

            /// <summary>
            /// Auto layout lets the runtime order the fields, so this struct cannot be marshalled
            /// to native code.
            /// </summary>
            [StructLayout(LayoutKind.Auto)]
            internal struct ItemGroup
            {
                internal ThemedRadioButton[] RadioButtons;

                internal ToggleBox[] ToggleBoxes;

                internal string Name;
            }

            public Action<object> Callback;
        }
    }
}
