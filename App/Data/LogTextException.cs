/*
 * Exception built from a StringValue, which becomes the message by string conversion and is also
 * kept privately.
 */
#region dotnet using

using System;

#endregion

namespace App.Data
{
	public class LogTextException : Exception
	{
		#region dotnet interface

		public LogTextException(StringValue text) : base((string)text)
		{
			this.text = text;
		}

		public LogTextException()
		{
		}

		#endregion

		StringValue text;
	};
}
