using System;

namespace Rallato.Common.Mouth
{
	/// <summary>
	/// The tooth states of a patient's mouth as of a date, as the perio exam reads them: which
	/// teeth to skip or mark, and the state to show for a tooth.
	/// </summary>
	public interface IPerioMouthFilter
	{
		bool ToothIsExtracted(EToothPosition toothPosition);
		bool ToothHasCrown(EToothPosition toothPosition);
		bool ToothIsImplant(EToothPosition toothPosition);
		bool ToothIsImpactedMesial(EToothPosition toothPosition);
		bool ToothIsImpactedDistal(EToothPosition toothPosition);
		bool ToothIsPontic(EToothPosition toothPosition);
		bool ToothIsUnerupted(EToothPosition toothPosition);

		/// <summary>
		/// The state shown for the tooth; the first match wins when several apply.
		/// </summary>
		EPerioToothState MostRecentToothState(EToothPosition toothPosition);

		/// <summary>
		/// The end date of the range the mouth is filtered to.
		/// </summary>
		DateTime ToDate { get; set; }
	}
}
