/*
 * Enum of five members numbered zero through four.
 */
namespace Sunisoft.IrisSkin.InternalControls
{
	internal enum StepKind
	{
		Step0 = 0,
		Step1 = 1,
		Step2 = 2,
		Step3 = 3,
		Step4 = 4,
	}
}
