/*
 * Paints the spin buttons of an up-down control with skin colors and tracks which half is pressed.
 * DoInit takes the control's first child as the button strip, hooks its Paint event, and hooks
 * mouse down and up on the control itself. A left press sets pressedButton from the half of the
 * strip that contains the point, and any release clears it. OnButtonsPaint reads pressedButton to
 * fill the pressed half with the pressed color and shift its arrow by one pixel.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// Scroll Button Control
	/// </summary>
	internal class NumericUpDownSkin : SkinnedSpinBase
	{
		/// <summary>
		/// Arrow size in pixels, used to center each arrow within its half of the strip.
		/// </summary>
		private const int ArrowWidth = 6;
		private const int ArrowHeight = 3;

		/// <summary>
		/// Holds -1 while the up half is pressed, 1 for the down half and 0 otherwise; it starts at
		/// 0.
		/// </summary>
		private int pressedButton;
		private Control buttons;

		//===========================================================================
		#region ChangeBackColor
		/// <summary>
		/// Gets a value indicating whether [change back color].
		/// </summary>
		/// <value><c>true</c> if [change back color]; otherwise, <c>false</c>.</value>
		protected override bool ChangeBackColor
		{
			get { return false; }
		}
		#endregion
		//===========================================================================
		/// <summary>
		/// 初始化 the NumericUpDownSkin class.
		/// </summary>
		/// <param name="control">A <see cref="Control"/></param>
		/// <param name="engine">A <see cref="SkinEngine"/></param>
		public NumericUpDownSkin(Control control, SkinEngine engine) : base(control, engine)
		{
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		protected override void DoInit()
		{
			base.DoInit();

			// Without a child control, no button strip is hooked and buttons stays null.
			if (control.Controls.Count > 0)
			{
				buttons = control.Controls[0];
				buttons.Paint += new PaintEventHandler(OnButtonsPaint);
			}

			control.MouseDown += new MouseEventHandler(OnControlMouseDown);
			control.MouseUp += new MouseEventHandler(OnControlMouseUp);
		}

		private void GetButtonBounds(out Rectangle upBounds, out Rectangle downBounds)
		{
			// Splits the strip into two halves of Height / 2 each, measured from the strip's own
			// origin.
			upBounds = new Rectangle(0, 0, buttons.Width, buttons.Height / 2);
			downBounds = new Rectangle(0, buttons.Height / 2, buttons.Width, buttons.Height / 2);
		}

		//===========================================================================

		#region OnButtonsPaint(绘制图形)
		/// <summary>
		/// 绘制图形
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="PaintEventArgs"/></param>
		private void OnButtonsPaint(object sender, PaintEventArgs e)
		{
			if (!this.IsSkinActive)
			{
				return;
			}

			Graphics graphics = e.Graphics;
			//绘制图像
			int width = buttons.Width;
			int height = buttons.Height;

			Rectangle destRect = new Rectangle(0, 0, width, height);

			// Draws into an off-screen bitmap and copies it to the strip in one call; the bitmap
			// and its Graphics are disposed at the end.
			Bitmap image = new Bitmap(width, height);

			Rectangle upRect = new Rectangle(0, 0, buttons.Width, buttons.Height / 2);
			Rectangle downRect = new Rectangle(0, buttons.Height / 2, buttons.Width, buttons.Height / 2);

			Graphics bufferGraphics = Graphics.FromImage(image); //绘制按钮背景色
			if (pressedButton == -1)
			{
				bufferGraphics.FillRectangle(skinEngine.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR, upRect);
			}
			else
			{
				bufferGraphics.FillRectangle(skinEngine.Res.Brushes.SKIN2_FORMCOLOR, upRect);
			}

			if (pressedButton == 1)
			{
				bufferGraphics.FillRectangle(skinEngine.Res.Brushes.SKIN2_TOOLBARDOWNCOLOR, downRect);
			}
			else
			{
				bufferGraphics.FillRectangle(skinEngine.Res.Brushes.SKIN2_FORMCOLOR, downRect);
			}

			// Example: a 16 x 20 strip gives halves of 16 x 10; the up arrow sits at (5, 6) and
			// the down arrow at (5, 13), each moved one pixel right and down while its half is
			// pressed.
			int arrowX = (upRect.Right - upRect.Left - ArrowWidth) / 2 + upRect.Left;
			int arrowY = (upRect.Bottom - upRect.Top + ArrowHeight) / 2 + upRect.Top;
			if (pressedButton == -1)
			{
				arrowX++;
				arrowY++;
			}
			//绘制三角形
			SkinHelper.DrawUpArrow(bufferGraphics, arrowX, arrowY, control.Enabled);

			arrowX = (downRect.Right - downRect.Left - ArrowWidth) / 2 + downRect.Left;
			arrowY = (downRect.Bottom - downRect.Top - ArrowHeight) / 2 + downRect.Top;

			if (pressedButton == 1)
			{
				arrowX++;
				arrowY++;
			}

			SkinHelper.DrawDownArrow(bufferGraphics, arrowX, arrowY, control.Enabled);

			graphics.DrawImageUnscaled(image, destRect);
			bufferGraphics.Dispose();
			image.Dispose();
		}
		#endregion
		//===========================================================================

		#region OnControlMouseDown(记录按下的按钮)
		/// <summary>
		/// 记录按下的按钮
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="MouseEventArgs"/></param>
		private void OnControlMouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button changes the state; a press outside both halves clears it.
			if (e.Button == MouseButtons.Left)
			{
				Rectangle upRect, downRect;
				GetButtonBounds(out upRect, out downRect);
				Point pt = new Point(e.X, e.Y);
				if (SkinHelper.ContainsPoint(pt, upRect))
				{
					pressedButton = -1;
				}
				else if (SkinHelper.ContainsPoint(pt, downRect))
				{
					pressedButton = 1;
				}
				else
				{
					pressedButton = 0;
				}
			}
		}
		#endregion
		//===========================================================================

		#region OnControlMouseUp(清除按下状态)
		/// <summary>
		/// 清除按下状态
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="MouseEventArgs"/></param>
		private void OnControlMouseUp(object sender, MouseEventArgs e)
		{
			// A release of any mouse button clears the pressed state.
			pressedButton = 0;
		}
		#endregion
		//===========================================================================
	}
}
