/*
 * Form that holds a MainMenu and redoes the menu bar's layout and paint each time its window
 * position changes.
 */
using System;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin.InternalControls
{
	internal class MenuHostForm : Form
	{
		private MenuBar menuBar;
		private bool isCreating=true;

		public MenuHostForm(MenuBar menuBar, MainMenu menu)
		{
			this.menuBar=menuBar;
			this.Menu=menu;
			// Reading Handle creates the window now; isCreating stays true until that returns, so
			// changes during creation skip the bar.
			IntPtr handle=this.Handle;
			this.isCreating=false;
		}

		protected override void WndProc(ref Message m)
		{
			// Each move or resize refreshes the menu bar.
			if (m.Msg==Win32Definitions.WM_WINDOWPOSCHANGED && (!this.isCreating))
			{
				this.menuBar.LayoutItems();
				this.menuBar.Invalidate();
			}

			base.WndProc (ref m);
		}
	}
}
