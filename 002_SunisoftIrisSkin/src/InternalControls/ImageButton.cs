/*
 * Draws an image from an ImageList inside a border whose look tracks the pointer. The mouse
 * handlers set the hover and press flags and call Invalidate, and OnPaint reads those flags to
 * choose the image offset and border style. When disabled, the control draws the disabled image,
 * or a greyed copy of the enabled one, and no border. Each constructor calls Initialize, which
 * sets the defaults and the paint styles. Each property setter repaints only when its value
 * actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace Sunisoft.IrisSkin.InternalControls
{
	[ToolboxItem(false)]
	internal class ImageButton : System.Windows.Forms.Control
	{
		/// <summary>
		/// Width in pixels of each of the four border sides drawn by OnPaint; Initialize sets it to
		/// 2.
		/// </summary>
		protected int borderWidth;
		protected bool isHovered;
		/// <summary>
		/// Set on mouse down and cleared only when the same button is released; the sunken look
		/// needs this and isHovered together.
		/// </summary>
		protected bool isPressed;
		protected bool showBorder;
		/// <summary>
		/// Index into imageList; -1 means no image, so an enabled button then shows only its
		/// border.
		/// </summary>
		protected int enabledImageIndex;
		/// <summary>
		/// With -1, a disabled button shows a greyed copy of the enabled image instead.
		/// </summary>
		protected int disabledImageIndex;
		protected ImageList imageList;
		/// <summary>
		/// When non-null, images are drawn through the DrawImage overload that applies these
		/// attributes.
		/// </summary>
		protected ImageAttributes imageAttributes;
		/// <summary>
		/// The button that started the press; only releasing this button ends the press.
		/// </summary>
		protected MouseButtons pressedButton;

		[Category("Appearance")]
		[DefaultValue(null)]
		public ImageList StateImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				if (this.imageList!=value)
				{
					this.imageList=value;
					this.Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(-1)]
		public int EnabledImageIndex
		{
			get
			{
				return this.enabledImageIndex;
			}
			set
			{
				if (this.enabledImageIndex!=value)
				{
					this.enabledImageIndex=value;
					this.Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(-1)]
		public int DisabledImageIndex
		{
			get
			{
				return this.disabledImageIndex;
			}
			set
			{
				if (this.disabledImageIndex!=value)
				{
					this.disabledImageIndex=value;
					this.Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(null)]
		public ImageAttributes ImageAttributesSettings
		{
			get
			{
				return this.imageAttributes;
			}
			set
			{
				if (this.imageAttributes!=value)
				{
					this.imageAttributes=value;
					this.Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(2)]
		public int BorderWidth
		{
			get
			{
				return this.borderWidth;
			}
			set
			{
				if (this.borderWidth!=value)
				{
					this.borderWidth=value;
					this.Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		public bool ShowBorder
		{
			get
			{
				return this.showBorder;
			}
			set
			{
				if (this.showBorder!=value)
				{
					this.showBorder=value;
					this.Invalidate();
				}
			}
		}

		public ImageButton()
		{
			this.Initialize(null, -1, -1, null);
		}

		public ImageButton(ImageList imageList, int imageIndexEnabled)
		{
			this.Initialize(imageList, imageIndexEnabled, -1, null);
		}

		public ImageButton(ImageList imageList, int imageIndexEnabled, int imageIndexDisabled)
		{
			this.Initialize(imageList, imageIndexEnabled, imageIndexDisabled, null);
		}

		public ImageButton(ImageList imageList, int imageIndexEnabled, int imageIndexDisabled, ImageAttributes imageAttr)
		{
			this.Initialize(imageList, imageIndexEnabled, imageIndexDisabled, imageAttr);
		}

		/// <summary>
		/// Public, so a later call also resets the hover and press state, BorderWidth and
		/// ShowBorder to their defaults.
		/// </summary>
		public void Initialize(ImageList images, int enabledIndex, int disabledIndex, ImageAttributes attributes)
		{
			this.imageList=images;
			this.enabledImageIndex=enabledIndex;
			this.disabledImageIndex=disabledIndex;
			this.imageAttributes=attributes;
			this.borderWidth=2;
			this.isHovered=false;
			this.isPressed=false;
			this.showBorder=true;
			this.pressedButton=System.Windows.Forms.MouseButtons.None;

			// Paints fully in OnPaint into a back buffer, so the image and the border appear in
			// one pass without flicker.
			this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, false);
			// Clicking the button does not move the focus to it.
			this.SetStyle(ControlStyles.Selectable, false);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A second button pressed during a press is ignored, so pressedButton stays the first
			// one.
			if (!this.isPressed)
			{
				this.isHovered=true;
				this.isPressed=true;
				this.pressedButton=e.Button;
				Invalidate();
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button==this.pressedButton)
			{
				this.isHovered=false;
				this.isPressed=false;
				Invalidate();
			}
			else
			{
				// Pressing left, then pressing and releasing right, keeps the press and re-takes
				// capture; only releasing left clears it.
				this.Capture=true;
			}

			base.OnMouseUp (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Moves can be reported outside the client area during a press, so isHovered turns off
			// there and the sunken look lifts until the pointer returns.
			bool inside=this.ClientRectangle.Contains(new Point(e.X, e.Y));

			if (inside!=this.isHovered)
			{
				this.isHovered=inside;
				Invalidate();
			}

			base.OnMouseMove (e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			this.isHovered=true;
			Invalidate();
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.isHovered=false;
			Invalidate();
			base.OnMouseLeave (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Without an image list nothing is drawn, not even the border.
			if (this.imageList!=null)
			{
				if (!this.Enabled)
				{
					if (this.disabledImageIndex!=-1)
					{
						if (this.imageAttributes==null)
						{
							e.Graphics.DrawImage(this.imageList.Images[this.disabledImageIndex], new Point(1, 1));
						}
						else
						{
							Image image=this.imageList.Images[this.disabledImageIndex];

							// Three points give the upper-left, upper-right and lower-left
							// corners; for a 16x16 image at (1,1) they are (1,1), (17,1) and
							// (1,17), an unscaled copy.
							Point[] destPara=new Point[3];
							destPara[0].X=1;
							destPara[0].Y=1;
							destPara[1].X=destPara[0].X+image.Width;
							destPara[1].Y=destPara[0].Y;
							destPara[2].X=destPara[0].X;
							destPara[2].Y=destPara[1].Y+image.Height;

							e.Graphics.DrawImage(this.imageList.Images[this.disabledImageIndex], destPara, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, this.imageAttributes);
						}
					}
					else if (this.enabledImageIndex!=-1)
					{
						// Greys the enabled image against BackColor at the same (1,1) origin.
						ControlPaint.DrawImageDisabled(e.Graphics, this.imageList.Images[this.enabledImageIndex], 1, 1, this.BackColor);
					}
				}
				else
				{
					ButtonBorderStyle borderStyle;

					if (this.enabledImageIndex!=-1)
					{
						if (this.imageAttributes==null)
						{
							// The image moves one pixel down and right only while the button is
							// both pressed and under the pointer.
							// Each read of Images gives a new copy, which is disposed once drawn.
							using (Image image=this.imageList.Images[this.enabledImageIndex])
							{
								e.Graphics.DrawImage(image, (!this.isHovered||!this.isPressed)?new Point(1, 1):new Point(2, 2));
							}
						}
						else
						{
							Image image=this.imageList.Images[this.enabledImageIndex];

							Point[] destPara=new Point[3];
							// Pressed and hovered moves the origin to (2,2), so a 16x16 image maps
							// to (2,2), (18,2) and (2,18).
							destPara[0].X=(!this.isHovered||!this.isPressed)?1:2;
							destPara[0].Y=(!this.isHovered||!this.isPressed)?1:2;
							destPara[1].X=destPara[0].X+image.Width;
							destPara[1].Y=destPara[0].Y;
							destPara[2].X=destPara[0].X;
							destPara[2].Y=destPara[1].Y+image.Height;

							e.Graphics.DrawImage (image, destPara, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, this.imageAttributes);
							image.Dispose();
						}
					}

					if (this.showBorder==false)
					{
						// With ShowBorder false the edge is raised at rest and sunken while
						// pressed under the pointer.
						borderStyle=Enabled?((this.isHovered&&this.isPressed)?ButtonBorderStyle.Inset:ButtonBorderStyle.Outset):ButtonBorderStyle.Solid;
					}
					else
					{
						// With ShowBorder true the edge is flat in BackColor unless the pointer is
						// over the button: raised while hovered, sunken while also pressed.
						borderStyle=(this.isHovered&&Enabled) ? (this.isPressed?ButtonBorderStyle.Inset:ButtonBorderStyle.Outset) : ButtonBorderStyle.Solid;
					}

					// All four sides share BackColor, borderWidth and the chosen style.
					ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
						this.BackColor, this.borderWidth, borderStyle,
						this.BackColor, this.borderWidth, borderStyle,
						this.BackColor, this.borderWidth, borderStyle,
						this.BackColor, this.borderWidth, borderStyle);
				}
			}

			// Paint handlers run after the image and border are drawn, so anything they draw
			// appears on top.
			base.OnPaint (e);
		}
	}
}
