using System;
using App.Data;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The members that the three parts of DownloadForm and MainWindow2 use and no part declares:
    /// the list screen's shared state, the calls its parts make, and the other half of ViewState.
    /// The screen's own base members (fp, OnEvent, OnAttached, Minimize, Refresh(),
    /// Teardown) belong to SliderView.
    /// </summary>
    public partial class DownloadForm
    {
        // The list screen that runs; MainWindow2 sets it when it is attached.
        internal static HostContext Host;

        // The list adapter and its rows, one Record per download.
        internal static TransferHandler Owner;
        private static readonly TrackedList<Record> rows = new TrackedList<Record>();

        /// <summary>
        /// The rows of the list: one Record per download of the service (BindingCache.entries),
        /// holding it under the key the rows' readers use. A row keeps its Record while its
        /// download stays; the rows of downloads that left the service go.
        /// </summary>
        internal static TrackedList<Record> ActiveRecords
        {
            get
            {
                TrackedList<Downloader> downloads = new TrackedList<Downloader>();
                if (BindingCache.entries != null)
                {
                    lock (BindingCache.entries)
                    {
                        downloads.AddRange(BindingCache.entries);
                    }
                }
                lock (rows)
                {
                    rows.RemoveAll(row => !downloads.Contains(DownloadOf(row)));
                    foreach (Downloader download in downloads)
                    {
                        if (!rows.Exists(row => (object)DownloadOf(row) == (object)download))
                        {
                            Record row = new Record();
                            ((DictionaryStore<TextValue, object>)row).AddItem((TextValue)ConnectionPolicy.BuildText(0, 0, 847213543), download);
                            rows.Add(row);
                        }
                    }
                }
                return rows;
            }
        }

        internal static IUpdatable Cursor;
        internal static IBindable Handler;
        internal static TrackedList<TextValue> Groups;
        internal static TextValue Anchor;
        internal static TextValue EmptyRecord;
        internal static object ActiveItem;
        internal static Bound ChangedEvent;
        private static bool receiving;
        internal static Bound ReadyEvent;
        internal static Flag act;
        internal static Flag IsActive;
        internal static Flag IsEnabled;
        internal static Flag IsReady;
        internal static int Handle;
        internal static int ColumnWidth;

        // The view of a row that shows the file name.
        internal static int FileNameId
        {
            get { return ResourceLoader4.ViewIds.FILE_NAME; }
        }

        /// <summary>
        /// The list of the screen: the one list (Cursor) that the adapter is bound to.
        /// </summary>
        internal IUpdatable ContentPanel
        {
            get { return Cursor; }
            set { Cursor = value; }
        }

        /// <summary>
        /// The list a subclass provides; BuildPanel creates one when this gives none.
        /// </summary>
        public override IUpdatable GetFocus()
        {
            return ContentPanel;
        }

        /// <summary>
        /// The menu: the toolbar's items (BuildToolbar), then the program's menu (ActionMenu).
        /// </summary>
        public override Flag Dispatch(Request request)
        {
            return BuildToolbar(request) & ActionMenu.BuildMenuItems(Host, request);
        }

        /// <summary>The download a row holds, under the key the rows' readers use.</summary>
        private static Downloader DownloadOf(Record row)
        {
            return (Downloader)((DictionaryStore<TextValue, object>)row).Get((TextValue)ConnectionPolicy.BuildText(0, 0, 847213543));
        }

        /// <summary>The download of the row at a position.</summary>
        private static Downloader RowDownload(int position)
        {
            return DownloadOf(ActiveRecords.GetItem(position));
        }

        /// <summary>
        /// The downloads a toolbar action acts on: in select mode the picked ones, else all.
        /// </summary>
        private static TrackedList<Downloader> Targets()
        {
            TrackedList<Downloader> found = new TrackedList<Downloader>();
            foreach (Record row in ActiveRecords.ToArray())
            {
                Downloader download = DownloadOf(row);
                if (!(bool)Owner.Flag || Owner.Mapping.ContainsKey(download.Cursor))
                {
                    found.Add(download);
                }
            }
            return found;
        }

        private Flag Evaluate(ItemRecord record)
        {
            return RunAction(MainForm2.ComputeCode<ItemRecord>(record, 'Χ', 1018)) || ActionMenu.DispatchMenuAction(record, Host);
        }

        /// <summary>
        /// Runs the toolbar action with this code: add (the new-download dialog), settings, start
        /// all, pause all, select mode, pick all or none, start, pause or cancel the downloads
        /// acted on, remove the finished ones, delete, or refresh. Any other code is left to the
        /// caller, and false is returned.
        /// </summary>
        private static Flag RunAction(int code)
        {
            if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.c, 0, 0) || code == MessageHandler.GetEnumValue<Enum>(lt.Action2.cn, 0, 0))
            {
                Host.ts(CreateView());
            }
            else if ((code == MessageHandler.GetEnumValue<Enum>(lt.Action2.qk, 0, 0) || code == MessageHandler.GetEnumValue<Enum>(lt.Action2.qa, 0, 0)) && (object)Owner != null)
            {
                Owner.Mapping.ClearAll();
                if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.qk, 0, 0))
                {
                    foreach (Downloader download in Targets())
                    {
                        Owner.Mapping.Set(download.Cursor, download.Cursor);
                    }
                }
                BindHandlers();
            }
            else if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.cj, 0, 0) || code == MessageHandler.GetEnumValue<Enum>(lt.Action2.cq, 0, 0) || code == MessageHandler.GetEnumValue<Enum>(lt.Action2.r, 0, 0))
            {
                foreach (Downloader download in Targets())
                {
                    DownloadViews.QueueDownload((Context)Host, download, (Flag)(code == MessageHandler.GetEnumValue<Enum>(lt.Action2.cj, 0, 0)));
                }
            }
            else if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.qo, 0, 0))
            {
                DownloadViews.QueueDispose(Host);
            }
            else if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.l, 0, 0))
            {
                foreach (Downloader download in Targets())
                {
                    DownloadViews.QueueDelete(Host, download);
                }
            }
            else if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.w, 267, 370))
            {
                BindSettings(Host);
            }
            else if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.jt, 227, 154))
            {
                RefreshItems((Flag)true);
            }
            else if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.a, 639, 518))
            {
                RefreshItems((Flag)false);
            }
            else if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.qe, 538, 611) && (object)Owner != null)
            {
                Owner.Flag = !Owner.Flag;
                BrowserHelpers.Finish(Owner, 582, 'ɞ');
            }
            else if (code == MessageHandler.GetEnumValue<Enum>(lt.Action2.h, 227, 154))
            {
                ProcessAll();
            }
            else
            {
                return (Flag)false;
            }
            return (Flag)true;
        }

        /// <summary>
        /// The page's list is in place: the service's messages are received, the adapter is set
        /// on the list, and a click on a row reaches OnSelectedIndexChanged.
        /// </summary>
        private void Refresh(int index)
        {
            if (!receiving)
            {
                // The service's start, stop and pause messages redraw the list (ChangedEvent).
                receiving = true;
                ((Context)this).v(ChangedEvent, ServiceEndpoints.PathLabelM);
                ((Context)this).v(ChangedEvent, ServiceEndpoints.PathLabelN);
                ((Context)this).v(ChangedEvent, ServiceEndpoints.PathLabelO);
            }
            Initialize();
            Cursor.Click -= OnSelectedIndexChanged;
            Cursor.Click += OnSelectedIndexChanged;
        }

        /// <summary>
        /// The list screen closed: its list and the adapter on it go with it, so a list screen
        /// opened later (as after a change of language) makes its own (Initialize).
        /// </summary>
        public override void OnCompleted()
        {
            Owner = null;
            Cursor = null;
            base.OnCompleted();
        }

        /// <summary>
        /// Back (Escape) on the list screen is its exit: with downloads pending it asks first,
        /// else it closes as the close mode says (DownloadViews.Process).
        /// </summary>
        public override void ReleaseActiveDialog()
        {
            DownloadViews.Instance.Process(Host, (Flag)false, ((Context)Host).t().b(ResourceLoader4.ResourceIds.gx), (Flag)false);
        }

        /// <summary>
        /// The actions on a row, in the order of its context menu (tm opens it on a click).
        /// </summary>
        private static readonly string[] RowActions = { "Open", "Open folder", "Copy path", "Restart", "Queue", "Stop", "Delete", "Info", "Edit address", "Segments" };

        public override void OnTrayMenu(NodeContextMenu menu, System.Windows.Forms.Control view)
        {
            int position = ControlHelpers2.ComputeSlot(Cursor, 0, 0);
            if (position < 0)
            {
                return;
            }
            for (int action = 0; action < RowActions.Length; action++)
            {
                menu.Items.Add(new AppMenuItem(RowActions[action]) { Position = position, Depth = action });
            }
        }

        /// <summary>
        /// Runs a row action on the row the menu was opened for. Each action acts only on the
        /// downloads in the states it checks for.
        /// </summary>
        public override Flag GetContextToggle(AppMenuItem item)
        {
            switch (item.Depth)
            {
                case 0:
                    ProcessItems(item.Position, (Flag)false);
                    ProcessRows(item.Position, (Flag)false);
                    break;
                case 1:
                    SetLabel(item.Position);
                    break;
                case 2:
                    AppendText(item.Position);
                    break;
                case 3:
                    UpdateItem(item.Position, (Flag)true);
                    break;
                case 4:
                    ReleaseItem(item.Position);
                    break;
                case 5:
                    Dispatch(item.Position);
                    break;
                case 6:
                    ApplyResult(item.Position);
                    break;
                case 7:
                    DownloadViews.ConfigureFileView(RowDownload(item.Position), Host, null, (Flag)false, (Flag)false, Settings);
                    break;
                case 8:
                    DownloadViews.InitializeDialog(RowDownload(item.Position), Host, Owner);
                    break;
                case 9:
                    DownloadViews.ShowSegments(Host, RowDownload(item.Position));
                    break;
                default:
                    return (Flag)false;
            }
            return (Flag)true;
        }

        private void ConfigureSlot(HostContext host, Flag active)
        {
            IsActive = active;
            Initialize();
        }

        /// <summary>
        /// The theme's settings changed: the list takes the icons of the theme again and draws
        /// its rows.
        /// </summary>
        private static void Execute(Flag force, Context context)
        {
            Owner.Reset(DownloadViews.ResolveFileName((HostContext)context));
            BindHandlers();
        }

        /// <summary>
        /// Reloads the rows from the data source.
        /// </summary>
        private static void ProcessAll()
        {
            Initialize();
        }

        private static void RegisterRow(TextValue key)
        {
            if ((object)key != null && !Groups.Contains(key))
            {
                Groups.Add(key);
            }
        }

        /// <summary>
        /// The rows have changed: the list takes the service's downloads again and draws them.
        /// </summary>
        private static void BindHandlers()
        {
            if ((object)Owner != null)
            {
                ApplyDataSource();
                Owner.td();
            }
        }

        /// <summary>
        /// Asks the service to start the downloads that wait.
        /// </summary>
        private static void TryStart()
        {
            DownloadViews.QueueAction((Context)Host, (Flag)true, (Flag)false);
        }

        /// <summary>
        /// The first setup of the list ends by showing the start control.
        /// </summary>
        private static void Flush()
        {
            AttachHandler();
        }

        internal static Command CreateRecord()
        {
            return CreateView();
        }

        /// <summary>
        /// The other half of the confirmation dialog's state: the positive button runs the action
        /// and closes the dialog, the negative one and closing only close it.
        /// </summary>
        partial class ViewState
        {
            internal void Execute(object state)
            {
                RunAction(MessageHandler.GetEnumValue<Enum>(Action, 850, 811));
                Release(state);
            }

            internal void Release(object state)
            {
                if (Source != null)
                {
                    ResponseHolder.ReleaseAll<Disposable>(Source, 858, '̜');
                }
            }

            internal void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
                Release(null);
            }
        }
    }
}
