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
	/// has its own menu back.
	/// </summary>
	[ToolboxItem(false)]
	internal class Control0 : Control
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

		public Control0(Form form, SkinEngine engine)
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
			this.UpdateMenu();
		}

		/// <summary>
		/// Lays the visible top-level items out from the left, in rows of the system's menu height,
		/// starting a new row where an item would pass the right edge; the bar takes the rows' height.
		/// The items are listed once all are measured, as creating the handle may lay them out too.
		/// </summary>
		public void method_17()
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
				this.method_17();
			}
			else
			{
				if (this.host!=null)
				{
					this.host.Menu=null;
				}
				this.Visible=false;
				this.form.Menu=this.menu;
			}
		}

		private void OnSkinChanged(object sender, SkinChangedEventArgs e)
		{
			this.UpdateMenu();
			this.Invalidate();
		}

		/// <summary>
		/// The host form follows the bar's width; its move or resize lays the items out again.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			if (this.host!=null)
			{
				this.host.Width=this.Width;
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
