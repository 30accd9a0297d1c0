/*
 * Skins a Windows Forms DataGrid. The first DoInit records the grid's colours, its border style
 * and eight colours of each table style. ApplyColors is reached from DoInit and from every skin
 * change. It writes skin-derived colours or those saved values, depending on IsSkinActive, so one
 * set of saved fields drives every restore. While the skin is active, PaintControl draws a
 * one-pixel frame in the skin border colour over the window's full outline. It draws through an
 * off-screen bitmap that is copied onto the window DC.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Sunisoft.IrisSkin
{
	internal class DataGridSkin : BaseControlSkin
	{
		/// <summary>
		/// Set by the first read of AlreadyInitialized and never cleared, so the originals are
		/// captured once per skin object.
		/// </summary>
		private bool initialized;

		/// <summary>
		/// One eight-colour array per table style present at the first DoInit, in the order back,
		/// fore, grid line, header back, header fore, selection back, selection fore, alternating
		/// back. It is null when the grid had no table styles then.
		/// </summary>
		private Color[][] originalTableStyleColors;

		private Color originalBackColor;

		private Color originalBackgroundColor;

		private Color originalForeColor;

		private Color originalAlternatingBackColor;

		private Color originalCaptionBackColor;

		private Color originalCaptionForeColor;

		private Color originalGridLineColor;

		private Color originalHeaderBackColor;

		private Color originalHeaderForeColor;

		private Color originalSelectionBackColor;

		private Color originalSelectionForeColor;

		private BorderStyle originalBorderStyle;

		protected int BorderWidth
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Reading this property changes state: the first read returns false and sets the flag, and
		/// every later read returns true. It must only be read where the one-time capture is
		/// wanted.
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

		/// <summary>
		/// The grid's colours are set by ApplyColors from skin or saved values, so the base class
		/// is told false here.
		/// </summary>
		protected override bool ChangeBackColor
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Virtual so derived skins can decide; by default any border style other than None gets a
		/// frame drawn.
		/// </summary>
		protected virtual bool PaintBorder
		{
			get
			{
				DataGrid dataGrid = (DataGrid)this.control;
				return dataGrid.BorderStyle != BorderStyle.None;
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
			// Capture runs before base.DoInit and ApplyColors so the saved values are the grid's
			// own rather than skin colours. A repeated DoInit skips it and keeps the first
			// snapshot.
			if (!this.AlreadyInitialized)
			{
				DataGrid dataGrid = (DataGrid)this.control;
				this.originalBackColor = dataGrid.BackColor;
				this.originalBackgroundColor = dataGrid.BackgroundColor;
				this.originalForeColor = dataGrid.ForeColor;
				this.originalCaptionBackColor = dataGrid.CaptionBackColor;
				this.originalCaptionForeColor = dataGrid.CaptionForeColor;
				this.originalGridLineColor = dataGrid.GridLineColor;
				this.originalHeaderBackColor = dataGrid.HeaderBackColor;
				this.originalHeaderForeColor = dataGrid.HeaderForeColor;
				this.originalSelectionBackColor = dataGrid.SelectionBackColor;
				this.originalSelectionForeColor = dataGrid.SelectionForeColor;
				this.originalAlternatingBackColor = dataGrid.AlternatingBackColor;
				this.originalBorderStyle = dataGrid.BorderStyle;
				int count = dataGrid.TableStyles.Count;
				// With no table styles the array stays null, which the restore loop in ApplyColors
				// checks before indexing.
				if (count > 0)
				{
					this.originalTableStyleColors = new Color[count][];
					for (int i = 0; i < count; i++)
					{
						this.originalTableStyleColors[i] = new Color[8];
						DataGridTableStyle dataGridTableStyle = dataGrid.TableStyles[i];
						this.originalTableStyleColors[i][0] = dataGridTableStyle.BackColor;
						this.originalTableStyleColors[i][1] = dataGridTableStyle.ForeColor;
						this.originalTableStyleColors[i][2] = dataGridTableStyle.GridLineColor;
						this.originalTableStyleColors[i][3] = dataGridTableStyle.HeaderBackColor;
						this.originalTableStyleColors[i][4] = dataGridTableStyle.HeaderForeColor;
						this.originalTableStyleColors[i][5] = dataGridTableStyle.SelectionBackColor;
						this.originalTableStyleColors[i][6] = dataGridTableStyle.SelectionForeColor;
						this.originalTableStyleColors[i][7] = dataGridTableStyle.AlternatingBackColor;
					}
				}
			}
			base.DoInit();
			this.ApplyColors();
		}

		/// <summary>
		/// After the base class handles the change, border and colours are set again for the new
		/// state: skin colours when the skin turns on, saved ones when it turns off.
		/// </summary>
		protected override void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
		{
			base.OnCurrentSkinChanged(sender, e);
			this.ApplyColors();
		}

		private void ApplyColors()
		{
			DataGrid dataGrid = (DataGrid)this.control;
			if (this.IsSkinActive)
			{
				// Only Fixed3D is swapped, for FixedSingle; None and FixedSingle are left as they
				// are, and the saved style comes back once the skin is off.
				if (dataGrid.BorderStyle == BorderStyle.Fixed3D)
				{
					dataGrid.BorderStyle = BorderStyle.FixedSingle;
				}
			}
			else if (dataGrid.BorderStyle != this.originalBorderStyle)
			{
				dataGrid.BorderStyle = this.originalBorderStyle;
			}
			// When the engine's ChangeDataGridColors is false, no colour is written in either
			// state, only the border style above.
			if (this.skinEngine.ChangeDataGridColors)
			{
				if (this.IsSkinActive)
				{
					// Rows alternate between two tints of the menu item colour: LightLight for
					// alternating rows, and Light applied on top of that, paler still, for the
					// rest.
					dataGrid.BackColor = ControlPaint.Light(ControlPaint.LightLight(this.skinEngine.Res.Colors.SKIN2_MENUITEMCOLOR));
					dataGrid.AlternatingBackColor = ControlPaint.LightLight(this.skinEngine.Res.Colors.SKIN2_MENUITEMCOLOR);
					dataGrid.ForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
					dataGrid.BackgroundColor = this.skinEngine.Res.Colors.SKIN2_CONTROLCOLOR;
					dataGrid.CaptionBackColor = this.skinEngine.Res.Colors.SKIN2_CONTROLBORDERCOLOR;
					dataGrid.CaptionForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
					dataGrid.GridLineColor = this.skinEngine.Res.Colors.SKIN2_CONTROLBORDERCOLOR;
					dataGrid.HeaderBackColor = this.skinEngine.Res.Colors.SKIN2_FORMCOLOR;
					dataGrid.HeaderForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
					dataGrid.SelectionBackColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUCOLOR;
					dataGrid.SelectionForeColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUFONTCOLOR;
					// Table styles carry their own colours for the tables they format, so each one
					// receives the same skin colours as the grid.
					int count = dataGrid.TableStyles.Count;
					if (count > 0)
					{
						for (int i = 0; i < count; i++)
						{
							DataGridTableStyle dataGridTableStyle = dataGrid.TableStyles[i];
							dataGridTableStyle.BackColor = ControlPaint.Light(ControlPaint.LightLight(this.skinEngine.Res.Colors.SKIN2_MENUITEMCOLOR));
							dataGridTableStyle.AlternatingBackColor = ControlPaint.LightLight(this.skinEngine.Res.Colors.SKIN2_MENUITEMCOLOR);
							dataGridTableStyle.ForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
							dataGridTableStyle.GridLineColor = this.skinEngine.Res.Colors.SKIN2_CONTROLBORDERCOLOR;
							dataGridTableStyle.HeaderBackColor = this.skinEngine.Res.Colors.SKIN2_FORMCOLOR;
							dataGridTableStyle.HeaderForeColor = this.skinEngine.Res.Colors.SKIN2_CONTROLFONTCOLOR;
							dataGridTableStyle.SelectionBackColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUCOLOR;
							dataGridTableStyle.SelectionForeColor = this.skinEngine.Res.Colors.SKIN2_SELECTEDMENUFONTCOLOR;
						}
					}
				}
				else
				{
					dataGrid.BackColor = this.originalBackColor;
					dataGrid.BackgroundColor = this.originalBackgroundColor;
					dataGrid.ForeColor = this.originalForeColor;
					dataGrid.CaptionBackColor = this.originalCaptionBackColor;
					dataGrid.CaptionForeColor = this.originalCaptionForeColor;
					dataGrid.GridLineColor = this.originalGridLineColor;
					dataGrid.HeaderBackColor = this.originalHeaderBackColor;
					dataGrid.HeaderForeColor = this.originalHeaderForeColor;
					dataGrid.SelectionBackColor = this.originalSelectionBackColor;
					dataGrid.SelectionForeColor = this.originalSelectionForeColor;
					dataGrid.AlternatingBackColor = this.originalAlternatingBackColor;
					int count = dataGrid.TableStyles.Count;
					if (count > 0)
					{
						for (int i = 0; i < count; i++)
						{
							DataGridTableStyle dataGridTableStyle = dataGrid.TableStyles[i];
							// Styles added after the snapshot, or any at all when none existed at
							// the first DoInit, have no saved entry and keep the colours they
							// have.
							if (this.originalTableStyleColors != null && this.originalTableStyleColors.Length > i)
							{
								dataGridTableStyle.BackColor = this.originalTableStyleColors[i][0];
								dataGridTableStyle.ForeColor = this.originalTableStyleColors[i][1];
								dataGridTableStyle.GridLineColor = this.originalTableStyleColors[i][2];
								dataGridTableStyle.HeaderBackColor = this.originalTableStyleColors[i][3];
								dataGridTableStyle.HeaderForeColor = this.originalTableStyleColors[i][4];
								dataGridTableStyle.SelectionBackColor = this.originalTableStyleColors[i][5];
								dataGridTableStyle.SelectionForeColor = this.originalTableStyleColors[i][6];
								dataGridTableStyle.AlternatingBackColor = this.originalTableStyleColors[i][7];
							}
						}
					}
				}
			}
		}

		protected override void PaintControl()
		{
			// A zero width or height would make the Bitmap constructor below throw, so nothing is
			// drawn.
			if (this.control.Width <= 0 || this.control.Height <= 0)
			{
				return;
			}
			// With the skin off, the grid's standard frame is left as it is.
			if (!this.IsSkinActive)
			{
				return;
			}
			base.PaintControl();
			// GetWindowDC covers the whole window, non-client area included, so drawing at 0,0
			// reaches the frame itself.
			IntPtr windowDC = NativeMethods.GetWindowDC(this.control.Handle);
			using (Graphics graphics = Graphics.FromHdc(windowDC))
			{
				// A new bitmap starts fully transparent, so copying it puts only the drawn border
				// pixels onto the window.
				using (Bitmap bitmap = new Bitmap(this.control.Width, this.control.Height))
				{
					using (Graphics bufferGraphics = Graphics.FromImage(bitmap))
					{
						this.DrawBorder(bufferGraphics);
						graphics.DrawImageUnscaled(bitmap, 0, 0);
					}
				}
				NativeMethods.ReleaseDC(this.control.Handle, windowDC);
			}
		}

		private void DrawBorder(Graphics graphics)
		{
			if (this.PaintBorder)
			{
				Brush borderBrush = this.skinEngine.Res.Brushes.SKIN2_CONTROLBORDERCOLOR;
				Rectangle rect = new Rectangle(0, 0, 0, 0);
				using (Pen borderPen = new Pen(borderBrush))
				{
					// The subtraction reads Width and Height as the right and bottom screen edges,
					// as GetWindowRect's RECT lays them out. A window at left 100, top 50, right
					// 300, bottom 200 gives 300 - 101 = 199 by 200 - 51 = 149. DrawRectangle of
					// that size covers pixels 0 to 199 and 0 to 149, the window's full 200 by 150
					// outline.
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

		public DataGridSkin(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}
	}
}
