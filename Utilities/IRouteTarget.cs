namespace Utilities;

using System.Drawing;

/// <summary>
/// A rectangle by its edges (left, top, right, bottom), as IRouter's arcs and rounded
/// rectangles take it.
/// </summary>
internal class IRouteTarget {
    internal float Left;
    internal float Top;
    internal float Right;
    internal float Bottom;

    /// <summary>
    /// Sets the four edges.
    /// </summary>
    internal void s(int left, int top, int right, int bottom) {
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }

    internal RectangleF ToRectangle() {
        return RectangleF.FromLTRB(Left, Top, Right, Bottom);
    }
}
