/*
 * Repaints a WinForms ToolBar with skin bitmaps and colors in place of its native look. DoInit
 * hooks the toolbar's mouse and drop-down events, and BeforeWndProc intercepts resize and paint
 * messages. Mouse moves, mouse leave, resize and paint all lead to PaintControl, which draws the
 * background and every visible button into an off-screen bitmap and then copies it to the window.
 * For each button, PaintControl chooses a separator, pushed, hot or normal look from the button
 * style, renderMode and the current cursor position. The DrawButton* helpers turn that look into
 * brushes and flags for DrawButton, and drop-down menus get a MenuSkinner the first time they
 * open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
    class ToolBarSkin : ControlSkinBase
    {
        /// <summary>
        /// Shared by every instance and built once in the static constructor. It centers text both
        /// ways, and HotkeyPrefix.Show hides the ampersand and underlines the next character, so
        /// "&amp;File" appears as File with an underlined F.
        /// </summary>
        static StringFormat textFormat;
        const int ImageMarginX = 2;
        const int ImageMarginY = 2;
        /// <summary>
        /// Width in pixels of the arrow strip at the right edge of a drop-down button. Text
        /// rectangles on such buttons end this many pixels, plus one, before the right edge.
        /// </summary>
        const int DropDownArrowWidth = (13);
        /// <summary>
        /// Win32 message ids, compared against m.Msg in BeforeWndProc.
        /// </summary>
        const int WM_SIZE = 0x0005;
        const int WM_PAINT = 0x000F;
        /// <summary>
        /// Maps a drop-down menu's Handle to the MenuSkinner created for it. This class adds
        /// entries and never removes them, so each menu is wrapped only once.
        /// </summary>
        Hashtable skinnedMenus = null;
        static ToolBarSkin()
        {
            textFormat = new StringFormat();
            textFormat.Alignment = StringAlignment.Center;
            textFormat.LineAlignment = StringAlignment.Center;
            textFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
        }
        public ToolBarSkin(Control control, SkinEngine engine)
            : base(control, engine)
        {
            skinnedMenus = new System.Collections.Hashtable();
        }

        /// <summary>
        /// The base initialisation runs first. The cast assumes the skinned control is a ToolBar,
        /// and any other control type throws InvalidCastException. Mouse move and leave are hooked
        /// so that hover looks follow the cursor.
        /// </summary>
        protected override void DoInit()
        {
            base.DoInit();
            ToolBar toolBar = (ToolBar)control;
            toolBar.MouseMove += new MouseEventHandler(this.OnToolBarMouseMove);
            toolBar.MouseLeave += new EventHandler(this.OnToolBarMouseLeave);
            toolBar.ButtonDropDown += new ToolBarButtonClickEventHandler(this.OnButtonDropDown);
        }

        /// <summary>
        /// On WM_SIZE the toolbar is repainted at once at its new size. On WM_PAINT, BeginPaint and
        /// EndPaint validate the update region around PaintControl. PaintControl draws through its
        /// own Graphics from the window handle, not through the paint DC returned in ps. The
        /// message is then passed on to the base handler in both cases.
        /// </summary>
        protected override bool BeforeWndProc(ref Message m)
        {
            switch ((uint)m.Msg)
            {
                case WM_SIZE:
                    PaintControl();
                    break;

                case WM_PAINT:
                    Win32Definitions.PAINTSTRUCT ps;
                    NativeMethods.BeginPaint(this.control.Handle, out ps);
                    this.PaintControl();
                    NativeMethods.EndPaint(this.control.Handle, ref ps);
                    break;

            }
            return base.BeforeWndProc(ref m);
        }


        protected override void PaintControl()
        {
            // A toolbar with no client area has nothing visible, so it is left alone.
            if (this.control.ClientRectangle.Width <= 0 || this.control.ClientRectangle.Height <= 0)
            {
                return;
            }

            // Nothing is painted while IsSkinActive is false.
            if (IsSkinActive == false)
            {
                return;
            }



            ToolBar toolBar = (ToolBar)control;


            // This device context is released when the drawing below is finished.
            IntPtr hdc = NativeMethods.GetWindowDC(Handle);


            // When the skin provides a toolbar bitmap, it is stretched over the whole toolbar.
            // Without one, a vertical gradient between the skin's start and end colors is used
            // instead.
            Bitmap bmpSrc = skinEngine.Res.Bitmaps.SKIN2_TOOLBAR;

            using (Graphics myGraphics = Graphics.FromHwnd(Handle))
            {


                // The full toolbar is composed in this bitmap first. The window then receives the
                // finished picture in one DrawImageUnscaled call, rather than seeing the
                // background and each button drawn one after another.
                using (Bitmap bp = new Bitmap(toolBar.Width, toolBar.Height))
                {

                    using (Graphics grap_dest = Graphics.FromImage(bp))
                    {
                        if (bmpSrc != null)
                        {
                            grap_dest.DrawImage(bmpSrc, new Rectangle(0, 0, toolBar.Width, toolBar.Height),
                                0, 0, bmpSrc.Width, bmpSrc.Height, GraphicsUnit.Pixel, SkinHelper.TileFlipYAttributes);
                        }
                        else
                        {
                            using (LinearGradientBrush myLinearGradientBrush =
                                new LinearGradientBrush(new Rectangle(0, 0, toolBar.Width, toolBar.Height),
                                    skinEngine.Res.Colors.SKIN2_TOOLBARSTARTCOLOR,
                                    skinEngine.Res.Colors.SKIN2_TOOLBARENDCOLOR,
                                    LinearGradientMode.Vertical)
                                )
                            {
                                grap_dest.FillRectangle(myLinearGradientBrush, 0, 0, toolBar.Width, toolBar.Height);
                            }
                        }

                        // Buttons are drawn in collection order and hidden ones are skipped. Each
                        // button's Rectangle is in toolbar client coordinates, which match the
                        // bitmap because the bitmap starts at 0,0.
                        foreach (ToolBarButton myToolBarButton in toolBar.Buttons)
                        {
                            if (myToolBarButton.Visible)
                            {

                                Rectangle myRectangleTmp = myToolBarButton.Rectangle;

                                if (myToolBarButton.Style == ToolBarButtonStyle.Separator)
                                {
                                    DrawSeparator(grap_dest, myRectangleTmp, myToolBarButton);
                                }
                                else
                                {
                                    // A pushed toggle button is always drawn pressed, wherever the
                                    // cursor is. An unpushed one follows the same hover rules as
                                    // ordinary buttons, and the continue skips the ordinary block
                                    // below.
                                    if (myToolBarButton.Style == ToolBarButtonStyle.ToggleButton)
                                    {
                                        if (myToolBarButton.Pushed)
                                        {
                                            DrawButtonDown(grap_dest, myRectangleTmp, myToolBarButton);
                                        }
                                        else
                                        {
                                            // In RenderMode.Second the button under the cursor
                                            // gets the hot look, and in RenderMode.Third it is
                                            // drawn pressed. Any other mode always draws it
                                            // normal. The cursor is read from
                                            // Control.MousePosition at paint time, so the look
                                            // matches where the mouse is now, not the event that
                                            // caused the paint.
                                            if (renderMode == RenderMode.Second)
                                            {
                                                if (SkinHelper.ContainsPoint(toolBar.PointToClient(
                                                        Control.MousePosition), myRectangleTmp))
                                                {
                                                    DrawButtonHot(grap_dest, myRectangleTmp, myToolBarButton);
                                                }
                                                else
                                                {
                                                    DrawButtonNormal(grap_dest, myRectangleTmp, myToolBarButton);
                                                }
                                            }
                                            else
                                            {
                                                if (renderMode == RenderMode.Third)
                                                {
                                                    if (SkinHelper.ContainsPoint(toolBar.PointToClient(
                                                            Control.MousePosition), myRectangleTmp))
                                                    {
                                                        DrawButtonDown(grap_dest, myRectangleTmp, myToolBarButton);
                                                    }
                                                    else
                                                    {
                                                        DrawButtonNormal(grap_dest, myRectangleTmp, myToolBarButton);
                                                    }
                                                }
                                                else
                                                {
                                                    DrawButtonNormal(grap_dest, myRectangleTmp, myToolBarButton);
                                                }
                                            }
                                        }
                                        continue;
                                    }

                                    // Push and drop-down buttons follow the same hover rules. The
                                    // DrawButton* helpers add the arrow strip for drop-down
                                    // buttons.
                                    if (renderMode == RenderMode.Second)
                                    {
                                        if (SkinHelper.ContainsPoint(toolBar.PointToClient(
                                                Control.MousePosition), myRectangleTmp))
                                        {
                                            DrawButtonHot(grap_dest, myRectangleTmp, myToolBarButton);
                                        }
                                        else
                                        {
                                            DrawButtonNormal(grap_dest, myRectangleTmp, myToolBarButton);
                                        }
                                    }
                                    else
                                    {
                                        if (renderMode == RenderMode.Third)
                                        {
                                            if (SkinHelper.ContainsPoint(toolBar.PointToClient(
                                                    Control.MousePosition), myRectangleTmp))
                                            {
                                                DrawButtonDown(grap_dest, myRectangleTmp, myToolBarButton);
                                            }
                                            else
                                            {
                                                DrawButtonNormal(grap_dest, myRectangleTmp, myToolBarButton);
                                            }
                                        }
                                        else
                                        {
                                            DrawButtonNormal(grap_dest, myRectangleTmp, myToolBarButton);
                                        }
                                    }
                                }

                            }
                        }
                    }

                    myGraphics.DrawImageUnscaled(bp, 0, 0);
                }
                NativeMethods.ReleaseDC(Handle, hdc);
            }

        }

        /// <summary>
        /// Fills both the body and the arrow strip with the down color and draws the border. The
        /// arrow strip is only drawn for drop-down buttons.
        /// </summary>
        void DrawButtonDown(Graphics graphics, Rectangle bounds, ToolBarButton button)
        {
            if (button.Style == ToolBarButtonStyle.DropDownButton)
            {
                DrawButton(graphics, bounds,
                        skinEngine.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR,
                        skinEngine.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR, true, true, true, button);
            }
            else
            {
                DrawButton(graphics, bounds,
                        skinEngine.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR,
                        skinEngine.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR, true, false, true, button);
            }
        }

        /// <summary>
        /// Draws a one-pixel vertical line in ControlDark at the horizontal center, inset one pixel
        /// at top and bottom. For example, bounds X=100 and Width=8 put the line at x=104, from
        /// Top+1 to Bottom-1.
        /// </summary>
        void DrawSeparator(Graphics graphics, Rectangle bounds, ToolBarButton button)
        {
            Point p1 = new Point(bounds.X + bounds.Width / 2, bounds.Top + 1);
            Point p2 = new Point(bounds.X + bounds.Width / 2, bounds.Bottom - 1);
            using (Pen pen = new Pen(System.Drawing.Color.FromKnownColor(KnownColor.ControlDark), 1.0F))
            {
                graphics.DrawLine(pen, p1, p2);
            }
        }


        /// <summary>
        /// Fills the body with the hover color and the arrow strip with the down color, so the
        /// arrow part stands out from the body.
        /// </summary>
        void DrawButtonHot(Graphics graphics, Rectangle bounds, ToolBarButton button)
        {
            if (button.Style == ToolBarButtonStyle.DropDownButton)
            {
                DrawButton(graphics, bounds,
                    skinEngine.Res.Brushes.SKIN2_TOOLBARONCOLOR, skinEngine.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR, true, true, true, button);
            }
            else
            {
                DrawButton(graphics, bounds,
            skinEngine.Res.Brushes.SKIN2_TOOLBARONCOLOR, skinEngine.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR, true, false, true, button);
            }
        }

        /// <summary>
        /// Passes no brushes and turns off fill and border, so the toolbar background shows
        /// through. Only the image, text and any arrow are drawn.
        /// </summary>
        void DrawButtonNormal(Graphics graphics, Rectangle bounds, ToolBarButton button)
        {
            if (button.Style == ToolBarButtonStyle.DropDownButton)
            {
                DrawButton(graphics, bounds, null, null, false, true, false, button);
            }
            else
            {
                DrawButton(graphics, bounds, null, null, false, false, false, button);
            }
        }

        /// <summary>
        /// Layers in a fixed order: background fill, partial-push wash, border, image, text, then
        /// the drop-down strip. Each later layer paints over the earlier ones. backBrush and
        /// arrowBrush are only used when fillBackground is true, which is why DrawButtonNormal can
        /// pass null.
        /// </summary>
        void DrawButton(Graphics graphics, Rectangle bounds,
            Brush backBrush, Brush arrowBrush, bool fillBackground, bool hasDropDown, bool drawBorder, ToolBarButton button)
        {

            ToolBar toolBar = (ToolBar)control;

            Image image = null;
            int imageWidth = 0, imageHeight = 0;
            // The image slot size comes from ImageSize even when this button has no image. On a
            // toolbar with an ImageList, every button's text is therefore shifted past an empty
            // slot.
            if (toolBar.ImageList != null)
            {
                imageWidth = toolBar.ImageList.ImageSize.Width;
                imageHeight = toolBar.ImageList.ImageSize.Height;
                // Count >= ImageIndex + 1 means ImageIndex < Count, and -1 means no image. With
                // three images, index 2 passes (3 >= 3) and index 3 fails (3 >= 4 is false).
                if (toolBar.ImageList.Images.Count >= button.ImageIndex + 1 && button.ImageIndex != -1)
                {
                    image = toolBar.ImageList.Images[button.ImageIndex];
                }
            }

            if (fillBackground && button.Enabled)
            {
                graphics.FillRectangle(backBrush, bounds);
            }

            // A partially pushed button is washed WhiteSmoke over any skin fill drawn just above
            // it.
            if (button.PartialPush)
            {
                graphics.FillRectangle(System.Drawing.Brushes.WhiteSmoke, bounds);
            }

            // DrawRectangle covers width+1 by height+1 pixels, so subtracting 2 keeps the last row
            // and column of the bounds clear. For example, X=0 and Width=24 put the vertical edges
            // at x=0 and x=22.
            if (drawBorder && button.Enabled)
            {
                using (Pen pen = new Pen(skinEngine.Res.Colors.SKIN2_TOOLBARBORDERCOLOR))
                {
                    graphics.DrawRectangle(pen,
                        bounds.X,
                        bounds.Y,
                        bounds.Width - 2,
                        bounds.Height - 2);
                }
            }

            if (image != null)
            {
                // With right-aligned text, the image sits at the left margin, centered vertically.
                // For example, bounds height 30 and a 16-pixel image give y = Y + 7. Otherwise the
                // image is centered horizontally at the top margin.
                if (toolBar.TextAlign == ToolBarTextAlign.Right)
                {
                    if (button.Enabled)
                    {
                        graphics.DrawImageUnscaled(image, ImageMarginX + bounds.X,
                            bounds.Y + (bounds.Height - image.Height) / 2);
                    }
                    else
                    {
                        // Disabled images are drawn grayed. The background color passed in is
                        // WhiteSmoke for a partially pushed button, to match the wash at the top
                        // of this method, and Gray otherwise.
                        if (button.PartialPush)
                        {
                            ControlPaint.DrawImageDisabled(graphics, image, ImageMarginX + bounds.X,
                                bounds.Y + (bounds.Height - image.Height) / 2, System.Drawing.Color.WhiteSmoke);
                        }
                        else
                        {
                            ControlPaint.DrawImageDisabled(graphics, image, ImageMarginX + bounds.X,
                                bounds.Y + (bounds.Height - image.Height) / 2, System.Drawing.Color.Gray);
                        }
                    }
                }
                else
                {
                    if (button.Enabled)
                    {
                        graphics.DrawImageUnscaled(image, bounds.X + (bounds.Width - image.Width) / 2, ImageMarginY + bounds.Y);
                    }
                    else
                    {
                        if (button.PartialPush)
                        {
                            ControlPaint.DrawImageDisabled(graphics, image,
                                bounds.X + (bounds.Width - image.Width) / 2, ImageMarginY + bounds.Y, System.Drawing.Color.WhiteSmoke);
                        }
                        else
                        {
                            ControlPaint.DrawImageDisabled(graphics, image,
                                bounds.X + (bounds.Width - image.Width) / 2, ImageMarginY + bounds.Y, System.Drawing.Color.Gray);
                        }
                    }
                }
            }
            // Empty or null text draws nothing, so an image-only button keeps its full bounds for
            // the image.
            if (button.Text != null && button.Text != "")
            {
                Rectangle myRectangle;

                // Right-aligned text starts after the image slot, the margin and one pixel. For
                // example, X=10 with a 16-pixel slot starts the text at 10+16+2+1=29. Drop-down
                // buttons also stop the text 14 pixels before the right edge, leaving room for the
                // arrow.
                if (toolBar.TextAlign == ToolBarTextAlign.Right)
                {
                    if (button.Style != ToolBarButtonStyle.DropDownButton)
                    {
                        myRectangle =
                            Rectangle.FromLTRB(bounds.X + imageWidth + ImageMarginX + 1, bounds.Y,
                        bounds.Right - 1, bounds.Bottom);
                    } else
                    {
                        myRectangle =
                            Rectangle.FromLTRB(bounds.X + imageWidth + ImageMarginX + 1, bounds.Y,
                        bounds.Right - 1 - DropDownArrowWidth, bounds.Bottom);
                    }
                }
                else
                {
                    // Text below the image starts under the image slot plus the margin and one
                    // pixel, and spans the button's full width unless an arrow strip is reserved.
                    if (button.Style != ToolBarButtonStyle.DropDownButton)
                    {
                        myRectangle = Rectangle.FromLTRB(bounds.X, bounds.Y + imageHeight + ImageMarginY + 1,
                        bounds.Right, bounds.Bottom);
                    }
                    else
                    {
                        myRectangle = Rectangle.FromLTRB(bounds.X, bounds.Y + imageHeight + ImageMarginY + 1,
                        bounds.Right - 1 - DropDownArrowWidth, bounds.Bottom);
                    }
                }


                // The text is black only when the button is enabled and not partially pushed, and
                // gray otherwise.
                if (button.Enabled && !button.PartialPush)
                {
                    graphics.DrawString(button.Text, toolBar.Font, Brushes.Black,
                        myRectangle, textFormat);
                }
                else
                {
                    graphics.DrawString(button.Text, toolBar.Font, Brushes.Gray,
                        myRectangle, textFormat);
                }
            }

            // The arrow strip is the rightmost 13 pixels of the button. Its fill and border are
            // drawn only for the hot and pressed looks of an enabled button, but the arrow itself
            // is always drawn. For example, with a 13-pixel strip the arrow is placed at X + 6 - 4
            // = X + 2.
            if (hasDropDown)
            {
                Rectangle myRectangle =
                Rectangle.FromLTRB(bounds.Right - DropDownArrowWidth, bounds.Y, bounds.Right, bounds.Bottom);
                if (fillBackground && button.Enabled)
                {
                    graphics.FillRectangle(arrowBrush, myRectangle.X,
                        myRectangle.Y + 1, myRectangle.Width - 1, myRectangle.Height - 2);
                }
                Brush borderBrush = skinEngine.Res.Brushes.SKIN2_TOOLBARBORDERCOLOR;
                if (fillBackground && button.Enabled)
                {
                    using (Pen pen = new Pen(borderBrush, 1.0F))
                    {
                        graphics.DrawRectangle(pen, myRectangle.X,
                            myRectangle.Y, myRectangle.Width - 2, myRectangle.Height - 2);
                    }
                }
                SkinHelper.DrawDownArrow(graphics, myRectangle.X + myRectangle.Width / 2 - 4,
                    myRectangle.Y + myRectangle.Height / 2 - 2, button.Enabled);
            }

        }

        /// <summary>
        /// Every mouse move repaints the whole toolbar, so hover looks follow the cursor from
        /// button to button.
        /// </summary>
        void OnToolBarMouseMove(object sender, MouseEventArgs e)
        {
            PaintControl();
        }

        /// <summary>
        /// Once the cursor has left, no button contains it, so this repaint returns every hovered
        /// button to its normal look.
        /// </summary>
        void OnToolBarMouseLeave(object sender, EventArgs e)
        {
            PaintControl();
        }

        /// <summary>
        /// Buttons without a DropDownMenu are ignored. The first drop-down of each menu creates its
        /// MenuSkinner, and later drop-downs find the handle already in the table and create
        /// nothing.
        /// </summary>
        private void OnButtonDropDown(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button.DropDownMenu != null && skinnedMenus.ContainsKey(e.Button.DropDownMenu.Handle) == false)
            {
                MenuSkinner item = new MenuSkinner(skinEngine, e.Button.DropDownMenu);
                skinnedMenus.Add(e.Button.DropDownMenu.Handle, item);
            }
        }
    }
}
