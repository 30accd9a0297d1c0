/*
 * Skins a DateTimePicker on top of the shared spin-control skin and tells the base not to change
 * its back color. When the picker is in drop-down mode, it draws a skinned button off-screen after
 * the base painting, then copies it onto the window DC.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Sunisoft.IrisSkin
{
	internal class DateTimePickerSkin : SkinnedSpinBase
	{
        protected override bool ChangeBackColor
        {
            get
            {
                return false;
            }
        }
        private const int ButtonWidth = 21;
        public DateTimePickerSkin(Control control, SkinEngine engine)
            : base(control, engine)
		{           
		}

        #region 重载函数

        protected override void PaintControl()
        {
            // An empty client area has nothing to paint.
            if (control.ClientRectangle.Width <= 0 || control.ClientRectangle.Height <= 0)
            {
                return;
            }
            if (!IsSkinActive)
            {
                return;
            }
            base.PaintControl();
            DateTimePicker dateTimePicker;
            dateTimePicker = (DateTimePicker)this.control;

            // In up-down mode only the base painting is used.
            if (!dateTimePicker.ShowUpDown)
            {
                // The bitmap matches the control size, so button coordinates taken from Width are
                // correct when copied unscaled at 0,0. A new Bitmap starts transparent, so the
                // rest of the control stays as the base painted it.
                using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
                {
                    IntPtr windowDC;
                    using (Graphics bufferGraphics = Graphics.FromImage(bitmap))
                    {
                        DrawDropDownButton(bufferGraphics);
                    }
                    // The window DC uses window coordinates and must be released after drawing.
                    windowDC = NativeMethods.GetWindowDC(this.control.Handle);
                    using (Graphics graphics = Graphics.FromHdc(windowDC))
                    {
                        graphics.DrawImageUnscaled(bitmap, 0, 0);
                    }
                    NativeMethods.ReleaseDC(this.control.Handle, windowDC);
                }
            }
        }
        #endregion
        private void DrawDropDownButton(Graphics graphics)
        {
            Rectangle rect;
            Brush brush;
            Pen pen;
            DateTimePicker dateTimePicker;

            dateTimePicker = (DateTimePicker)this.control;

            // The button covers the rightmost 21 px. For example, with Width 120 and Height 21,
            // the inset below gives a rectangle at x 101, y 2, sized 16 by 16.
            rect = new Rectangle(dateTimePicker.Width - ButtonWidth, 0, ButtonWidth, dateTimePicker.Height);

            brush = skinEngine.Res.Brushes.SKIN2_FORMCOLOR;
            rect.X += 2;
            rect.Y += 2;
            rect.Width -= 5;
            rect.Height -= 5;
            graphics.FillRectangle(brush, rect);

            brush = skinEngine.Res.Brushes.SKIN2_CONTROLBORDERCOLOR;
            pen = new Pen(brush, 1f);
            graphics.DrawRectangle(pen, rect);
            pen.Dispose();

            // The arrow starts 5 px inside the button and 3 px above the control's vertical
            // middle. Passing Enabled lets the helper draw it differently when the picker is
            // disabled.
            SkinHelper.DrawDownArrow(graphics, rect.X + 10 - 5,
                rect.Y + dateTimePicker.Height / 2 - 3, dateTimePicker.Enabled);
        }
    }
}
