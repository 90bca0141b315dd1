/*
 * Extends the WinForms TextBox with cue-banner text, an optional host registration and helpers
 * that toggle read-only, word-wrap and visibility. A cue string saved by StoreState waits in the
 * config holder until the handler attached in each constructor fires, which then sends it to the
 * native control. NotifyValueChanged caches an integer and, when the host passed to the
 * constructor is a MainForm2, registers this box with it under that integer. Flag changes go
 * through SetTextBoxFlag, which picks the property from the XOR of its two integer arguments.
 */
using HostContext = y.Context;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using y;

namespace App.Controls
{
    public class ExtendedTextBox : TextBox
    {
        /// <summary>
        /// The string parameter is marshalled as LPWStr, so the cue text reaches the native edit
        /// control as a UTF-16 pointer.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        public void AdjustBounds(int a, int b, int c, int d)
        {
        }

        public void ApplyAlignment(int a)
        {
        }

        public void ShowSelectedText()
        {
            MenuEntry.SelectRange<TextBoxBase>(this, CustomListView.SubItemTag.ResourceLookup.GetTextLength<string>(ControlBinder.ReadText<Control>(this, '̫', 855), 594, 580) + 1, 0, 'd', 10);
            // Assigning SelectedText replaces the selection; with a zero-length selection
            // requested one past the text length, the looked-up string is placed after the
            // existing text.
            this.SelectedText = CustomListView.SubItemTag.ResourceLookup.LookupString(0, 487151535, typeof(LookupTables));
        }

        public void SetTextFromSource(y.Binding a)
        {
            Caption caption = new Caption(ImageHolder.ResolveText<y.Binding>(a, 'ˑ', 'ʐ'));
            // The text comes from the binding, with the first occurrence of one looked-up string
            // replaced by another before it is assigned.
            this.Text = ListViewHost.ExtractString<Caption>(CreateTextValue<Caption, string, string>(caption, CustomListView.SubItemTag.ResourceLookup.LookupString(6, 487151576, typeof(StyleHelpers)), CustomListView.SubItemTag.ResourceLookup.LookupString(2, 487151568, typeof(ControlBinder)), 'α', 1009), 154, '\u0090');
            // When Presenter converts to true, a further string is appended after the text just
            // set.
            if ((bool)this.Presenter)
            {
                this.ShowSelectedText();
            }
        }

        public void ApplyMargin(int a)
        {
        }

        public void NotifyValueChanged(int a)
        {
            this.cachedValue = a;
            // With the parameterless constructor the host is null, so the value is only cached and
            // nothing is registered.
            if (this.host is MainForm2)
            {
                ((MainForm2)this.host).RegisterControl(a, this);
            }
        }

        public int GetCachedValue()
        {
            return this.cachedValue;
        }

        public Caption GetTextValue()
        {
            return (Caption)ControlBinder.ReadText<Control>(this, 'ī', 343);
        }

        public BoolResult Presenter;

        private int cachedValue;

        private HostContext host;

        /// <summary>
        /// Each box gets its own holder; its Value stays null until StoreState runs, and OnCueEvent
        /// sends nothing while it is null.
        /// </summary>
        private ExtendedTableLayout.ConfigHolder config = new ExtendedTableLayout.ConfigHolder();

        public ExtendedTextBox(HostContext a)
        {
            this.host = a;
            this.AttachCueHandler();
        }

        public ExtendedTextBox()
        {
            this.host = null;
            this.AttachCueHandler();
        }

        public void SetEditable(bool a)
        {
            // 551 ^ 580 = 99, which SetTextBoxFlag maps to ReadOnly, so passing true clears
            // ReadOnly.
            SetTextBoxFlag<TextBoxBase>(this, !a, 551, 580);
        }

        public void ApplyFontScale(float a)
        {
            FontFamily family = MenuEntry.t<Font>(BrowserHost.Session.GetFont<Control>(this, '͡', '\u034F'), 30, '\u0010');
            // The size is three quarters of the argument and this Font constructor measures in
            // points, so 16 gives a 12-point font in the family obtained above.
            this.Font = new Font(family, a * 3f / 4f);
        }

        public void BindEvents(Utilities a)
        {
            CustomListView.ItemImageTag.e<Control, EventHandler>(this, a.Handler, 321, 314);
        }

        public void SetEnabledState(bool a)
        {
            // 126 ^ 29 = 99, so this also sets ReadOnly, to the inverse of the flag, just as
            // SetEditable does.
            SetTextBoxFlag<TextBoxBase>(this, !a, 126, 29);
        }

        public void ApplyVisibility(int a)
        {
            // Values matching none of the three modes leave visibility unchanged.
            if (a == HostedControl.ModeNone)
            {
                ControlHelpers4.SetVisible<Control>(this, true, 'ø', 237);
            }
            else if (a == HostedControl.ModeActive)
            {
                ControlHelpers4.SetVisible<Control>(this, false, 'Ȩ', 573);
            }
            else if (a == HostedControl.ModeClosed)
            {
                this.Visible = false;
            }
        }

        public void StoreState(y.Binding a)
        {
            // Only stores the text; it reaches the control the next time OnCueEvent runs.
            this.config.Value = new Caption(ImageHolder.ResolveText<y.Binding>(a, '\0', 'A'));
        }

        public void ResetLayout()
        {
        }

        public void UpdateReadOnly(int a)
        {
            // Only a value equal to y.dm.w (no input) makes the box read-only; every other value
            // makes it editable.
            if (a == global::y.dm.w)
            {
                this.SetEditable(false);
            }
            else
            {
                this.SetEditable(true);
            }
        }

        private void AttachCueHandler()
        {
            CustomListView.ItemImageTag.e<Control, EventHandler>(this, new EventHandler(this.OnCueEvent), 103, 27);
        }

        private void OnCueEvent(object a, EventArgs b)
        {
            if (this.config.Value != null)
            {
                // 5377 is the Win32 EM_SETCUEBANNER message, and wParam 1 keeps the cue shown
                // while the box has focus. Reading Handle creates the native window if it does not
                // exist yet.
                SendMessage(this.Handle, 5377, 1, ListViewHost.ExtractString<Caption>(this.config.Value, 348, 'Ŗ'));
            }
        }

        public void DisableAcceptReturn()
        {
            // 247 ^ 146 = 101, so this call turns WordWrap off, not ReadOnly, before AcceptsReturn
            // is cleared.
            SetTextBoxFlag<TextBoxBase>(this, false, 247, 146);
            this.AcceptsReturn = false;
        }

        [SecuritySafeCritical]
        internal static void SetTextBoxFlag<T>(T a, bool b, int c, short d) where T : TextBoxBase
        {
            // The case is the XOR of c and d minus 99, so 99 selects ReadOnly, 100 Multiline and
            // 101 WordWrap; any other result sets nothing.
            switch ((c ^ d) - 99)
            {
                case 0:
                    a.ReadOnly = b;
                    break;
                case 1:
                    a.Multiline = b;
                    break;
                case 2:
                    a.WordWrap = b;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static Caption CreateTextValue<T0, T1, T2>(T0 a, T1 b, T2 c, char d, short e) where T0 : Caption where T1 : class where T2 : class
        {
            // Both strings are cast through object, so non-string arguments throw
            // InvalidCastException; the as-cast yields null when SubstituteFirst does not return a
            // Caption.
            return a.SubstituteFirst((string)(object)b, (string)(object)c) as Caption;
        }
    }
}
