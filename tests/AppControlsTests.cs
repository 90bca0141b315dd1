using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Controls;
using App.Data;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// A screen as the program's own screens are: it fills context menus and takes menu clicks.
    /// </summary>
    internal class TestScreen : g.HostContext
    {
        public string Picked;
        public y.NodeContextMenu Menu;

        public override void OnTrayMenu(y.NodeContextMenu menu, Control view)
        {
            Menu = menu;
            menu.Items.Add(new AppMenuItem("Open"));
        }

        public override Flag GetContextToggle(AppMenuItem item)
        {
            Picked = item.Text + item.GetItemState();
            return true;
        }
    }

    public class AppControlsTests
    {
        private static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        private static void Raise(object target, Type owner, string method, params object[] args)
        {
            owner.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T[] All<T>(Control root) where T : Control
        {
            return root.Controls.Cast<Control>().SelectMany(c => All<T>(c).Concat(c is T ? new[] { (T)c } : new T[0])).ToArray();
        }

        private static ControlHelpers3.EventSource Act(Action<object> action)
        {
            return new ControlHelpers3.EventSource(action);
        }

        [Fact]
        public void AlertDialogShowsChoicesRunsAnActionAndCloses()
        {
            object picked = null, pressed = null;
            MainForm.PanelFactory factory = new MainForm.PanelFactory(new TestScreen());
            factory.SetTitle("Mode");
            factory.CreateRadioButtons(new[] { new y.Binding("One"), new y.Binding("Two") }, 1, Act(s => picked = s));
            MainForm dialog = factory.BuildForm();
            dialog.BindPanel(0, "OK", Act(s => pressed = s));
            dialog.BindPanel(2, "Later", null);
            dialog.Hide();
            Pump();
            y.ThemedRadioButton[] radios = All<y.ThemedRadioButton>(dialog.Window);
            Assert.True(dialog.Window.Visible);
            Assert.Equal("Mode", dialog.Window.Text);
            Assert.Equal(new[] { "One", "Two" }, radios.Select(r => r.Text).OrderBy(t => t));
            Assert.True(radios.Single(r => r.Text == "Two").Checked);
            Assert.Equal(1, dialog.Depth);
            Assert.False(dialog.panels[1].Visible);
            radios[0].PerformClick();
            Assert.Same(radios[0], picked);
            dialog.panels[0].PerformClick();
            Pump();
            Assert.Same(dialog.panels[0], pressed);
            Assert.True(dialog.Window.IsDisposed);
        }

        [Fact]
        public void AlertDialogClosesOnEscapeOnlyWhenCancelable()
        {
            foreach (bool cancelable in new[] { false, true })
            {
                MainForm dialog = new MainForm.PanelFactory(new TestScreen()).BuildForm();
                dialog.Theme = cancelable;
                dialog.Hide();
                Pump();
                Raise(dialog.Window, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Pump();
                Assert.Equal(cancelable, dialog.Window.IsDisposed);
            }
        }

        [Fact]
        public void AlertDialogCheckBoxesKeepTheStatesUpToDate()
        {
            Flag[] states = { true, false };
            int calls = 0;
            MainForm.PanelFactory factory = new MainForm.PanelFactory(new TestScreen());
            factory.CreateCheckBoxes(new[] { new y.Binding("Audio"), new y.Binding("Video") }, states, new ControlHelpers3.CallbackWrapper(s => calls++));
            MainForm dialog = factory.BuildForm();
            dialog.Hide();
            Pump();
            ToggleBox[] boxes = All<ToggleBox>(dialog.Window).OrderBy(b => b.Text).ToArray();
            Assert.True(boxes[0].Checked);
            Raise(boxes[1], typeof(CheckBox), "OnClick", EventArgs.Empty);
            Assert.True((bool)states[1]);
            Assert.Equal(1, calls);
            dialog.RefreshView();
        }

        [Fact]
        public void AlertDialogKeepsTheFirstButtonOffUntilTheTextIsScrolledToItsEnd()
        {
            TestScreen screen = new TestScreen();
            MainForm dialog = new MainForm.PanelFactory(screen).BuildForm();
            ScrollTextBox text = new ScrollTextBox(screen);
            text.SetText(string.Concat(Enumerable.Repeat("Terms\n", 80)));
            dialog.ArrangeAnchors(text);
            dialog.BindPanel(0, "Accept", Act(s => { }));
            dialog.SetEnabledState(true);
            dialog.Hide();
            Pump();
            Assert.False(dialog.panels[0].Enabled);
            Message wheel = Message.Create(text.Handle, 522, IntPtr.Zero, IntPtr.Zero);
            Raise(text, typeof(ScrollTextBox), "WndProc", wheel);
            Assert.True(dialog.panels[0].Enabled);
            dialog.RefreshView();
            // Without a first button the scroll box is still hooked.
            MainForm plain = new MainForm.PanelFactory(screen).BuildForm();
            plain.ArrangeAnchors(new ScrollTextBox(screen));
            plain.SetEnabledState(true);
            plain.RefreshView();
        }

        [Fact]
        public void ProgressDialogShowsAMarqueeAndTheMessageUntilClosed()
        {
            TestScreen screen = new TestScreen();
            ProgressForm form = ProgressForm.CreateProgressForm(screen, "Wait", "Reading", false);
            Pump();
            CustomProgressBar bar = All<CustomProgressBar>(form).Single();
            ScrollTextBox message = All<ScrollTextBox>(form).Single();
            TableLayoutPanel layout = (TableLayoutPanel)bar.Parent;
            Assert.True(form.Visible);
            Assert.Equal("Wait", form.Text);
            Assert.Equal(ProgressBarStyle.Marquee, bar.Style);
            Assert.Equal("Reading", message.Text);
            Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { layout.GetColumn(bar), layout.GetRow(bar), layout.GetColumn(message), layout.GetRow(message) });
            Assert.Equal(1, layout.ColumnCount);
            bar.NotifyProgress(7);
            Assert.Same(bar, screen.tx(7));
            form.UpdateOnUiThread();
            Pump();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void SettingsScreenShowsTheSettingsPageAndKeepsChangesAcrossARestart()
        {
            File.Delete(EntryLoader.FileSuffix);
            EntryLoader.GetInstance(null).dataStr.Clear();
            EntryLoader.GetInstance(null).dataBool.Clear();
            ItemBrowserForm screen = new ItemBrowserForm(new y.Command());
            screen.Refresh(Utilities.ResourceLoader4.XmlIds.settings_download, "App", "App");
            Pump();
            Assert.True(screen.Window.Visible);
            Assert.Equal(new[] { "settings_download" }, All<ActionButton>(screen.Bridge).Select(b => b.Text));
            SelectorComboBox combo = All<SelectorComboBox>(screen.Layout).Single();
            ToggleBox toggle = All<ToggleBox>(screen.Layout).First();
            Assert.Equal(new object[] { "No limit", "100 KB/s", "1 MB/s" }, combo.Items.Cast<object>());
            Assert.Equal(0, combo.SelectedIndex);
            Assert.True(toggle.Checked);
            Assert.Contains(All<Label>(screen.Layout), l => l.Text == "speed_limit");
            combo.SelectedIndex = 2;
            Raise(toggle, typeof(CheckBox), "OnClick", EventArgs.Empty);
            SettingsStore restarted = new SettingsStore();
            restarted.LoadSettings();
            Assert.Equal("1000", (string)restarted.ReadString("speed_limit", "0"));
            Assert.False((bool)restarted.ReadBool("resume_on_start", true));
            screen.Window.Close();
        }

        [Fact]
        public void CustomListViewShowsRowsWithProgressBarsCheckBoxesAndAContextMenu()
        {
            TestScreen screen = new TestScreen();
            CustomListView list = new CustomListView(screen);
            list.Attach(new ListItemSource(screen, new TrackedList<y.ListItem>(), 0, new StringValue[0], new int[0]) { IconSize = 16 });
            list.AddColumn("", typeof(string), "", null, 20);
            list.AddColumn("Name", typeof(string), "checked", null, 100);
            list.AddColumn("Done", typeof(string), "", null, 60);
            list.AddColumn("Progress", typeof(object), IconPictureBox.DecodeString(5, 0, 1818302706), 3, 100);
            list.LoadItemFromData("a", null, "a.zip", "", "", true);
            DictionaryStore<int, y.ListItem> ranges = new DictionaryStore<int, y.ListItem>();
            foreach (int[] range in new[] { new[] { 0, 30 }, new[] { 50, 70 } })
            {
                y.ListItem item = new y.ListItem();
                item.Set("start", range[0]);
                item.Set(IconPictureBox.DecodeString(5, 0, 1818302708), range[1]);
                ranges.Set(range[0], item);
            }
            list.UpdateItemImage(0, 3, ranges);
            screen.Panel.AddControlDefault(list);
            screen.Window.Show();
            Pump();
            Assert.True(list.CheckBoxes && list.OwnerDraw && list.Items[0].Checked);
            Assert.Equal("a", list.ToItemValue(list.Items[0]));
            Assert.Equal(50, ((CustomListView.SubItemTag)list.Items[0].SubItems[3].Tag).Index);
            Assert.StartsWith("50", list.Items[0].SubItems[2].Text);
            list.SelectItem(0);
            Assert.Equal(0, list.CreateItemInfo().Position);
            Raise(list, typeof(Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Pump();
            Assert.True(screen.Menu.Visible);
            screen.Menu.Items[0].PerformClick();
            Assert.Equal("Open0", screen.Picked);
            screen.Window.Close();
        }

        [Fact]
        public void ExtendedListViewRaisesClickedForTheLeftButtonOnly()
        {
            ExtendedListView list = new ExtendedListView(new TestScreen());
            int clicks = 0;
            list.AddClickHandler(new ControlHelpers2.HandlerWrapper((s, e) => clicks++));
            Raise(list, typeof(Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
            Raise(list, typeof(Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void SearchBoxRaisesChangedOnEnterWhateverItsContext()
        {
            foreach (y.Context context in new[] { new y.Context(), new TestScreen() })
            {
                SearchBox box = new SearchBox(context);
                object changed = null;
                box.Changed += s => changed = s;
                Assert.NotNull(box.SearchIcon.Image);
                Raise(box.Editor, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Same(box, changed);
            }
        }

        [Fact]
        public void TextBoxesTakeTheirTextAndHint()
        {
            ExtendedTextBox box = new ExtendedTextBox(new TestScreen());
            box.StoreState(new y.Binding("Address"));
            Assert.NotEqual(IntPtr.Zero, box.Handle);
            box.SetTextFromSource(new y.Binding("a\nb"));
            Assert.Equal("a\r\nb", box.Text);
            box.UpdateReadOnly(y.dm.w);
            Assert.True(box.ReadOnly);
            box.UpdateReadOnly(1);
            Assert.False(box.ReadOnly);
        }

        [Fact]
        public void SmallControlsWorkAndRegisterWithTheirScreen()
        {
            TestScreen screen = new TestScreen();
            ToggleBox toggle = new ToggleBox(new ToggleBox(screen), new y.Binding("Sound"));
            toggle.ApplyIndex(1);
            toggle.SetChecked(true);
            Assert.True(toggle.IsChecked() && toggle.Text == "Sound" && screen.tx(1) == toggle);
            SelectorComboBox combo = new SelectorComboBox(screen, new[] { "a", "bb" });
            combo.ApplySelection(2);
            Assert.True(combo.DropDownStyle == ComboBoxStyle.DropDownList && combo.Width > 64 && screen.tx(2) == combo);
            ActionButton button = new ActionButton(screen);
            int clicks = 0;
            button.BindClick(new y.HostedControl.EventHandlerCell((s, e) => clicks++));
            button.PerformClick();
            button.ApplyVisibility(y.HostedControl.ModeActive);
            Assert.True(clicks == 1 && !button.Visible);
            IconPictureBox icon = new IconPictureBox(screen);
            icon.LoadIcon(FormHelpers.drawable.search_light);
            icon.NotifyIndex(3);
            Assert.True(icon.BackgroundImage.Width == 16 && screen.tx(3) == icon);
        }

        [Fact]
        public void AppMenuClickReachesTheScreen()
        {
            TestScreen screen = new TestScreen();
            AppMenuStrip strip = new AppMenuStrip(screen);
            AppMenuItem item = strip.CreateMenuItem(4, 9, 0, new y.Binding("Tools"));
            Assert.Equal("Tools", strip.ItemsByNumber.Get(4).Text);
            Assert.Same(item, strip.ItemsByNumber.Get(4).DropDownItems[0]);
            item.PerformClick();
            Assert.Equal("Tools9", screen.Picked);
            Assert.True(screen.Window.Visible);
            screen.Window.Close();
        }

        [Fact]
        public void AnImageIsLoadedFromTheProgramFolderOnceAndKept()
        {
            string name = "icon-" + Guid.NewGuid().ToString("N") + ".png";
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(4, 3))
                image.Save(y.CommandTarget.s + name, System.Drawing.Imaging.ImageFormat.Png);
            Assert.NotNull(BitmapWrapper.Load((StringValue)name));
            File.Delete(y.CommandTarget.s + name);
            Assert.Equal(3, ((System.Drawing.Bitmap)BitmapWrapper.Load((StringValue)name)).Height);
        }

        [Fact]
        public void LayoutPanelsPlaceTheirControls()
        {
            TestScreen screen = new TestScreen();
            ExtendedTableLayout table = new ExtendedTableLayout(2, 2, false);
            TextBox inner = new TextBox();
            TextBoxHost wrapped = new TextBoxHost(screen);
            wrapped.ApplyStyle(inner);
            table.AddControl(wrapped, 1, 1);
            Assert.Equal(new TableLayoutPanelCellPosition(1, 1), table.GetCellPosition(inner));
            AutoLayoutPanel rows = new AutoLayoutPanel(screen);
            rows.AddControl(new Label());
            rows.AddControl(new Label());
            Assert.Equal(2, rows.RowCount);
            Assert.Equal(1, rows.GetRow(rows.Controls[1]));
            screen.Panel.AddControlDefault(new Button());
            Assert.Single(screen.Panel.Controls);
        }
    }
}
