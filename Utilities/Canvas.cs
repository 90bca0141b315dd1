namespace Utilities;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

/// <summary>
/// How a drawing looks (the paint an IRouter draws with): colour, fill or stroke, stroke width,
/// text size and alignment, and flags (b; flag 1 smooths edges). Text is measured with the font
/// of the text size, in pixels.
/// </summary>
internal class Canvas {
    /// <summary>
    /// Whether shapes are filled, outlined, or both.
    /// </summary>
    internal sealed class Style {
        internal static readonly Style Fill = new Style("Fill");
        internal static readonly Style Stroke = new Style("Stroke");
        internal static readonly Style FillAndStroke = new Style("FillAndStroke");
        private readonly string name;

        private Style(string name) {
            this.name = name;
        }

        public override string ToString() {
            return name;
        }
    }

    /// <summary>
    /// Where text stands against the x it is drawn at.
    /// </summary>
    internal sealed class Align {
        internal static readonly Align Left = new Align(StringAlignment.Near);
        internal static readonly Align Center = new Align(StringAlignment.Center);
        internal static readonly Align Right = new Align(StringAlignment.Far);
        internal readonly StringAlignment Value;

        private Align(StringAlignment value) {
            Value = value;
        }
    }

    internal static readonly int SmoothFlag = 1;

    private Style style = Style.Fill;
    private Align align = Align.Left;
    private Color color = Color.Black;
    private float textSize = 12f;
    private float strokeWidth = 1f;
    private int flags;

    internal Color Color {
        get { return color; }
    }

    internal Align TextAlign {
        get { return align; }
    }

    /// <summary>
    /// Sets the flags (SmoothFlag smooths edges and text).
    /// </summary>
    internal void b(int flags) {
        this.flags = flags;
    }

    /// <summary>
    /// Sets the text alignment (a Canvas.Align).
    /// </summary>
    internal void p(object value) {
        if (value is Align) {
            align = (Align)value;
        }
    }

    /// <summary>
    /// Sets the colour: a Color, an ARGB number, or an HTML colour name or #rrggbb text.
    /// </summary>
    internal void SetColor(object value) {
        if (value is Color) {
            color = (Color)value;
        } else if (value is int) {
            color = Color.FromArgb((int)value);
        } else if (value is long) {
            color = Color.FromArgb(unchecked((int)(long)value));
        } else if (value != null) {
            color = ColorTranslator.FromHtml(value.ToString());
        }
    }

    internal void SetStyle(Style value) {
        style = value ?? Style.Fill;
    }

    internal Style GetStyle() {
        return style;
    }

    internal void SetTextSize(float size) {
        textSize = size;
    }

    internal float GetTextSize() {
        return textSize;
    }

    internal void SetStrokeWidth(float width) {
        strokeWidth = width;
    }

    /// <summary>
    /// The distance between two lines of text at the text size, in pixels.
    /// </summary>
    internal float? GetTextHeight() {
        using (Font font = CreateFont()) {
            return font.GetHeight(96f);
        }
    }

    /// <summary>
    /// The width of a text at the text size, in whole pixels.
    /// </summary>
    internal int MeasureText(string text) {
        if (string.IsNullOrEmpty(text)) {
            return 0;
        }
        using (Bitmap image = new Bitmap(1, 1))
        using (Graphics graphics = Graphics.FromImage(image))
        using (Font font = CreateFont()) {
            Prepare(graphics);
            return (int)Math.Ceiling(graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic).Width);
        }
    }

    internal bool Fills {
        get { return style != Style.Stroke; }
    }

    internal bool Strokes {
        get { return style != Style.Fill; }
    }

    internal Font CreateFont() {
        return new Font(FontFamily.GenericSansSerif, textSize > 0f ? textSize : 1f, FontStyle.Regular, GraphicsUnit.Pixel);
    }

    internal Pen CreatePen() {
        return new Pen(color, strokeWidth > 0f ? strokeWidth : 1f);
    }

    internal Brush CreateBrush() {
        return new SolidBrush(color);
    }

    /// <summary>
    /// Sets a graphics' smoothing from the flags.
    /// </summary>
    internal void Prepare(Graphics graphics) {
        bool smooth = (flags & SmoothFlag) != 0;
        graphics.SmoothingMode = smooth ? SmoothingMode.AntiAlias : SmoothingMode.None;
        graphics.TextRenderingHint = smooth ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixelGridFit;
    }
}
