/*
 * Skins a Windows Forms DataGridView. The first DoInit records the view's back, background and
 * grid colours and its border style. It also records four colours each from the column header, row
 * header, default cell and alternating row styles. ApplyColors is reached from DoInit and from
 * every skin change and writes either skin-derived colours or those saved values. While the skin
 * is active, PaintControl paints a one-pixel frame in the skin border colour over the window's
 * whole outline. It draws into an off-screen bitmap that is copied onto the window DC.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Sunisoft.IrisSkin
{
	internal class DataGridViewSkin : BaseControlSkin
	{
		/// <summary>
		/// Flipped to true by the first read of AlreadyInitialized and never reset, so the saved
		/// colours describe the view as it was before its first skinning.
		/// </summary>
		private bool initialized;

		private BorderStyle originalBorderStyle;

		private Color originalBackColor;

		private Color originalBackgroundColor;

		private Color originalGridColor;

		private Color originalColumnHeaderBackColor;

		private Color originalColumnHeaderForeColor;

		private Color originalColumnHeaderSelectionBackColor;

		private Color originalColumnHeaderSelectionForeColor;

		private Color originalRowHeaderBackColor;

		private Color originalRowHeaderForeColor;

		private Color originalRowHeaderSelectionBackColor;

		private Color originalRowHeaderSelectionForeColor;

		private Color originalAlternatingBackColor;

		private Color originalAlternatingForeColor;

		private Color originalAlternatingSelectionBackColor;

		private Color originalAlternatingSelectionForeColor;

		private Color originalCellBackColor;

		private Color originalCellForeColor;

		private Color originalCellSelectionBackColor;

		private Color originalCellSelectionForeColor;

		/// <summary>
		/// The getter mutates state, so only its first read returns false. DoInit relies on that to
		/// run the capture once, and any extra read elsewhere would use up that first call.
		/// </summary>
		private bool AlreadyInitialized
		{
			get
			{
				if (this.initialized)
				{
					return true;
				}
				this.initialized = true;
				return false;
			}
		}

		protected int BorderWidth
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The view's colours come from ApplyColors and the saved fields, so the base class is told
		/// not to change the back colour.
		/// </summary>
		protected override bool ChangeBackColor
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Derived skins can override this; here only BorderStyle.None suppresses the drawn frame.
		/// </summary>
		protected virtual bool PaintBorder
		{
			get
			{
				DataGridView dataGridView = (DataGridView)this.control;
				return dataGridView.BorderStyle != BorderStyle.None;
			}
		}

		protected virtual bool EnableState
		{
			get
			{
				return this.control.Enabled;
			}
		}

		protected override void DoInit()
		{
			// Capturing before base.DoInit and ApplyColors matters. Once skin colours are written,
			// reading the properties would save skin colours as originals, and a later restore
			// would change nothing visible.
			if (!this.AlreadyInitialized)
			{
				DataGridView dataGridView = (DataGridView)this.control;
				this.originalBackColor = dataGridView.BackColor;
				this.originalBackgroundColor = dataGridView.BackgroundColor;
				this.originalGridColor = dataGridView.GridColor;
				this.originalColumnHeaderBackColor = dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
				this.originalColumnHeaderForeColor = dataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
				this.originalColumnHeaderSelectionBackColor = dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor;
				this.originalColumnHeaderSelectionForeColor = dataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor;
				this.originalRowHeaderBackColor = dataGridView.RowHeadersDefaultCellStyle.BackColor;
				this.originalRowHeaderForeColor = dataGridView.RowHeadersDefaultCellStyle.ForeColor;
				this.originalRowHeaderSelectionBackColor = dataGridView.RowHeadersDefaultCellStyle.SelectionBackColor;
				this.originalRowHeaderSelectionForeColor = dataGridView.RowHeadersDefaultCellStyle.SelectionForeColor;
				this.originalCellBackColor = dataGridView.DefaultCellStyle.BackColor;
				this.originalCellForeColor = dataGridView.DefaultCellStyle.ForeColor;
				this.originalCellSelectionBackColor = dataGridView.DefaultCellStyle.SelectionBackColor;
				this.originalCellSelectionForeColor = dataGridView.DefaultCellStyle.SelectionForeColor;
				this.originalAlternatingBackColor = dataGridView.AlternatingRowsDefaultCellStyle.BackColor;
				this.originalAlternatingForeColor = dataGridView.AlternatingRowsDefaultCellStyle.ForeColor;
				this.originalAlternatingSelectionBackColor = dataGridView.AlternatingRowsDefaultCellStyle.SelectionBackColor;
				this.originalAlternatingSelectionForeColor = dataGridView.AlternatingRowsDefaultCellStyle.SelectionForeColor;
				this.originalBorderStyle = dataGridView.BorderStyle;
			}
			base.DoInit();
			this.ApplyColors();
		}

		/// <summary>
		/// The base class handles the change first, then the border and colours are set again to
		/// match the new skin state.
		/// </summary>
		protected override void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
		{
			base.OnCurrentSkinChanged(sender, e);
			this.ApplyColors();
		}

		private void ApplyColors()
		{
			DataGridView dataGridView = (DataGridView)this.control;
			// IsSkinActive selects skinned or restored state for both the border and the colours.
			if (this.IsSkinActive)
			{
				// Only Fixed3D is changed, to FixedSingle, so the painted flat frame replaces the
				// sunken edge; None stays None and gets no frame.
				if (dataGridView.BorderStyle == BorderStyle.Fixed3D)
				{
					dataGridView.BorderStyle = BorderStyle.FixedSingle;
				}
			}
			else if (dataGridView.BorderStyle != this.originalBorderStyle)
			{
				dataGridView.BorderStyle = this.originalBorderStyle;
			}
			// With the engine's ChangeDataGridColors off, only the border style is managed and
			// every colour property keeps what it holds.
			if (this.skinEngine.ChangeDataGridColors)
			{
				if (this.IsSkinActive)
				{
					// Regular and alternating rows are two tints of the menu item colour. Regular
					// rows get Light on top of LightLight, so they are paler than the LightLight
					// alternating rows. The area outside the cells and both header styles take the
					// form colour.
					dataGridView.BackColor = ControlPaint.Light(ControlPaint.LightLight(this.skinEngine.Res.Colors.SKIN2_MENUITEMCOLOR));
					dataGridView.BackgroundColor = this.skinEngine.Res.Colors.SKIN2_FORMCOLOR;
					dataGridView.ColumnHeadersDefaultCellStyle.BackColor = this.skinEngine.Res.Colors.SKIN2_FORMCOLOR;
					dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
					// Headers and cells all use the selected-menu pair for selection, so a
					// selected header and a selected cell look alike.
					dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUCOLOR;
					dataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUFONTCOLOR;
					dataGridView.RowHeadersDefaultCellStyle.BackColor = this.skinEngine.Res.Colors.SKIN2_FORMCOLOR;
					dataGridView.RowHeadersDefaultCellStyle.ForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
					dataGridView.RowHeadersDefaultCellStyle.SelectionBackColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUCOLOR;
					dataGridView.RowHeadersDefaultCellStyle.SelectionForeColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUFONTCOLOR;
					dataGridView.DefaultCellStyle.BackColor = ControlPaint.Light(ControlPaint.LightLight(this.skinEngine.Res.Colors.SKIN2_MENUITEMCOLOR));
					dataGridView.DefaultCellStyle.ForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
					dataGridView.DefaultCellStyle.SelectionBackColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUCOLOR;
					dataGridView.DefaultCellStyle.SelectionForeColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUFONTCOLOR;
					dataGridView.AlternatingRowsDefaultCellStyle.BackColor = ControlPaint.LightLight(this.skinEngine.Res.Colors.SKIN2_MENUITEMCOLOR);
					dataGridView.AlternatingRowsDefaultCellStyle.ForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
					dataGridView.AlternatingRowsDefaultCellStyle.SelectionBackColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUCOLOR;
					dataGridView.AlternatingRowsDefaultCellStyle.SelectionForeColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUFONTCOLOR;
				}
				else
				{
					// Each of the eighteen properties written in the skinned branch is written
					// back here from its saved field, so turning the skin off returns the view to
					// its first-captured look.
					dataGridView.BackColor = this.originalBackColor;
					dataGridView.BackgroundColor = this.originalBackgroundColor;
					dataGridView.ColumnHeadersDefaultCellStyle.BackColor = this.originalColumnHeaderBackColor;
					dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = this.originalColumnHeaderForeColor;
					dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = this.originalColumnHeaderSelectionBackColor;
					dataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = this.originalColumnHeaderSelectionForeColor;
					dataGridView.RowHeadersDefaultCellStyle.BackColor = this.originalRowHeaderBackColor;
					dataGridView.RowHeadersDefaultCellStyle.ForeColor = this.originalRowHeaderForeColor;
					dataGridView.RowHeadersDefaultCellStyle.SelectionBackColor = this.originalRowHeaderSelectionBackColor;
					dataGridView.RowHeadersDefaultCellStyle.SelectionForeColor = this.originalRowHeaderSelectionForeColor;
					dataGridView.DefaultCellStyle.BackColor = this.originalCellBackColor;
					dataGridView.DefaultCellStyle.ForeColor = this.originalCellForeColor;
					dataGridView.DefaultCellStyle.SelectionBackColor = this.originalCellSelectionBackColor;
					dataGridView.DefaultCellStyle.SelectionForeColor = this.originalCellSelectionForeColor;
					dataGridView.AlternatingRowsDefaultCellStyle.BackColor = this.originalAlternatingBackColor;
					dataGridView.AlternatingRowsDefaultCellStyle.ForeColor = this.originalAlternatingForeColor;
					dataGridView.AlternatingRowsDefaultCellStyle.SelectionBackColor = this.originalAlternatingSelectionBackColor;
					dataGridView.AlternatingRowsDefaultCellStyle.SelectionForeColor = this.originalAlternatingSelectionForeColor;
				}
			}
		}

		protected override void PaintControl()
		{
			// A Bitmap cannot be created with a zero width or height, so an empty view returns
			// before any DC is taken.
			if (this.control.Width <= 0 || this.control.Height <= 0)
			{
				return;
			}
			// Without the skin, the view's own frame is left untouched.
			if (!this.IsSkinActive)
			{
				return;
			}
			base.PaintControl();
			// A window DC starts at the window's top-left corner and includes the border and
			// scroll bars, which is where the frame goes.
			IntPtr windowDC = NativeMethods.GetWindowDC(this.control.Handle);
			using (Graphics graphics = Graphics.FromHdc(windowDC))
			{
				// Drawing into a fresh, transparent bitmap the size of the control and copying it
				// in one call leaves every pixel but the frame unchanged.
				using (Bitmap bitmap = new Bitmap(this.control.Width, this.control.Height))
				{
					using (Graphics bufferGraphics = Graphics.FromImage(bitmap))
					{
						this.DrawBorder(bufferGraphics);
						graphics.DrawImageUnscaled(bitmap, 0, 0);
					}
				}
			}
			// The DC from GetWindowDC is released with the same handle, once the Graphics on it
			// is gone.
			NativeMethods.ReleaseDC(this.control.Handle, windowDC);
		}

		private void DrawBorder(Graphics graphics)
		{
			if (this.PaintBorder)
			{
				Brush borderBrush = this.skinEngine.Res.Brushes.SKIN2_CONTROLBORDERCOLOR;
				// Starts empty; GetWindowRect then overwrites all four fields with screen
				// coordinates.
				Rectangle rect = new Rectangle(0, 0, 0, 0);
				using (Pen borderPen = new Pen(borderBrush))
				{
					// Width and Height arrive holding the right and bottom edges, as in a Win32
					// RECT. A window at left 10, top 20, right 410, bottom 320 gives 410 - 11 =
					// 399 and 320 - 21 = 299. The rectangle drawn then spans pixels 0 to 399 and 0
					// to 299, the full 400 by 300 window edge.
					NativeMethods.GetWindowRect(this.control.Handle, ref rect);
					rect.Width -= rect.X + 1;
					rect.Height -= rect.Y + 1;
					rect.X = 0;
					rect.Y = 0;
					graphics.DrawRectangle(borderPen, rect);
				}
				if (this.BorderWidth > 0)
				{
					Pen innerPen;
					if (this.EnableState)
					{
						innerPen = new Pen(this.control.BackColor, this.BorderWidth);
					}
					else
					{
						innerPen = new Pen(Color.FromKnownColor(KnownColor.Control), this.BorderWidth);
					}
					rect.X += this.BorderWidth;
					rect.Y += this.BorderWidth;
					rect.Width -= this.BorderWidth + 1;
					rect.Height -= this.BorderWidth + 1;
					graphics.DrawLine(innerPen, rect.Left, 1, rect.Left, rect.Bottom);
					graphics.DrawLine(innerPen, rect.Left, rect.Top, rect.Right, rect.Top);
					innerPen.Dispose();
				}
			}
		}

		public DataGridViewSkin(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}
	}
}
