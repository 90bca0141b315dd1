/*
 * Wraps one Canvas and an IRouter owner so callers can issue draw calls by position and size. Most
 * draw methods first set the Surface's fill or stroke style, turn left/top/width/height into edge
 * coordinates, and hand the shape together with Surface to Owner through helper calls. Surface is
 * created once per instance and keeps the style from the last call; DrawCurve is the only method
 * that restores the previous style. Failures inside the try blocks are swallowed, and they are
 * logged only when Diagnostics.LogEnabled is true.
 */
namespace Utilities;

using System;
using global::g;
using global::y;

internal sealed class CanvasDrawer {
    /// <summary>
    /// These code values are readonly. The static int fields after them are shared by every
    /// instance and can be changed from any code that can reach them.
    /// </summary>
    internal static readonly int StartCode = 32;
    internal static readonly int OffCode = 48;
    internal static readonly int PauseCode = 72;
    internal static readonly int StopCode = 96;
    internal static readonly int ErrorCode = 128;
    internal static int Index = 0;
    internal static int Counter = 0;
    internal static int Offset = 0;
    internal static int Phase = 0;
    internal static int Retries = 0;
    internal static int Total = 0;
    internal IRouter Owner;
    internal Canvas Surface = new Canvas();

    /// <summary>
    /// Owner receives every shape drawn later, and size is applied to the new Surface before any
    /// drawing happens.
    /// </summary>
    internal CanvasDrawer(IRouter owner, int size) {
        Owner = owner;
        ResponseHelper.ScaleEmitter(Surface, size, 'ʉ', 'ʓ');
    }

    internal void SetWidth(int width) {
        NetworkHelpers2.NotifyObserver(Surface, width, 535, 'ɬ');
    }

    /// <summary>
    /// The right and bottom edges are left+width and top+height, so DrawRect(10, 20, 30, 40) covers
    /// 10,20 to 40,60. The style is set outside the try, so a failure there is not caught.
    /// </summary>
    internal void DrawRect(int left, int top, int width, int height) {
        BrowserHelpers.Apply(Surface, Canvas.Style.Fill, 'Ĕ', 354);
        try {
            FlowHelper.Forward(Owner, left, top, left + width, top + height, Surface, 765, 650);
        } catch (Exception z) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(z);
        }
    }

    /// <summary>
    /// Only code 255 does anything. Any other code returns without touching Surface.
    /// </summary>
    internal void Release(int code) {
        if (code == 255) {
            try {
                NetworkHelpers2.NotifyObserver(Surface, NotificationIds.Default, 82, ')');
            } catch (Exception c) {
                // The logging flag is checked through a helper here, not with the plain cast used
                // by the other methods.
                if (TextLoader.CheckFlag(Diagnostics.LogEnabled, 'Ś', 'Ŷ')) ErrorLogger.Log(c);
            }
        }
    }

    /// <summary>
    /// Sets left alignment and then fill style on Surface before handing the text and its position
    /// to Owner.
    /// </summary>
    internal void DrawNode(TextValue text, int left, int top, int height) {
        try {
            ControlHost.PushItem<object, Canvas>(Surface, Canvas.Align.Left, 650, 'ˢ');
            BrowserHelpers.Apply(Surface, Canvas.Style.Fill, 'ʪ', 732);
            SessionHandler.EmitEvent(Owner, text, left, top, Surface, 980, 938);
        } catch (Exception z) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(z);
        }
    }

    /// <summary>
    /// Builds a fresh bounds object from the edge coordinates, then routes it to Owner together
    /// with the start and sweep values and false.
    /// </summary>
    internal void FillImage(int left, int top, int width, int height, int start, int sweep) {
        try {
            BrowserHelpers.Apply(Surface, Canvas.Style.Fill, 'R', 36);
            IRouteTarget bounds = new();
            ControlHost.ExecuteWithArgs(bounds, left, top, left + width, top + height, 599, 'ȓ');
            FlowHelper.Route(Owner, bounds, start, sweep, false, Surface, 561, 'ɩ');
        } catch (Exception ab) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(ab);
        }
    }

    /// <summary>
    /// Builds a three-point path by moving to the first point and adding the second and third, then
    /// renders it through Owner. No style is set here, so Surface keeps the style left by the
    /// previous call.
    /// </summary>
    internal void DrawPath(int x1, int y1, int x2, int y2, int x3, int y3) {
        try {
            IReleasable path = new();
            Delayer.MoveTo(path, x1, y1, 'ŕ', 365);
            FlowHelpers.ApplyPair(path, x2, y2, 'ʳ', '˽');
            FlowHelpers.ApplyPair(path, x3, y3, 'Τ', 'Ϫ');
            Writer.Render(Owner, path, Surface, 1002, 'ϛ');
        } catch (Exception c) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(c);
        }
    }

    /// <summary>
    /// There is no try block here, unlike most methods, so exceptions from the helper reach the
    /// caller.
    /// </summary>
    internal void DrawFrame(int x1, int y1, int x2, int y2) {
        Delayer.DrawLine(Owner, x1, y1, x2, y2, Surface, '͛', 774);
    }

    /// <summary>
    /// Sets Surface's text size from a measurement of the painter's Canvas, using the same helper
    /// that MeasureWidth applies to Surface.
    /// </summary>
    internal void ApplyPainter(Painter painter) {
        Surface.SetTextSize(StreamHelperAttribute.MeasureRatio(painter.Canvas, 235, 202));
    }

    internal void SetOpacity(float value) {
        ResponseHelper.ScaleEmitter(Surface, value, 'Ĕ', 'Ď');
    }

    internal float MeasureWidth() {
        return StreamHelperAttribute.MeasureRatio(Surface, 114, 83);
    }

    internal void FillSpan(int value) {
        ResponseHelper.ScaleEmitter(Surface, value, 'Ϭ', '϶');
    }

    /// <summary>
    /// Saves Surface's current style before switching to stroke and puts it back after the arc is
    /// drawn. The restore sits inside the try, so it runs only when every earlier step completes.
    /// </summary>
    internal void DrawCurve(int left, int top, int width, int height, int start, int sweep, IReadable stroke) {
        try {
            IRouteTarget bounds = new();
            ControlHost.ExecuteWithArgs(bounds, left, top, left + width, top + height, 109, ')');
            object saved = DesignSurface.EntryComparer.GetItemValue(Surface, 872, '̓');
            BrowserHelpers.Apply(Surface, Canvas.Style.Stroke, '̴', 834);
            // When stroke is null the value 2f is used. Otherwise the float read from stroke is
            // passed instead.
            if (stroke != null) {
                NetworkAdapterInfo.ForwardValue(Surface, (float)ValueHelpers.ReadFloat(stroke, 532, 'Ȇ'), 242, 235);
            } else {
                NetworkAdapterInfo.ForwardValue(Surface, 2f, 507, 482);
            }
            Owner.DrawArc(bounds, start, sweep, false, Surface);
            // If the saved value is not a Canvas.Style, the as cast yields null and null is
            // passed.
            Surface.SetStyle(saved as Canvas.Style);
        } catch (Exception ae) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(ae);
        }
    }

    internal void DrawText(int left, int top, int width, int height) {
        try {
            BrowserHelpers.Apply(Surface, Canvas.Style.Stroke, 'ˤ', 658);
            FlowHelper.Forward(Owner, left, top, left + width, top + height, Surface, 616, 543);
        } catch (Exception z) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(z);
        }
    }

    /// <summary>
    /// Takes right and bottom directly, unlike the other shape methods, which take width and
    /// height.
    /// </summary>
    internal void DrawImage(int left, int top, int right, int bottom) {
        try {
            BrowserHelpers.Apply(Surface, Canvas.Style.Stroke, '\u00A0', 214);
            IRouteTarget bounds = new();
            ControlHost.ExecuteWithArgs(bounds, left, top, right, bottom, 331, 'ď');
            // Passes 1f, 1f as the two radius arguments. DrawScaled and DrawGlyph call the same
            // helper with caller-supplied values.
            PlaybackControl.ApplyLayout(Owner, bounds, 1f, 1f, Surface, 620, 'ɹ');
        } catch (Exception z) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(z);
        }
    }

    internal void DrawOutline(int left, int top, int width, int height) {
        try {
            BrowserHelpers.Apply(Surface, Canvas.Style.Stroke, 'M', 59);
            IRouteTarget bounds = new();
            ControlHost.ExecuteWithArgs(bounds, left, top, left + width, top + height, 136, 'Ì');
            PlaybackControl.ApplyLayout(Owner, bounds, 1f, 1f, Surface, 637, 'ɨ');
        } catch (Exception z) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(z);
        }
    }

    internal void DrawScaled(int left, int top, int width, int height, float radiusX, float radiusY) {
        try {
            BrowserHelpers.Apply(Surface, Canvas.Style.Stroke, '̚', 876);
            IRouteTarget bounds = new();
            ControlHost.ExecuteWithArgs(bounds, left, top, left + width, top + height, 430, 'Ǫ');
            PlaybackControl.ApplyLayout(Owner, bounds, radiusX, radiusY, Surface, 161, '´');
        } catch (Exception ab) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(ab);
        }
    }

    /// <summary>
    /// Builds a four-point path and passes it to HttpHeaderHelpers.Release before drawing. The
    /// style setup and the path building sit outside the try, so only Owner.DrawPath is guarded.
    /// </summary>
    internal void DrawArc(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, float radiusX, float radiusY) {
        BrowserHelpers.Apply(Surface, Canvas.Style.Fill, '\u001F', 105);
        IReleasable path = new();
        Delayer.MoveTo(path, x1, y1, 'û', 195);
        FlowHelpers.ApplyPair(path, x2, y2, 'ʦ', '˨');
        FlowHelpers.ApplyPair(path, x3, y3, 'Έ', 'φ');
        FlowHelpers.ApplyPair(path, x4, y4, 'Ǡ', 'Ʈ');
        HttpHeaderHelpers.Release(path, 976, 1007);
        try {
            Owner.DrawPath(path, Surface);
        } catch (Exception af) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(af);
        }
    }

    internal void DrawGlyph(int left, int top, int width, int height, float radiusX, float radiusY) {
        BrowserHelpers.Apply(Surface, Canvas.Style.Fill, 'Ǳ', 391);
        try {
            IRouteTarget bounds = new();
            ControlHost.ExecuteWithArgs(bounds, left, top, left + width, top + height, 319, 'Ż');
            PlaybackControl.ApplyLayout(Owner, bounds, radiusX, radiusY, Surface, 249, 'ì');
        } catch (Exception ab) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(ab);
        }
    }

    /// <summary>
    /// Works the same way as DrawGlyph, except that both radius arguments are fixed at 2f.
    /// </summary>
    internal void DrawSprite(int left, int top, int width, int height) {
        BrowserHelpers.Apply(Surface, Canvas.Style.Fill, 'Ɣ', 482);
        try {
            IRouteTarget bounds = new();
            ControlHost.ExecuteWithArgs(bounds, left, top, left + width, top + height, 479, 'ƛ');
            PlaybackControl.ApplyLayout(Owner, bounds, 2f, 2f, Surface, 286, 'ċ');
        } catch (Exception z) {
            if ((bool)Diagnostics.LogEnabled) ErrorLogger.Log(z);
        }
    }

    /// <summary>
    /// Returns value unchanged. The result of the helper call on context is discarded.
    /// </summary>
    internal static int Validate(HostContext context, int value) {
        StringDecryptor.ExtractValue<Context>(context, 'ɍ', 'ɔ');
        return value;
    }
}
