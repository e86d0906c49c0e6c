using System;

namespace Rallato.Common
{
	/// <summary>
	/// Where a patient alert is shown. Stored as flags on the patient's alert, so an alert set for
	/// several areas pops up in each of them.
	/// </summary>
	[Flags]
	public enum EPatientAlertDisplayAreas
	{
		NONE = 0,
		Chart = 0x1,
		PerioChart = 0x2,
		IMPORTANT_NOTE = PerioChart,
		Perio_OnExamSubmit = 0x4,
		PROGRESSNOTES = 0x8,
		Rx = 0x10,
		AppShortcut = 0x20,
		PatientEmails = 0x40,
		rmAssignEmailToPatient = PatientEmails,
		Phone = 0x80
	}
}
