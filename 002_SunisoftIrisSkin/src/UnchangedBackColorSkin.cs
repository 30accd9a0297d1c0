/*
 * A generic spin-base skin whose single change is reporting false for ChangeBackColor to the base
 * class.
 */
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	internal class UnchangedBackColorSkin : SkinnedSpinBase
	{
        protected override bool ChangeBackColor
        {
            get
            {
                return false;
            }
        }
        public UnchangedBackColorSkin(Control control, SkinEngine engine)
            : base(control, engine)
		{
		}        
	}
}
