using System.Threading;
using System.Windows.Forms;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The new-download dialog's own parts: its layout (o), its connections button (y shows the
    /// count, j lets the user pick one) and the mark of a probe running (u, a).
    /// </summary>
    public static class uq
    {
        /// <summary>
        /// The highest number of connections the user can pick.
        /// </summary>
        public static int MaxConnections = 16;

        private static int busy;

        /// <summary>
        /// A probe of an address starts; while any runs, the open windows show the wait cursor.
        /// </summary>
        public static void u()
        {
            if (Interlocked.Increment(ref busy) == 1)
            {
                SetWaitCursor(true);
            }
        }

        /// <summary>
        /// A probe ended.
        /// </summary>
        public static void a()
        {
            if (Interlocked.Decrement(ref busy) == 0)
            {
                SetWaitCursor(false);
            }
        }

        public static bool Busy
        {
            get { return busy > 0; }
        }

        private static void SetWaitCursor(bool wait)
        {
            Form window = AppContext.aab == null ? null : AppContext.aab.Window;
            if (window == null || window.IsDisposed)
            {
                return;
            }
            window.BeginInvoke(new MethodInvoker(delegate { Application.UseWaitCursor = wait; }));
        }

        /// <summary>
        /// Shows the number of connections on its button.
        /// </summary>
        public static void y(HostContext host, ActionButton button, int connections)
        {
            if (button == null)
            {
                return;
            }
            button.SetState(connections);
            button.Text = connections.ToString();
        }

        /// <summary>
        /// Lets the user pick the number of connections: the button then shows the pick.
        /// </summary>
        public static void j(Context context, ActionButton button)
        {
            Component2.bv builder = new Component2.bv(context);
            ColumnKey[] counts = new ColumnKey[MaxConnections];
            for (int index = 0; index < counts.Length; index++)
            {
                counts[index] = new ColumnKey((index + 1).ToString());
            }
            object state = button.GetState();
            int current = state is int ? (int)state - 1 : 0;
            builder.w(counts, current, new EventBinding.ActionTask(delegate(object sender)
            {
                IReadyState choice = (IReadyState)sender;
                if (!choice.qu())
                {
                    return;
                }
                y(null, button, choice.TabIndex + 1);
                ((Component2)choice.c).ee();
            }));
            Component2 dialog = builder.ly();
            dialog.ff();
        }

        /// <summary>
        /// Builds the layout of the new-download dialog into it, each control registered under
        /// its id: the address with the settings button, the file with the browse button, the
        /// connections (in the turbo layouts), the speed, mode and schedule lists, the size,
        /// the "don't show again" box, a space for the list and for an extra part, and the OK
        /// and Cancel buttons. Buttons show their pictures; texts are the names of the ids.
        /// </summary>
        public static void o(Disposable form, int layoutId, int urlpath, int settings, int localpath, int browse, int chunks, int dontShowAgain, int speedLabel, int connections, int ok, int cancel, int settingsIcon, int folderIcon, int list, int speedCombo, int modeCombo, int scheduleCombo, int size, int extra)
        {
            CommandTarget names = form.t();
            string layout = (string)names.y(layoutId) ?? string.Empty;
            TableLayoutPanel grid = new TableLayoutPanel();
            grid.ColumnCount = 2;
            grid.AutoSize = true;
            grid.Dock = DockStyle.Fill;
            grid.Padding = new Padding(8);

            FormControl address = Register(form, urlpath, new FormControl(form));
            ButtonControl settingsButton = Register(form, settings, new ButtonControl(form));
            Picture(form, settingsButton, settingsIcon, names.b(settings));
            Row(grid, address, settingsButton);

            FormControl file = Register(form, localpath, new FormControl(form));
            ButtonControl browseButton = Register(form, browse, new ButtonControl(form));
            Picture(form, browseButton, folderIcon, names.b(browse));
            Row(grid, file, browseButton);

            if (layout.Contains("turbo"))
            {
                CommandOwner chunksLabel = Register(form, chunks, new CommandOwner(form));
                chunksLabel.Text = (string)names.b(chunks);
                ActionButton connectionsButton = Register(form, connections, new ActionButton(form));
                Row(grid, chunksLabel, connectionsButton);
            }

            CommandOwner speed = Register(form, speedLabel, new CommandOwner(form));
            speed.Text = (string)names.b(speedLabel);
            FlowLayoutPanel lists = new FlowLayoutPanel();
            lists.AutoSize = true;
            foreach (int id in new[] { speedCombo, modeCombo, scheduleCombo })
            {
                ComboControl combo = Register(form, id, new ComboControl(form));
                for (int item = 1; item <= 3; item++)
                {
                    combo.Items.Add(item.ToString());
                }
                combo.SelectedIndex = 0;
                lists.Controls.Add(combo);
            }
            Row(grid, speed, lists);

            Row(grid, Register(form, size, new CommandOwner(form)), Register(form, list, new CommandGroup()));
            CheckBoxControl again = Register(form, dontShowAgain, new CheckBoxControl(form));
            again.Text = (string)names.b(dontShowAgain);
            Row(grid, again, Register(form, extra, new CommandGroup()));

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            ActionButton cancelButton = Register(form, cancel, new ActionButton(form));
            cancelButton.Text = (string)names.b(cancel);
            ActionButton okButton = Register(form, ok, new ActionButton(form));
            okButton.Text = (string)names.b(ok);
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            grid.Controls.Add(buttons);
            grid.SetColumnSpan(buttons, 2);
            form.n.kb(grid);
            form.Window.AcceptButton = okButton;
        }

        private static T Register<T>(HostContext form, int id, T control) where T : Control
        {
            form.RegisterControl(id, control);
            return control;
        }

        private static void Row(TableLayoutPanel grid, Control first, Control second)
        {
            first.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            grid.Controls.Add(first);
            grid.Controls.Add(second);
        }

        private static void Picture(Context context, ButtonControl button, int icon, TextValue text)
        {
            string path = (string)context.t().GetCaption(icon);
            if (System.IO.File.Exists(path))
            {
                button.Image = System.Drawing.Image.FromFile(path);
            }
            else
            {
                button.Text = (string)text;
            }
        }
    }
}
