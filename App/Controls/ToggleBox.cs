/*
 * A Windows Forms check box that keeps a host context, an index and an opaque value in a private
 * holder, and can copy its host from another instance. Click handlers are attached through two
 * wrapper types. ApplyIndex registers the box with a MainForm2 host, and ApplyAnchor sets the
 * text, horizontal anchoring and right-to-left layout. The static helpers and nested ChangeHandler
 * each wrap a single framework call.
 */
using HostContext = y.Context;
using System;
using System.Collections;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Xml;
using y;

namespace App.Controls {

  public class ToggleBox : CheckBox {

    // Constructors
    public ToggleBox(HostContext host) {
      this.host = host;
    }

    public ToggleBox(ToggleBox source, y.Binding binding) {
      // This overload takes the context of source, when given, and applies the binding text and
      // anchor.
      this.host = source == null ? null : source.host;
      ControlBinder.WriteText<string, Control>(this, ImageHolder.ResolveText<y.Binding>(binding, '\u01E3', '\u01A2'), 449, 391);
      // Anchoring left and right makes the width follow the parent's width.
      this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    }

    public void SetValue(object value) {
      ToggleBox dann = this;
      // The holder, not the public Value field, backs SetValue and GetValue, so neither method
      // reads or writes the Value field.
      dann.holder.Value = value;
    }

    public void BindHandler(ChangeHandler handler) {
      (this as Control).Click += new EventHandler(handler.Handler);
    }

    public bool IsChecked() {
      return NodeContextMenu.SharedState.g<CheckBox>(this, '\u02FB', 670);
    }

    public object GetValue() {
      return this.holder.Value;
    }

    public void BindEvent(HostedControl.EventHandlerCell cell) {
      (this as Control).Click += new EventHandler(cell.Handler);
    }

    public void ApplyIndex(int index) {
      this.index = index;
      // As in ActionButton.ApplyMode, only a MainForm2 host gets the registration; other hosts
      // just keep the index.
      if (this.host is MainForm2) {
        ((MainForm2)this.host).RegisterControl(index, (Control)this);
      }
    }

    public int GetIndex() {
      return this.index;
    }

    public void SetChecked(bool value) {
      SearchBox.SetChecked<CheckBox>(this, value, 631, 574);
    }

    public void ApplyAnchor(Caption caption) {
      ControlBinder.WriteText<string, Control>(this, ListViewHost.ExtractString<Caption>(caption, 381, '\u0177'), 641, 711);
      this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      // RightToLeft.Yes mirrors the check box so the box sits on the right of its text.
      this.RightToLeft = RightToLeft.Yes;
    }

    [SecuritySafeCritical]
    internal static void CloseForm<TForm>(TForm form, int unused1, short unused2) where TForm : Form {
      form.Close();
    }

    [SecuritySafeCritical]
    internal static XmlNodeType ReadNodeType<TReader>(TReader reader, char unused1, short unused2) where TReader : XmlReader {
      return reader.NodeType;
    }

    [SecuritySafeCritical]
    internal static void ClearItems<TItems>(TItems items, short unused1, short unused2) where TItems : ToolStripItemCollection {
      items.Clear();
    }

    [SecuritySafeCritical]
    internal static Brush CreateBrush(short unused1, short unused2) {
      // Brushes.White is a shared system brush, so callers must not dispose it.
      return Brushes.White;
    }

    // Fields
    private int index;
    private HostContext host;
    public object Value;
    private MenuItemUtilities.ValueHolder holder = new MenuItemUtilities.ValueHolder();

    // Nested Types
    public class ChangeHandler {

      // Contructors
      public ChangeHandler(EventHandler handler) {
        this.Handler = handler;
      }

      [SecuritySafeCritical]
      internal static bool TryGoForward<TBrowser>(TBrowser browser, short unused1, short unused2) where TBrowser : WebBrowser {
        // GoForward returns false when the browser's history has no next page.
        return browser.GoForward();
      }

      [SecuritySafeCritical]
      internal static bool EvaluateBool(BoolResult value, short unused1, char unused2) {
        // This compiles only because BoolResult converts to bool or defines operator true.
        return value ? true : false;
      }

      [SecuritySafeCritical]
      internal static IEnumerator GetItemEnumerator<TCollection>(TCollection collection, int unused1, int unused2) where TCollection : ArrangedElementCollection {
        return collection.GetEnumerator();
      }

      // Fields
      public EventHandler Handler;
    }
  }
}
