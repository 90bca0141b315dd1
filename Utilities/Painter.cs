/*
 * Creates a Canvas wrapper set up for a chosen mode and answers measurements from it. Create picks
 * the color source by comparing mode with the static mode fields and then sets the text size.
 * ResolveIndex and GetValue later read from that same Canvas.
 */
namespace Utilities;

using System;
using global::y;

internal sealed class Painter {
    internal static int ModeFirst = 1;
    internal static int ModeSecond = 2;
    internal static int ModeThird = 3;
    internal static int DefaultMode = 1;
    internal Canvas Canvas = new();

    /// <summary>
    /// Mode 1 uses the resolved default color, and mode 2 sends a resolved object into the Canvas.
    /// Any other value, including 3, takes the checksum-based color. The mode fields are mutable
    /// statics, so the comparison uses their current values.
    /// </summary>
    internal static Painter Create(int flags, int mode, int size) {
        Painter f = new();
        if (mode == ModeFirst) {
            f.Canvas.SetColor(ColorHelper.Resolve(ColorHelper.GetDefault()));
        } else if (mode == ModeSecond) {
            ResponseHelper.SendObject<object, Canvas>(f.Canvas, ControlHost.ResolveObject(FlowHelper.ReadCount('ʪ', 765), 'x', 97), 752, 'ʄ');
        } else {
            f.Canvas.SetColor(ControlHost.ResolveObject(HttpHelpers.ComputeChecksum(363, 'ď'), 'ɠ', 633));
        }
        f.Canvas.SetTextSize((float)size);
        return f;
    }

    internal int ResolveIndex(TextValue text) {
        return Canvas.MeasureText(DesignSurface.EntryComparer.ToStringKey(text, 1011, 929));
    }

    /// <summary>
    /// Converts the fetched attribute's Value through Units.Convert and casts the result to int.
    /// </summary>
    internal int GetValue() {
        return (int)Units.Convert(StreamHelperAttribute.FetchAttribute(Canvas, 'ʽ', 669).Value);
    }
}
