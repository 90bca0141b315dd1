using System;
using System.Security;
using System.Threading;
using System.Runtime.CompilerServices;

namespace App.Data
{
	public class ThreadEntry
	{
		public ThreadStart Starter;
		public Action Callback;
		
		/// <summary>
		/// Leaves Starter null; a WorkerThread built from it throws ArgumentNullException.
		/// </summary>
		public ThreadEntry()
		{
		}
		
		public ThreadEntry(Action action)
		{
			this.Starter = new ThreadStart(action.Invoke);
			Callback = action;
		}
		
		/// <summary>
		/// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
		/// the two numbers that select the entry (shift XOR code), so one entry gives one token.
		/// </summary>
		internal static string ResolveLookupString(char seed, int shift, int code, System.Reflection.Assembly assembly)
		{
			return "_" + (shift ^ code);
		}

		[SecuritySafeCritical]
		internal static object CloneValue<T0>(T0 value, short key, char seed) where T0 : class
		{
			// String.Clone returns the same instance, not a copy.
			object copy = ((string)(object)value).Clone();
			return copy;
		}
	}
}
