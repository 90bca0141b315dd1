/*
 * Static helpers that each pass their arguments on to one call on the first argument: setting a
 * control's text, switching browser options, calling handler, context and text members, and
 * converting a string to bytes. The static constructor sets up a resolver before any helper runs.
 * Parameters named reserved or marker are never read.
 */
using System.Windows.Forms;
using g;
using y;

namespace Utilities
{
	internal sealed class BrowserControlHelper
	{
		[System.Security.SecuritySafeCritical]
		static BrowserControlHelper()
		{
			ResourceLoader4.InitializeResolver();
		}

		internal static byte[] DecodeBytes(string text)
		{
			return ResourceCache.f(ObjectConverters.CastEntry<string>(text, '\u0174', '\u0105'));
		}

		[System.Security.SecuritySafeCritical]
		internal static void ProcessItems<T0>(T0 handler, int value, int reserved, char marker) where T0 : HandlerBase
		{
			handler.ru(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static ValueHolder ResolveItem<T0>(T0 context, short reserved, char marker) where T0 : Context
		{
			// Yields null instead of throwing when the result is not a ValueHolder.
			return context.s() as ValueHolder;
		}

		[System.Security.SecuritySafeCritical]
		internal static TextValue CreateHandle<T0>(T0 source, int first, int second, short reserved1, short reserved2) where T0 : TextValue
		{
			return source.Slice(first, second) as TextValue;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetControlText<T0, T1>(T0 control, T1 text, char reserved1, short reserved2) where T0 : Control where T1 : class
		{
			// Throws InvalidCastException when text is a non-string object; null passes through.
			control.Text = (string)(object)text;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ConfigureBrowser<T0>(T0 browser, bool enabled, char reserved1, char reserved2) where T0 : WebBrowser
		{
			// One flag drives both settings, so the context menu and drag-and-drop switch
			// together.
			browser.IsWebBrowserContextMenuEnabled = enabled;
			browser.AllowWebBrowserDrop = enabled;
		}
	}
}
