namespace Utilities;

using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Draws on a picture with a Canvas' look: a shape is filled, outlined or both as the Canvas'
/// style says. Angles are in degrees, clockwise from the x axis; text is drawn with its
/// baseline at y.
/// </summary>
internal class IRouter {
    internal readonly Image Image;

    internal IRouter(Image image) {
        Image = image;
    }

    /// <summary>
    /// A rectangle by its edges.
    /// </summary>
    internal void l(int left, int top, int right, int bottom, Canvas canvas) {
        using (GraphicsPath shape = new GraphicsPath()) {
            shape.AddRectangle(RectangleF.FromLTRB(left, top, right, bottom));
            Draw(shape, canvas);
        }
    }

    /// <summary>
    /// An arc of the oval in bounds; with center the shape is a pie, else the arc closed by its
    /// chord.
    /// </summary>
    internal void w(IRouteTarget bounds, int start, int sweep, bool center, Canvas canvas) {
        DrawArc(bounds, start, sweep, center, canvas);
    }

    internal void DrawArc(IRouteTarget bounds, int start, int sweep, bool center, Canvas canvas) {
        RectangleF area = bounds.ToRectangle();
        using (Graphics graphics = Open(canvas)) {
            if (canvas.Fills) {
                using (GraphicsPath shape = new GraphicsPath())
                using (Brush brush = canvas.CreateBrush()) {
                    if (center) {
                        shape.AddPie(area.X, area.Y, area.Width, area.Height, start, sweep);
                    } else {
                        shape.AddArc(area, start, sweep);
                        shape.CloseFigure();
                    }
                    graphics.FillPath(brush, shape);
                }
            }
            if (canvas.Strokes) {
                using (Pen pen = canvas.CreatePen()) {
                    if (center) {
                        graphics.DrawPie(pen, area.X, area.Y, area.Width, area.Height, start, sweep);
                    } else {
                        graphics.DrawArc(pen, area, start, sweep);
                    }
                }
            }
        }
    }

    internal void DrawPath(IReleasable path, Canvas canvas) {
        Draw(path.Shape, canvas);
    }

    /// <summary>
    /// A line is outlined whatever the style.
    /// </summary>
    internal void DrawLine(int x1, int y1, int x2, int y2, Canvas canvas) {
        using (Graphics graphics = Open(canvas))
        using (Pen pen = canvas.CreatePen()) {
            graphics.DrawLine(pen, x1, y1, x2, y2);
        }
    }

    /// <summary>
    /// A rectangle whose corners are quarter ovals of radii radiusX and radiusY; radii of zero
    /// give square corners.
    /// </summary>
    internal void DrawRoundRect(IRouteTarget bounds, float radiusX, float radiusY, Canvas canvas) {
        RectangleF area = bounds.ToRectangle();
        float width = System.Math.Min(radiusX * 2f, area.Width);
        float height = System.Math.Min(radiusY * 2f, area.Height);
        using (GraphicsPath shape = new GraphicsPath()) {
            if (width <= 0f || height <= 0f) {
                shape.AddRectangle(area);
            } else {
                shape.AddArc(area.Left, area.Top, width, height, 180f, 90f);
                shape.AddArc(area.Right - width, area.Top, width, height, 270f, 90f);
                shape.AddArc(area.Right - width, area.Bottom - height, width, height, 0f, 90f);
                shape.AddArc(area.Left, area.Bottom - height, width, height, 90f, 90f);
                shape.CloseFigure();
            }
            Draw(shape, canvas);
        }
    }

    /// <summary>
    /// The text with its baseline at y, starting, centred or ending at x as the Canvas' alignment
    /// says.
    /// </summary>
    internal void DrawText(TextValue text, int x, int y, Canvas canvas) {
        if ((object)text == null) {
            return;
        }
        using (Graphics graphics = Open(canvas))
        using (Font font = canvas.CreateFont())
        using (Brush brush = canvas.CreateBrush())
        using (StringFormat format = new StringFormat(StringFormat.GenericTypographic)) {
            format.Alignment = canvas.TextAlign.Value;
            FontFamily family = font.FontFamily;
            float ascent = font.Size * family.GetCellAscent(font.Style) / family.GetEmHeight(font.Style);
            graphics.DrawString((string)text, font, brush, new PointF(x, y - ascent), format);
        }
    }

    private Graphics Open(Canvas canvas) {
        Graphics graphics = Graphics.FromImage(Image);
        canvas.Prepare(graphics);
        return graphics;
    }

    private void Draw(GraphicsPath shape, Canvas canvas) {
        using (Graphics graphics = Open(canvas)) {
            if (canvas.Fills) {
                using (Brush brush = canvas.CreateBrush()) {
                    graphics.FillPath(brush, shape);
                }
            }
            if (canvas.Strokes) {
                using (Pen pen = canvas.CreatePen()) {
                    graphics.DrawPath(pen, shape);
                }
            }
        }
    }
}
