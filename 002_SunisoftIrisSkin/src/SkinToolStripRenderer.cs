using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// Paints tool strips, menu strips, status strips and their drop-downs in the skin's toolbar
	/// and menu colours. The engine's resources are read at each paint, so a new skin file shows
	/// at the next repaint.
	/// </summary>
	internal class SkinToolStripRenderer : ToolStripRenderer
	{
		/// <summary>
		/// Width of the left bar in a drop-down, as MenuSkinner draws it.
		/// </summary>
		private const int LeftBarWidth = 26;

		private SkinEngine skinEngine;

		public SkinToolStripRenderer(SkinEngine engine)
		{
			this.skinEngine = engine;
		}

		private SkinRes Res
		{
			get
			{
				return this.skinEngine.Res;
			}
		}

		/// <summary>
		/// A drop-down takes the menu item colour. A strip takes the skin's toolbar bitmap
		/// stretched over it, as ToolBarSkin draws it, or without one a vertical gradient between
		/// the toolbar's start and end colours.
		/// </summary>
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			Rectangle bounds = new Rectangle(Point.Empty, e.ToolStrip.Size);
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			if (e.ToolStrip is ToolStripDropDown)
			{
				e.Graphics.FillRectangle(this.Res.Brushes.SKIN2_MENUITEMCOLOR, bounds);
				return;
			}
			Bitmap toolBar = this.Res.Bitmaps.SKIN2_TOOLBAR;
			if (toolBar != null)
			{
				e.Graphics.DrawImage(toolBar, bounds, 0, 0, toolBar.Width, toolBar.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipYAttributes);
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(bounds, this.Res.Colors.SKIN2_TOOLBARSTARTCOLOR, this.Res.Colors.SKIN2_TOOLBARENDCOLOR, LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(brush, bounds);
			}
		}

		/// <summary>
		/// A drop-down gets a frame and a tool strip a line under it, in the toolbar border colour;
		/// menu and status strips get none.
		/// </summary>
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			using (Pen pen = new Pen(this.Res.Colors.SKIN2_TOOLBARBORDERCOLOR))
			{
				if (e.ToolStrip is ToolStripDropDown)
				{
					e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
				}
				else if (!(e.ToolStrip is MenuStrip) && !(e.ToolStrip is StatusStrip))
				{
					e.Graphics.DrawLine(pen, 0, e.ToolStrip.Height - 1, e.ToolStrip.Width, e.ToolStrip.Height - 1);
				}
			}
		}

		/// <summary>
		/// The left bar of a drop-down: a horizontal gradient between the left bar's colours.
		/// </summary>
		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
		{
			Rectangle bar = e.AffectedBounds;
			if (bar.Width <= 0 || bar.Height <= 0)
			{
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(bar, this.Res.Colors.SKIN2_LEFTBARSTARTCOLOR, this.Res.Colors.SKIN2_LEFTBARENDCOLOR, LinearGradientMode.Horizontal))
			{
				e.Graphics.FillRectangle(brush, bar);
			}
		}

		/// <summary>
		/// A selected or open menu item is filled and framed in the selected menu colours; others
		/// show the strip behind them.
		/// </summary>
		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			if (e.Item.Enabled && (e.Item.Selected || e.Item.Pressed))
			{
				Rectangle rect = new Rectangle(Point.Empty, e.Item.Size);
				MenuSkinner.FillRect(e.Graphics, rect, this.Res.Brushes.SKIN2_SELECTEDMENUCOLOR);
				MenuSkinner.DrawBorder(e.Graphics, rect, this.Res.Brushes.SKIN2_SELECTEDMENUBORDERCOLOR);
			}
		}

		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			ToolStripButton button = e.Item as ToolStripButton;
			this.DrawButton(e.Graphics, e.Item, button != null && button.Checked);
		}

		protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
		{
			this.DrawButton(e.Graphics, e.Item, false);
		}

		/// <summary>
		/// A pressed or checked button takes the toolbar's down colour, a button under the mouse
		/// its hover colour, each framed in the toolbar border colour; a button at rest shows the
		/// strip.
		/// </summary>
		private void DrawButton(Graphics graphics, ToolStripItem item, bool isChecked)
		{
			Brush brush;
			if (!item.Enabled)
			{
				return;
			}
			if (item.Pressed || isChecked)
			{
				brush = this.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR;
			}
			else if (item.Selected)
			{
				brush = this.Res.Brushes.SKIN2_TOOLBARONCOLOR;
			}
			else
			{
				return;
			}
			Rectangle rect = new Rectangle(Point.Empty, item.Size);
			MenuSkinner.FillRect(graphics, rect, brush);
			MenuSkinner.DrawBorder(graphics, rect, this.Res.Brushes.SKIN2_TOOLBARBORDERCOLOR);
		}

		/// <summary>
		/// A line in the toolbar border colour: down the middle of a vertical separator, across a
		/// horizontal one, in a drop-down starting after the left bar.
		/// </summary>
		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
		{
			Rectangle rect = new Rectangle(Point.Empty, e.Item.Size);
			using (Pen pen = new Pen(this.Res.Colors.SKIN2_TOOLBARBORDERCOLOR))
			{
				if (e.Vertical)
				{
					e.Graphics.DrawLine(pen, rect.Width / 2, 3, rect.Width / 2, rect.Height - 4);
				}
				else
				{
					MenuSkinner.DrawSeparator(e.Graphics, rect, pen, e.Item.IsOnDropDown ? LeftBarWidth : 0);
				}
			}
		}

		/// <summary>
		/// A checked menu item shows the skin's check icon where it has one.
		/// </summary>
		protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
		{
			Bitmap icon = this.Res.Bitmaps.SKIN2_CHECKEDMENUICON;
			if (icon == null)
			{
				base.OnRenderItemCheck(e);
				return;
			}
			e.Graphics.DrawImage(icon, e.ImageRectangle);
		}

		/// <summary>
		/// Menu items take the menu font colours, selected or not; other items the control font
		/// colour. A disabled item keeps the grey it is given.
		/// </summary>
		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
		{
			if (e.Item.Enabled)
			{
				e.TextColor = this.GetTextColor(e.Item);
			}
			base.OnRenderItemText(e);
		}

		protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
		{
			if (e.Item != null && e.Item.Enabled)
			{
				e.ArrowColor = this.GetTextColor(e.Item);
			}
			base.OnRenderArrow(e);
		}

		private Color GetTextColor(ToolStripItem item)
		{
			if (!(item is ToolStripMenuItem))
			{
				return this.Res.Colors.SKIN2_CONTROLFONTCOLOR;
			}
			return (item.Selected || item.Pressed) ? this.Res.Colors.SKIN2_SELECTEDMENUFONTCOLOR : this.Res.Colors.SKIN2_MENUITEMFONTCOLOR;
		}
	}
}
