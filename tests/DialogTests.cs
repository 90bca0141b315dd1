using System;
using System.Collections.Generic;
using System.IO;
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
    /// The new-download dialog as the main window opens it, and the file info, edit-URL and
    /// segment views of a download in the service's list.
    /// </summary>
    public class DialogTests : IDisposable
    {
        private readonly TextValue folder = MainForm2.DownloadFolder(null);
        private readonly string temp = Path.Combine(Path.GetTempPath(), "dialogs-" + Guid.NewGuid().ToString("N"));

        public DialogTests()
        {
            Directory.CreateDirectory(temp);
            MainForm2.SetDownloadFolder(null, (TextValue)temp);
        }

        public void Dispose()
        {
            MainForm2.SetDownloadFolder(null, folder);
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Text != "" && f != Main().Window).ToList())
            {
                form.Close();
            }
            Pump();
        }

        private static HostContext Main()
        {
            return MainWindowTests.Main();
        }

        private static void Pump(int rounds = 10)
        {
            MainWindowTests.Pump(rounds);
        }

        private static IEnumerable<Control> All(Control root)
        {
            return MainWindowTests.All(root);
        }

        /// <summary>The texts of the windows (and their controls) that the action opens.</summary>
        private static List<string> Opened(Action action, int rounds = 10)
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            action();
            Pump(rounds);
            return Application.OpenForms.Cast<Form>().Except(before).SelectMany(f => new[] { f.Text }.Concat(All(f).Select(c => c.Text))).ToList();
        }

        /// <summary>The new-download dialog opened for an address, as another program's link opens it.</summary>
        private static void OpenDialog(HostContext main, string url)
        {
            main.ts(new y.Command(null, new y.ColumnValue(url), main, ServiceEndpoints.CacheBindingA));
            Pump(80);
        }

        private static void Press(string url)
        {
            DownloadDialog.UrlBox.Text = url;
            DownloadDialog.OkButton.PerformClick();
        }

        [Fact]
        public void TheAddItemOpensTheDialogAndAnAddressFillsItsBoxes()
        {
            HostContext main = Main();
            Assert.Contains("Ok", Opened(() => main.Window.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "nb").PerformClick()));
            OpenDialog(main, "http://127.0.0.1:1/dir/a.bin");
            Assert.Equal("http://127.0.0.1:1/dir/a.bin", DownloadDialog.UrlBox.Text);
            Assert.StartsWith("a.bin", DownloadDialog.LocalPathBox.Text);
            Assert.Equal(temp, (string)DownloadDialog.DownloadState.Source);
            Assert.True(DownloadDialog.OkButton.FindForm().Visible);
        }

        [Theory]
        [InlineData("", "kd")]
        [InlineData("foo", "pg")]
        public void AnEmptyOrMalformedAddressIsRefusedWithItsMessage(string url, string message)
        {
            HostContext main = Main();
            OpenDialog(main, "http://127.0.0.1:1/b.bin");
            int count = BindingCache.entries == null ? 0 : BindingCache.entries.Count;
            List<string> texts = Opened(() => Press(url));
            Assert.Contains(texts, t => t.StartsWith(message));
            Assert.Contains("ResourceIdBh", texts);
            Assert.Equal(count, BindingCache.entries == null ? 0 : BindingCache.entries.Count);
        }

        /// <summary>
        /// OK queues the download through the service (command A), whose list and the main
        /// window's rows then hold it. The address starts with the scheme ValidateOperand
        /// accepts; its stand-in token is what the hidden scheme string gives here.
        /// </summary>
        [Fact]
        public void OkQueuesTheDownloadAndTheListShowsItsRow()
        {
            HostContext main = Main();
            OpenDialog(main, "http://127.0.0.1:1/c.bin");
            string url = App.Data.StringDecoder.DecodeString(null, 6, 1746458394) + "//127.0.0.1:1/c.bin";
            Press(url);
            Pump(150);
            Downloader queued = BindingCache.entries.Last();
            Assert.StartsWith(url, (string)queued.Prefix);
            Assert.StartsWith("c.bin", (string)queued.Anchor2);
            Assert.Equal(temp, (string)queued.Source);
            Pump();
            Assert.Contains(((ListView)DownloadForm.Cursor).Items.Cast<ListViewItem>().SelectMany(r => r.SubItems.Cast<ListViewItem.ListViewSubItem>()), cell => (cell.Text ?? "").StartsWith("c.bin"));
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "nb" && f.Visible);
        }

        [Fact]
        public void SplitModeThreeWithOneConnectionShowsANoticeAndQueuesNothing()
        {
            HostContext main = Main();
            SettingsStore.SettingsSnapshot settings = EntryLoader.GetInstance(null).CreateSnapshot();
            settings.SetString((TextValue)"split_mode", (TextValue)"3");
            settings.SetString((TextValue)"connections", (TextValue)"1");
            settings.Save();
            try
            {
                OpenDialog(main, "http://127.0.0.1:1/d.bin");
                int count = BindingCache.entries == null ? 0 : BindingCache.entries.Count;
                List<string> texts = Opened(() => Press(App.Data.StringDecoder.DecodeString(null, 6, 1746458394) + "//127.0.0.1:1/d.bin"), 100);
                Assert.Contains("ry", texts);
                Assert.Equal(count, BindingCache.entries == null ? 0 : BindingCache.entries.Count);
            }
            finally
            {
                settings.SetString((TextValue)"split_mode", (TextValue)"1");
                settings.SetString((TextValue)"connections", (TextValue)"4");
                settings.Save();
            }
        }

        /// <summary>
        /// The file info and edit-URL dialogs of a download (no menu opens them yet): the info
        /// shows its file name, the edit box its address, whose OK stores the edited one.
        /// </summary>
        [Fact]
        public void TheFileInfoAndEditUrlDialogsShowTheDownloadAndOkStoresTheAddress()
        {
            HostContext main = Main();
            Downloader download = new Downloader { Prefix = "http://127.0.0.1:1/e.bin", Anchor2 = "e.bin", Source = temp };
            Assert.Contains(Opened(() => DownloadViews.ConfigureFileView(download, main, null, (App.Data.Flag)false, (App.Data.Flag)false, null)), t => t.StartsWith("e.bin"));
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            DownloadViews.InitializeDialog(download, main, null);
            Pump();
            Form edit = Application.OpenForms.Cast<Form>().Except(before).Single();
            FormControl box = All(edit).OfType<FormControl>().Single();
            Assert.Equal("http://127.0.0.1:1/e.bin", box.Text);
            box.Text = "http://127.0.0.1:1/f.bin";
            All(edit).OfType<ActionButton>().First(b => b.Text == "ResourceIdTt").PerformClick();
            Pump();
            Assert.StartsWith("http://127.0.0.1:1/f.bin", (string)download.Prefix);
        }
    }
}
