using y;
namespace App.Controls
{
    public class ControlLayout : MainForm2
    {
        public ControlLayout(LayoutContext u) : base(u)
        {
        }

        public ControlLayout() : base(new LayoutContext())
        {
        }

        /// <summary>
        /// Sets OwnerDraw (keys XOR 102), FullRowSelect (103) or CheckBoxes (104).
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ConfigureListView(System.Windows.Forms.ListView view, bool value, int key1, int key2)
        {
            // The two keys are combined with XOR and only the result picks the property; for
            // example, key1 100 and key2 2 give 102, which sets OwnerDraw, and any result other
            // than 102, 103 or 104 leaves the view unchanged.
            switch (key1 ^ key2)
            {
                case 102:
                    view.OwnerDraw = value;
                    break;
                case 103:
                    view.FullRowSelect = value;
                    break;
                case 104:
                    view.CheckBoxes = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectedIndex<T0>(T0 list, int index, int key1, int key2) where T0 : System.Windows.Forms.ListControl
        {
            // Both keys are ignored here, so the index is assigned directly.
            list.SelectedIndex = index;
        }

        /// <summary>
        /// Holds the model that InitializeLayout stores and GetModel returns.
        /// </summary>
        private ModelProvider.ContextHolder context = new ModelProvider.ContextHolder();

        public object State;

        public object GetState2()
        {
            return State;
        }

        public LayoutItem GetModel()
        {
            return context.Base;
        }

        public void InitializeLayout(LayoutItem u)
        {
            // The model is stored before the check, so GetModel returns it on both branches.
            this.context.Base = u as LayoutItem;
            // When this check passes, u is not added to the Panel and no row style is appended;
            // only its height is set.
            if (ViewCoordinator.ContainsControl<System.Windows.Forms.Control, System.Windows.Forms.Control>(this.Panel, u, 440, 435))
            {
                u.Height = 100;
                return;
            }
            else
            {
                this.Panel.AddControlWithPlacement(u, null);
                // Each added item appends one AutoSize row style to the Panel.
                ScrollTextBox.ControlExtensions.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(this.Panel, '\u0134', 317).Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
                u.Height = 100;
                return;
            }
        }
    }
}
