/*
 * Paints a WinForms RadioButton in the current skin over the control's own drawing. Paint events
 * draw through the event's Graphics, while CheckedChanged and Click redraw straight away through a
 * Graphics opened on the window handle. DrawRadioButton fills the background, draws the state
 * glyph, then passes the glyph width to DrawImage and DrawText. Text layout starts from
 * SkinHelper.GetTextFormat rather than from a local alignment switch.
 */
namespace Sunisoft.IrisSkin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal class RadioButtonSkin : BaseControlSkin
    {
        /// <summary>
        /// Reported as true; DrawText uses ForeColor for enabled text.
        /// </summary>
        protected override bool ChangeFontColor
        {
            get
            {
                return true;
            }
        }

        public RadioButtonSkin(Control control, SkinEngine engine) :
            base(control, engine)
        {
        }

        /// <summary>
        /// Handlers are attached once; each one draws only while IsSkinActive is true.
        /// </summary>
        protected override void DoInit()
        {
            base.DoInit();
            RadioButton radioButton = (RadioButton)control;
            radioButton.CheckedChanged += new EventHandler(HandleCheckedChanged);
            radioButton.Click += new EventHandler(HandleClick);
            radioButton.Paint += new PaintEventHandler(HandlePaint);
        }

        /// <summary>
        /// Draws with the Graphics from the event, so ordinary repaints need no window Graphics.
        /// </summary>
        private void HandlePaint(object sender, PaintEventArgs e)
        {
            if (IsSkinActive)
            {
                DrawRadioButton(e.Graphics);
            }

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

        protected override void PaintControl()
        {
            // A collapsed control draws nothing; otherwise a Graphics on the window handle is
            // created for this one redraw and then disposed.
            if ((control.ClientRectangle.Width > 0) && (control.ClientRectangle.Height > 0))
            {
                Graphics graphics = Graphics.FromHwnd(control.Handle);
                DrawRadioButton(graphics);
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Same layering as the check box skin: background, glyph, optional image, text. There is
        /// no try/catch here, so an exception while drawing reaches the caller, including the Paint
        /// handler.
        /// </summary>
        private void DrawRadioButton(Graphics graphics)
        {
            RadioButton radioButton = (RadioButton)base.control;
            // Glyph index by Checked and Enabled: checked gives 1 or 3, unchecked 2 or 4, the
            // higher value for a disabled button; a disabled checked button uses index 3.
            int imageIndex = radioButton.Checked ? (radioButton.Enabled ? 1 : 3) : (radioButton.Enabled ? 2 : 4);
            Bitmap glyph = base.skinEngine.Res.SplitBitmaps.SKIN2_RADIOBUTTON[imageIndex];
            // The glyph width is clamped into the range 13 to 14 pixels: a 12-pixel bitmap is
            // drawn 13 wide, a 20-pixel one 14 wide.
            int glyphWidth = Math.Max(glyph.Width, 13);
            int glyphHeight = Math.Max(glyph.Height, 13);
            glyphWidth = Math.Min(glyphWidth, 14);
            glyphHeight = Math.Min(glyphWidth, 14);
            // An explicit opaque BackColor gives a solid fill over the full control; Empty or
            // Transparent fall back to the skin's form brush.
            if ((radioButton.BackColor != Color.Empty) && (radioButton.BackColor != Color.Transparent))
            {
                using (Brush brush = new SolidBrush(radioButton.BackColor))
                {
                    graphics.FillRectangle(brush, new Rectangle(0, 0, radioButton.Width, radioButton.Height));
                }
            }
            else
            {
                graphics.FillRectangle(base.skinEngine.Res.Brushes.SKIN2_FORMCOLOR, new Rectangle(0, 0, radioButton.Width, radioButton.Height));
            }
            // The glyph rectangle is aligned by CheckAlign and RightToLeft, and the full bitmap is
            // scaled into it.
            Rectangle glyphRect = SkinHelper.AlignContent(radioButton.CheckAlign, radioButton.RightToLeft, radioButton.ClientRectangle, glyphWidth, glyphHeight, 0, 0);
            Rectangle sourceRect = new Rectangle(0, 0, glyph.Width, glyph.Height);
            graphics.DrawImage(glyph, glyphRect, sourceRect, GraphicsUnit.Pixel);
            // DrawImage reads Image without a check, so this null test guards it.
            if (radioButton.Image != null)
            {
                DrawImage(graphics, glyphWidth);
            }
            DrawText(graphics, glyphWidth);
        }

        /// <summary>
        /// Places the image at its own size in the client area with the glyph's column removed.
        /// </summary>
        private void DrawImage(Graphics graphics, int checkSize)
        {
            RadioButton radioButton = (RadioButton)base.control;
            Image image = radioButton.Image;
            if ((image.Height > 0) && (image.Width > 0))
            {
                Rectangle imageRect = radioButton.ClientRectangle;
                // Centered CheckAlign keeps the full width, right alignments trim the right edge,
                // and any other alignment moves X right by checkSize. For a 90-pixel client and a
                // 14-pixel glyph on TopLeft, the area becomes X=14, Width=76.
                switch (radioButton.CheckAlign)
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
                        imageRect.Width = imageRect.Width - checkSize;
                        break;
                    }
                    default:
                    {
                        imageRect.X = imageRect.X + checkSize;
                        imageRect.Width = imageRect.Width - checkSize;
                        break;
                    }
                }
                // ImageAlign positions the image in the trimmed area; RenderMode.Third adds a
                // one-pixel offset right and down, as DrawText does for the text.
                Rectangle alignedRect = SkinHelper.AlignContent(radioButton.ImageAlign, radioButton.RightToLeft, imageRect, image.Width, image.Height);
                if (renderMode == RenderMode.Third)
                {
                    SkinHelper.OffsetRectangle(ref alignedRect, 1, 1);
                }
                graphics.DrawImage(image, alignedRect.X, alignedRect.Y, image.Width, image.Height);
            }
        }

        /// <summary>
        /// GetTextFormat supplies the starting text rectangle and a StringFormat for TextAlign and
        /// RightToLeft; the switches below only carve the glyph's column out of that rectangle.
        /// </summary>
        private void DrawText(Graphics graphics, int checkSize)
        {
            RadioButton radioButton = (RadioButton)base.control;
            Rectangle textRect;
            StringFormat format;
            SkinHelper.GetTextFormat(radioButton.TextAlign, radioButton.ClientRectangle, radioButton.RightToLeft, out textRect, out format);
            // With RightToLeft, right CheckAlign values move X by checkSize and trim the width,
            // and left ones trim the width only; left to right, the roles swap. Starting from X=0,
            // Width=100 with a 14-pixel glyph, MiddleRight gives X=14, Width=86 right to left and
            // X=0, Width=86 left to right.
            if ((radioButton.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
            {
                switch (radioButton.CheckAlign)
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
                        textRect.X = textRect.X + checkSize;
                        textRect.Width = textRect.Width - checkSize;
                        break;
                    }
                    default:
                    {
                        textRect.Width = textRect.Width - checkSize;
                        break;
                    }
                }
            }
            else
            {
                switch (radioButton.CheckAlign)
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
                        textRect.Width = textRect.Width - checkSize;
                        break;
                    }
                    default:
                    {
                        textRect.X = textRect.X + checkSize;
                        textRect.Width = textRect.Width - checkSize;
                        break;
                    }
                }
            }
            // RenderMode.Third shifts the text rectangle one pixel right and down; the focus box
            // below follows the shifted rectangle.
            if (renderMode == RenderMode.Third)
            {
                SkinHelper.OffsetRectangle(ref textRect, 1, 1);
            }
            // Enabled text gets a new ForeColor brush and disabled text the shared gray brush; the
            // Enabled test at the end decides disposal, so only the brush created here is
            // disposed.
            Brush textBrush = control.Enabled ? new SolidBrush(control.ForeColor) : Brushes.Gray;
            graphics.DrawString(radioButton.Text, radioButton.Font, textBrush, textRect, format);
            // Focus shows as a dotted rectangle whose right and bottom edges sit one pixel inside
            // the text area.
            if (radioButton.Focused)
            {
                graphics.DrawRectangle(SkinHelper.DottedPen, textRect.X, textRect.Y, (textRect.Width - 1), (textRect.Height - 1));
            }
            if (control.Enabled && (textBrush != null))
            {
                textBrush.Dispose();
            }
        }
    }
}
