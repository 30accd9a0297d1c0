using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// 不改变背景色的 Scroll Control
	/// </summary>
	internal class CheckedListBoxSkin : NativeScrollHost
	{
		//===========================================================================
		#region ChangeBackColor
		/// <summary>
		/// Gets a value indicating whether [change back color].
		/// </summary>
		/// <value><c>true</c> if [change back color]; otherwise, <c>false</c>.</value>
		protected override bool ChangeBackColor
		{
			// Keeps the list box's own background colour. All scroll-bar handling is inherited
			// unchanged.
			get { return false; }
		}
		#endregion
		//===========================================================================

		//===========================================================================
		public CheckedListBoxSkin(Control control, SkinEngine engine) : base(control, engine)
		{
		}
	}
}
