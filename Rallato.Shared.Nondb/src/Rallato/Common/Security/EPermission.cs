using System;

namespace Rallato.Common.Security
{
	/// <summary>
	/// The security rights a user holds. The number is what the user-rights table stores; where
	/// callers name one right several ways, the other names are aliases of it.
	/// </summary>
	public enum EPermission
	{
		// program start
		Chart = 1,
		eSecurPerioChart = 2,
		TreatmentPlannerOpen = 3,
		TxPlanner = TreatmentPlannerOpen,
		ClinicalCaseStudyAndPatientEducation = 4,

		// chart
		ePerm_Ch_Imaging = 10,
		ePerm_Ch_EditChartNotations = 11,
		ePerm_Ch_EditProgressNotes = 12,
		ePerm_Ch_MoreInformation = 13,
		AccessMoreInfo = ePerm_Ch_MoreInformation,
		PATIENT_INFORMATION = ePerm_Ch_MoreInformation,
		MoreInformation = ePerm_Ch_MoreInformation,
		ePerm_AppCustomization = 14,
		ePerm_Dxw_ProfessionalCommunications = 15,
		ViewProgressNotes = 16,

		// procedures
		EntProcTreatSelRepair = 20,
		EntProcExistSelRepair = 21,
		EntProcCompltSelRepair = 22,
		EditExistingProcedures = 23,
		EditCompletedProcedures = 24,
		Completed_Procedures = EditCompletedProcedures,
		EditConditions = 25,
		EditTreatmentPlan = 26,
		Edit_Condition_Dates = 27,
		Delete_ExistingProc = 28,
		Delete_ConditionDiscover = 29,
		PermProceduresEdit = 30,
		ACCEdit_Procedure_Diagnostic_Codes = 31,
		CANManageExtPln = 32,
		CANManageWork = 33,
		MgrProviderForExTrPln = 34,
		MgrProviderForAccPln = 35,

		// clinical notes
		ePerm_ClinicalNotes = 40,
		AddClinicalNote = ePerm_ClinicalNotes,
		EnterClinicalNotes = ePerm_ClinicalNotes,
		POA_INT_PN_ADD_EDIT_CLINICAL_NOTE = ePerm_ClinicalNotes,
		SignClinicalNotes = 41,

		// treatment cases
		CreateNewTxCase = 50,
		EditTxCase = 51,
		DeleteTxCase = 52,
		CaseEditStatus = 53,
		TxPlanChangeCaseStatus = CaseEditStatus,
		TX__CASE_LINKS = 54,
		TxChangeTreatmentCase = TX__CASE_LINKS,
		TxProgress = 55,
		GenerateTxCaseReports = 56,
		PrintTreatmentPlannerCaseDetails = GenerateTxCaseReports,
		TxPlannerWritePermission = 57,
		TxPlanner_DTR = 58,
		EditPatientDef = 59,

		// reports and other programs
		RunChartingReport = 60,
		PrintPerioChart = 61,
		LAUNCH_INCLUDED_APPS = 70,
		MiscTelephoneUse = 71
	}
}
