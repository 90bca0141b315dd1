/*
 * Abstract ListViewHost base whose subclasses supply a value for an index and resolve a hosted
 * control for an index. It adds two static helpers, one reading a label's preferred width and one
 * setting a control's Tag, plus element and index arrays.
 */
using System.Security;
using System.Windows.Forms;
using y;

namespace App.Controls {

  public abstract class ControlHostBase : ListViewHost {

    // Methods
    public abstract object ReadValue(int index);
    public abstract HostedControl Resolve(int index, HostedControl control, SizedControlHost host);

    [SecuritySafeCritical]
    internal static int MeasureWidth<TLabel>(TLabel label, int unused1, int unused2) where TLabel : Label {
      return label.PreferredWidth;
    }

    [SecuritySafeCritical]
    internal static void TagControl<TControl, TValue>(TControl control, TValue value, short unused1, short unused2) where TControl : Control {
      control.Tag = value;
    }

    // Fields
    internal Caption[] Elements;
    internal int[] Indices;
  }
}
