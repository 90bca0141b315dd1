/*
 * A borderless, non-tab-stop text box that watches vertical scrolling and raises a Scrolled event
 * when its view reaches the bottom. Scroll-bar and mouse-wheel messages in WndProc, and every key
 * release, call IsAtBottom, which asks user32 for the vertical scroll info, and raise Scrolled
 * through OnScrolled when it answers true. Subscribers live in the shared handlers set, which also
 * carries the context given to the constructor; ApplyScrollPosition uses that context to register
 * the box with a MainForm2. The nested and sibling static helpers act on their argument only when
 * two key arguments pass an XOR check, and otherwise return a fixed fallback.
 */
using y;
namespace App.Controls
{
    using System;
    using System.IO;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Threading;
    using System.Windows.Forms;
    using System.Drawing;

    public class ScrollTextBox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Opaque value kept for callers through SetUserData and GetUserData; the control never
        /// reads it itself.
        /// </summary>
        private object userData;
        public int ScrollPosition;
        /// <summary>
        /// Win32 message ids, WM_VSCROLL (0x115) and WM_MOUSEWHEEL (0x20A), compared against
        /// incoming messages in WndProc.
        /// </summary>
        private const int WmVScroll = 277;
        private const int WmMouseWheel = 522;
        private const int SifRange = 1;
        private const int SbHorz = 0;
        private const int SifPage = 2;
        private const int SifPos = 4;
        private const int SbVert = 1;
        private const int DefaultFontSize = 16;
        /// <summary>
        /// Win32 SIF_ALL, the union of SIF_RANGE (1), SIF_PAGE (2), SIF_POS (4) and SIF_TRACKPOS
        /// (16), so GetScrollInfo fills every field of ScrollInfo.
        /// </summary>
        private const int SifAll = 23;
        /// <summary>
        /// Shared state: Provider holds the construction context, Owner is returned by GetModel,
        /// and Changed holds the Scrolled subscribers.
        /// </summary>
        private ControlHelpers4.HandlerSet handlers;
        [DllImport("user32.dll")]
        private static extern int GetScrollPos(nint p0, int p1);
        [DllImport("user32.dll")]
        private static extern bool GetScrollRange(nint p0, int p1, out int p2, out int p3);
        [DllImport("User32.dll")]
        public static extern bool GetScrollInfo([In] nint p0, [In] int p1, [In, Out] ref ScrollInfo p2);
        public void SetUserData(object e)
        {
            this.userData = e;
            return;
        }

        public object GetUserData()
        {
            return this.userData;
        }

        public int GetScrollPosition()
        {
            return this.ScrollPosition;
        }

        /// <summary>
        /// Stores the position, then registers the box under it only when the provider is a
        /// MainForm2; any other or null provider just keeps the value.
        /// </summary>
        public void ApplyScrollPosition(int e)
        {
            this.ScrollPosition = e;
            if (this.handlers.Provider is MainForm2)
            {
                ((MainForm2)this.handlers.Provider).RegisterControl(e, this);
            }
        }

        public y.ScrollState GetModel()
        {
            return this.handlers.Owner;
        }

        public event EventHandler Scrolled
        {
            // Lock-free update: the new list is computed from a snapshot and swapped in only if
            // the field still holds that snapshot, otherwise the loop retries with the value
            // another thread installed.
            add
            {
                EventHandler current = this.handlers.Changed;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)WidgetHelpers.ApplyDelegate<Delegate, Delegate>(previous, value, 968, 971);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.handlers.Changed, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler current = this.handlers.Changed;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)WidgetHelpers.ApplyDelegate<Delegate, Delegate>(previous, value, 771, 775);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.handlers.Changed, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Compares the end of the visible page with the range maximum, e.g. Max 99, Page 20,
        /// position 80 gives 80 + 20 = 100 &gt;= 99, so true.
        /// </summary>
        public bool IsAtBottom()
        {
            int min;
            int max;
            try {
            GetScrollRange(this.Handle, 1, out min, out max);
            int value = GetScrollPos(this.Handle, 1);
            ScrollInfo info;
            info = default(ScrollInfo);
            // GetScrollInfo requires the structure size in the first field before the call.
            info.Size = ExtendedTableLayout.GetMarshalSize<object>((object)info, '\u038D', 909);
            info.Mask = SifAll;
            GetScrollInfo(this.Handle, 1, ref info);
            // The position comes from GetScrollPos, while Page and Max come from GetScrollInfo;
            // the GetScrollRange results are not used in the test.
            return (value + info.Page) >= info.Max;
            } catch (Exception error) when (error is EntryPointNotFoundException || error is DllNotFoundException) {
                // Without user32's scroll calls (as under Mono) the position cannot be read, so a
                // scroll or key counts as reaching the bottom.
                return true;
            }
        }

        /// <summary>
        /// Subscribers are invoked only when at least one handler is attached, with this box as
        /// sender.
        /// </summary>
        public virtual void OnScrolled(EventArgs e)
        {
            EventHandler handler = this.handlers.Changed;
            if (handler != null)
            {
                LayoutItem.k<EventArgs, EventHandler, object>(this.handlers.Changed, (object)this, e, 146, 226);
            }
        }

        /// <summary>
        /// Key navigation such as Page Down or Ctrl+End can move the view without a scroll message,
        /// so key releases run the same bottom check.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.IsAtBottom())
            {
                this.OnScrolled(EventArgs.Empty);
            }
            base.OnKeyUp(e);
        }

        /// <summary>
        /// The check runs before base.WndProc handles the message, so it sees the position from
        /// before this scroll or wheel step is applied.
        /// </summary>
        protected override void WndProc(ref Message e)
        {
            if (ControlHelpers2.ReadMessageId(ref e, 412, 'ǀ') == WmVScroll
                || ControlHelpers2.ReadMessageId(ref e, 447, 'ǣ') == WmMouseWheel)
            {
                if (this.IsAtBottom())
                {
                    this.OnScrolled(EventArgs.Empty);
                }
            }
            base.WndProc(ref e);
        }

        public void ResetScrollOffset(int e)
        {
            return;
        }

        public void ConfigureLink(string e, ControlExtensions f)
        {
            return;
        }

        public void SetText(string e)
        {
            e = Utilities.ReplaceText<string, string, string>(e, CustomListView.SubItemTag.ResourceLookup.LookupString(0, 487151582, typeof(DataTables)), CustomListView.SubItemTag.ResourceLookup.LookupString(0, 487151570, typeof(ViewCoordinator)), 882, 876);
            this.Text = e;
        }

        public void SetMargin(int e)
        {
            return;
        }

        public void SetAutoHide(bool e)
        {
            return;
        }

        public ItemBase GetLayoutInfo()
        {
            ItemBase result = new ItemBase((string)StyleHelpers.CastToLayout<object>(ControlBinder.ReadText<Control>(this, 'ň', 308), 708, 'ʈ'));
            return result;
        }

        public void SetDataContext(object e)
        {
            return;
        }

        public void SetEnabledState(bool e)
        {
            return;
        }

        public void ResetState()
        {
            return;
        }

        /// <summary>
        /// Both constructors store the context through an 'as y.Context' cast, so an argument of
        /// another type leaves Provider null.
        /// </summary>
        public ScrollTextBox(y.ControlContext e)
        {
            object context = e;
            this.handlers.Provider = context as y.Context;
            this.Initialize();
        }

        /// <summary>
        /// Font size is applied first, then the flag and the missing border; TabStop false keeps
        /// Tab navigation from stopping on the box.
        /// </summary>
        private void Initialize()
        {
            this.ApplyFontSize(DefaultFontSize);
            ExtendedTextBox.SetTextBoxFlag<TextBoxBase>(this, true, 147, 240);
            MenuItemUtilities.ApplyBorderStyle<TextBoxBase>(this, BorderStyle.None, 'Ξ', 'Ξ');
            this.TabStop = false;
        }

        public void ApplyRegion(int e, int f, int k, int o)
        {
            return;
        }

        public void ApplyFontSize(int e)
        {
            // Integer arithmetic happens before the float cast: the default 16 gives 48 / 5 = 9,
            // so the font is 9 points and fractions are dropped.
            this.Font = new Font(MenuEntry.t<Font>(BrowserHost.Session.GetFont<Control>(this, 'Ž', 'œ'), 860, '͒'), (float)((e * 3) / 5));
        }

        public ScrollTextBox(y.Context e)
        {
            object context = e;
            this.handlers.Provider = context as y.Context;
            this.Initialize();
        }

        /// <summary>
        /// Modes that match none of the three constants leave visibility unchanged; ModeClosed sets
        /// Visible directly instead of going through the helper.
        /// </summary>
        public void UpdateVisibility(int e)
        {
            if (e == HostedControl.ModeNone)
            {
                ControlHelpers4.SetVisible<Control>(this, true, 'ͻ', 878);
                return;
            }
            if (e == HostedControl.ModeActive)
            {
                ControlHelpers4.SetVisible<Control>(this, false, 'Ǎ', 472);
                return;
            }
            if (e == HostedControl.ModeClosed)
            {
                this.Visible = false;
            }
        }

        public void SetCaption(Caption e)
        {
            // Builds the new text from the current text and the caption, so repeated calls keep
            // adding to the box.
            this.Text = (string)CustomListView.ConcatValues<string, Caption>(ControlBinder.ReadText<Control>(this, '͖', 810), e, 355, 342);
        }

        [SecuritySafeCritical]
        internal static DataGridViewColumnCollection SetColumnCollection<T0>(T0 e, int f, char k) where T0 : DataGridView
        {
            if (((k ^ f) - 51) != 0)
            {
                return null;
            }
            return e.Columns;
        }

        [SecuritySafeCritical]
        internal static string ReadAllText<T0>(T0 e, int f, char k) where T0 : TextReader
        {
            if (((f ^ k) - 45) != 0)
            {
                return null;
            }
            return e.ReadToEnd();
        }

        [SecuritySafeCritical]
        internal static int GetHash<T0>(T0 e, char f, int k)
        {
            if (((f ^ k) - 90) != 0)
            {
                return 3;
            }
            return ((object)e).GetHashCode();
        }

        public class ControlExtensions
        {
            public static ScrollTextBox.ControlExtensions Instance;
            public ControlExtensions()
            {
            }

            [SecuritySafeCritical]
            internal static FontFamily m<T0>(T0 font, int key1, int key2) where T0 : class
            {
                return ((Font)(object)font).FontFamily;
            }

            [SecuritySafeCritical]
            internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 e, char f, short k) where T0 : TableLayoutPanel
            {
                if (((f ^ k) - 9) != 0)
                {
                    return null;
                }
                return e.RowStyles;
            }

            [SecuritySafeCritical]
            internal static Type GetRuntimeType<T0>(T0 e, int f, short k)
            {
                if (((k ^ f) - 102) != 0)
                {
                    return typeof(du.bw);
                }
                return ((object)e).GetType();
            }

            [SecuritySafeCritical]
            internal static void SetAnchor<T0>(T0 e, AnchorStyles f, char k, int o) where T0 : Control
            {
                if (((k ^ o) - 5) == 0)
                {
                    e.Anchor = f;
                }
            }

            [SecuritySafeCritical]
            internal static void SetTabIndex<T0>(T0 e, int f, int k, char o) where T0 : Control
            {
                if (((k ^ o) - 28) == 0)
                {
                    e.TabIndex = f;
                }
            }
        }

        /// <summary>
        /// Field order and int widths match the Win32 SCROLLINFO layout (size, mask, min, max,
        /// page, position, track position), which GetScrollInfo fills by reference.
        /// </summary>
        public struct ScrollInfo
        {
            public int Size;
            public int Mask;
            public int Min;
            public int Max;
            public int Page;
            public int Position;
            public int TrackPosition;
        }
    }

    public class Utilities
    {
        public EventHandler Handler;
        public Utilities(EventHandler a)
        {
            this.Handler = a;
        }

        [SecuritySafeCritical]
        internal static string ReplaceText<T0, T1, T2>(T1 a, T2 b, T0 d, int e, int f) where T0 : class where T1 : class where T2 : class
        {
            if (((e ^ f) - 30) != 0)
            {
                return null;
            }
            return ((string)(object)a).Replace((string)(object)b, (string)(object)d);
        }

        [SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 a, bool b, char d, int e) where T0 : RadioButton
        {
            if (((e ^ d) - 102) == 0)
            {
                a.Checked = b;
            }
        }

        [SecuritySafeCritical]
        internal static object CloneImage<T0>(T0 a, short b, int d) where T0 : Image
        {
            if (((d ^ b) - 104) != 0)
            {
                return null;
            }
            return a.Clone();
        }

        [SecuritySafeCritical]
        internal static Process StartProcess<T0, T1>(T0 a, T1 b, char d, char e) where T0 : class where T1 : class
        {
            if (((d ^ e) - 123) != 0)
            {
                return null;
            }
            return Process.Start((string)(object)a, (string)(object)b);
        }
    }
}
