using System;
using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument (or one static
    /// call); the two trailing numbers are keys. Only <see cref="ExtractValue{T0}"/> reads them:
    /// its call sites use two key values.
    /// </summary>
    internal static partial class StringDecryptor
    {
        [SecuritySafeCritical]
        internal static int ComputeIndex<T0>(T0 text, int key1, int key2) where T0 : TextValue
        {
            return int.Parse((string)text);
        }

        [SecuritySafeCritical]
        internal static int ComputeOffset(int first, int second, int key1, int key2)
        {
            return Math.Min(first, second);
        }

        /// <summary>
        /// Both key values read the context's resources: keys XOR 25 on a context, keys XOR 26
        /// on a screen calling it on itself (the screen's own override of the same member).
        /// </summary>
        [SecuritySafeCritical]
        internal static y.CommandTarget ExtractValue<T0>(T0 context, int key1, int key2) where T0 : y.Context
        {
            switch (key1 ^ key2)
            {
                case 25:
                case 26:
                    return context.t();
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static TextValue FindNode<T0>(T0 command, int key1, int key2) where T0 : y.Command
        {
            return command.Action;
        }

        /// <summary>
        /// Counts one more pass of a threaded download; any other stage ends its status worker
        /// (TrackPhase).
        /// </summary>
        internal static void Reset(Downloader download)
        {
            download.TrackPhase();
        }

        /// <summary>Closes every segment of the download; stop also marks it stopped.</summary>
        internal static void ApplyFlag(Downloader download, bool stop)
        {
            download.ApplyFlag((Flag)stop);
        }

        /// <summary>
        /// Measures the download's size on the server (through the engine's context, which the
        /// task carries) and keeps it as the total; an unknown size gets its footer text.
        /// </summary>
        internal static void ConfigureNode(y.Context context, Downloader download)
        {
            download.SetTotalLength(download.ComputeElapsedTicks());
            download.InitProvider();
        }

        /// <summary>
        /// One status pass of a threaded download: its running segments are closed; true when
        /// one was stopped and the stop is reported (ApplyEntries).
        /// </summary>
        internal static Flag CreateToken(Downloader download)
        {
            return download.ApplyEntries();
        }

        [SecuritySafeCritical]
        internal static int MeasureLength<T0>(T0 label, int key1, int key2) where T0 : g.CommandOwner
        {
            return label.PreferredWidth;
        }
    }
}
