/*
 * Declares an attribute whose string argument is discarded, plus helpers that forward to
 * ToolStripItem and ListView members.
 */
namespace App.Controls {
  using System;
  using System.Drawing;
  using System.Security;
  using System.Windows.Forms;
  internal sealed class LookupAttribute : Attribute {
    public LookupAttribute(string a) {
    }
    [SecuritySafeCritical()]
    internal static  Caption ConvertFromString<T0>(T0 value, short key, short salt) where T0 : class {
      // The value must be a string or null, because any other reference type makes the string cast
      // throw InvalidCastException before the Caption conversion runs.
      return (Caption)(string)(object)value;
    }
    [SecuritySafeCritical()]
    internal static  void SetImageAlign<T0>(T0 item, ContentAlignment alignment, int key, short salt) where T0 : ToolStripItem {
      item.ImageAlign = alignment;
    }
    [SecuritySafeCritical()]
    internal static  ImageList GetLargeImageList<T0>(T0 listView, char key, short salt) where T0 : ListView {
      return listView.LargeImageList;
    }
  }
}
