using System.Drawing;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin.InternalControls
{
	/// <summary>
	/// One top-level item of a skinned menu bar: the menu item and where the bar draws it.
	/// </summary>
	internal class SkinnedItem
	{
		public MenuItem Item;

		public Rectangle Bounds;

		public SkinnedItem(MenuItem item, Rectangle bounds)
		{
			this.Item=item;
			this.Bounds=bounds;
		}
	}
}
