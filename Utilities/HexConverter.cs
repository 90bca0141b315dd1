using System.Security;

namespace Utilities
{
    /// <summary>
    /// Proxy helpers: each stands for one member call on its first argument; the two trailing
    /// numbers are keys. Only <see cref="FetchEntry{T0}"/> reads them: its call sites use two key
    /// values for two operations.
    /// </summary>
    internal static partial class HexConverter
    {
        [SecuritySafeCritical]
        internal static object AcquireValue<T0>(T0 context, int key1, int key2) where T0 : y.Context
        {
            return context.GetView();
        }

        [SecuritySafeCritical]
        internal static int CountRecords<T0, T1>(T1 text, T0 part, int key1, int key2) where T0 : class where T1 : TextValue
        {
            return text.IndexOfText((string)(object)part);
        }

        [SecuritySafeCritical]
        internal static void DispatchEntries<T0, T1>(T1 command, T0 action, int key1, int key2) where T0 : TextValue where T1 : y.Command
        {
            command.Action = action;
        }

        /// <summary>
        /// Keys XOR 117 trim the text (the result is then tested for emptiness); keys XOR 118
        /// lower-case it (a file extension, before the type lookup).
        /// </summary>
        [SecuritySafeCritical]
        internal static TextValue FetchEntry<T0>(T0 text, int key1, int key2) where T0 : TextValue
        {
            switch (key1 ^ key2)
            {
                case 117:
                    return text.TrimText();
                case 118:
                    return (TextValue)((string)text).ToLower();
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static void ForwardRecords<T0, T1>(T0 host, T1 command, int requestCode, int key1, int key2) where T0 : g.HostContext where T1 : y.Command
        {
            host.q(command, requestCode);
        }

        [SecuritySafeCritical]
        internal static ReaderLock Resolve<T0, T1, T2>(T0 provider, T1 level, T2 tag, int key1, int key2) where T0 : CacheProvider where T1 : class where T2 : class
        {
            return provider.CreateLock((string)(object)level, (string)(object)tag);
        }

        [SecuritySafeCritical]
        internal static void WriteBlock<T0>(T0 sink, byte[] buffer, int offset, int count, int key1, int key2) where T0 : DataSink
        {
            sink.b(buffer, offset, count);
        }
    }
}
