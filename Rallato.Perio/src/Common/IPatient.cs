using Rallato.POAssist;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPatient.
	/// </summary>
	public interface IPatient : IPatientDetails 
	{
		/// <summary>
		/// The database layer's patient object, wrapped together with the perio exam data.
		/// </summary>
		Patient Patient { get; set; }  // The DatabaseLayer's Patient object
		IPerioExam CurrentExam { get; }        // The current Exam open for this Patient
		IExams Exams { get; }          // Collecton of valid Exams for this patient
		ProviderID DefaultDentalProviderID { get; set; }
		/// <summary>
		/// The exams are supplied from outside instead of the patient loading them itself.
		/// </summary>
		void InjectExams (IExams exams);        //Inverted control pattern used instead of burying commands to cause exams to be loaded in the patient.
		/// <summary>
		/// Starts a new exam for the given date and provider, which then becomes the current exam.
		/// </summary>
		void CreateNewExam(System.DateTime date, ProviderID provider);
		bool HasPrivacyRequests{ get;set;}
		int PatientId { get; }
	}
}
