using System.Runtime.InteropServices;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// Holds the Win32 RECT used by the user32 calls and by the structs of Win32Definitions.
	/// </summary>
	internal class NativeRect
	{
		/// <summary>
		/// Four edges in pixels, 16 bytes in the native layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public RECT(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}
		}
	}
}
