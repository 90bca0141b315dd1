/*
 * Builds a one-row search field: a text editor stretched across a percent column, with a square,
 * borderless icon button in an auto-sized column beside it. Pressing Enter in the editor or
 * clicking the icon invokes the Callback delegate with the box itself as the argument. Subscribers
 * attach through the Changed event, which updates Callback with a compare-and-swap loop, while
 * SetHandler overwrites it directly. Nested helpers read or set single properties of event
 * arguments and controls through generic static methods.
 */
using y;
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

namespace App.Controls
{
    public class SearchBox : ExtendedTableLayout
    {
        private ImageException.FlagHolder flag = new ImageException.FlagHolder();
        public ExtendedTextBox Editor;
        public ControlBinder SearchIcon;
        public int IconSize = 32;

        /// <summary>
        /// This overload builds the same editor and icon as the one for any context.
        /// </summary>
        public SearchBox(y.ControlContext context) : this((y.Context)context)
        {
        }

        public void SetFlag(bool value)
        {
            SearchBox box = this;
            bool isSet = value;
            box.flag.IsSet = isSet;
        }

        public SearchBox(y.Context context) : base(1, 2, false)
        {
            this.flag = new ImageException.FlagHolder();
            this.IconSize = 32;
            ThemedRadioButton.ConfigureControl<System.Windows.Forms.Control>(this, true, '\u0212', '\u020E');
            this.Editor = new ExtendedTextBox((y.Context)context);
            // Anchoring on both the left and the right makes the editor stretch with the width of
            // its cell.
            ScrollTextBox.ControlExtensions.SetAnchor<System.Windows.Forms.Control>(this.Editor, AnchorStyles.Left | AnchorStyles.Right, '\u03B6', 947);
            this.Editor.DisableAcceptReturn();
            this.Editor.ApplyFontScale(14);
            this.Editor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEditorKeyDown);
            this.SearchIcon = new ControlBinder(context);
            // IconSize was set to 32 just above, so the button size, the scaled image and the
            // later height and width calls all use 32 by 32.
            SizedControlHost.ApplySize<System.Windows.Forms.Control>(this.SearchIcon, new System.Drawing.Size(this.IconSize, this.IconSize), 522, '\u0230');
            this.SearchIcon.LoadImage(FormHelpers.drawable.search_light);
            // The icon image has to be loaded first, because it is read back here and redrawn into
            // a new Bitmap of IconSize by IconSize, which scales it to 32 by 32 pixels.
            ExtendedListView.SetButtonImage<System.Drawing.Image, System.Windows.Forms.ButtonBase>(this.SearchIcon, new System.Drawing.Bitmap(ControlHelpers4.GetButtonImage<System.Windows.Forms.ButtonBase>(this.SearchIcon, 914, 1019), new System.Drawing.Size(this.IconSize, this.IconSize)), 143, 161);
            ControlHelpers3.CallbackWrapper.SetControlHeight<System.Windows.Forms.Control>(this.SearchIcon, this.IconSize, 371, 358);
            ListItemSource.SetControlWidth<System.Windows.Forms.Control>(this.SearchIcon, this.IconSize, 172, 142);
            ThemedRadioButton.ConfigureControl<System.Windows.Forms.Control>(this.SearchIcon, false, '\u0328', '\u0335');
            StyleHelpers.SetFlatStyle<System.Windows.Forms.ButtonBase>(this.SearchIcon, FlatStyle.Flat, '\u038C', 921);
            this.SearchIcon.FlatAppearance.BorderSize = 0;
            this.SearchIcon.Click += new System.EventHandler(this.OnSearchIconClick);
            // The first column takes all the width left over by the second column, which sizes
            // itself to the icon, so only the editor grows when the box gets wider.
            this.AddColumnStyle(SizeType.Percent, 100);
            this.AddColumnStyle(SizeType.AutoSize, 0);
            this.AddControl(this.Editor, 0, 0);
            this.AddControl(this.SearchIcon, 1, 0);
        }

        private void OnEditorKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Callback must be set by this point: with no handler attached, invoking it throws
            // NullReferenceException, and the same holds for the icon click.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.Callback(this);
            }
        }

        private void OnSearchIconClick(object sender, System.EventArgs e)
        {
            this.Callback(this);
        }

        /// <summary>
        /// Each accessor reads Callback, builds a new delegate from it and value through
        /// WidgetHelpers.ApplyDelegate, and swaps the new delegate in only if Callback still equals
        /// what was read. If another thread changed Callback in the meantime, the loop retries with
        /// the newer delegate, so concurrent adds and removes are not lost.
        /// </summary>
        public event System.Action<object> Changed
        {
            add
            {
                System.Action<object> current = Callback;
                System.Action<object> expected;
                do
                {
                    expected = current;
                    System.Action<object> combined = (System.Action<object>)WidgetHelpers.ApplyDelegate<System.Delegate, System.Delegate>(expected, value, 952, 955);
                    current = Interlocked.CompareExchange(ref Callback, combined, expected);
                }
                while ((object)current != (object)expected);
            }

            remove
            {
                System.Action<object> current = Callback;
                System.Action<object> expected;
                do
                {
                    expected = current;
                    System.Action<object> reduced = (System.Action<object>)WidgetHelpers.ApplyDelegate<System.Delegate, System.Delegate>(expected, value, 240, 244);
                    current = Interlocked.CompareExchange(ref Callback, reduced, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        public void SetText(string text)
        {
            // The text passes through BrowserHost.CastResult<string> before Editor.StoreState
            // keeps it.
            this.Editor.StoreState(BrowserHost.CastResult<string>(text, '\u0132', 293));
        }

        public void Reset()
        {
            this.Editor.ResetLayout();
        }

        public void SetInputType(int inputType)
        {
            this.Editor.UpdateReadOnly(inputType);
        }

        /// <summary>
        /// Replaces Callback outright, which drops every handler attached through Changed.
        /// </summary>
        public void SetHandler(System.Action<object> handler)
        {
            Callback = handler;
        }

        public class ControlUtils
        {
            public ControlUtils()
            {
            }

            /// <summary>
            /// SetCancel, GetGraphics and GetSubItem ignore their key arguments, and each one sets
            /// or reads a single property.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static void SetCancel<T0>(T0 args, bool cancel, int key1, int key2) where T0 : System.ComponentModel.CancelEventArgs
            {
                args.Cancel = cancel;
            }

            [System.Security.SecuritySafeCritical]
            internal static System.Drawing.Graphics GetGraphics<T0>(T0 args, short key1, char key2) where T0 : System.Windows.Forms.DrawListViewSubItemEventArgs
            {
                return args.Graphics;
            }

            /// <summary>
            /// ControlHelper2 uses this to hold its count.
            /// </summary>
            internal sealed class CounterState
            {
                internal int Value;

                internal CounterState()
                {
                }
            }
        }

        internal sealed class StateHolder
        {
            internal int Index;
            internal ExtendedTableLayout Owner;

            internal StateHolder()
            {
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.ListViewItem.ListViewSubItem GetSubItem<T0>(T0 args, int key1, int key2) where T0 : System.Windows.Forms.DrawListViewSubItemEventArgs
        {
            return args.SubItem;
        }

        /// <summary>
        /// The value is cast through object to string, so a non-null T0 that is not a string throws
        /// InvalidCastException before y.ry.r runs.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsValidName<T0>(T0 value, int key1, int key2) where T0 : class
        {
            return global::y.ry.r((string)(object)value);
        }

        /// <summary>
        /// Setting Checked to a different value raises the check box's CheckedChanged event.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 checkBox, bool value, short key1, int key2) where T0 : System.Windows.Forms.CheckBox
        {
            checkBox.Checked = value;
        }
    }
}
