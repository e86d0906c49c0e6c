/*
 * Adds tooth-state injection and a per-tooth skip check to the skip conditions.
 */
namespace Rallato.Perio.Common
{
	public interface ISkip : ISkipConditions
	{
		void InjectToothCodeStates(Rallato.Common.Mouth.IPerioMouthFilter toothStates);
		bool ShouldSkip(byte toothPosition);
	}
}
