/*
 * Three members numbered zero to two: start, middle and end.
 */
namespace Sunisoft.IrisSkin.InternalControls
{
	internal enum PhaseKind
	{
		Start = 0,
		Middle = 1,
		End = 2
	}
}
