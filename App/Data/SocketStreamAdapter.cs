/*
 * Wraps another Stream and forwards reading, writing, seeking, length, flushing and timeout
 * queries to it through static helper calls. The constructors store the given stream in ck, while
 * the parameterless one leaves it unassigned. Read either delegates straight to ck or goes through
 * ReadDirect, which turns timed-out socket errors into StreamException. ReleaseHandles calls
 * Release on cl and then closes ck while holding a Monitor lock on typeof(Stream), an object
 * shared by every instance.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
namespace App.Data
{
	public partial class SocketStreamAdapter : Stream
	{
		public override int Read(byte[] buffer, int offset, int count)
		{
			// When i is nonzero, the read skips ReadDirect's exception translation entirely.
			if (i != 0)
			{
				return ck.Read(buffer, offset, count);
			}
			return this.ReadDirect(buffer, offset, count);
		}

		private int ReadDirect(byte[] buffer, int offset, int count)
		{
			// Starts at -1 so that when an exception is swallowed below, the caller gets -1 rather
			// than a byte count.
			int read = -1;
			try
			{
				read = StreamReadException.ReadBytes<Stream>(ck, buffer, offset, count, 'Ī', 322);
			}
			catch (SocketException socketException)
			{
				// Only a TimedOut socket error becomes a StreamException. Any other socket error
				// is rethrown by the bare throw with its stack trace intact.
				if (CacheAccessor.GetSocketErrorCode<SocketException>(socketException, 666, 684) == SocketError.TimedOut)
				{
					throw new StreamException(StreamWrapper.GetExceptionMessage<Exception>(socketException, 'ĥ', 313), socketException);
				}
				throw;
			}
			catch (Exception exception)
			{
				// Handles a timeout wrapped one level deep. The cast below relies on the type
				// check having proven that the inner exception is a SocketException.
				if (WrappedException.GetInner<Exception>(exception, 'ţ', 'Ľ') != null
					&& TypeChecker.AreTypesEqual<Type, Type>(Evaluator.Reading.GetExceptionType<Exception>(WrappedException.GetInner<Exception>(exception, 'Ǆ', 'ƚ'), 138, '¤'), typeof(SocketException), 'ė', 328)
					&& ((SocketException)exception.InnerException).SocketErrorCode == SocketError.TimedOut)
				{
					throw new StreamException(exception.Message, exception);
				}
				// Other exceptions are rethrown only when l is false; otherwise they are dropped
				// and ReadDirect returns -1.
				if (!l)
				{
					throw;
				}
			}
			return read;
		}

		/// <summary>
		/// Contains no await, so the helper runs synchronously and the method returns an already
		/// completed task with its result.
		/// </summary>
		public async Task<int> ReadBytesAsync(byte[] buffer, int offset, int count)
		{
			return StreamReadException.ReadBytes<Stream>(ck, buffer, offset, count, 'ř', 305);
		}

		public SocketStreamAdapter(ReadFileStream stream)
		{
			ck = stream;
		}

		public SocketStreamAdapter(Stream stream)
		{
			ck = stream;
		}

		public SocketStreamAdapter()
		{
		}

		public override bool CanRead
		{
			get
			{
				return NamedWrapper.IsReadable<Stream>(ck, 471, 'Ʃ');
			}
		}
		public override bool CanSeek
		{
			get
			{
				return StreamChecks.IsStreamSeekable<Stream>(ck, 'ˋ', 694);
			}
		}
		public override bool CanWrite
		{
			get
			{
				return PlatformHelper.IsWritable<Stream>(ck, 84, '\u0012');
			}
		}
		public override bool CanTimeout
		{
			get
			{
				return CheckTimeout<Stream>(ck, 'ǖ', 'ƀ');
			}
		}
		public override int ReadTimeout
		{
			get
			{
				return FileSource.GetReadTimeout<Stream>(ck, 98, 91);
			}
			set
			{
				// Any exception from the helper is swallowed, so a failed assignment gives the
				// caller no signal.
				try
				{
					ConnectionSettings.SetReadTimeout<Stream>(ck, value, 382, 'Ą');
				}
				catch (Exception)
				{
				}
			}
		}
		public override int WriteTimeout
		{
			get
			{
				return LookupKeyException.GetWriteTimeout<Stream>(ck, 'B', 89);
			}
			set
			{
				// A failed write-timeout assignment is ignored in the same way as the read
				// timeout.
				try
				{
					LookupCache.SetWriteTimeout<Stream>(ck, value, 'Ĩ', 298);
				}
				catch (Exception)
				{
				}
			}
		}
		public override long Length
		{
			get
			{
				return Utilities2.Digests.GetStreamLength<Stream>(ck, 336, 367);
			}
		}
		public override long Position
		{
			get
			{
				return CompareException.GetPosition<Stream>(ck, '\t', 2);
			}
			set
			{
				StreamBuffer.SeekStream<Stream>(ck, value, 739, '˽');
			}
		}

		public int GetState()
		{
			// Maps the readable check to 1 or 0.
			if (NamedWrapper.IsReadable<Stream>(ck, 310, 'ň'))
			{
				return 1;
			}
			return 0;
		}

		public int ReadChunk(byte[] buffer, int offset, int count)
		{
			// Passes this adapter rather than ck to the helper.
			return StreamReadException.ReadBytes<Stream>(this, buffer, offset, count, 'Ö', 190);
		}

		public int ReadOnce(byte[] buffer)
		{
			int read = StreamReadException.ReadBytes<Stream>(this, buffer, 0, buffer.Length, '\u0008', 96);
			// A zero result becomes -1, and so does a negative one. For example, 0 bytes gives -1
			// while 5 bytes gives 5.
			if (read > 0)
			{
				return read;
			}
			return -1;
		}

		public void Shutdown()
		{
			ReleaseHandles();
		}

		internal void ReleaseHandles()
		{
			if (cl != null)
			{
				// Release failures are ignored so that the close of ck below still runs.
				try
				{
					cl.Release();
				}
				catch (Exception)
				{
				}
			}
			Type lockType = typeof(Stream);
			bool lockTaken = false;
			try
			{
				RegexMatcher.EnterLock<object>(lockType, ref lockTaken, 'ĺ', 'Ĺ');
				try
				{
					if (ck != null)
					{
						FileHasher.CloseStream<Stream>(ck, 453, 'ǘ');
					}
				}
				catch (Exception exception)
				{
					// Close failures go to ObserveException instead of propagating, so Shutdown
					// does not throw for them.
					ObjectExtensions.ObserveException(exception);
				}
			}
			finally
			{
				// Exits only if the lock was taken, so a failure inside EnterLock never leads to
				// Monitor.Exit without ownership.
				if (lockTaken)
				{
					Monitor.Exit(lockType);
				}
			}
		}

		public void SeekToPosition(long position)
		{
			// Seeks from SeekOrigin.Begin, so position is treated as absolute.
			SetKeyException.SeekStream<Stream>(ck, position, SeekOrigin.Begin, 'σ', 'Ϧ');
		}

		public long GetLength()
		{
			return Utilities2.Digests.GetStreamLength<Stream>(ck, 293, 282);
		}

		public override void Flush()
		{
			CacheAccessor.FlushStream<Stream>(ck, 938, 'Ό');
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return SetKeyException.SeekStream<Stream>(ck, offset, origin, 'ˀ', '˥');
		}

		public override void SetLength(long value)
		{
			MemoryBuffer.SetStreamLength<Stream>(ck, value, 321, 'ŉ');
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			ReadFileStream.WriteBlock<Stream>(ck, buffer, offset, count, 395, 509);
		}

		[SecuritySafeCritical]
		internal static bool CheckTimeout<T0>(T0 stream, char key, char salt) where T0 : Stream
		{
			// Returns false unless the two character arguments pass the XOR comparison; otherwise
			// it forwards the stream's own CanTimeout.
			if ((key ^ salt) - 86 != 0)
			{
				return false;
			}
			return stream.CanTimeout;
		}

		internal sealed class Placeholder
		{
			internal Placeholder()
			{
			}
		}
	}
}
