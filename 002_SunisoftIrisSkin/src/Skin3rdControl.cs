using System;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// The base of the skins that the add-on assemblies of other control suites give their
	/// controls: it sees the control's window messages before and after the control.
	/// </summary>
	public class Skin3rdControl
	{
		private Control ctrl;

		private SkinEngine engine;

		public Skin3rdControl(Control control, SkinEngine engine)
		{
			this.ctrl = control;
			this.engine = engine;
			new WindowHook(control, new MessageFilter(this.FilterMessage));
			engine.CurrentSkinChanged += new SkinChanged(this.OnCurrentSkinChanged);
		}

		protected Control Ctrl
		{
			get
			{
				return this.ctrl;
			}
		}

		protected SkinEngine Engine
		{
			get
			{
				return this.engine;
			}
		}

		protected IntPtr Handle
		{
			get
			{
				return this.ctrl.Handle;
			}
		}

		/// <summary>
		/// True while skinning is on and the control's window exists.
		/// </summary>
		protected bool CanPaint
		{
			get
			{
				return this.engine.RealActive && this.ctrl.IsHandleCreated;
			}
		}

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
		}

		protected virtual void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
		{
			this.ctrl.Invalidate();
		}

		private void FilterMessage(ref Message m, IWindowTarget next)
		{
			if (this.BeforeWndProc(ref m))
			{
				next.OnMessage(ref m);
				this.AfterWndProc(ref m);
			}
		}
	}
}
