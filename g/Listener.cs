using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A notice row (of a layout id): its parts are set by view id (a text, a picture, an
    /// icon resource, a progress bar) and Row shows them in the order they were first set.
    /// Show puts the row in a small window at the corner of the screen, Hide takes it away.
    /// </summary>
    public class Listener
    {
        public readonly string Package;
        public readonly int LayoutId;
        public readonly FlowLayoutPanel Row = new FlowLayoutPanel();
        private readonly Dictionary<int, Control> parts = new Dictionary<int, Control>();
        private Form window;

        public Listener(string package, int layoutId)
        {
            Package = package;
            LayoutId = layoutId;
            Row.AutoSize = true;
            Row.WrapContents = false;
        }

        public void l(int viewId, Binding image)
        {
            SetImage(viewId, image);
        }

        public void SetImage(int viewId, Binding image)
        {
            Part<PictureBox>(viewId).Image = image == null ? null : image.Bitmap;
        }

        /// <summary>
        /// Shows an image resource; a missing image file shows none.
        /// </summary>
        public void SetIcon(int viewId, int drawable)
        {
            string path = (string)CommandTarget.ResourceLookup.GetCaption(drawable);
            Part<PictureBox>(viewId).Image = File.Exists(path) ? Image.FromFile(path) : null;
        }

        public void SetText(int viewId, TextValue text)
        {
            Part<Label>(viewId).Text = (string)text;
        }

        public void SetProgress(int viewId, int max, int progress, bool indeterminate)
        {
            ProgressBar bar = Part<ProgressBar>(viewId);
            bar.Style = indeterminate ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            bar.Maximum = System.Math.Max(1, max);
            bar.Value = System.Math.Max(0, System.Math.Min(progress, bar.Maximum));
        }

        /// <summary>
        /// The text of the row: its texts, in order.
        /// </summary>
        public override string ToString()
        {
            List<string> texts = new List<string>();
            foreach (Control part in Row.Controls)
            {
                if (part is Label)
                {
                    texts.Add(part.Text);
                }
            }
            return string.Join(" ", texts);
        }

        public void Show()
        {
            if (window == null || window.IsDisposed)
            {
                window = new Form();
                window.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                window.ShowInTaskbar = false;
                window.TopMost = true;
                window.AutoSize = true;
                window.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                window.StartPosition = FormStartPosition.Manual;
                window.Controls.Add(Row);
            }
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            window.Show();
            window.Location = new Point(area.Right - window.Width, area.Bottom - window.Height);
        }

        public void Hide()
        {
            if (window != null && !window.IsDisposed)
            {
                window.Close();
            }
        }

        private T Part<T>(int viewId) where T : Control, new()
        {
            Control part;
            if (!parts.TryGetValue(viewId, out part) || !(part is T))
            {
                part = new T();
                if (part is Label)
                {
                    ((Label)part).AutoSize = true;
                }
                if (part is PictureBox)
                {
                    ((PictureBox)part).SizeMode = PictureBoxSizeMode.AutoSize;
                }
                parts[viewId] = part;
                Row.Controls.Add(part);
            }
            return (T)part;
        }
    }
}
