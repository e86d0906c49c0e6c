/*
 * Lists five treatment kinds: TP, Complete, Existing, ExistO and Condition.
 */
namespace Rallato.Chart.Engine3D
{
	internal enum ToothTreatmentType
	{
		TP,
		Complete,
		Existing,
		ExistO,
		Condition
	}
}
