/*
 * Wraps a Bitmap so it can be passed in either direction by implicit conversion, and loads bitmaps
 * by name through a static cache shared by every caller. Load first adjusts the name through two
 * string matches. It then returns a cached entry if one exists; otherwise it reads the file,
 * stores the result under the name and hands back a fresh wrapper.
 */
using App.Data;
using y;

namespace App.Controls {

  public class BitmapWrapper {

    // Constructors
    public BitmapWrapper() {
    }

    public BitmapWrapper(System.Drawing.Bitmap bitmap) {
      this.Bitmap = bitmap;
    }

    // Operators
    public static implicit operator BitmapWrapper(System.Drawing.Bitmap bitmap) {
      return new BitmapWrapper(bitmap);
    }

    public static implicit operator System.Drawing.Bitmap(BitmapWrapper wrapper) {
      // Every conversion to Bitmap goes through Utilities.CloneImage on the wrapped Bitmap rather
      // than returning the field itself. AddToCache and Load both rely on this conversion.
      return (System.Drawing.Bitmap)Utilities.CloneImage<System.Drawing.Image>(wrapper.Bitmap, 944, 984);
    }

    // Methods
    public void AddToCache(string path) {
      SettingsStore.SettingsSnapshot.SaveImage<string, System.Drawing.Image>((System.Drawing.Bitmap)this, path, '\u0229', 535);
    }

    public static BitmapWrapper FromFile(string path, bool useEmbeddedColorManagement) {
      return (System.Drawing.Bitmap)ListViewHost.LoadImage<string>(path, useEmbeddedColorManagement, 743, '\u02E0');
    }

    public static BitmapWrapper Load(Caption name) {
      if (NodeContextMenu.SharedState.MatchesName<string, Caption>(name, CustomListView.SubItemTag.ResourceLookup.LookupString(1, 487151585, typeof(ControlGridPanel.CellPlacement)), '\u00C4', '\u00B4')) {
        name = ExtendedListView.ResolveTarget<Caption>(name, 1, 687, 721);
      }
      if (!ControlHelpers3.IsMatch<string, Caption>(name, CustomListView.SubItemTag.ResourceLookup.LookupString(0, 487151224, typeof(ControlHelpers2)), 820, '\u0364')) {
        name = CustomListView.ConcatValues<string, Caption>(ISessionInfo.s, name, 287, 298);
      }
      if (LoadCache != null && LoadCache.ContainsKey(ListViewHost.ExtractString<Caption>(name, 745, '\u02E3'))) {
        return LoadCache.Get(ListViewHost.ExtractString<Caption>(name, 969, '\u03C3'));
      }
      BitmapWrapper image = FromFile(ListViewHost.ExtractString<Caption>(name, 22, '\u001C'), true);
      if (image == null) {
        // A file that yields no image is not cached, so the next Load of the same name tries the
        // file again.
        return null;
      }
      if (!LoadCache.ContainsKey((string)name)) {
        LoadCache.Set((string)name, image);
      }
      // The cached wrapper stays in LoadCache, and the caller gets a separate wrapper around the
      // converted Bitmap.
      return new BitmapWrapper((System.Drawing.Bitmap)image);
    }

    // Nested Types
    public enum LoadState {
      Empty = 0,
      Pending = 1,
      Ready = 2
    }

    // Fields
    public System.Drawing.Bitmap Bitmap;
    public static DictionaryStore<string, BitmapWrapper> LoadCache = new DictionaryStore<string, BitmapWrapper>();
  }
}
