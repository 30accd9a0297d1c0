/*
 * Draws skinned horizontal and vertical scroll bars over a native scrolling control by reading the
 * real bars' geometry with GetScrollBarInfo and handing it to two ScrollBarOverlay objects. The
 * overlays are created lazily, when PaintControl first finds a real bar with a usable rectangle,
 * so visibility updates only touch bars that already exist. Control events and skin changes
 * re-evaluate visibility and repaint, and WM_PAINT triggers a repaint after the control has drawn
 * itself. For a RichTextBox, the message hook keeps a tracked thumb position in each overlay's
 * layoutInfo, from the press point on the non-client button down through SB_THUMBTRACK, and
 * PaintControl draws that position instead of the system's while tracking.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// Scroll Control
	/// </summary>
	internal class NativeScrollHost : ControlSkinBase
	{
		/// <summary>
		/// Win32 object IDs for GetScrollBarInfo, OBJID_HSCROLL (-6) and OBJID_VSCROLL (-5),
		/// written as unsigned values.
		/// </summary>
		private const uint OBJID_HSCROLL = 0xFFFFFFFA;
		private const uint OBJID_VSCROLL = 0xFFFFFFFB;
		/// <summary>
		/// System metric indices passed to GetSystemMetrics; the thumb-tracking clamp in
		/// BeforeWndProc uses their values as the margin kept at each end of a bar.
		/// </summary>
		private const int SM_CXVSCROLL = 2;
		private const int SM_CXHSCROLL = 21;

		/// <summary>
		/// Null until first use through HorizontalBar or VerticalBar; while a field is null,
		/// UpdateScrollBarVisibility, the scroll handlers and the press handler skip that bar.
		/// </summary>
		private ScrollBarOverlay horizontalBar;
		private ScrollBarOverlay verticalBar;
		#region HorizontalBar
		/// <summary>
		/// 水平滚动条
		/// </summary>
		private ScrollBarOverlay HorizontalBar
		{
			get
			{
				// Creates the overlay on first access, passing true here and false for the
				// vertical bar.
				if (horizontalBar == null)
				{
					//控制滚动条
					horizontalBar = new ScrollBarOverlay(control, skinEngine, true);
				}
				return horizontalBar;
			}
		}
		#endregion
		#region VerticalBar
		/// <summary>
		/// 垂直滚动条
		/// </summary>
		private ScrollBarOverlay VerticalBar
		{
			get
			{
				if (verticalBar == null)
				{
					//控制滚动条
					verticalBar = new ScrollBarOverlay(control, skinEngine, false);
				}
				return verticalBar;
			}
		}
		#endregion


		#region CanScroll	是否能滚动
		/// <summary>
		/// 是否能滚动
		/// </summary>
		protected virtual bool CanScroll
		{
			get
			{
				// BeforeWndProc, AfterWndProc and UpdateScrollBarVisibility check this; when it is
				// false, messages pass straight to the base and existing overlays are hidden.
				return true;
			}
		}
		#endregion
		//===========================================================================

		//===========================================================================
		/// <summary>
		/// 初始化 the NativeScrollHost class.
		/// </summary>
		/// <param name="control">
		/// A <see cref="Control"/>
		/// </param>
		/// <param name="engine">
		/// A <see cref="SkinEngine"/>
		/// </param>
		public NativeScrollHost(Control control, SkinEngine engine)
			: base(control, engine)
		{
			// Both bar fields are still null here, so this call changes nothing; for a
			// CheckedListBox the next line creates the vertical overlay through the getter and
			// hides it.
			UpdateScrollBarVisibility();
			if (control is CheckedListBox)
			{
				VerticalBar.Visible = false;
			}
			control.VisibleChanged += new EventHandler(OnControlVisibleChanged);
			control.SizeChanged += new EventHandler(OnControlSizeChanged);
			control.LocationChanged += new EventHandler(OnControlLocationChanged);
			control.Resize += new EventHandler(OnControlResize);

			control.EnabledChanged += new EventHandler(OnControlEnabledChanged);
		}
		#region OnControlVisibleChanged
		/// <summary>
		/// 控件可见性改变时调整滚动条
		/// </summary>
		private void OnControlVisibleChanged(object sender, EventArgs e)
		{
			UpdateScrollBarVisibility();
		}
		#endregion
		#region OnControlSizeChanged
		/// <summary>
		/// 控件大小改变时调整并重绘滚动条
		/// </summary>
		private void OnControlSizeChanged(object sender, EventArgs e)
		{
			// A size change moves the real bars, so visibility is recomputed and the overlays are
			// placed again.
			UpdateScrollBarVisibility();
			PaintControl();
		}
		#endregion
		#region OnControlEnabledChanged
		/// <summary>
		/// 控件启用状态改变时重绘
		/// </summary>
		private void OnControlEnabledChanged(object sender, EventArgs e)
		{
			PaintControl();
		}
		#endregion
		#region OnControlLocationChanged
		/// <summary>
		/// 控件位置改变时调整滚动条
		/// </summary>
		private void OnControlLocationChanged(object sender, EventArgs e)
		{
			UpdateScrollBarVisibility();
		}
		#endregion
		#region OnControlResize
		/// <summary>
		/// 控件大小调整时调整滚动条
		/// </summary>
		private void OnControlResize(object sender, EventArgs e)
		{
			UpdateScrollBarVisibility();
		}
		#endregion
		//===========================================================================

		/// <summary>
		/// Called whenever the skin is changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Parameters</param>
		protected override void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
		{
			base.OnCurrentSkinChanged(sender, e);
			// Runs after the base has handled the skin change, so IsSkinActive already reflects
			// the new skin.
			UpdateScrollBarVisibility();
		}
		#region UpdateScrollBarVisibility(调整滚动条的可见性)
		/// <summary>
		/// 调整滚动条的可见性
		/// </summary>
		private void UpdateScrollBarVisibility()
		{
			if (horizontalBar != null)
			{
				// A bar shows only while the skin is active, the control is visible, scroll-bar
				// skinning is on and CanScroll is true; PaintControl can still hide it when no
				// real bar exists.
				HorizontalBar.Visible = this.IsSkinActive & control.Visible & skinEngine.SkinScrollBar & CanScroll;
			}

			if (verticalBar != null)
			{
				VerticalBar.Visible = this.IsSkinActive & control.Visible & skinEngine.SkinScrollBar & CanScroll;
			}
		}
		#endregion
		//===========================================================================

		//===========================================================================
		/// <summary>
		/// Called before the window procedure handles a message.
		/// </summary>
		/// <param name="m">
		/// A <see cref="Message"/>
		/// </param>
		protected override bool BeforeWndProc(ref Message m)
		{
			// If any of these three conditions is off, no tracking state is kept and the message
			// goes straight to the base handler.
			if (!this.IsSkinActive)
			{
				return base.BeforeWndProc(ref m);
			}
			if (!skinEngine.SkinScrollBar)
			{
				return base.BeforeWndProc(ref m);
			}
			if (!CanScroll)
			{
				return base.BeforeWndProc(ref m);
			}

			// The low word of WParam gives the scroll code.
			switch ((uint)m.Msg)
			{
				case Win32Definitions.WM_HSCROLL:
					if (horizontalBar != null)
					{
						// Each scroll message first refreshes the overlay's native bar info and
						// thumb bounds from the system, before any tracking adjustment.
						NativeLayoutInfo horizontalInfo = horizontalBar.layoutInfo;

						horizontalInfo.IsActive = false;
						// GetScrollBarInfo needs cbSize set to the structure size before each
						// call; its return value is kept as IsEnabled.
						horizontalInfo.ScrollBar.cbSize = (uint)Marshal.SizeOf(horizontalInfo.ScrollBar);
						horizontalInfo.IsEnabled = NativeMethods.GetScrollBarInfo(this.Handle, OBJID_HSCROLL, ref horizontalInfo.ScrollBar);

						horizontalInfo.Bounds.top = horizontalInfo.ScrollBar.xyThumbTop;
						horizontalInfo.Bounds.bottom = horizontalInfo.ScrollBar.xyThumbBottom;
						// The thumb length is in pixels: a thumb top of 40 and bottom of 70 gives 30.
						horizontalInfo.ThumbLength = horizontalInfo.ScrollBar.xyThumbBottom - horizontalInfo.ScrollBar.xyThumbTop;

						// ClientBounds first takes the screen rectangle, then is rebuilt in client
						// coordinates with the same size: a bar at screen (500,300)-(700,317) on a
						// control whose client origin is at screen (480,200) becomes
						// (20,100)-(220,117).
						horizontalInfo.ClientBounds = horizontalInfo.ScrollBar.rcScrollBar;
						Point pt = new Point(horizontalInfo.ScrollBar.rcScrollBar.left, horizontalInfo.ScrollBar.rcScrollBar.top);
						NativeMethods.ScreenToClient(this.Handle, ref pt);

						horizontalInfo.ClientBounds = new NativeRect.RECT(pt.X, pt.Y, pt.X + horizontalInfo.ScrollBar.rcScrollBar.right - horizontalInfo.ScrollBar.rcScrollBar.left, pt.Y + horizontalInfo.ScrollBar.rcScrollBar.bottom - horizontalInfo.ScrollBar.rcScrollBar.top);

						// SB_THUMBTRACK moves the thumb by the mouse travel since PressPosition, which
						// is recorded on the non-client button down. The thumb is then clamped
						// between the arrow buttons: with a 200 px bar, 17 px arrows and a 30 px
						// thumb, top stays within 17..153.
						if ((m.WParam.ToInt32() & 0xfff) == Win32Definitions.SB_THUMBTRACK)
						{
							horizontalInfo.IsActive = true;
							horizontalInfo.TrackPosition = Control.MousePosition;
							horizontalInfo.Bounds.top = horizontalInfo.Bounds.top + horizontalInfo.TrackPosition.X - horizontalInfo.PressPosition.X;

							if (horizontalInfo.Bounds.top < NativeMethods.GetSystemMetrics(SM_CXHSCROLL))
								horizontalInfo.Bounds.top = NativeMethods.GetSystemMetrics(SM_CXHSCROLL);
							if (horizontalInfo.Bounds.top > horizontalInfo.ClientBounds.right - horizontalInfo.ClientBounds.left - NativeMethods.GetSystemMetrics(SM_CXHSCROLL) - horizontalInfo.ThumbLength)
								horizontalInfo.Bounds.top = horizontalInfo.ClientBounds.right - horizontalInfo.ClientBounds.left - NativeMethods.GetSystemMetrics(SM_CXHSCROLL) - horizontalInfo.ThumbLength;

							// Bottom follows the clamped top, so the thumb keeps its measured
							// length.
							horizontalInfo.Bounds.bottom = horizontalInfo.ThumbLength + horizontalInfo.Bounds.top;
						}

						// SB_THUMBPOSITION ends the drag: tracking is switched off and the thumb
						// is read back from the system, so PaintControl returns to the native
						// position.
						if ((m.WParam.ToInt32() & 0xffff) == Win32Definitions.SB_THUMBPOSITION)
						{
							horizontalInfo.IsActive = false;
							horizontalInfo.ScrollBar.cbSize = (uint)Marshal.SizeOf(horizontalInfo.ScrollBar);
							horizontalInfo.IsEnabled = NativeMethods.GetScrollBarInfo(this.Handle, OBJID_HSCROLL, ref horizontalInfo.ScrollBar);

							horizontalInfo.Bounds.top = horizontalInfo.ScrollBar.xyThumbTop;
							horizontalInfo.Bounds.bottom = horizontalInfo.ScrollBar.xyThumbBottom;
							horizontalInfo.ThumbLength = horizontalInfo.ScrollBar.xyThumbBottom - horizontalInfo.ScrollBar.xyThumbTop;
						}

						// Writes the updated info back to the overlay, where PaintControl reads
						// it.
						horizontalBar.layoutInfo = horizontalInfo;
					}

					break;
				case Win32Definitions.WM_VSCROLL:
					if (verticalBar != null)
					{
						// Follows the same steps as the horizontal case, but measured along Y,
						// with the bar's height as the track length.
						NativeLayoutInfo verticalInfo = verticalBar.layoutInfo;

						verticalInfo.IsActive = false;

						verticalInfo.ScrollBar.cbSize = (uint)Marshal.SizeOf(verticalInfo.ScrollBar);
						verticalInfo.IsEnabled = NativeMethods.GetScrollBarInfo(this.Handle, OBJID_VSCROLL, ref verticalInfo.ScrollBar);
						verticalInfo.Bounds.top = verticalInfo.ScrollBar.xyThumbTop;
						verticalInfo.Bounds.bottom = verticalInfo.ScrollBar.xyThumbBottom;
						verticalInfo.ThumbLength = verticalInfo.ScrollBar.xyThumbBottom - verticalInfo.ScrollBar.xyThumbTop;

						verticalInfo.ClientBounds = verticalInfo.ScrollBar.rcScrollBar;
						Point pt = new Point(verticalInfo.ScrollBar.rcScrollBar.left, verticalInfo.ScrollBar.rcScrollBar.top);
						NativeMethods.ScreenToClient(this.Handle, ref pt);
						verticalInfo.ClientBounds = new NativeRect.RECT(pt.X, pt.Y, pt.X + verticalInfo.ScrollBar.rcScrollBar.right - verticalInfo.ScrollBar.rcScrollBar.left, pt.Y + verticalInfo.ScrollBar.rcScrollBar.bottom - verticalInfo.ScrollBar.rcScrollBar.top);

						if ((m.WParam.ToInt32() & 0xffff) == Win32Definitions.SB_THUMBTRACK)
						{
							verticalInfo.IsActive = true;
							verticalInfo.TrackPosition = Control.MousePosition;
							verticalInfo.Bounds.top = verticalInfo.Bounds.top + verticalInfo.TrackPosition.Y - verticalInfo.PressPosition.Y;

							// With a 150 px bar height, a metric value m and a 40 px thumb, top
							// stays within m..110-m.
							if (verticalInfo.Bounds.top < NativeMethods.GetSystemMetrics(SM_CXVSCROLL))
								verticalInfo.Bounds.top = NativeMethods.GetSystemMetrics(SM_CXVSCROLL);
							if (verticalInfo.Bounds.top > (verticalInfo.ClientBounds.bottom - verticalInfo.ClientBounds.top) - NativeMethods.GetSystemMetrics(SM_CXVSCROLL) - verticalInfo.ThumbLength)
								verticalInfo.Bounds.top = verticalInfo.ClientBounds.bottom - verticalInfo.ClientBounds.top - NativeMethods.GetSystemMetrics(SM_CXVSCROLL) - verticalInfo.ThumbLength;

							verticalInfo.Bounds.bottom = verticalInfo.Bounds.top + verticalInfo.ThumbLength;
						}

						if ((m.WParam.ToInt32() & 0xffff) == Win32Definitions.SB_THUMBPOSITION)
						{
							verticalInfo.IsActive = false;
							verticalInfo.ScrollBar.cbSize = (uint)Marshal.SizeOf(verticalInfo.ScrollBar);
							verticalInfo.IsEnabled = NativeMethods.GetScrollBarInfo(this.Handle, OBJID_VSCROLL, ref verticalInfo.ScrollBar);
							verticalInfo.Bounds.top = verticalInfo.ScrollBar.xyThumbTop;
							verticalInfo.Bounds.bottom = verticalInfo.ScrollBar.xyThumbBottom;
							verticalInfo.ThumbLength = verticalInfo.ScrollBar.xyThumbBottom - verticalInfo.ScrollBar.xyThumbTop;
						}

						verticalBar.layoutInfo = verticalInfo;
					}

					break;
				// A TextBox has its bars repainted on every move.
				case Win32Definitions.WM_MOUSEMOVE:
					if (control is TextBox)
					{
						PaintControl();
					}

					break;
				// For a RichTextBox it records the press point that the thumb-track math measures
				// from.
				case Win32Definitions.WM_NCLBUTTONDOWN:
					if (control is RichTextBox)
					{
						if (horizontalBar != null)
						{
							NativeLayoutInfo pressInfo = horizontalBar.layoutInfo;
							// The press point goes to both overlays, whichever bar was hit; each
							// scroll message reads only the one for its own direction.
							pressInfo.PressPosition = Control.MousePosition;
							horizontalBar.layoutInfo = pressInfo;

							PaintControl();
						}
						if (verticalBar != null)
						{
							NativeLayoutInfo pressInfo = verticalBar.layoutInfo;
							pressInfo.PressPosition = Control.MousePosition;
							verticalBar.layoutInfo = pressInfo;

							PaintControl();
						}
					}

					break;
				default:
					break;
			}

			// Every path ends in the base handler, so these cases only observe the message and
			// never consume it.
			return base.BeforeWndProc(ref m);
		}
		//===========================================================================

		//===========================================================================
		/// <summary>
		/// Called after the window procedure has handled a message.
		/// </summary>
		/// <param name="m">
		/// A <see cref="Message"/>
		/// </param>
		protected override void AfterWndProc(ref Message m)
		{
			// Unlike BeforeWndProc, an early return here also skips base.AfterWndProc.
			if (!this.IsSkinActive)
			{
				return;
			}
			if (!skinEngine.SkinScrollBar)
			{
				return;
			}
			if (!CanScroll)
			{
				return;
			}

			switch ((uint)m.Msg)
			{
				case Win32Definitions.WM_PAINT:
					{
						// BeginPaint and EndPaint bracket the repaint on the control's handle
						// after its own WM_PAINT handling has run.
						Win32Definitions.PAINTSTRUCT ps;
						NativeMethods.BeginPaint(this.Handle, out ps);
						PaintControl();
						NativeMethods.EndPaint(this.Handle, ref ps);
					}

					break;
				default:
					break;
			}

			base.AfterWndProc(ref m);
		}
		//===========================================================================

		#region PaintControl( 绘制 skin 控件)
		/// <summary>
		/// 绘制 skin 控件
		/// </summary>
		protected override void PaintControl()
		{
			// Base painting runs first; the early returns below leave both overlays as they are,
			// including when the client area has zero width or height.
			base.PaintControl();

			if (control.ClientRectangle.Width <= 0 || control.ClientRectangle.Height <= 0)
			{
				return;
			}
			if (!this.IsSkinActive)
			{
				return;
			}
			if (!skinEngine.SkinScrollBar)
			{
				return;
			}
			Win32Definitions.SCROLLBARINFO scrollBarInfo;
			scrollBarInfo = new Win32Definitions.SCROLLBARINFO();
			// One SCROLLBARINFO serves both bars: the vertical result is read first, then
			// overwritten by the horizontal call.
			scrollBarInfo.cbSize = (uint)Marshal.SizeOf(scrollBarInfo);

			IntPtr hdc = NativeMethods.GetWindowDC(Handle);

			NativeRect.RECT rect;
			rect = new NativeRect.RECT();
			// The window rectangle and rcScrollBar are both in screen coordinates, so their
			// difference places the bar inside the control's window, borders included.
			NativeMethods.GetWindowRect(Handle, ref rect);

			int verticalBarEdge = 0;
			bool alignToEdge = false;
			if (NativeMethods.GetScrollBarInfo(this.Handle, OBJID_VSCROLL, ref scrollBarInfo))
			{
				// Example: a window left of 100 and a bar left of 283 give X 183; adding
				// control.Left of 10 moves it to 193 in the parent's coordinates.
				Rectangle rectangle = new Rectangle(scrollBarInfo.rcScrollBar.left - rect.left, scrollBarInfo.rcScrollBar.top - rect.top, (scrollBarInfo.rcScrollBar.right - scrollBarInfo.rcScrollBar.left), (scrollBarInfo.rcScrollBar.bottom - scrollBarInfo.rcScrollBar.top));

				// A negative position or an empty size means there is no usable bar, and the
				// overlay is hidden.
				if (rectangle.X >= 0 && rectangle.Y >= 0 && rectangle.Width > 0 && rectangle.Height > 0)
				{
					rectangle.X += control.Left;
					rectangle.Y += control.Top;

					//=================================
					if ((control.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
					{
						// Records the vertical bar's left edge for right-to-left layout and its
						// right edge otherwise, before the TableLayoutPanel shift, so it matches
						// the horizontal rectangle before that same shift.
						verticalBarEdge = rectangle.Left;
					}
					else
					{
						verticalBarEdge = rectangle.Right;
					}
					//=================================

					if (control.Parent is TableLayoutPanel)
					{
						// Inside a TableLayoutPanel, the panel's own position is added as well.
						rectangle.X += control.Parent.Left;
						rectangle.Y += control.Parent.Top;
					}

					// Bounds is set only when it differs, so repeated paints with unchanged
					// geometry don't reassign it.
					if (VerticalBar.Bounds != rectangle)
					{
						VerticalBar.Bounds = rectangle;
					}

					//=================
					if (control is RichTextBox)
					{
						// While a RichTextBox thumb is being dragged, the tracked thumb from
						// BeforeWndProc replaces the system's position; a top of 0 counts as no
						// tracked value.
						NativeLayoutInfo verticalInfo = verticalBar.layoutInfo;

						if (verticalInfo.Bounds.top != 0 && verticalInfo.IsActive)
						{
							scrollBarInfo.xyThumbTop = verticalInfo.Bounds.top;
							scrollBarInfo.xyThumbBottom = verticalInfo.Bounds.bottom;
						}
					}

					VerticalBar.RenderScrollBar(scrollBarInfo);
				}
				else
				{
					// With no usable rectangle, an existing overlay is hidden and no new one is
					// created.
					if (verticalBar != null)
					{
						VerticalBar.Visible = false;
					}
				}
			}
			else
			{
				if (verticalBar != null)
				{
					VerticalBar.Visible = false;
				}
			}

			if (NativeMethods.GetScrollBarInfo(this.Handle, OBJID_HSCROLL, ref scrollBarInfo))
			{
				Rectangle rectangle = new Rectangle(scrollBarInfo.rcScrollBar.left - rect.left, scrollBarInfo.rcScrollBar.top - rect.top, (scrollBarInfo.rcScrollBar.right - scrollBarInfo.rcScrollBar.left), (scrollBarInfo.rcScrollBar.bottom - scrollBarInfo.rcScrollBar.top));
				if (rectangle.X >= 0 && rectangle.Y >= 0 && rectangle.Width > 0 && rectangle.Height > 0)
				{
					rectangle.X += control.Left;
					rectangle.Y += control.Top;

					// When a vertical bar was placed, the horizontal rectangle is stretched to
					// that bar's outer edge to cover the corner: left-to-right, a bar spanning
					// 10..193 beside a vertical bar spanning 193..210 becomes 10..210;
					// right-to-left, its left edge moves to the vertical bar's left edge.
					if (verticalBarEdge != 0)
					{
						if ((control.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
						{
							if (alignToEdge)
							{
								rectangle = Rectangle.FromLTRB(verticalBarEdge - rectangle.Width, rectangle.Top, verticalBarEdge, rectangle.Bottom);
							}
							else
							{
								rectangle = Rectangle.FromLTRB(verticalBarEdge, rectangle.Top, rectangle.Right, rectangle.Bottom);
							}
						}
						else
						{
							rectangle = Rectangle.FromLTRB(rectangle.Left, rectangle.Top, verticalBarEdge, rectangle.Bottom);
						}
					}

					if (control.Parent is TableLayoutPanel)
					{
						rectangle.X += control.Parent.Left;
						rectangle.Y += control.Parent.Top;
					}

					if (HorizontalBar.Bounds != rectangle)
					{
						HorizontalBar.Bounds = rectangle;
					}

					//=======================================

					if (control is RichTextBox)
					{
						// Applies the same tracked-thumb substitution as for the vertical bar.
						NativeLayoutInfo horizontalInfo = horizontalBar.layoutInfo;
						if (horizontalInfo.Bounds.top != 0 && horizontalInfo.IsActive)
						{
							scrollBarInfo.xyThumbTop = horizontalInfo.Bounds.top;
							scrollBarInfo.xyThumbBottom = horizontalInfo.Bounds.bottom;
						}
					}

					HorizontalBar.RenderScrollBar(scrollBarInfo);
				}
				else
				{
					if (horizontalBar != null)
					{
						HorizontalBar.Visible = false;
					}
				}
			}
			else
			{
				if (horizontalBar != null)
				{
					HorizontalBar.Visible = false;
				}
			}

			NativeMethods.ReleaseDC(Handle, hdc);
		}
		#endregion
	}
}
