using System.Drawing;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// The skin of one control: gives it the skin's colours while skinning is on, follows the
	/// mouse, and lets a subclass see the control's window messages before and after the control.
	/// </summary>
	internal class BaseControlSkin
	{
		protected Control control;

		protected SkinEngine skinEngine;

		/// <summary>
		/// Normal, hover (Second) or pressed (Third), as the mouse last left the control.
		/// </summary>
		protected RenderMode renderMode = RenderMode.First;

		private bool initialized;

		private Color originalBackColor;

		private Color originalForeColor;

		public BaseControlSkin(Control control, SkinEngine engine)
		{
			this.control = control;
			this.skinEngine = engine;
			new WindowHook(control, new MessageFilter(this.FilterMessage));
			engine.CurrentSkinChanged += new SkinChanged(this.HandleSkinChanged);
		}

		/// <summary>
		/// True while the engine skins.
		/// </summary>
		protected bool IsSkinActive
		{
			get
			{
				return this.skinEngine.RealActive;
			}
		}

		/// <summary>
		/// Whether the control takes the skin's background colour: the form colour for a form, the
		/// control colour otherwise.
		/// </summary>
		protected virtual bool ChangeBackColor
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Whether the control takes the skin's font colour.
		/// </summary>
		protected virtual bool ChangeFontColor
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Keeps the control's own colours and runs DoInit, once.
		/// </summary>
		internal void Init()
		{
			if (this.initialized)
			{
				return;
			}
			this.initialized = true;
			this.originalBackColor = this.control.BackColor;
			this.originalForeColor = this.control.ForeColor;
			this.DoInit();
		}

		/// <summary>
		/// Gives the control the skin's colours; a subclass saves what it changes itself first.
		/// </summary>
		protected virtual void DoInit()
		{
			this.ApplyColors();
		}

		/// <summary>
		/// Draws the skin over the control; called after the control has painted itself.
		/// </summary>
		protected virtual void PaintControl()
		{
		}

		/// <summary>
		/// Called before the control handles a message; false swallows the message.
		/// </summary>
		protected virtual bool BeforeWndProc(ref Message m)
		{
			return true;
		}

		protected virtual void AfterWndProc(ref Message m)
		{
			if (m.Msg == Win32Definitions.WM_PAINT)
			{
				this.PaintControl();
			}
		}

		protected virtual void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
		{
		}

		private void HandleSkinChanged(object sender, SkinChangedEventArgs e)
		{
			this.ApplyColors();
			this.OnCurrentSkinChanged(sender, e);
			this.control.Invalidate(true);
		}

		private void ApplyColors()
		{
			if (!this.initialized)
			{
				return;
			}
			if (this.ChangeBackColor)
			{
				Color skinColor = (this.control is Form) ? this.skinEngine.Res.Colors.SKIN2_FORMCOLOR : this.skinEngine.Res.Colors.SKIN2_CONTROLCOLOR;
				this.control.BackColor = this.IsSkinActive ? skinColor : this.originalBackColor;
			}
			if (this.ChangeFontColor)
			{
				this.control.ForeColor = this.IsSkinActive ? this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR : this.originalForeColor;
			}
		}

		/// <summary>
		/// Follows the mouse, then hands the message to the subclass and the control while
		/// skinning is on; while it is off the control alone sees it.
		/// </summary>
		private void FilterMessage(ref Message m, IWindowTarget next)
		{
			switch ((uint)m.Msg)
			{
				case Win32Definitions.WM_MOUSEMOVE:
					if (this.renderMode != RenderMode.Third)
					{
						this.renderMode = RenderMode.Second;
					}
					break;
				case Win32Definitions.WM_LBUTTONDOWN:
					this.renderMode = RenderMode.Third;
					break;
				case Win32Definitions.WM_LBUTTONUP:
					this.renderMode = RenderMode.Second;
					break;
				case Win32Definitions.WM_MOUSELEAVE:
					this.renderMode = RenderMode.First;
					break;
			}
			if (!this.IsSkinActive)
			{
				next.OnMessage(ref m);
				return;
			}
			if (this.BeforeWndProc(ref m))
			{
				next.OnMessage(ref m);
				this.AfterWndProc(ref m);
			}
		}
	}

	/// <summary>
	/// A control skin that works on the control's window handle.
	/// </summary>
	internal class ControlSkinBase : BaseControlSkin
	{
		public ControlSkinBase(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}

		protected System.IntPtr Handle
		{
			get
			{
				return this.control.Handle;
			}
		}
	}

	/// <summary>
	/// The base of the skins of edit controls with buttons beside the text.
	/// </summary>
	internal class SkinnedSpinBase : BaseControlSkin
	{
		public SkinnedSpinBase(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}
	}
}
