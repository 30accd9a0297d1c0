using System.Drawing;
using System.Reflection;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// The colours, brushes and bitmaps of the loaded skin, as the skins read them. Each field is
	/// named as its key in Consts and filled from the skin package by that name.
	/// </summary>
	internal class SkinRes
	{
		public SkinColors Colors = new SkinColors();

		public SkinBrushes Brushes = new SkinBrushes();

		public SkinBitmaps Bitmaps = new SkinBitmaps();

		public SkinSplitBitmaps SplitBitmaps = new SkinSplitBitmaps();

		public ScrollBarResource ScrollBarRes = new ScrollBarResource();

		public SkinRes(SkinPackage package)
		{
			foreach (FieldInfo field in typeof(SkinColors).GetFields())
			{
				field.SetValue(this.Colors, package.GetColor(field.Name));
			}
			foreach (FieldInfo field in typeof(SkinBrushes).GetFields())
			{
				field.SetValue(this.Brushes, new SolidBrush(package.GetColor(field.Name)));
			}
			foreach (FieldInfo field in typeof(SkinBitmaps).GetFields())
			{
				field.SetValue(this.Bitmaps, package.GetBitmap(field.Name));
			}
			// A split bitmap's array length is its tile count plus one, since tiles count from 1.
			foreach (FieldInfo field in typeof(SkinSplitBitmaps).GetFields())
			{
				Bitmap[] tiles = (Bitmap[])field.GetValue(this.SplitBitmaps);
				Bitmap strip = package.GetBitmap(field.Name);
				for (int i = 1; i < tiles.Length; i++)
				{
					tiles[i] = SkinHelper.GetTileBitmap(strip, tiles.Length - 1, i);
				}
			}
			if (this.Bitmaps.SKIN2_TRACKBARSLIDER != null)
			{
				this.Bitmaps.SKIN2_TRACKBARSLIDER_180 = (Bitmap)this.Bitmaps.SKIN2_TRACKBARSLIDER.Clone();
				this.Bitmaps.SKIN2_TRACKBARSLIDER_180.RotateFlip(RotateFlipType.Rotate180FlipNone);
			}
			this.ScrollBarRes.Load(package);
		}
	}

	internal class SkinColors
	{
		public Color SKIN2_CONTROLBORDERCOLOR;
		public Color SKIN2_CONTROLCOLOR;
		public Color SKIN2_CONTROLFONTCOLOR;
		public Color SKIN2_MENUITEMCOLOR;
		public Color SKIN2_SELECTEDMENUCOLOR;
		public Color SKIN2_SELECTEDMENUFONTCOLOR;
		public Color SKIN2_FORMCOLOR;
		public Color SKIN2_TOOLBARBORDERCOLOR;
		public Color SKIN2_TOOLBARSTARTCOLOR;
		public Color SKIN2_TOOLBARENDCOLOR;
		public Color SKIN2_LEFTBARSTARTCOLOR;
		public Color SKIN2_LEFTBARENDCOLOR;
		public Color SKIN2_MENUITEMFONTCOLOR;
		public Color SKIN2_MENUBARSTARTCOLOR;
		public Color SKIN2_MENUBARENDCOLOR;
	}

	internal class SkinBrushes
	{
		public Brush SKIN2_FORMCOLOR;
		public Brush SKIN2_CONTROLBORDERCOLOR;
		public Brush SKIN2_CONTROLFONTCOLOR;
		public Brush SKIN2_BUTTONFONTCOLOR;
		public Brush SKIN2_TOOLBARBORDERCOLOR;
		public Brush SKIN2_TOOLBARONCOLOR;
		public Brush SKIN2_TOOLBARDOWNCOLOR;
		public Brush SKIN2_SCROLLBARCOLOR;
		public Brush SKIN2_LEFTBARSTARTCOLOR;
		public Brush SKIN2_MENUITEMCOLOR;
		public Brush SKIN2_MENUITEMFONTCOLOR;
		public Brush SKIN2_SELECTEDMENUBORDERCOLOR;
		public Brush SKIN2_SELECTEDMENUCOLOR;
		public Brush SKIN2_SELECTEDMENUFONTCOLOR;
		public Brush SKIN2_CONTROLCOLOR;
		public Brush SKIN2_TOPMENUFONTCOLOR;
		public Brush SKIN2_TOPSELECTEDMENUCOLOR;
		public Brush SKIN2_TOPSELECTEDMENUBORDERCOLOR;
		public Brush SKIN2_TOPSELECTEDMENUFONTCOLOR;
	}

	/// <summary>
	/// Whole bitmaps; a key that the skin lacks stays null. SKIN2_TRACKBARSLIDER_180 is no key: it
	/// is the slider turned for sliders that point up or left.
	/// </summary>
	internal class SkinBitmaps
	{
		public Bitmap SKIN2_SCROLLBAR;
		public Bitmap SKIN2_CHECKEDMENUICON;
		public Bitmap SKIN2_PROGRESSBAR1;
		public Bitmap SKIN2_PROGRESSBAR2;
		public Bitmap SKIN2_PROGRESSBAR3;
		public Bitmap SKIN2_PROGRESSBAR4;
		public Bitmap SKIN2_TOOLBAR;
		public Bitmap SKIN2_TRACKBAR;
		public Bitmap SKIN2_TRACKBARSLIDER;
		public Bitmap SKIN2_TRACKBARSLIDER_180;
	}

	/// <summary>
	/// Bitmaps cut into equal tiles side by side, counted from 1 as SkinHelper.GetTileBitmap does.
	/// </summary>
	internal class SkinSplitBitmaps
	{
		public Bitmap[] SKIN2_CHECKBOX = new Bitmap[7];
		public Bitmap[] SKIN2_RADIOBUTTON = new Bitmap[5];
		public Bitmap[] SKIN2_BUTTON = new Bitmap[4];
	}

	/// <summary>
	/// The parts of a skinned scroll bar. The first index is 0 for a vertical bar and 1 for a
	/// horizontal one; the horizontal parts are the vertical ones turned a quarter to the left.
	/// </summary>
	internal class ScrollBarResource
	{
		/// <summary>
		/// Number of thumb parts: leading cap, fill, grip, fill and trailing cap.
		/// </summary>
		private const int SliderParts = 5;

		public Brush BackColorBrush;

		/// <summary>
		/// Indexed by orientation and state; the skin's button bitmap holds one square tile a state.
		/// </summary>
		public Bitmap[,] UpButton;

		public Bitmap[,] DownButton;

		public Bitmap[,] Slider = new Bitmap[2, SliderParts];

		/// <summary>
		/// A thumb drawn by stretching the whole SKIN2_SCROLLBAR bitmap instead of its parts.
		/// </summary>
		public bool IsMacOS;

		public void Load(SkinPackage package)
		{
			this.BackColorBrush = new SolidBrush(package.GetColor(Consts.SKIN2_SCROLLBARCOLOR));
			this.UpButton = Split(package.GetBitmap(Consts.SKIN2_SCROLLBARUPBUTTON), 0);
			this.DownButton = Split(package.GetBitmap(Consts.SKIN2_SCROLLBARDOWNBUTTON), 0);
			this.Slider = Split(package.GetBitmap(Consts.SKIN2_SCROLLBAR), SliderParts);
		}

		/// <summary>
		/// Cuts the strip into count tiles (0: square tiles) and turns each for the horizontal row.
		/// </summary>
		private static Bitmap[,] Split(Bitmap strip, int count)
		{
			if (strip == null)
			{
				return new Bitmap[2, System.Math.Max(count, 1)];
			}
			if (count == 0)
			{
				count = System.Math.Max(strip.Width / strip.Height, 1);
			}
			Bitmap[,] parts = new Bitmap[2, count];
			for (int i = 0; i < count; i++)
			{
				parts[0, i] = SkinHelper.GetTileBitmap(strip, count, i + 1);
				parts[1, i] = SkinHelper.RotateBitmap90(parts[0, i]);
			}
			return parts;
		}
	}
}
