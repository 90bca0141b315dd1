using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using g;
using y;
using Binding = g.Binding;

namespace Utilities
{
	internal sealed class FlowHelpers : NetworkHelpers2
	{
		internal FlowHelpers()
		{
		}

		[SecuritySafeCritical]
		static FlowHelpers()
		{
			ResourceLoader4.InitializeResolver();
		}

		[SecuritySafeCritical]
		internal static string GetStatusInformation(ref X509ChainStatus status, char key, int seed)
		{
			if ((key ^ seed) != 39)
			{
				return null;
			}
			return status.StatusInformation;
		}

		[SecuritySafeCritical]
		internal static bool CheckFlag<T0>(T0 source, char key, int seed) where T0 : yi
		{
			if ((key ^ seed) != 23)
			{
				return false;
			}
			return ((yi)source).NextMatch();
		}

		[SecuritySafeCritical]
		internal static ColumnValue ResolveValue<T0>(T0 command, char key, char seed) where T0 : Command
		{
			if ((key ^ seed) != 112)
			{
				return null;
			}
			return (ColumnValue)(object)command.s();
		}

		[SecuritySafeCritical]
		internal static Delegate RemoveHandler<T0, T1>(T1 source, T0 value, short key, int seed) where T0 : Delegate where T1 : Delegate
		{
			if ((seed ^ key) != 93)
			{
				return null;
			}
			return Delegate.Remove(source, value);
		}

		[SecuritySafeCritical]
		internal static object LookupByName<T0, T1>(T1 builder, T0 name, int key, int seed) where T0 : class where T1 : Builder
		{
			if ((key ^ seed) != 68)
			{
				return null;
			}
			return builder.t((string)(object)name);
		}

		[SecuritySafeCritical]
		internal static void InvokeUpdate<T0, T1, T2, T3, T4>(T1 target, T3 name, T0 type, T4 text, T2 value, int flags, short key, short seed) where T0 : Type where T1 : IUpdatable where T3 : class where T4 : class
		{
			if ((key ^ seed) != 113)
			{
				return;
			}
			target.ux((string)(object)name, type, (string)(object)text, value, flags);
		}

		[SecuritySafeCritical]
		internal static void ProcessEntry<T0, T1, T2, T3>(T0 sink, T3 item, T2 first, T1 second, short key, int seed) where T0 : IMessageSink2 where T1 : class where T2 : class where T3 : TextValue
		{
			if ((key ^ seed) != 60)
			{
				return;
			}
			((IMessageSink2)sink).qf(item, (string)(object)first, (string)(object)second);
		}

		[SecuritySafeCritical]
		internal static bool CheckTypeCompatibility<T0, T1>(T0 binding, T1 type, char key, char seed) where T0 : TypeBinding where T1 : Type
		{
			if ((key ^ seed) != 71)
			{
				return false;
			}
			return binding.e(type);
		}

		[SecuritySafeCritical]
		internal static void WriteBuffer<T0>(T0 response, byte[] buffer, int offset, int count, int key, int seed) where T0 : HttpResponse
		{
			if ((key ^ seed) != 15)
			{
				return;
			}
			response.c(buffer, offset, count);
		}

		[SecuritySafeCritical]
		internal static void RunStep<T0>(T0 source, char key, short seed) where T0 : IDisposableSource
		{
			if ((seed ^ key) != 5)
			{
				return;
			}
			((IDisposableSource)source).m();
		}

		[SecuritySafeCritical]
		internal static TextValue GetNextItem<T0>(T0 source, char key, short seed) where T0 : yi
		{
			if ((key ^ seed) != 17)
			{
				return null;
			}
			return (TextValue)(object)((yi)source).GetMatchText();
		}

		[SecuritySafeCritical]
		internal static void ApplyPair<T0>(T0 target, int first, int second, char key, char seed) where T0 : IReleasable
		{
			if ((key ^ seed) != 78)
			{
				return;
			}
			target.m(first, second);
		}

		[SecuritySafeCritical]
		internal static Binding BuildHandle<T0, T1>(T1 value, T0 kind, int key, int seed) where T0 : BindingFactory.bw where T1 : TextValue
		{
			if ((key ^ seed) != 82)
			{
				return null;
			}
			return (Binding)(object)BindingFactory.v((TextValue)value, (BindingFactory.bw)kind);
		}

		[SecuritySafeCritical]
		internal static void FetchItem<T0>(T0 worker, char key, int seed) where T0 : Worker
		{
			if ((seed ^ key) != 9)
			{
				return;
			}
			worker.w();
		}

		[SecuritySafeCritical]
		internal static void SendBlock<T0>(T0 buffer, byte[] data, int offset, int count, char key, short seed) where T0 : TextBuffer
		{
			if ((seed ^ key) != 5)
			{
				return;
			}
			buffer.v(data, offset, count);
		}
	}
}
