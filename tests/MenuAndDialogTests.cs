using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Data;
using g;
using Utilities;
using Xunit;
using TextValue = App.Data.StringValue;

namespace App.Tests
{
    /// <summary>
    /// The program's menu (ActionMenu) in the main window and the dialogs, notices, senders and
    /// preference writers of FormBuilder.
    /// </summary>
    public class MenuAndDialogTests : IDisposable
    {
        private readonly HostContext main;

        public MenuAndDialogTests()
        {
            y.Context context = new y.Context();
            main = HostContext.Start(context, new y.Command(context, new y.TypeBinding(typeof(MainWindow2))), null, 0);
            Pump();
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
            }
            Pump();
            Utilities.AppContext.aab = null;
        }

        private static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
            }
        }

        private Flag Pick(lt.Action2 action)
        {
            Flag handled = ActionMenu.DispatchMenuAction(new Request(main).gg(1, (int)action, 1, new y.ColumnKey("x")), main);
            Pump();
            return handled;
        }

        private static Form Shown(string text)
        {
            return Application.OpenForms.Cast<Form>().Last(f => f.Text == text || All<Label>(f).Any(l => l.Text == text));
        }

        private static T[] All<T>(Control root) where T : Control
        {
            return root.Controls.Cast<Control>().SelectMany(c => All<T>(c).Concat(c is T ? new[] { (T)c } : new T[0])).ToArray();
        }

        [Fact]
        public void TheMainMenuEndsWithTheProgramsItemsItsSwitchesLetThrough()
        {
            string[] items = main.Window.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            // Help and update check; the language chooser, panels and notices are behind switches that are off.
            Assert.Equal(new[] { "ResourceIdBh", "ResourceIdOz" }, items.Skip(items.Length - 2));
            Assert.DoesNotContain("ResourceIdC", items);
        }

        [Theory]
        [InlineData(0, "ata")]
        [InlineData(1, "atb")]
        [InlineData(2, "m")]
        [InlineData(3, "l")]
        [InlineData(4, "w")]
        public void TheNoticeIsPickedByTheSavedLanguage(int language, string notice)
        {
            TextValue before = FormBuilder.ResolveName(main);
            FormBuilder.ShowError(main, FormBuilder.ResolveLabel(language));
            Assert.True(Pick(lt.Action2.cf));
            Assert.NotNull(Shown(notice));
            FormBuilder.ShowError(main, before);
        }

        [Fact]
        public void TheLanguageChooserSavesAPickSwitchesAndClosesTheWindow()
        {
            TextValue before = FormBuilder.ResolveName(main);
            Assert.True(Pick(lt.Action2.cw));
            Form chooser = Shown("ResourceIdC");
            IReadyState[] choices = All<IReadyState>(chooser);
            Assert.Equal(5, choices.Length);
            Assert.True(choices[FormBuilder.ReadCount(before)].Checked);
            choices[2].Checked = true;
            Pump();
            Assert.True(chooser.IsDisposed || !chooser.Visible);
            Assert.Equal((string)FormBuilder.ResolveLabel(2), (string)FormBuilder.ResolveName(main));
            Assert.Equal((string)FormBuilder.ResolveLabel(2), y.ErrorSink.Default.Message);
            Assert.True(main.ft());
            FormBuilder.ApplySession(main, null, false);
            FormBuilder.ShowError(main, before);
        }

        [Fact]
        public void TheDisplayNameGoesToTheClipboard()
        {
            Assert.True(Pick(lt.Action2.jp));
            string sent = Clipboard.GetText();
            Assert.StartsWith((string)Accessor.t, sent);
            Assert.Contains((string)ResourceCache.u(main), sent);
        }

        [Fact]
        public void ThePanelShowsItsTextAndItsButtonClosesIt()
        {
            Assert.True(Pick(lt.Action2.ja));
            Form panel = Shown((string)Accessor.r);
            Assert.Equal("ResourceIdR", panel.Text);
            All<Button>(panel).First(b => b.Visible).PerformClick();
            Pump();
            Assert.False(panel.Visible);
        }

        [Fact]
        public void TheLastItemClosesTheWindow()
        {
            Assert.True(Pick(lt.Action2.qm));
            Assert.True(main.ft());
        }

        [Fact]
        public void TheUpdateCheckFetchesThePageAtItsAddress()
        {
            TextValue address = Accessor.avo;
            using (TestServer server = new TestServer(System.Text.Encoding.UTF8.GetBytes("<p>version 9.9</p>")))
            {
                Accessor.avo = server.Root + "file";
                try
                {
                    // The menu's pick runs the check on a worker.
                    main.Window.MainMenuStrip.Items.Cast<ToolStripItem>().Last().PerformClick();
                    for (int i = 0; i < 250 && server.Calls == 0; i++)
                    {
                        Pump();
                        Thread.Sleep(20);
                    }
                    Assert.Equal(1, server.Calls);
                    // A page was read: true. The version's pattern is hidden, so no version is taken
                    // from it and neither the update prompt nor the up-to-date notice shows.
                    Assert.True(ActionMenu.ProcessAttachment(main, true, true));
                    Accessor.avo = server.Root;
                    server.Listener.Stop();
                    Assert.False(ActionMenu.ProcessAttachment(main, true, true));
                }
                finally
                {
                    Accessor.avo = address;
                }
            }
        }

        [Theory]
        [InlineData("group")]
        [InlineData("two")]
        [InlineData("three")]
        [InlineData("option")]
        [InlineData("list")]
        [InlineData("text")]
        [InlineData("html")]
        public void ADialogShowsItsPartsAndItsButtonRunsAndClosesIt(string kind)
        {
            object pressed = null;
            EventBinding.ActionTask press = new EventBinding.ActionTask(s => pressed = s);
            y.lq text = new y.lq("body");
            switch (kind)
            {
                case "group": FormBuilder.BuildGroupBox("T", "body", main, "OK", press, true); break;
                case "two": FormBuilder.BuildLabeledButton("T", text, main, "OK", press, "No", null, true); break;
                case "three": FormBuilder.BuildTreeView("T", text, main, "OK", press, "B", null, "C", null, true); break;
                case "option": FormBuilder.BuildSettingsPanel("T", text, main, "OK", press, "B", null, "C", null, true, new CheckBoxControl(main), "again"); break;
                case "list": FormBuilder.BuildPageList("T", "body", main); break;
                case "text": FormBuilder.BuildTextEditor("T", text, main); break;
                case "html": FormBuilder.BuildStatusBar("T", "body", main); break;
            }
            Pump();
            Form dialog = Shown("T");
            Assert.True(dialog.Visible);
            Assert.Contains(All<Control>(dialog), c => c.Text == "body" && c.Visible);
            All<Button>(dialog).First(b => b.Visible).PerformClick();
            Pump();
            Assert.False(dialog.Visible);
            Assert.True(pressed != null || kind == "list" || kind == "text" || kind == "html");
        }

        [Fact]
        public void ANoticeFromAWorkerShowsOnTheWindowsThread()
        {
            Thread worker = new Thread(() => FormBuilder.ShowAlert(main, "saved"));
            worker.Start();
            worker.Join();
            Pump();
            Form notice = Shown("saved");
            Assert.False(notice.InvokeRequired);
        }

        [Fact]
        public void ASenderHandsItsCodeAndFieldToTheHandler()
        {
            Builder got = null;
            y.Binding handler = new y.Binding(main.Window) { c = (b, m) => got = m.g() };
            FormBuilder.AddField(handler, 7, "key", "value");
            Pump();
            Assert.Equal("value", got.t("key").ToString());
        }

        [Fact]
        public void TheDontShowAgainWritersDecideWhetherTheSaveAsks()
        {
            string key = "ask" + Guid.NewGuid().ToString("N");
            Assert.True(FormBuilder.CreateSaveAction(main, key));
            FormBuilder.ShowMessage(main, key);
            Assert.False(FormBuilder.CreateSaveAction(main, key));
            FormBuilder.ShowWarning(main, key, "p");
            Assert.True(FormBuilder.CreateSaveAction(main, "p" + key));
            FormBuilder.ShowPrompt(main, key, "p");
            Assert.False(FormBuilder.CreateSaveAction(main, "p" + key));
        }
    }
}
