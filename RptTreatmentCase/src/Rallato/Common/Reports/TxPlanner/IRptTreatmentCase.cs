using System.Collections;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;

namespace Rallato.Common.Reports.TxPlanner
{
	/// <summary>
	/// What a program hands the treatment-case report: the patient, the case, and the snapshots and
	/// patient-education topics to print with it.
	/// </summary>
	public interface IRptTreatmentCase
	{
		Rallato.POAssist.Patient CurrentPatient { get; }
		TxCase CurrentCaseRecord { get; }
		ArrayList SnapshotArray { get; }
		ArrayList PatEdTopicArray { get; }
		bool ShowSnapshotCheckbox { get; }
	}
}
