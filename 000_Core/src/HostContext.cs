using System.Collections.Generic;
using System.Windows.Forms;
using App.Controls;
using y;

namespace g
{
    /// <summary>
    /// A screen: an activity that owns a real window (Window, a MainForm3) with a root Panel.
    /// Its controls are registered by id (RegisterControl) and found again by id (tx).
    /// RefreshIndex creates the screen: OnIndexChanged runs from the window's message loop, so
    /// the screen's caller can fill it first, and then the window shows if ShowOnStart is true.
    /// </summary>
    public class HostContext : ControlContext
    {
        public readonly Command Command;
        public Form Window;
        public ControlGridPanel Panel;
        public ExtendedTableLayout Bridge;
        public bool ShowOnStart = true;
        private readonly Dictionary<int, Control> controls = new Dictionary<int, Control>();

        public HostContext() : this(new Command())
        {
        }

        public HostContext(LayoutContext layout) : this(new Command())
        {
        }

        public HostContext(Command command)
        {
            Command = command;
            Window = new MainForm3();
            Panel = new ControlGridPanel(this);
            Window.Controls.Add(Panel);
            // The window's handle exists from the start, so work can be posted to its thread.
            System.IntPtr handle = Window.Handle;
        }

        public Form GetWindow()
        {
            return Window;
        }

        public void RegisterControl(int id, Control control)
        {
            controls[id] = control;
        }

        /// <summary>
        /// The control registered under an id, or null.
        /// </summary>
        public Control tx(int id)
        {
            Control control;
            return controls.TryGetValue(id, out control) ? control : null;
        }

        public void RefreshIndex(int index)
        {
            Window.BeginInvoke(new MethodInvoker(delegate
            {
                OnIndexChanged(index);
                if (ShowOnStart)
                {
                    Window.Show();
                }
            }));
        }

        /// <summary>
        /// Builds the screen's content.
        /// </summary>
        public virtual void OnIndexChanged(int index)
        {
        }

        public virtual void SetShowOnStart(bool value)
        {
            ShowOnStart = value;
        }

        /// <summary>
        /// A menu item was clicked; true when the screen handled it.
        /// </summary>
        public virtual BoolResult GetContextToggle(AppMenuItem item)
        {
            return false;
        }

        /// <summary>
        /// Shows the context menu of a control at the mouse: OnTrayMenu fills it, and a click on
        /// one of its AppMenuItems reaches GetContextToggle.
        /// </summary>
        public void ShowTrayMenu(Control view)
        {
            NodeContextMenu menu = new NodeContextMenu();
            OnTrayMenu(menu, view);
            if (menu.Items.Count == 0)
            {
                return;
            }
            foreach (ToolStripItem item in menu.Items)
            {
                AppMenuItem menuItem = item as AppMenuItem;
                if (menuItem != null)
                {
                    menuItem.Click += delegate { GetContextToggle(menuItem); };
                }
            }
            menu.Show(view, view.PointToClient(Control.MousePosition));
        }

        /// <summary>
        /// Fills the context menu of a control; the screen adds its items.
        /// </summary>
        public virtual void OnTrayMenu(NodeContextMenu menu, Control view)
        {
        }
    }
}
