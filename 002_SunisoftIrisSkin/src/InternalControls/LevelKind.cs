/*
 * Enum whose four members map to the integers zero through three.
 */
using System.Drawing.Drawing2D;

namespace Sunisoft.IrisSkin.InternalControls
{
	#region Enums
	internal enum LevelKind
	{
		Level0 = 0,
		Level1 = 1,
		Level2 = 2,
		Level3 = 3
	}
	#endregion
}
