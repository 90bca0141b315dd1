/*
 * Orders Record pairs for sorting and also provides small pass-through helpers for sockets,
 * network interfaces, sizes and buttons. Each Compare first fetches a Downloader from both records
 * by a built text key. It then decides in a fixed order: cancellation, then whether only one side
 * is locked, then a final key. The final key is a text key in NetworkComparer and the content
 * length in LookupTable. A static Flag, read on every call, sets both where one-sided locks go and
 * the sign of the final comparison.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security;
using g;
using y;

namespace Utilities;

internal sealed partial class Helpers
{
	internal sealed class NetworkComparer : ComparerBase<Record>
	{
		/// <summary>
		/// When set, a record locked on only one side sorts first and the final key comparison
		/// keeps its sign. When clear, such records sort last and the sign is reversed. For
		/// example, if CompareTo returns -1 and Sentinel is clear, Compare returns 1.
		/// </summary>
		internal static Flag Sentinel;

		public override int Compare(Record left, Record right)
		{
			var first = (Downloader)((DictionaryStore<TextValue, object>)left).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(6, 1, 847213537), '\u0016', 'g'));
			IComparable<TextValue> firstKey = ResourceCache.hc(first.Anchor2);
			var second = (Downloader)((DictionaryStore<TextValue, object>)right).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(3, 8, 847213540), 'ə', 'Ȩ'));
			IComparable<TextValue> secondKey = ResourceCache.hc(second.Anchor2);
			// The left record is checked first; when both are cancelled the result is 0, so the
			// ordering stays symmetric.
			if (TextLoader.CheckFlag(first.IsCancelled, '̬', '̀'))
			{
				return TextLoader.CheckFlag(second.IsCancelled, 'ȑ', 'Ƚ') ? 0 : -1;
			}
			if (TextLoader.CheckFlag(second.IsCancelled, 'ȑ', 'Ƚ'))
			{
				return 1;
			}
			Flag firstLocked = first.IsLocked2;
			// Combines the left lock flag with the negated right one. When EvaluateCondition holds
			// on the left flag, that flag is used unchanged.
			Flag onlyFirst = ControlHost.EvaluateCondition(firstLocked, '͎', 775)
				? firstLocked
				: ResponseHelper.IntersectBits(firstLocked, ProcessingService.Negate(second.IsLocked2, '͓', 'ͻ'), 13, '\u001B');
			if (TextLoader.CheckFlag(onlyFirst, 'ț', 'ȷ'))
			{
				// With Sentinel set this gives -1, so the left record sorts first; with it clear
				// this gives 1.
				return -1 * (TextLoader.CheckFlag(Sentinel, 'Ư', 'ƃ') ? 1 : -1);
			}
			// The mirrored test for the right record, written with the && operator on Flag.
			Flag onlySecond = ProcessingService.Negate(first.IsLocked2, '\u0380', 'Ψ') && second.IsLocked2;
			if ((bool)onlySecond)
			{
				return (bool)Sentinel ? 1 : -1;
			}
			int direction = (bool)Sentinel ? 1 : -1;
			return direction * ((TextValue)(object)firstKey).CompareTo((object)secondKey as TextValue);
		}

		[SecuritySafeCritical]
		static NetworkComparer()
		{
			// Runs once before the first use of NetworkComparer, so the resolver is set up before
			// Compare or any helper runs.
			ResourceLoader4.InitializeResolver();
		}

		[SecuritySafeCritical]
		internal static void DisposeSocket<T0>(T0 socket, short seed, char check) where T0 : Socket
		{
			socket.Dispose();
		}

		[SecuritySafeCritical]
		internal static NetworkInterface[] GetNetworkInterfaces(char seed, short check)
		{
			return NetworkInterface.GetAllNetworkInterfaces();
		}

		[SecuritySafeCritical]
		internal static void ApplyChange<T0>(T0 button, int value, short seed, int check) where T0 : ActionButton
		{
			button.@as(value);
		}

		[SecuritySafeCritical]
		internal static int ReadHeight(ref Size size, short seed, int fallback)
		{
			return size.Height;
		}

		[SecuritySafeCritical]
		internal static ContentHolder AsDescriptor<T0>(T0 context, short seed, short check) where T0 : IContext
		{
			// The cast goes through IContext and throws InvalidCastException if the object is not
			// a ContentHolder.
			return (ContentHolder)(IContext)context;
		}
	}

	internal sealed partial class LookupTable : ComparerBase<Record>
	{
		/// <summary>
		/// Has the same effect Sentinel has in NetworkComparer. When set, one-sided locks sort
		/// first and the sign of the content-length comparison is kept.
		/// </summary>
		internal static Flag Descending;

		private static readonly Array keyArray;

		private static readonly Array sourceChars;

		private static readonly object cachedStrings;

		public override int Compare(Record left, Record right)
		{
			var first = (Downloader)((DictionaryStore<TextValue, object>)left).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(6, 12, 847213537), 'ɹ', 'Ȉ'));
			var second = (Downloader)((DictionaryStore<TextValue, object>)right).Get(ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(0, 3, 847213543), 'é', '\u0098'));
			// Here a cancelled left record returns -1 without checking whether the right record is
			// cancelled too.
			if (TextLoader.CheckFlag(first.IsCancelled, '±', '\u009D'))
			{
				return -1;
			}
			if (TextLoader.CheckFlag(second.IsCancelled, '§', '\u008B'))
			{
				return 1;
			}
			Flag firstLocked = first.IsLocked2;
			Flag onlyFirst = ControlHost.EvaluateCondition(firstLocked, 'ĵ', 380)
				? firstLocked
				: ResponseHelper.IntersectBits(firstLocked, ProcessingService.Negate(second.IsLocked2, 'Ǫ', 'ǂ'), 234, 'ü');
			if (TextLoader.CheckFlag(onlyFirst, '\u0382', 'ή'))
			{
				return -1 * (TextLoader.CheckFlag(Descending, '\u000E', '"') ? 1 : -1);
			}
			Flag firstUnlocked = ProcessingService.Negate(first.IsLocked2, 'ɟ', 'ɷ');
			// The mirrored lock test, spelled out with EvaluateCondition and & in the same shape
			// used for onlyFirst.
			Flag onlySecond = ControlHost.EvaluateCondition(firstUnlocked, '\u009C', 213)
				? firstUnlocked
				: firstUnlocked & second.IsLocked2;
			if ((bool)onlySecond)
			{
				return (bool)Descending ? 1 : -1;
			}
			int direction = (bool)Descending ? 1 : -1;
			// The result of v on the two content lengths is multiplied by direction, so its sign
			// is reversed when Descending is clear.
			return direction * ((ILongValue)first.ContentLength).v((ILongValue)second.ContentLength);
		}
	}
}
