/*
 * Declares user32 entry points through platform invoke, each a static extern whose signature fixes
 * how its arguments are marshalled. No logic runs here, so callers get the raw Win32 result and
 * must check return values and do any cleanup themselves. Several functions are declared twice
 * with different parameter types, so callers can pass either pointer-sized or 32-bit values.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// The user32 calls of the skins.
	/// </summary>
	internal class NativeMethods
	{
		/// <summary>
		/// The PAINTSTRUCT filled here must be passed back to EndPaint after drawing, or the
		/// window's update region stays invalid.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr BeginPaint(IntPtr hWnd, out Win32Definitions.PAINTSTRUCT lpPaint);

		[DllImport("user32.dll")]
		public static extern bool EndPaint(IntPtr hWnd, ref Win32Definitions.PAINTSTRUCT lpPaint);

		[DllImport("user32.dll")]
		public static extern bool GetCursorPos(ref Point lpPoint);

		/// <summary>
		/// Returns the screen position of the last message as one int, with x in the low 16 bits
		/// and y in the high 16.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int GetMessagePos();

		[DllImport("user32.dll")]
		public static extern bool GetScrollBarInfo(IntPtr hWnd, uint idObject, ref Win32Definitions.SCROLLBARINFO psbi);

		[DllImport("user32.dll")]
		public static extern bool GetScrollInfo(IntPtr hWnd, int fnBar, ref Win32Definitions.SCROLLINFO lpsi);

		[DllImport("user32.dll")]
		public static extern int GetSysColor(int nIndex);

		[DllImport("user32.dll")]
		public static extern int GetSystemMetrics(int nIndex);

		/// <summary>
		/// The DC taken here covers the whole window, including its non-client area, and must be
		/// returned through ReleaseDC.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("user32.dll")]
		public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll")]
		public static extern uint SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, ref NativeRect.RECT lpRect);

		/// <summary>
		/// The Rectangle's four ints take the RECT's edges, so Width holds right and Height bottom.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, ref Rectangle lpRect);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int MessageBox(IntPtr hWnd, string text, string caption, uint type);

		/// <summary>
		/// PostMessage queues the message and returns at once, while SendMessage waits until the
		/// window procedure has handled it.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool PostMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		[DllImport("user32.dll")]
		public static extern IntPtr SetCapture(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool ScreenToClient(IntPtr hWnd, ref Point lpPoint);

		[DllImport("user32.dll")]
		public static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int GetDlgCtrlID(IntPtr hWnd);
	}
}
