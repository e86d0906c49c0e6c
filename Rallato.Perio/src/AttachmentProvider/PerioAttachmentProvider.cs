/*
 * Exposes the saved periodontal exams of the patient the host broker is targeting as claim
 * attachments, and renders a chosen attachment to an image. The host must call SetBroker first,
 * because LaunchSelectForm, ProcessAutoAttachmentRequest and the patient lookups all send requests
 * through that broker. LaunchSelectForm and ProcessAutoAttachmentRequest turn exams into pairs of
 * serialized attachment records and send them with the Add and Delete broker methods. GetData
 * later receives one of those records' keys, rebuilds the exam report as HTML and draws it to a
 * bitmap. It registers an assembly resolver only for the duration of that call. The database,
 * preferences and business objects made in the constructor are shared by every call, and each
 * entry point reloads Business.Patient.
 */
using Rallato.Common.Broker;
using Rallato.Perio.Business;
using Rallato.Perio.ChooseExam;
using Rallato.Perio.Common;
using Rallato.Perio.Database;
using Rallato.Perio.Facades;
using Rallato.Perio.Main;
using Rallato.Perio.PerioClasses;
using Rallato.Perio.Preferences;
using Rallato.POAssist.DTOObjects;
using Rallato.Shared.Nondb;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rallato.Common.Reports.Perio;
using RptPerioExamReports;
using Rallato.ReportBase;
using System.IO;
using Brivino.Logging;
using Rallato.Common.Claims;
using Rallato.AttachmentAPI.Business;

namespace Rallato.Perio.AttachmentProvider
{
    /// <summary>
    /// Implements ITopLevel only as far as report printing needs it: Business, DataBase,
    /// Preferences and the Printer getter return values, while every other member and every setter
    /// throws NotSupportedException.
    /// </summary>
    public class PerioAttachmentProvider : Rallato.Common.PartnerComponents.IAttachmentProvider, Rallato.Common.PartnerComponents.IBasicPartnerId, ITopLevel
    {
        /// <summary>
        /// Stamped as AttachmentSource on every record this class creates, and passed as the filter
        /// when querying the broker for existing selections, so it is how this provider recognises
        /// its own attachments.
        /// </summary>
        internal const string PerioGuid = "E3C896A8-9F5D-4D58-99F1-34D3E73F558E";
        /// <summary>
        /// Written as X12Id on every attachment record built by MakeSelectionXml.
        /// </summary>
        private const int PerioChartX12ID = 14;
        private const string BrokerKey_AttachmentSelection = "Attachment";
        private const string BrokerMethod_Create = "Add";
        private const string BrokerMethod_Delete = "Delete";
        private const string BrokerMethod_Query = "Query";
        private static readonly ILog log = Logging.MakeLogger(typeof(PerioAttachmentProvider));

        /// <summary>
        /// Remains null until SetBroker is called; the broker-using methods assume it has been set.
        /// </summary>
        private IStandardBroker broker;
        private readonly IDataBase database;
        private readonly IPreferences preferences;
        private readonly MainBusiness business;
        private IPrintFacade printer;

        public string Title => "Perio";

        public string GUID => PerioGuid;

        public IMainCommands Commands
        {
            get => throw new NotSupportedException();

            set => throw new NotSupportedException();
        }

        public IMainView View
        {
            get => throw new NotSupportedException();

            set => throw new NotSupportedException();
        }

        public IMainBusiness Business
        {
            get => business;

            set => throw new NotSupportedException();
        }

        public IDataBase DataBase
        {
            get => database;

            set => throw new NotSupportedException();
        }

        public IMainVoice Voice
        {
            get => throw new NotSupportedException();

            set => throw new NotSupportedException();
        }

        public IPreferences Preferences
        {
            get => preferences;

            set => throw new NotSupportedException();
        }

        public IPrintFacade Printer
        {
            get
            {
                // Built lazily on first use and then reused. It holds the Business.Patient
                // reference taken at that moment, together with the current preferences.
                if (printer == null)
                {
                    var graphicalPerioData = new GraphicalPerioData(preferences.VisualPreferencesProvider, Business, preferences.GCDisplayOption, preferences.ToothNumberingSystem);
                    printer = new PrintFacade
                    {
                        GraphicalPerioData = graphicalPerioData,
                        Patient = Business.Patient,
                        Preferences = preferences,
                        PrintOptionData = new PrintOptionsData(preferences),
                        NumberingSystem = preferences.ToothNumberingSystem
                    };
                }
                return printer;
            }

            set => throw new NotSupportedException();
        }

        public IMainNavigator Navigator => throw new NotSupportedException();

        public ITrailManager TrailInfo
        {
            get => throw new NotSupportedException();

            set => throw new NotSupportedException();
        }

        /// <summary>
        /// InjectTopLevel runs before CreateInitialPatient, so the business object already holds
        /// this provider when the initial patient is created against the database facade.
        /// </summary>
        public PerioAttachmentProvider()
        {
            database = new DatabaseFacade();
            preferences = new PreferencesFacade();
            business = new MainBusiness();
            business.InjectTopLevel(this);
            business.CreateInitialPatient(database);
        }

        private static string ParseAssemblyName(string assemblyFullname)
        {
            var index = assemblyFullname.IndexOf(",", StringComparison.CurrentCulture);
            return index < 0 ? assemblyFullname : assemblyFullname.Substring(0, index);
        }

        private static string PelneroPath(string assemblyName)
        {
            // Maps a simple name to a DLL in the install folder read from the registry: "Foo.Bar"
            // becomes <exe path>\Foo.Bar.dll. PelneroReportsPath below does the same inside the
            // Reports subfolder.
            return Path.Combine(RegFuncs.GetPelneroExePath(), assemblyName + ".dll");
        }

        private static string PelneroReportsPath(string assemblyName)
        {
            return Path.Combine(RegFuncs.GetPelneroExePath(), "Reports", assemblyName + ".dll");
        }

        /// <summary>
        /// Tries the install folder first and the Reports subfolder second. If both loads throw, it
        /// logs the Reports path and throws an ApplicationException that wraps the second failure.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                var assname = String.Empty;

                try
                {
                    assname = ParseAssemblyName(args.Name);
                    // Returning null for satellite resource assemblies tells the runtime this
                    // handler cannot supply them, so the two folder probes are never tried for
                    // those names.
                    if (assname.EndsWith(".resources"))
                    {
                        return null;
                    }
                    return Assembly.LoadFrom(PelneroPath(assname));
                }
                catch (Exception)
                {
                    return Assembly.LoadFrom(PelneroReportsPath(assname));
                }
            }
            catch (Exception e)
            {
                var filename = PelneroReportsPath(ParseAssemblyName(args.Name));
                log?.Error($"Unable to resolve loading assembly: [{filename}]");
                throw new ApplicationException($"Failed resolving assembly - {filename}", e);
            }
        }

        public void SetBroker(IStandardBroker broker)
        {
            this.broker = broker;
        }

        public void LaunchSelectForm(Rallato.Common.PartnerComponents.ESupportedAttachmentFormat formatFlags)
        {
            Application.EnableVisualStyles();
            var patId = GetSelectedPatientId();
            // A patient id of 0 means the broker lookup failed. A SelectInitialPatient result of 0
            // is treated as a successful load into the shared Business.Patient.
            if (patId != 0 && database.SelectInitialPatient(patId, Business.Patient) == 0)
            {
                if (PatientHasExams(Business.Patient))
                {
                    var origSelections = new List<IPerioExam>();
                    var selectedItems = new List<EAttachmentData>();
                    GetSelectedExams(Business.Patient, origSelections, selectedItems);

                    var chooseDlg = new ChooseExamDialog(new OpenExamData(Business.Patient), null, null, ChooseExamDialogKind.SelectExams);
                    // The chooser hides new exams and pre-checks the dates of the exams that are
                    // already attached, so the user edits the existing selection.
                    chooseDlg.View.ExcludeNewExams(true);
                    chooseDlg.View.InjectSelectedExamDates(origSelections.Select(p => p.ShortDate).ToArray());
                    if (chooseDlg.ShowDialog() == DialogResult.OK)
                    {
                        var newSelections = ConvertSelectedDatesToExams(Business.Patient, chooseDlg.Data.SelectedExamDates);
                        // Keys are compared as strings, which leaves only the deselected exams in
                        // origSelections. Example: attached A and B, chosen B and C, gives Delete
                        // for A and Add for B and C.
                        newSelections.ForEach(exam => origSelections.RemoveAll(e => $"{e.Key}" == $"{exam.Key}"));

                        var deleteUs = new List<string>();
                        origSelections.ForEach(exam => deleteUs.AddRange(MakeSelectionXml(exam)));
                        // Delete is sent before Add, even when the list is empty, so removed exams
                        // go before the new set is created.
                        broker.MakeRequest(this, BrokerKey_AttachmentSelection, BrokerMethod_Delete, deleteUs.ToArray());

                        var createUs = new List<string>();
                        newSelections.ForEach(exam => createUs.AddRange(MakeSelectionXml(exam)));
                        broker.MakeRequest(this, BrokerKey_AttachmentSelection, BrokerMethod_Create, createUs.ToArray());
                    }
                }
                else
                {
                    log?.Info($"Patient[{patId}] doesn't have any perio exams");
                    MessageBox.Show("Patient does not have any perio exams", "Perio Attachments");
                }
            }
            else
            {
                log?.Error($"Unable to get patient id in PerioAttachmentProvider: ID{patId}");
            }
        }

        /// <summary>
        /// Builds two records per exam from one object: the full chart under the exam key, then an
        /// information record whose key has InfoOnly set. DoGetData reads that flag to pick the
        /// report. The first XML must be taken before the key and description are changed.
        /// </summary>
        private string[] MakeSelectionXml(IPerioExam exam)
        {
            var result = new List<string>();
            var data = new EAttachmentData
            {
                AttachmentKey = $"{exam.Key}",
                AttachmentSource = PerioGuid,
                Description = "Perio Exam: " + exam.DentalProviderId.Id,
                AttachmentAcquireDate = exam.DateOfExam,
                X12Id = PerioChartX12ID
            };
            result.Add(Rallato.Common.Helpers.XMLisfier.ToXML(data));

            var ezInfo = new ExamKey($"{exam.Key}");
            ezInfo.InfoOnly = true;
            data.AttachmentKey = $"{ezInfo}";
            data.Description = "Perio Exam Information";
            result.Add(Rallato.Common.Helpers.XMLisfier.ToXML(data));

            return result.ToArray();
        }

        /// <summary>
        /// Each ArrayList entry is cast to DateTime. Dates with no exam, and exams that were never
        /// saved, are dropped silently.
        /// </summary>
        private List<IPerioExam> ConvertSelectedDatesToExams(IPatient perioPatient, ArrayList selectedExamDates)
        {
            var selectedPerioExams = new List<IPerioExam>();
            foreach (DateTime selectedExamDate in selectedExamDates)
            {
                if (perioPatient.Exams.HasExamOn(selectedExamDate))
                {
                    var perioExam = perioPatient.Exams[selectedExamDate];
                    if (perioExam.HasExamBeenSaved)
                        selectedPerioExams.Add(perioExam);
                }
            }

            return selectedPerioExams;
        }

        private static bool PatientHasExams(IPatient perioPatient)
        {
            // don't just get perioPatient.Exams.Count since it may contain non-saved dates
            var result = false;
            // Returns false when the collection is empty or holds only unsaved exams.
            foreach (IPerioExam exam in perioPatient.Exams)
            {
                if (exam.HasExamBeenSaved)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Makes two broker queries: TargetData, then Patient, which receives the first TargetData
        /// result's Data. The Patient reply's XML is deserialized to read PatientId. Returns 0 when
        /// the TargetData query fails, or when the Patient query reports no success.
        /// </summary>
        private int GetSelectedPatientId()
        {
            var result = broker.MakeRequest(this, "TargetData", BrokerMethod_Query, null);
            if (result.Success)
            {
                var patient = broker.MakeRequest(this, "Patient", BrokerMethod_Query, result.Results[0].Data);
                if (patient.Success)
                {
                    return POAssist.DTOObjects.BasePOAssistDTO<POAssist.Patient>.FromXML<POAssist.PatientDTO>((string)patient.Results[0].Data).PatientId;
                }
            }
            else
            {
                log?.Error($"PerioAttachmentProvider unable to get Target data");
            }

            return 0;
        }

        private void GetSelectedExams(IPatient perioPatient, List<IPerioExam> selections, List<EAttachmentData> selectedItems)
        {
            // If the reply is null or unsuccessful, both lists stay unchanged; results whose Data
            // is not a string array are skipped.
            var broker_result = broker.MakeRequest(this, BrokerKey_AttachmentSelection, BrokerMethod_Query, PerioGuid);
            if (broker_result?.Success == true)
            {
                foreach (var result in broker_result.Results)
                {
                    // Array of xml serialization of EAttachmentData objects.
                    if (result.Data is string[] xmlData)
                        MakeSelectionsFromXmlInput(perioPatient, selections, selectedItems, xmlData);
                }
            }
        }

        /// <summary>
        /// Every record that parses is added to selectedItems. Only records whose key names the
        /// loaded patient and an existing exam date also add that exam to selections. Records that
        /// fail to parse are ignored.
        /// </summary>
        private static void MakeSelectionsFromXmlInput(IPatient perioPatient, List<IPerioExam> selections, List<EAttachmentData> selectedItems, string[] xmlData)
        {
            foreach (var xml in xmlData)
            {
                var data = Rallato.Common.Helpers.XMLisfier.FromXML<EAttachmentData>(xml);
                if (data != null)
                {
                    selectedItems.Add(data);

                    var ezInfo = new ExamKey(data.AttachmentKey);
                    if (perioPatient.PatientId == ezInfo.PatientId && perioPatient.Exams.HasExamOn(ezInfo.ExamDate))
                        selections.Add(perioPatient.Exams[ezInfo.ExamDate]);
                }
            }
        }

        /// <summary>
        /// Loads the patient and exam named by the key, makes that exam current, and loads its
        /// dental provider into the shared Printer. It then builds one report, formats it to XML
        /// and renders it. Returns the bitmap, or null when the key does not match, formatting
        /// fails or anything throws; exceptions are logged and never rethrown.
        /// </summary>
        public object DoGetData(string key)
        {
            object retVal = null;
            try
            {
                var ezKey = new ExamKey(key);

                if (ezKey.PatientId != 0 && database.SelectInitialPatient(ezKey.PatientId, Business.Patient) == 0 && Business.Patient.Exams.HasExamOn(ezKey.ExamDate))
                {
                    var exam = Business.Patient.Exams[ezKey.ExamDate];
                    Business.Patient.Exams.CurrentExam = exam;

                    var dp = new Rallato.Perio.Business.DentalProvider();
                    database.LoadDentalProvider(exam.DentalProviderId.Id, dp);
                    Printer.DentalProvider = dp;

                    IPerioExams data = new perioExamData();
                    data.InjectPrintFacade(Printer);
                    // A full-chart key produces the "Data Chart" report with the
                    // PeriodontalExamination flavor. An InfoOnly key produces "Exam Information"
                    // with the DataChart flavor.
                    if (ezKey.InfoOnly == false)
                        data.AddReport("Data Chart", null, false, EPerioViewFlavor.PeriodontalExamination);
                    else
                        data.AddReport("Exam Information", null, false, EPerioViewFlavor.DataChart);
                    PerioExamFormatter formatter = new PerioExamFormatter(data);
                    if (formatter.CreateXMLDocument())
                        retVal = GenerateHtmlPreviewBitmap(GetHtmlForDataReport(formatter));
                    else
                        log?.Error("Could not get the XmlDocument for the Perio attachment with key: " + key);
                }
            }
            catch (Exception ex)
            {
                log?.Error("Failed to export object for key[" + key + "]:", ex);
            }
            return retVal;
        }

        public object GetData(string key)
        {
            // any call to a Perio declared type or a type private to perio methods will cause 
            // class-initialization of the class that myth inits the perio dlls.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            // DoGetData is public, so GetMethod's default binding finds it. A null method info
            // gives a null result. The handler is removed again after the call.
            var methodInfo = GetType().GetMethod("DoGetData");
            var retVal = methodInfo?.Invoke(this, new [] {key});
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            return retVal;
        }

        /// <summary>
        /// Renders the HTML in an off-screen WebBrowser control and returns the captured image, or
        /// null if any step throws.
        /// </summary>
        private static object GenerateHtmlPreviewBitmap(string html)
        {
            try
            {
                var browser = new WebBrowser();
                browser.Navigate("about:blank");
                browser.Document.Write(string.Empty);
                browser.Document.Write(html);
                var bRet = GetBitmapFromPreview(browser);
                browser.Dispose();
                return bRet;
            }
            catch (Exception ex)
            {
                log?.Error("Failed to preview the perio document:", ex);
                return null;
            }
        }

        /// <summary>
        /// Sizes the control to the document's full scroll rectangle before drawing, so the bitmap
        /// captures the whole page rather than the control's default size. The caller owns the
        /// returned bitmap.
        /// </summary>
        private static Bitmap GetBitmapFromPreview(WebBrowser browser)
        {
            var documentRect = browser.Document.Body.ScrollRectangle;
            browser.Width = documentRect.Width;
            browser.Height = documentRect.Height;
            var bounds = new Rectangle(0, 0, documentRect.Width, documentRect.Height);
            var bitmap = new Bitmap(bounds.Width, bounds.Height);
            browser.DrawToBitmap(bitmap, bounds);
            log?.Info("Successfully converted Perio html to image.");
            return bitmap;
        }

        private static string GetHtmlForDataReport(PerioExamFormatter formatter)
        {
            var processor = new HtmlReportsViewer.ReportProcessors.PerioHtmlReportsProcessor();
            var xml = processor.PrepareReportPages(formatter.GetXMLString());
            var htmlString = xml.FirstOrDefault();
            var directoryPath = new Uri(Path.Combine(RegFuncs.GetPelneroExePath(), "Print", "ui"));
            //  Replace relative links for items like logo with absolute links.
            htmlString = htmlString.Replace(@"""ui/", @"""" + directoryPath.AbsoluteUri + @"/");
            return htmlString;
        }

        /// <summary>
        /// Target data may arrive as a DTO or as its XML string. Auto-attaching needs a REQUIREMENT
        /// identifier equal to the laboratory slip requirement, a loaded patient, and at least one
        /// saved exam. Once those hold, the method returns without the info log even if no exam
        /// qualifies.
        /// </summary>
        public void ProcessAutoAttachmentRequest()
        {
            var targetDataBrokerResult = broker.MakeRequest(this, "TargetData", BrokerMethod_Query, null);
            AttachmentTargetDataDTO targetData = null;
            if (targetDataBrokerResult.Success == true)
            {
                var rawData = targetDataBrokerResult.Results?.FirstOrDefault()?.Data;
                if (rawData is AttachmentTargetDataDTO obj)
                    targetData = obj;
                else if (rawData is string str)
                    targetData = Rallato.Common.Helpers.XMLisfier.FromXML<AttachmentTargetDataDTO>(str);
            }
            if (targetData != null)
            {
                if (targetData.EntityIndentifiers.Any(ei => ei.EntityType == "REQUIREMENT" &&
                    ei.EnityInfo == Rallato.Common.Helpers.EnumHelper.StringValue(EAttachmentRequirement.LaboratorySlip)) &&
                    database.SelectInitialPatient(GetSelectedPatientId(), Business.Patient) == 0 && PatientHasExams(Business.Patient))
                {
                    var mostRecentExamDate = DateTime.MinValue;
                    // Ninety days stands in for three months. The latest exam date counts only if
                    // it is later than now minus 90 days: an exam 30 days old is attached, one 120
                    // days old is not.
                    var threeMonthsAgo = DateTime.Now.AddDays(-90);

                    foreach (DateTime examDate in Business.Patient.Exams.ExistingExamDates(ESelectExamFilter.SelectAllExams))
                    {
                        if (mostRecentExamDate < examDate)
                            mostRecentExamDate = examDate;
                    }

                    if (mostRecentExamDate != DateTime.MinValue && mostRecentExamDate > threeMonthsAgo)
                    {
                        var exam = Business.Patient.Exams[mostRecentExamDate];
                        var selectedItems = MakeSelectionXml(exam);

                        // Sends both records from MakeSelectionXml for the latest exam in a single
                        // Add request.
                        var result = broker.MakeRequest(this, BrokerKey_AttachmentSelection, BrokerMethod_Create, selectedItems);
                        if (result.Success == false)
                            log?.Error($"There was an error creating the attachment for a Perio exam [{mostRecentExamDate:d}] [{selectedItems}]");
                    }
                    return;
                }
            }
            log?.Info($"No valid Perio exams found for auto attachment");
        }
    }
}
