/*
 * Static generic helpers. Each one passes its first argument to a single member call on that
 * argument. Where the helper returns a value, it returns that call's result cast to the declared
 * return type.
 */
using System.Security;
using g;
using y;

namespace Utilities;

internal sealed partial class Helpers
{
	internal sealed partial class Comparer : ComparerBase<Record>
	{
		[SecuritySafeCritical]
		internal static Builder ResolveValue<T0>(T0 source, char seed, short check) where T0 : EventArgs2
		{
			// The explicit cast throws InvalidCastException when the returned object is not a
			// Builder.
			return (Builder)source.g();
		}

		[SecuritySafeCritical]
		internal static CacheLoader InvokeWithArgs<T0, T1>(T1 owner, int index, T0 value, short seed, int check) where T0 : TextValue where T1 : CacheOwner
		{
			return (CacheLoader)owner.u(index, value);
		}

		[SecuritySafeCritical]
		internal static void ProcessItem<T0>(T0 sink, int value, short seed, int check) where T0 : IMessageSink2
		{
			sink.qg(value);
		}

		[SecuritySafeCritical]
		internal static int CountItems<T0>(T0 provider, int fallback, char seed) where T0 : SizeProvider
		{
			return provider.p();
		}

		[SecuritySafeCritical]
		internal static Measurable AsHandler<T0>(T0 source, char seed, char check) where T0 : nh
		{
			// This helper uses as instead of a cast, so it yields null rather than throwing when
			// the result is not a Measurable.
			return source.l() as Measurable;
		}

		[SecuritySafeCritical]
		internal static void VisitItem<T0>(T0 cache, bool value, int seed, short check) where T0 : CacheBase
		{
			cache.v(value);
		}
	}
}
