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
        /// Holds the item last given to InitializeLayout, and GetModel reads it back from here.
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

        /// <summary>
        /// Stores the item before checking the panel, so GetModel returns it whether or not it was
        /// already present. The height is set to 100 on both paths.
        /// </summary>
        public void InitializeLayout(LayoutItem u)
        {
            this.context.Base = u as LayoutItem;
            if (ViewCoordinator.ContainsControl<System.Windows.Forms.Control, System.Windows.Forms.Control>(this.Panel, u, 440, 435))
            {
                u.Height = 100;
                return;
            }
            else
            {
                // The item is added only when it is not already in the panel, so a repeat call
                // does not add a second copy or an extra row style.
                this.Panel.km(u, null);
                ScrollTextBox.ControlExtensions.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(this.Panel, '\u0134', 317).Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
                u.Height = 100;
                return;
            }
        }
    }
}
