using System;

namespace App.Controls
{
    public partial class MainForm
    {
		[System.Security.SecuritySafeCritical]
		internal static void Dispatch<T0>(T0 loader, bool enabled, int key1, int key2) where T0 : global::Utilities.CacheLoader
		{
			loader.SetEnabled(enabled);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ForwardCall<T0, T1>(T1 page, int resultCode, T0 command, int key1, int key2) where T0 : global::y.Command where T1 : global::g.HostContext
		{
			page.SetResult(resultCode, command);
		}

		[System.Security.SecuritySafeCritical]
		internal static global::App.Data.StringValue Lookup<T0, T1>(T0 text, T1 encoding, int key1, int key2) where T0 : global::App.Data.StringValue where T1 : class
		{
			return System.Web.HttpUtility.UrlDecode((string)text, System.Text.Encoding.GetEncoding((string)(object)encoding));
		}

		[System.Security.SecuritySafeCritical]
		internal static object Produce<T0>(T0 reader, int key1, int key2) where T0 : global::Utilities.IComparableSource
		{
			return reader.ReadLine();
		}

		[System.Security.SecuritySafeCritical]
		internal static void Query<T0, T1>(T1 host, T0 menu, int key1, int key2) where T0 : global::g.Request where T1 : global::g.HostContext
		{
			host.PrepareMenu(menu);
		}

		[System.Security.SecuritySafeCritical]
		internal static void u<T0, T1>(T1 handler, T0 action, int key1, int key2) where T0 : class where T1 : global::y.Binding
		{
			handler.Post((Action)(object)action);
		}
    }
}
