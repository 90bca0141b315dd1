namespace Utilities
{
    /// <summary>Whether the drawing code writes its log lines: the program's log switch.</summary>
    internal static class Diagnostics
    {
        internal static Flag LogEnabled
        {
            get { return Logger.LoggingEnabled; }
        }
    }
}
