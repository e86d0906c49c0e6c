/*
 * Collects the reports picked for printing and serves the exam, patient, provider, practice,
 * option and colour values that printing reads. AddReport sorts each selection into one of two
 * Report objects, one graphical and one data, and creates each on first use; IsReportSelected then
 * looks for known titles inside them. Most other getters read through the print facade passed to
 * InjectPrintFacade, so that call must come before them or they throw a NullReferenceException.
 * Practice values come from RallatoSysCache instead, and ReportStyle is fixed text.
 */
#region Using directives

using System;
using System.Drawing;
using Rallato.Common.Reports.Perio;
using System.Globalization;
using Rallato.Perio.Common;
using Rallato.Perio.Business;
using Address = Rallato.Perio.Business.Address;
using Rallato.POAssist;
using Rallato.Perio.Trails;
using Rallato.Controls;
using System.Windows.Forms;

#endregion Using directives

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// One object serves four interfaces, so callers reaching it through any of them share the same
    /// two report holders and the same injected facade.
    /// </summary>
    public class perioExamData : IPerioExams, IAllPerioExamReports, IPrintPerioExamData, IPrintGraphicalChartData
    {
        /// <summary>
        /// Both report holders stay null until AddReport files a selection of that kind, so
        /// GraphicChartReport, DataChartReport and IsReportSelected must all cope with null.
        /// </summary>
        private Report m_graphicChartReport;
        private Report m_dataChartReport;

        // so we can get all the properties that we need
        private IPrintFacade m_PrintData;

        public System.Drawing.Bitmap ExamGraphic { get; set; }

        /// <summary>
        /// Supplies the facade that nearly every getter below dereferences; nothing else in this
        /// class assigns m_PrintData.
        /// </summary>
        public void InjectPrintFacade(
             IPrintFacade printData)
        {
            m_PrintData = printData;
        }

        public perioExamData()
        {
            m_graphicChartReport = null;
            m_dataChartReport = null;
        }


        /// <summary>
        /// We need to add the details of the report. When we add information,
        /// we need to know what type of report it is (so we can deal with this
        /// info appropriately later), when we add information about this report,
        /// we give it the details.
        /// </summary>
        /// <param name="title">Name of this folio of views.</param>
        /// <param name="bmp">Graphical representation of this folio of views.</param>
        public void AddReport(
            string title,
            Bitmap bmp,
            bool isGraphicReport,
            EPerioViewFlavor viewFlavor)
        {
            // The flag alone picks the holder, and each branch passes its own PerioReportType, so
            // every detail in m_graphicChartReport is Graphical and every one in m_dataChartReport
            // is Data. Example: two graphic calls and then one data call give a graphic report
            // with Count 2 and a data report with Count 1.
            if (isGraphicReport)
            {
                if (m_graphicChartReport == null)
                {
                    // The Report constructor adds this first detail itself, so no separate
                    // AddReport call follows here.
                    m_graphicChartReport = new Report(
                        title,
                        bmp,
                        PerioReportType.Graphical,
                        viewFlavor);
                }
                else
                {
                    m_graphicChartReport.AddReport(
                        title,
                        bmp,
                        PerioReportType.Graphical,
                        viewFlavor);
                }
            }
            else
            {
                if (m_dataChartReport == null)
                {
                    m_dataChartReport = new Report(
                        title,
                        bmp,
                        PerioReportType.Data,
                        viewFlavor);
                }
                else
                {
                    m_dataChartReport.AddReport(
                        title,
                        bmp,
                        PerioReportType.Data,
                        viewFlavor);
                }
            }
        }

        /// <summary>
        /// Returns null until at least one graphic selection has been added.
        /// </summary>
        public IReport GraphicChartReport
        {
            get
            {
                return m_graphicChartReport;
            }
        }

        /// <summary>
        /// Exam and ExamDate both reach through GraphicalPerioData, so they need the facade and its
        /// graphical data to be set.
        /// </summary>
        public IPerioExam Exam
        {
            get
            {
                return m_PrintData.GraphicalPerioData.Exam;
            }
        }

        public IReportGraphicalPerioData GraphicalPeroExamData
        {
            get
            {
                return m_PrintData.GraphicalPerioData;
            }
        }

        public IReport DataChartReport
        {
            get
            {
                return m_dataChartReport;
            }
        }

        public string ExamDate
        {
            get
            {
                // ToShortDateString formats with the current culture, as ReportDate does.
                return m_PrintData.GraphicalPerioData.Exam.DateOfExam.ToShortDateString();
            }
        }

        public bool FurcationData
        {
            get
            {
                // Each of these three flags is one entry of the facade's display options, looked
                // up by its DisplayOptions key.
                return m_PrintData.VisualDisplayOption.
                    GetDisplayOption(DisplayOptions.Furcations);
            }
        }

        public bool GingivalMarginData
        {
            get
            {
                return m_PrintData.VisualDisplayOption.
                    GetDisplayOption(DisplayOptions.GingivalMargin);
            }
        }

        public bool MobilityData
        {
            get
            {
                return m_PrintData.VisualDisplayOption.
                    GetDisplayOption(DisplayOptions.Mobility);
            }
        }

        public int ClinicalAttachmentLevelData
        {
            get
            {
                // Falls back to 10 when no clinical attachment level red-flag limit is set, so the
                // report still gets a threshold.
                if (!m_PrintData.GraphicalPerioData.VisualPrefences.HasClinicalAttachmentLevelRedFlagLimit)
                    return 10; // just in case it's not set, a default.
                else
                    return m_PrintData.GraphicalPerioData.VisualPrefences.ClinicalAttachmentLevelRedFlagLimit;
            }
        }

        public string ReportDate
        {
            get
            {
                // Uses today's date, not the exam date, written in the current culture's short
                // date pattern.
                DateTimeFormatInfo DTI = DateTimeFormatInfo.CurrentInfo;
                return DateTime.Today.ToString(DTI.ShortDatePattern);
            }
        }

        #region IPerioExams Members

        /// <summary>
        /// Tells whether the named report was selected for printing. </summary>
        /// <param name="ReportName">
        /// ReportName would be something like "GraphicChartReport".
        /// </param>
        public bool IsReportSelected(string ReportName)
        {
            bool brv = false;
            // Maps each known report name to the detail title that AddReport must have been given.
            // An unknown name, or a holder that is still null, gives false.
            switch (ReportName)
            {
                case "DataChartReport":
                    brv = m_dataChartReport != null
                        && m_dataChartReport.ContainsDetail("Data Chart");
                    break;
                case "PocketDepthsOnlyReport":
                    brv = m_dataChartReport != null
                        && m_dataChartReport.ContainsDetail("Pocket Depths Only");
                    break;
                case "ExamComparisonReport":
                    // && binds tighter than ||, so this is true when the graphic report holds
                    // either the comparison chart title or the comparison data title.
                    brv = m_graphicChartReport != null
                       && m_graphicChartReport.ContainsDetail(
                       "Perio Exam Comparison Chart")
                       || m_graphicChartReport != null
                        && m_graphicChartReport.ContainsDetail(
                        "Perio Exam Comparison Data");
                    break;
                case "GraphicAndDataChartReport":
                    brv = m_graphicChartReport != null
                        && m_graphicChartReport.ContainsDetail(
                        "Perio Data and Graphic Chart");
                    break;
                case "GraphicChartReport":
                    brv = m_graphicChartReport != null
                        && m_graphicChartReport.ContainsDetail("Perio Graphic Chart");
                    break;
                case "ExamInformationReport":
                    brv = m_dataChartReport != null
                        && m_dataChartReport.ContainsDetail("Exam Information");
                    break;
                default:
                    brv = false;
                    break;
            }
            return brv;
        } //IsReportSelected()

        /// <summary>
        /// Each print option getter below reads m_PrintData.PrintOptionData on every call rather
        /// than keeping a copy.
        /// </summary>
        public bool PrintCoverPage
        {
            get
            {
                return m_PrintData.PrintOptionData.PrintCoverPage;
            } //get
        } //PrintCoverPage

        public string ProviderEMail
        {
            get
            {
                return m_PrintData.PrintOptionData.Email;
            }
        } //ProviderEMail

        public string ProviderWebAddress
        {
            get
            {
                return m_PrintData.PrintOptionData.WebAddress;
            }
        } //ProviderWebAddress

        /// <summary>
        /// The Hide flags are only passed on here; this class does not blank the SSN, chart number
        /// or birthday itself, and PatientSSN returns the value regardless.
        /// </summary>
        public bool HideSSN
        {
            get
            {
                return m_PrintData.PrintOptionData.HideSSN;
            }
        } //HideSSN

        public bool HideChartNumber
        {
            get
            {
                return m_PrintData.PrintOptionData.HideChartNumber;
            }
        } //HideChartNumber

        public bool HideBirthday
        {
            get
            {
                return m_PrintData.PrintOptionData.HideBirthday;
            }
        } //HideBirthday

        /// <summary>
        /// NumberingSystem and IsUSToothNumbering both read the facade's numbering setting.
        /// </summary>
        public UIToothNumberingSystem NumberingSystem
        {
            get
            {
                return m_PrintData.NumberingSystem;
            }
        } //NumberingSystem

        public bool PreviewReport
        {
            get
            {
                return m_PrintData.PrintOptionData.PrintPreview;
            }
        }  //PreviewReport

        public string PracticeName
        {
            get
            {
                // Practice values come from RallatoSysCache, not from the injected facade, so
                // these getters do not depend on InjectPrintFacade.
                return RallatoSysCache.Practice.Title;
            }
        } //PracticeName

        public IAddress PracticeAddress
        {
            get
            {
                // A new Address is built from the cached practice fields on every get, so setting
                // its lines in a caller does not change the cache.
                Address address = new Address();
                address.Line1 = RallatoSysCache.Practice.Street;
                address.Line2 = RallatoSysCache.Practice.Street2;
                address.City = RallatoSysCache.Practice.City;
                address.State = RallatoSysCache.Practice.State;
                address.Zip = RallatoSysCache.Practice.ZipCode;
                return address;
            }
        } //PracticeAddress

        public string PracticePhone
        {
            get
            {
                return RallatoSysCache.Practice.Phone;
            }
        } //PracticePhone

        /// <summary>
        /// Provider phone, name and address come from the facade's DentalProvider, while
        /// ProviderEMail and ProviderWebAddress come from the print options.
        /// </summary>
        public string ProviderPhone
        {
            get
            {
                return m_PrintData.DentalProvider.Phone;
            }
        } //ProviderPhone

        public string ProviderFullName
        {
            get
            {
                return m_PrintData.DentalProvider.FullName;
            }
        } //ProviderFullName

        public IAddress ProviderAddress
        {
            get
            {
                return m_PrintData.DentalProvider.Address;
            }
        } //ProviderAddress

        /// <summary>
        /// Helps to declutter access to patient information.
        /// </summary>
        public IPatientDetails PatientDetails
        {
            get
            {
                // The null-conditional operator makes this return null when no facade has been
                // injected, while the patient getters below use plain access and throw in that
                // case.
                return m_PrintData?.Patient;
            }
        }

        public string PatientBirthdate
        {
            get
            {
                return m_PrintData.Patient.DOB;
            }
        } //PatientBirthdate

        public string PatientChartNum
        {
            get
            {
                return m_PrintData.Patient.ChartNumber;
            }
        } //PatientChartNum

        public string PatientName_FML
        {
            get
            {
                return m_PrintData.Patient.Patient.Name_FML;
            }
        } //PatientName_FML

        public string PatientSSN
        {
            get
            {
                return m_PrintData.Patient.SSN;
            }
        } //PatientSSN


        public Color GingivalMarginLineColor
        {
            get
            {
                // The colour getters read the graphical chart, data entry or exam comparison
                // preference group under VisualPreferencesProvider.VisualPreferences, each
                // matching the chart kind in its property name.
                return m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.GraphicalChartPrefs.GC_GMColor;
            }
        }

        public Color GraphicRedFlagLimitRectangleColor
        {
            get
            {
                return m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.GraphicalChartPrefs.GC_RedFlagColor;
            }
        }

        public Color DataRedFlagLimitRectangleColor
        {
            get
            {
                return m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.DataEntryPrefs.DE_RedFlagColor;
            } //get
        } //DataRedFlagLimitRectangleColor

        public Color ComparisonRedFlagLimitRectangleColor
        {
            get
            {
                return m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.ExamComparisonPrefs.EC_RedFlagColor;
            } //get
        } //ComparisonRedFlagLimitRectangleColor

        public Color MucogingivalJunctionLineColor
        {
            get
            {
                return m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.GraphicalChartPrefs.GC_MGJColor;
            } //get
        } //MucogingivalJunctionLineColor

        public Color ClinicalAttachmentLevelLineColor
        {
            get
            {
                return m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.GraphicalChartPrefs.GC_CALColor;
            } //get
        } //ClinicalAttachmentLevelLineColor

        public int ProbeDepthWarning
        {
            get
            {
                // Like ClinicalAttachmentLevelData, this falls back to 10 when no probing depth
                // red-flag limit is set.
                if (m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.HasProbingDepthRedFlagLimit)
                {
                    return m_PrintData.Preferences.VisualPreferencesProvider.
                        VisualPreferences.ProbingDepthRedFlagLimit;
                }
                else
                {
                    return 10; // just in case.
                } //else
            } //get
        } //ProbeDepthWarning

        public Color ProbingDepthRectangleColor
        {
            get
            {
                return m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.GraphicalChartPrefs.GC_PDColor;
            } //get
        } //ProbingDepthRectangleColor

        public int ClinicalAttachmentLevelWarning
        {
            get
            {
                // ClinicalAttachmentLevelData reads GraphicalPerioData.VisualPrefences, but this
                // getter reads the limit from the preferences provider and returns it as stored.
                return m_PrintData.Preferences.VisualPreferencesProvider.
                    VisualPreferences.ClinicalAttachmentLevelRedFlagLimit;
            } //get
        } //ClinicalAttachmentLevelWarning

        public bool IsUSToothNumbering()
        {
            // True only for UIToothNumberingSystem.USToothNumbering; any other numbering system
            // gives false.
            return (m_PrintData.NumberingSystem ==
                UIToothNumberingSystem.USToothNumbering);
        } //IsUSToothNumbering

        public string ReportStyle
        {
            get
            {
                // A constant that does not depend on any injected data.
                return "Simple";
            }
        } //ReportStyle


        #endregion IPerioExams Members
    } //class perioExamData
}
