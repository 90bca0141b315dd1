namespace Utilities;

using System.Drawing;
using System.Windows.Forms;
using global::y;

/// <summary>
/// A short message shown in a small window for a while (q short, d long, w longest); e places
/// it by gravity bits (1/3/5 centre/left/right across, 16/48/80 centre/top/bottom down; by
/// default bottom right) with offsets; yx shows it.
/// </summary>
internal class iy {
    internal static readonly int q = 0;
    internal static readonly int d = 1;
    internal static readonly int w = 2;
    private static readonly int[] Milliseconds = { 2000, 3500, 6000 };

    private readonly Context context;
    private readonly TextValue text;
    private readonly int duration;
    private int gravity;
    private int offsetX;
    private int offsetY;

    private iy(Context context, TextValue text, int duration) {
        this.context = context;
        this.text = text;
        this.duration = duration;
    }

    internal static iy MakeText(Context context, TextValue text, int duration) {
        return new iy(context, text, duration);
    }

    internal void e(int gravity, int x, int y) {
        this.gravity = gravity;
        offsetX = x;
        offsetY = y;
    }

    internal void yx() {
        Form window = AppContext.aab == null ? null : AppContext.aab.Window;
        if (window != null && !window.IsDisposed && window.InvokeRequired) {
            window.BeginInvoke(new System.Action(Show));
            return;
        }
        Show();
    }

    private void Show() {
        Form toast = new Form();
        toast.FormBorderStyle = FormBorderStyle.None;
        toast.ShowInTaskbar = false;
        toast.TopMost = true;
        toast.AutoSize = true;
        toast.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        toast.StartPosition = FormStartPosition.Manual;
        Label label = new Label();
        label.AutoSize = true;
        label.Padding = new Padding(8);
        label.Text = (string)text;
        toast.Controls.Add(label);
        Timer timer = new Timer();
        timer.Interval = Milliseconds[duration >= 0 && duration < Milliseconds.Length ? duration : 0];
        timer.Tick += delegate {
            timer.Dispose();
            toast.Close();
        };
        toast.Show();
        toast.Location = Place(Screen.PrimaryScreen.WorkingArea, toast.Size);
        timer.Start();
    }

    private Point Place(Rectangle area, Size size) {
        int across = gravity & 7;
        int down = gravity & 112;
        int x = across == 1 ? area.Left + (area.Width - size.Width) / 2 + offsetX
            : across == 3 ? area.Left + offsetX
            : area.Right - size.Width - offsetX;
        int y = down == 16 ? area.Top + (area.Height - size.Height) / 2 + offsetY
            : down == 48 ? area.Top + offsetY
            : area.Bottom - size.Height - offsetY;
        return new Point(x, y);
    }
}
