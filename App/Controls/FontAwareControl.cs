/*
 * A ScrollTextBox subclass that keeps its parent host in its own context holder.
 */
using HostContext = y.Context;
using y;

namespace App.Controls
{
	public class FontAwareControl : ScrollTextBox
	{
		public FontAwareControl(HostContext parent) : base(parent)
		{
			FontAwareControl that = this;

			object p = parent;

			// Field initializers run before the base constructor, so context is already non-null
			// here.
			that.context.Context = p as HostContext;
		}


		#region Virtuals

		public virtual void ApplyLayout(Binding encoding, int status) { }
		public void ReserveSpace(int h) {
		}

		#endregion Virtuals

		#region Private

		private ListItemSource.ContextHolder context = new ListItemSource.ContextHolder();

		[System.Security.SecuritySafeCritical]
		internal static System.Drawing.FontFamily GetDefaultFontFamily(int _s, short _n)
		{
			return System.Drawing.FontFamily.GenericSansSerif;
		}


		#endregion Private
	}
}
