/*
 * Enum of five members numbered zero through four.
 */
namespace Sunisoft.IrisSkin.InternalControls
{
	internal enum TierKind
	{
		Tier0 = 0,
		Tier1 = 1,
		Tier2 = 2,
		Tier3 = 3,
		Tier4 = 4
	}
}
