using System;

namespace Rallato.Common.Patient
{
	/// <summary>
	/// The insured's relation to the patient on an insurance link of the patient (Pat_dat
	/// PrInsRelation and the like).
	/// </summary>
	public enum ERelationToPatient : short
	{
		Undefined = 0,
		Self = 1,
		Spouse = 2,
		Child = 3
	}

	/// <summary>
	/// The patient's alert (Pat_dat.PatientAlert): none, or the areas
	/// (EPatientAlertDisplayAreas bits) where the alert pops up.
	/// </summary>
	[Flags]
	public enum EPatientAlert
	{
		Undefined = 0,
		None = Undefined
	}

	/// <summary>The kind of the patient's prescription id (Pat_dat.CanadaRxIdType).</summary>
	public enum EPrescriptionType : short
	{
		Undefined = 0
	}
}

namespace Rallato.Common.Patient
{
	/// <summary>How much of a patient's social security number the practice shows.</summary>
	public enum EShowSSN : short
	{
		ShowAll = 0,
		ShowLastFour = 1,
		HideAll = 2
	}
}
