using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// A skin for a window known by its handle, reading the window's state through the control
	/// that owns the handle.
	/// </summary>
	internal class SkinnedControlBase : BaseControlSkin
	{
		public SkinnedControlBase(IntPtr handle, SkinEngine engine)
			: base(Control.FromHandle(handle), engine)
		{
		}

		protected IntPtr Handle
		{
			get
			{
				return this.control.Handle;
			}
		}

		/// <summary>
		/// True while skinning is on and the window exists.
		/// </summary>
		protected bool CanPaint
		{
			get
			{
				return this.IsSkinActive && this.control.IsHandleCreated;
			}
		}

		protected int Width
		{
			get
			{
				return this.control.Width;
			}
		}

		protected int Height
		{
			get
			{
				return this.control.Height;
			}
		}

		protected Rectangle ClientRectangle
		{
			get
			{
				return this.control.ClientRectangle;
			}
		}

		protected string Text
		{
			get
			{
				return this.control.Text;
			}
		}

		protected bool Focused
		{
			get
			{
				return this.control.Focused;
			}
		}

		protected bool Enabled
		{
			get
			{
				return this.control.Enabled;
			}
		}

		protected Color ForeColor
		{
			get
			{
				return this.control.ForeColor;
			}
		}

		protected RightToLeft RightToLeft
		{
			get
			{
				return this.control.RightToLeft;
			}
		}

		protected Font Font
		{
			get
			{
				return this.control.Font;
			}
		}
	}
}
