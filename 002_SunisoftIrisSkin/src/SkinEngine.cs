using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using System.IO.Compression;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// Button display style
	/// </summary>
	public enum DefaultButtonStyle
	{
		/// <summary>
		/// Don't display default cue.
		/// </summary>
		None,

		/// <summary>
		/// Display a line around button.
		/// </summary>
		Line,

		/// <summary>
		/// Display a Focus Rectangle at text of button.
		/// </summary>
		FocusRectangle,

		/// <summary>
		/// Display shadow on the button.
		/// </summary>
		Shadow
	}

	/// <summary>
	/// the delegate of skin changed
	/// </summary>
	public delegate void SkinChanged(object sender, SkinChangedEventArgs e);

	/// <summary>
	/// Pack=1 leaves no padding, so the struct is 24 bytes: 12 data bytes and three 4-byte fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct NativeHeader
	{
		/// <summary>
		/// Marshaling fails unless the array holds at least 12 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
		public byte[] Data;

		public uint Length;

		public int Offset;

		public uint Checksum;
	}

	internal enum ScrollDirection
	{
		None = 0,
		Forward = 1,
		Backward = 2,
	}

	/// <summary>
	/// Pack=1 gives 16 bytes: a 12-byte payload and a 4-byte size.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct NativeRecord
	{ 
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
		public byte[] Payload;

		public uint Size;
	}

	/// <summary>
	/// With Pack=2, fields sit on 2-byte boundaries, giving 22 bytes. Reordering fields changes the
	/// native layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=2)]
	internal struct SmallNativeMetrics
	{
		public int Id;
		public short Left;
		public short Top;
		public short Right;
		public short Bottom;
		public int Flags;
		public int Reserved;
		public short Extra;
	}

	/// <summary>
	/// With Pack=2 this is 46 bytes. Field order must match the native layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=2)]
	internal struct LargeNativeMetrics
	{
		public int Id;
		public short Left;
		public short Top;
		public short Right;
		public short Bottom;
		public short MinWidth;
		public short MinHeight;
		public int Flags;
		public int Reserved;
		public int Mode;
		public short OffsetX;
		public short OffsetY;
		public short ExtentX;
		public short ExtentY;
		public short Spacing;
		public int Count;
		public int Total;
	}

	/// <summary>
	/// With Pack=2 this is 30 bytes. Flags begins at offset 14.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=2)]
	internal struct MediumNativeMetrics
	{
		public int Id;
		public short Left;
		public short Top;
		public short Right;
		public short Bottom;
		public short Extra;
		public int Flags;
		public int Reserved;
		public int Mode;
		public short OffsetX;
		public short OffsetY;
	}

	/// <summary>
	/// This is 22 bytes: a 4-byte Id, 16 data bytes and a 2-byte Count.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=2)]
	internal struct NativeTagBlock
	{
		public int Id;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
		public byte[] Data;

		public ushort Count;
	}

	/// <summary>
	/// Backed by a byte, so None (0) is the default value.
	/// </summary>
	internal enum ButtonState : byte
	{
		None = 0,
		Normal = 1,
		Hover = 2,
		Pressed = 3,
	}

	internal delegate object MessageHandler(int hwnd, int msg, int wParam, int lParam);

	/// <summary>
	/// A delegate passed to native code must stay referenced as long as native code can call it.
	/// </summary>
	internal delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

	internal delegate IntPtr WindowProcedure(IntPtr hwnd, uint uMsg, IntPtr wParam, IntPtr lParam);

	internal delegate IntPtr LowLevelHookProc(int nCode, IntPtr wParam, IntPtr lParam);

	internal enum PositionKind
	{
		None = 0,
		First = 1,
		Second = 2,
	}

	/// <summary>
	/// The values are explicit, so the order of declaration does not affect them.
	/// </summary>
	internal enum RenderMode
	{
		Third = 3,
		Second = 2,
		First = 1,
	}

	internal struct NativeLayoutInfo
	{
		public NativeRect.RECT Bounds;

		public System.Drawing.Point Position;

		public bool IsVisible;

		public int State;

		public System.Drawing.Point Origin;

		public Win32Definitions.SCROLLBARINFO ScrollBar;

		public bool IsEnabled;

		public NativeRect.RECT ClientBounds;

		public bool IsActive;
	}
}
