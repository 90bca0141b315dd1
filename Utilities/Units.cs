namespace Utilities
{
    /// <summary>Turns a measured length into whole pixels.</summary>
    internal static class Units
    {
        /// <summary>Rounds up, so a text height of 14.2 takes 15 pixels.</summary>
        internal static float Convert(float value)
        {
            return (float)System.Math.Ceiling(value);
        }
    }
}
