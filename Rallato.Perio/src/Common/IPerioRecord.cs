/*
 * Describes the stored form of one perio exam: scalar exam fields, byte arrays for notes and exam
 * data, save, delete and force-dirty operations, and the perio report diagnosis fields.
 */
using System;

using Rallato.Perio.Business;
using Rallato.Perio.Common.Enums;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPerioRecord.
	/// </summary>
	public interface IPerioRecord
	{
		/// <summary>
		/// Stored as a short, narrower than the int CaseType that IPerioExam exposes.
		/// </summary>
		short CaseType { get; set; }
		DateTime Date { get; set; }  // When the perio record is created or DentalProvider is changed by the user set to DateTime.Now()
		/// <summary>
		/// Notes and exam data are opaque byte arrays, so this contract does not fix their
		/// encoding.
		/// </summary>
		byte[] Notes { get; set; }
		/// <summary>
		/// Patient status and perio status are each packed into a single short, unlike the
		/// NamedBitArray view that IPerioExam offers.
		/// </summary>
		short PatientStatus { get; set; }
		short PerioStatus { get; set; }
		byte[] ExamData { get; set; }
		string ProviderId { get; set; }
		int PatientId { get; set; }
		/// <summary>
		/// Read-only here, while IPerioExam lets History be set.
		/// </summary>
		bool History { get; }
		string MiscNotes { get; set; }

		//Methods
		bool Save();
		void Delete();
		void ForceDirty();

        //For Perio Report functionality
        EHealthDiseasesAndConditions DiseaseOrCondition { get; set; }
        EGingivalHealth GingivalHealth { get; set; }
        EGingivitisCause GingivitisCause { get; set; }
        EGingivalDiseases GingivalDisease { get; set; }
        EAffectedArea DiseaseArea { get; set; }
        string DiseaseAreaDetails { get; set; }
        EPeriodontitis PeriodontitisType { get; set; }
        EPerioStage PeriodontitisStage { get; set; }
        EPerioGrade PeriodontitisGrade { get; set; }
        EAffectedArea PeriodontitisArea { get; set; }
        string PeriodontitisAreaDetails { get; set; }
        EPerioOtherConditions OtherCondition { get; set; }
        EDeformitiesAndConditions MucogingivalConditions { get; set; }
        EOcclusalForces OcclusalForce { get; set; }
        EPerioFactors ToothOrProsthesisFactors { get; set; }
        EImplantDiseases ImplantDiseases { get; set; }
        string AffectedImplants { get; set; }
        /// <summary>
        /// Risk factors and health factors are single enum values per record, whereas IPerioExam
        /// exposes them as NamedBitArray and List views.
        /// </summary>
        EPerioRiskFactors RiskFactors { get; set; }
        EPerioHealth HealthFactors { get; set; }
    }
}
