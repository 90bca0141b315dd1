namespace Utilities;

using System.Windows.Forms;

/// <summary>
/// The display: s() its width, p() its height in pixels, b() its rotation (0 to 3, a quarter
/// turn each).
/// </summary>
internal class SizeProvider {
    private readonly Screen screen;

    internal SizeProvider(Screen screen) {
        this.screen = screen;
    }

    internal int s() {
        return screen.Bounds.Width;
    }

    internal int p() {
        return screen.Bounds.Height;
    }

    internal int b() {
        return (int)SystemInformation.ScreenOrientation;
    }
}
