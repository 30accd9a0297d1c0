using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin.InternalControls
{
	/// <summary>
	/// The menu bar of a skinned form, docked at its top: draws the top-level items of the form's
	/// MainMenu in the skin's colours and opens their popups. While skinning is on, a hidden
	/// MenuHostForm holds the menu in place of the form; while it is off the bar hides and the form
	/// has its own menu back. The form's other controls stand below the bar, and the menu's
	/// shortcut keys run their items, as they do with the form's own menu.
	/// </summary>
	[ToolboxItem(false)]
	internal class MenuBar : Control, IMessageFilter
	{
		/// <summary>
		/// The laid-out top-level items (SkinnedItem), in the menu's order.
		/// </summary>
		internal readonly ArrayList Items=new ArrayList();

		private Form form;
		private SkinEngine engine;
		private MainMenu menu;
		private MenuHostForm host;
		private SkinnedItem hotItem;
		private SkinnedItem openItem;
		/// <summary>
		/// How far the form's controls that are not docked have been moved down below the bar.
		/// </summary>
		private int offset;

		public MenuBar(Form form, SkinEngine engine)
		{
			this.form=form;
			this.engine=engine;
			this.menu=form.Menu;
			this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer|ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.Font=SkinHelper.GetMenuFont();
			this.Dock=DockStyle.Top;
			form.Controls.Add(this);
			// Last in the collection is docked first, so the bar stays above other top-docked controls.
			this.SendToBack();
			engine.CurrentSkinChanged+=new SkinChanged(this.OnSkinChanged);
			form.ControlAdded+=new ControlEventHandler(this.OnFormControlAdded);
			Application.AddMessageFilter(this);
			this.UpdateMenu();
		}

		/// <summary>
		/// Moves the form's controls that are not docked by the change of the space the bar takes
		/// (docked ones the form lays out below the bar itself). Where the form has laid them out
		/// for its client size, those anchored to its top move; one anchored to the bottom as well
		/// keeps its bottom edge, and one anchored to the bottom alone stays. Where it has not,
		/// every one moves as it is.
		/// </summary>
		private void MoveControls(int top, bool laidOut)
		{
			int delta=top-this.offset;
			this.offset=top;
			foreach (Control control in this.form.Controls)
			{
				this.MoveControl(control, delta, laidOut);
			}
		}

		private void MoveControl(Control control, int delta, bool laidOut)
		{
			AnchorStyles anchor=laidOut ? control.Anchor&(AnchorStyles.Top|AnchorStyles.Bottom) : AnchorStyles.Top;
			if (control!=this && control.Dock==DockStyle.None && anchor!=AnchorStyles.Bottom)
			{
				int height=anchor==(AnchorStyles.Top|AnchorStyles.Bottom) ? control.Height-delta : control.Height;
				control.SetBounds(control.Left, control.Top+delta, control.Width, height);
			}
		}

		private void OnFormControlAdded(object sender, ControlEventArgs e)
		{
			this.MoveControl(e.Control, this.offset, true);
		}

		/// <summary>
		/// A key pressed in the form runs the enabled item whose Shortcut it is, while the bar
		/// stands in for the menu.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if ((m.Msg!=Win32Definitions.WM_KEYDOWN && m.Msg!=Win32Definitions.WM_SYSKEYDOWN) || !this.engine.RealActive)
			{
				return false;
			}
			Control target=Control.FromChildHandle(m.HWnd);
			if (target==null || target.FindForm()!=this.form)
			{
				return false;
			}
			MenuItem item=FindShortcut(this.menu.MenuItems, (Shortcut)((int)m.WParam|(int)Control.ModifierKeys));
			if (item==null)
			{
				return false;
			}
			item.PerformClick();
			return true;
		}

		/// <summary>
		/// The enabled item with the shortcut, looked for under enabled items only.
		/// </summary>
		private static MenuItem FindShortcut(Menu.MenuItemCollection items, Shortcut shortcut)
		{
			foreach (MenuItem item in items)
			{
				if (!item.Enabled)
				{
					continue;
				}
				if (item.Shortcut==shortcut)
				{
					return item;
				}
				MenuItem found=FindShortcut(item.MenuItems, shortcut);
				if (found!=null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Lays the visible top-level items out from the left, in rows of the system's menu height,
		/// starting a new row where an item would pass the right edge; the bar takes the rows' height.
		/// The items are listed once all are measured, as creating the handle may lay them out too.
		/// </summary>
		public void LayoutItems()
		{
			int rowHeight=SystemInformation.MenuHeight;
			int x=0;
			int y=0;
			ArrayList items=new ArrayList();
			using (Graphics graphics=this.CreateGraphics())
			{
				foreach (MenuItem menuItem in this.menu.MenuItems)
				{
					if (!menuItem.Visible)
					{
						continue;
					}
					int width=(int)graphics.MeasureString(menuItem.Text, this.Font, 0, SkinHelper.CenterFormat).Width+12;
					if (x>0 && x+width>this.Width)
					{
						x=0;
						y+=rowHeight;
					}
					items.Add(new SkinnedItem(menuItem, new Rectangle(x, y, width, rowHeight)));
					x+=width;
				}
			}
			this.Items.Clear();
			this.Items.AddRange(items);
			this.Height=y+rowHeight;
		}

		/// <summary>
		/// Runs a top-level item: one without entries is clicked, one with entries shows them as a
		/// popup under it. The entries move into the popup while it shows, so the handlers see the
		/// very items they were added to, and move back when it closes.
		/// </summary>
		internal void OpenItem(SkinnedItem item)
		{
			MenuItem menuItem=item.Item;
			if (menuItem.MenuItems.Count==0)
			{
				menuItem.PerformClick();
				return;
			}
			MenuItem[] entries=new MenuItem[menuItem.MenuItems.Count];
			menuItem.MenuItems.CopyTo(entries, 0);
			using (ContextMenu popup=new ContextMenu())
			{
				popup.MenuItems.AddRange(entries);
				this.openItem=item;
				this.Invalidate();
				try
				{
					popup.Show(this, new Point(item.Bounds.Left, item.Bounds.Bottom));
				}
				finally
				{
					menuItem.MenuItems.AddRange(entries);
					this.openItem=null;
					this.hotItem=null;
					this.Invalidate();
				}
			}
		}

		private SkinnedItem ItemAt(Point point)
		{
			foreach (SkinnedItem item in this.Items)
			{
				if (item.Bounds.Contains(point))
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Takes the menu from the form while the engine skins, and gives it back while it does not.
		/// </summary>
		private void UpdateMenu()
		{
			if (this.engine.RealActive)
			{
				// While the menu goes the form's layout waits, so its controls keep their places
				// as its client area grows at the top; then all of them move below the bar.
				this.form.SuspendLayout();
				this.form.Menu=null;
				if (this.host==null)
				{
					this.host=new MenuHostForm(this, this.menu);
				}
				else
				{
					this.host.Menu=this.menu;
				}
				this.Visible=true;
				this.LayoutItems();
				this.MoveControls(this.Height, false);
				this.form.ResumeLayout();
			}
			else
			{
				if (this.host!=null)
				{
					this.host.Menu=null;
				}
				this.Visible=false;
				// The form lays its controls out again for the client area beside its menu.
				this.form.Menu=this.menu;
				this.MoveControls(0, true);
			}
		}

		private void OnSkinChanged(object sender, SkinChangedEventArgs e)
		{
			this.UpdateMenu();
			this.Invalidate();
		}

		/// <summary>
		/// The host form follows the bar's width; its move or resize lays the items out again. The
		/// form's controls follow the bar's height while it shows.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			if (this.host!=null)
			{
				this.host.Width=this.Width;
			}
			if (this.offset!=0)
			{
				this.MoveControls(this.Height, true);
			}
			base.OnSizeChanged(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			SkinnedItem item=this.ItemAt(e.Location);
			if (item!=this.hotItem)
			{
				this.hotItem=item;
				this.Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.hotItem=null;
			this.Invalidate();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// The item opens once the press has been handled, so the bar has let the mouse go before
		/// the popup takes it. A press on the open item only closes its popup.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			SkinnedItem item=this.ItemAt(e.Location);
			if (e.Button==MouseButtons.Left && item!=null && item!=this.openItem && item.Item.Enabled)
			{
				this.BeginInvoke(new ItemAction(this.OpenItem), new object[] { item });
			}
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Fills the bar with the skin's menu bar gradient; the item under the mouse or open is
		/// filled and framed in the selected top menu colours.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			SkinRes res=this.engine.Res;
			if (this.Width>0 && this.Height>0)
			{
				using (LinearGradientBrush brush=new LinearGradientBrush(this.ClientRectangle, res.Colors.SKIN2_MENUBARSTARTCOLOR, res.Colors.SKIN2_MENUBARENDCOLOR, LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
				}
			}
			foreach (SkinnedItem item in this.Items)
			{
				Brush fontBrush=res.Brushes.SKIN2_TOPMENUFONTCOLOR;
				if (!item.Item.Enabled)
				{
					fontBrush=MenuSkinner.DisabledBrush;
				}
				else if (item==this.openItem || (item==this.hotItem && this.openItem==null))
				{
					MenuSkinner.FillRect(e.Graphics, item.Bounds, res.Brushes.SKIN2_TOPSELECTEDMENUCOLOR);
					MenuSkinner.DrawBorder(e.Graphics, item.Bounds, res.Brushes.SKIN2_TOPSELECTEDMENUBORDERCOLOR);
					fontBrush=res.Brushes.SKIN2_TOPSELECTEDMENUFONTCOLOR;
				}
				e.Graphics.DrawString(item.Item.Text, this.Font, fontBrush, item.Bounds, SkinHelper.CenterFormat);
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Application.RemoveMessageFilter(this);
			}
			if (disposing && this.host!=null)
			{
				this.host.Menu=null;
				this.host.Dispose();
				this.host=null;
			}
			base.Dispose(disposing);
		}
	}
}
