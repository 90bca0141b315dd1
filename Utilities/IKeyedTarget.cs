namespace Utilities;

using System.Windows.Forms;
using global::y;

/// <summary>
/// A panel that holds one screen part: SetId gives it an id under which its screen finds it
/// (tx), AddControl puts a control in it, filling it.
/// </summary>
internal class IKeyedTarget : Panel {
    /// <summary>
    /// The size its content asks for, in pixels.
    /// </summary>
    internal sealed class Bounds {
        internal readonly int Width;
        internal readonly int Height;

        internal Bounds(int width, int height) {
            Width = width;
            Height = height;
        }
    }

    internal readonly Context Context;
    internal int Id = -1;

    internal IKeyedTarget(Context context) {
        Context = context;
    }

    internal void SetId(int id) {
        Id = id;
        if (Context is global::g.HostContext) {
            ((global::g.HostContext)Context).RegisterControl(id, this);
        }
    }

    internal void AddControl(Control control) {
        control.Dock = DockStyle.Fill;
        Controls.Add(control);
    }
}
