using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The screen the main window and the new-download dialog are made on. It turns the
    /// screen's life into its own steps:
    /// made: OnAttached(extras), which runs Load: OnReady (the handler is made), BindHost (Host
    /// is set), then the menu is built (Dispatch) and the first panel (BuildPanel(0));
    /// window shown: Initialize; focused: BeginDownload; unfocused: OnDeactivate; closed:
    /// OnCompleted, then Attach, which ends in Refresh; Escape: ReleaseActiveDialog, which
    /// falls back to Minimize, which closes the screen; menu item: Execute; result of a
    /// screen started with q: OnDataReceived; a new command for the running main window:
    /// ApplyState.
    /// </summary>
    public class SliderView : SessionBase
    {
        /// <summary>
        /// Set when the screen is started or gets a new command, until its next activation
        /// handles it.
        /// </summary>
        public bool a = true;

        public SliderView()
        {
        }

        public SliderView(Command command) : base(command)
        {
        }

        /// <summary>
        /// True while the screen's window has the focus.
        /// </summary>
        public Flag Highlighted
        {
            get { return Window.ContainsFocus || System.Windows.Forms.Form.ActiveForm == Window; }
        }

        public override void Bind(Builder builder)
        {
            OnAttached(builder);
        }

        public virtual void OnAttached(Builder builder)
        {
            Load(builder);
        }

        public virtual void Load(Builder builder)
        {
            OnReady();
            BindHost();
            ExecuteSynchronized();
            BuildPanel(0);
        }

        /// <summary>
        /// Makes the screen's handler.
        /// </summary>
        internal virtual void OnReady()
        {
            Settings = new y.Binding(Window);
        }

        internal virtual void BindHost()
        {
            Host = this;
        }

        /// <summary>
        /// Fills the panel of a page of the screen.
        /// </summary>
        public virtual void BuildPanel(int index)
        {
        }

        /// <summary>
        /// The list the screen shows, or null.
        /// </summary>
        public virtual IUpdatable GetFocus()
        {
            return null;
        }

        public override Flag OnMenu(Request request)
        {
            return Dispatch(request);
        }

        /// <summary>
        /// Fills the menu; true to show it.
        /// </summary>
        public virtual Flag Dispatch(Request request)
        {
            return request.gt() > 0;
        }

        public override Flag v(ItemRecord item)
        {
            return Execute(item);
        }

        /// <summary>
        /// A menu item was picked; true when handled.
        /// </summary>
        public virtual Flag Execute(ItemRecord item)
        {
            return false;
        }

        protected override void OnStarted()
        {
            Initialize();
        }

        public virtual void Initialize()
        {
        }

        protected override void OnResumed()
        {
            BeginDownload();
        }

        public virtual void BeginDownload()
        {
        }

        protected override void OnPaused()
        {
            OnDeactivate();
        }

        public virtual void OnDeactivate()
        {
        }

        protected override void OnStopped()
        {
            OnCompleted();
        }

        public virtual void OnCompleted()
        {
        }

        protected override void OnDestroyed()
        {
            Attach();
        }

        public virtual void Attach()
        {
            Refresh();
        }

        public virtual void Refresh()
        {
        }

        protected override void OnBack()
        {
            ReleaseActiveDialog();
        }

        public virtual void ReleaseActiveDialog()
        {
            Minimize();
        }

        public virtual void Minimize()
        {
            Finish();
        }

        /// <summary>
        /// Closes the screen.
        /// </summary>
        public void fg()
        {
            Finish();
        }

        public override void OnResult(int requestCode, int resultCode, Command data)
        {
            OnDataReceived(requestCode, resultCode, data);
        }

        public virtual void OnDataReceived(int requestCode, int resultCode, Command data)
        {
        }

        internal override void NewCommand(Command command)
        {
            a = true;
            ApplyState(command);
        }

        /// <summary>
        /// The running screen got a new command.
        /// </summary>
        public virtual void ApplyState(Command command)
        {
        }

        /// <summary>
        /// A screen's own step, for screens that share their content with another one.
        /// </summary>
        public virtual void Teardown(HostContext host)
        {
        }
    }
}
