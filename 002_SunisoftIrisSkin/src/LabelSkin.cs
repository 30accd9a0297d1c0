using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// A label's skin: its text takes the skin's font colour, while its background stays its own,
	/// which is its parent's colour unless it was set.
	/// </summary>
	internal class LabelSkin : BackColorlessSkin
	{
		protected override bool ChangeFontColor
		{
			get
			{
				return true;
			}
		}

		public LabelSkin(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}
	}
}
