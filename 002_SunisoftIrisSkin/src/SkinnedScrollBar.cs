/*
 * Overlays a host ScrollBar with a control that draws it from the skin and sends the host's mouse
 * input back to it. The constructor adds the overlay next to the host, and painting from OnPaint
 * or PaintToHandle goes through DrawScrollBar. DrawScrollBar buffers the image in a bitmap and
 * calls DrawHorizontal or DrawVertical. Those two methods size and place the thumb from the host's
 * Value, LargeChange, Minimum and Maximum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sunisoft.IrisSkin;

namespace Sunisoft.IrisSkin
{
	internal class SkinnedScrollBar : Control
	{
		private ScrollBar hostScrollBar;
		private SkinEngine skinEngine;
		private bool isHorizontal;

		/// <summary>
		/// The overlay joins the host's parent, or the grandparent when the parent is a
		/// TableLayoutPanel. With no parent, or a TableLayoutPanel that has none, it is added
		/// nowhere, and its bounds are not set here.
		/// </summary>
		public SkinnedScrollBar (ScrollBar host, SkinEngine engine, bool hScroll)
		{
			hostScrollBar = host;
			skinEngine = engine;
			isHorizontal = hScroll;

			if (host.Parent != null)
			{
				if (host.Parent is TableLayoutPanel)
				{
					if (host.Parent.Parent != null)
					{
						host.Parent.Parent.SuspendLayout();
						host.Parent.Parent.Controls.Add(this);
						host.Parent.Parent.ResumeLayout();
					}
				}
				else
				{
					host.Parent.SuspendLayout();
					host.Parent.Controls.Add(this); 
					host.Parent.ResumeLayout();
				}
			}
		}

		/// <summary>
		/// Paints outside a WM_PAINT message through a Graphics made from the window handle.
		/// Reading Handle creates the window if it does not yet exist.
		/// </summary>
		public void PaintToHandle()
		{
			using (Graphics graphics = Graphics.FromHwnd(this.Handle))
			{
				DrawScrollBar(graphics);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawScrollBar(e.Graphics);
		}
				
		/// <summary>
		/// The four mouse messages are queued to the host with PostMessage and never reach
		/// base.WndProc, so the overlay itself ignores them. Every other message, and all messages
		/// when there is no host, goes through normally.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (hostScrollBar != null)
			{
				switch ((uint) m.Msg)
				{
					case Win32Definitions.WM_MOUSEMOVE:
					case Win32Definitions.WM_LBUTTONDOWN:
					case Win32Definitions.WM_RBUTTONDOWN:
					case Win32Definitions.WM_MOUSEWHEEL:
						// Under Mono a scroll bar finds its arrows and thumb only when it paints, and
						// beneath the overlay nothing makes it paint; so it paints, unseen, before a
						// click reaches it.
						if (m.Msg == Win32Definitions.WM_LBUTTONDOWN)
							hostScrollBar.Refresh();
						NativeMethods.PostMessage(hostScrollBar.Handle, (uint) m.Msg, m.WParam, m.LParam);
						return;
				}
			}
			base.WndProc(ref m);
		}
		
		private void DrawHorizontal(Graphics graphics, ScrollBar scrollBar, Rectangle bounds)
		{
			graphics.FillRectangle(skinEngine.Res.ScrollBarRes.BackColorBrush, bounds);
			
			// Capping each button at half the width keeps the two buttons from overlapping; a
			// 20-pixel bar gets two 10-pixel buttons.
			int buttonWidth = Math.Min(16, this.Width / 2);
			Bitmap skinImage = skinEngine.Res.ScrollBarRes.UpButton[1, 0];

			Rectangle srcRect = new Rectangle(0, 0, skinImage.Width, skinImage.Height);
			Rectangle destRect = new Rectangle(bounds.X, bounds.Y, 
				buttonWidth, bounds.Height);
			graphics.DrawImage(skinImage, destRect, srcRect, GraphicsUnit.Pixel);
			
			skinImage = skinEngine.Res.ScrollBarRes.DownButton[1, 0];
			srcRect = new Rectangle(0, 0, skinImage.Width, skinImage.Height);
			destRect = new Rectangle(bounds.Right - buttonWidth, bounds.Y, 
				buttonWidth, bounds.Height);
			graphics.DrawImage(skinImage , destRect, srcRect, GraphicsUnit.Pixel);
			
			int value = scrollBar.Value;
			int largeChange = scrollBar.LargeChange;
			// A LargeChange of 0 would give a zero-length thumb, so it counts as 1.
			if(largeChange == 0) 
				largeChange = 1;

			int lineSlotWidth = bounds.Width - buttonWidth * 2;
			// Example: width 200 and 16-pixel buttons give a 168-pixel slot; with Minimum 0,
			// Maximum 99 and LargeChange 10 the thumb is 168*10/100 = 16. A thumb under 10 pixels
			// is raised to 10 when the slot allows it.
			int sliderWidth = lineSlotWidth * largeChange / (scrollBar.Maximum - scrollBar.Minimum+1);
			if(sliderWidth<10 && lineSlotWidth >= 10)
				sliderWidth = 10;

			int offset;
			// When LargeChange covers the whole range the divisor below would be zero, so the
			// thumb sits at 0. Continuing the example, Value 45 gives (168-16)*45/(100-10) = 76.
			if(largeChange == scrollBar.Maximum - scrollBar.Minimum+1)
				offset = 0;
			else
				offset = (lineSlotWidth - sliderWidth) * (value - scrollBar.Minimum) / 
					(scrollBar.Maximum - scrollBar.Minimum + 1 - largeChange);
			
			// Clamping keeps the thumb inside the slot even when Value lies outside the range.
			if(offset < 0) 
				offset = 0;
			if(offset > lineSlotWidth - sliderWidth)
				offset = lineSlotWidth - sliderWidth;

			if(lineSlotWidth >= 10)
			{
				// Right-to-left mirrors the offset from the right edge; the example thumb then
				// starts at 200-16-76-16 = 92.
				if ((hostScrollBar.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
					destRect = new Rectangle(bounds.Right - buttonWidth - offset - sliderWidth, 
						bounds.Top, sliderWidth, bounds.Height);
				else
					destRect = new Rectangle(bounds.Left + buttonWidth + offset, 
						bounds.Top, sliderWidth, bounds.Height);
				SkinHelper.DrawScrollThumb(skinEngine, graphics, destRect, false);
			}
		}
		
		private void DrawVertical(Graphics graphics,  ScrollBar scrollBar, Rectangle bounds)
		{
			graphics.FillRectangle(skinEngine.Res.Brushes.SKIN2_SCROLLBARCOLOR, bounds);
			
			int buttonHeight = Math.Min(16, this.Height / 2);
			Bitmap skinImage = skinEngine.Res.ScrollBarRes.UpButton[0,0];
			Rectangle srcRect = new Rectangle(0, 0, skinImage.Width, skinImage.Height);
			Rectangle destRect = new Rectangle(bounds.X, bounds.Y, 
				bounds.Width, buttonHeight);
			graphics.DrawImage(skinImage, destRect, srcRect, GraphicsUnit.Pixel);
			
			skinImage = skinEngine.Res.ScrollBarRes.DownButton[0,0] ;
			srcRect = new Rectangle(0, 0, skinImage.Width, skinImage.Height);
			destRect = new Rectangle(bounds.X, bounds.Bottom - buttonHeight,  
				bounds.Width, buttonHeight);
			graphics.DrawImage(skinImage, destRect, srcRect, GraphicsUnit.Pixel);
			
			int value = scrollBar.Value;
			int largeChange = scrollBar.LargeChange;
			if(largeChange == 0) 
				largeChange = 1;

			// This uses the same arithmetic as DrawHorizontal, applied along the height, and has
			// no right-to-left mirroring.
			int lineSlotHeight = bounds.Height - buttonHeight * 2;
			int sliderHeight = lineSlotHeight * largeChange / (scrollBar.Maximum - scrollBar.Minimum + 1);
			if(sliderHeight<10 && lineSlotHeight >= 10)
				sliderHeight = 10;

			int offset;
			if(largeChange == scrollBar.Maximum - scrollBar.Minimum+1)
				offset = 0;
			else
				offset = (lineSlotHeight - sliderHeight) * (value - scrollBar.Minimum) / 
					(scrollBar.Maximum - scrollBar.Minimum + 1 - largeChange);
			
			if(offset < 0) 
				offset = 0;
			if(offset > lineSlotHeight - sliderHeight)
				offset = lineSlotHeight - sliderHeight;
			if(lineSlotHeight >= 10)
			{
				destRect = new Rectangle(bounds.Left, bounds.Top + buttonHeight + offset,
					bounds.Width, sliderHeight);
				SkinHelper.DrawScrollThumb(skinEngine, graphics, destRect, true);
			}
		}

		private void DrawScrollBar(Graphics graphics)
		{
			// A zero-size area returns early because a Bitmap cannot be created with a width or
			// height of 0.
			if(base.ClientRectangle.Width<=0)
				return;
			if(base.ClientRectangle.Height<=0)
				return;
			if (isHorizontal)
			{
				// Background, buttons and thumb are drawn to a bitmap first and then copied in one
				// step, so the partly drawn layers never show on screen.
				using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
				{
					using (Graphics bufferGraphics = Graphics.FromImage(bitmap))
					{
						DrawHorizontal(bufferGraphics, hostScrollBar, this.ClientRectangle);
					}
					graphics.DrawImageUnscaled(bitmap, 0, 0);
				}
			}
			else
			{
				using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
				{
					using (Graphics bufferGraphics = Graphics.FromImage(bitmap))
					{
						this.DrawVertical(bufferGraphics, hostScrollBar, this.ClientRectangle);
					}
					graphics.DrawImageUnscaled(bitmap, 0, 0);
				}
			}
		}
	}
}
