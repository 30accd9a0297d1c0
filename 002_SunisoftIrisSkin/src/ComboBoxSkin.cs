using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// A combo box's skin: the box keeps its own background and its drop-down button is drawn
	/// over in the skin's colours, as DateTimePickerSkin draws its calendar button.
	/// </summary>
	internal class ComboBoxSkin : SkinnedSpinBase
	{
		private const int ButtonWidth = 21;

		protected override bool ChangeBackColor
		{
			get
			{
				return false;
			}
		}

		public ComboBoxSkin(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}

		protected override void PaintControl()
		{
			ComboBox comboBox = (ComboBox)this.control;
			// A simple combo box has no button; an empty one gives no bitmap to draw into.
			if (!this.IsSkinActive || comboBox.DropDownStyle == ComboBoxStyle.Simple || comboBox.Width <= 0 || comboBox.Height <= 0)
			{
				return;
			}
			// Only the button is drawn into the bitmap; the rest stays transparent.
			using (Bitmap bitmap = new Bitmap(comboBox.Width, comboBox.Height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					this.DrawDropDownButton(graphics, comboBox);
				}
				// The window DC includes the border, so 0,0 is the outer corner.
				IntPtr hdc = NativeMethods.GetWindowDC(comboBox.Handle);
				using (Graphics graphics = Graphics.FromHdc(hdc))
				{
					graphics.DrawImageUnscaled(bitmap, 0, 0);
				}
				NativeMethods.ReleaseDC(comboBox.Handle, hdc);
			}
		}

		/// <summary>
		/// The button fills the right 21 pixels less a 2-pixel inset: the form colour, a border in
		/// the control border colour and a down arrow.
		/// </summary>
		private void DrawDropDownButton(Graphics graphics, ComboBox comboBox)
		{
			Rectangle rect = new Rectangle(comboBox.Width - ButtonWidth + 2, 2, ButtonWidth - 5, comboBox.Height - 5);
			if ((comboBox.RightToLeft & RightToLeft.Yes) == RightToLeft.Yes)
			{
				rect.X = 2;
			}
			graphics.FillRectangle(this.skinEngine.Res.Brushes.SKIN2_FORMCOLOR, rect);
			using (Pen pen = new Pen(this.skinEngine.Res.Brushes.SKIN2_CONTROLBORDERCOLOR, 1f))
			{
				graphics.DrawRectangle(pen, rect);
			}
			SkinHelper.DrawDownArrow(graphics, rect.X + 5, rect.Y + comboBox.Height / 2 - 3, comboBox.Enabled);
		}
	}
}
