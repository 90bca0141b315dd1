using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A dialog: a screen whose window shows over the screen of its context. ff shows it
    /// (through OnShown), ee closes it, and then OnClosed runs and the listeners given to aa and
    /// SetOnDismiss are told. an sets its title, am whether Escape closes it (it does at
    /// first). Its buttons are c (positive), w (neutral) and l (negative), also named
    /// ButtonPositive, ButtonNeutral and ButtonNegative.
    /// </summary>
    public class Disposable : HostContext
    {
        public static int c = -1;
        public static int l = -2;
        public static int w = -3;
        public static int ButtonPositive = c;
        public static int ButtonNegative = l;
        public static int ButtonNeutral = w;

        public readonly Context Owner;
        public readonly int Style;
        public bool Cancelable = true;

        public Disposable(Context owner, int style) : this(owner, style, null)
        {
        }

        public Disposable(HostContext owner) : this(owner, 0, null)
        {
        }

        protected Disposable(Context owner, int style, Form window) : base(new Command(), window)
        {
            Owner = owner;
            Style = style;
            Window.FormBorderStyle = FormBorderStyle.FixedDialog;
            Window.StartPosition = FormStartPosition.CenterParent;
            Window.ShowInTaskbar = false;
            Window.MinimizeBox = false;
            Window.MaximizeBox = false;
        }

        /// <summary>
        /// The window of the screen the dialog belongs to, or null.
        /// </summary>
        protected Form OwnerWindow
        {
            get
            {
                ResultValue context = Owner as ResultValue;
                HostContext screen = context == null ? null : context.Screen;
                return screen == null || screen.Window.IsDisposed ? null : screen.Window;
            }
        }

        public void an(TextValue title)
        {
            Window.Text = (string)title;
        }

        public void am(Flag cancelable)
        {
            Cancelable = cancelable;
        }

        public void aa(EventBinding.bg listener)
        {
            Window.FormClosed += listener.Handler;
        }

        public void SetOnDismiss(EventBinding.DismissHandler listener)
        {
            Window.FormClosed += listener.Handler;
        }

        public override void ff()
        {
            OnShown();
        }

        /// <summary>
        /// Shows the window over its owner's.
        /// </summary>
        public virtual void OnShown()
        {
            Form owner = OwnerWindow;
            if (owner != null && owner != Window)
            {
                Window.Owner = owner;
            }
            if (Panel != null && !Window.Visible)
            {
                // A dialog's own window takes the size its content asks for.
                System.Drawing.Size wanted = Panel.GetPreferredSize(new System.Drawing.Size(640, 0));
                Window.ClientSize = new System.Drawing.Size(System.Math.Max(wanted.Width, 320), System.Math.Max(wanted.Height, 120));
            }
            Window.Show();
        }

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        public void ee()
        {
            if (!Window.IsDisposed)
            {
                Finish();
            }
        }

        /// <summary>
        /// The dialog closed.
        /// </summary>
        public virtual void OnClosed()
        {
        }

        protected override void OnDestroyed()
        {
            OnClosed();
        }

        protected override void OnBack()
        {
            if (Cancelable)
            {
                ee();
            }
        }
    }
}
