/*
 * Groups small helpers: static generic wrappers that set a TableLayoutPanel's row count, set a
 * control's visibility or read a button's image, plus nested holders for mouse arguments, a bitmap
 * wrapper, and an owner, context and change handler. The wrappers ignore their key and salt
 * arguments, and Release does nothing.
 */
using y;
using HostContext = y.Context;
namespace App.Controls {
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using System.Security;
  using System.Windows.Forms;
  public class ControlHelpers4 {
    public static  void Release(ViewCoordinator coordinator) {
    }
    public ControlHelpers4() {
    }
    internal sealed class MouseState {
      internal MouseEventArgs MouseArgs;
      internal MouseState() {
      }
    }
    [SecuritySafeCritical()]
    internal static  void SetRowCount<T0>(T0 panel, int rowCount, char key, short salt) where T0 : TableLayoutPanel {
      panel.RowCount = rowCount;
    }
    [SecuritySafeCritical()]
    internal static  void SetVisible<T0>(T0 control, bool visible, char key, short salt) where T0 : Control {
      control.Visible = visible;
    }
    [SecuritySafeCritical()]
    internal static  Image GetButtonImage<T0>(T0 button, int key, short salt) where T0 : ButtonBase {
      // Returns the button's current Image, which is null when none is set.
      return button.Image;
    }
    internal sealed class ImageState {
      internal BitmapWrapper Image;
      internal ImageState() {
      }
    }
    /// <summary>
    /// Auto layout lets the runtime order these fields, so the struct has no fixed layout for
    /// native marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct HandlerSet {
      internal ScrollState Owner;
      internal HostContext Provider;
      internal EventHandler Changed;
    }
  }
}
