/*
 * Callback that receives an integer index and an object value.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace Sunisoft.IrisSkin.InternalControls
{
	internal delegate void IndexValueAction(int index, object value);
}
