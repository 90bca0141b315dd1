using y;

namespace Utilities
{
	internal sealed partial class Downloader
	{
		/// <summary>
		/// The arguments of one Subscribe call, kept until the cache runs them: Run builds the
		/// notification with them.
		/// </summary>
		private sealed class ActionState
		{
			public Downloader aot;
			public TextValue d;
			public Flag aos;
			public Flag q;
			public Flag u;
			public Flag v;
			public Flag p;

			internal void Run()
			{
				aot.UpdateNotification(d, aos, q, u, v, p);
			}
		}
	}
}
