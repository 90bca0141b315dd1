using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Controls;
using App.Data;
using g;
using Utilities;
using Xunit;
using Command = y.Command;
using Context = y.Context;
using TypeBinding = y.TypeBinding;
using TextValue = App.Data.StringValue;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>
    /// A screen as the download manager's are: it records its steps, fills its menu, starts
    /// another screen for a result and hands one back.
    /// </summary>
    public class StepScreen : SliderView
    {
        public static List<string> Steps = new List<string>();
        public static StepScreen Last;

        public StepScreen(Command command) : base(command)
        {
            Last = this;
        }

        public override void Load(Builder builder)
        {
            Steps.Add("load " + builder.t("url"));
            base.Load(builder);
        }

        public override Flag Dispatch(Request request)
        {
            request.gg(0, 7, 0, new y.ColumnKey("Add"));
            return true;
        }

        public override Flag Execute(ItemRecord item)
        {
            Steps.Add("item " + item.kk());
            return true;
        }

        public override void Initialize()
        {
            Steps.Add("start");
        }

        public override void OnDataReceived(int requestCode, int resultCode, Command data)
        {
            Steps.Add("result " + requestCode + " " + resultCode + " " + data.w.t("folder"));
        }

        public override void Attach()
        {
            Steps.Add("destroy");
            base.Attach();
        }
    }

    public class PickScreen : SliderView
    {
        public static PickScreen Last;

        public PickScreen(Command command) : base(command)
        {
            Last = this;
        }
    }

    public class CountingService : CacheBase
    {
        public static List<string> Calls = new List<string>();

        public override void Initialize()
        {
            Calls.Add("create");
        }

        public override int ProcessRequest(Command command, int flags, int start)
        {
            Calls.Add(command.w.t("n") + "#" + start);
            return DefaultResult;
        }
    }

    public class RowSource : Grid2
    {
        public RowSource(Context context, TrackedList<y.ListItem> rows) : base(context, rows, 0, new TextValue[0], new int[0])
        {
        }

        protected override void InitializeMembers()
        {
            h.ux("name", typeof(string), "name", 0, 100);
            h.ux("size", typeof(string), "size", 1, 60);
        }

        public override void Run()
        {
            foreach (y.ListItem row in x)
            {
                string name = row.Get("name").ToString();
                if (h.Update(name) < 0)
                {
                    h.ub(row, name, name, "0");
                }
            }
        }

        public override CommandGroup Process(int index, CommandGroup header, y.IContext code)
        {
            h.l(index, 3, x[index].Get("size").ToString());
            return header;
        }
    }

    public class CoreTests
    {
        private static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void ACommandStartsAScreenThatRunsItsStepsMenuAndResult()
        {
            StepScreen.Steps.Clear();
            HostContext main = Utilities.AppContext.aab;
            Utilities.AppContext.aab = null;
            Command command = new Command(null, new TypeBinding(typeof(StepScreen)));
            command.c("url", (TextValue)"http://x/a.zip");
            HostContext screen = HostContext.Start(null, command, null, 0);
            Pump();
            Assert.Same(StepScreen.Last, screen);
            Assert.Equal(new[] { "load http://x/a.zip", "start" }, StepScreen.Steps.Take(2));
            ToolStripItem add = screen.Window.MainMenuStrip.Items[0];
            add.PerformClick();
            Assert.Contains("item 7", StepScreen.Steps);

            screen.q(new Command(screen, new TypeBinding(typeof(PickScreen))), 42);
            HostContext picker = PickScreen.Last;
            Command answer = new Command();
            answer.c("folder", (TextValue)"/tmp");
            picker.SetResult(lt.pa, answer);
            picker.Finish();
            Pump();
            Assert.Contains("result 42 -1 /tmp", StepScreen.Steps);

            // A command for the running first screen goes to it, not to a new one.
            Assert.Same(screen, HostContext.Start(null, new Command(null, new TypeBinding(typeof(StepScreen))), null, 0));
            screen.Window.Close();
            Pump();
            Assert.Equal("destroy", StepScreen.Steps.Last());
            Utilities.AppContext.aab = main;
        }

        [Fact]
        public void AHandlerRunsWorkAndMessagesOnItsThread()
        {
            Form window = new Form();
            IntPtr handle = window.Handle;
            List<string> seen = new List<string>();
            y.Binding handler = new y.Binding(window);
            handler.c = (target, message) => seen.Add(message.g().t("k") + (window.InvokeRequired ? "!" : ""));
            EventArgs2 args = new EventArgs2();
            Builder data = new Builder();
            data.w("k", "v");
            args.a(data);
            System.Threading.Thread worker = new System.Threading.Thread(() =>
            {
                handler.d(args);
                handler.Post(() => seen.Add("posted"));
                handler.e(() => seen.Add("later"), 50);
            });
            worker.Start();
            worker.Join();
            DateTime end = DateTime.Now.AddSeconds(5);
            while (seen.Count < 3 && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.Equal(new[] { "v", "posted", "later" }, seen);
            window.Dispose();
        }

        [Fact]
        public void AnAlertDialogShowsItsPartsRunsAButtonAndCloses()
        {
            TestScreen owner = new TestScreen();
            Component2.Builder builder = new Component2.Builder(owner);
            builder.SetTitle("Delete");
            builder.SetMessage("Sure?");
            object pressed = null;
            bool closed = false;
            Component2 dialog = builder.Create();
            dialog.SetButton(Disposable.ButtonPositive, "Yes", new EventBinding.ActionTask(s => pressed = s));
            dialog.y("No", null);
            dialog.aa(new EventBinding.bg((s, e) => closed = true));
            dialog.Show();
            Pump();
            Assert.True(dialog.Window.Visible);
            Assert.Equal("Delete", dialog.Window.Text);
            Button[] buttons = AllOf<Button>(dialog.Window).Where(b => b.Visible).ToArray();
            Assert.Contains(AllOf<Label>(dialog.Window), l => l.Text == "Sure?");
            buttons.Single(b => b.Text == "Yes").PerformClick();
            Pump();
            Assert.Same(dialog, pressed);
            Assert.True(closed && dialog.ft());
        }

        [Fact]
        public void ASingleChoiceDialogHandsTheChoiceWithItsDialog()
        {
            Component2.bv builder = new Component2.bv(new TestScreen());
            IReadyState picked = null;
            builder.w(new[] { new y.ColumnKey("1"), new y.ColumnKey("2") }, 0, new EventBinding.ActionTask(s =>
            {
                if (((IReadyState)s).qu())
                {
                    picked = (IReadyState)s;
                    ((Component2)picked.c).ee();
                }
            }));
            Component2 dialog = builder.ly();
            dialog.ff();
            Pump();
            AllOf<IReadyState>(dialog.Window).Single(r => r.Text == "2").Checked = true;
            Pump();
            Assert.Equal(1, picked.TabIndex);
            Assert.Same(dialog, picked.c);
            Assert.True(dialog.ft());
        }

        [Fact]
        public void AServiceIsMadeOnceAndGetsEveryCommand()
        {
            CountingService.Calls.Clear();
            Context context = new Context();
            for (int i = 1; i <= 2; i++)
            {
                Command command = new Command(context, new TypeBinding(typeof(CountingService)));
                command.c("n", i);
                context.f(command);
            }
            Assert.Equal(new[] { "create", "1#1", "2#2" }, CountingService.Calls);
        }

        [Fact]
        public void AListSourceFillsItsListAndUpdatesRows()
        {
            TestScreen screen = new TestScreen();
            TrackedList<y.ListItem> rows = new TrackedList<y.ListItem>();
            y.ListItem row = new y.ListItem();
            row.Set("name", "a.zip");
            row.Set("size", "1 KB");
            rows.Add(row);
            IUpdatable list = new IUpdatable(screen);
            RowSource source = new RowSource(screen, rows);
            source.b = 16;
            list.Attach(source);
            Pump();
            Assert.Equal(new[] { "name", "size" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            row.Set("size", "2 KB");
            source.td();
            Assert.Single(list.Items);
            Assert.Equal("2 KB", (string)(TextValue)list.t(0, 3));
            Assert.Equal(0, list.Update("a.zip"));
            Assert.Equal(-1, list.Update("b.zip"));
        }

        [Fact]
        public void DatesFormatAndParseWithThePatternLetters()
        {
            y.ErrorInfo format = new y.ErrorInfo("yyyy-MM-dd HH:mm");
            y.Clock time = y.Clock.FromLocal(new DateTime(2020, 3, 4, 5, 6, 0));
            Assert.Equal("2020-03-04 05:06", (string)format.y(time));
            Assert.Equal(time.Time, format.Parse("2020-03-04 05:06").Time);
            Assert.Throws<y.ol>(() => format.Parse("yesterday"));
            y.IWritable day = y.IWritable.h();
            y.IWritable before = y.IWritable.h();
            before.Add(y.IWritable.i, -1);
            foreach (int field in new[] { y.IWritable.d, y.IWritable.f, y.IWritable.s, y.IWritable.y })
            {
                day.w(field, 0);
                before.w(field, 0);
            }
            Assert.True(before.CompareTo(day) < 0);
            before.Add(y.IWritable.i, 1);
            Assert.Equal(0, before.CompareTo(day));
        }

        [Fact]
        public void ARelativeLayoutPlacesControlsByTheirRules()
        {
            IControlHost layout = new IControlHost(new TestScreen());
            layout.Width = 300;
            layout.au(5, 5, 5, 5);
            CheckBoxControl box = new CheckBoxControl(new TestScreen());
            box.SetState(11);
            layout.an(box, new IControlHost.LayoutSpec(IControlHost.LayoutSpec.WrapContent, IControlHost.LayoutSpec.WrapContent));
            CommandOwner label = new CommandOwner(new TestScreen());
            label.bz("right");
            IControlHost.ps spec = new IControlHost.ps(IControlHost.ps.s, IControlHost.ps.s);
            spec.ij(IControlHost.a);
            spec.e(IControlHost.i, box.ag());
            layout.an(label, spec);
            layout.PerformLayout();
            Assert.Equal(box.Bottom, label.Top);
            Assert.Equal(295, label.Right);
        }

        private static T[] AllOf<T>(Control root) where T : Control
        {
            return root.Controls.Cast<Control>().SelectMany(c => AllOf<T>(c).Concat(c is T ? new[] { (T)c } : new T[0])).ToArray();
        }
    }
}
