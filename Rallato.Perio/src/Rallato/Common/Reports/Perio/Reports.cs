/*
 * Declares the data contracts for perio reports and letters. IAllPerioExamReports holds practice,
 * patient and provider details, hide switches, report options and chart colors. IPerioExams adds a
 * single exam's date, graphical data and chart reports, while IPrintExamComparisonData adds
 * comparison colors, dates and a report type. IPerioLetters stands apart from these, with names,
 * dates and text for diagnosis, gingiva, X-ray and oral hygiene.
 */
using System;
using System.Windows.Forms;
using Rallato.Perio.Common;
using System.Drawing;

namespace Rallato.Common.Reports.Perio
{
    public interface IAllPerioExamReports
    {
        string PracticeName{ get;}
        string PracticePhone{ get;}
        IAddress PracticeAddress{ get;}

        string PatientName_FML{ get;}
        string PatientBirthdate{ get;}
        string PatientChartNum{ get;}
        string PatientSSN{ get;}

        string ProviderFullName{ get;}
        string ProviderPhone{ get;}
        IAddress ProviderAddress{ get;}
        string ProviderEMail{ get;}
        string ProviderWebAddress{ get;}

        bool HideSSN{get;}
        bool HideChartNumber{get;}
        bool HideBirthday{get;}

        // Report options
        //
        string ReportDate{get;}
        bool IsReportSelected(string ReportName);
        bool PreviewReport{ get; }
        bool PrintCoverPage{get;}
        string ReportStyle{get;}

        // Exam Graphic Color Options
        //
        int ProbeDepthWarning{get;}
        int ClinicalAttachmentLevelWarning{get;}
        int ClinicalAttachmentLevelData{get;}
        Color GingivalMarginLineColor{get;}
        Color ClinicalAttachmentLevelLineColor{get;}
        Color MucogingivalJunctionLineColor{get;}
        Color ProbingDepthRectangleColor{get;}
        Color GraphicRedFlagLimitRectangleColor{get;}
        Color DataRedFlagLimitRectangleColor{get;}
        Color ComparisonRedFlagLimitRectangleColor{get;}

        // Exam
        //
        Bitmap ExamGraphic{get; set;}

        bool IsUSToothNumbering();
    }

    /// <summary>
    /// IPerioExams should have a name of IPerioExamReports. That's
    /// because it's used by reports for a single perio exam.
    /// </summary>
    public interface IPerioExams : IAllPerioExamReports
    {
        /// <summary>
        /// IPerioExams and IPrintExamComparisonData declare InjectPrintFacade and AddReport with
        /// identical signatures, so a class implementing both can satisfy each interface with one
        /// public method.
        /// </summary>
        void InjectPrintFacade(IPrintFacade printData);
        /// <summary>
        /// AddReport takes the rendered Bitmap together with a graphic flag and an
        /// EPerioViewFlavor, such as one of the report flavors from 80 to 83.
        /// </summary>
        void AddReport(string title, Bitmap bmp, bool isGraphicReport, EPerioViewFlavor viewFlavor);

        // Exam Date
        //
        string ExamDate{ get;}

        // Gets the graphical exam data for a single perio exam.
        //
        IReportGraphicalPerioData GraphicalPeroExamData{ get;}

        IReport GraphicChartReport{ get;}
        IReport DataChartReport{ get;}

        IPerioExam Exam{ get;}
        IPatientDetails PatientDetails{ get;}
    }


    /// <summary>
    /// IPrintExamComparisonData contains exam comparison data and data chart and graphic info.
    /// </summary>
    public interface IPrintExamComparisonData : IAllPerioExamReports
    {
        void InjectPrintFacade(IPrintFacade printData);
        void AddReport(string title, Bitmap bmp, bool isGraphicReport, EPerioViewFlavor viewFlavor);

        string ExamDate { get; }

		string ExamGraphicPath { get;}
        
		IReport ExamComparisonReport{get;}
        /// <summary>
        /// The report type has a setter, unlike most of the comparison data, and ExamDates can be
        /// replaced as a whole array; nothing in the interface ties the length of ExamDates to that
        /// of ExamColors.
        /// </summary>
        PerioReportType ExamComparisonReportType{ get; set;}
        Color[] ExamColors{get;} 
        string[] ExamDates{ get; set;}       
    }

    public interface IPerioLetters
    {
        /// <summary>
        /// Takes no arguments, unlike the InjectPrintFacade calls of the report interfaces.
        /// </summary>
        void InjectData();

        string LetterPatientName { get; }
        string LetterVisitDate { get; }
        string PatientCondition { get; }
        string LetterProviderName { get; }

        /// <summary>
        /// ExamDate is a DateTime here, whereas the report interfaces expose it as a string.
        /// </summary>
        DateTime ExamDate { get; }

        bool IsReportSelected(string ReportName);
        /// <summary>
        /// This AddReport takes only a name, with no Bitmap or view flavor as in the report
        /// interfaces.
        /// </summary>
        void AddReport(string ReportName);
        bool PreviewReport { get; }
        bool PrintAutomatically { get; set; }

        // Diagnosis Data
        string Diagnosis { get; }
        string DiagnosticCode { get; }
        string PerioStatus { get; }
        string PatfileReportNotes { get; }
        string PatientStatus { get; }

        // Intraoral Examination - Periodontal - Gingiva Data
        string GingivaColor { get; }
        string GingivaTexture { get; }
        string GingivaMargins { get; }
        string GingivaAttachment { get; }
        string GingivaPapillae { get; }
        string GingivaSulcus { get; }
        string GingivaContour { get; }
        string GingivaSuppuration { get; }
        string GingivaBleeding { get; }

        string XrayBoneLoss { get; }
        string XrayBoneDefects { get; }

        string OralHygienePlaque { get; }
        string OralHygieneCalculus { get; }
        string OralHygieneStain { get; }        
    }
}
