namespace Utilities;

using System.Drawing;

/// <summary>
/// The icon of a row (what a program that opens a file shows): ct() gives its picture.
/// </summary>
internal class RowIcon : global::g.IContentProvider {
    private readonly global::g.Binding picture;

    internal RowIcon(global::g.Binding picture) {
        this.picture = picture;
    }

    internal RowIcon(Bitmap bitmap) : this(new global::g.Binding(bitmap)) {
    }

    public override global::g.Binding ct() {
        return picture;
    }
}
