/*
 * Paints a WinForms CheckBox in the current skin by drawing over the control itself. Paint events
 * draw through the Graphics the event supplies, while checked-state changes and clicks call
 * PaintControl, which opens a Graphics on the window handle and redraws straight away.
 * DrawCheckBox fills the background and draws the state glyph from the skin's split bitmaps at
 * CheckAlign. It then hands the glyph width to DrawImage and DrawText so both keep clear of the
 * glyph. The control, skinEngine resources and renderMode come from BaseControlSkin and are read
 * by every drawing step.
 */
namespace Sunisoft.IrisSkin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Skin for CheckBox controls; each drawing method casts the base class's control field back to
    /// CheckBox.
    /// </summary>
    internal class CheckBoxSkin : BaseControlSkin
    {
        /// <summary>
        /// Reported to BaseControlSkin as false; DrawCheckBox reads BackColor itself to choose
        /// between a solid fill and the skin's form brush.
        /// </summary>
        protected override bool ChangeBackColor
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reported as true; DrawText paints enabled text with control.ForeColor.
        /// </summary>
        protected override bool ChangeFontColor
        {
            get
            {
                return true;
            }
        }

        public CheckBoxSkin(Control control, SkinEngine engine) :
            base(control, engine)
        {
        }


        /// <summary>
        /// Handlers are attached once here; each one draws only while IsSkinActive is true, so they
        /// stay attached whether or not skinning is on.
        /// </summary>
        protected override void DoInit()
        {
            base.DoInit();

            CheckBox checkBox = (CheckBox)control;
            // CheckedChanged and Click redraw at once, so the glyph follows the new state without
            // waiting for a later Paint.
            checkBox.CheckedChanged += new EventHandler(HandleCheckedChanged);
            checkBox.Click += new EventHandler(HandleClick);
            // Paint draws through the Graphics in the event args, so ordinary repaints need no
            // window Graphics.
            checkBox.Paint += new PaintEventHandler(HandlePaint);
        }


        private void HandleCheckedChanged(object sender, EventArgs e)
        {
            if (IsSkinActive)
            {
                PaintControl();
            }
        }

        private void HandleClick(object sender, EventArgs e)
        {
            if (IsSkinActive)
            {
                PaintControl();
            }
        }

        private void HandlePaint(object sender, PaintEventArgs e)
        {
            if (IsSkinActive)
            {
                DrawCheckBox(e.Graphics);
            }
        }

        protected override void PaintControl()
        {
            // A zero-width or zero-height client area is skipped, so a collapsed control draws
            // nothing.
            if ((control.ClientRectangle.Width > 0) && (control.ClientRectangle.Height > 0))
            {
                // Reading control.Handle creates the window handle if it does not exist yet; the
                // using block releases the Graphics after this one redraw.
                using (Graphics graphics = Graphics.FromHwnd(control.Handle))
                {
                    this.DrawCheckBox(graphics);
                }
            }
        }


        /// <summary>
        /// Redraws the whole control in layers: background, state glyph, optional image, then text
        /// and focus box, each later layer lying on top of the earlier ones.
        /// </summary>
        private void DrawCheckBox(Graphics graphics)
        {
            CheckBox checkBox = (CheckBox)base.control;
            // Glyph index by state and Enabled: Checked gives 1 or 4, Indeterminate 2 or 5,
            // Unchecked 3 or 6, the second value being for a disabled box. For example, an enabled
            // Indeterminate box uses index 2 and a disabled Unchecked box uses 6.
            int imageIndex = ((checkBox.CheckState == CheckState.Checked) ? (checkBox.Enabled ? 1 : 4) : ((checkBox.CheckState == CheckState.Indeterminate) ? (checkBox.Enabled ? 2 : 5) : (checkBox.Enabled ? 3 : 6)));
            Bitmap glyph = base.skinEngine.Res.SplitBitmaps.SKIN2_CHECKBOX[imageIndex];
            int glyphWidth = 0;
            // Any exception in the drawing steps below is caught and ignored, so the handlers and
            // PaintControl return normally and drawing simply stops at the failing step.
            try
            {
                // The glyph width is clamped into the range 13 to 14 pixels: a 16-pixel bitmap
                // gives 14 and a 10-pixel bitmap gives 13, and the bitmap is scaled to that size
                // when drawn.
                glyphWidth = Math.Max(glyph.Width, 13);
                int glyphHeight = Math.Max(glyph.Height, 13);
                glyphWidth = Math.Min(glyphWidth, 14);
                glyphHeight = Math.Min(glyphWidth, 14);
                // An explicit, non-transparent BackColor becomes a solid fill; Empty or
                // Transparent fall back to the skin's form brush. Both branches cover the whole
                // control, so the previous glyph and text are painted over before redrawing.
                if ((checkBox.BackColor != Color.Empty) && (checkBox.BackColor != Color.Transparent))
                {
                    using (Brush brush = new SolidBrush(checkBox.BackColor))
                    {
                        graphics.FillRectangle(brush, new Rectangle(0, 0, checkBox.Width, checkBox.Height));
                    }
                }
                else
                {
                    graphics.FillRectangle(base.skinEngine.Res.Brushes.SKIN2_FORMCOLOR, new Rectangle(0, 0, checkBox.Width, checkBox.Height));
                }

                // AlignContent places a glyph-sized rectangle in the client area by CheckAlign and
                // RightToLeft, and the full bitmap, given by sourceRect, is stretched into it.
                Rectangle glyphRect = SkinHelper.AlignContent(checkBox.CheckAlign, checkBox.RightToLeft, checkBox.ClientRectangle, glyphWidth, glyphHeight, 0, 0);
                Rectangle sourceRect = new Rectangle(0, 0, glyph.Width, glyph.Height);
                graphics.DrawImage(glyph, glyphRect, sourceRect, GraphicsUnit.Pixel);

                // The image step runs only when an Image is set, because DrawImage reads Image
                // without a null check; DrawImage also skips images with zero width or height.
                if (checkBox.Image != null)
                {
                    DrawImage(graphics, glyphWidth);
                }
                // glyphWidth tells DrawText how much room to leave for the glyph.
                this.DrawText(graphics, glyphWidth);
            }

            catch (Exception)
            {
            }
        }

        #region *** 方法: DrawImage(Graphics, int) ***
        /// <summary>
        /// Draws checkBox.Image at its own pixel size inside the client area with the glyph's
        /// column removed.
        /// </summary>
        private void DrawImage(Graphics graphics, int checkSize)
        {
            CheckBox checkBox = (CheckBox)base.control;
            Image image = checkBox.Image;
            if ((image.Height > 0) && (image.Width > 0))
            {
                Rectangle imageRect = checkBox.ClientRectangle;
                // Centered check alignments keep the full width, right alignments trim checkSize
                // from the right edge, and any other alignment moves the area right by checkSize.
                // For a 100-pixel client and a 14-pixel glyph on MiddleLeft, the image area
                // becomes X=14, Width=86.
                switch (checkBox.CheckAlign)
                {
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.BottomCenter:
                    {
                        break;
                    }
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                    {
                        imageRect.Width -= checkSize;
                        break;
                    }
                    default:
                    {
                        imageRect.X += checkSize;
                        imageRect.Width -= checkSize;
                        break;
                    }
                }
                // ImageAlign then places the image inside the trimmed area, with RightToLeft
                // passed through to AlignContent.
                Rectangle alignedRect = SkinHelper.AlignContent(checkBox.ImageAlign, checkBox.RightToLeft, imageRect, image.Width, image.Height);
                // In RenderMode.Third the image is nudged one pixel right and down, the same
                // offset DrawText gives the text in that mode.
                if (renderMode == RenderMode.Third)
                {
                    SkinHelper.OffsetRectangle(ref alignedRect, 1, 1);
                }
                // The image is drawn from the aligned rectangle's corner at the image's own width
                // and height.
                graphics.DrawImage(image, alignedRect.X, alignedRect.Y, image.Width, image.Height);
            }
        }
        #endregion

        #region *** 方法: DrawText(Graphics, int) ***
        /// <summary>
        /// Builds a StringFormat from TextAlign, narrows a full-control rectangle so the text
        /// avoids the glyph, then draws the text in ForeColor or gray and, when focused, a dotted
        /// box around the text area.
        /// </summary>
        private void DrawText(Graphics graphics, int checkSize)
        {
            CheckBox checkBox = (CheckBox)base.control;
            StringFormat format = new StringFormat();
            Rectangle textRect = new Rectangle(0, 0, control.Width, control.Height);

            // Each of the nine ContentAlignment values maps to a horizontal Alignment (Near,
            // Center, Far for Left, Center, Right) and a vertical LineAlignment (Near, Center, Far
            // for Top, Middle, Bottom).
            switch (checkBox.TextAlign)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }

            // With RightToLeft set, text flows right to left; right CheckAlign values shift X by
            // checkSize and shrink the width, while left ones keep X at 0 and set the width to the
            // control width minus checkSize. For a 120-pixel control and a 14-pixel glyph,
            // MiddleRight gives X=14, Width=106 and MiddleLeft gives X=0, Width=106.
            if ((checkBox.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
            {
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

                switch (checkBox.CheckAlign)
                {
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.BottomCenter:
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        textRect.X += checkSize;
                        textRect.Width -= checkSize;
                        break;
                    default:
                        textRect.Width = checkBox.Width - checkSize;
                        break;
                }
            }
            else
            {
                // Left to right, the cases swap: right alignments keep X and trim the right edge,
                // and left alignments start the text after the glyph. With a 120-pixel control and
                // a 13-pixel glyph, MiddleLeft gives X=13, Width=107.
                switch (checkBox.CheckAlign)
                {
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.BottomCenter:
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        textRect.Width -= checkSize;
                        break;
                    default:
                        textRect.X += checkSize;
                        textRect.Width = checkBox.Width - checkSize;
                        break;
                }
            }
            // RenderMode.Third shifts the finished text area one pixel right and down; the focus
            // box below uses a 2-pixel inset in that mode instead of 1.
            if (renderMode == RenderMode.Third)
            {
                SkinHelper.OffsetRectangle(ref textRect, 1, 1);
            }
            // With ImageBeforeText and an image present, the text start moves right by the image's
            // width.
            if (checkBox.TextImageRelation == TextImageRelation.ImageBeforeText && checkBox.Image != null)
            {
                textRect.X += checkBox.Image.Width;
            }

            // Enabled text uses a new ForeColor brush, released in the finally block even if
            // DrawString throws; disabled text uses the shared gray brush, which is not disposed
            // here.
            if (control.Enabled)
            {
                Brush textBrush = new SolidBrush(control.ForeColor);
                try
                {
                    graphics.DrawString(checkBox.Text, checkBox.Font, textBrush, textRect, format);
                }
                finally
                {
                    if (textBrush != null)
                    {
                        textBrush.Dispose();
                    }
                }
            }
            else
            {
                graphics.DrawString(checkBox.Text, checkBox.Font, Brushes.Gray, textRect, format);
            }

            // The focus box surrounds the text rectangle, not the glyph, and is drawn with the
            // helper's dotted pen.
            if (checkBox.Focused)
            {
                if (renderMode != RenderMode.Third)
                {
                    graphics.DrawRectangle(SkinHelper.DottedPen, textRect.X, textRect.Y, (textRect.Width - 1), (textRect.Height - 1));
                }
                else
                {
                    graphics.DrawRectangle(SkinHelper.DottedPen, textRect.X, textRect.Y, (textRect.Width - 2), (textRect.Height - 2));
                }
            }
            format.Dispose();
        }
        #endregion
    }
}
