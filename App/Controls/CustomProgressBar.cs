/*
 * A WinForms progress bar that keeps a small state object holding a level and a context, and whose
 * NotifyProgress stores each value and, when the context is a MainForm2, registers itself with
 * that form under the value. Only the constructor taking a context sets it. Style, visibility and
 * value changes go through helpers in other classes. The static helpers each wrap one property
 * read or write on a list view, form or click event.
 */
using y;
namespace App.Controls {
    public class CustomProgressBar : System.Windows.Forms.ProgressBar
    {
        public void ApplyTheme(ControlGridPanel.CellPlacement placement) { }
        public void NotifyProgress(int value)
        {
            // The level is stored before the owner check, so it updates even when no form gets the
            // call.
            state.Level = value;
            // The as cast yields null for any other context type, so such contexts skip
            // registration without error.
            MainForm2 owner = state.Info as MainForm2;
            if (owner != null) {
                owner.RegisterControl(value, this);
            }
        }
        public void ResetState() { }
        /// <summary>
        /// The field initializer runs before either constructor body, so state already exists when
        /// the context constructor assigns Info.
        /// </summary>
        private StoreException.Frame state = new StoreException.Frame();
        public CustomProgressBar(y.Context context) { state.Info = context; }
        public CustomProgressBar() { }
        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from the
        /// two numbers that select the entry (entry XOR shift), so one entry gives one token.
        /// </summary>
        internal static string DecodeString(int entry, int shift, object owner) { return "_" + (entry ^ shift); }
        [System.Security.SecuritySafeCritical]
        internal static void DetachClick<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : class where T1 : System.Windows.Forms.Control
        {
            // The handler is cast through object, so a T0 that is not an EventHandler throws
            // InvalidCastException here.
            control.Click -= (System.EventHandler)(object)handler;
        }
        public void SetValueInternal(int value) { du.a<System.Windows.Forms.ProgressBar>(this, value, 764, 'ː'); }
        public void SetMarqueeMode(bool enabled)
        {
            if (enabled) {
                ItemBrowserForm.ApplyProgressStyle<System.Windows.Forms.ProgressBar>(this, System.Windows.Forms.ProgressBarStyle.Marquee, 406, 'ƭ');
                return;
            }
            // Turning marquee off sets Blocks directly instead of going through a helper.
            Style = System.Windows.Forms.ProgressBarStyle.Blocks;
        }
        public void HandleVisibility(int mode)
        {
            // A mode matching none of the three constants leaves visibility unchanged.
            if (mode == HostedControl.ModeNone) {
                ControlHelpers4.SetVisible<System.Windows.Forms.Control>(this, true, 'Ŀ', 298);
                return;
            }
            if (mode == HostedControl.ModeActive) {
                ControlHelpers4.SetVisible<System.Windows.Forms.Control>(this, false, 'ɤ', 625);
                return;
            }
            if (mode == HostedControl.ModeClosed) {
                this.Visible = false;
            }
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.ListView.SelectedIndexCollection GetSelectedIndices<T0>(T0 list, int key1, short key2) where T0 : System.Windows.Forms.ListView
        {
            return list.SelectedIndices;
        }
        [System.Security.SecuritySafeCritical]
        internal static BoolResult ResolveToken(bool value, short key1, char key2)
        {
            // A bool cannot be cast to an enum, so this needs a conversion from bool that
            // BoolResult defines.
            return (BoolResult)value;
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.ImageList GetSmallImageList<T0>(T0 list, char key1, char key2) where T0 : System.Windows.Forms.ListView
        {
            return list.SmallImageList;
        }
        [System.Security.SecuritySafeCritical]
        internal static void ApplyBorderStyle<T0>(T0 form, System.Windows.Forms.FormBorderStyle style, short key1, char key2) where T0 : System.Windows.Forms.Form
        {
            form.FormBorderStyle = style;
        }
    }
}
