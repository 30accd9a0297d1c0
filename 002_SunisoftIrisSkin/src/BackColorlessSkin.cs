/*
 * Applies the base control skinning to a control while reporting false for ChangeBackColor.
 */
using System.Windows.Forms;
namespace Sunisoft.IrisSkin
{
	internal class BackColorlessSkin : BaseControlSkin
	{
		protected override bool ChangeBackColor
		{
			get
			{
				return false;
			}
		}

		public BackColorlessSkin(Control control, SkinEngine engine)
			: base(control, engine)
		{
		}
	}
}
