using System;
using System.Collections.Generic;

using Rallato.Common.Mouth;
using Rallato.Perio.Business;
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Common.Perio.Business;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPerioExam
	/// The Perio Exam is a collection of all the Perio Teeth and the Perio data related to the exam such as date and patient status.
	/// </summary>
	public interface IPerioExam
	{
        /// <summary>
        /// Key that identifies this exam's record.
        /// </summary>
        Rallato.Perio.Common.Perio.Business.IPerioExamKey Key { get; }

		//IPerioTooth indexer is 1-32 so that dentists making specific tooth
		// reference is same as given in Tooth Properties Form.
		IPerioTooth this[int toothPosition] { get; set; }
		int CaseType { get; set; }

		// Notes
		void SetNote(INote note);
		INote GetNote(NoteType type);
		INotes GetNotesList();
  
		//Bit Arrays for Status Radio Buttons
		Rallato.Perio.Business.NamedBitArray PatientStatus { get; }
		Rallato.Perio.Business.NamedBitArray PerioStatus { get; }

        /*********** Perio Report New Fields (Db V1.21) **********************/
        EHealthDiseasesAndConditions DiseaseOrCondition { get; set; }
        EGingivalHealth GingivalHealth { get;set; }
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
        /// Risk and health factors exposed both as lists and as bit arrays over the same factors.
        /// </summary>
        List<EPerioRiskFactors> AllRiskFactors { get; }
        List<EPerioHealth> AllHealthFactors { get; }
        NamedBitArray RiskFactors { get; set; }
        NamedBitArray HealthFactors { get; set; }


		/***********************Exam Stuff  **********************************/
		DateTime DateOfExam { get; set; }
		string ShortDate { get; }
		/// <summary>
		/// True when the exam date falls on the current day.
		/// </summary>
		bool IsTodaysExam { get; }
		bool HasExamBeenSaved { get; set; }
		bool History{ get; set; }
	
		IPerioMouthFilter MouthState { get; }
		void InjectDatabase( IDataBase database );
		IDataBase Database{get;}

		/// <summary>
		/// Skip rules applied while stepping through teeth during data entry.
		/// </summary>
		ISkip Skip { get; set; }
		event ToothChangedHandler ExamToothChanged;
		/// <summary>
		/// Set when exam data changes and not yet saved.
		/// </summary>
		bool Dirty { get; set; }

		// This needs to be more object-oriented as it stands the export routines
		// use this value directly
		string MakeStringCopy(IPatientDetails patient);
		int PatientId { get; set; }
		ProviderID DentalProviderId { get; set; }
		
		// Misc Notes - This came from the database layer CurrentPeriorecord
		string MiscellaneousNotes { get; set; }
		/// <summary>
		/// An exam attached to a claim is reported separately and may need protecting from edits.
		/// </summary>
		bool AttachedToClaim { get; }
		bool HasBleedingTeeth();
		/// <summary>
		/// Clears bleeding on every tooth in this exam.
		/// </summary>
		void ClearAllBleedingTeeth ();


        [Obsolete("Use NamedBitArray directly")]
        void SetPatientStatus(string statusIndex, bool newValue);
        [Obsolete("Use NamedBitArray directly")]
        void SetPerioStatus(string statusIndex, bool newValue);
        [Obsolete("Use NamedBitArray directly")]
		void SetAllPatientStatus(int status);
		[Obsolete("Use NamedBitArray directly")]
		int  GetAllPatientStatus();
		[Obsolete("Use NamedBitArray directly")]
		void SetAllPerioStatus(int status);
		[Obsolete("Use NamedBitArray directly")]
		string[] GetPerioStatusStrings();
		[Obsolete("Use NamedBitArray directly")]		
		string[] GetPatientStatusStrings();
		[Obsolete("Use NamedBitArray directly")]
		int GetAllPerioStatus();
    }
}
