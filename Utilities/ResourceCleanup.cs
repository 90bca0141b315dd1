using System;
using System.Security;
using y;

namespace Utilities
{
	internal sealed class ResourceCleanup
	{
		internal static void SafeDispose(ResourceBase a, ContentHolder c, Converted s)
		{
			if (c != null)
			{
				try
				{
					SessionHandler.ProcessItem<ContentHolder>(c, 634, 604);
				}
				catch (Exception o)
				{
					RequestValidator.LogException<Exception>(o, 126, 25);
				}
			}
			if (s != null)
			{
				try
				{
					ConfigStore.ConfigSnapshot.RefreshItem<Converted>(s, 'ǃ', 'Ǿ');
				}
				catch (Exception o2)
				{
					RequestValidator.LogException<Exception>(o2, 548, 579);
				}
			}
			if (a != null)
			{
				try
				{
					a.DisposeResources();
				}
				catch (Exception)
				{
				}
			}
		}

		[SecuritySafeCritical]
		static ResourceCleanup()
		{
			ResourceLoader4.InitializeResolver();
			ResourceCleanup.Fallback = ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159527, 0, 26, typeof(StringDecoder)), '\u008D', 'ü');
		}

		internal static TextValue Fallback;
	}
}
