using System;

namespace App.Data
{
    public partial class ConfigStore
    {
		[System.Security.SecuritySafeCritical]
		internal static void ApplyAction<T0>(T0 dialog, Flag value, int key1, int key2) where T0 : global::g.Disposable
		{
			dialog.am(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void BindItem<T0, T1>(T1 item, T0 bounds, int key1, int key2) where T0 : global::Utilities.Bounds where T1 : global::Utilities.IBindable
		{
			item.lw(bounds);
		}

		[System.Security.SecuritySafeCritical]
		internal static global::y.IEndpoint ConvertHandle<T0>(T0 pattern, int flags, int key1, int key2) where T0 : class
		{
			return global::y.IEndpoint.d((string)(object)pattern, flags);
		}

		[System.Security.SecuritySafeCritical]
		internal static object FetchObject<T0>(T0 adapter, int position, int key1, int key2) where T0 : global::Utilities.IFetchable
		{
			return adapter.GetItem(position);
		}

		[System.Security.SecuritySafeCritical]
		internal static StringValue LookupPair<T0, T1, T2>(T0 text, T1 oldText, T2 newText, int key1, int key2) where T0 : StringValue where T1 : class where T2 : class
		{
			return text.SubstituteAll((string)(object)oldText, (string)(object)newText);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ProcessItem<T0>(T0 panel, int id, int key1, int key2) where T0 : global::Utilities.IKeyedTarget
		{
			panel.SetId(id);
		}

		[System.Security.SecuritySafeCritical]
		internal static long ToLong<T0>(T0 value, int key1, int key2) where T0 : global::Utilities.ILongValue
		{
			return value.LongValue();
		}

		/// <summary>
		/// Proxy helpers that Utilities calls as ConfigStore.ConfigSnapshot.X: each stands for one member
		/// call on its first argument; the two trailing numbers are keys that are not checked.
		/// </summary>
		internal static class ConfigSnapshot
		{
			[System.Security.SecuritySafeCritical]
			internal static void ApplyItem<T0, T1>(T0 worker, T1 name, int key1, int key2) where T0 : Worker where T1 : class
			{
				worker.w((string)(object)name);
			}

			[System.Security.SecuritySafeCritical]
			internal static void BindControl<T0, T1>(T1 panel, T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control where T1 : global::Utilities.IKeyedTarget
			{
				panel.AddControl(control);
			}

			[System.Security.SecuritySafeCritical]
			internal static Uri CreateLookup<T0>(T0 file, int key1, int key2) where T0 : global::y.Context2
			{
				return file.ToUri();
			}

			[System.Security.SecuritySafeCritical]
			internal static object FindItem<T0, T1>(T1 context, T0 name, int key1, int key2) where T0 : StringValue where T1 : global::y.Context
			{
				return context.a(name);
			}

			[System.Security.SecuritySafeCritical]
			internal static System.Net.Http.Headers.HttpRequestHeaders GetDefaultHeaders<T0>(T0 client, int key1, int key2) where T0 : System.Net.Http.HttpClient
			{
				return client.DefaultRequestHeaders;
			}

			[System.Security.SecuritySafeCritical]
			internal static void RefreshItem<T0>(T0 stream, int key1, int key2) where T0 : global::y.Converted
			{
				stream.f();
			}

			[System.Security.SecuritySafeCritical]
			internal static void SetTimeout<T0>(T0 client, TimeSpan timeout, int key1, int key2) where T0 : System.Net.Http.HttpClient
			{
				client.Timeout = timeout;
			}
		}
    }
}
