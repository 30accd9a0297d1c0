using System;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	internal delegate void MessageFilter(ref Message m, IWindowTarget next);

	/// <summary>
	/// Puts itself in front of a control's window target, so a skin sees each message of the
	/// control before the control's own handling and decides whether and when it runs.
	/// </summary>
	internal class WindowHook : IWindowTarget
	{
		private IWindowTarget next;

		private MessageFilter filter;

		public WindowHook(Control control, MessageFilter filter)
		{
			this.filter = filter;
			this.next = control.WindowTarget;
			control.WindowTarget = this;
		}

		public void OnHandleChange(IntPtr newHandle)
		{
			this.next.OnHandleChange(newHandle);
		}

		public void OnMessage(ref Message m)
		{
			this.filter(ref m, this.next);
		}
	}
}
