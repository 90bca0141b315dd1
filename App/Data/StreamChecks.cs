/*
 * Exposes a stream's CanSeek through a static helper that ignores both integer key arguments.
 */
namespace App.Data
{
	public class StreamChecks
	{
		public StreamChecks()
		{
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsStreamSeekable<T0>(T0 stream, int key1, int key2) where T0 : System.IO.Stream
		{
			return stream.CanSeek;
		}
	}
}
