namespace Utilities;

using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// A path of straight lines: MoveTo starts a figure at a point, m draws a line from the last
/// point to a new one, Close joins the figure back to its start. It begins at (0, 0).
/// </summary>
internal class IReleasable {
    internal readonly GraphicsPath Shape = new GraphicsPath();
    private PointF current = PointF.Empty;

    internal void MoveTo(int x, int y) {
        Shape.StartFigure();
        current = new PointF(x, y);
    }

    /// <summary>
    /// A line from the last point to (x, y).
    /// </summary>
    internal void m(int x, int y) {
        PointF next = new PointF(x, y);
        Shape.AddLine(current, next);
        current = next;
    }

    internal void Close() {
        Shape.CloseFigure();
    }
}
