using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace Sunisoft.IrisSkin.InternalControls
{
	/// <summary>
	/// Shows one image from an ImageList and draws a border that rises on hover and sinks while
	/// pressed. When disabled it uses DisabledImageIndex, or else a greyed copy of the enabled
	/// image.
	/// </summary>
	[ToolboxItem(false)]
	internal class ImageButton : System.Windows.Forms.Control
	{
		protected int BorderWidth;
		protected bool IsHovered;
		protected bool IsPressed;
		protected bool ShowBorder;
		protected int EnabledImageIndex;
		protected int DisabledImageIndex;
		protected ImageList imageList;
		protected ImageAttributes imageAttributes;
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
		public int EnabledImageIndexValue
		{
			get
			{
				return this.EnabledImageIndex;
			}
			set
			{
				if (this.EnabledImageIndex!=value)
				{
					this.EnabledImageIndex=value;
					this.Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(-1)]
		public int DisabledImageIndexValue
		{
			get
			{
				return this.DisabledImageIndex;
			}
			set
			{
				if (this.DisabledImageIndex!=value)
				{
					this.DisabledImageIndex=value;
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
		public int BorderWidthValue
		{
			get
			{
				return this.BorderWidth;
			}
			set
			{
				if (this.BorderWidth!=value)
				{
					this.BorderWidth=value;
					this.Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		public bool ShowBorderValue
		{
			get
			{
				return this.ShowBorder;
			}
			set
			{
				if (this.ShowBorder!=value)
				{
					this.ShowBorder=value;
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
		/// Every constructor routes here. An index of -1 means that no image is drawn for that
		/// state.
		/// </summary>
		public void Initialize(ImageList images, int enabledIndex, int disabledIndex, ImageAttributes attributes)
		{
			this.imageList=images;
			this.EnabledImageIndex=enabledIndex;
			this.DisabledImageIndex=disabledIndex;
			this.imageAttributes=attributes;
			this.BorderWidth=2;
			this.IsHovered=false;
			this.IsPressed=false;
			this.ShowBorder=true;
			this.pressedButton=System.Windows.Forms.MouseButtons.None;

			this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true);
			// No DoubleClick event is raised, and the control cannot take focus.
			this.SetStyle(ControlStyles.StandardDoubleClick, false);
			this.SetStyle(ControlStyles.Selectable, false);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the first button pressed is recorded. Further presses are ignored until that
			// same button is released.
			if (!this.IsPressed)
			{
				this.IsHovered=true;
				this.IsPressed=true;
				this.pressedButton=e.Button;
				Invalidate();
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button==this.pressedButton)
			{
				this.IsHovered=false;
				this.IsPressed=false;
				Invalidate();
			}
			else
			{
				// Releasing any other button keeps the mouse captured, so the release of the first
				// button still reaches this control.
				this.Capture=true;
			}

			base.OnMouseUp (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// While the mouse is captured, moves outside the control clear the hover state, so the
			// image and border show as released until the pointer returns.
			bool mouse=this.ClientRectangle.Contains(new Point(e.X, e.Y));

			if (mouse!=this.IsHovered)
			{
				this.IsHovered=mouse;
				Invalidate();
			}

			base.OnMouseMove (e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			this.IsHovered=true;
			Invalidate();
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.IsHovered=false;
			Invalidate();
			base.OnMouseLeave (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Without an ImageList nothing is drawn, not even the border.
			if (this.imageList!=null)
			{
				if (!this.Enabled)
				{
					if (this.DisabledImageIndex!=-1)
					{
						if (this.imageAttributes==null)
						{
							e.Graphics.DrawImage(this.imageList.Images[this.DisabledImageIndex], new Point(1, 1));
						}
						else
						{
							Image image=this.imageList.Images[this.DisabledImageIndex];

							// The three points are the upper-left, upper-right and lower-left
							// corners of the target. For a 16x16 image at (1,1) they are (1,1),
							// (17,1) and (1,17).
							Point[] destPara=new Point[3];
							destPara[0].X=1;
							destPara[0].Y=1;
							destPara[1].X=destPara[0].X+image.Width;
							destPara[1].Y=destPara[0].Y;
							destPara[2].X=destPara[0].X;
							destPara[2].Y=destPara[1].Y+image.Height;

							e.Graphics.DrawImage(this.imageList.Images[this.DisabledImageIndex], destPara, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, this.imageAttributes);
						}
					}
					else if (this.EnabledImageIndex!=-1)
					{
						// This greys the enabled image in place of a missing disabled one. A
						// disabled button gets no border.
						ControlPaint.DrawImageDisabled(e.Graphics, this.imageList.Images[this.EnabledImageIndex], 1, 1, this.BackColor);
					}
				}
				else
				{
					ButtonBorderStyle bbs;

					if (this.EnabledImageIndex!=-1)
					{
						if (this.imageAttributes==null)
						{
							// The image moves one pixel down and right only while the button is
							// both pressed and under the pointer.
							// Each read of Images gives a new copy, which is disposed once drawn.
							using (Image image=this.imageList.Images[this.EnabledImageIndex])
							{
								e.Graphics.DrawImage(image, (!this.IsHovered||!this.IsPressed)?new Point(1, 1):new Point(2, 2));
							}
						}
						else
						{
							Image image=this.imageList.Images[this.EnabledImageIndex];

							Point[] destPara=new Point[3];
							destPara[0].X=(!this.IsHovered||!this.IsPressed)?1:2;
							destPara[0].Y=(!this.IsHovered||!this.IsPressed)?1:2;
							destPara[1].X=destPara[0].X+image.Width;
							destPara[1].Y=destPara[0].Y;
							destPara[2].X=destPara[0].X;
							destPara[2].Y=destPara[1].Y+image.Height;

							e.Graphics.DrawImage (image, destPara, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, this.imageAttributes);
							image.Dispose();
						}
					}

					if (this.ShowBorder==false)
					{
						bbs=Enabled?((this.IsHovered&&this.IsPressed)?ButtonBorderStyle.Inset:ButtonBorderStyle.Outset):ButtonBorderStyle.Solid;
					}
					else
					{
						// Only a hovered button gets a raised or sunk border. Otherwise the border
						// is a flat line in BackColor.
						bbs=(this.IsHovered&&Enabled) ? (this.IsPressed?ButtonBorderStyle.Inset:ButtonBorderStyle.Outset) : ButtonBorderStyle.Solid;
					}

					// All four sides use BackColor and BorderWidth, so a width of 0 draws no
					// border.
					ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
						this.BackColor, this.BorderWidth, bbs,
						this.BackColor, this.BorderWidth, bbs,
						this.BackColor, this.BorderWidth, bbs,
						this.BackColor, this.BorderWidth, bbs);
				}
			}

			base.OnPaint (e);
		}
	}
}
