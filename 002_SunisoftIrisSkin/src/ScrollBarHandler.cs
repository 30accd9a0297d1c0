/*
 * Takes over the standard scroll bars of a window, painting them from the engine's skin bitmaps
 * and reproducing their mouse behaviour itself. BeforeWndProc intercepts non-client presses and
 * works out which part of a bar was hit, using GetScrollBarInfo in screen coordinates. It then
 * posts the matching scroll request and calls StartScrolling, which records the press in shared
 * fields and starts a 100 ms timer whose ticks repeat the request while the cursor stays on the
 * pressed part. A thumb press instead sets isDraggingThumb, so that later mouse moves step the
 * position line by line toward the cursor until StopScrolling clears the flag and stops the timer.
 * AfterWndProc repaints the bars after WM_PAINT, and all handling is bypassed unless the skin is
 * active, scroll-bar skinning is on and CanScroll is true.
 */
namespace Sunisoft.IrisSkin
{
	using IrisSkin;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class ScrollBarHandler : ControlSkinBase
    {
        /// <summary>
        /// Derived classes can override this to return false. BeforeWndProc then defers every
        /// message to the base, and AfterWndProc skips both its own work and its base call.
        /// </summary>
        protected virtual bool CanScroll
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Repeats the held press. Once StartScrolling has started it, ScrollTimer_Tick reposts
        /// scrollRequest on every interval, and only StopScrolling stops it.
        /// </summary>
        private Timer scrollTimer = new Timer();
        /// <summary>
        /// The scroll message of the current press: WM_VSCROLL or WM_HSCROLL. The drag and tick
        /// code use it to pick which bar to query.
        /// </summary>
        private uint scrollMessage = Win32Definitions.WM_VSCROLL;
        /// <summary>
        /// The SB_ request code of the current press, reposted by each timer tick; it is
        /// SB_THUMBTRACK for a thumb press.
        /// </summary>
        private uint scrollRequest;
        /// <summary>
        /// Screen rectangle of the bar part that was pressed; ticks repost only while the cursor is
        /// inside it.
        /// </summary>
        private Rectangle pressedRect = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Cursor position at the previous drag step, in screen coordinates; comparing it with the
        /// current position gives the drag direction.
        /// </summary>
        private Point lastMousePosition = new Point(0);
        /// <summary>
        /// Set from a thumb press until StopScrolling. While it is set, mouse moves drive the
        /// scroll position and client left presses return false.
        /// </summary>
        private bool isDraggingThumb;

        public ScrollBarHandler(Control control, SkinEngine engine) : base(control, engine)
        {
        }

        /// <summary>
        /// Sets the timer to 100 ms and leaves it stopped; only StartScrolling starts it, so
        /// nothing repeats until a bar part is pressed.
        /// </summary>
        protected override void DoInit()
        {
            base.DoInit();
            this.scrollTimer.Interval = 100;
            this.scrollTimer.Stop();
            this.scrollTimer.Tick += new EventHandler(this.ScrollTimer_Tick);
        }

        /// <summary>
        /// Runs after the control's own processing, so on WM_PAINT the skinned bars are drawn over
        /// whatever the default painting left.
        /// </summary>
        protected override void AfterWndProc(ref Message m)
        {
            if (this.IsSkinActive && this.skinEngine.SkinScrollBar)
            {
                if (this.CanScroll)
                {
                    uint msg = (uint) m.Msg;
                    if (msg != Win32Definitions.WM_PAINT)
                    {
                        // The hit-test result from the default processing is replaced with 0x107
                        // or 0x106 for the two scroll-bar areas; any other result passes through
                        // unchanged.
                        if (msg == Win32Definitions.WM_NCHITTEST)
                        {
                            int hitTest = m.Result.ToInt32();
                            if (hitTest == Win32Definitions.HTVSCROLL)
                            {
                                m.Result = new IntPtr(0x107);
                            }
                            else if (hitTest == Win32Definitions.HTHSCROLL)
                            {
                                m.Result = new IntPtr(0x106);
                            }
                        }
                    }
                    else
                    {
                        // BeginPaint and EndPaint bracket the repaint so the pending update region
                        // is validated; PaintControl draws through its own window DC rather than
                        // through lpPaint.
                        Win32Definitions.PAINTSTRUCT lpPaint;
                        NativeMethods.BeginPaint(base.Handle, out lpPaint);
                        this.PaintControl();
                        NativeMethods.EndPaint(base.Handle, ref lpPaint);
                    }
                    base.AfterWndProc(ref m);
                }
            }
        }

        /// <summary>
        /// Returns false without calling the base for the messages it handles itself, and otherwise
        /// defers to the base. Each early exit, for an inactive skin, disabled scroll-bar skinning
        /// or CanScroll false, goes straight to the base.
        /// </summary>
        protected override bool BeforeWndProc(ref Message m)
        {
            if (!this.IsSkinActive)
            {
                return base.BeforeWndProc(ref m);
            }
            if (!this.skinEngine.SkinScrollBar)
            {
                return base.BeforeWndProc(ref m);
            }
            if (!this.CanScroll)
            {
                return base.BeforeWndProc(ref m);
            }
            switch ((uint) m.Msg)
            {
                case Win32Definitions.WM_DRAWITEM:
                    // A nonzero wParam triggers a repaint of the bars before the message goes on
                    // to the base.
                    if (m.WParam != IntPtr.Zero)
                    {
                        this.PaintControl();
                    }
                    return base.BeforeWndProc(ref m);

                // Non-client mouse moves return false without reaching the base.
                case Win32Definitions.WM_NCMOUSEMOVE:
                    return false;

                case Win32Definitions.WM_NCLBUTTONDOWN:
                {
                    // wParam holds the hit-test code. A value above 0x100 has 0x100 taken off
                    // before it is compared with HTVSCROLL and HTHSCROLL.
                    int hitTest = m.WParam.ToInt32();
                    if (hitTest > 0x100)
                    {
                        hitTest -= 0x100;
                    }
                    Rectangle scrollBarRect = new Rectangle(0, 0, 0, 0);
                    if (hitTest == Win32Definitions.HTVSCROLL)
                    {
                        // Capture is taken before the parts are tested, so later mouse messages
                        // reach this window even when the cursor leaves the bar; a press that hits
                        // no part still keeps it.
                        NativeMethods.SetCapture(base.Handle);
                        Point pt = new Point(0);
                        Win32Definitions.SCROLLBARINFO psbi = new Win32Definitions.SCROLLBARINFO();
                        psbi.cbSize = 60;
                        NativeMethods.GetCursorPos(ref pt);
                        // rcScrollBar is in screen coordinates, as is the GetCursorPos point.
                        if (NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_VSCROLL, ref psbi))
                        {
                            // Parts are tested from top to bottom using rcScrollBar, dxyLineButton
                            // and the thumb offsets. With top 100, bottom 300, button 17 and thumb
                            // 40 to 70, the up arrow is 100 to 117, page-up 117 to 140, the thumb
                            // 140 to 170, page-down 170 to 283 and the down arrow 283 to 300.
                            scrollBarRect = Rectangle.FromLTRB(psbi.rcScrollBar.left, psbi.rcScrollBar.top, psbi.rcScrollBar.right, psbi.rcScrollBar.top + psbi.dxyLineButton);
                            if (SkinHelper.ContainsPoint(pt, scrollBarRect))
                            {
                                // The first step is posted at once; StartScrolling then arms the
                                // timer that repeats the same request while the press is held.
                                NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_VSCROLL, Win32Definitions.SB_LINEUP, 0);
                                this.StartScrolling(Win32Definitions.WM_VSCROLL, Win32Definitions.SB_LINEUP, scrollBarRect);
                                return false;
                            }
                            scrollBarRect = Rectangle.FromLTRB(psbi.rcScrollBar.left, psbi.rcScrollBar.top + psbi.dxyLineButton, psbi.rcScrollBar.right, psbi.rcScrollBar.top + psbi.xyThumbTop);
                            if (SkinHelper.ContainsPoint(pt, scrollBarRect))
                            {
                                NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_VSCROLL, Win32Definitions.SB_PAGEUP, 0);
                                this.StartScrolling(Win32Definitions.WM_VSCROLL, Win32Definitions.SB_PAGEUP, scrollBarRect);
                                return false;
                            }
                            scrollBarRect = Rectangle.FromLTRB(psbi.rcScrollBar.left, psbi.rcScrollBar.top + psbi.xyThumbBottom, psbi.rcScrollBar.right, psbi.rcScrollBar.bottom - psbi.dxyLineButton);
                            if (SkinHelper.ContainsPoint(pt, scrollBarRect))
                            {
                                NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_VSCROLL, Win32Definitions.SB_PAGEDOWN, 0);
                                this.StartScrolling(Win32Definitions.WM_VSCROLL, Win32Definitions.SB_PAGEDOWN, scrollBarRect);
                                return false;
                            }
                            scrollBarRect = Rectangle.FromLTRB(psbi.rcScrollBar.left, psbi.rcScrollBar.bottom - psbi.dxyLineButton, psbi.rcScrollBar.right, psbi.rcScrollBar.bottom);
                            if (SkinHelper.ContainsPoint(pt, scrollBarRect))
                            {
                                NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_VSCROLL, Win32Definitions.SB_LINEDOWN, 0);
                                this.StartScrolling(Win32Definitions.WM_VSCROLL, Win32Definitions.SB_LINEDOWN, scrollBarRect);
                                return false;
                            }
                            // The thumb is tested last and posts nothing: the press only starts a
                            // drag, which WM_MOUSEMOVE carries out.
                            scrollBarRect = Rectangle.FromLTRB(psbi.rcScrollBar.left, psbi.rcScrollBar.top + psbi.xyThumbTop, psbi.rcScrollBar.right, psbi.rcScrollBar.top + psbi.xyThumbBottom);
                            if (SkinHelper.ContainsPoint(pt, scrollBarRect))
                            {
                                this.StartScrolling(Win32Definitions.WM_VSCROLL, Win32Definitions.SB_THUMBTRACK, scrollBarRect);
                                return false;
                            }
                        }
                        // If GetScrollBarInfo fails or the cursor is on no part, the press still
                        // returns false and starts nothing.
                        return false;
                    }
                    if (hitTest == Win32Definitions.HTHSCROLL)
                    {
                        NativeMethods.SetCapture(base.Handle);
                        Win32Definitions.SCROLLBARINFO scrollBarInfo = new Win32Definitions.SCROLLBARINFO();
                        scrollBarInfo.cbSize = 60;
                        Point ptMouse = new Point(0);
                        NativeMethods.GetCursorPos(ref ptMouse);
                        if (NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_HSCROLL, ref scrollBarInfo))
                        {
                            // The horizontal bar uses the same layout turned sideways, with
                            // dxyLineButton and the thumb offsets measured from the left edge
                            // instead of the top.
                            scrollBarRect = Rectangle.FromLTRB(scrollBarInfo.rcScrollBar.left, scrollBarInfo.rcScrollBar.top, scrollBarInfo.rcScrollBar.left + scrollBarInfo.dxyLineButton, scrollBarInfo.rcScrollBar.bottom);
                            if (SkinHelper.ContainsPoint(ptMouse, scrollBarRect))
                            {
                                NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_HSCROLL, Win32Definitions.SB_LINELEFT, 0);
                                this.StartScrolling(Win32Definitions.WM_HSCROLL, Win32Definitions.SB_LINELEFT, scrollBarRect);
                                return false;
                            }
                            scrollBarRect = Rectangle.FromLTRB(scrollBarInfo.rcScrollBar.left + scrollBarInfo.dxyLineButton, scrollBarInfo.rcScrollBar.top, scrollBarInfo.rcScrollBar.left + scrollBarInfo.xyThumbTop, scrollBarInfo.rcScrollBar.bottom);
                            if (SkinHelper.ContainsPoint(ptMouse, scrollBarRect))
                            {
                                NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_HSCROLL, Win32Definitions.SB_PAGELEFT, 0);
                                this.StartScrolling(Win32Definitions.WM_HSCROLL, Win32Definitions.SB_PAGELEFT, scrollBarRect);
                                return false;
                            }
                            scrollBarRect = Rectangle.FromLTRB(scrollBarInfo.rcScrollBar.left + scrollBarInfo.xyThumbBottom, scrollBarInfo.rcScrollBar.top, scrollBarInfo.rcScrollBar.right - scrollBarInfo.dxyLineButton, scrollBarInfo.rcScrollBar.bottom);
                            if (SkinHelper.ContainsPoint(ptMouse, scrollBarRect))
                            {
                                NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_HSCROLL, Win32Definitions.SB_PAGERIGHT, 0);
                                this.StartScrolling(Win32Definitions.WM_HSCROLL, Win32Definitions.SB_PAGERIGHT, scrollBarRect);
                                return false;
                            }
                            scrollBarRect = Rectangle.FromLTRB(scrollBarInfo.rcScrollBar.right - scrollBarInfo.dxyLineButton, scrollBarInfo.rcScrollBar.top, scrollBarInfo.rcScrollBar.right, scrollBarInfo.rcScrollBar.bottom);
                            if (SkinHelper.ContainsPoint(ptMouse, scrollBarRect))
                            {
                                NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_HSCROLL, Win32Definitions.SB_LINERIGHT, 0);
                                this.StartScrolling(Win32Definitions.WM_HSCROLL, Win32Definitions.SB_LINERIGHT, scrollBarRect);
                                return false;
                            }
                            scrollBarRect = Rectangle.FromLTRB(scrollBarInfo.rcScrollBar.left + scrollBarInfo.xyThumbTop, scrollBarInfo.rcScrollBar.top, scrollBarInfo.rcScrollBar.left + scrollBarInfo.xyThumbBottom, scrollBarInfo.rcScrollBar.bottom);
                            if (SkinHelper.ContainsPoint(ptMouse, scrollBarRect))
                            {
                                this.StartScrolling(Win32Definitions.WM_HSCROLL, Win32Definitions.SB_THUMBTRACK, scrollBarRect);
                                return false;
                            }
                        }
                        return false;
                    }
                    // A non-client left press on any other area also returns false.
                    return false;
                }
                case Win32Definitions.WM_VSCROLL:
                {
                    int request = m.WParam.ToInt32();
                    // For requests that do not have both bits of 5 set, the current range and
                    // position are read and a step past either end is dropped by returning false.
                    // Other requests go straight to the base.
                    if ((request & 5) != 5)
                    {
                        Win32Definitions.SCROLLINFO pScrollInfo = new Win32Definitions.SCROLLINFO();
                        pScrollInfo.cbSize = (uint) Marshal.SizeOf(pScrollInfo);
                        // 0x1F asks for range, page, position and track position; its
                        // SIF_DISABLENOSCROLL bit only counts when the info is set.
                        pScrollInfo.fMask = 0x1f;
                        NativeMethods.GetScrollInfo(base.Handle, (int) Win32Definitions.SB_VERT, ref pScrollInfo);
                        switch (request)
                        {
                            case (int) Win32Definitions.SB_LINEUP:
                            case (int) Win32Definitions.SB_PAGEUP:
                                // Up requests are dropped once nPos has reached nMin.
                                if (pScrollInfo.nPos <= pScrollInfo.nMin)
                                {
                                    return false;
                                }
                                break;

                            case (int) Win32Definitions.SB_LINEDOWN:
                            case (int) Win32Definitions.SB_PAGEDOWN:
                                // Down requests pass while nPos is at most nMax - nPage - nMin.
                                // nPage is unsigned, so the expression is evaluated as long and
                                // cannot wrap. With nMin 0, nMax 99 and nPage 10, positions up to
                                // 89 still step down and a request at 90 is dropped.
                                if (pScrollInfo.nPos <= ((pScrollInfo.nMax - pScrollInfo.nPage) - pScrollInfo.nMin))
                                {
                                    break;
                                }
                                return false;
                        }
                    }
                    return base.BeforeWndProc(ref m);
                }
                // WM_HSCROLL: the same end-of-range filter, applied to the horizontal bar.
                case Win32Definitions.WM_HSCROLL:
                {
                    int hRequest = m.WParam.ToInt32();
                    if ((hRequest & 5) != 5)
                    {
                        Win32Definitions.SCROLLINFO scrollInfo = new Win32Definitions.SCROLLINFO();
                        scrollInfo.cbSize = (uint) Marshal.SizeOf(scrollInfo);
                        scrollInfo.fMask = 0x1f;
                        NativeMethods.GetScrollInfo(base.Handle, (int) Win32Definitions.SB_HORZ, ref scrollInfo);
                        switch (hRequest)
                        {
                            case (int) Win32Definitions.SB_LINELEFT:
                            case (int) Win32Definitions.SB_PAGELEFT:
                                if (scrollInfo.nPos <= scrollInfo.nMin)
                                {
                                    return false;
                                }
                                break;

                            case (int) Win32Definitions.SB_LINERIGHT:
                            case (int) Win32Definitions.SB_PAGERIGHT:
                                if (scrollInfo.nPos <= ((scrollInfo.nMax - scrollInfo.nPage) - scrollInfo.nMin))
                                {
                                    break;
                                }
                                return false;
                        }
                    }
                    return base.BeforeWndProc(ref m);
                }
                // Non-client left releases return false as well. The timer is stopped only by
                // WM_LBUTTONUP during a drag or by WM_CAPTURECHANGED, not here.
                case Win32Definitions.WM_NCLBUTTONUP:
                    return false;

                case Win32Definitions.WM_MOUSEMOVE:
                    // During a thumb drag, the cursor is mapped to a target position and the
                    // control is stepped toward it with line requests rather than having its
                    // position set directly.
                    if (this.isDraggingThumb)
                    {
                        Win32Definitions.SCROLLBARINFO scrollbarinfo = new Win32Definitions.SCROLLBARINFO();
                        scrollbarinfo.cbSize = 60;
                        Win32Definitions.SCROLLINFO lpsi = new Win32Definitions.SCROLLINFO();
                        lpsi.cbSize = (uint) Marshal.SizeOf(lpsi);
                        lpsi.fMask = 0x1f;
                        if (this.scrollMessage == Win32Definitions.WM_VSCROLL)
                        {
                            if (NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_VSCROLL, ref scrollbarinfo))
                            {
                                // height is the track between the two arrow buttons; a bar too
                                // short to have a track falls back to the base.
                                int height = (scrollbarinfo.rcScrollBar.bottom - scrollbarinfo.rcScrollBar.top) - (scrollbarinfo.dxyLineButton * 2);
                                if (height <= 0)
                                {
                                    return base.BeforeWndProc(ref m);
                                }
                                NativeMethods.GetScrollInfo(base.Handle, (int) Win32Definitions.SB_VERT, ref lpsi);
                                // range is the number of positions the thumb can take, and the
                                // cursor's offset into the track is scaled to it. With bar top
                                // 100, bottom 300 and buttons 20, height is 160. With nMin 0, nMax
                                // 99 and nPage 20, range is 80, and a cursor at Y 200 maps to (200
                                // - 100 - 20) * 80 / 160 = 40.
                                int range = (lpsi.nMax - lpsi.nMin) - ((int) lpsi.nPage) + 1;
                                Point mousePosition = Control.MousePosition;
                                int positionValue = ((mousePosition.Y - scrollbarinfo.rcScrollBar.top) - scrollbarinfo.dxyLineButton) * range / height;
                                positionValue += lpsi.nMin;
                                // The target is clamped below to nMin and above to range.
                                if (positionValue < lpsi.nMin)
                                {
                                    positionValue = lpsi.nMin;
                                }
                                if (positionValue > range)
                                {
                                    positionValue = range;
                                }
                                int lastPos = lpsi.nPos;
                                // Steps run only in the direction the cursor moved since the
                                // previous move. Each line request is sent synchronously and the
                                // position reread, and the loop ends when the target is reached or
                                // when a step leaves nPos unchanged, as happens at either end of
                                // the range.
                                if (this.lastMousePosition.Y > Control.MousePosition.Y)
                                {
                                    while (lpsi.nPos > positionValue)
                                    {
                                        NativeMethods.SendMessage(base.Handle, Win32Definitions.WM_VSCROLL, (int) Win32Definitions.SB_LINEUP, 0);
                                        NativeMethods.GetScrollInfo(base.Handle, (int) Win32Definitions.SB_VERT, ref lpsi);
                                        if (lastPos == lpsi.nPos)
                                        {
                                            break;
                                        }
                                        lastPos = lpsi.nPos;
                                    }
                                }
                                if (this.lastMousePosition.Y < Control.MousePosition.Y)
                                {
                                    while (lpsi.nPos < positionValue)
                                    {
                                        NativeMethods.SendMessage(base.Handle, Win32Definitions.WM_VSCROLL, (int) Win32Definitions.SB_LINEDOWN, 0);
                                        NativeMethods.GetScrollInfo(base.Handle, (int) Win32Definitions.SB_VERT, ref lpsi);
                                        if (lastPos == lpsi.nPos)
                                        {
                                            break;
                                        }
                                        lastPos = lpsi.nPos;
                                    }
                                }
                            }
                        }
                        else if ((this.scrollMessage == Win32Definitions.WM_HSCROLL) && NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_HSCROLL, ref scrollbarinfo))
                        {
                            // The horizontal drag repeats the vertical calculation using X, the
                            // bar's width and SB_HORZ.
                            int width = (scrollbarinfo.rcScrollBar.right - scrollbarinfo.rcScrollBar.left) - (scrollbarinfo.dxyLineButton * 2);
                            if (width <= 0)
                            {
                                return base.BeforeWndProc(ref m);
                            }
                            NativeMethods.GetScrollInfo(base.Handle, (int) Win32Definitions.SB_HORZ, ref lpsi);
                            int hRange = (lpsi.nMax - lpsi.nMin) - ((int) lpsi.nPage) + 1;
                            Point hMousePosition = Control.MousePosition;
                            int hPositionValue = ((hMousePosition.X - scrollbarinfo.rcScrollBar.left) - scrollbarinfo.dxyLineButton) * hRange / width;
                            hPositionValue += lpsi.nMin;
                            if (hPositionValue < lpsi.nMin)
                            {
                                hPositionValue = lpsi.nMin;
                            }
                            if (hPositionValue > hRange)
                            {
                                hPositionValue = hRange;
                            }
                            int hLastPos = lpsi.nPos;
                            if (this.lastMousePosition.X > Control.MousePosition.X)
                            {
                                while (lpsi.nPos > hPositionValue)
                                {
                                    NativeMethods.SendMessage(base.Handle, Win32Definitions.WM_HSCROLL, (int) Win32Definitions.SB_LINELEFT, 0);
                                    NativeMethods.GetScrollInfo(base.Handle, (int) Win32Definitions.SB_HORZ, ref lpsi);
                                    if (hLastPos == lpsi.nPos)
                                    {
                                        break;
                                    }
                                    hLastPos = lpsi.nPos;
                                }
                            }
                            if (this.lastMousePosition.X < Control.MousePosition.X)
                            {
                                while (lpsi.nPos < hPositionValue)
                                {
                                    NativeMethods.SendMessage(base.Handle, Win32Definitions.WM_HSCROLL, (int) Win32Definitions.SB_LINERIGHT, 0);
                                    NativeMethods.GetScrollInfo(base.Handle, (int) Win32Definitions.SB_HORZ, ref lpsi);
                                    if (hLastPos == lpsi.nPos)
                                    {
                                        break;
                                    }
                                    hLastPos = lpsi.nPos;
                                }
                            }
                        }
                        // The cursor position is remembered whether or not a step ran, and the
                        // move returns false.
                        this.lastMousePosition = Control.MousePosition;
                        return false;
                    }
                    // Outside a drag, a TextBox repaints its bars on every client mouse move
                    // before the message goes on.
                    if (this.control is TextBox)
                    {
                        this.PaintControl();
                    }
                    return base.BeforeWndProc(ref m);

                case Win32Definitions.WM_LBUTTONDOWN:
                    // A client left press during a drag returns false instead of reaching the
                    // base.
                    if (this.isDraggingThumb)
                    {
                        return false;
                    }
                    return base.BeforeWndProc(ref m);

                // Releasing the button ends a thumb drag; the release still goes on to the base.
                case Win32Definitions.WM_LBUTTONUP:
                    if (this.isDraggingThumb)
                    {
                        this.StopScrolling();
                    }
                    return base.BeforeWndProc(ref m);

                case Win32Definitions.WM_MOUSEWHEEL:
                    // Only the low 32 bits count, as a 64-bit wParam may not fit an int; an
                    // arithmetic shift keeps the sign, so a delta of -120 stays negative.
                    int delta = (int)m.WParam.ToInt64() >> 0x10;
                    // Each wheel message becomes one page request on the vertical bar: a positive
                    // delta pages up, and zero or a negative delta pages down. The wheel message
                    // itself returns false.
                    if (delta > 0)
                    {
                        NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_VSCROLL, Win32Definitions.SB_PAGEUP, 0);
                        return false;
                    }
                    NativeMethods.PostMessage(base.Handle, Win32Definitions.WM_VSCROLL, Win32Definitions.SB_PAGEDOWN, 0);
                    return false;

                case Win32Definitions.WM_CAPTURECHANGED:
                    // lParam is the window gaining capture. When capture moves to any other
                    // window, the press or drag ends; when it is this control's own handle, the
                    // press continues.
                    if (m.LParam != base.Handle)
                    {
                        this.StopScrolling();
                        return base.BeforeWndProc(ref m);
                    }
                    return base.BeforeWndProc(ref m);
            }
            return base.BeforeWndProc(ref m);
        }

        /// <summary>
        /// Records what a press is repeating and starts the timer. A thumb press also starts a drag
        /// from the current cursor position, which the first mouse move is compared against.
        /// </summary>
        private void StartScrolling(uint message, uint request, Rectangle buttonRect)
        {
            this.scrollMessage = message;
            this.scrollRequest = request;
            this.pressedRect = buttonRect;
            if (request == Win32Definitions.SB_THUMBTRACK)
            {
                this.isDraggingThumb = true;
                this.lastMousePosition = Control.MousePosition;
            }
            this.scrollTimer.Start();
        }

        /// <summary>
        /// Clears the drag flag and stops repeats for both arrow or page presses and thumb drags.
        /// </summary>
        private void StopScrolling()
        {
            this.isDraggingThumb = false;
            this.scrollTimer.Stop();
        }

        /// <summary>
        /// Each tick reposts the held request only while the cursor is inside the pressed part and
        /// outside the thumb as it now lies, read fresh from GetScrollBarInfo. Holding page-down
        /// below the thumb therefore repeats until the thumb slides under the cursor.
        /// </summary>
        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            Win32Definitions.SCROLLBARINFO info = new Win32Definitions.SCROLLBARINFO();
            info.cbSize = 60;
            Point mousePosition = Control.MousePosition;
            Rectangle thumbRect = new Rectangle(0, 0, 0, 0);
            if (this.scrollMessage == Win32Definitions.WM_VSCROLL)
            {
                if (NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_VSCROLL, ref info))
                {
                    // The thumb rectangle is in screen coordinates, like pressedRect and the
                    // cursor; it stays empty if the bar info cannot be read.
                    thumbRect = Rectangle.FromLTRB(info.rcScrollBar.left, info.rcScrollBar.top + info.xyThumbTop, info.rcScrollBar.right, info.rcScrollBar.top + info.xyThumbBottom);
                }
            }
            else if ((this.scrollMessage == Win32Definitions.WM_HSCROLL) && NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_HSCROLL, ref info))
            {
                thumbRect = Rectangle.FromLTRB(info.rcScrollBar.left + info.xyThumbTop, info.rcScrollBar.top, info.rcScrollBar.left + info.xyThumbBottom, info.rcScrollBar.bottom);
            }
            if (SkinHelper.ContainsPoint(mousePosition, this.pressedRect) && !SkinHelper.ContainsPoint(mousePosition, thumbRect))
            {
                NativeMethods.PostMessage(base.Handle, this.scrollMessage, this.scrollRequest, 0);
            }
        }

        /// <summary>
        /// Fills bounds with the skin back colour, stretches the arrow images to both ends and
        /// draws the thumb from the bar info's offsets, measured from bounds.
        /// </summary>
        private void DrawHorizontalScrollBar(Graphics graphics, Win32Definitions.SCROLLBARINFO scrollBarInfo, Rectangle bounds, int state)
        {
            Brush backColorBrush = this.skinEngine.Res.ScrollBarRes.BackColorBrush;
            graphics.FillRectangle(backColorBrush, bounds);
            // Arrow width is capped at 16 and at just under half the bar, so the two arrows never
            // overlap: a bar 100 wide gets 16, and one 25 wide gets 12.
            int buttonWidth = Math.Min(0x10, (bounds.Width - 1) / 2);
            // The first index of the button images is 1 here and 0 in the vertical drawing; state
            // is the second index.
            Bitmap image = this.skinEngine.Res.ScrollBarRes.UpButton[1, state];
            Rectangle srcRect = new Rectangle(0, 0, image.Width, image.Height);
            Rectangle destRect = new Rectangle(bounds.X, bounds.Y, buttonWidth, bounds.Height);
            graphics.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
            image = this.skinEngine.Res.ScrollBarRes.DownButton[1, state];
            srcRect = new Rectangle(0, 0, image.Width, image.Height);
            destRect = new Rectangle(bounds.Right - buttonWidth, bounds.Y, buttonWidth, bounds.Height);
            graphics.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
            destRect = new Rectangle(bounds.Left + scrollBarInfo.xyThumbTop, bounds.Top, scrollBarInfo.xyThumbBottom - scrollBarInfo.xyThumbTop, bounds.Height);
            // A thumb 8 pixels long or shorter is not drawn.
            if (destRect.Width > 8)
            {
                SkinHelper.DrawScrollThumb(this.skinEngine, graphics, destRect, false);
            }
        }

        /// <summary>
        /// Mirrors the horizontal drawing along the Y axis, with the arrow height capped the same
        /// way.
        /// </summary>
        private void DrawVerticalScrollBar(Graphics graphics, Win32Definitions.SCROLLBARINFO scrollBarInfo, Rectangle bounds, int state)
        {
            Brush backColorBrush = this.skinEngine.Res.ScrollBarRes.BackColorBrush;
            graphics.FillRectangle(backColorBrush, bounds);
            int buttonHeight = Math.Min(0x10, (bounds.Height - 1) / 2);
            Bitmap image = this.skinEngine.Res.ScrollBarRes.UpButton[0, state];
            Rectangle srcRect = new Rectangle(0, 0, image.Width, image.Height);
            Rectangle destRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, buttonHeight);
            graphics.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
            image = this.skinEngine.Res.ScrollBarRes.DownButton[0, state];
            srcRect = new Rectangle(0, 0, image.Width, image.Height);
            destRect = new Rectangle(bounds.X, bounds.Bottom - buttonHeight, bounds.Width, buttonHeight);
            graphics.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
            destRect = new Rectangle(bounds.Left, bounds.Top + scrollBarInfo.xyThumbTop, bounds.Width, scrollBarInfo.xyThumbBottom - scrollBarInfo.xyThumbTop);
            if (destRect.Height > 8)
            {
                SkinHelper.DrawScrollThumb(this.skinEngine, graphics, destRect, true);
            }
        }

        /// <summary>
        /// Paints each visible bar into an off-screen bitmap and copies it onto the window DC,
        /// which covers the non-client area where the bars lie.
        /// </summary>
        protected override void PaintControl()
        {
            if (((this.control.ClientRectangle.Width > 0) && (this.control.ClientRectangle.Height > 0)) && this.IsSkinActive)
            {
                if (this.skinEngine.SkinScrollBar)
                {
                    // The base paints first, so the bars drawn afterwards land on top.
                    base.PaintControl();
                    Win32Definitions.SCROLLBARINFO scrollBarInfo = new Win32Definitions.SCROLLBARINFO();
                    scrollBarInfo.cbSize = 60;
                    // The window DC is released at the end, and both Graphics objects created over
                    // it are disposed before that.
                    IntPtr hdc = NativeMethods.GetWindowDC(base.Handle);
                    NativeRect.RECT rect = new NativeRect.RECT();
                    // Bar rectangles are in screen coordinates; subtracting the window rectangle's
                    // top-left corner gives positions inside the window DC.
                    NativeMethods.GetWindowRect(base.Handle, ref rect);
                    // buttonState stays 0, so the arrows always come from state 0 of the images.
                    int buttonState = 0;
                    if (NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_VSCROLL, ref scrollBarInfo))
                    {
                        Rectangle verticalRect = new Rectangle(scrollBarInfo.rcScrollBar.left - rect.left, scrollBarInfo.rcScrollBar.top - rect.top, scrollBarInfo.rcScrollBar.right - scrollBarInfo.rcScrollBar.left, scrollBarInfo.rcScrollBar.bottom - scrollBarInfo.rcScrollBar.top);
                        // A bar that is missing, empty or starting outside the window is skipped.
                        if (((verticalRect.X >= 0) && (verticalRect.Y >= 0)) && ((verticalRect.Width > 0) && (verticalRect.Height > 0)))
                        {
                            // The bitmap runs from the bar top down to one pixel above the
                            // control's bottom edge and is first filled with the form colour, so
                            // rows below the bar are painted in that colour. With control height
                            // 200, bar Y 2 and bar height 180, the bitmap is 180 + 200 - 182 - 1 =
                            // 197 rows.
                            using (Bitmap bitmap = new Bitmap(verticalRect.Width, (verticalRect.Height + this.control.Height) - verticalRect.Bottom - 1))
                            {
                                using (Graphics graphics = Graphics.FromImage(bitmap))
                                {
                                    graphics.FillRectangle(this.skinEngine.Res.Brushes.SKIN2_FORMCOLOR, 0, 0, bitmap.Width, bitmap.Height);
                                    this.DrawVerticalScrollBar(graphics, scrollBarInfo, new Rectangle(0, 0, verticalRect.Width, verticalRect.Height), buttonState);
                                }
                                using (Graphics windowGraphics = Graphics.FromHdc(hdc))
                                {
                                    windowGraphics.DrawImageUnscaled(bitmap, verticalRect.X, verticalRect.Y);
                                }
                            }
                        }
                    }
                    // The horizontal bar is drawn after the vertical one, into a bitmap of exactly
                    // its own size.
                    if (NativeMethods.GetScrollBarInfo(base.Handle, Win32Definitions.OBJID_HSCROLL, ref scrollBarInfo))
                    {
                        Rectangle horizontalRect = new Rectangle(scrollBarInfo.rcScrollBar.left - rect.left, scrollBarInfo.rcScrollBar.top - rect.top, scrollBarInfo.rcScrollBar.right - scrollBarInfo.rcScrollBar.left, scrollBarInfo.rcScrollBar.bottom - scrollBarInfo.rcScrollBar.top);
                        if (((horizontalRect.X >= 0) && (horizontalRect.Y >= 0)) && ((horizontalRect.Width > 0) && (horizontalRect.Height > 0)))
                        {
                            using (Bitmap bitmap = new Bitmap(horizontalRect.Width, horizontalRect.Height))
                            {
                                using (Graphics graphics = Graphics.FromImage(bitmap))
                                {
                                    this.DrawHorizontalScrollBar(graphics, scrollBarInfo, new Rectangle(0, 0, horizontalRect.Width, horizontalRect.Height), buttonState);
                                }
                                using (Graphics windowGraphics = Graphics.FromHdc(hdc))
                                {
                                    windowGraphics.DrawImageUnscaled(bitmap, horizontalRect.X, horizontalRect.Y);
                                }
                            }
                        }
                    }
                    NativeMethods.ReleaseDC(base.Handle, hdc);
                }
            }
        }
    }
}
