/*
 * A Windows Forms button that carries a host context, an integer mode and an opaque state value
 * kept in a private holder. Callers attach click handlers from three wrapper types, set the
 * caption, font size and image, and show or hide the button by a mode code. ApplyMode also
 * registers the button with its host when that host is a MainForm2.
 */
using HostContext = y.Context;
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using y;

namespace App.Controls {

  public class ActionButton : Button {

    // Constructors
    public ActionButton(HostContext host) {
      this.Host = host;
    }

    public void SetState(object value) {
      ActionButton dann = this;
      dann.state.Value = value;
    }

    public object GetState() {
      return this.state.Value;
    }

    public void ApplyMode(int mode) {
      this.Mode = mode;
      // Only a MainForm2 host learns of the mode; with any other host, or none, the mode is just
      // stored.
      if (this.Host is MainForm2) {
        ((MainForm2)this.Host).RegisterControl(mode, (Control)this);
      }
    }

    public void BindClick(HostedControl.EventHandlerCell cell) {
      (this as Control).Click += new EventHandler(cell.Handler);
    }

    public void SetCaption(string caption) {
      ThemedRadioButton.ConfigureControl<Control>(this, true, '\u0116', '\u010A');
      this.Text = caption;
    }

    public void SetFontSize(int size) {
      this.Font = new Font(ScrollTextBox.ControlExtensions.m<Font>(BrowserHost.Session.GetFont<Control>(this, '\u03AA', '\u0384'), 498, '\u01D1'), (float)size);
    }

    public virtual void LoadImage(int index) {
      IconPictureBox.SetFlatStyle<ButtonBase>(this, FlatStyle.Flat, 744, 687);
      // Unlike au, this loads without checking the path first, so Image.FromFile throws if the
      // resolved file is missing.
      this.Image = Image.FromFile(ItemBrowserForm.ResolveName(index, 716, '\u02A4'));
    }

    public void ApplyVisibility(int mode) {
      // ModeNone goes through the SetVisible helper and returns early. ModeClosed and ModeActive
      // hide the button, and any other mode leaves Visible as it was.
      if (mode == HostedControl.ModeNone) {
        ControlHelpers4.SetVisible<Control>(this, true, '\u017B', 366);
        return;
      }
      if (mode == HostedControl.ModeClosed || mode == HostedControl.ModeActive) {
        this.Visible = false;
      }
    }

    /// <summary>
    /// Runs a click listener on each click.
    /// </summary>
    public void an(g.CommandGroup.Handler handler) {
      Click += handler.Callback;
    }

    /// <summary>
    /// Shows or hides the button by a visibility mode (see ApplyVisibility).
    /// </summary>
    public void @as(int mode) {
      ApplyVisibility(mode);
    }

    /// <summary>
    /// Shows the image of an image resource id; a missing image file leaves the button as it is.
    /// </summary>
    public void au(int image) {
      string path = (string)ISessionInfo.ResourceLookup.GetCaption(image);
      // File.Exists is also false for a null or empty path, so an id that resolves to nothing
      // leaves the current image in place.
      if (System.IO.File.Exists(path)) {
        this.Image = Image.FromFile(path);
      }
    }

    [SecuritySafeCritical]
    internal static Control FindParentControl<TControl>(TControl control, char unused1, short unused2) where TControl : Control {
      // Yields null when the control has no parent.
      return (Control)control.Parent;
    }

    // Fields
    public int Mode;
    public HostContext Host;
    private MenuItemUtilities.ValueHolder state = new MenuItemUtilities.ValueHolder();
  }
}
