using System.IO;

namespace App.Data
{
	public partial class SocketStreamAdapter
	{
		// The wrapped stream, the file stream released with it, the read mode and whether read
		// errors are swallowed.
		private Stream ck;
		private ReadFileStream cl;
		private int i;
		private bool l;
	}
}
