namespace Utilities
{
    /// <summary>
    /// The orientation codes FormBuilder.ReadFlags gives for the screen's shape: b() portrait
    /// (narrower than high), e() landscape, j() square.
    /// </summary>
    internal static class Clock2
    {
        internal static int b()
        {
            return global::y.AppResources.Config.Orientation.Portrait;
        }

        internal static int e()
        {
            return global::y.AppResources.Config.Orientation.Landscape;
        }

        internal static int j()
        {
            return 3;
        }
    }
}
