/*
 * Win32 SendMessage interop, plus the WM_SETREDRAW message and WS_EX_COMPOSITED style values.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Controls
{
	public static class NativeMethods
	{
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		public static int WmSetRedraw = 0x000B;

		public static int ExCompositedFlag = 0x02000000;
	}
}
