/*
 * Renders the details of one treatment case as HTML, either inside the embedded browser or into a
 * file. CreateCaseDetailHTML reads the case's procedures, the shared pane settings and an
 * insurance estimator, and writes them as an XML document in memory. TransformXML runs that XML
 * through an XSLT stylesheet loaded from disk and hands the HTML to LoadHTMLToBrowser, which
 * writes a numbered file and navigates to it, or to LoadHTMLToFile. The estimator and a snapshot
 * of visit numbers are kept between calls and rebuilt only when the patient, case, estimate
 * options or visit layout change. SetTxCase, RefreshCaseDetail and every change to a subscribed
 * setting all lead back to a forced browser render of the stored case.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

using Rallato.Common.Progress;
using Rallato.Common.Insurance;
using Rallato.Common.Reports;

using Rallato.PORep;
using Rallato.PORep.Finance;

using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;

using InsEstimator;
using static Rallato.Guestimate.GuesEnums;
using Rallato.POAssist.Appointments;
using Rallato.Shared.Nondb;


namespace Rallato.Controls.TxPresenter
{
    /// <summary>
    /// Summary description for PanelBControl.
    /// </summary>
    public class PanelBControl : WebBrowser
    {
        /// <summary>
        /// Shared by every panel in the process and changed only in LoadHTMLToBrowser. It counts up
        /// to TxCaseHelper.MAXALLOWED_FILES and then wraps to 0, so browser output file names
        /// repeat in a cycle instead of growing without end.
        /// </summary>
        private static int          m_htmlFileNum = 0;
        /// <summary>
        /// Case id last rendered to the browser. CreateCaseDetailHTML skips the build when asked
        /// for this id without a forced refresh. It stays 0 until the first browser render
        /// completes, and renders to a file never change it.
        /// </summary>
        private int                 m_currentCaseDetailTxCaseId = 0;

        /// <summary>
        /// Case rendered by RefreshCaseDetail and by every settings change. It is set only through
        /// SetTxCase and may be null, in which case rendering returns at once.
        /// </summary>
        private TxCase              m_txCase;
        /// <summary>
        /// Backing value for OtherFeeScheduleName. It may hold null or empty, which the getter
        /// replaces with the default.
        /// </summary>
        private string              m_OtherFeeScheduleName;
        /// <summary>
        /// Target path for LoadHTMLToFile. It is overwritten at the start of every
        /// CreateCaseDetailHTML call that gets past the null check, including browser renders that
        /// pass an empty path.
        /// </summary>
        private string              m_HtmlToFilePathName = string.Empty;

        /// <summary>
        /// Lock object taken around the update of the file counter in LoadHTMLToBrowser.
        /// </summary>
        private object              thisLock = new object();

        // Keep track of all the Vist # in the TxCase
        //
        private List<int>         _vistNumbers = new List<int>();

        /// <summary>
        /// Set by ResetInsuranceEstimator. On the next render it makes the code build a brand-new
        /// EstimateHelper instead of repopulating the existing one, and it is cleared right after
        /// that rebuild.
        /// </summary>
        private bool _resetInsEstimator;
        /// <summary>
        /// Patient, case and estimate options that the estimator was last built or repopulated for.
        /// A difference from the current values on the next render triggers a rebuild.
        /// </summary>
        private int _currentPatId;
        private int _currentCaseId;
        /// <summary>
        /// Also passed to the help-text lookup for every procedure row. After the rebuild check it
        /// always equals the options of the current render.
        /// </summary>
        private GuestimateOptions _currentEstOptions;
        /// <summary>
        /// Created on the first render and then repopulated in place. It supplies the per-procedure
        /// estimates, the pre-estimate rules, the primary-insurance check and the per-visit
        /// insurance sums used throughout the XML build.
        /// </summary>
        private IInsuranceEstimator insEstimator;
        /// <summary>
        /// Turns each procedure's estimate data and the estimate options into primary, secondary
        /// and patient help lines for the row.
        /// </summary>
        private readonly TxHelpTextGetter helpTextGetter;

        /// <summary>
        /// Prevents the designer from running the settings code while rendering the PanelB control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool DesignMode { get { return Process.GetCurrentProcess().ProcessName == "devenv"; } }

        /// <summary>
        /// The DesignMode used here is the property above, which checks the process name. That
        /// check can be evaluated during construction, before any site is assigned.
        /// </summary>
        public PanelBControl()
            : base()
        {
            // Readonly, so it can only be set in the constructor. It exists before any settings
            // handler can trigger a render.
            helpTextGetter = new TxHelpTextGetter();

            // The handlers are attached to the shared settings object and removed on dispose, so every
            // panel re-renders on every setting change for as long as it lives.
            if (!DesignMode)
            {
                // The same handler is attached to 22 setting elements. Dispose removes exactly
                // this list, so an element added here must also be removed there. Otherwise the
                // shared settings object keeps the panel reachable, and the panel keeps
                // re-rendering after disposal.
                TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ShowTreatmentPlanInsuranceHelpText_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_DateEntered_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureDate_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureCode_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Tooth_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Surface_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Description_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ApptDate_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureNotes_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Fee_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_OtherFee_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PatientPortion_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PrimaryDentalInsuranceEstimate_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_SecondaryDentalInsuranceEstimate_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PreEst_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                // The fee schedule id and name also trigger a re-render, because they choose the
                // other-fee values and the header text of that column.
                TxCaseHelper.PaneBSettingOptions.FeeScheduleId_Element.ValueChanged += new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.FeeScheduleName_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            }
        }


        /// <summary>
        /// Switches the panel to another case and renders it at once.
        /// </summary>
        public void SetTxCase(TxCase setMe)
        {
            // Only a case that differs from the current one under != triggers a render. Passing
            // the current case again does nothing; RefreshCaseDetail re-renders it.
            if (m_txCase != setMe)
            {
                m_txCase = setMe;
                // Renders with bForceRefresh true, so the same-case skip in CreateCaseDetailHTML
                // is bypassed even if this case id was shown before.
                RefreshCaseDetail();
                return;
            }

        }

        /// <summary>
        /// Header text for the other-fee column, used when the settings carry no fee schedule name.
        /// Reading it while the value is null or empty stores and returns "FEE 0". Setting null or
        /// empty therefore restores that default on the next read.
        /// </summary>
        public string OtherFeeScheduleName
        {
            get
            {
                if (m_OtherFeeScheduleName == null || m_OtherFeeScheduleName.Length == 0)
                {
                    m_OtherFeeScheduleName = "FEE 0";
                }

                return m_OtherFeeScheduleName;
            }

            set 
            {
                m_OtherFeeScheduleName = value;
            }
        }

        //
        // Writes the HTML stream to a numbered file and loads it to the internal browser.
        //
        private void LoadHTMLToBrowser(MemoryStream HtmlStream)
        {
            // Rewinds first. The transform has just written the HTML and left the position at the
            // end, so without this Read would copy nothing.
            HtmlStream.Seek(0, SeekOrigin.Begin);

            // The output file lives under the path returned by RegFuncs. The name parts are
            // concatenated directly, with no separator added between the path and the process id.
            string m_PelneroExePath    = RegFuncs.GetPelneroExePath();

            string HTMLFileName;
            // Putting the process id in the name keeps the files of two running processes apart,
            // even when their counters match.
            string CurProcessId        = Process.GetCurrentProcess().Id.ToString();

            // The counter is static and shared by all panels, so the increment, the naming and the
            // wrap happen together inside the lock. Example with a limit of 3: the counter goes
            // from 2 to 3, the file is named with _txcd3.txp, 3 >= 3 resets the counter to 0, and
            // the next call uses _txcd1.txp. Numbers therefore run from 1 to the limit and then
            // repeat.
            lock(thisLock)
            {
                m_htmlFileNum++;
                HTMLFileName = m_PelneroExePath + CurProcessId + "_txcd" + m_htmlFileNum.ToString() + ".txp";
                if ( m_htmlFileNum >= TxCaseHelper.MAXALLOWED_FILES )
                {
                    m_htmlFileNum = 0;
                }
            }

            // FileMode.Create truncates any existing file with this name. When the counter wraps,
            // a reused number replaces the older page stored under it.
            FileStream outStream       = new FileStream(HTMLFileName, FileMode.Create);

            // Copies the whole stream through one buffer. Because the stream was rewound, Read
            // starts at byte 0 and the buffer receives the complete HTML.
            byte[] buffer = new byte[HtmlStream.Length];
            HtmlStream.Read(buffer, 0, (int)HtmlStream.Length);

            outStream.Write(buffer, 0, (int)HtmlStream.Length);
            outStream.Flush();
            outStream.Close();
            outStream.Dispose();

            // Navigation happens only after the file is flushed and closed, so the browser reads
            // the complete page.
            this.Navigate(HTMLFileName);
        }

        /// <summary>
        /// Writes the HTML stream to the file named in m_HtmlToFilePathName.
        /// </summary>
        /// <param name="HtmlStream"></param>
        private void LoadHTMLToFile(MemoryStream HtmlStream)
        {
            // Rewound for the same reason as in LoadHTMLToBrowser: the transform left the position
            // at the end.
            HtmlStream.Seek(0, SeekOrigin.Begin);

            // Writes to whatever path the last CreateCaseDetailHTML call stored, replacing any
            // existing file there. Unlike the browser path, nothing is navigated, and the panel's
            // display and remembered case id stay as they were.
            FileStream outStream       = new FileStream(m_HtmlToFilePathName, FileMode.Create);
           
            byte[] buffer = new byte[HtmlStream.Length];
            HtmlStream.Read(buffer, 0, (int)HtmlStream.Length);

            outStream.Write(buffer, 0, (int)HtmlStream.Length);
            outStream.Flush();
            outStream.Close();
            outStream.Dispose();
        }

        /// <summary>
        /// Does not render anything by itself. The next CreateCaseDetailHTML call that gets past
        /// its argument checks sees the flag, builds a new EstimateHelper instead of repopulating
        /// the existing one, and then clears the flag.
        /// </summary>
        public void ResetInsuranceEstimator()
        {
            _resetInsEstimator = true;
        }

        /// <summary>
        /// Generates XML from the caseRec data and runs it through transformation to turn it in to HTML
        /// sHTMLFilePath determines where the HTML should be saved;
        /// if sHTMLFilePath is empty the internal browser loads the HTML.
        /// </summary>
        /// <param name="caseRec"></param>
        /// <param name="bForceRefresh"></param>
        /// <param name="sHTMLFilePath"></param>
        public void CreateCaseDetailHTML(TxCase caseRec, bool bForceRefresh, string sHTMLFilePath)
        {
            // A null case or a closing planner returns immediately. The display, the stored file
            // path and all cached estimator and view state are left untouched.
            if (caseRec == null || TxCaseHelper.IsTxPlannerClosing)
            {
                return;
            }

            // Stored here because LoadHTMLToFile reads the path later through the transform step
            // rather than taking it as a parameter.
            m_HtmlToFilePathName = sHTMLFilePath;

            // Shared settings object used by every panel. It is loaded through LoadFromCustFile
            // only when FileLoadHasOccurred is false, and this happens before any setting is read
            // below.
            PaneBSettingOptions settingOptions = TxCaseHelper.PaneBSettingOptions;
            if( !settingOptions.FileLoadHasOccurred ) 
            {
                settingOptions.LoadFromCustFile();
            }

            //
            // Store a Collection of the VistNumbers in the current FilteredProcedures di we can determine
            // if the View has changed since the last time this method was called.
            //
            bool viewOfClaimHaveChanged = ViewsOfClaimHaveChanged(caseRec);

            // A fresh, writable en-US number format. Its CurrencySymbol is switched between empty
            // for per-procedure cells and "$" for visit sums and case totals while the XML is
            // built. With the symbol empty, 1234.5 formats as 1,234.50; with "$" it formats as
            // $1,234.50. Passing false keeps user overrides of the machine's regional settings out
            // of the format.
            NumberFormatInfo currfmt     = new CultureInfo("en-US", false).NumberFormat;

            // An exception while building the XML is shown in a message box and swallowed. In that
            // case the remembered case id at the end is not updated, so the next call for the same
            // case builds again. Failures inside TransformXML are caught there and never reach
            // this handler.
            try
            {
                // The connection stays open for the whole build and is used for loading notes. The
                // early return further down still disposes it through the using block.
                using (Connection cn = Manager.GetNewConnection())
                {
                    cn.Open(false);

                    // 0 means no option flags and is used when plan maximums apply. Without
                    // maximums the estimate runs with NoDeductOnly.
                    GuestimateOptions estOptions = 0;
                    if (!settingOptions.View_UseDentalPlanMaximums)
                    {
                        estOptions = GuestimateOptions.NoDeductOnly;
                    }

                    // Patient id reached through the case's progress record. It is compared with
                    // the id the estimator was last built for.
                    int currentPatId = caseRec.TreamentCases.Progress.Patient.PatientId;
                    // The estimator and visit snapshot are rebuilt when any of these holds: the
                    // patient, case or options differ from the last build; there is no estimator
                    // yet; a reset was requested; or the visit layout changed. This check runs
                    // before the same-case skip below, so even a call that ends up rendering
                    // nothing can refresh the estimator.
                    if ((_currentPatId != currentPatId || _currentCaseId != caseRec.CaseId || _currentEstOptions != estOptions || (insEstimator == null || _resetInsEstimator)) || viewOfClaimHaveChanged)
                    {
                        // The snapshot is taken here, so later calls to ViewsOfClaimHaveChanged
                        // compare against the visit layout the estimator was last fed with.
                        FillViewItems(caseRec);

                        // After this block, _currentEstOptions always equals estOptions, because
                        // any difference would have taken this branch. The help-text lookup for
                        // each row relies on that.
                        _currentPatId = currentPatId;
                        _currentCaseId = caseRec.CaseId;
                        _currentEstOptions = estOptions;

                        if ((insEstimator == null || _resetInsEstimator))
                        {
                            // A null estimator or a requested reset gets a new instance. Otherwise
                            // the existing estimator is refilled in place with the new patient,
                            // case and options.
                            insEstimator = new EstimateHelper(currentPatId, caseRec.CaseId, estOptions);
                        }
                        else
                        {
                            insEstimator.RepopulateEstimator(currentPatId, caseRec.CaseId, estOptions, false);
                        }

                        //reset the flag
                        _resetInsEstimator = false;
                    }

                    // Full Case Total
                    // This is the total of all procedures (amount) in the case (including other estimate)
                    decimal txPlanCaseTotal = 0.0M;

                    // Running total of the procedure fees in the case
                    decimal caseFeeTot = 0.0M;

                    // Sum of primary and secondary deductible amounts over procedures that are not
                    // completed. It is written only when plan maximums are used.
                    decimal estDedAppliedTot = 0.0M;

                    // Sum of the primary and secondary estimates over procedures that are not
                    // completed. It is written as the estimated insurance payment.
                    decimal estInsPaymentTot = 0.0M;

                    // Adds otherPatPortionTot once for every procedure listed in each visit. It
                    // becomes the case total when there is no primary insurance, and it is written
                    // as the guarantor portion.
                    decimal estGuarantorTot = 0.0M;

                    // Counted over AllProcedures, not the filtered list. A count of zero sends
                    // every visit pass down the placeholder branch.
                    int procCount = caseRec.AllProcedures.Length;
                    // If the same case is already shown and no refresh is forced, nothing is
                    // rebuilt. RefreshCaseDetail always forces, so only callers passing false
                    // reach this skip. The estimator work above has already run by this point.
                    if ( caseRec.CaseId == m_currentCaseDetailTxCaseId && !bForceRefresh )
                    {
                        // the Current TxCaseId is still displaying so no need to requery for it.
                        //
                        return;
                    }

                    // Pelnero 7.2, Procedure Notes added to TxCase Details.  Must call LoadNote and
                    // specify connection for each procedure in the case to retrieve note from the database.
                    if (settingOptions.View_ProcedureInformation_ProcedureNotes)
                    {
                        // Notes are loaded only when the notes column is on, and only after the
                        // skip check, so a skipped call runs no note queries. Every item is cast
                        // to ProcedureContainer, as it is throughout this method.
                        foreach (IProgressItemContainer proc in caseRec.AllProcedures)
                        {
                            ((ProcedureContainer)proc).LoadNote(cn);
                        }
                    }

                    // The XML is kept in memory. TransformXML rewinds and reads this stream, and
                    // closing the writer afterwards also closes the stream.
                    MemoryStream memStream = new MemoryStream(100);
                    XmlTextWriter xmlTextWriter = new XmlTextWriter(memStream, System.Text.Encoding.UTF8);
                    // WriteStartDocument(true) writes a declaration with standalone set to yes.
                    // Everything written below becomes a child or descendant of the case element
                    // opened next.
                    xmlTextWriter.WriteStartDocument(true);
                    xmlTextWriter.Formatting = Formatting.Indented;
                    xmlTextWriter.WriteComment("XML used to generate Case Detail - Panel B");
                    xmlTextWriter.WriteStartElement("case");
                    // Case-level status and priority are written first, ahead of the visit blocks,
                    // the column flags and the totals.
                    xmlTextWriter.WriteElementString("caseStatus", caseRec.MostRecentHistoryStatusString);
                    xmlTextWriter.WriteElementString("caseSeverity", caseRec.Priority.ToString());

                    // All the ProceduresToGroupBy if they match the current case
                    int visitHigh  = caseRec.GetHighVisitNumber;

                    // Stays true until a written row is not Completed. If it is still true at the
                    // end, the four case totals are written empty. A case with no written rows
                    // also keeps it true.
                    bool haveCompletedNonCompleted = true;

                    bool bFirstPass = true;
                    // Visits are written in the order 1 to visitHigh, then 0. With visitHigh 3:
                    // the first pass jumps ndx to 1, then 2 and 3 follow; at 3 ndx is set to -1,
                    // the increment makes it 0, and the break ends the loop after the visit-0
                    // pass. With visitHigh 0 there is a single pass, for visit 0.
                    for (int ndx=0;ndx<=visitHigh;ndx++)
                    {
                        // All procedures that do not have the visit number set will
                        // be grouped with  GetHighVisitNumber == 0
                        // the Visit Filter will still be able to filter by "Visit Not Set"
                        //
                        if (visitHigh == 0)
                        {
                            ndx = 0;
                        }
                        else if (bFirstPass)
                        {
                            // Jumps straight to visit 1 on the first pass. Visit 0 is reached
                            // later through the -1 reset.
                            ndx=1;
                            bFirstPass = false;
                        }

                        // Replaced by "<n> Unit(s)" after each written row, so after the row loop
                        // it holds the visit's running total. For example, rows of 2 and 3 units
                        // give "5 Unit(s)".
                        string     sumApptInfo = "sumApptInfo";

                        // Per-visit sums, reset on every pass. They feed the visit footer
                        // elements, while the case-wide totals are kept in the separate
                        // accumulators declared above the loop.
                        decimal sumFee         = 0.0M;
                        decimal sumOtherFee    = 0.0M;
                        decimal sumPatPortion  = 0.0M;
                        decimal otherPatPortionTot    = 0.0M;

                        // Fetched on every pass, but used only when the case has procedures.
                        IProgressItemContainer[] procsByVisit  = caseRec.ProceduresByVisit(ndx);

                        // Empty case: writes a visit labeled Visit Not Set that holds one
                        // procedure element with every cell empty, followed by the other-fee
                        // header. This happens on each pass of the loop.
                        if (procCount == 0)
                        {
                            xmlTextWriter.WriteStartElement("visit");
                            xmlTextWriter.WriteElementString("visitNumber", "Visit Not Set");

                            // None Procedure XML - all empty tags
                            xmlTextWriter.WriteStartElement("procedure");
                            xmlTextWriter.WriteElementString("dateEntered", "");
                            xmlTextWriter.WriteElementString("procDate", "");
                            xmlTextWriter.WriteElementString("code", "");
                            xmlTextWriter.WriteElementString("tooth", "");
                            xmlTextWriter.WriteElementString("surface", "");
                            xmlTextWriter.WriteElementString("description", "");
                            xmlTextWriter.WriteElementString("apptInfo", "");
                            xmlTextWriter.WriteElementString("fee", "");

                            xmlTextWriter.WriteElementString("otherFee", "");

                            xmlTextWriter.WriteElementString("patientPortion", "");

                            xmlTextWriter.WriteElementString("primIns", "");
                            xmlTextWriter.WriteElementString("secIns", "");
                            xmlTextWriter.WriteElementString("preEst", "");
                            xmlTextWriter.WriteEndElement();

                            // Header for the other-fee column: the name from settings when it is
                            // non-empty, otherwise the OtherFeeScheduleName property with its
                            // default. In this branch it is written regardless of the other-fee
                            // setting.
                            if (settingOptions.FeeScheduleName != null && settingOptions.FeeScheduleName.Length > 0)
                            {
                                xmlTextWriter.WriteElementString("otherFee", settingOptions.FeeScheduleName);
                            }
                            else
                            {
                                xmlTextWriter.WriteElementString("otherFee", this.OtherFeeScheduleName);
                            }

                            xmlTextWriter.WriteEndElement();
                        }
                        else
                        {
                            string curFee;
                            string curOtherFee;

                            int curVisitTotAptInfo = 0;

                            // A visit number with no procedures writes no visit element at all.
                            if (procsByVisit.Length == 0)
                            {
                                // No Procedures in this Visit, skip
                            }
                            else
                            {
                                xmlTextWriter.WriteStartElement("visit");

                                // The label comes from the first procedure's visit number. Both 0
                                // and 999 print as Visit Not Set; any other value prints as "Visit
                                // n".
                                if (((ProcedureContainer)procsByVisit[0]).TxCaseVistNumber == 0 || ((ProcedureContainer)procsByVisit[0]).TxCaseVistNumber == 999)
                                {
                                    xmlTextWriter.WriteElementString("visitNumber", "Visit Not Set");
                                }
                                else
                                {
                                    xmlTextWriter.WriteElementString("visitNumber", "Visit " + ((ProcedureContainer)procsByVisit[0]).TxCaseVistNumber.ToString());
                                }


                                // Eligible and Excluded procedures write no row. They still reach
                                // the guarantor-total step at the end of each iteration.
                                foreach (ProcedureContainer pc in procsByVisit)
                                {
                                    // This was originally excluding deleted procedures...since progress was changed to delete the raw.
                                    // for deleted procedures they should not exist since this code was changed.
                                    // All procedures need to be represented on the TxCase Details
                                    //
                                    if (pc.ChartStatus != EChartStatus.Eligible && pc.ChartStatus != EChartStatus.Excluded)
                                    {
                                        // Any written row that is not Completed means the case
                                        // totals section will be filled in.
                                        if (pc.ChartStatus != EChartStatus.Completed)
                                        {
                                            haveCompletedNonCompleted = false;
                                        }

                                        xmlTextWriter.WriteStartElement("procedure");
                                        // Both dates are written as short date strings in the
                                        // current culture, while money values use the fixed en-US
                                        // format created above.
                                        xmlTextWriter.WriteElementString("dateEntered", pc.CreateDate.Date.ToShortDateString());
                                        xmlTextWriter.WriteElementString("procDate", pc.Date.Date.Date.ToShortDateString());

                                        // Strip the time portion off of the AdaCode if it exists.
                                        string adaCode = pc.AdaCode;
                                        // Cuts the code at its first period, so "1234.2" becomes
                                        // "1234". A code without a period is written unchanged.
                                        int indexOfProc = adaCode.IndexOf(".");
                                        if (indexOfProc != -1)
                                        {
                                            adaCode = adaCode.Substring(0, indexOfProc);
                                        }

                                        xmlTextWriter.WriteElementString("code", adaCode);
                                        xmlTextWriter.WriteElementString("tooth", pc.ToothString);
                                        xmlTextWriter.WriteElementString("surface", pc.Surface);

                                        string description = string.Empty;
                                        // Both branches pass the same referral type and id. Only
                                        // the base text differs: the layman description or the
                                        // standard one.
                                        if (settingOptions.View_ProcedureInformation_UsePatientFriendlyDescriptions)
                                        {
                                            description = ReportUtilities.GetFullDescription(pc.ReferralType, pc.ReferralId, pc.GetProcedureCode().LaymanDescription);
                                        }
                                        else
                                        {
                                            description = ReportUtilities.GetFullDescription(pc.ReferralType, pc.ReferralId, pc.GetProcedureCode().Description);
                                        }

                                        xmlTextWriter.WriteElementString("description", description);

                                        // With the column on, one apptdate element is written for
                                        // each appointment that lists this procedure. A procedure
                                        // in no appointment gets no element, and one listed in two
                                        // appointments gets two. Completed procedures show their
                                        // own procedure date instead of an appointment date.
                                        if (settingOptions.View_ProcedureInformation_ApptDate)
                                        {
                                            bool hasFuturAptt = false;
                                            foreach (Appointment appt in caseRec.TreamentCases.Progress.Patient.Appointments.Appointments)
                                            {
                                                if (appt.ProcedureIds.Contains(pc.ProcedureId))
                                                {
                                                    if (pc.ChartStatus == EChartStatus.Completed)
                                                    {
                                                        xmlTextWriter.WriteElementString("apptdate", pc.Date.ToShortDateString());
                                                    }
                                                    else
                                                    {
                                                        // We just need to get any future appt.
                                                        //
                                                        DateTime nextFuturApptDate = DateTime.MaxValue;
                                                        // Starts from MaxValue so that the helper performs
                                                        // its search. If MaxValue comes back, no qualifying
                                                        // future appointment exists and an empty date is
                                                        // written.
                                                        GetNextFutureApptDate(ref nextFuturApptDate, caseRec, pc);

                                                        if (nextFuturApptDate != DateTime.MaxValue)
                                                        {
                                                            xmlTextWriter.WriteElementString("apptdate", nextFuturApptDate.ToShortDateString());
                                                        }
                                                        else
                                                        {
                                                            xmlTextWriter.WriteElementString("apptdate", "");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            xmlTextWriter.WriteElementString("apptdate", "");
                                        }

                                        // The note text was loaded earlier under this same
                                        // setting. With the setting off, an empty notes element is
                                        // still written.
                                        if ( settingOptions.View_ProcedureInformation_ProcedureNotes )
                                        {
                                            xmlTextWriter.WriteElementString("procNotes ", pc.Note);
                                        }
                                        else
                                        {
                                            xmlTextWriter.WriteElementString("procNotes ", "");
                                        }

                                        // Units come from the procedure code's MinLen. The row
                                        // shows its own value, while curVisitTotAptInfo keeps the
                                        // visit's running sum for sumApptInfo.
                                        curVisitTotAptInfo += pc.GetProcedureCode().MinLen;
                                        sumApptInfo = curVisitTotAptInfo.ToString() + " Unit(s)";
                                        xmlTextWriter.WriteElementString("apptInfo", pc.GetProcedureCode().MinLen.ToString() + " Unit(s)");

                                        // Set to Empty
                                        currfmt.CurrencySymbol = string.Empty;

                                        // Completed procedures show no fee and add nothing to the
                                        // visit or case fee sums. When the other-fee column is
                                        // shown, their other-fee cell is empty too.
                                        if (pc.ChartStatus == EChartStatus.Completed)
                                        {
                                            xmlTextWriter.WriteElementString("fee", "");
                                            sumFee += 0;
                                            caseFeeTot += 0;

                                            if ( settingOptions.View_ProcedureInformation_OtherFee )
                                            {
                                                xmlTextWriter.WriteElementString("otherFee", "");
                                                sumOtherFee    += 0;
                                            }
                                        }
                                        else
                                        {
                                            // Formatted without a currency symbol, since the
                                            // symbol was cleared just above; 150 becomes "150.00".
                                            // Only non-completed fees reach the visit and case fee
                                            // sums.
                                            curFee = pc.Amount.ToString("C", currfmt);
                                            decimal cfee = pc.Amount;
                                            
                                            sumFee              += cfee;
                                            caseFeeTot   += cfee;

                                            xmlTextWriter.WriteElementString("fee", curFee);

                                            // The other fee is looked up per row in the fee
                                            // schedule chosen in settings, with the id narrowed to
                                            // short. The first record's Amount is used. When no
                                            // record exists, "0.00" is written and the visit's
                                            // other-fee sum is unchanged.
                                            if (settingOptions.View_ProcedureInformation_OtherFee)
                                            {
                                                // pull other fee for this row
                                                // return the FeeSched param now that Amount is not, and the Procedures uses the
                                                // passed in feeSched for both 
                                                EntityCollection<FeeschedRecord> otherFeeColl=
                                                    FeeschedRecord.LoadByCodeIdAndSchedId(
                                                    pc.ProcedureCodeId, 
                                                    (short)settingOptions.FeeScheduleId);

                                                decimal lCurOtherFee = 0;
                                                if (otherFeeColl!=null && otherFeeColl.Count>0)
                                                {
                                                    // Only one should be found
                                                    //
                                                    lCurOtherFee = otherFeeColl[0].Amount;

                                                    curOtherFee = lCurOtherFee.ToString("C", currfmt);

                                                    xmlTextWriter.WriteElementString("otherFee", curOtherFee);

                                                    sumOtherFee += lCurOtherFee;
                                                }
                                                else
                                                {
                                                    // No procedure code in desired Fee Schedule (get from pc?)
                                                    //
                                                    curOtherFee = lCurOtherFee.ToString("C", currfmt);

                                                    xmlTextWriter.WriteElementString("otherFee", curOtherFee);
                                                }
                                            }
                                        }

                                        //
                                        // Add to Total Est Ins only
                                        //
                                        ProcedureEstData pd = insEstimator.GetProcedureEstData(pc.ProcedureId);

                                        // The estimate per position depends on the setting:
                                        // without plan maximums the WOutMax figures are used, with
                                        // maximums the regular ones.
                                        decimal insEstPrimary;
                                        decimal insEstSecondary;
                                        if (!settingOptions.View_UseDentalPlanMaximums)
                                        {
                                            insEstPrimary = pd.GetInsuranceEstimateWOutMax(EInsurancePosition.Primary);
                                            insEstSecondary = pd.GetInsuranceEstimateWOutMax(EInsurancePosition.Secondary);
                                        }
                                        else
                                        {
                                            insEstPrimary = pd.GetInsuranceEstimate(EInsurancePosition.Primary);
                                            insEstSecondary = pd.GetInsuranceEstimate(EInsurancePosition.Secondary);
                                        }

                                        // Completed rows add nothing to the insurance, deductible
                                        // or patient totals and write empty money cells.
                                        // otherPatPortionTot is reset to 0, so the guarantor step
                                        // adds nothing for them.
                                        if (pc.ChartStatus == EChartStatus.Completed)
                                        {
                                            estInsPaymentTot += 0.0M;
                                            estDedAppliedTot += 0.0M;

                                            estDedAppliedTot += 0.0M;
                                            otherPatPortionTot = 0.0M;
                                            xmlTextWriter.WriteElementString("patientPortion", "");

                                            sumPatPortion += 0;

                                            xmlTextWriter.WriteElementString("primIns", "");
                                            xmlTextWriter.WriteElementString("secIns", "");
                                        }
                                        else
                                        {
                                            // The estimates for both positions go into the
                                            // estimated insurance payment total.
                                            estInsPaymentTot += (insEstPrimary + insEstSecondary);

                                            // Est Ins Deductable includes both primary and Secondary.
                                            estDedAppliedTot += pd.GetDedAmount(EInsurancePosition.Primary);
                                            estDedAppliedTot += pd.GetDedAmount(EInsurancePosition.Secondary);

                                            // With primary insurance, the patient portion comes
                                            // from the estimate data, taking the with-maximum or
                                            // without-maximum figure to match the setting. Without
                                            // primary insurance, the fee minus both estimates is
                                            // used.
                                            if (insEstimator.HasPrimaryInsurance())
                                            {
                                                if (!settingOptions.View_UseDentalPlanMaximums)
                                                {
                                                    otherPatPortionTot = pd.PatPortionWout;
                                                }
                                                else
                                                {
                                                    otherPatPortionTot = pd.PatPortion;
                                                }
                                            }
                                            else
                                            {
                                                // No primary ins, 
                                                // Patient portion = AMOUNT - {(primary - Ins) - (secondary - Ins)}
                                                //
                                                otherPatPortionTot = pc.Amount - insEstPrimary - insEstSecondary;
                                            }

                                            // Negative portions are clamped. A fee of 200 with
                                            // estimates of 120 and 100 gives -20, which is written
                                            // as "0.00" and adds 0 to the sums.
                                            if (otherPatPortionTot < 0)
                                            {
                                                otherPatPortionTot = 0;
                                            }

                                            xmlTextWriter.WriteElementString("patientPortion", otherPatPortionTot.ToString("C", currfmt));

                                            sumPatPortion += otherPatPortionTot;
                                            // The primary and secondary cells show the same
                                            // estimates that went into the payment total.
                                            xmlTextWriter.WriteElementString("primIns", insEstPrimary.ToString("C", currfmt));
                                            xmlTextWriter.WriteElementString("secIns", insEstSecondary.ToString("C", currfmt));
                                        }

                                        // Pre-estimate code: a status letter (S for InProcess, A
                                        // for Accepted, R for Rejected, N otherwise) followed by 1
                                        // for primary or 2 for secondary. A position is included
                                        // when its status is non-zero or the estimator requires a
                                        // pre-estimate for the procedure code, and a space
                                        // separates the two parts. Primary in process with
                                        // secondary rejected gives "S1 R2"; only secondary
                                        // rejected gives "R2"; neither gives an empty string.
                                        string preEstStatus = string.Empty;

                                        // Determine if the treatment planner required PreEst for the given procedure code 
                                        // and not just the procedure in the case.. 
                                        bool preEstPrimReqByCode = insEstimator.PreEstRequired(
                                            true,
                                            pc.ProcedureCodeId);

                                        bool preEstSecReqByCode = insEstimator.PreEstRequired(
                                            false,
                                            pc.ProcedureCodeId);

                                        if ((int)pc.PreAuthStatus != 0 || preEstPrimReqByCode == true)
                                        {
                                            if (pc.PreAuthStatus == EPreAuthStatus.InProcess)
                                            {
                                                preEstStatus = "S";
                                            }
                                            else if (pc.PreAuthStatus == EPreAuthStatus.Accepted)
                                            {
                                                preEstStatus = "A";
                                            }
                                            else if (pc.PreAuthStatus == EPreAuthStatus.Rejected)
                                            {
                                                preEstStatus = "R";
                                            }
                                            else
                                            {
                                                preEstStatus = "N";
                                            }

                                            preEstStatus += "1";

                                            // The separating space is added only when the
                                            // secondary part will follow, using the same test as
                                            // the secondary block below.
                                            if ((int)pc.SecPreAuthStatus != 0 || preEstSecReqByCode == true)
                                            {
                                                preEstStatus += " ";
                                            }
                                        }

                                        if ((int)pc.SecPreAuthStatus != 0 || preEstSecReqByCode == true)
                                        {
                                            if (pc.SecPreAuthStatus == EPreAuthStatus.InProcess)
                                            {
                                                preEstStatus += "S";
                                            }
                                            else if (pc.SecPreAuthStatus == EPreAuthStatus.Accepted)
                                            {
                                                preEstStatus += "A";
                                            }
                                            else if (pc.SecPreAuthStatus == EPreAuthStatus.Rejected)
                                            {
                                                preEstStatus += "R";
                                            }
                                            else
                                            {
                                                preEstStatus += "N";
                                            }

                                            preEstStatus += "2";
                                        }

                                        
                                        xmlTextWriter.WriteElementString("preEst", preEstStatus);

                                        // Written as the text true or false for every row, next to
                                        // the empty money cells used for completed rows.
                                        if (pc.ChartStatus == EChartStatus.Completed)
                                        {
                                            xmlTextWriter.WriteElementString("completed", "true");
                                        }
                                        else
                                        {
                                            xmlTextWriter.WriteElementString("completed", "false");
                                        }

                                        // Generate an XML element for help text
                                        var helpText = helpTextGetter.GetHelpText(pd, _currentEstOptions);
                                        
                                        // Three help groups are written, each as a list of line
                                        // elements: primary and secondary come from GetHelpTexts
                                        // for each position, and patient comes from the Patient
                                        // lines. The braces are plain blocks, used only to show
                                        // the nesting.
                                        xmlTextWriter.WriteStartElement("helpTextPrimary");
                                        {
                                            foreach(var line in helpText.GetHelpTexts(EInsurancePosition.Primary))
                                            {
                                                xmlTextWriter.WriteElementString("line", line);
                                            }
                                        }
                                        xmlTextWriter.WriteEndElement();

                                        xmlTextWriter.WriteStartElement("helpTextSecondary");
                                        {
                                            foreach (var line in helpText.GetHelpTexts(EInsurancePosition.Secondary))
                                                xmlTextWriter.WriteElementString("line", line);
                                        }
                                        xmlTextWriter.WriteEndElement();

                                        xmlTextWriter.WriteStartElement("helpTextPatient");
                                        {
                                            foreach (string line in helpText.Patient)
                                                xmlTextWriter.WriteElementString("line", line);
                                        }
                                        xmlTextWriter.WriteEndElement();

                                        // Closes the procedure element; every cell written above
                                        // sits inside it.
                                        xmlTextWriter.WriteEndElement(); // - /procedure
                                    }//when procedure doesn't have ChartState of Eligible or Excluded

                                    // This line is outside the status filter, so it runs for every
                                    // procedure of the visit and adds whatever otherPatPortionTot
                                    // holds at that moment. That value starts each visit at 0 and
                                    // is set to 0 by completed rows.
                                    estGuarantorTot += otherPatPortionTot;
                                } //foreach procedure for given Visit

                                // Recomputed after every visit, so the value after the last pass
                                // is the one written. It is the running fee total when there is
                                // primary insurance, and the guarantor total when there is not.
                                if (insEstimator.HasPrimaryInsurance())
                                {
                                    txPlanCaseTotal = caseFeeTot;
                                }
                                else
                                {
                                    // When no primary insurance exists, populate Total Est Fee
                                    // with Total Actual Fee
                                    txPlanCaseTotal = estGuarantorTot;
                                }

                                // The visit sums below, and the case totals after the loop, are
                                // written with a dollar sign. The next visit's rows clear the
                                // symbol again.
                                currfmt.CurrencySymbol = "$";

                                // Visit footer, in this order: units, fee sum, optional other-fee
                                // header, other-fee sum, patient-portion sum, then the insurance
                                // sums.
                                xmlTextWriter.WriteElementString("sumApptInfo", sumApptInfo);
                                xmlTextWriter.WriteElementString("sumFee", sumFee.ToString("C", currfmt));

                                //
                                // Write an element to display other schedule fee
                                //
                                if (settingOptions.View_ProcedureInformation_OtherFee)
                                {
                                    if (settingOptions.FeeScheduleName != null && settingOptions.FeeScheduleName.Length > 0)
                                    {
                                        xmlTextWriter.WriteElementString("otherFee", settingOptions.FeeScheduleName);
                                    }
                                    else
                                    {
                                        xmlTextWriter.WriteElementString("otherFee", this.OtherFeeScheduleName);
                                    }
                                }

                                // Written even when the other-fee column is off. In that case
                                // nothing was added and it reads $0.00.
                                xmlTextWriter.WriteElementString("sumOtherFee", sumOtherFee.ToString("C", currfmt));

                                xmlTextWriter.WriteElementString("sumPatientPortion", sumPatPortion.ToString("C", currfmt));

                                //
                                // Pull these values from using Primary and Secondary Ins Est Categories
                                //
                                curFee = insEstimator.GetTotalPatSingleInsEst(true, currentPatId, ndx, true, true).ToString("C", currfmt);
                                // These insurance sums do not come from the row values above. The
                                // estimator supplies them for this patient and visit number, first
                                // for primary (true) and then for secondary (false).
                                xmlTextWriter.WriteElementString("sumPrimIns", curFee);

                                curFee = insEstimator.GetTotalPatSingleInsEst(false, currentPatId, ndx, true, true).ToString("C", currfmt);
                                xmlTextWriter.WriteElementString("sumSecIns", curFee);

                                // Closes the visit element opened for this visit number.
                                xmlTextWriter.WriteEndElement();
                            }
                        }

                        // Visit 0 is always the last pass, so reaching it ends the loop.
                        if ((ndx == 0))
                        {
                            break; // from for loop (step in visits)
                        }

                        // After the highest numbered visit, setting ndx to -1 lets the loop
                        // increment lead into the visit-0 pass.
                        if (ndx == visitHigh)
                        {
                            // Visit 0 (visit not set) is written after the last numbered visit
                            ndx = -1;
                        }
                    }

                    // Count of visible data columns, written as totalColsToShow. The notes flag is
                    // written but not counted. Example: with date entered, code, description and
                    // fee on and the rest off, the count is 4.
                    int totalColsToDisplay = 0;

                    // Each column flag is always written, as the text true or false, so every show
                    // element is present whatever the settings are.
                    if (settingOptions.View_ProcedureInformation_DateEntered)
                    {
                        xmlTextWriter.WriteElementString("showDateEnteredCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showDateEnteredCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_ProcedureDate)
                    {
                        xmlTextWriter.WriteElementString("showProcDateCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showProcDateCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_ProcedureCode)
                    {
                        xmlTextWriter.WriteElementString("showCodeCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showCodeCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_Tooth)
                    {
                        xmlTextWriter.WriteElementString("showToothCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showToothCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_Surface)
                    {
                        xmlTextWriter.WriteElementString("showSurfaceCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showSurfaceCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_Description)
                    {
                        xmlTextWriter.WriteElementString("showDescriptionCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showDescriptionCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_ApptDate)
                    {
                        xmlTextWriter.WriteElementString("showApptDateCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showApptDateCol", "false");
                    }

                    // The notes flag is written like the others but is left out of the column
                    // count.
                    if (settingOptions.View_ProcedureInformation_ProcedureNotes)
                    {
                        xmlTextWriter.WriteElementString("showProcNotes", "true");
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showProcNotes", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_ShowAppointmentInfo)
                    {
                        xmlTextWriter.WriteElementString("showApptInfoCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showApptInfoCol", "false");
                    }
                    
                    if (settingOptions.View_ProcedureInformation_Fee)
                    {
                        xmlTextWriter.WriteElementString("showFeeCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showFeeCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_OtherFee)
                    {
                        xmlTextWriter.WriteElementString("showOtherFeeCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showOtherFeeCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_PatientPortion)
                    {
                        xmlTextWriter.WriteElementString("showPatientPortionCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showPatientPortionCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_PrimaryDentalInsuranceEstimate)
                    {
                        xmlTextWriter.WriteElementString("showPrimInsCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showPrimInsCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_SecondaryDentalInsuranceEstimate)
                    {
                        xmlTextWriter.WriteElementString("showSecInsCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showSecInsCol", "false");
                    }

                    if (settingOptions.View_ProcedureInformation_PreEst)
                    {
                        xmlTextWriter.WriteElementString("showPreEstCol", "true");
                        totalColsToDisplay ++;
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showPreEstCol", "false");
                    }

                    // The case total and estimated total sections each follow their own setting
                    // and do not affect the column count.
                    if (settingOptions.View_ViewTreatmentPlanCaseTotals)
                    {
                        xmlTextWriter.WriteElementString("showCaseTotals", "true");
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showCaseTotals", "false");
                    }

                    if (settingOptions.View_ViewTreatmentPlanCaseEstimatedTotals)
                    {
                        xmlTextWriter.WriteElementString("showEstimatedTotals", "true");
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("showEstimatedTotals", "false");
                    }

                    // showHelpText is always true; only helpExpanded follows the setting.
                    xmlTextWriter.WriteElementString("showHelpText", "true");

                    if (settingOptions.View_ShowTreatmentPlanInsuranceHelpText)
                    {
                        xmlTextWriter.WriteElementString("helpExpanded", "true");
                    }
                    else
                    {
                        xmlTextWriter.WriteElementString("helpExpanded", "false");
                    }

                    // Written after every flag, so it reflects all the column settings checked
                    // above.
                    xmlTextWriter.WriteElementString("totalColsToShow", totalColsToDisplay.ToString());

                    //
                    // When every procedure/row is completed, we need to suppress displation of the
                    // placeholder that's shown for the Case Totals, Estimated Totals, and Estimators Help Text sections.
                    //
                    if (haveCompletedNonCompleted)
                    {
                        // The placeholders are suppressed here.

                        xmlTextWriter.WriteElementString("txPlanCaseTotal", "");
                        // All four total elements are still present, only empty, whenever no
                        // written row was outside Completed.
                        xmlTextWriter.WriteElementString("estDeductApplied", "");
                        xmlTextWriter.WriteElementString("estInsPayment", "");
                        xmlTextWriter.WriteElementString("estGuarPortion", "");
                    }
                    else
                    {
                        // Reaching this branch means at least one row was written, and every visit
                        // footer leaves the symbol at "$", so these totals carry it.
                        xmlTextWriter.WriteElementString("txPlanCaseTotal", txPlanCaseTotal.ToString("C", currfmt));

                        // The deductible total is shown only with plan maximums on; otherwise it
                        // is written as an empty element.
                        if (settingOptions.View_UseDentalPlanMaximums)
                        {
                            xmlTextWriter.WriteElementString("estDeductApplied", estDedAppliedTot.ToString("C", currfmt));
                        }
                        else
                        {
                            xmlTextWriter.WriteElementString("estDeductApplied", "");
                        }

                        xmlTextWriter.WriteElementString("estInsPayment", estInsPaymentTot.ToString("C", currfmt));
                        xmlTextWriter.WriteElementString("estGuarPortion", estGuarantorTot.ToString("C", currfmt));
                    }

                    xmlTextWriter.WriteEndElement();
                    // Flush pushes the buffered XML into memStream before the transform reads it.
                    xmlTextWriter.Flush();


                    //
                    // TranformXMLWithStyleSheet
                    //
                    if (sHTMLFilePath.Length == 0)
                    {
                        // An empty path renders to the browser, and any other path renders to that
                        // file. A null path fails at the Length check and ends in the message box.
                        this.TransformXML(memStream, ETransform.HtmlToBrowser);
                    }
                    else
                    {
                        this.TransformXML(memStream, ETransform.HtmlToFile);
                    }

                    // Closed only after the transform, because closing the writer also closes
                    // memStream.
                    xmlTextWriter.Close();

                    // Remember the case shown in the browser
                    if (sHTMLFilePath.Length == 0)
                    {
                        // Only browser renders are remembered. Writing to a file leaves the
                        // on-screen case id unchanged, so a later same-case browser call is not
                        // skipped because of a file export.
                        m_currentCaseDetailTxCaseId = caseRec.CaseId;
                    }
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        //
        // ViewsOfClaimHaveChanged
        // Determines if the view have changed, if Visit1 was added, or Procedure Deleted 
        // or no procedures exist for this case because it's new.
        //
        private bool ViewsOfClaimHaveChanged(TxCase caseRec)
        {
            // Compares the stored visit numbers with the current filtered procedures, first by
            // count and then position by position. Stored [1,1,2] against current [1,2,2] is a
            // change at index 1; the same numbers in the same order are not. Nothing is stored
            // here; FillViewItems does that.
            bool viewOfClaimHaveChanged = false;

            if (caseRec.FilteredProcedures.Length != _vistNumbers.Count)
            {
                viewOfClaimHaveChanged = true; 
            }

            for (int ctr = 0; ctr < caseRec.FilteredProcedures.Length && !viewOfClaimHaveChanged; ctr++)
            {
                if (ctr < _vistNumbers.Count && _vistNumbers[ctr] != ((ProcedureContainer)caseRec.FilteredProcedures[ctr]).TxCaseVistNumber)
                {
                    viewOfClaimHaveChanged = true;
                }
            }

            return viewOfClaimHaveChanged;
        }


        /// <summary>
        /// Store a Collection of the VistNumbers in the current FilteredProcedures di we can determine
        /// if the View has changed since the last time this method was called.
        /// </summary>
        /// <param name="caseRec"></param>
        private void FillViewItems(TxCase caseRec)
        {
            // Cleared and refilled so the list holds one entry per filtered procedure, in the same
            // order that ViewsOfClaimHaveChanged walks.
            _vistNumbers.Clear();

            foreach (IProgressItemContainer proc in caseRec.FilteredProcedures)
            {
                _vistNumbers.Add(((ProcedureContainer)proc).TxCaseVistNumber);
            }
        }

        /// <summary>
        /// Finds the earliest appointment later than now among those listing this procedure.
        /// Appointments count only when the procedure's chart status is ExistingCurr, ExistingOther
        /// or ExistingPrev. The result comes back through ref and stays MaxValue when nothing
        /// qualifies. Example: appointments tomorrow and next week that both list the procedure
        /// give tomorrow's date.
        /// </summary>
        private void GetNextFutureApptDate(ref DateTime nextFuturApptDate, TxCase caseRec, ProcedureContainer pc)
        {
            // A value other than MaxValue means the caller already has a date, so the search is
            // skipped.
            if (nextFuturApptDate != DateTime.MaxValue)
            {
                return;
            }

            foreach (Appointment appt in caseRec.TreamentCases.Progress.Patient.Appointments.Appointments)
            {
                if (appt.ProcedureIds.Contains(pc.ProcedureId))
                {
                    if ( pc.ChartStatus == EChartStatus.ExistingCurr ||
                        pc.ChartStatus == EChartStatus.ExistingOther ||
                        pc.ChartStatus == EChartStatus.ExistingPrev)
                    {
                        // The date must be strictly after DateTime.Now and earlier than the best
                        // found so far. An appointment earlier today does not count, and for equal
                        // dates the first one found is kept.
                        if (appt.Date > DateTime.Now && appt.Date < nextFuturApptDate)
                        {
                            nextFuturApptDate = appt.Date;
                        }
                    }
                }
            }
        }

        public void RefreshCaseDetail()
        {
            // The wait cursor is disposed when rendering ends, including on exceptions. With no
            // case set, the render returns at once and the cursor is only shown briefly.
            using( TxCaseHelper.CWaitCursor wait = new TxCaseHelper.CWaitCursor() ) 
            {
                this.CreateCaseDetailHTML( m_txCase, true, "" );
            }
        }

        //
        // TransformXMLWithStyleSheet
        // 
        private void TransformXML(MemoryStream memStream, ETransform transHTML)
        {
            // Errors here, including a failed stylesheet load or transform, show a message box and
            // stop before any HTML is written or navigated.
            try
            {
                // Rewinds the XML so that XPathDocument reads it from the start rather than from
                // where the writer stopped.
                memStream.Seek(0, SeekOrigin.Begin);

                XslTransform xslt = new XslTransform();

                string pelneroExePath = RegFuncs.GetPelneroExePath();
                // The stylesheet is read from the path returned by RegFuncs with txcdt.txp
                // appended, the same path prefix used for the browser output files.
                pelneroExePath += "txcdt.txp";

                if (File.Exists(pelneroExePath))
                {
                    xslt.Load(pelneroExePath);
                }
                else
                {
                    // A missing stylesheet is reported with a warning, and execution then
                    // continues to the transform.
                    MessageBox.Show("Case Details template not found", "Treatment Planner", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }

                
                XPathDocument xmlDoc = new XPathDocument(memStream);

                MemoryStream HTMLStream = new MemoryStream(100);
                XmlTextWriter xmlTextWriter = new XmlTextWriter(HTMLStream, System.Text.Encoding.UTF8);

                // No argument list and no resolver are passed, so the stylesheet receives no
                // parameters and resolves no external resources through this call.
                xslt.Transform(xmlDoc, null, xmlTextWriter, null);

                // Flushed before HTMLStream is handed on, so the loaders see the complete output.
                xmlTextWriter.Flush();

                if (transHTML == ETransform.HtmlToBrowser)
                {
                    // The choice made by CreateCaseDetailHTML decides the destination: a numbered
                    // file plus navigation, or the stored file path.
                    this.LoadHTMLToBrowser(HTMLStream);
                }
                else
                {
                    this.LoadHTMLToFile(HTMLStream);
                }

                // Closing the writer also closes HTMLStream, so this call must stay after the
                // loaders have copied it.
                xmlTextWriter.Close();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void ElementValue_Changed( object sender, EventArgs e )
        {
            // Any change to one of the 22 subscribed settings leads here and forces a full
            // re-render of the stored case.
            this.RefreshCaseDetail();
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the same 22 subscriptions the constructor added. Removing with a new
            // delegate works because delegates for the same method and target compare equal. The
            // DesignMode check matches the constructor, which attached no handlers in that case.
            if (disposing && !DesignMode)
            {
                TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ShowTreatmentPlanInsuranceHelpText_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_DateEntered_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureDate_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureCode_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Tooth_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Surface_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Description_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ApptDate_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureNotes_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Fee_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_OtherFee_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PatientPortion_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PrimaryDentalInsuranceEstimate_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_SecondaryDentalInsuranceEstimate_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PreEst_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.FeeScheduleId_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.FeeScheduleName_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
            }
            // The base WebBrowser disposal runs in every case, whether or not handlers were
            // removed.
            base.Dispose(disposing);
        }
    }
}
