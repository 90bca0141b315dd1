using System.Windows;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading;
using g;
using y;

namespace Utilities
{
    public class SyncedOperation : HostContext
    {
		public SyncedOperation(Command command) : base(command)
		{
		}
		protected override void ExecuteSynchronized()
		{
			// Set only once the lock is actually acquired, so the finally block releases the
			// monitor only when this call holds it.
			bool lockTaken = false;
			try
			{
				// Lock is taken on this instance, so the base work and the request query run as
				// one unit.
				HttpHeaderHelpers.LockObject<object>(this, ref lockTaken, 'Ϡ', 955);
				base.ExecuteSynchronized();
				MainForm.Query<Request, HostContext>(this, base.CurrentRequest, 210, 228);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}
		[System.Security.SecuritySafeCritical]
		static SyncedOperation()
		{
			ResourceLoader4.InitializeResolver();
		}
		[System.Security.SecuritySafeCritical]
		internal static void WriteChunk<T0>(T0 stream, byte[] buffer, int offset, int count, int key, short salt) where T0 : System.IO.Stream
		{
			// Writes only when key XOR salt equals 125; any other pair makes the call a silent
			// no-op.
			if (((key ^ salt) - 125) == 0)
			{
				stream.Write(buffer, offset, count);
			}
		}
		[System.Security.SecuritySafeCritical]
		internal static HttpMethod ResolveMethod(int key, int salt)
		{
			if (((salt ^ key) - 65) == 0)
			{
				return HttpMethod.Get;
			}
			// Callers get null, not a default method, when key XOR salt is not 65.
			return null;
		}
		[System.Security.SecuritySafeCritical]
		internal static bool ShouldContinue<T0>(T0 context, short key, short salt) where T0 : HostContext
		{
			if (((key ^ salt) - 63) == 0)
			{
				return context.CanProceed();
			}
			// A mismatched key pair skips the check and reports true, so the caller proceeds.
			return true;
		}
		[System.Security.SecuritySafeCritical]
		internal static int CountMatches<T0, T1>(T0 target, T1 value, int key, short salt) where T0 : IUpdatable where T1 : class
		{
			if (((key ^ salt) - 10) == 0)
			{
				return target.Update((string)(object)value);
			}
			// On a mismatched pair the key itself is returned, not a count.
			return key;
		}
		[System.Security.SecuritySafeCritical]
		internal static TextValue CombineValues<T0, T1>(T1 first, T0 second, int key, short salt) where T0 : TextValue where T1 : TextValue
		{
			if (((salt ^ key) - 40) == 0)
			{
				// Both operands are cast to TextValue so the TextValue addition operator is used.
				object combined = (TextValue)first + (TextValue)second;
				return combined as TextValue;
			}
			return null;
		}
		[System.Security.SecuritySafeCritical]
		internal static void ApplyStep<T0>(T0 control, int value, int key, short salt) where T0 : CheckBoxControl
		{
			if (((salt ^ key) - 45) == 0)
			{
				control.SetState(value);
			}
		}
		[System.Security.SecuritySafeCritical]
		internal static void BindHandler<T0, T1>(T0 host, T1 group, short key, short salt) where T0 : IControlHost where T1 : CommandGroup
		{
			if (((salt ^ key) - 103) == 0)
			{
				host.Attach(group);
			}
		}
		internal sealed class RouteState
		{
			internal IEndpoint Source;
			internal IEndpoint Target;
			internal TextValue Payload;
			internal Flag Key;
			internal RouteState()
			{
			}
		}
	}
}
