/*
 * Skins a ListBox through the shared spin-control skin base, only overriding ChangeBackColor to
 * false for the base.
 */
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	internal class ListBoxSkin : SkinnedSpinBase
	{
        protected override bool ChangeBackColor
        {
            get
            {
                return false;
            }
        }
        public ListBoxSkin(Control control, SkinEngine engine)
            : base(control, engine)
        {            
        }
    }
}
