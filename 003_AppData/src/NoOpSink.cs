using System.Security.Cryptography;

namespace App.Data
{
	public class NoOpSink
	{
		/// <summary>
		/// The argument is ignored, so calling Accept has no effect.
		/// </summary>
		public void Accept(int value)
		{
		}
	}
}
