namespace Utilities
{
    /// <summary>Turns a colour value (ARGB) into the colour object a canvas takes.</summary>
    internal static class Result
    {
        internal static object u(int argb)
        {
            return System.Drawing.Color.FromArgb(argb);
        }
    }
}
