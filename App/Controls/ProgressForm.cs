/*
 * Shows a screen-centred 500x100 progress window with a marquee bar above a message box, and
 * closes it later. CreateProgressForm builds the form and returns it at once. UpdateOnUiThread
 * later queues CloseProgress onto the main window's thread. Both paths marshal through
 * BrowserHost.InvokeAsync only when the host context is a MainForm2. Otherwise the form is shown
 * directly, and a close request does nothing.
 */
using y;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Controls {
    public class ProgressForm : Form {
        private y.Context host;

        public void UpdateOnUiThread() {
            MainForm2 mainForm = host as MainForm2;
            if (mainForm != null) {
                BrowserHost.InvokeAsync<Control, Delegate>(mainForm.GetWindow(), new MethodInvoker(CloseProgress), '\u0278', 583);
            }
        }

        public static ProgressForm CreateProgressForm(y.Context context, string title, string message, bool flag) {
            ProgressFormState state = new ProgressFormState();
            state.Owner = new ProgressForm(context);
            state.Owner.host = context;
            CustomProgressBar progressBar = new CustomProgressBar(context);
            progressBar.SetMarqueeMode(true);
            ScrollTextBox textBox = new ScrollTextBox(context);
            textBox.SetText(message);
            // Two-by-one grid: the progress bar goes in row 0 and the message in row 1, both in
            // column 0.
            ExtendedTableLayout layout = new ExtendedTableLayout(2, 1, false);
            ControlAccessors.GetControls<Control>(state.Owner, '\u0187', '\u01DA').Add(layout);
            layout.AddControl(progressBar, 0, 0);
            layout.AddControl(textBox, 0, 1);
            ControlBinder.WriteText<string, Control>(state.Owner, title, 206, 136);
            // For a MainForm2 host, showing is queued on that window's thread through ApplyStyle,
            // so the form may not yet be visible when this method returns.
            if (context is MainForm2) {
                BrowserHost.InvokeAsync<Control, Delegate>(((MainForm2)context).GetWindow(), new MethodInvoker(state.ApplyStyle), '\u0240', 639);
            } else {
                state.Owner.Show();
            }
            return state.Owner;
        }

        public ProgressForm(y.Context a) {
            host = a;
            SetFormSize(this, new Size(500, 100), 706, 720);
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void CloseProgress() {
            ToggleBox.CloseForm(this, 675, 766);
        }

        internal static void SetFormSize<T0>(T0 form, Size size, int c, short d) where T0 : Form {
            form.Size = size;
        }

        internal static Image LoadImage<T0>(T0 path, int b, char c) where T0 : class {
            // Throws when path is not a string or the file cannot be read as an image, and the
            // loaded image keeps the file locked until disposed.
            return Image.FromFile((string)(object)path) as Image;
        }

        internal static object CreateInstance<T0>(T0 type, object[] args, int c, int d) where T0 : Type {
            // Activator picks the constructor whose parameters match args, and throws
            // MissingMethodException when none does.
            return Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// Carries the new form into the delegate that CreateProgressForm queues, so ApplyStyle can
        /// reach it later on the UI thread.
        /// </summary>
        internal sealed class ProgressFormState {
            public ProgressForm Owner;

            internal void ApplyStyle() {
                ThemedRadioButton.ShowDeferred<Control>(Owner, '\u0002', '\n');
            }
        }
    }
}
