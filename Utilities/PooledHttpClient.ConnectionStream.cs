using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;

namespace Utilities
{
    internal sealed partial class PooledHttpClient
    {
        /// <summary>
        /// The stream of the open connection, made on first use by StreamingContent.GetStream and
        /// cleared by CloseConnection.
        /// </summary>
        private ConnectionStream requestStream;

        /// <summary>
        /// The bytes of one connection: TLS over the socket for an https address, the socket
        /// itself otherwise. Reads wait at most the client's timeoutMs.
        /// </summary>
        internal sealed class ConnectionStream : Stream
        {
            internal sealed class BufferDefaults
            {
            }

            internal sealed class TimeoutDefaults
            {
            }

            private readonly Stream inner;

            internal ConnectionStream(PooledHttpClient owner)
            {
                NetworkStream network = new NetworkStream(owner.connectionState.Connection, false);
                if (owner.timeoutMs > 0)
                {
                    network.ReadTimeout = owner.timeoutMs;
                }
                if (string.Equals(owner.connectionState.Address.Scheme, Uri.UriSchemeHttps))
                {
                    SslStream secure = new SslStream(network, false);
                    secure.AuthenticateAsClient(owner.connectionState.Address.Host);
                    inner = secure;
                }
                else
                {
                    inner = network;
                }
            }

            public override bool CanRead => true;

            public override bool CanSeek => false;

            public override bool CanWrite => true;

            public override long Length => throw new NotSupportedException();

            public override long Position
            {
                get => throw new NotSupportedException();
                set => throw new NotSupportedException();
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return inner.Read(buffer, offset, count);
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                inner.Write(buffer, offset, count);
            }

            public override void Flush()
            {
                inner.Flush();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    inner.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
