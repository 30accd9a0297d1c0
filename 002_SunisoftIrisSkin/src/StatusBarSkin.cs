using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// A status bar's skin: the skin's control colour behind its panels and its font colour for
	/// their text.
	/// </summary>
	internal class StatusBarSkin : BaseControlSkin
	{
		protected override bool ChangeFontColor
		{
			get
			{
				return true;
			}
		}

		public StatusBarSkin(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}
	}
}
