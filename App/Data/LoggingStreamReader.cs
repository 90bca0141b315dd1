/*
 * Extends StreamReader with a token read and a close routine. The close routine shuts the adapter
 * stream and then the reader itself, and it logs each failure instead of throwing.
 */
using System;
using System.IO;
using System.Threading;

namespace App.Data
{
    public partial class LoggingStreamReader : StreamReader
    {
        public StringValue ReadToken()
        {
            return (StringValue)StreamBuffer.ReadLine<TextReader>(this, 213, '\u00A8');
        }

        public void SafeClose()
        {
            // The adapter is closed only when present; if closing it fails, the failure is logged
            // and the reader below is still disposed.
            if (adapter != null)
            {
                try
                {
                    MissingFileException.CloseStreamSafely<Stream>(adapter, '\u0100', '\u0147');
                }
                catch (Exception ex)
                {
                    Placeholder.Detach(logContext.Category, (StringValue)TextHelpers.Concatenate<object, object>(ThreadEntry.ResolveLookupString('\u00F2', 3, 647841429, null), ex, 383, 310));
                }
            }
            try
            {
                // Disposal has its own try block, so a failure here is logged as well rather than
                // escaping SafeClose.
                base.Dispose();
            }
            catch (Exception ex)
            {
                Placeholder.Detach(logContext.Category, (StringValue)string.Concat((object)StringDecoder2.DecodeString(null, 1755896039, 3), (object)ex));
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SignalAll<T0>(T0 target, int keyA, int keyB)
        {
            Monitor.PulseAll(target);
        }
    }
}
