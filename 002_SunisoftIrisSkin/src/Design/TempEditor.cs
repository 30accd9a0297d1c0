/*
 * A public class with no state and no members beyond an empty parameterless constructor.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace Sunisoft.IrisSkin.Design
{
	public class TempEditor
	{
		public TempEditor()
		{
		}
	}
}
