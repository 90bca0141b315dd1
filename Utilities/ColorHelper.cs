namespace Utilities
{
    /// <summary>Colours for a Painter's canvas.</summary>
    internal static class ColorHelper
    {
        /// <summary>The colour of plain text, as an ARGB value.</summary>
        internal static int GetDefault()
        {
            return global::y.ll.w();
        }

        /// <summary>The colour an ARGB value stands for.</summary>
        internal static System.Drawing.Color Resolve(int argb)
        {
            return System.Drawing.Color.FromArgb(argb);
        }
    }
}
