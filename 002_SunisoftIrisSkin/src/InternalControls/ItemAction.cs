/*
 * Declares a callback over one SkinnedItem, a two-state on/off enum and a parameterless callback.
 */
using System.Windows.Forms;

namespace Sunisoft.IrisSkin.InternalControls
{
	internal delegate void ItemAction(SkinnedItem item);

	internal enum ToggleState
	{
		Off,
		On
	}

	internal delegate void VoidAction();
}
