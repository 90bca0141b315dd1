using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Controls;
using g;
using Utilities;
using Xunit;
using TextValue = App.Data.StringValue;

namespace App.Tests
{
    /// <summary>
    /// The main window as the program's start opens it (a command naming MainWindow2), with
    /// its list, menus, row actions, options page and exit.
    /// </summary>
    public class MainWindowTests
    {
        private static MainWindow2 main;

        /// <summary>
        /// The main window as the program's start opens it, kept for the tests while it is open.
        /// </summary>
        internal static HostContext Main()
        {
            main = main != null && !main.ft() ? main : y.Program.Open();
            Pump();
            return main;
        }

        internal static void Pump(int rounds = 10)
        {
            for (int i = 0; i < rounds; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        internal static IEnumerable<Control> All(Control root)
        {
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static Form Opened(Action action)
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            action();
            Pump();
            return Application.OpenForms.Cast<Form>().Except(before).Last();
        }

        private static void Pick(HostContext main, string text)
        {
            for (int i = 0; i < main.CurrentRequest.gt(); i++)
            {
                if (main.CurrentRequest.gn(i).Item.Text == text)
                {
                    main.v(main.CurrentRequest.gn(i));
                }
            }
        }

        /// <summary>A download in the service's list, shown as a row of the main window.</summary>
        private static Downloader AddRow(HostContext main, ErrorCodes2.ContentKind mode)
        {
            Downloader download = new Downloader { Prefix = "http://127.0.0.1/a.bin", Anchor2 = "a.bin", Source = System.IO.Path.GetTempPath().TrimEnd('/'), Mode = mode, Cursor = BindingCache.entries == null ? 1 : BindingCache.entries.Count + 1 };
            if (BindingCache.entries == null)
            {
                BindingCache.entries = new App.Data.TrackedList<Downloader>();
            }
            BindingCache.entries.Add(download);
            FormBuilder.AddMessage(((SliderView)main).Settings, ErrorCodes2.CodeX);
            Pump();
            return download;
        }

        [Fact]
        public void TheStartOpensTheListAndItsMenuAndTheServiceRuns()
        {
            HostContext main = Main();
            Assert.True(main.Window.Visible);
            Assert.IsType<ButtonHelper>(BindingCache.backingStore);
            ListView list = All(main.Window).OfType<ThumbnailListView>().Single();
            Assert.Same(DownloadForm.Cursor, list);
            Assert.Equal(6, list.Columns.Count);
            string[] items = main.Window.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            Assert.Equal(new[] { "nb", "iy" }, items.Take(2));
            Assert.Contains("oh_1857159909nr", items);
        }

        [Fact]
        public void MenuItemsOpenTheNewDownloadDialogAndTheOptionsPage()
        {
            HostContext main = Main();
            Form dialog = Opened(() => Pick(main, "nb"));
            Assert.Contains(All(dialog), c => c.Text == "Ok");
            dialog.Close();
            Form options = Opened(() => Pick(main, "iy"));
            Assert.Contains(All(options), c => c.Text == "settings_main");
            options.Close();
            Pump();
        }

        [Fact]
        public void EachOptionOpensTheSettingsScreenWithItsPage()
        {
            HostContext main = Main();
            Form options = Opened(() => Pick(main, "iy"));
            string[] sections = All(options).OfType<Label>().Select(l => l.Text).Where(t => t.StartsWith("settings_")).ToArray();
            Assert.Equal(10, sections.Length);
            ActionButton[] buttons = All(options).OfType<ActionButton>().Where(b => b.Text != "settings_main").ToArray();
            for (int i = 0; i < buttons.Length; i++)
            {
                Form page = Opened(buttons[i].PerformClick);
                Assert.Contains(All(page), c => c is ActionButton && c.Text == sections[i]);
                page.Close();
            }
            Assert.Contains(All(Opened(buttons[6].PerformClick)), c => c is ToggleBox);
            options.Close();
            Pump();
        }

        [Fact]
        public void ARowClickPicksItInSelectModeAndRowsShowTheirDownloads()
        {
            HostContext main = Main();
            Downloader download = AddRow(main, ErrorCodes2.ContentKind.Video);
            ListView list = (ListView)DownloadForm.Cursor;
            int row = list.Items.Count - 1;
            Assert.Contains("a.bin", list.Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text));
            DownloadForm.Owner.Flag = true;
            list.Items[row].Selected = true;
            ((MainWindow2)main).OnSelectedIndexChanged(list, EventArgs.Empty);
            Assert.True(DownloadForm.Owner.Mapping.ContainsKey(download.Cursor));
            ((MainWindow2)main).OnSelectedIndexChanged(list, EventArgs.Empty);
            Assert.False(DownloadForm.Owner.Mapping.ContainsKey(download.Cursor));
            DownloadForm.Owner.Flag = false;
            BindingCache.entries.Remove(download);
        }

        [Fact]
        public void TheSegmentViewShowsABarPerRunningSegmentFilledToItsPercent()
        {
            HostContext main = Main();
            Downloader download = AddRow(main, ErrorCodes2.ContentKind.Video);
            download.ContentLength = 1000;
            download.Entries = new[] { new DownloadTask { ResumeOffset = 0, RangeEnd = 400, BytesDone = 100, IsBusy = true }, new DownloadTask { IsCancelled = true } };
            int row = BindingCache.entries.IndexOf(download);
            Form view = Opened(() => ((MainWindow2)main).GetContextToggle(new AppMenuItem("Segments") { Position = row, Depth = 9 }));
            ProgressBar[] bars = All(view).OfType<IBindable>().ToArray();
            Assert.Equal(10, bars.Length);
            Assert.Equal(new[] { 25, 0 }, bars.Take(2).Select(b => b.Value));
            Assert.Equal(new[] { true, false }, bars.Take(2).Select(b => b.Visible));
            view.Close();
            BindingCache.entries.Remove(download);
        }

        [Fact]
        public void RemoveFinishedTakesTheFinishedDownloadsOffTheServiceAndTheList()
        {
            HostContext main = Main();
            Downloader finished = AddRow(main, ErrorCodes2.ContentKind.Archive);
            Downloader waiting = AddRow(main, ErrorCodes2.ContentKind.Video);
            Pick(main, "sx_1857159909ee");
            for (int i = 0; i < 50 && BindingCache.entries.Contains(finished); i++)
            {
                Pump(1);
            }
            Pump();
            Assert.DoesNotContain(finished, BindingCache.entries);
            Assert.Contains(waiting, BindingCache.entries);
            Assert.Equal(BindingCache.entries.Count, ((ListView)DownloadForm.Cursor).Items.Count);
            BindingCache.entries.Remove(waiting);
        }

        [Fact]
        public void ExitAsksWhileADownloadRunsElseReleasesTheList()
        {
            HostContext main = Main();
            Downloader running = AddRow(main, ErrorCodes2.ContentKind.Audio);
            Form ask = Opened(((SliderView)main).ReleaseActiveDialog);
            Assert.NotSame(main.Window, ask);
            ask.Close();
            running.Mode = ErrorCodes2.ContentKind.Video;
            ((SliderView)main).ReleaseActiveDialog();
            Pump();
            Assert.Empty(BindingCache.entries);
            main.SetClosed(false);
        }

        [Fact]
        public void RowActionsActOnTheirRowAndTeardownAndRefreshRun()
        {
            MainWindow2 main = (MainWindow2)Main();
            Downloader finished = AddRow(main, ErrorCodes2.ContentKind.Document);
            int row = ((ListView)DownloadForm.Cursor).Items.Count - 1;
            Assert.True((bool)main.GetContextToggle(new AppMenuItem("Copy path") { Position = row, Depth = 2 }));
            Assert.EndsWith("a.bin", Clipboard.GetText());
            BindingCache.entries.Remove(finished);
            Form dialog = Opened(() => main.Teardown(main));
            Assert.Contains(All(dialog), c => c.Text == "Ok");
            dialog.Close();
            main.Refresh();
            Assert.True(main.appState.ft());
        }
    }
}
