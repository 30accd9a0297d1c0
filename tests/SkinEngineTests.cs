/*
 * xUnit checks of SkinEngine on a form. Loading a skin recolours the form and its nested controls,
 * setting Active off restores the colours they had before, and controls added later are skinned
 * too. Skin is the shared helper that other test classes use to attach a new engine with the
 * Default.ssk found under the test run's base directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Sunisoft.IrisSkin;
using Xunit;

public class SkinEngineTests
{
	internal static string SkinPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins", "Default.ssk");

	internal static SkinEngine Skin(Form form)
	{
		SkinEngine engine = new SkinEngine();
		engine.SkinFile = SkinPath;
		engine.AddForm(form);
		return engine;
	}

	[Fact]
	public void SkinsTheFormAndItsControlsAndGivesTheirColoursBackWhenOff()
	{
		Form form = new Form();
		GroupBox group = new GroupBox();
		CheckBox check = new CheckBox();
		group.Controls.Add(check);
		form.Controls.Add(group);
		Color formColor = form.BackColor;
		Color checkFont = check.ForeColor;
		SkinEngine engine = Skin(form);
		Assert.True(engine.RealActive);
		Assert.Equal(engine.Res.Colors.SKIN2_FORMCOLOR, form.BackColor);
		Assert.Equal(engine.Res.Colors.SKIN2_CONTROLCOLOR, group.BackColor);
		Assert.Equal(engine.Res.Colors.SKIN2_CONTROLFONTCOLOR, check.ForeColor);

		int changes = 0;
		engine.CurrentSkinChanged += delegate { changes++; };
		engine.Active = false;
		Assert.False(engine.RealActive);
		Assert.Equal(formColor, form.BackColor);
		Assert.Equal(checkFont, check.ForeColor);
		engine.Active = true;
		Assert.Equal(engine.Res.Colors.SKIN2_CONTROLFONTCOLOR, check.ForeColor);
		// Each change of Active raises CurrentSkinChanged once, so turning it off and then on
		// again counts two.
		Assert.Equal(2, changes);
	}

	[Fact]
	public void AnEncryptedSkinSkinsTheFormOnlyWithItsPassword()
	{
		string secret = SkinPackageTests.RepoFile("tests/data/Secret.ssk");
		Form form = new Form();
		Color formColor = form.BackColor;
		SkinEngine engine = new SkinEngine();
		engine.SkinFile = secret;
		engine.AddForm(form);
		// The encrypted skin is not applied until the right password is set. A wrong password set
		// later turns skinning off and gives the form back its own colour.
		Assert.False(engine.RealActive);
		engine.SkinPassword = "secret";
		Assert.True(engine.RealActive);
		Assert.Equal(engine.Res.Colors.SKIN2_FORMCOLOR, form.BackColor);
		engine.SkinPassword = "secrets";
		Assert.False(engine.RealActive);
		Assert.Equal(formColor, form.BackColor);

		// A skin given as a stream is read with the password already set, and switching to the
		// plain file afterwards keeps the engine active.
		engine = new SkinEngine { SkinPassword = "secret" };
		engine.SkinStream = new MemoryStream(File.ReadAllBytes(secret));
		Assert.True(engine.RealActive);
		engine.SkinFile = SkinPath;
		Assert.True(engine.RealActive);
	}

	[Fact]
	public void SkinsControlsAddedLater()
	{
		Form form = new Form();
		SkinEngine engine = Skin(form);
		Panel panel = new Panel();
		form.Controls.Add(panel);
		GroupBox group = new GroupBox();
		panel.Controls.Add(group);
		Assert.Equal(engine.Res.Colors.SKIN2_CONTROLCOLOR, group.BackColor);
	}

	[Fact]
	public void NoSkinLoadedLeavesTheFormAsItIs()
	{
		Form form = new Form();
		Color formColor = form.BackColor;
		SkinEngine engine = new SkinEngine();
		engine.AddForm(form);
		// With no skin set, the engine stays inactive and changes nothing on the form.
		Assert.False(engine.RealActive);
		Assert.Equal(formColor, form.BackColor);
	}

	[Fact]
	public void ContextMenuIsOwnerDrawnOnlyWhileSkinning()
	{
		Form form = new Form();
		ContextMenu menu = new ContextMenu(new MenuItem[] { new MenuItem("Open") });
		form.ContextMenu = menu;
		SkinEngine engine = Skin(form);
		// Context menu items are owner drawn only while the engine skins, and go back to system
		// drawing when it is off.
		Assert.True(menu.MenuItems[0].OwnerDraw);
		engine.Active = false;
		Assert.False(menu.MenuItems[0].OwnerDraw);
	}
}
