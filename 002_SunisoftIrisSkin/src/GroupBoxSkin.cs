/*
 * Paints a GroupBox in the skin's colours: a filled background, a one-pixel border and the caption
 * text set into the border's top edge. PaintControl draws only while skinning is active and the
 * client area is non-empty, creating a Graphics from the window handle, and DrawGroupBox does all
 * the work. The top line sits TitleOffset pixels down and is broken where the measured caption
 * lies, near the left edge for normal text and near the right edge for right-to-left text.
 */
namespace Sunisoft.IrisSkin
{
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    internal class GroupBoxSkin : BaseControlSkin
    {
        /// <summary>
        /// Pixel offset used both for the caption's inset from the side edge and for the vertical
        /// position of the border's top line; the caption is measured against the width minus twice
        /// this value.
        /// </summary>
        private const int TitleOffset = 6;

        /// <summary>
        /// Reported as true to BaseControlSkin; the caption itself is drawn with the skin's control
        /// font brush, not ForeColor.
        /// </summary>
        protected override bool ChangeFontColor
        {
            get
            {
                return true;
            }
        }

        public GroupBoxSkin(Control control, SkinEngine engine) :
            base(control, engine)
        {
        }

        protected override void PaintControl()
        {
            // The IsSkinActive test sits here, so a call made while skinning is off draws nothing.
            if (((control.ClientRectangle.Width > 0) && (control.ClientRectangle.Height > 0)) && IsSkinActive)
            {
                using (Graphics graphics = Graphics.FromHwnd(control.Handle))
                {
                    DrawGroupBox(graphics);
                }
            }
        }

        #region *** 方法: DrawGroupBox(Graphics) ***
        private void DrawGroupBox(Graphics graphics)
        {
            GroupBox groupBox = (GroupBox)base.control;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;
            // HotkeyPrefix.Show renders an ampersand mnemonic as an underlined letter instead of
            // printing the ampersand.
            format.HotkeyPrefix = HotkeyPrefix.Show;
            Rectangle bounds = new Rectangle(0, 0, 0, 0);
            // GetWindowRect fills screen coordinates with the Rectangle's fields holding left,
            // top, right and bottom, so subtracting X and Y turns the last two into width and
            // height, and the origin is then reset to 0,0 for window-relative drawing. A window
            // spanning screen 200,100 to 400,250 becomes 0,0 with size 200 by 150.
            NativeMethods.GetWindowRect(this.control.Handle, ref bounds);
            bounds.Width -= bounds.X;
            bounds.Height -= bounds.Y;
            bounds.X = 0;
            bounds.Y = 0;
            // A transparent group box takes its parent's opaque BackColor; this writes the
            // control's BackColor property, so the change stays after drawing.
            if ((groupBox.BackColor == Color.Transparent) && ((groupBox.Parent != null) && (groupBox.Parent.BackColor != Color.Transparent)))
            {
                groupBox.BackColor = groupBox.Parent.BackColor;
            }
            // Background choice: a BackColor that differs from the skin's control colour is used
            // as is; otherwise an opaque parent colour is used; otherwise the skin's form brush.
            if (groupBox.BackColor != base.skinEngine.Res.Colors.SKIN2_CONTROLCOLOR)
            {
                using (Brush backBrush = new SolidBrush(groupBox.BackColor))
                {
                    graphics.FillRectangle(backBrush, bounds);
                }
            }
            else if ((groupBox.Parent != null) && (groupBox.Parent.BackColor != Color.Transparent))
            {
                using (Brush parentBrush = new SolidBrush(groupBox.Parent.BackColor))
                {
                    graphics.FillRectangle(parentBrush, bounds);
                }
            }
            else
            {
                graphics.FillRectangle(base.skinEngine.Res.Brushes.SKIN2_FORMCOLOR, bounds);
            }
            // Both brushes belong to the skin resources; only the Pen built from the border brush
            // is created here and disposed by the using block.
            Brush fontBrush = base.skinEngine.Res.Brushes.SKIN2_CONTROLFONTCOLOR;
            Brush borderBrush = base.skinEngine.Res.Brushes.SKIN2_CONTROLBORDERCOLOR;
            using (Pen borderPen = new Pen(borderBrush, 1f))
            {
                // Right-to-left captions align Far and flow right to left; the same test below
                // decides which end of the top line is broken.
                if ((groupBox.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
                {
                    format.Alignment = StringAlignment.Far;
                    format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                }
                else
                {
                    format.Alignment = StringAlignment.Near;
                }
                // The caption is measured with wrapping limited to the width minus 12, so a long
                // caption can take several lines and the gap in the top line matches the measured
                // width.
                SizeF textSize = graphics.MeasureString(groupBox.Text, base.control.Font, (groupBox.Width - 12), format);
                if ((groupBox.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
                {
                    // Right to left: the top line runs from the left edge to where the caption
                    // starts, and again from just left of the right inset to the right edge; the
                    // caption box ends TitleOffset from the right.
                    graphics.DrawLine(borderPen, bounds.X, (bounds.Y + TitleOffset), ((bounds.Right - TitleOffset) - textSize.Width), (bounds.Y + TitleOffset));
                    graphics.DrawLine(borderPen, (bounds.Right - TitleOffset - 1), bounds.Y + TitleOffset, bounds.Width - 1, bounds.Y + TitleOffset);
                    graphics.DrawString(groupBox.Text, groupBox.Font, fontBrush, new RectangleF((bounds.Right - TitleOffset - textSize.Width), bounds.Top, textSize.Width, textSize.Height), format);
                }
                else
                {
                    // Left to right: a short segment from the left edge to TitleOffset+1, the
                    // caption starting at TitleOffset+1, and the rest of the top line resuming
                    // after the measured width. With a 200-pixel box and a 50-pixel caption, the
                    // second segment runs from x=56 to 199.
                    graphics.DrawLine(borderPen, bounds.X, (bounds.Y + TitleOffset), (bounds.X + TitleOffset + 1f), (bounds.Y + TitleOffset));
                    graphics.DrawLine(borderPen, (bounds.Left + TitleOffset + textSize.Width), (bounds.Y + TitleOffset), (bounds.Width - 1), (bounds.Y + TitleOffset));
                    graphics.DrawString(groupBox.Text, groupBox.Font, fontBrush, new RectangleF((bounds.X + TitleOffset + 1f), bounds.Top, textSize.Width, textSize.Height), format);
                }
                // Left, bottom and right sides; the side lines start at TitleOffset so they meet
                // the broken top line.
                graphics.DrawLine(borderPen, bounds.X, (bounds.Y + TitleOffset), bounds.X, (bounds.Bottom - 1));
                graphics.DrawLine(borderPen, bounds.X, (bounds.Bottom - 1), (bounds.Right - 1), (bounds.Bottom - 1));
                graphics.DrawLine(borderPen, (bounds.Right - 1), (bounds.Y + TitleOffset), (bounds.Right - 1), (bounds.Bottom - 1));
            }
            format.Dispose();
        }
        #endregion
    }
}
