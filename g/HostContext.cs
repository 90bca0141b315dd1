using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using App.Controls;
using Utilities;
using y;

namespace g
{
    /// <summary>
    /// A screen: an activity that owns a real window (Window, also c, a MainForm3) with a root
    /// Panel. Its controls are registered by id (RegisterControl) and found again by id (tx).
    /// RefreshIndex creates the screen: OnIndexChanged runs from the window's message loop, so
    /// the screen's caller can fill it first, and then the window shows if ShowOnStart is true.
    ///
    /// A screen started from a command (ts, e, q; see Start) runs a life: Bind(extras) when it
    /// is made, OnStarted when its window first shows, OnResumed and OnPaused as the window
    /// gains and loses focus, OnStopped and OnDestroyed when it closes, OnBack on Escape,
    /// and its menu (OnMenu) and menu items (v) on the window's menu strip. A screen started
    /// for a result (q) hands SetResult's code and data to its caller's OnResult when it
    /// closes.
    /// </summary>
    public class HostContext : ControlContext
    {
        public Command Command;
        public Form Window;
        public ControlGridPanel Panel;
        public ExtendedTableLayout Bridge;
        public bool ShowOnStart = true;
        private readonly Dictionary<int, Control> controls = new Dictionary<int, Control>();
        private HostContext caller;
        private int requestCode;
        private int resultCode;
        private Command resultData;
        private bool finishing;
        private Request menu;
        private MenuStrip menuStrip;
        private PageHandle bar;

        /// <summary>
        /// The id of the layout set with tw, or 0.
        /// </summary>
        public int LayoutId;

        public HostContext() : this(new Command())
        {
        }

        public HostContext(LayoutContext layout) : this(new Command())
        {
        }

        public HostContext(Command command) : this(command, null)
        {
        }

        /// <summary>
        /// A screen over a window that another part built (a dialog's); the root panel is added
        /// to windows this screen makes itself.
        /// </summary>
        protected HostContext(Command command, Form window)
        {
            Command = command;
            Window = window;
            if (Window == null)
            {
                Window = new MainForm3();
                if (!(this is Disposable))
                {
                    // A screen fills a window of a usual desktop size; a dialog sizes itself.
                    Window.ClientSize = new System.Drawing.Size(800, 600);
                }
                Panel = new ControlGridPanel(this);
                Window.Controls.Add(Panel);
            }
            Window.Shown += delegate { OnStarted(); };
            Window.Activated += delegate
            {
                if (!(this is Disposable))
                {
                    Utilities.AppContext.r = this;
                }
                OnResumed();
            };
            Window.Deactivate += delegate { OnPaused(); };
            Window.FormClosed += delegate { Closed(); };
            Window.KeyDown += delegate(object sender, KeyEventArgs args)
            {
                if (args.KeyCode == Keys.Escape)
                {
                    OnBack();
                }
            };
            // The window's handle exists from the start, so work can be posted to its thread.
            IntPtr handle = Window.Handle;
        }

        /// <summary>
        /// The screen's window.
        /// </summary>
        public Form c
        {
            get { return Window; }
        }

        public Theme GetTheme()
        {
            return new Theme();
        }

        public Form GetWindow()
        {
            return Window;
        }

        public override object GetView()
        {
            return Window;
        }

        public override ColumnValue GetCurrentUri()
        {
            return Command == null ? null : Command.Data;
        }

        public void RegisterControl(int id, Control control)
        {
            controls[id] = control;
            control.Tag = id;
        }

        /// <summary>
        /// The control registered under an id, or null.
        /// </summary>
        public Control tx(int id)
        {
            Control control;
            return controls.TryGetValue(id, out control) ? control : null;
        }

        /// <summary>
        /// Sets the screen's layout: the controls of its own root panel are cleared and
        /// RegisterControls builds the layout's controls into it.
        /// </summary>
        public void tw(int layoutId)
        {
            LayoutId = layoutId;
            controls.Clear();
            if (Panel != null)
            {
                Panel.Controls.Clear();
            }
            RegisterControls(layoutId);
        }

        /// <summary>
        /// Builds the controls of a layout into the screen, registering each by its id. Layouts
        /// are built in code by the screens that use them.
        /// </summary>
        public virtual void RegisterControls(int layoutId)
        {
        }

        /// <summary>
        /// The container that holds the screen's content: the root panel, else the window.
        /// </summary>
        public Control Content
        {
            get { return Panel != null ? (Control)Panel : Window; }
        }

        /// <summary>
        /// The screen's content area; kb(control) puts a control in it.
        /// </summary>
        public ContentArea n
        {
            get { return new ContentArea(this); }
        }

        public sealed class ContentArea
        {
            private readonly HostContext screen;

            internal ContentArea(HostContext screen)
            {
                this.screen = screen;
            }

            /// <summary>
            /// Adds a control to the content, filling it.
            /// </summary>
            public void kb(Control control)
            {
                control.Dock = DockStyle.Fill;
                screen.Content.Controls.Add(control);
                control.BringToFront();
            }
        }

        /// <summary>
        /// The screen's bar: its title and display options.
        /// </summary>
        public PageHandle fp()
        {
            if (bar == null)
            {
                bar = new PageHandle(this);
            }
            return bar;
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
        /// one of its AppMenuItems reaches GetContextToggle. tm is the same.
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

        public void tm(Control view)
        {
            ShowTrayMenu(view);
        }

        /// <summary>
        /// Fills the context menu of a control; the screen adds its items.
        /// </summary>
        public virtual void OnTrayMenu(NodeContextMenu menu, Control view)
        {
        }

        // ---- starting screens and services -------------------------------------------------

        /// <summary>
        /// Starts what a command names; e is the same.
        /// </summary>
        public void ts(Command command)
        {
            Start(this, command, null, 0);
        }

        public void e(Command command)
        {
            ts(command);
        }

        /// <summary>
        /// Starts the screen a command names for a result: when it closes, this screen's
        /// OnResult gets the code and the result it set.
        /// </summary>
        public void q(Command command, int code)
        {
            Start(this, command, this, code);
        }

        /// <summary>
        /// Starts what a command names from a context. A command with a target class makes a
        /// screen of it (with its constructor taking a command, else its parameterless one),
        /// runs Bind with the command's extras and shows its window; a service class is started
        /// as a service. A command with no target runs its action on the desktop: r opens its
        /// data with the desktop's program for it, v puts its text (extra m) on the clipboard.
        /// </summary>
        public static HostContext Start(Context from, Command command, HostContext caller, int code)
        {
            if (command.Target == null)
            {
                RunAction(command);
                return null;
            }
            if (typeof(CacheBase).IsAssignableFrom(command.Target.Type))
            {
                CacheBase.Start(from, command);
                return null;
            }
            if (!typeof(HostContext).IsAssignableFrom(command.Target.Type))
            {
                throw new InvalidOperationException("Not a screen: " + command.Target);
            }
            HostContext main = Utilities.AppContext.aab;
            if (main != null && !main.ft() && main.GetType() == command.Target.Type)
            {
                main.NewCommand(command);
                main.SetClosed(false);
                return main;
            }
            HostContext screen = (HostContext)Create(command.Target.Type, command);
            screen.Command = command;
            screen.caller = caller;
            screen.requestCode = code;
            screen.Launch(command.w);
            return screen;
        }

        /// <summary>
        /// Makes the screen: Bind, then its window shows (as a dialog over the screen that
        /// started it when that one has a window).
        /// </summary>
        internal void Launch(Builder extras)
        {
            if (Utilities.AppContext.aab == null || Utilities.AppContext.aab.ft())
            {
                Utilities.AppContext.aab = this;
            }
            Bind(extras);
            if (!finishing && ShowOnStart && !Window.Visible && !Window.IsDisposed)
            {
                Window.Show();
            }
        }

        private static void RunAction(Command command)
        {
            if ((string)command.Action == (string)Command.r && command.Data != null)
            {
                Process.Start(command.Data.ToString());
                return;
            }
            if ((string)command.Action == (string)Command.v)
            {
                object text = command.w.t(Command.m);
                Clipboard.SetText(text == null ? string.Empty : text.ToString());
                return;
            }
            throw new InvalidOperationException("No screen handles the action " + (string)command.Action);
        }

        /// <summary>
        /// The running main screen was started again with a command.
        /// </summary>
        internal virtual void NewCommand(Command command)
        {
        }

        // ---- life ----------------------------------------------------------------------------

        /// <summary>
        /// The screen is made: it builds its content from the extras it was started with.
        /// </summary>
        public virtual void Bind(Builder builder)
        {
        }

        /// <summary>
        /// The window shows for the first time.
        /// </summary>
        protected virtual void OnStarted()
        {
        }

        /// <summary>
        /// The window gains focus.
        /// </summary>
        protected virtual void OnResumed()
        {
        }

        /// <summary>
        /// The window loses focus.
        /// </summary>
        protected virtual void OnPaused()
        {
        }

        /// <summary>
        /// The window closes: OnStopped, then OnDestroyed.
        /// </summary>
        protected virtual void OnStopped()
        {
        }

        protected virtual void OnDestroyed()
        {
        }

        /// <summary>
        /// Escape was pressed: the screen closes.
        /// </summary>
        protected virtual void OnBack()
        {
            Finish();
        }

        /// <summary>
        /// A screen started with q closed: its code, result code and data.
        /// </summary>
        public virtual void OnResult(int requestCode, int resultCode, Command data)
        {
        }

        private void Closed()
        {
            finishing = true;
            OnStopped();
            OnDestroyed();
            if (Utilities.AppContext.r == this)
            {
                Utilities.AppContext.r = caller;
            }
            if (caller != null)
            {
                caller.OnResult(requestCode, resultCode, resultData);
            }
        }

        /// <summary>
        /// Sets what a screen started for a result hands back.
        /// </summary>
        public void SetResult(int code, Command data)
        {
            resultCode = code;
            resultData = data;
        }

        /// <summary>
        /// Closes the screen's window.
        /// </summary>
        public void Finish()
        {
            finishing = true;
            if (Window.InvokeRequired)
            {
                Window.BeginInvoke(new MethodInvoker(Window.Close));
                return;
            }
            Window.Close();
        }

        /// <summary>
        /// True once the screen is closing.
        /// </summary>
        public bool ft()
        {
            return finishing || Window.IsDisposed;
        }

        /// <summary>
        /// True while the window is the active one.
        /// </summary>
        public bool fk()
        {
            return Form.ActiveForm == Window;
        }

        public bool CanProceed()
        {
            return !ft();
        }

        /// <summary>
        /// Sends the screen to the back: true minimizes its window (the program keeps running
        /// on the task bar), false brings it back to the front.
        /// </summary>
        public void SetClosed(bool closed)
        {
            if (closed)
            {
                Window.WindowState = FormWindowState.Minimized;
            }
            else
            {
                Window.WindowState = FormWindowState.Normal;
                Window.Show();
                Window.Activate();
            }
        }

        /// <summary>
        /// Shows the window; Show is the same.
        /// </summary>
        public virtual void ff()
        {
            Window.Show();
        }

        public void Show()
        {
            ff();
        }

        // ---- menu ----------------------------------------------------------------------------

        /// <summary>
        /// The screen's menu as last built, or null.
        /// </summary>
        public Request CurrentRequest
        {
            get { return menu; }
        }

        /// <summary>
        /// Builds the screen's menu again: OnMenu fills a new Request, and its items show on a
        /// menu strip at the top of the window; a click on one reaches v.
        /// </summary>
        protected virtual void ExecuteSynchronized()
        {
            Request request = new Request(this);
            if (!(bool)OnMenu(request))
            {
                request = null;
            }
            menu = request;
            if (menuStrip != null)
            {
                Window.Controls.Remove(menuStrip);
                menuStrip.Dispose();
                menuStrip = null;
            }
            if (request == null || request.gt() == 0)
            {
                return;
            }
            menuStrip = new MenuStrip { CanOverflow = true };
            for (int index = 0; index < request.gt(); index++)
            {
                ItemRecord item = request.gn(index);
                menuStrip.Items.Add(item.Item);
                item.Item.Click += delegate { v(item); };
            }
            Window.Controls.Add(menuStrip);
            Window.MainMenuStrip = menuStrip;
        }

        /// <summary>
        /// The screen this one is embedded in: none, as every screen here has its own window.
        /// </summary>
        public HostContext GetParent()
        {
            return null;
        }

        /// <summary>
        /// Opens the screen's menu: builds it when it is not there, and puts the keyboard on
        /// its first item.
        /// </summary>
        public void OpenOptionsPanel()
        {
            if (menuStrip == null)
            {
                ExecuteSynchronized();
            }
            if (menuStrip != null && menuStrip.Items.Count > 0)
            {
                menuStrip.Focus();
                menuStrip.Items[0].Select();
            }
        }

        /// <summary>
        /// Asks for a feature of the window: PageHandle.m, a window without a title bar.
        /// </summary>
        public void RequestFeature(int feature)
        {
            if (feature == PageHandle.m)
            {
                Window.ControlBox = false;
                Window.Text = string.Empty;
            }
        }

        /// <summary>
        /// Fills the screen's menu; true to show it.
        /// </summary>
        public virtual Flag OnMenu(Request request)
        {
            return false;
        }

        /// <summary>
        /// A menu item was picked; true when the screen handled it.
        /// </summary>
        public virtual Flag v(ItemRecord item)
        {
            return false;
        }

        /// <summary>
        /// Sends the program to the back: the window goes to the task bar and the program keeps running (the
        /// flag says whether a screen that is not the first may do it; here every screen may).
        /// </summary>
        public void tl(bool nonRoot)
        {
            SetClosed(true);
        }

        /// <summary>
        /// The window has shown and its content is in place: it lays the content out again, so
        /// that a screen sized by its content fits it.
        /// </summary>
        public virtual void OnInitialized(object sender, EventArgs args)
        {
            Window.PerformLayout();
        }

        /// <summary>
        /// The menu was built again (ExecuteSynchronized): a screen may change its items here.
        /// </summary>
        public virtual void PrepareMenu(Request menu)
        {
        }
    }
}
