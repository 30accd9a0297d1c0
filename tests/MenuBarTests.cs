/*
 * xUnit checks of the MenuBar that stands in for a form's MainMenu while skinning is on. The bar
 * takes the menu's items in order and passes clicks through to their handlers. It wraps onto new
 * rows when the form is narrow, pushes the other controls down by its height, and hands the menu
 * back when the engine is turned off. The last two tests run on a shown form through
 * WindowPaintTests.ShowSkinned, so layout and keyboard messages really take place.
 */
using System;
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

		MenuBar bar = form.Controls.OfType<MenuBar>().Single();
		// Skinning takes the menu off the form, while the bar wraps the same MenuItem objects in
		// the same order.
		Assert.Null(form.Menu);
		Assert.Equal(new[] { file, help }, bar.Items.Cast<SkinnedItem>().Select(item => item.Item));
		// Opening an item that has no submenu raises its Click handler.
		bar.OpenItem((SkinnedItem)bar.Items[1]);
		Assert.True(helped);

		engine.Active = false;
		Assert.Same(menu, form.Menu);
		// Turning skinning on again detaches the menu again, and the bar fetched earlier still
		// wraps the original items.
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
		MenuBar bar = form.Controls.OfType<MenuBar>().Single();
		Rectangle[] bounds = bar.Items.Cast<SkinnedItem>().Select(item => item.Bounds).ToArray();
		Assert.Equal(10, bounds.Length);
		Assert.All(bounds, rectangle => Assert.True(rectangle.Right <= bar.Width));
		// Ten items overflow one row at the default form width, so some item starts a second row
		// at x 0, one menu height down, and the bar's height reaches the lowest item's bottom.
		Assert.Contains(bounds, rectangle => rectangle.Left == 0 && rectangle.Top == SystemInformation.MenuHeight);
		Assert.Equal(bounds.Max(rectangle => rectangle.Bottom), bar.Height);
	}

	[Fact]
	public void TheFormsControlsStandBelowTheBarWhateverItsHeight()
	{
		Label label = new Label { Location = new Point(10, 5) };
		Button bottom = new Button { Location = new Point(10, 520), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
		WindowPaintTests.ShowSkinned(delegate
		{
			Form form = new Form { ClientSize = new Size(760, 560) };
			form.Menu = new MainMenu(Enumerable.Range(1, 10).Select(i => new MenuItem("Item " + i)).ToArray());
			form.Controls.AddRange(new Control[] { label, bottom });
			return form;
		}, delegate (Form form, SkinEngine engine)
		{
			MenuBar bar = form.Controls.OfType<MenuBar>().Single();
			// The label placed at y 5 moves down by the whole bar height, while the
			// bottom-anchored button keeps its 40-pixel gap (560 minus 520).
			Assert.Equal(5 + bar.Height, label.Top);
			Assert.Equal(form.ClientSize.Height - 40, bottom.Top);

			// Narrowing the form to 300 pixels forces more rows; DoEvents lets the resize finish
			// before the checks run.
			form.Width = 300;
			Application.DoEvents();
			Assert.True(bar.Height > SystemInformation.MenuHeight);
			Assert.Equal(5 + bar.Height, label.Top);
			Assert.Equal(form.ClientSize.Height - 40, bottom.Top);

			engine.Active = false;
			Assert.Equal(5, label.Top);
			Assert.Equal(form.ClientSize.Height - 40, bottom.Top);
			engine.Active = true;
			Assert.Equal(5 + bar.Height, label.Top);
		});
	}

	[Fact]
	public void AnEnabledItemsShortcutRunsItWhileTheBarStandsInForTheMenu()
	{
		int opened = 0, closed = 0;
		MenuItem close = new MenuItem("&Close", delegate { closed++; }, Shortcut.F3) { Enabled = false };
		TextBox text = new TextBox();
		WindowPaintTests.ShowSkinned(delegate
		{
			Form form = new Form();
			form.Menu = new MainMenu(new[] { new MenuItem("&File", new[] { new MenuItem("&Open", delegate { opened++; }, Shortcut.F2), close }) });
			form.Controls.Add(text);
			return form;
		}, delegate (Form form, SkinEngine engine)
		{
			text.Focus();
			NativeMethods.PostMessage(text.Handle, Win32Definitions.WM_KEYDOWN, (IntPtr)Keys.F2, IntPtr.Zero);
			// Both keys go to the focused text box, but only F2 may run its item, because the F3
			// item is disabled.
			NativeMethods.PostMessage(text.Handle, Win32Definitions.WM_KEYDOWN, (IntPtr)Keys.F3, IntPtr.Zero);
			Application.DoEvents();
		});
		Assert.Equal(1, opened);
		Assert.Equal(0, closed);
	}
}
