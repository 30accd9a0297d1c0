/*
 * Draws a skinned scroll bar in a separate child window laid over one native scroll bar of a host
 * control, either horizontal or vertical. The overlay joins the host's parent, or the grandparent
 * when the parent is a TableLayoutPanel or SplitContainer, and starts with the host's bounds. The
 * owning code then resizes it and calls RenderScrollBar with native SCROLLBARINFO data.
 * Left-button presses and releases on the overlay are replayed to the host as non-client clicks on
 * its scroll bar, and wheel messages are passed on, so the host's own bar still does the scrolling
 * while the overlay only paints. Painting is composed in a bitmap first and then copied to the
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	internal class ScrollBarOverlay : Control
	{
		// Fields
        private Control hostControl;
		/// <summary>
		/// Picks which native bar is mirrored: OBJID_HSCROLL and skin image index 1 when true,
		/// OBJID_VSCROLL and index 0 when false.
		/// </summary>
		private bool isHorizontal;
		private SkinEngine skinEngine;
		/// <summary>
		/// Drag state kept by the owning control: press and track mouse positions, the tracked
		/// thumb span and whether a drag is active. Skin3rdControlWithScrollBar reads it into a
		/// local, changes it and stores it back whole.
		/// </summary>
		internal NativeLayoutInfo layoutInfo;

		// Methods
        public ScrollBarOverlay(Control host, SkinEngine engine, bool hScroll)
        {
            this.hostControl = host;
            this.skinEngine = engine;
            this.isHorizontal = hScroll;
            // Without a parent the overlay is added nowhere and stays detached.
            if (host.Parent != null)
            {
                try
                {
                    // For these container parents the overlay is added one level up rather than to
                    // the container itself, and nothing is added if the grandparent is null. Any
                    // exception from Controls.Add is swallowed.
                    if (((host.Parent is TableLayoutPanel) || (host.Parent is SplitContainer)))
                    {
                        if (host.Parent.Parent != null)
                        {
                            host.Parent.Parent.Controls.Add(this);
                        }
                    }
                    else
                    {
                        host.Parent.Controls.Add(this);
                    }
                }
                catch
                { }                
            }
            // The overlay starts out covering the whole host, and BringToFront puts it above the
            // host in z-order so its painting hides the native bar.
            this.Bounds = host.Bounds;
            this.BringToFront();
            this.TabStop = false;
        }

        /// <summary>
        /// The base is not called, so a back colour change skips the base Control handling.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
        }

        /// <summary>
        /// Re-reads the host's live scroll bar and renders only when that bar lies inside the host
        /// window. Its screen rectangle is made relative to the host window rectangle: a window
        /// left of 100 and a bar left of 283 give X 183. A negative offset or an empty size means
        /// there is no usable bar, so nothing is drawn and the old content stays.
        /// </summary>
        protected void PaintNativeScrollBar()
        {
            Win32Definitions.SCROLLBARINFO scrollbarinfo = new Win32Definitions.SCROLLBARINFO();
            scrollbarinfo.cbSize = 60;
            NativeRect.RECT lpRect = new NativeRect.RECT();
            NativeMethods.GetWindowRect(this.hostControl.Handle, ref lpRect);
            if (this.isHorizontal)
            {
                if (NativeMethods.GetScrollBarInfo(this.hostControl.Handle, Win32Definitions.OBJID_HSCROLL, ref scrollbarinfo))
                {
                    Rectangle rect = new Rectangle(scrollbarinfo.rcScrollBar.left - lpRect.left, scrollbarinfo.rcScrollBar.top - lpRect.top, scrollbarinfo.rcScrollBar.right - scrollbarinfo.rcScrollBar.left, scrollbarinfo.rcScrollBar.bottom - scrollbarinfo.rcScrollBar.top);
                    if (!(((rect.X < 0) || (rect.Y < 0)) || ((rect.Width <= 0) || (rect.Height <= 0))))
                    {
                        this.RenderScrollBar(scrollbarinfo);
                    }
                }
            }
            else if (NativeMethods.GetScrollBarInfo(this.hostControl.Handle, Win32Definitions.OBJID_VSCROLL, ref scrollbarinfo))
            {
                Rectangle rect = new Rectangle(scrollbarinfo.rcScrollBar.left - lpRect.left, scrollbarinfo.rcScrollBar.top - lpRect.top, scrollbarinfo.rcScrollBar.right - scrollbarinfo.rcScrollBar.left, scrollbarinfo.rcScrollBar.bottom - scrollbarinfo.rcScrollBar.top);
                if (!(((rect.X < 0) || (rect.Y < 0)) || ((rect.Width <= 0) || (rect.Height <= 0))))
                {
                    this.RenderScrollBar(scrollbarinfo);
                }
            }
        }

        protected override void WndProc(ref Message m)
		{
            System.IntPtr hitTest;            
            int pos;
			if (this.hostControl != null)
			{
				switch ((uint) m.Msg)
				{
					// It is replayed to the host as WM_NCLBUTTONDOWN with hit test HTHSCROLL or
					// HTVSCROLL and the screen position from GetMessagePos. Capture is released
					// first, and the overlay itself never handles the click.
					case Win32Definitions.WM_LBUTTONDOWN:
						// GetMessagePos packs the screen x in the low word and y in the high word,
						// which is the lParam form that non-client mouse messages use.
						pos = NativeMethods.GetMessagePos();
						if (this.isHorizontal)
						{	hitTest = (IntPtr) Win32Definitions.HTHSCROLL;	}
						else
						{	hitTest = (IntPtr) Win32Definitions.HTVSCROLL;	}
						NativeMethods.ReleaseCapture();
						NativeMethods.SendMessage(this.hostControl.Handle, Win32Definitions.WM_NCLBUTTONDOWN, hitTest, new IntPtr(pos));
						return;

					// Forwarded the same way, as WM_NCLBUTTONUP.
					case Win32Definitions.WM_LBUTTONUP:
						pos = NativeMethods.GetMessagePos();
						if (this.isHorizontal)
						{	hitTest = (IntPtr) Win32Definitions.HTHSCROLL;	}
						else
						{	hitTest = (IntPtr) Win32Definitions.HTVSCROLL;	}
						NativeMethods.ReleaseCapture();
						NativeMethods.SendMessage(this.hostControl.Handle, Win32Definitions.WM_NCLBUTTONUP, hitTest, new IntPtr(pos));
						return;

					// It is posted rather than sent, so the overlay does not wait for the host.
					case Win32Definitions.WM_MOUSEWHEEL:
						NativeMethods.PostMessage(this.hostControl.Handle, (uint) m.Msg, m.WParam, m.LParam);
						return;
				}
			}
			base.WndProc(ref m);
            Win32Definitions.PAINTSTRUCT ps;
            switch (((uint) m.Msg))
			{
				// Both redraw the bar after default processing.
				case Win32Definitions.WM_PAINT:
				case Win32Definitions.WM_ERASEBKGND:
					// PaintNativeScrollBar draws through its own Graphics on the window handle.
					// BeginPaint and EndPaint are there to validate the update region so WM_PAINT
					// is not sent again.
					NativeMethods.BeginPaint(base.Handle, out ps);
					this.PaintNativeScrollBar();
					NativeMethods.EndPaint(base.Handle, ref ps);
					return;
			}
		}
        /// <summary>
        /// Composes the bar in a bitmap the size of the overlay and copies it to the window in one
        /// draw. The background fill covers everything, the arrow buttons are stretched from skin
        /// bitmaps at each end, and the thumb span comes from the xyThumbTop and xyThumbBottom
        /// offsets of scrollBarInfo, which the caller may replace with a tracked drag span. A
        /// zero-sized overlay or a failed bitmap allocation draws nothing.
        /// </summary>
        public void RenderScrollBar(Win32Definitions.SCROLLBARINFO scrollBarInfo)
        {
            int width;
            int height;
            width = base.Width;
            height = base.Height;
            if ((width > 0) && (height > 0))
            {
                Bitmap image;
                try
                {
                    image = new Bitmap(width, height);
                }
                catch
                {
                    return;
                }
                // Skin images are indexed as [orientation, state], and state 0 is used for both
                // buttons.
                int mouseState = 0;
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    Brush colorBrush = this.skinEngine.Res.ScrollBarRes.BackColorBrush;
                    Rectangle dstRect = new Rectangle(0, 0, width, height);
                    graphics.FillRectangle(colorBrush, dstRect);
                    Rectangle bounds = new Rectangle(0, 0, width, height);
                    int buttonWidth;
                    if (this.isHorizontal)
                    {
                        // Width follows the native bar. When the overlay has been stretched over
                        // the corner box, the bar is narrower than the overlay and the rest keeps
                        // the background fill.
                        bounds.Width = scrollBarInfo.rcScrollBar.right - scrollBarInfo.rcScrollBar.left;
                        if ((this.hostControl.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
                        {
                            // In right-to-left layout the bar is shifted to where the native bar's
                            // screen left edge falls in overlay client coordinates; only X of the
                            // converted point is used.
                            bounds.X += this.PointToClient(new Point(scrollBarInfo.rcScrollBar.left, 0)).X;
                        }
                        // Each button is at most 16 px and never more than half the bar, so the
                        // two cannot overlap: a 20 px bar gets two 10 px buttons.
                        buttonWidth = Math.Min(0x10, bounds.Width / 2);
                        Bitmap skinImage = this.skinEngine.Res.ScrollBarRes.UpButton[1, mouseState];
                        Rectangle srcRect = new Rectangle(0, 0, skinImage.Width, skinImage.Height);
                        dstRect = new Rectangle(bounds.X, bounds.Y, buttonWidth, bounds.Height);
                        graphics.DrawImage(skinImage, dstRect, srcRect, GraphicsUnit.Pixel);
                        skinImage = this.skinEngine.Res.ScrollBarRes.DownButton[1, mouseState];
                        srcRect = new Rectangle(0, 0, skinImage.Width, skinImage.Height);
                        dstRect = new Rectangle(bounds.Right - buttonWidth, bounds.Y, buttonWidth, bounds.Height);
                        graphics.DrawImage(skinImage, dstRect, srcRect, GraphicsUnit.Pixel);
                        // The thumb is skipped when rgstate flags the bar invisible or unavailable,
                        // or when the bar is 38 px or shorter.
                        if (!(((((scrollBarInfo.rgstate[0] & Win32Definitions.STATE_SYSTEM_INVISIBLE) == Win32Definitions.STATE_SYSTEM_INVISIBLE) || ((scrollBarInfo.rgstate[0] & Win32Definitions.STATE_SYSTEM_UNAVAILABLE) == Win32Definitions.STATE_SYSTEM_UNAVAILABLE)) || ((scrollBarInfo.rcScrollBar.right - scrollBarInfo.rcScrollBar.left) <= 38))))
                        {
                            // xyThumbTop is an offset along the bar, so bounds.Left is added to
                            // it. The height is bounds.Bottom, which equals the overlay height
                            // because bounds.Top is 0.
                            dstRect = new Rectangle(scrollBarInfo.xyThumbTop + bounds.Left, bounds.Top, scrollBarInfo.xyThumbBottom - scrollBarInfo.xyThumbTop, bounds.Bottom);
                            SkinHelper.DrawScrollThumb(this.skinEngine, graphics, dstRect, false);
                        }
                    }
                    else
                    {
                        // Sized from the overlay height rather than the native bar height: a 150
                        // px overlay gets 16 px buttons and a 24 px one gets 12 px buttons.
                        int buttonSize = Math.Min(0x10, base.Height / 2);
                        Bitmap skinImage = this.skinEngine.Res.ScrollBarRes.UpButton[0, mouseState];
                        Rectangle srcRect = new Rectangle(0, 0, skinImage.Width, skinImage.Height);
                        dstRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, buttonSize);
                        graphics.DrawImage(skinImage, dstRect, srcRect, GraphicsUnit.Pixel);
                        skinImage = this.skinEngine.Res.ScrollBarRes.DownButton[0, mouseState];
                        srcRect = new Rectangle(0, 0, skinImage.Width, skinImage.Height);
                        dstRect = new Rectangle(bounds.X, bounds.Bottom - buttonSize, bounds.Width, buttonSize);
                        graphics.DrawImage(skinImage, dstRect, srcRect, GraphicsUnit.Pixel);
                        if (((((scrollBarInfo.rgstate[0] & Win32Definitions.STATE_SYSTEM_INVISIBLE) != Win32Definitions.STATE_SYSTEM_INVISIBLE) && ((scrollBarInfo.rgstate[0] & Win32Definitions.STATE_SYSTEM_UNAVAILABLE) != Win32Definitions.STATE_SYSTEM_UNAVAILABLE)) && ((scrollBarInfo.rcScrollBar.bottom - scrollBarInfo.rcScrollBar.top) > 38)))
                        {
                            // The width is bounds.Right, which equals the full overlay width
                            // because bounds.Left is 0.
                            dstRect = new Rectangle(bounds.Left, scrollBarInfo.xyThumbTop, bounds.Right, scrollBarInfo.xyThumbBottom - scrollBarInfo.xyThumbTop);
                            SkinHelper.DrawScrollThumb(this.skinEngine, graphics, dstRect, true);
                        }
                    }
                }
                // Drawn straight onto the overlay window rather than through OnPaint, so the owner
                // can call this at any time.
                using (Graphics graphics = Graphics.FromHwnd(base.Handle)){
                    graphics.DrawImageUnscaled(image, 0, 0);
                }
                image.Dispose();
            }
        }
    }
}
