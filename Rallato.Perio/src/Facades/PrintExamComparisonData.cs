/*
 * Gathers the data behind the exam-comparison printout. InjectPrintFacade stores the print facade
 * and copies the five comparison colors. AddReport then builds one report from the graphic pages,
 * and ExamComparisonData clears that state for a new run. Most properties reach through the stored
 * facade each time they are read. The practice name, address and phone come from RallatoSysCache,
 * and NumberingSystem is a constant.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.Reports.Perio;
using Rallato.Perio.Common;
using Rallato.POAssist;
using Rallato.Perio.Business;
using Address = Rallato.Perio.Business.Address;

namespace Rallato.Perio.Facades
{
	/// <summary>
	/// Supplies the report data for the exam-comparison printout. This is the only report name it
	/// reports as selected.
	/// </summary>
	public class PrintExamComparisonData : IPrintExamComparisonData, IAllPerioExamReports
    {
        /// <summary>
        /// Stays null until InjectPrintFacade runs. Every getter that goes through it reads the
        /// facade's current state at that moment, not a copy taken earlier.
        /// </summary>
        private IPrintFacade _printData;
        /// <summary>
        /// Holds the report built by AddReport. It is null until the first graphic page arrives,
        /// and null again after ExamComparisonData.
        /// </summary>
        private Report _examComparison = null;

		/// <summary>
		/// The constructor sets nothing. ExamComparisonReportType keeps its type's default and
		/// ExamColors stays null until ExamComparisonData or InjectPrintFacade is called.
		/// </summary>
		public PrintExamComparisonData()
		{
		}

        /// <summary>
        /// Clears any report pages built so far, along with the colors and dates, so that the next
        /// AddReport starts a new report.
        /// </summary>
        public void ExamComparisonData()
        {
            _examComparison = null;
            ExamComparisonReportType = PerioReportType.ExamComparisonReport;
            // Calling this after InjectPrintFacade throws away the injected colors, so they come
            // back only if InjectPrintFacade is called again.
            ExamColors = null;
            ExamDates = null;
		}
		
        /// <summary>
        /// Must run before any facade-backed property is read. It fills ExamColors with the five
        /// comparison colors in first-to-fifth order.
        /// </summary>
        public void InjectPrintFacade(IPrintFacade printData)
        {
            _printData = printData;
            // Color is a value type, so each element is the preference as it stands now. Later
            // changes to the comparison colors do not reach ExamColors until the facade is
            // injected again.
            Color[] colorsArray = new Color[]{printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_FirstColor,
                                                  printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_SecondColor,
                                                  printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_ThirdColor,
                                                  printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_FourthColor,
                                                  printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_FifthColor};

            ExamColors = colorsArray;
        }

        /// <summary>
        /// Always returns true, because NumberingSystem is fixed to UNIVERSAL.
        /// </summary>
        public bool IsUSToothNumbering()
        {
            return (this.NumberingSystem == UIToothNumberingSystem.UNIVERSAL);
        }

        public string ReportStyle
        {
            get { return "Simple"; }
        }

		/// <summary>
		/// Only graphic pages are kept. The first page creates the report and later pages are
		/// appended to it, and non-graphic pages are dropped.
		/// </summary>
		public void AddReport(string title, Bitmap bmp, bool isGraphicReport, EPerioViewFlavor viewFlavor)
		{
			if (isGraphicReport)
			{
			    // Both branches pass PerioReportType.ExamComparisonReport directly, whatever
			    // ExamComparisonReportType currently holds.
			    if (_examComparison == null)
			        _examComparison = new Report(title, bmp, PerioReportType.ExamComparisonReport, viewFlavor);
				else
				    _examComparison.AddReport(title,bmp, PerioReportType.ExamComparisonReport,viewFlavor);
			}
		}

        public string ExamDate
        {
            get
            {
                // This is the date of the facade's current exam in the current culture's short
                // date format. ReportDate gives the day of printing instead.
                return _printData.GraphicalPerioData.Exam.DateOfExam.ToShortDateString();
            }
        }

        public string ExamGraphicPath
        {
            get { throw new Exception("Not Yet Implemented"); }
            set { throw new Exception("Not Yet Implemented"); }
        }

        public IReport ExamComparisonReport
        {
            // Callers get null here when no graphic page has been added since construction or
            // since the last ExamComparisonData.
            get { return _examComparison; }
        }

        public PerioReportType ExamComparisonReportType { get; set; }

        public Color[] ExamColors { get; set; }

        public string[] ExamDates { get; set; }

        public Bitmap ExamGraphic { get; set; }

        public string ReportDate
        {
            get
            {
                // This is today's date at the time of the call, in the current culture's short
                // format, and is unrelated to any exam date.
                return DateTime.Today.ToShortDateString();
            }
        }

        /// <summary>
        /// Only "ExamComparisonReport" returns true; every other name returns false.
        /// </summary>
        public bool IsReportSelected(string ReportName)
		{
			bool result = false;
			// Matching is exact and case-sensitive. A null or unknown name falls to default, so a
			// new report name returns false without needing its own case.
			switch (ReportName)
			{
				case "DataChartReport":
					result = false;
					break;
				case "PocketDepthsOnlyReport":
					result = false;
					break;
				case "GraphicChartReport":
					result = false;
					break;
				case "GraphicAndDataChartReport":
					result = false;
					break;
				case "ExamComparisonReport":
					result = true;
					break;
				case "ExamInformationReport":
					result = false;
					break;
				default:
					result = false;
					break;
			}
			return result;
		}

        public bool PrintCoverPage
        {
            // Each print option is read live from PrintOptionData, so changing an option between
            // reads changes the result.
            get { return _printData.PrintOptionData.PrintCoverPage; }
        }

        public string ProviderEMail
        {
            get { return _printData.PrintOptionData.Email; }
        }

        public string ProviderWebAddress
        {
            get { return _printData.PrintOptionData.WebAddress; }
        }

        public bool HideSSN
        {
            get { return _printData.PrintOptionData.HideSSN; }
        }

        public bool HideChartNumber
        {
            get { return _printData.PrintOptionData.HideChartNumber; }
        }

        public bool HideBirthday
        {
            get { return _printData.PrintOptionData.HideBirthday; }
        }

        public UIToothNumberingSystem NumberingSystem
		{
			get
			{
				// This constant does not touch the print facade, so it and IsUSToothNumbering can
				// be read before InjectPrintFacade.
				return UIToothNumberingSystem.UNIVERSAL;
			}
		}

        public bool PreviewReport
        {
	        get { return _printData.PrintOptionData.PrintPreview; }
        }

        public string PracticeName
		{
            // The practice details come from the system cache rather than the print facade, so
            // they do not depend on InjectPrintFacade.
            get { return RallatoSysCache.Practice.Title; }
		}

        public IAddress PracticeAddress
        {
            get
            {
                // Builds a new address object on every read from the cached practice fields.
                Address address = new Address
                                      {
                                          Line1 = RallatoSysCache.Practice.Street,
                                          Line2 = RallatoSysCache.Practice.Street2,
                                          City = RallatoSysCache.Practice.City,
                                          State = RallatoSysCache.Practice.State,
                                          Zip = RallatoSysCache.Practice.ZipCode
                                      };
                return address;
            }
		}

        public string PracticePhone
        {
            get { return RallatoSysCache.Practice.Phone; }
        }

        public string ProviderPhone
        {
            get { return _printData.DentalProvider.Phone; }
		}

        public string ProviderFullName
        {
            get { return _printData.DentalProvider.FullName; }
        }

        public IAddress ProviderAddress
        {
            get { return _printData.DentalProvider.Address; }
        }

        public string PatientBirthdate
		{
            // The birthdate, chart number and SSN are returned whatever the Hide flags hold. Those
            // flags are exposed separately for the report to apply.
            get { return _printData.Patient.DOB; }
		}

        public string PatientChartNum
        {
            get { return _printData.Patient.ChartNumber; }
        }

        public string PatientName_FML
        {
            get { return _printData.Patient.Patient.Name_FML; }
        }

        public string PatientSSN
        {
            get { return _printData.Patient.SSN; }
        }

        public Color GingivalMarginLineColor
        {
            get
            {
                // The gingival margin, MGJ and data colors come from the exam-comparison
                // preferences.
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_GingivaLinesColor;
            }
        }

        public Color GraphicRedFlagLimitRectangleColor
        {
            get
            {
                // This color comes from the graphical-chart preferences, while
                // DataRedFlagLimitRectangleColor below reads ExamComparisonPrefs.
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.GraphicalChartPrefs.GC_RedFlagColor;
            }	
        }

        public Color DataRedFlagLimitRectangleColor
		{
            get
            {
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_RedFlagColor;
            }
        }

        public Color ComparisonRedFlagLimitRectangleColor
        {
            get
            {
                // This color comes from the data-entry preferences, not the exam-comparison group.
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.DataEntryPrefs.DE_RedFlagColor;
            }
        }

        public Color MucogingivalJunctionLineColor
        {
            get
            {
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_MGJColor;
            }
        }

        public Color ClinicalAttachmentLevelLineColor
        {
            get
            {
                // ProbingDepthRectangleColor returns the same EC_DataColor, so changing that one
                // preference recolors both the CAL line and the probing-depth rectangles.
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_DataColor;
            }
        }

        public int ProbeDepthWarning
        {
            get
            {
                // The red-flag limits are read straight from VisualPreferences rather than from
                // one of its preference groups.
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.ProbingDepthRedFlagLimit;
            }
        }

        public Color ProbingDepthRectangleColor
		{
            get
            {
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.ExamComparisonPrefs.EC_DataColor;
            }
		}

        public int ClinicalAttachmentLevelWarning
        {
            get
            {
                return _printData.Preferences.VisualPreferencesProvider.VisualPreferences.ClinicalAttachmentLevelRedFlagLimit;
            }
		}

        public int ClinicalAttachmentLevelData
        {
            get
            {
                // This reads the CAL red-flag limit from the graphical data's preferences, while
                // ClinicalAttachmentLevelWarning reads the visual preferences provider.
                return _printData.GraphicalPerioData.VisualPrefences.ClinicalAttachmentLevelRedFlagLimit;
            }
        }
	}
}
