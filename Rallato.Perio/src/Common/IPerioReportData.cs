/*
 * Supplies the read-only values for perio reports. These are practice, patient and provider
 * identity, which report types to print, red-flag limits and chart colors, and exam dates for
 * data-report columns. It also gives the rendered chart reports with their graphical data, and the
 * text fields for the AAP form, the report and the letters.
 */
using System;
using System.Drawing;

using Rallato.Perio.Business;
using Rallato.Perio.Common.Enums;

namespace Rallato.Perio.Common
{
	public interface IPerioReportData
	{
		//practice
		string PracticeName { get; }
		string PracticePhone { get; }
		IAddress PracticeAddress { get; }


		//patient
		string PatientName_FML { get; }
		string PatientBirthdate { get; }
		string PatientChartNum { get; }
		string PatientSSN { get; }

		//provider
		string ProviderFullName { get; }
		string ProviderPhone { get; }
		IAddress ProviderAddress { get; }
		string ProviderEMail { get; }
		string ProviderWebAddress { get; }

		//report options
		bool PrintDataChartReport { get; }
		/// <summary>
		/// Each report type has its own flag, so several reports can be selected at once.
		/// </summary>
		bool PrintPocketDepthsOnlyReport { get; }  
		bool PrintGraphicChartReport { get; }
		bool PrintGraphicAndDataChartReport { get; }
		bool PrintInsConsultantReport { get; }
		bool PrintPatientFileReport { get; }
		bool PrintPatientInitialReport { get; }
		bool PrintPatientProgressReport { get; }
		bool PrintPatientCompletionReport { get; }
		bool PrintRefDentistInitialReport { get; }
		bool PrintRefDentistProgressReport { get; }
		bool PrintRefDentistCompletionReport { get; }
		bool PreviewReport { get; }
		bool PrintCoverPage { get; }

		// Limit for red flags
		int ProbeDepthWarning { get; }
		/// <summary>
		/// Measurements beyond these limits are the ones flagged, using RedFlagLimitRectangleColor
		/// in the graphical chart.
		/// </summary>
		int ClinicalAttachmentLevelWarning { get; }
		
		//graphical chart colors
		Color GingivalMarginLineColor { get; }
		Color ClinicalAttachmentLevelLineColor { get; }
		Color MucogingivalJunctionLineColor { get; }
		Color ProbingDepthRectangleColor { get; }
		Color RedFlagLimitRectangleColor { get; }

		// data report values
		bool GingivalMarginData { get; }
		/// <summary>
		/// Each measure has exactly five exam date slots, fixed by these properties rather than
		/// held in a list.
		/// </summary>
		DateTime GingivalMarginExam1Date { get; }
		DateTime GingivalMarginExam2Date { get; }
		DateTime GingivalMarginExam3Date { get; }
		DateTime GingivalMarginExam4Date { get; }
		DateTime GingivalMarginExam5Date { get; }
		/// <summary>
		/// Same layout as the gingival margin block: an enable flag followed by five date slots.
		/// </summary>
		bool ClinicalAttachmentLevelData { get; }
		DateTime ClinicalAttachmentLevelExam1Date { get; }
		DateTime ClinicalAttachmentLevelExam2Date { get; }
		DateTime ClinicalAttachmentLevelExam3Date { get; }
		DateTime ClinicalAttachmentLevelExam4Date { get; }
		DateTime ClinicalAttachmentLevelExam5Date { get; }
		bool MobilityData { get; }
		bool FurcationData { get; }

		// graphic chart report file name
		DateTime ExamDate { get; }
		/// <summary>
		/// Raw per-site values behind the graphical chart, as distinct from the rendered IReport
		/// properties that follow.
		/// </summary>
		IReportGraphicalPerioData GraphicalPerioExamData { get; }
		IReport GraphicChartReport { get; }
		IReport DataChartReport { get; }

		// AAP Form 201
		string Diagnosis { get; }
		/// <summary>
		/// Every AAP form value here is already a string, so the report receives text rather than
		/// enums.
		/// </summary>
		string PatientStatus { get; }
		string GingivaColor { get; }
		string GingivaTexture { get; }
		string GingivaMargins { get; }
		string GingivaAttachment { get; }
		string GingivaPapillae { get; }
		string GingivaSulcus { get; }
		string GingivaContour { get; }
		string XrayBoneLoss { get; }
		string XrayBoneDefects { get; }
		string OralHygienePlaque { get; }
		string OralHygieneCalculus { get; }
		string OralHygieneStain { get; }

        // PerioReport
        string diagnosticCode { get; }
        /// <summary>
        /// Both the lower-case diagnosticCode and the AAP variant are plain strings, and callers
        /// must match the exact member names.
        /// </summary>
        string AAP_diagnosticCode { get; }
        string PerioStatus { get; }
        string PatfileReportNotes { get; }

        /// <summary>
        /// Values for printed letters, kept apart from the chart and form fields above.
        /// </summary>
        string LetterPatientName { get; }
		string LetterVisitDate { get; }
		string PatientCondition { get; }
		string LetterProviderName { get; }
	}
}
