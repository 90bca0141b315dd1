/*
 * Keeps a Caption and a SearchBox.ControlUtils.CounterState, and offers static pass-through
 * helpers that return a TableLayoutPanel's controls or show a form modally.
 */
using System.Windows.Forms;

namespace App.Controls
{
    public class ControlHelper2
    {
        private Caption caption;
        private SearchBox.ControlUtils.CounterState counter = new SearchBox.ControlUtils.CounterState();

        public void MeasureCell(int cell, BitmapWrapper bitmap)
        {
        }

        /// <summary>
        /// Copies count into the counter object. The parameterless constructor leaves caption null
        /// and the counter at 0.
        /// </summary>
        public ControlHelper2(Caption value, int count)
        {
            this.caption = value;
            ControlHelper2 helper = this;
            int n = count;
            helper.counter.Value = n;
        }

        public void ValidateCell(int column, int row)
        {
        }

        public void ArrangeCell(int column, int row, int span, BoolResult flag)
        {
        }

        public void BindCell(int cell, y.Binding binding)
        {
        }

        public ControlHelper2()
        {
        }

        /// <summary>
        /// GetControls and GetControlCollection return the same live collection, and neither reads
        /// its key arguments.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.TableLayoutControlCollection GetControls<T0>(T0 panel, char key1, short key2) where T0 : global::System.Windows.Forms.TableLayoutPanel
        {
            return panel.Controls;
        }

        /// <summary>
        /// ShowDialog blocks the calling thread until the form closes, then returns the result that
        /// the form set.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DialogResult ShowDialogResult<T0>(T0 form, int key1, char key2) where T0 : global::System.Windows.Forms.Form
        {
            return form.ShowDialog();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.TableLayoutControlCollection GetControlCollection<T0>(T0 panel, char key1, char key2) where T0 : global::System.Windows.Forms.TableLayoutPanel
        {
            return panel.Controls;
        }
    }
}
