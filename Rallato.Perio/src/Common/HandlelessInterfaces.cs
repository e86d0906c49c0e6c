/*
 * Declares IDataBase, through which the host loads patients and providers, writes, deletes, starts
 * and re-dates exams and supplies tooth states as of a date, and IDataEntryPreferences, which adds
 * data-entry colors to IGraphPreferences.
 */
using System;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// This is an interface for outside people to implement and get data back from us.
	/// </summary>
	public interface IDataBase
	{
		SelectInitialPatientReturn SelectInitialPatient(int patientID, IPatient patient);

		bool SelectAndLoadPatient(IPatient patient);
		bool SelectPatient(int patientID, IPatient patient);

		bool WriteExamToDatabase(IPerioExam exam);
		bool DeleteExam(IPerioExam exam);
		/// <summary>
		/// Takes both the existing exam and a new exam object, along with the new date and the
		/// provider ID.
		/// </summary>
		void ChangeExamDate(IPerioExam exam, IPerioExam newExam, System.DateTime newDate, ProviderID dentalProvider);
        void InitNewExam(IPerioExam exam, System.DateTime date, ProviderID dentalProvider);

		Rallato.Common.Mouth.IPerioMouthFilter GetToothCodeStates(System.DateTime asOfWhen);

		void SelectAndLoadProvider(IDentalProvider dentalProvider);
		void LoadDentalProvider(string providerID, IDentalProvider dentalProvider);

		object ChartPatient { get; }
	}

	/// <summary>
	/// This interface gets more colors for data entry.
	/// </summary>
	public interface IDataEntryPreferences : IGraphPreferences
	{
		System.Drawing.Color DE_DataBackgroundStartColor{get; set;}

		System.Drawing.Color DE_DataBackgroundEndColor{get; set;}

		System.Drawing.Color DE_DataLabelColor{get; set;}

		System.Drawing.Color DE_DataColor{get; set;}

		/// <summary>
		/// The two old-exam colors are get-only, so unlike the other colors here they cannot be set
		/// through this interface.
		/// </summary>
		System.Drawing.Color DE_DataFromOldExamColor{get;}

		System.Drawing.Color DE_RedFlagColor{get; set;}

		System.Drawing.Color DE_RedFlagForOldExamColor{get;}

		System.Drawing.Color DE_SelectedDataColor{get; set;}

		System.Drawing.Color DE_SelectedFocusColor{get; set;}
	}
}
