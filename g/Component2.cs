using System.Collections.Generic;
using System.Windows.Forms;
using App.Controls;
using y;

namespace g
{
    /// <summary>
    /// An alert dialog, shown with App.Controls' MainForm: a title (an), a message (SetMessage), a view
    /// (qw) or single choices (bv.w), and up to three buttons (f or SetButton with c, w or l;
    /// a and SetPositiveButton for c, y and SetNegativeButton for l). A button runs its action
    /// with the dialog and closes it. qd (SetCancelable) says whether Escape closes it, qj
    /// whether it closes when it loses the focus. Builder and bv make dialogs.
    /// </summary>
    public class Component2 : Disposable
    {
        private readonly MainForm dialog;
        private readonly Dictionary<int, KeyValuePair<TextValue, EventBinding.ActionTask>> buttons = new Dictionary<int, KeyValuePair<TextValue, EventBinding.ActionTask>>();
        private TextValue message;
        private Control view;
        private bool built;

        public Component2(Context context) : this(context, new MainForm())
        {
        }

        private Component2(Context context, MainForm dialog) : base(context, 0, dialog.Window)
        {
            this.dialog = dialog;
            dialog.Owner = context;
        }

        public void SetMessage(TextValue text)
        {
            message = text;
        }

        public void qw(Control content)
        {
            view = content;
        }

        /// <summary>
        /// Shows a control in the dialog with space around it.
        /// </summary>
        public void SetView(Control content, int left, int top, int right, int bottom)
        {
            content.Margin = new Padding(left, top, right, bottom);
            qw(content);
        }

        public void f(int which, TextValue text, EventBinding.ActionTask action)
        {
            buttons[which] = new KeyValuePair<TextValue, EventBinding.ActionTask>(text, action);
        }

        public void SetButton(int which, TextValue text, EventBinding.ActionTask action)
        {
            f(which, text, action);
        }

        public void a(TextValue text, EventBinding.ActionTask action)
        {
            f(c, text, action);
        }

        public void SetPositiveButton(TextValue text, EventBinding.ActionTask action)
        {
            f(c, text, action);
        }

        public void y(TextValue text, EventBinding.ActionTask action)
        {
            f(l, text, action);
        }

        public void SetNegativeButton(TextValue text, EventBinding.ActionTask action)
        {
            f(l, text, action);
        }

        public void qd(bool cancelable)
        {
            am(cancelable);
            dialog.Theme = cancelable;
        }

        public void SetCancelable(bool cancelable)
        {
            qd(cancelable);
        }

        public void qj(bool closeOnLeave)
        {
            if (closeOnLeave)
            {
                Window.Deactivate += delegate
                {
                    if (Cancelable)
                    {
                        ee();
                    }
                };
            }
        }

        /// <summary>
        /// Builds the dialog's content once, then shows it over its owner's window.
        /// </summary>
        public override void OnShown()
        {
            if (!built)
            {
                built = true;
                Build();
                Form owner = OwnerWindow;
                if (owner != null)
                {
                    Window.Owner = owner;
                }
                dialog.Hide();
                return;
            }
            base.OnShown();
        }

        private void Build()
        {
            FlowLayoutPanel content = new FlowLayoutPanel();
            content.FlowDirection = FlowDirection.TopDown;
            content.WrapContents = false;
            content.AutoSize = true;
            if (message != null)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.MaximumSize = new System.Drawing.Size(560, 0);
                label.Text = (string)message;
                content.Controls.Add(label);
            }
            if (view != null)
            {
                content.Controls.Add(view);
            }
            dialog.SetupPanel(content, 0, 0, 1, 1);
            int[] order = { c, w, l };
            for (int slot = 0; slot < order.Length; slot++)
            {
                KeyValuePair<TextValue, EventBinding.ActionTask> button;
                if (buttons.TryGetValue(order[slot], out button))
                {
                    EventBinding.ActionTask action = button.Value;
                    dialog.BindPanel(slot, (Caption)(string)button.Key, new ControlHelpers3.EventSource(delegate
                    {
                        if (action != null)
                        {
                            action.Callback(this);
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Makes a dialog with a title, a message and buttons.
        /// </summary>
        public class Builder
        {
            private readonly Component2 made;

            public Builder(Context context)
            {
                made = new Component2(context);
            }

            public void SetTitle(string title)
            {
                made.an(title);
            }

            public void SetMessage(TextValue text)
            {
                made.SetMessage(text);
            }

            public void SetPositiveButton(TextValue text, EventBinding.ActionTask action)
            {
                made.a(text, action);
            }

            public void SetNegativeButton(TextValue text, EventBinding.ActionTask action)
            {
                made.y(text, action);
            }

            public Component2 Create()
            {
                return made;
            }
        }

        /// <summary>
        /// Makes a dialog with a title (aa) and single choices (w).
        /// </summary>
        public class bv
        {
            private readonly Component2 made;

            public bv(Context context)
            {
                made = new Component2(context);
            }

            public void aa(string title)
            {
                made.an(title);
            }

            /// <summary>
            /// One choice per text, the given one chosen; choosing one runs the action with it
            /// (an IReadyState whose c is the dialog).
            /// </summary>
            public void w(ColumnKey[] items, int chosen, EventBinding.ActionTask action)
            {
                FlowLayoutPanel choices = new FlowLayoutPanel();
                choices.FlowDirection = FlowDirection.TopDown;
                choices.WrapContents = false;
                choices.AutoSize = true;
                for (int index = 0; index < items.Length; index++)
                {
                    IReadyState choice = new IReadyState(made, index, items[index]);
                    choice.Checked = index == chosen;
                    choice.CheckedChanged += delegate(object sender, System.EventArgs args)
                    {
                        action.Callback(sender);
                    };
                    choices.Controls.Add(choice);
                }
                made.qw(choices);
            }

            public Component2 ly()
            {
                return made;
            }
        }
    }
}
