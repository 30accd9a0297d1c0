/*
 * Adds skinned scroll bars to a wrapped control by keeping one ScrollBarOverlay per native bar
 * beside it. PaintControl queries each native bar with GetScrollBarInfo, moves the matching
 * overlay (created on first use) onto it in parent coordinates and asks it to render; bars that
 * are missing get hidden. The message hooks repaint after the host's WM_PAINT. For RichTextBox
 * hosts they also follow a thumb drag by storing press and track positions in each overlay's
 * layoutInfo, and PaintControl then draws that tracked span in place of the native thumb. Host
 * events and skin changes keep overlay visibility in line with CanPaint, SkinScrollBar and
 * CanScroll.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Sunisoft.IrisSkin
{
	public class Skin3rdControlWithScrollBar : Skin3rdControl
	{
        /// <summary>
        /// These are created lazily by HorizontalBar and VerticalBar and stay null until first
        /// needed. The null checks elsewhere skip overlays that were never created.
        /// </summary>
        private ScrollBarOverlay horizontalBar;
        private ScrollBarOverlay verticalBar;
		
		// Methods
		public Skin3rdControlWithScrollBar(Control control, SkinEngine engine) : base(control, engine)
		{
			// This only affects overlays that already exist; it creates none.
			this.UpdateScrollBarVisibility();
			// Reading VerticalBar creates the vertical overlay here, and for CheckedListBox hosts
			// it starts hidden.
			if (control is CheckedListBox)
			{
				this.VerticalBar.Visible = false;
			}
            control.VisibleChanged += new EventHandler(this.Control_VisibleChanged);
            control.SizeChanged += new EventHandler(this.Control_SizeChanged);
            control.LocationChanged += new EventHandler(this.Control_LocationChanged);
            control.Resize += new EventHandler(this.Control_Resize);
            control.EnabledChanged += new EventHandler(this.Control_EnabledChanged);
		}

		/// <summary>
		/// Updates overlay drag state before the host handles the message. Every path ends in the
		/// base BeforeWndProc, so the host's message flow is unchanged. When any of the three gates
		/// is off, no tracking is done at all.
		/// </summary>
		protected override bool BeforeWndProc(ref Message m)
		{
            NativeLayoutInfo pressInfo;
            NativeLayoutInfo horizontalInfo;
            NativeLayoutInfo verticalInfo;
			if (!this.CanPaint)
			{	return base.BeforeWndProc(ref m);	}
			if (!base.Engine.SkinScrollBar)
			{	return base.BeforeWndProc(ref m);	}
			if (!this.CanScroll)
			{	return base.BeforeWndProc(ref m);	}
			switch (((uint) m.Msg))
			{
				// ThumbLength is in pixels, and cbSize 60 is the SCROLLBARINFO size that
				// GetScrollBarInfo requires.
				case Win32Definitions.WM_HSCROLL:
					// layoutInfo is read into a local, refreshed from the native bar, and stored
					// back at the end of the block.
					if (this.horizontalBar != null)
					{
						horizontalInfo = this.horizontalBar.layoutInfo;
						horizontalInfo.IsActive = false;
						horizontalInfo.ScrollBar.cbSize = 60;
						horizontalInfo.IsEnabled = NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_HSCROLL, ref horizontalInfo.ScrollBar);
						horizontalInfo.Bounds.top = horizontalInfo.ScrollBar.xyThumbTop;
						horizontalInfo.Bounds.bottom = horizontalInfo.ScrollBar.xyThumbBottom;
						horizontalInfo.ThumbLength = horizontalInfo.ScrollBar.xyThumbBottom - horizontalInfo.ScrollBar.xyThumbTop;
						// The bar's screen rectangle is moved into host client coordinates with
						// its size kept, and the clamp below uses that length.
						horizontalInfo.ClientBounds = horizontalInfo.ScrollBar.rcScrollBar;
                        Point point = new Point(horizontalInfo.ScrollBar.rcScrollBar.left, horizontalInfo.ScrollBar.rcScrollBar.top);
						NativeMethods.ScreenToClient(base.Handle, ref point);
						horizontalInfo.ClientBounds = new NativeRect.RECT(point.X, point.Y, point.X + horizontalInfo.ScrollBar.rcScrollBar.right - horizontalInfo.ScrollBar.rcScrollBar.left, point.Y + horizontalInfo.ScrollBar.rcScrollBar.bottom - horizontalInfo.ScrollBar.rcScrollBar.top);
						// The thumb moves by the mouse delta since the press recorded in
						// PressPosition, clamped so it stays between the two arrow buttons.
						if ((((int) m.WParam) & 0xfff) == Win32Definitions.SB_THUMBTRACK)
						{
							horizontalInfo.IsActive = true;
							horizontalInfo.TrackPosition = Control.MousePosition;
							// Example: a native top of 40, a press X of 500 and a current mouse X
							// of 530 give a top of 70 before clamping.
							horizontalInfo.Bounds.top += horizontalInfo.TrackPosition.X - horizontalInfo.PressPosition.X;
							// The clamp range is from the arrow width to the bar length minus the
							// arrow width minus the thumb length. With a 200 px bar, 17 px arrows
							// and a 40 px thumb, that range is 17 to 143.
							if (horizontalInfo.Bounds.top < NativeMethods.GetSystemMetrics((int) Win32Definitions.SM_CXHSCROLL))
							{
								horizontalInfo.Bounds.top = NativeMethods.GetSystemMetrics((int) Win32Definitions.SM_CXHSCROLL);
							}
							if (horizontalInfo.Bounds.top > ((((horizontalInfo.ClientBounds.right - horizontalInfo.ClientBounds.left) - NativeMethods.GetSystemMetrics((int) Win32Definitions.SM_CXHSCROLL)) - horizontalInfo.ThumbLength)))
							{
								horizontalInfo.Bounds.top = ((horizontalInfo.ClientBounds.right - horizontalInfo.ClientBounds.left) - NativeMethods.GetSystemMetrics((int) Win32Definitions.SM_CXHSCROLL)) - horizontalInfo.ThumbLength;
							}
							horizontalInfo.Bounds.bottom = horizontalInfo.ThumbLength + horizontalInfo.Bounds.top;
						}
						// The drag is over, so the thumb is re-read from the native bar.
						if ((((int) m.WParam) & 0xffff) == Win32Definitions.SB_THUMBPOSITION)
						{
							horizontalInfo.IsActive = false;
							horizontalInfo.ScrollBar.cbSize = 60;
							horizontalInfo.IsEnabled = NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_HSCROLL, ref horizontalInfo.ScrollBar);
							horizontalInfo.Bounds.top = horizontalInfo.ScrollBar.xyThumbTop;
							horizontalInfo.Bounds.bottom = horizontalInfo.ScrollBar.xyThumbBottom;
							horizontalInfo.ThumbLength = horizontalInfo.ScrollBar.xyThumbBottom - horizontalInfo.ScrollBar.xyThumbTop;
						}
						this.horizontalBar.layoutInfo = horizontalInfo;
					}
					return base.BeforeWndProc(ref m);

				// The native state is queried fresh before any tracking is applied.
				case Win32Definitions.WM_VSCROLL:
					if (this.verticalBar != null)
					{
						verticalInfo = this.verticalBar.layoutInfo;
						verticalInfo.IsActive = false;
						verticalInfo.ScrollBar.cbSize = 60;
						verticalInfo.IsEnabled = NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_VSCROLL, ref verticalInfo.ScrollBar);
						verticalInfo.Bounds.top = verticalInfo.ScrollBar.xyThumbTop;
						verticalInfo.Bounds.bottom = verticalInfo.ScrollBar.xyThumbBottom;
						verticalInfo.ThumbLength = verticalInfo.ScrollBar.xyThumbBottom - verticalInfo.ScrollBar.xyThumbTop;
						verticalInfo.ClientBounds = verticalInfo.ScrollBar.rcScrollBar;
                        Point point = new Point(verticalInfo.ScrollBar.rcScrollBar.left, verticalInfo.ScrollBar.rcScrollBar.top);
						NativeMethods.ScreenToClient(base.Handle, ref point);
						verticalInfo.ClientBounds = new NativeRect.RECT(point.X, point.Y, point.X + verticalInfo.ScrollBar.rcScrollBar.right - verticalInfo.ScrollBar.rcScrollBar.left, point.Y + verticalInfo.ScrollBar.rcScrollBar.bottom - verticalInfo.ScrollBar.rcScrollBar.top);
						if ((((int) m.WParam) & 0xffff) == Win32Definitions.SB_THUMBTRACK)
						{
							verticalInfo.IsActive = true;
							verticalInfo.TrackPosition = Control.MousePosition;
							// This works the same way along Y, with SM_CXVSCROLL used as the arrow
							// length for the clamp.
							verticalInfo.Bounds.top += verticalInfo.TrackPosition.Y - verticalInfo.PressPosition.Y;
							if (verticalInfo.Bounds.top < NativeMethods.GetSystemMetrics((int) Win32Definitions.SM_CXVSCROLL))
							{
								verticalInfo.Bounds.top = NativeMethods.GetSystemMetrics((int) Win32Definitions.SM_CXVSCROLL);
							}
							if (verticalInfo.Bounds.top > ((((verticalInfo.ClientBounds.bottom - verticalInfo.ClientBounds.top) - NativeMethods.GetSystemMetrics((int) Win32Definitions.SM_CXVSCROLL)) - verticalInfo.ThumbLength)))
							{
								verticalInfo.Bounds.top = ((verticalInfo.ClientBounds.bottom - verticalInfo.ClientBounds.top) - NativeMethods.GetSystemMetrics((int) Win32Definitions.SM_CXVSCROLL)) - verticalInfo.ThumbLength;
							}
							verticalInfo.Bounds.bottom = verticalInfo.Bounds.top + verticalInfo.ThumbLength;
						}
						if ((((int) m.WParam) & 0xffff) == Win32Definitions.SB_THUMBPOSITION)
						{
							verticalInfo.IsActive = false;
							verticalInfo.ScrollBar.cbSize = 60;
							verticalInfo.IsEnabled = NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_VSCROLL, ref verticalInfo.ScrollBar);
							verticalInfo.Bounds.top = verticalInfo.ScrollBar.xyThumbTop;
							verticalInfo.Bounds.bottom = verticalInfo.ScrollBar.xyThumbBottom;
							verticalInfo.ThumbLength = verticalInfo.ScrollBar.xyThumbBottom - verticalInfo.ScrollBar.xyThumbTop;
						}
						this.verticalBar.layoutInfo = verticalInfo;
					}
					return base.BeforeWndProc(ref m);

				// For a RichTextBox it records the press point that later thumb-track deltas are
				// measured from.
				case Win32Definitions.WM_NCLBUTTONDOWN:
					// Each existing overlay gets the same press point, and PaintControl runs after
					// each one is stored.
					if (base.Ctrl is RichTextBox)
					{
						if (this.horizontalBar != null)
						{
							pressInfo = this.horizontalBar.layoutInfo;
							pressInfo.PressPosition = Control.MousePosition;
							this.horizontalBar.layoutInfo = pressInfo;
							this.PaintControl();
						}
						if (this.verticalBar != null)
						{
							pressInfo = this.verticalBar.layoutInfo;
							pressInfo.PressPosition = Control.MousePosition;
							this.verticalBar.layoutInfo = pressInfo;
							this.PaintControl();
						}
					}
					return base.BeforeWndProc(ref m);

				// TextBox hosts are repainted on every mouse move.
				case Win32Definitions.WM_MOUSEMOVE:
					if (base.Ctrl is TextBox)
					{
						this.PaintControl();
					}
					return base.BeforeWndProc(ref m);
			}
			return base.BeforeWndProc(ref m);
		}
		/// <summary>
		/// An overlay is shown only when all four values are true; &amp; on bools evaluates every
		/// operand. Overlays not yet created are left alone.
		/// </summary>
		private void UpdateScrollBarVisibility()
		{
			if (this.horizontalBar != null)
			{
				this.HorizontalBar.Visible = ((this.CanPaint & base.Ctrl.Visible) & base.Engine.SkinScrollBar) & this.CanScroll;
			}
			if (this.verticalBar != null)
			{
				this.VerticalBar.Visible = ((this.CanPaint & base.Ctrl.Visible) & base.Engine.SkinScrollBar) & this.CanScroll;
			}
		}

		/// <summary>
		/// When any gate fails, the method returns without calling the base AfterWndProc.
		/// </summary>
		protected override void AfterWndProc(ref Message m)
		{
			if (!this.CanPaint)
			{	return;	}
			if (!base.Engine.SkinScrollBar)
			{	return;	}
			if (!this.CanScroll)
			{	return;	}
			// The overlays are redrawn after the host has painted, and the BeginPaint/EndPaint
			// pair validates the update region.
			if (((uint) m.Msg) == Win32Definitions.WM_PAINT)
			{
                Win32Definitions.PAINTSTRUCT ps;
				NativeMethods.BeginPaint(base.Handle, out ps);
				this.PaintControl();
				NativeMethods.EndPaint(base.Handle, ref ps);
			}
			base.AfterWndProc(ref m);
		}

		/// <summary>
		/// Repaints the host through the base, then lays out and renders each overlay, skipping all
		/// of it when the host's client area is empty. The vertical bar is handled first because
		/// its outer edge decides how far the horizontal overlay reaches.
		/// </summary>
		protected override void PaintControl()
		{
			base.PaintControl();
			if ((base.Ctrl.ClientRectangle.Width > 0) && (base.Ctrl.ClientRectangle.Height > 0))
			{
				if (this.CanPaint)
				{
					if (base.Engine.SkinScrollBar)
					{
						// The window DC is acquired here and released at the end of this block.
						IntPtr windowDC = NativeMethods.GetWindowDC(base.Handle);
                        Win32Definitions.SCROLLBARINFO scrollbarinfo = new Win32Definitions.SCROLLBARINFO();
						scrollbarinfo.cbSize = 60;
						NativeRect.RECT lpRect = new NativeRect.RECT();
						// The host's screen rectangle is used to turn each bar's screen rectangle
						// into offsets inside the host window.
						NativeMethods.GetWindowRect(base.Handle, ref lpRect);
						int verticalBarEdge = 0;
						bool alignToEdge = false;
						if (NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_VSCROLL, ref scrollbarinfo))
						{
							// Example: window left 100, bar left 283 and a 17 px wide bar give X
							// 183 and width 17. A negative offset or an empty size hides the
							// overlay.
							Rectangle bounds = new Rectangle(scrollbarinfo.rcScrollBar.left - lpRect.left, scrollbarinfo.rcScrollBar.top - lpRect.top, scrollbarinfo.rcScrollBar.right - scrollbarinfo.rcScrollBar.left, scrollbarinfo.rcScrollBar.bottom - scrollbarinfo.rcScrollBar.top);
							if ((((bounds.X >= 0) && (bounds.Y >= 0)) && (bounds.Width > 0)) && (bounds.Height > 0))
							{
								// Adding the host's Left and Top turns window offsets into the
								// parent's coordinates, where the overlay is placed.
								bounds.X += base.Ctrl.Left;
								bounds.Y += base.Ctrl.Top;
								// verticalBarEdge keeps the vertical bar's outer edge (its Left in
								// right-to-left layout, else its Right). The horizontal bar is
								// later stretched over the corner to reach it.
								if ((base.Ctrl.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
								{
									verticalBarEdge = bounds.Left;
								}
								else
								{
									verticalBarEdge = bounds.Right;
								}
								// A TableLayoutPanel host places the overlay in the grandparent,
								// so the panel's own offset is added as well.
								if (base.Ctrl.Parent is TableLayoutPanel)
								{
									bounds.X += base.Ctrl.Parent.Left;
									bounds.Y += base.Ctrl.Parent.Top;
								}
								if (this.VerticalBar.Bounds != bounds)
								{
									this.VerticalBar.Bounds = bounds;
								}
								if (base.Ctrl is RichTextBox)
								{
									NativeLayoutInfo verticalInfo = this.verticalBar.layoutInfo;
									// During a RichTextBox drag, the span tracked in BeforeWndProc
									// replaces the native thumb offsets. A top of 0 counts as
									// having no tracked span.
									if ((verticalInfo.Bounds.top != 0) && verticalInfo.IsActive)
									{
										scrollbarinfo.xyThumbTop = verticalInfo.Bounds.top;
										scrollbarinfo.xyThumbBottom = verticalInfo.Bounds.bottom;
									}
								}
								this.VerticalBar.RenderScrollBar(scrollbarinfo);
							}
							else if (this.verticalBar != null)
							{
								this.VerticalBar.Visible = false;
							}
						}
						else if (this.verticalBar != null)
						{
							this.VerticalBar.Visible = false;
						}
						// scrollbarinfo is reused, and GetScrollBarInfo overwrites it with the
						// horizontal bar's data.
						if (NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_HSCROLL, ref scrollbarinfo))
						{
							Rectangle bounds = new Rectangle(scrollbarinfo.rcScrollBar.left - lpRect.left, scrollbarinfo.rcScrollBar.top - lpRect.top, scrollbarinfo.rcScrollBar.right - scrollbarinfo.rcScrollBar.left, scrollbarinfo.rcScrollBar.bottom - scrollbarinfo.rcScrollBar.top);
							if ((((bounds.X >= 0) && (bounds.Y >= 0)) && (bounds.Width > 0)) && (bounds.Height > 0))
							{
								bounds.X += base.Ctrl.Left;
								bounds.Y += base.Ctrl.Top;
								// verticalBarEdge is non-zero only when the vertical overlay was
								// placed above. In left-to-right layout, a horizontal bar from 10
								// to 190 and a vertical edge at 207 give 10 to 207, which covers
								// the corner box.
								if (verticalBarEdge != 0)
								{
									// In right-to-left layout, with alignToEdge false as set
									// above, the left edge moves to the vertical bar's left edge.
									if ((base.Ctrl.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
									{
										if (alignToEdge)
										{
											bounds = Rectangle.FromLTRB(verticalBarEdge - bounds.Width, bounds.Top, verticalBarEdge, bounds.Bottom);
										}
										else
										{
											bounds = Rectangle.FromLTRB(verticalBarEdge, bounds.Top, bounds.Right, bounds.Bottom);
										}
									}
									else
									{
										bounds = Rectangle.FromLTRB(bounds.Left, bounds.Top, verticalBarEdge, bounds.Bottom);
									}
								}
								if (base.Ctrl.Parent is TableLayoutPanel)
								{
									bounds.X += base.Ctrl.Parent.Left;
									bounds.Y += base.Ctrl.Parent.Top;
								}
								if (this.HorizontalBar.Bounds != bounds)
								{
									this.HorizontalBar.Bounds = bounds;
								}
								if (base.Ctrl is RichTextBox)
								{
									NativeLayoutInfo horizontalInfo = this.horizontalBar.layoutInfo;
									if ((horizontalInfo.Bounds.top != 0) && horizontalInfo.IsActive)
									{
										scrollbarinfo.xyThumbTop = horizontalInfo.Bounds.top;
										scrollbarinfo.xyThumbBottom = horizontalInfo.Bounds.bottom;
									}
								}
								this.HorizontalBar.RenderScrollBar(scrollbarinfo);
							}
							else if (this.horizontalBar != null)
							{
								this.HorizontalBar.Visible = false;
							}
						}
						else if (this.horizontalBar != null)
						{
							this.HorizontalBar.Visible = false;
						}
						NativeMethods.ReleaseDC(base.Handle, windowDC);
					}
				}
			}
		}

		// Properties
		private ScrollBarOverlay HorizontalBar
		{
			// Creates the horizontal overlay on first read, which adds it to the host's parent.
			get
			{
				if (this.horizontalBar == null)
				{
					this.horizontalBar = new ScrollBarOverlay(base.Ctrl, base.Engine, true);
				}
				return this.horizontalBar;
			}
		}

		private ScrollBarOverlay VerticalBar
		{
			// Creates the vertical overlay on first read, which adds it to the host's parent.
			get
			{
				if (this.verticalBar == null)
				{
					this.verticalBar = new ScrollBarOverlay(base.Ctrl, base.Engine, false);
				}
				return this.verticalBar;
			}
		}

		/// <summary>
		/// Subclasses override this to turn skinned bars off. When it is false, the message hooks
		/// add nothing and the overlays are hidden.
		/// </summary>
		protected virtual bool CanScroll
		{
			get
			{
				return true;
			}
		}
        private void Control_VisibleChanged(object sender, EventArgs e)
        {
            this.UpdateScrollBarVisibility();
        }
        private void Control_SizeChanged(object sender, EventArgs e)
        {
            // A size change can add or remove native bars, so visibility is rechecked and the
            // overlays are redrawn.
            this.UpdateScrollBarVisibility();
            this.PaintControl();
        }
        private void Control_EnabledChanged(object sender, EventArgs e)
        {
            // Enabled changes only trigger a repaint; visibility is left as it is.
            this.PaintControl();
        }
        private void Control_LocationChanged(object sender, EventArgs e)
        {
            this.UpdateScrollBarVisibility();
        }
        private void Control_Resize(object sender, EventArgs e)
        {
            this.UpdateScrollBarVisibility();
        }

        protected override void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
		{
			base.OnCurrentSkinChanged(sender, e);
			// After the base applies the new skin, overlay visibility follows the engine's
			// SkinScrollBar setting again.
			this.UpdateScrollBarVisibility();
		}
	}   
}
