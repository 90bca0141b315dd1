/*
 * A TableLayoutPanel that puts each added control in its own row, and unwraps a TextBoxHost so
 * that its Target goes into the grid instead of the host. Optional PanelSettings decide the Dock
 * and Anchor of the added control. ApplyIndex stores a position and registers the panel with its
 * Source when that Source is a MainForm2.
 */
using y;
using System;
using System.Windows.Forms;

namespace App.Controls
{
    public class AutoLayoutPanel : System.Windows.Forms.TableLayoutPanel
    {
        /// <summary>
        /// Column and Row hold either a cell number or one of the negative markers Auto, Fixed and
        /// Percent, and ArrangeControl reads them only as markers. The two-argument constructor
        /// leaves Weight at 0.
        /// </summary>
        public class PanelSettings
        {
            public BoolResult IsEnabled;
            public int Column;
            public int Row;
            public float Weight;

            public void Resize(int column, int row)
            {
            }

            public PanelSettings(int column, int row, float weight)
            {
                Column = column;
                Row = row;
                Weight = weight;
            }

            public PanelSettings(int column, int row)
            {
                Column = column;
                Row = row;
            }

            public void SetSpan(int span)
            {
            }

            public static int Auto = -1;
            public static int Fixed = -2;
            public static int Percent = -3;
        }
        private int index;
        public static int Idle;
        public static int Active;
        public static int Paused;
        public static int Stopped;
        public static int Closed;
        public static readonly int Ready;
        public y.Context Source;

        /// <summary>
        /// When Source is not a MainForm2, the only effect is the stored index.
        /// </summary>
        public void ApplyIndex(int value)
        {
            index = value;
            MainForm2 form = Source as MainForm2;
            if (form != null)
            {
                form.RegisterControl(value, this);
            }
        }

        public void OnCellBounds(int left, int top, int width, int height)
        {
        }

        public void ArrangeControl(System.Windows.Forms.Control control, AutoLayoutPanel.PanelSettings settings)
        {
            // Only the host's Target joins the grid, so TextBoxHost.ApplyStyle must set Target
            // before the host is passed in here.
            if (control is TextBoxHost)
            {
                control = ((TextBoxHost)control).Target;
                this.Controls.Add(control);
            }
            else
            {
                this.Controls.Add(control);
            }

            // Count - 1 is the position of the control just added: when a third control is added,
            // 2 is passed here and 3 is passed to SetRowCount.
            LayoutHelpers.ApplyRowPlacement<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this, control, this.Controls.Count - 1, ')', 89);
            ControlHelpers4.SetRowCount<System.Windows.Forms.TableLayoutPanel>(this, this.Controls.Count, ';', 121);
            if (settings != null)
            {
                if (settings.Column == PanelSettings.Auto || settings.Column == PanelSettings.Percent)
                {
                    control.Dock = System.Windows.Forms.DockStyle.Fill;
                }

                if (settings.Row == PanelSettings.Auto || settings.Row == PanelSettings.Percent)
                {
                    control.Dock = System.Windows.Forms.DockStyle.Fill;
                }

                // WinForms keeps only the last of Dock and Anchor that was set, so a true
                // IsEnabled replaces any Fill chosen above with a right anchor.
                if ((bool)settings.IsEnabled)
                {
                    control.Anchor = System.Windows.Forms.AnchorStyles.Right;
                }
            }
        }

        /// <summary>
        /// AddControl and InsertControl behave the same way: both append at the end with no
        /// settings, so neither one changes Dock or Anchor.
        /// </summary>
        public void AddControl(System.Windows.Forms.Control control)
        {
            this.ArrangeControl(control, null);
        }

        public void InsertControl(System.Windows.Forms.Control control)
        {
            this.ArrangeControl(control, null);
        }

        public AutoLayoutPanel(y.Context context)
        {
            this.Source = context;
            if (StartupState.IsReady)
            {
                this.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.OutsetDouble;
            }
        }

        /// <summary>
        /// Stopped is 4 and Closed is 5, so no state takes the value 3. Ready is readonly and can
        /// be set only here, while the other states stay writable.
        /// </summary>
        static AutoLayoutPanel()
        {
            Idle = 0;
            Active = 1;
            Paused = 2;
            Stopped = 4;
            Closed = 5;
            Ready = 6;
        }
    }
}
