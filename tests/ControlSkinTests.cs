/*
 * xUnit checks of how the skin engine treats single controls. They cover which colours each kind
 * of control takes, which skin class the factory picks, how tool strips swap renderers, how a
 * packed coordinate splits into a point, and how the popup-menu bitmap is cut into icons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sunisoft.IrisSkin;
using Xunit;

public class ControlSkinTests
{
	[Fact]
	public void ControlsTakeTheSkinsColoursForTheirKind()
	{
		Form form = new Form();
		Label label = new Label { BackColor = Color.Red };
		Panel panel = new Panel { BackColor = Color.Red };
		ComboBox combo = new ComboBox();
		StatusBar statusBar = new StatusBar();
		form.Controls.AddRange(new Control[] { label, panel, combo, statusBar });
		// Read before skinning, so the assert below shows that the combo box keeps its back
		// colour.
		Color comboBack = combo.BackColor;
		SkinColors colors = SkinEngineTests.Skin(form).Res.Colors;
		Assert.Equal(colors.SKIN2_CONTROLFONTCOLOR, label.ForeColor);
		// Labels and panels keep a back colour set in code; only the label's font colour changes.
		Assert.Equal(Color.Red, label.BackColor);
		Assert.Equal(Color.Red, panel.BackColor);
		Assert.Equal(comboBack, combo.BackColor);
		Assert.Equal(colors.SKIN2_CONTROLFONTCOLOR, statusBar.ForeColor);
	}

	[Fact]
	public void TextBoxWithTheDisableTagGetsOnlyTheBaseSkin()
	{
		SkinEngine engine = new SkinEngine();
		Assert.IsType<NativeScrollHost>(ControlSkinFactory.Create(new TextBox(), engine));
		// The disable tag matches both as the object itself and as its string form, and either way
		// the box gets only the base skin instead of the scroll host.
		Assert.IsType<BaseControlSkin>(ControlSkinFactory.Create(new TextBox { Tag = engine.DisableTag }, engine));
		Assert.IsType<BaseControlSkin>(ControlSkinFactory.Create(new TextBox { Tag = engine.DisableTag.ToString() }, engine));
	}

	[Fact]
	public void ToolStripsGetTheSkinRendererAndTheirOwnBackWhenOff()
	{
		Form form = new Form();
		ToolStrip toolStrip = new ToolStrip();
		MenuStrip menuStrip = new MenuStrip();
		ToolStripRenderer own = toolStrip.Renderer;
		form.Controls.AddRange(new Control[] { toolStrip, menuStrip });
		SkinEngine engine = SkinEngineTests.Skin(form);
		Assert.IsType<SkinToolStripRenderer>(toolStrip.Renderer);
		Assert.IsType<SkinToolStripRenderer>(menuStrip.Renderer);
		using (Bitmap bitmap = new Bitmap(toolStrip.Width, toolStrip.Height))
		{
			toolStrip.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
			// The top middle pixel of the drawn strip must equal the skin's toolbar start colour.
			Assert.Equal(engine.Res.Colors.SKIN2_TOOLBARSTARTCOLOR.ToArgb(), bitmap.GetPixel(bitmap.Width / 2, 0).ToArgb());
		}
		engine.Active = false;
		Assert.Same(own, toolStrip.Renderer);
	}

	[Fact]
	public void APackedCoordinateGivesItsPoint()
	{
		// 200 shifted into the high 16 bits plus 300 in the low 16 gives 13107500, which unpacks
		// to x 300, y 200.
		Assert.Equal(new Point(300, 200), SkinHelper.IntPtrToPoint(new IntPtr((200 << 16) | 300)));
	}

	[Fact]
	public void PopupMenuImagesLoadAs16x16WithTheCornerColourTransparent()
	{
		ImageList images = ResourceImageLoader.LoadImageList(typeof(SkinEngine), "Sunisoft.IrisSkin.ImagesPopupMenu.bmp", new Size(16, 16), new Point(0, 0));
		Bitmap radio = (Bitmap)images.Images[1];
		Assert.Equal(new Size(16, 16), radio.Size);
		// The colour at (0, 0) of the strip becomes transparent, so in cell 1 the corner has alpha
		// 0 while the centre stays opaque.
		Assert.Equal(0, radio.GetPixel(0, 0).A);
		Assert.Equal(255, radio.GetPixel(8, 8).A);
	}
}
