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

		public uint FirstEntryOffset;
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

		public System.Drawing.Point PressPosition;

		public bool IsVisible;

		public int ThumbLength;

		public System.Drawing.Point TrackPosition;

		public Win32Definitions.SCROLLBARINFO ScrollBar;

		public bool IsEnabled;

		public NativeRect.RECT ClientBounds;

		public bool IsActive;
	}
}

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// The argument of CurrentSkinChanged: the skin file, or whether skinning is on, has changed.
	/// </summary>
	public class SkinChangedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Paints the forms it is given, and every control on them, from a skin file.
	/// </summary>
	public class SkinEngine : System.ComponentModel.Component
	{
		private SkinPackage package = new SkinPackage();

		private SkinRes res;

		private string skinFile;

		private bool active = true;

		private bool skinScrollBar = true;

		private System.Collections.Hashtable skins = new System.Collections.Hashtable();

		/// <summary>
		/// Raised when the skin file changes or skinning is switched on or off.
		/// </summary>
		public event SkinChanged CurrentSkinChanged;

		public SkinEngine()
		{
			this.res = new SkinRes(this.package);
		}

		/// <summary>
		/// The skin file. Setting it loads the file and repaints every skinned control.
		/// </summary>
		public string SkinFile
		{
			get
			{
				return this.skinFile;
			}
			set
			{
				this.package.SkinFileName = value;
				this.skinFile = value;
				this.OnSkinLoaded();
			}
		}

		/// <summary>
		/// A skin read from a stream, such as an embedded resource, in place of the skin file.
		/// Setting it loads the skin and repaints every skinned control.
		/// </summary>
		public System.IO.Stream SkinStream
		{
			get
			{
				return this.package.SkinStream;
			}
			set
			{
				this.package.SkinStream = value;
				this.skinFile = null;
				this.OnSkinLoaded();
			}
		}

		/// <summary>
		/// The password of a skin whose entry is encrypted, given before or after the skin.
		/// Setting it loads the skin again and repaints every skinned control.
		/// </summary>
		public string SkinPassword
		{
			get
			{
				return this.package.Password;
			}
			set
			{
				this.package.Password = value;
				this.OnSkinLoaded();
			}
		}

		/// <summary>
		/// Switches skinning on or off; off gives the controls their own look back.
		/// </summary>
		public bool Active
		{
			get
			{
				return this.active;
			}
			set
			{
				if (this.active != value)
				{
					this.active = value;
					this.OnCurrentSkinChanged();
				}
			}
		}

		/// <summary>
		/// True while skinning is on and a skin is loaded.
		/// </summary>
		public bool RealActive
		{
			get
			{
				return this.active && this.package.IsLoaded;
			}
		}

		/// <summary>
		/// Scroll bars are drawn from the skin only while this is true.
		/// </summary>
		public bool SkinScrollBar
		{
			get
			{
				return this.skinScrollBar;
			}
			set
			{
				this.skinScrollBar = value;
				this.OnCurrentSkinChanged();
			}
		}

		/// <summary>
		/// A text box whose Tag holds this value keeps its own look.
		/// </summary>
		public int DisableTag = 9999;

		/// <summary>
		/// Hands unknown controls to the add-on assemblies of other control suites.
		/// </summary>
		public bool Enable3rdControl = true;

		/// <summary>
		/// Gives data grids the skin's colours.
		/// </summary>
		public bool ChangeDataGridColors = true;

		internal SkinRes Res
		{
			get
			{
				return this.res;
			}
		}

		/// <summary>
		/// Skins the form, every control on it and every control added to it later, its menu and
		/// the context menus of its controls.
		/// </summary>
		public void AddForm(Form form)
		{
			// The engine holds no registration, so it gives its registration notice.
			SkinHelper.ShowRegistrationNotice();
			this.AddControl(form);
			if (form.Menu != null)
			{
				new MenuSkinner(this, form.Menu);
				new InternalControls.MenuBar(form, this);
			}
		}

		/// <summary>
		/// Children are skinned before their parent, so each keeps the colours it had before its
		/// parent's change.
		/// </summary>
		private void AddControl(Control control)
		{
			if (this.skins.Contains(control))
			{
				return;
			}
			foreach (Control child in control.Controls)
			{
				this.AddControl(child);
			}
			// The form itself takes the skin's form colour; its controls get the skin for their kind.
			BaseControlSkin skin = (control is Form) ? new BaseControlSkin(control, this) : ControlSkinFactory.Create(control, this);
			this.skins[control] = skin;
			skin.Init();
			if (control.ContextMenu != null)
			{
				new MenuSkinner(this, control.ContextMenu);
			}
			control.ControlAdded += new ControlEventHandler(this.OnControlAdded);
		}

		private void OnControlAdded(object sender, ControlEventArgs e)
		{
			this.AddControl(e.Control);
		}

		private void OnSkinLoaded()
		{
			this.res = new SkinRes(this.package);
			this.OnCurrentSkinChanged();
		}

		private void OnCurrentSkinChanged()
		{
			if (this.CurrentSkinChanged != null)
			{
				this.CurrentSkinChanged(this, new SkinChangedEventArgs());
			}
		}
	}
}
