using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sunisoft.IrisSkin;
using Sunisoft.IrisSkin.InternalControls;
using Xunit;

public class MenuBarTests
{
	[Fact]
	public void MainMenuBecomesTheSkinnedBarAndComesBackWhenOff()
	{
		Form form = new Form();
		bool helped = false;
		MenuItem file = new MenuItem("&File", new MenuItem[] { new MenuItem("&Open") });
		MenuItem help = new MenuItem("&Help", delegate { helped = true; });
		MainMenu menu = new MainMenu(new MenuItem[] { file, help });
		form.Menu = menu;
		SkinEngine engine = SkinEngineTests.Skin(form);

		Control0 bar = form.Controls.OfType<Control0>().Single();
		Assert.Null(form.Menu);
		Assert.Equal(new[] { file, help }, bar.Items.Cast<SkinnedItem>().Select(item => item.Item));
		bar.OpenItem((SkinnedItem)bar.Items[1]);
		Assert.True(helped);

		engine.Active = false;
		Assert.Same(menu, form.Menu);
		engine.Active = true;
		Assert.Null(form.Menu);
		Assert.Same(file, ((SkinnedItem)bar.Items[0]).Item);
	}

	[Fact]
	public void ItemsThatPassTheRightEdgeStartANewRow()
	{
		Form form = new Form();
		form.Menu = new MainMenu(Enumerable.Range(1, 10).Select(i => new MenuItem("Item " + i)).ToArray());
		SkinEngineTests.Skin(form);
		Control0 bar = form.Controls.OfType<Control0>().Single();
		Rectangle[] bounds = bar.Items.Cast<SkinnedItem>().Select(item => item.Bounds).ToArray();
		Assert.Equal(10, bounds.Length);
		Assert.All(bounds, rectangle => Assert.True(rectangle.Right <= bar.Width));
		Assert.Contains(bounds, rectangle => rectangle.Left == 0 && rectangle.Top == SystemInformation.MenuHeight);
		Assert.Equal(bounds.Max(rectangle => rectangle.Bottom), bar.Height);
	}
}
