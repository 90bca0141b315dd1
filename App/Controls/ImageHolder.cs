/*
 * Holds a BitmapWrapper inside an ImageState and converts implicitly from that wrapper and to a
 * System.Drawing.Bitmap, so it can stand in for either type. The static helpers each forward to a
 * single Windows Forms or Binding member, and their char, short and int arguments are never read.
 */
using y;
namespace App.Controls {
  using System.Drawing;
  using System.Security;
  using System.Windows.Forms;
  public class ImageHolder : ScrollState {
    private ControlHelpers4.ImageState state = new ControlHelpers4.ImageState();
    public BitmapWrapper GetImage() {
      return this.state.Image;
    }
    public ImageHolder(BitmapWrapper a) {
      this.state.Image = a;
    }
    public static  implicit operator ImageHolder(BitmapWrapper a) {
      return new ImageHolder(a);
    }
    /// <summary>
    /// The Bitmap is produced by casting the stored wrapper, so a null ImageHolder argument throws
    /// NullReferenceException before the cast runs.
    /// </summary>
    public static  implicit operator System.Drawing.Bitmap(ImageHolder a) {
      Bitmap r = (Bitmap)a.state.Image;
      return r;
    }
    [SecuritySafeCritical()]
    internal static  bool IsForwardAvailable<T0>(T0 browser, char key, int salt) where T0 : WebBrowser {
      return browser.CanGoForward;
    }
    [SecuritySafeCritical()]
    internal static  string ResolveText<T0>(T0 binding, char key, char salt) where T0 : y.Binding {
      return (string)(y.Binding)binding;
    }
    [SecuritySafeCritical()]
    internal static  void SetHandled<T0>(T0 args, bool handled, short key, char salt) where T0 : HandledMouseEventArgs {
      args.Handled = handled;
    }
    [SecuritySafeCritical()]
    internal static  bool IsControlVisible<T0>(T0 control, short key, int salt) where T0 : Control {
      return control.Visible;
    }
  }
}
