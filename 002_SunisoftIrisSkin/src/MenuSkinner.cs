/*
 * Skins a WinForms Menu by switching its items to owner-draw and painting them from the
 * SkinEngine's current colors, brushes and bitmaps. The constructor walks the whole menu tree once
 * through UpdateOwnerDraw and hooks CurrentSkinChanged, so each skin change repeats that walk.
 * While the skin is active, items are owner-drawn: OnMeasureItem sizes them and OnDrawItem paints
 * them. When inactive, OwnerDraw is turned off and OnDrawItem returns early. The 26-pixel left bar
 * width is shared by the painting code and the separator call, so both must change together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Sunisoft.IrisSkin.InternalControls;

namespace Sunisoft.IrisSkin {
	[ToolboxItem(false)]
	internal class MenuSkinner {
		/// <summary>
		/// With a null menu, no handlers are built and no skin event is hooked. The delegates are
		/// created once so the same instances go to every item.
		/// </summary>
		public MenuSkinner(SkinEngine engine, Menu menu){
			this.skinEngine=engine;
			this.ownedMenu = menu;
			if( menu == null ) return;

			//这里创建了两个委托，分别跟后面的两个事件处理相关
			this.measureItemHandler=new MeasureItemEventHandler(this.OnMeasureItem);
			this.drawItemHandler=new DrawItemEventHandler(this.OnDrawItem);
			this.UpdateOwnerDraw();
			engine.CurrentSkinChanged+=new SkinChanged(this.OnSkinChanged);
		}
		private bool IsSkinActive
		{
			get
			{
				return this.skinEngine.RealActive;
			}
		}
		private void AttachOwnerDraw(System.Collections.ArrayList menuItems)
		{
			foreach(MenuItem menuItem in menuItems )
			{
				menuItem.OwnerDraw=true;
				menuItem.MeasureItem+=this.measureItemHandler;
				menuItem.DrawItem+=this.drawItemHandler;
			}
		}
		/// <summary>
		/// Items directly under a MainMenu keep default painting. Other items are painted in
		/// layers: bar and body (or highlight and border), then the check image, the text and the
		/// right-aligned shortcut.
		/// </summary>
		private void OnDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			//菜单的背景绘制
			if(!this.IsSkinActive)
				return;

			MenuItem menuItem=sender as MenuItem;
			if( menuItem.Parent is MainMenu )
				return;

			if(menuItem==null)
				return ;

			Rectangle rectangle=e.Bounds;
			SkinHelper.GetMenuFont();
			if(menuItem.Text=="-")
			{
				// Separator rows still paint the 26-pixel bar so it runs unbroken down the popup,
				// then the body, then a line starting 4 pixels past the bar.
				Rectangle area=Rectangle.FromLTRB(rectangle.Left,rectangle.Top,rectangle.Left+26,rectangle.Bottom);
				// A gradient brush is built only when the two bar colors differ. Equal colors use
				// the stored solid brush instead, and the same rule repeats for normal rows.
				if(skinEngine.Res.Colors.SKIN2_LEFTBARSTARTCOLOR!=skinEngine.Res.Colors.SKIN2_LEFTBARENDCOLOR)
				{
					using(LinearGradientBrush linearGradientBrush=new LinearGradientBrush(area,skinEngine.Res.Colors.SKIN2_LEFTBARSTARTCOLOR,skinEngine.Res.Colors.SKIN2_LEFTBARENDCOLOR,LinearGradientMode.Horizontal))
					{
						e.Graphics.FillRectangle(linearGradientBrush,area);
					}
				}
				else
				{
					FillRect(e.Graphics,area,skinEngine.Res.Brushes.SKIN2_LEFTBARSTARTCOLOR);
				}
				area=Rectangle.FromLTRB(rectangle.Left+26,rectangle.Top,rectangle.Right,rectangle.Bottom);
				FillRect(e.Graphics,area,skinEngine.Res.Brushes.SKIN2_MENUITEMCOLOR);
				DrawSeparator(e.Graphics,rectangle,SeparatorPen,26);
				return ;	
			}
			//菜单项高亮选择
			if((e.State & DrawItemState.Selected)==DrawItemState.Selected && (e.State & DrawItemState.Disabled)!=DrawItemState.Disabled )
			{
				FillRect(e.Graphics,rectangle,skinEngine.Res.Brushes.SKIN2_SELECTEDMENUCOLOR);
				DrawBorder(e.Graphics,rectangle,skinEngine.Res.Brushes.SKIN2_SELECTEDMENUBORDERCOLOR);
			}				
			else
			{
				// Reached for unselected items and for disabled ones. A disabled item never gets
				// the highlight even when selected.
				Rectangle area=Rectangle.FromLTRB(rectangle.Left,rectangle.Top,rectangle.Left+26,rectangle.Bottom);
				if(skinEngine.Res.Colors.SKIN2_LEFTBARSTARTCOLOR!=skinEngine.Res.Colors.SKIN2_LEFTBARENDCOLOR)
				{
					using(LinearGradientBrush linearGradientBrush=new LinearGradientBrush(area,skinEngine.Res.Colors.SKIN2_LEFTBARSTARTCOLOR,skinEngine.Res.Colors.SKIN2_LEFTBARENDCOLOR,LinearGradientMode.Horizontal))
					{
						e.Graphics.FillRectangle(linearGradientBrush,area);
					}
				}
				else
				{
					FillRect(e.Graphics,area,skinEngine.Res.Brushes.SKIN2_LEFTBARSTARTCOLOR);
				}
				area=Rectangle.FromLTRB(rectangle.Left+26,rectangle.Top,rectangle.Right,rectangle.Bottom);
				FillRect(e.Graphics,area,skinEngine.Res.Brushes.SKIN2_MENUITEMCOLOR);

			}
			Brush brush;
			// Disabled wins over selected: a disabled, selected item still gets the gray
			// DisabledBrush.
			if((e.State & DrawItemState.Disabled)!=DrawItemState.Disabled)
			{
				if((e.State & DrawItemState.Selected)==DrawItemState.Selected)
				{
					brush=skinEngine.Res.Brushes.SKIN2_SELECTEDMENUFONTCOLOR;
				}
				else
				{
					brush=skinEngine.Res.Brushes.SKIN2_MENUITEMFONTCOLOR;
				}
			}
			else
			{
				brush=MenuSkinner.DisabledBrush;
			}
			if(menuItem.Checked)
			{
				Image image;
				if(menuItem.RadioCheck)
				{
					// Radio-style checks use image 1 of the embedded popup strip, and plain checks
					// use the skin bitmap. Both are drawn at original size at the item's top-left
					// corner.
					image=MenuSkinner.PopupImages.Images[1];
				}
				else
				{
					image=skinEngine.Res.Bitmaps.SKIN2_CHECKEDMENUICON;
				}
				e.Graphics.DrawImageUnscaled(image,rectangle.X,rectangle.Y);
			}
			// Text starts 30 pixels in, 4 past the 26-pixel bar, which keeps the check image area
			// clear.
			Rectangle textRectangle=Rectangle.FromLTRB(rectangle.Left+30,rectangle.Top,rectangle.Right,rectangle.Bottom);
			ContextMenu contextMenu=menuItem.GetContextMenu();
			// Right-to-left format comes only from an owning ContextMenu. Items with no context
			// menu use left format.
			if(contextMenu!=null && (contextMenu.RightToLeft & RightToLeft.Yes)==RightToLeft.Yes)
			{
				e.Graphics.DrawString(menuItem.Text,e.Font,brush,textRectangle,SkinHelper.RtlLeftFormat);
			}
			else
			{
				e.Graphics.DrawString(menuItem.Text,e.Font,brush,textRectangle,SkinHelper.LeftFormat);
			}
			if(menuItem.Shortcut!=Shortcut.None)
			{
				// The shortcut spans the item's width but is right-aligned 10 pixels short of the
				// edge, matching the 10 pixels OnMeasureItem adds.
				Rectangle shortcutRectangle=Rectangle.FromLTRB(rectangle.Left,rectangle.Top,rectangle.Right-10,rectangle.Bottom);
				e.Graphics.DrawString(SkinHelper.ShortcutToString(menuItem.Shortcut),e.Font,brush,shortcutRectangle,SkinHelper.RightFormat);
			}
		}
		private void OnMeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			//菜单
			MenuItem menuItem=sender as MenuItem;
			if(menuItem==null)
				return ;

			if(menuItem.Parent is MainMenu || menuItem.Parent is ContextMenu)
			{
				e.ItemHeight=0;
				e.ItemWidth =0;
			}

			Font font=SkinHelper.GetMenuFont();

			SizeF textSize=e.Graphics.MeasureString(menuItem.Text,font,0,SkinHelper.LeftFormat);

			//设置菜单的高度，宽度
			if(menuItem.Text=="-")
			{
				e.ItemHeight=5; 
			}
			else
			{
				// Example: text measured 15 pixels high gives a 20-pixel row. A separator is fixed
				// at 5 whatever its text measures.
				e.ItemHeight=(int)textSize.Height+5;
			}

			// 33 pixels go on top of the text width; for example, text 60 wide gives 93 before any
			// shortcut column.
			e.ItemWidth=(int)textSize.Width+33;
			bool hasShortcut=false;
			int shortcutWidth=0;
			if(menuItem.Parent!=null )
			{
				// Every sibling's shortcut is measured, not just this item's, so each item in one
				// popup gets the same extra column and the shortcuts line up. With a widest
				// shortcut of 40, the 93 above becomes 143.
				foreach(MenuItem sibling in menuItem.Parent.MenuItems)
				{
					//原来是这样发现菜单项有快捷键
					if(sibling.Shortcut!=Shortcut.None)
					{
						hasShortcut=true;
						int width=(int)e.Graphics.MeasureString(SkinHelper.ShortcutToString(sibling.Shortcut),font,0,SkinHelper.RightFormat).Width;
						if(shortcutWidth<width)
						{
							shortcutWidth=width;
						}
					}
				}
			}
			if(hasShortcut)
			{
				e.ItemWidth+=shortcutWidth;
				e.ItemWidth+=10;
			}
		}
		private void OnSkinChanged(object sender, SkinChangedEventArgs e)
		{
			this.UpdateOwnerDraw();
		}
		private void UpdateOwnerDraw()
		{
			// Breadth-first walk: pending works as a queue of items that have children. Each item
			// at every level gets OwnerDraw set to the current state and is added to menuItems.
			bool active=this.IsSkinActive;
			System.Collections.ArrayList pending=new System.Collections.ArrayList();
			System.Collections.ArrayList menuItems=new System.Collections.ArrayList();
			foreach(MenuItem menuItem in this.OwnedMenu.MenuItems)
			{
				//遍历菜单的子菜单(第一级)
				menuItem.OwnerDraw=active;
				menuItems.Add(menuItem);
				if(menuItem.MenuItems.Count>0)
				{
					pending.Add(menuItem);						
				}
			}
			while(pending.Count>0)
			{
				MenuItem menuItem;
				menuItem=(MenuItem)pending[0];
				pending.RemoveAt(0);
				foreach(MenuItem child in menuItem.MenuItems)
				{
					child.OwnerDraw=active;
					menuItems.Add(child);
					if(child.MenuItems.Count>0)
					{
						pending.Add(child);	
					}
				}
			}
			// Handlers are attached only when active, and nothing is detached when inactive.
			// OwnerDraw false leaves Windows drawing the items itself.
			if(active)
			{
				this.AttachOwnerDraw(menuItems);
			}
		}
		public static void FillRect(Graphics graphics, Rectangle bounds, Brush brush)
		{
			graphics.FillRectangle(brush,bounds);
		}
		public static void DrawSeparator(Graphics graphics, Rectangle bounds, System.Drawing.Pen pen, int leftBarWidth)
		{
			// Example: bounds from x 0 to 100 with a 26-pixel bar draw from x 30 to 98, 2 pixels
			// below the top, inside a 5-pixel separator row.
			graphics.DrawLine(pen,bounds.Left+leftBarWidth+4,bounds.Top+2,bounds.Right-2,bounds.Top+2);
		}
		public static void DrawBorder(Graphics graphics, Rectangle bounds, Brush brush)
		{
			System.Drawing.Pen pen=new System.Drawing.Pen(brush,1f);
			// One pixel comes off the right and bottom because DrawRectangle's outline reaches x
			// plus width, which keeps the border inside bounds. The pen is disposed after each
			// call.
			graphics.DrawRectangle(pen,Rectangle.FromLTRB(bounds.Left,bounds.Top,bounds.Right-1,bounds.Bottom-1));
			pen.Dispose();
		}
		public Menu OwnedMenu
		{
			get
			{
				return this.ownedMenu;
			}
		}
		private SkinEngine skinEngine;
		private Menu ownedMenu;
		private MeasureItemEventHandler measureItemHandler;
		private DrawItemEventHandler drawItemHandler;
		/// <summary>
		/// Shared by all instances and filled once by the static constructor from an embedded
		/// bitmap cut into 16x16 images.
		/// </summary>
		protected static ImageList PopupImages=null;
		/// <summary>
		/// These static GDI+ objects are shared by every skinner for the life of the process, so
		/// callers must not dispose them.
		/// </summary>
		private static System.Drawing.Pen SeparatorPen=new System.Drawing.Pen(System.Drawing.Color.FromArgb(132,130,132),1f);
		internal static Brush DisabledBrush=new SolidBrush(Color.Gray);
		static MenuSkinner(){
			PopupImages=ResourceImageLoader.LoadImageList(Type.GetType("Sunisoft.IrisSkin.SkinEngine"),"Sunisoft.IrisSkin.ImagesPopupMenu.bmp",new System.Drawing.Size(16,16),new System.Drawing.Point(0,0));
		}
	}
}
