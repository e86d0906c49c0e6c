/*
 * Renders a treatment case as HTML inside an embedded web browser. Case data, insurance estimates
 * and the Panel B view settings are written to an in-memory XML document. That XML is turned into
 * HTML by an XSLT template kept beside the executable, and the HTML is either shown through a
 * rotating temporary file or saved to a path the caller gives. SetTxCase and RefreshCaseDetail
 * drive the browser path, while CreateCaseDetailHTML can also be called directly with a file path
 * to export. The control subscribes to the shared settings elements and redraws on any change, and
 * Dispose drops those subscriptions.
 */
#pragma warning disable 1591
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;						// for using .NET's Process utility
using Rallato.Shared.Nondb;
using Rallato.POAssist.Progress.Items;
using Rallato.Persist;
using AxSHDocVw;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Rallato.Controls.Tx
{
    /// <summary>
    /// PanelBControl is the case detail panel of the treatment planner.
    /// It extends the AxWebBrowser control so that ActiveX doesn't need to be checked
    /// when importing the treatment planner dll file.
    /// When setting the txcase this control will recreate the HTML.
    /// </summary>
    public class PanelBControl : AxWebBrowser
    {
        #region Private Members
        /// <summary>
        /// Backing field for OtherFeeScheduleName. Reading the property while this is null or empty
        /// replaces it with a default.
        /// </summary>
        private string m_OtherFeeScheduleName;
        /// <summary>
        /// Output path for file-export mode. CreateCaseDetailHTML sets it on every call and
        /// LoadHTMLToFile reads it; an empty string means the HTML goes to the browser instead.
        /// </summary>
        private string m_HtmlToFilePathName = "";
        /// <summary>
        /// Suffix counter for the temporary file names. It belongs to this control instance and is
        /// advanced by LoadHTMLToBrowser before each use, cycling from 1 up to
        /// TxCaseHelper.MAXALLOWED_FILES.
        /// </summary>
        private int m_htmlFileNum = 0;		//per machine
        #endregion

        /// <summary>
        /// Case id last rendered into the browser. CreateCaseDetailHTML compares the incoming case
        /// with it to skip non-forced redraws, and only browser renders update it.
        /// </summary>
        private int m_currentCaseDetailTxCaseId = 0;
        /// <summary>
        /// Case given to SetTxCase and rendered again by RefreshCaseDetail whenever a watched
        /// setting changes. It may be null, and then refreshes do nothing.
        /// </summary>
        private Rallato.POAssist.Progress.TxCases.TxCase m_txCase = null;

        /// <summary>
        /// Constructor for the PanelBControl class
        /// </summary>
        public PanelBControl()
            : base()
        {
            //If any of these options for Panel B in Tx Options change, refresh the case detail.
            TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            // All twenty ValueChanged events get the same handler, so a change to any Panel B view
            // option or to the chosen fee schedule rebuilds the whole HTML. The settings object is
            // reached through a static member of TxCaseHelper, so it outlives this control.
            // Dispose removes the same list, and the two lists must be kept in step.
            TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_DateEntered_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureDate_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureCode_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Tooth_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Surface_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Description_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureNotes_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Fee_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_OtherFee_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PatientPortion_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PrimaryDentalInsuranceEstimate_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_SecondaryDentalInsuranceEstimate_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PreEst_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            // The fee schedule id chooses which schedule the other-fee column reads, and the name
            // becomes that column's heading, so both trigger a redraw.
            TxCaseHelper.PaneBSettingOptions.FeeScheduleId_Element.ValueChanged += new EventHandler(ElementValue_Changed);
            TxCaseHelper.PaneBSettingOptions.FeeScheduleName_Element.ValueChanged += new EventHandler(ElementValue_Changed);
        }

        #region SetTxCase
        /// <summary>
        /// SetTxCase puts the provided TxCase into an internal field and calls the method RefreshCaseDetail.
        /// </summary>
        public void SetTxCase(Rallato.POAssist.Progress.TxCases.TxCase setMe) 
        {
            // The case is stored first because RefreshCaseDetail reads the field rather than
            // taking a parameter. Passing null leaves the browser showing whatever it showed
            // before.
            m_txCase = setMe; 
            // The refresh is always forced, so setting the same case again still rebuilds the
            // HTML.
            RefreshCaseDetail();
        }
        #endregion

        #region OtherFeeScheduleName
        /// <summary>
        /// Heading for the other-fee column, used only when the Panel B settings have no fee
        /// schedule name. Reading it while unset or empty stores and returns "FEE 0", so an empty
        /// value never survives a read.
        /// </summary>
        public string OtherFeeScheduleName
        {
            get
            {
                if (string.IsNullOrEmpty(m_OtherFeeScheduleName))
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
        #endregion
       
        #region LoadHTMLToBrowser
        /// <summary>
        /// Writes the finished HTML to a temporary file next to the executable and points the
        /// browser at that file, so the page is loaded from disk rather than from memory.
        /// </summary>
        private void LoadHTMLToBrowser(MemoryStream HtmlStream)
        {
            // The writer leaves the stream positioned at its end, so without this rewind the read
            // below would copy nothing.
            HtmlStream.Seek(0, SeekOrigin.Begin);

            string filePathName = RegFuncs.GetPelneroExePath();
            //create individual file names so that one treatment plan's
            //detail HTML will not overwrite another treatment plan's detail HTML.
            Process proc = Process.GetCurrentProcess();		// Get the pid of the process that is calling this library...
            // The process id goes into the file name so that two running copies of the application
            // do not write to the same file.
            string pid = proc.Id.ToString();

            //increment the counter and keep it below 20
            m_htmlFileNum++;
            // The counter is raised before it is used, so names start at suffix 1. With
            // MAXALLOWED_FILES of 3, successive calls give suffixes 1, 2 and 3, and the reset then
            // makes the next call use 1 again. The name is appended directly to the returned path,
            // and no separator is added here.
            filePathName += pid + "_txcd" + m_htmlFileNum + ".txp";
            if (m_htmlFileNum >= TxCaseHelper.MAXALLOWED_FILES)
            {
                m_htmlFileNum = 0;
            }

            // FileMode.Create truncates an existing file of the same name, which is how the
            // rotating names get reused.
            FileStream _FsHtml = new FileStream(filePathName, FileMode.Create);
            // The whole stream is copied through one buffer sized from its length. The int casts
            // limit this to streams under 2 GB.
            Byte[] _byte = new Byte[HtmlStream.Length];
            HtmlStream.Read(_byte, 0, (int)HtmlStream.Length);
            _FsHtml.Write(_byte, 0, (int)HtmlStream.Length);
            _FsHtml.Flush();
            _FsHtml.Close();
            
            // Navigation happens only after the file is closed, so the browser reads the complete
            // content.
            this.Navigate(filePathName);
        }
        #endregion

        #region LoadHTMLToFile
        /// <summary>
        /// Writes the HTML to the path that was passed to CreateCaseDetailHTML, replacing any
        /// existing file, and leaves the browser untouched.
        /// </summary>
        private void LoadHTMLToFile(MemoryStream HtmlStream)
        {
            // Rewinds for the same reason as in LoadHTMLToBrowser: the stream arrives positioned
            // at its end.
            HtmlStream.Seek(0, SeekOrigin.Begin);

            string pathName = m_HtmlToFilePathName;

            FileStream _FsHtml = new FileStream(pathName, FileMode.Create);
            Byte[] _byte = new Byte[HtmlStream.Length];
            HtmlStream.Read(_byte, 0, (int)HtmlStream.Length);
            _FsHtml.Write(_byte, 0, (int)HtmlStream.Length);
            _FsHtml.Flush();
            _FsHtml.Close();
        }
        #endregion

        #region CreateCaseDetailHTML
        /// <summary>
        /// Builds the case XML from the case's procedures, the insurance estimator and the Panel B
        /// settings, then hands it to TransformXML. An empty sHTMLFilePath sends the result to the
        /// browser, and any other value saves it to that path. With bForceRefresh false, nothing is
        /// rendered if the same case is already in the browser. Exceptions are shown in a message
        /// box rather than passed on, so the caller cannot tell that rendering failed.
        /// </summary>
        public void CreateCaseDetailHTML(Rallato.POAssist.Progress.TxCases.TxCase caseRec, bool bForceRefresh, string sHTMLFilePath)
        {
            // A null case, or a planner that is closing, produces no output and leaves the
            // remembered case id unchanged.
            if (caseRec == null ||
                TxCaseHelper.IsTxPlannerClosing)
            {
                return;
            }

            // The path is stored before the redraw check so that LoadHTMLToFile, reached later
            // through TransformXML, writes to this call's path.
            m_HtmlToFilePathName = sHTMLFilePath;

            //Create the XML that will be used to generate the HTMl...
            PaneBSettingOptions previewItems = TxCaseHelper.PaneBSettingOptions;
            // Settings are read from the customization file once, on first use, before any of
            // their values are consulted.
            if (!previewItems.FileLoadHasOccurred)
            {
                previewItems.LoadFromCustFile();
            }

            // The estimator works on groups of procedures for this case and honors the dental plan
            // maximum option. Its id list is cleared and refilled for each visit further down.
            Rallato.Guestimate.ProcGroupEstimator pGroupEstimator =
                caseRec.TreamentCases.Progress.Patient.Estimator.ProcedureGroupEstimator(caseRec.CaseId, previewItems.View_UseDentalPlanMaximums);

            // A fixed en-US culture keeps amounts formatted the same whatever the user's regional
            // settings are, and useUserOverride false ignores local overrides. Its NumberFormat is
            // writable, and its currency symbol is switched between blank and "$" further down.
            System.Globalization.CultureInfo info = new System.Globalization.CultureInfo("en-US", false);
            System.Globalization.NumberFormatInfo myNumberFormat = info.NumberFormat;

            try
            {
                // Case-wide totals, accumulated across every visit and written once after the
                // visit loop.
                Decimal sumTxPlanCaseTotal = new Decimal(0);
                Decimal sumEstDeductApplied = new Decimal(0);
                Decimal sumEstInsPayment = new Decimal(0);
                Decimal sumEstGuarPortion = new Decimal(0);

                int totalProcCount = caseRec.AllProcedures.Length;
                // Returning here leaves the browser as it is. RefreshCaseDetail always forces, so
                // only direct callers that pass false take this path.
                if (caseRec.CaseId == m_currentCaseDetailTxCaseId && !bForceRefresh)
                {
                    return;
                }

                // The XML is built in memory. The stream must stay open until the transform is
                // done, because closing the writer also closes this stream.
                MemoryStream _msTx = new MemoryStream(100);
                XmlTextWriter _twTx = new XmlTextWriter(_msTx, System.Text.Encoding.UTF8);
                _twTx.WriteStartDocument(true);
                _twTx.Formatting = Formatting.Indented;
                _twTx.WriteComment("XML used to generate Case Detail - Panel B");
                _twTx.WriteStartElement("case");
                _twTx.WriteElementString("caseStatus", caseRec.MostRecentHistoryStatusString);
                _twTx.WriteElementString("caseSeverity", caseRec.Priority.ToString());

                //if a patient doesn't have any procedures then use the integer 0 as the visit number
                //if a patient is missing visit information then a procedure could have the value 999
                //this case will be treated the same as if the visit value was 0

                int highestVisitNumber = caseRec.GetHighVisitNumber;
                // Visits are written in the order 1 up to the highest number, then visit 0
                // (procedures with no visit) last. bFirstpass makes the first iteration jump from
                // 0 to 1.
                bool bFirstpass = true;
                Decimal sumTxPlanFees = new Decimal(0);
                Decimal sumEstDeductible = new Decimal(0);
                // With a highest visit of 3, the first pass sets the counter to 1 and visits 1, 2
                // and 3 follow. At 3 the counter is set to -1, the loop increment makes it 0,
                // visit 0 is written, and the break ends the loop. With a highest visit of 0, only
                // visit 0 is written, once.
                for (int visitNumberCounter = 0; visitNumberCounter <= highestVisitNumber; visitNumberCounter++)
                {
                    //if there are no visit numbers set then always use visit # 0 so that visit information will still be displayed
                    if (highestVisitNumber == 0)
                    {
                        visitNumberCounter = 0;
                    }
                    //if the first time through the procedures then use the value 1 if visit 0 doesn't exist
                    else if (bFirstpass)
                    {
                        visitNumberCounter = 1;
                        bFirstpass = false;
                    }
                                        
                    //for the first visit(or visit 1) display the appointment information as the total of all the appointments
                    Decimal sumProcFee = new Decimal(0);
                    // Per-visit totals are reset here. sumTxPlanFees and sumEstDeductible,
                    // declared above, carry across visits.
                    Decimal sumEstOtherFee = new Decimal(0);
                    Decimal sumPatientPortion = new Decimal(0);
                    // This literal text stays as the appointment total if every procedure in the
                    // visit is skipped.
                    string sumApptInfo = "sumApptInfo"; //used in the XML output
                    IProgressItemContainer[] procs = caseRec.ProceduresByVisit(visitNumberCounter);

                    //if a patient doesn't have any procedures then
                    //a blank procedure area will be displayed
                    if (totalProcCount == 0)
                    {
                        // When the whole case has no procedures, a placeholder visit with one
                        // empty procedure row is written on each loop pass so the template still
                        // draws the table. With a highest visit of 0, that is a single visit.
                        _twTx.WriteStartElement("visit");
                        _twTx.WriteElementString("visitNumber", "Visit Not Set");
        
                        _twTx.WriteStartElement("procedure");
                        _twTx.WriteElementString("dateEntered", "");
                        _twTx.WriteElementString("procDate", "");
                        _twTx.WriteElementString("code", "");
                        _twTx.WriteElementString("tooth", "");
                        _twTx.WriteElementString("surface", "");
                        _twTx.WriteElementString("description", "");
                        _twTx.WriteElementString("apptInfo", "");
                        _twTx.WriteElementString("fee", "");
                        _twTx.WriteElementString("otherFee", "");
                        _twTx.WriteElementString("patientPortion", "");
                        _twTx.WriteElementString("primIns", "");
                        _twTx.WriteElementString("secIns", "");
                        _twTx.WriteElementString("preEst", "");
                        _twTx.WriteEndElement();
                        
                        // The heading uses the fee schedule name from the settings when present,
                        // otherwise OtherFeeScheduleName with its "FEE 0" default. In this branch
                        // it is written whether or not the other-fee column is enabled.
                        if (previewItems.FeeScheduleName != null && previewItems.FeeScheduleName.Length > 0) {
                            _twTx.WriteElementString("otherFee", previewItems.FeeScheduleName);
                        } else {
                            _twTx.WriteElementString("otherFee", OtherFeeScheduleName);
                        }

                        _twTx.WriteEndElement();
                    }
                    else if (procs.Length > 0)
                    {
                        _twTx.WriteStartElement("visit");
                        // The visit label comes from the first procedure in the list, even if that
                        // procedure is skipped below. A number of 0 or 999 reads "Visit Not Set",
                        // and any other number reads, for example, "Visit 2".
                        if ((((ProcedureContainer)procs[0]).TxCaseVistNumber == 0) ||
                            (((ProcedureContainer)procs[0]).TxCaseVistNumber == 999))
                        {
                            _twTx.WriteElementString("visitNumber", "Visit Not Set");
                        }
                        else
                        {
                            _twTx.WriteElementString("visitNumber", "Visit " + ((ProcedureContainer)procs[0]).TxCaseVistNumber);
                        }
      
                        // Running count of appointment units for this visit.
                        int appointmentTimeSum = 0;
                        // The estimator's procedure list is cleared per visit, and each procedure
                        // that gets a row is added before its estimates are read. When the visit
                        // totals are read after the loop, the list therefore holds only this
                        // visit's written procedures.
                        pGroupEstimator.ClearArray();


                        foreach (ProcedureContainer proc in procs)
                        {
                            // Procedures referred out or rejected from the case are left out
                            // entirely: they get no row, no estimator entry and no share of any
                            // total.
                            if (proc.ReferralType == Rallato.Common.Referral.EProviderReferralType.ReferredTo ||
                                proc.ChartStatus == Rallato.PORep.EChartStatus.RejectedTxCaseStatus)
                            {
                                continue;
                            }

                            pGroupEstimator.AddProcId(proc.ProcedureId);                        
                            _twTx.WriteStartElement("procedure");
                            _twTx.WriteElementString("dateEntered", proc.CreateDate.Date.ToShortDateString());
                            _twTx.WriteElementString("procDate", proc.Date.Date.ToShortDateString());
                            string procCode = proc.AdaCode;
                            // Only the part before the first dot is shown, so "D2140.01" becomes
                            // "D2140". The pre-estimate checks below still use the full code.
                            int adaExtension = procCode.IndexOf(".");
                            if (adaExtension != -1)
                            {
                                procCode = procCode.Substring(0, adaExtension);
                            }

                            _twTx.WriteElementString("code", procCode);
                            _twTx.WriteElementString("tooth", proc.ToothString);
                            _twTx.WriteElementString("surface", proc.Surface);
                        
                            string nextDesc = "";
                            //if patient friendly descriptions is checked then 
                            // will display the patient friendly descriptions
                            // instead of procedure descriptions
                            if (previewItems.View_ProcedureInformation_UsePatientFriendlyDescriptions)
                            {
                                // The layman description is used here. When the procedure has a
                                // referral id, " (R>) " is appended for ToReferral and " (<R) "
                                // for FromReferral; other referral types get no marker. The else
                                // branch adds the same markers to the standard description.
                                nextDesc = proc.GetProcedureCode().LaymanDescription;
                                if (proc.ReferralId > 0)
                                {
                                    if (proc.ReferralType == Rallato.Common.Referral.EProviderReferralType.ToReferral) {
                                        nextDesc = nextDesc + " (R>) ";
                                    }
                                    if (proc.ReferralType == Rallato.Common.Referral.EProviderReferralType.FromReferral) {
                                        nextDesc = nextDesc + " (<R) ";
                                    }
                                }

                                _twTx.WriteElementString("description", nextDesc);
                            }
                            else
                            {
                                nextDesc = proc.Description;
                                if (proc.ReferralId > 0)
                                {
                                    if (proc.ReferralType == Rallato.Common.Referral.EProviderReferralType.ToReferral) {
                                        nextDesc = nextDesc + " (R>) ";
                                    }
                                    if (proc.ReferralType == Rallato.Common.Referral.EProviderReferralType.FromReferral) {
                                        nextDesc = nextDesc + " (<R) ";
                                    }
                                }

                                _twTx.WriteElementString("description", nextDesc);
                            }

                            // Notes are always written. Whether they appear is decided by the
                            // showProcNotes flag written after the loop.
                            _twTx.WriteElementString("procNotes ", proc.Note);

                            // For example, procedures of 2 and 3 units give row values "2 Unit(s)"
                            // and "3 Unit(s)" and a visit total of "5 Unit(s)".
                            appointmentTimeSum += proc.GetProcedureCode().MinLen;
                            sumApptInfo = appointmentTimeSum.ToString() + " Unit(s)";
                            _twTx.WriteElementString("apptInfo", proc.GetProcedureCode().MinLen.ToString() + " Unit(s)");

                            // Rows are formatted without a currency symbol, so 1234.5 prints as
                            // "1,234.50". The visit totals switch the symbol back to "$", so it
                            // has to be cleared again for each visit's rows.
                            myNumberFormat.CurrencySymbol = "";
                            _twTx.WriteElementString("fee", proc.Amount.ToString("C", myNumberFormat));

                            Decimal nextPrimaryInsuranceEstimate = new Decimal(0);
                            Decimal nextSecInsuranceEstimate = new Decimal(0);
                            Decimal nextPatientPortionEstimate = new Decimal(0);
                            
                            // sumProcFee is this visit's fee total. sumTxPlanFees runs across all
                            // visits and becomes the case total when primary insurance exists.
                            sumProcFee += proc.Amount;
                            sumTxPlanFees += proc.Amount;

                            // Estimates are looked up by procedure id after that id has been added
                            // to the group estimator above.
                            nextPrimaryInsuranceEstimate = pGroupEstimator.GetInsEstimator.GetPrimaryInsEstimate(proc.ProcedureId);
                            nextSecInsuranceEstimate = pGroupEstimator.GetInsEstimator.GetSecondaryInsEstimate(proc.ProcedureId);

                            // The case-wide insurance payment adds the primary and secondary
                            // estimates of every written procedure. The deductible total likewise
                            // adds both plans' deductibles.
                            sumEstInsPayment += nextPrimaryInsuranceEstimate + nextSecInsuranceEstimate;
                            sumEstDeductible += pGroupEstimator.GetInsEstimator.GetPrimaryDeductible(proc.ProcedureId);
                            sumEstDeductible += pGroupEstimator.GetInsEstimator.GetSecondaryDeductible(proc.ProcedureId);

                            // The otherFee element is emitted only when this column is enabled, so
                            // the set of elements in a row depends on this setting.
                            if (previewItems.View_ProcedureInformation_OtherFee)
                            {
                                // Looks up this procedure code in the selected schedule, with the
                                // schedule id narrowed to short. Only the first record returned is
                                // used.
                                EntityCollection feeRecords =
                                    Rallato.PORep.Finance.FeeschedRecord.LoadByCodeIdAndSchedId(proc.ProcedureCodeId,
                                                                                        (short)previewItems.FeeScheduleId);
                                Decimal otherFee = new Decimal(0);
                                if (feeRecords != null && feeRecords.Count > 0)
                                {
                                    Rallato.PORep.Finance.FeeschedRecord nextFeeRec = (Rallato.PORep.Finance.FeeschedRecord)feeRecords[0];
                                    otherFee = nextFeeRec.Amt;
                                    _twTx.WriteElementString("otherFee", otherFee.ToString("C", myNumberFormat));
                                    sumEstOtherFee += otherFee;
                                }
                                else
                                {
                                    // With no matching record, the row shows 0.00 and nothing is
                                    // added to the visit's other-fee sum.
                                    _twTx.WriteElementString("otherFee", otherFee.ToString("C", myNumberFormat));
                                }
                            }

                            // The patient portion is the fee minus both insurance estimates: a fee
                            // of 200 with 120 primary and 30 secondary gives 50. It is added to
                            // both the visit sum and the case guarantor total.
                            nextPatientPortionEstimate = proc.Amount - nextPrimaryInsuranceEstimate - nextSecInsuranceEstimate;
                            _twTx.WriteElementString("patientPortion", nextPatientPortionEstimate.ToString("C", myNumberFormat));
                            sumPatientPortion += nextPatientPortionEstimate;
                            sumEstGuarPortion += nextPatientPortionEstimate;
                            
                            _twTx.WriteElementString("primIns", nextPrimaryInsuranceEstimate.ToString("C", myNumberFormat));
                            _twTx.WriteElementString("secIns", nextSecInsuranceEstimate.ToString("C", myNumberFormat));
                            
                            // The pre-estimate cell has a part for each plan: a status letter (S
                            // sent, A accepted, R rejected, N otherwise) followed by the plan
                            // number.
                            string preEstString = "";
                            bool priDentHasPreEst = false;
                            // A null estimator means that plan level gives no pre-estimate
                            // requirement, so only an explicit status can then produce that plan's
                            // part.
                            if (caseRec.TreamentCases.Progress.Patient.Estimator.InsuranceEstimator.PrimaryInsEstimator != null)
                            {
                                priDentHasPreEst = caseRec.TreamentCases.Progress.Patient.Estimator.InsuranceEstimator.PrimaryInsEstimator.PreEstRequired(proc.AdaCode);
                            }
                            bool secDentHasPreEst = false;
                            if (caseRec.TreamentCases.Progress.Patient.Estimator.InsuranceEstimator.SecondaryInsEstimator != null)
                            {
                                secDentHasPreEst = caseRec.TreamentCases.Progress.Patient.Estimator.InsuranceEstimator.SecondaryInsEstimator.PreEstRequired(proc.AdaCode);
                            }

                            // The primary part appears when its status is set or the primary plan
                            // requires a pre-estimate for the code. An Unset status that is
                            // required falls into the default and prints "N". A space is added
                            // only when a secondary part will follow.
                            if (proc.PreAuthStatus != Rallato.PORep.EPreAuthStatus.Unset || priDentHasPreEst)
                            {                            
                                switch (proc.PreAuthStatus)
                                {
                                    case Rallato.PORep.EPreAuthStatus.Sent:
                                        preEstString = "S";
                                        break;
                                    case Rallato.PORep.EPreAuthStatus.Accepted:
                                        preEstString = "A";
                                        break;
                                    case Rallato.PORep.EPreAuthStatus.Rejected:
                                        preEstString = "R";
                                        break;
                                    default:
                                        preEstString = "N";
                                        break;
                                }
                                
                                preEstString = preEstString + "1";
                                if (proc.SecPreAuthStatus != Rallato.PORep.EPreAuthStatus.Unset || secDentHasPreEst)
                                {
                                    preEstString = preEstString + " ";
                                }
                            }
                            // Primary Sent with no secondary part gives "S1". Primary Accepted
                            // with secondary required but unset gives "A1 N2". No primary part and
                            // secondary Rejected gives "R2". Neither part gives an empty cell.
                            if (proc.SecPreAuthStatus != Rallato.PORep.EPreAuthStatus.Unset || secDentHasPreEst)
                            {
                                switch (proc.SecPreAuthStatus)
                                {
                                    case  Rallato.PORep.EPreAuthStatus.Sent:
                                        preEstString = preEstString + "S";
                                        break;
                                    case Rallato.PORep.EPreAuthStatus.Accepted:
                                        preEstString = preEstString + "A";
                                        break;
                                    case Rallato.PORep.EPreAuthStatus.Rejected:
                                        preEstString = preEstString + "R";
                                        break;
                                    default:
                                        preEstString = preEstString + "N";
                                        break;
                                }
                                preEstString = preEstString + "2";
                            }
                            _twTx.WriteElementString("preEst", preEstString);
                            // Only the Completed chart status gives "true".
                            if (proc.ChartStatus == Rallato.PORep.EChartStatus.Completed)
                            {
                                _twTx.WriteElementString("completed", "true");
                            }
                            else
                            {
                                _twTx.WriteElementString("completed", "false");
                            }
                            _twTx.WriteEndElement();
                        } //end of creating procedure elements

                        // This is reassigned after every visit that has procedures, from running
                        // totals, so the value left after the loop covers all visits processed. It
                        // is the sum of fees when primary insurance exists, otherwise the sum of
                        // patient portions. If no visit had procedures, it stays 0.
                        if (pGroupEstimator.GetInsEstimator.HasPrimaryInsurance())
                        {
                            sumTxPlanCaseTotal = sumTxPlanFees; 
                        }
                        else
                        {
                            sumTxPlanCaseTotal = sumEstGuarPortion;
                        }
                        sumEstDeductApplied = sumEstDeductible;

                        //write visit totals
                        myNumberFormat.CurrencySymbol = "$";
                        // Visit totals use "$" again, as in "$1,234.50".
                        _twTx.WriteElementString("sumApptInfo", sumApptInfo);
                        _twTx.WriteElementString("sumFee", sumProcFee.ToString("C", myNumberFormat));

                        // The column heading is written only when the other-fee column is on,
                        // unlike in the placeholder branch above.
                        if (previewItems.View_ProcedureInformation_OtherFee)
                        {
                            if (previewItems.FeeScheduleName != null && previewItems.FeeScheduleName.Length > 0) {
                                _twTx.WriteElementString("otherFee", previewItems.FeeScheduleName);
                            } else {
                                _twTx.WriteElementString("otherFee", OtherFeeScheduleName);
                            }
                        }

                        _twTx.WriteElementString("sumOtherFee", sumEstOtherFee.ToString("C", myNumberFormat));
                        _twTx.WriteElementString("sumPatientPortion", sumPatientPortion.ToString("C", myNumberFormat));
                        // Insurance totals are taken from the estimator after this visit's ids
                        // were added, rather than summed from the row values here.
                        _twTx.WriteElementString("sumPrimIns", pGroupEstimator.TotalPrimInsAmount().ToString("C", myNumberFormat));
                        _twTx.WriteElementString("sumSecIns", pGroupEstimator.TotalSecInsAmount().ToString("C", myNumberFormat));
                        _twTx.WriteEndElement();
                    } //end of if procs.length > 0

                    //after the highest visit, finish with the procedures that have no visit set
                    if (visitNumberCounter == 0)
                    {
                        // Visit 0 is always the final pass, whether it was the only visit or came
                        // after the highest visit.
                        break; 
                    }
                    if (visitNumberCounter == highestVisitNumber)
                    {
                        // Set to -1 so that the loop increment brings the counter to 0 for the
                        // procedures with no visit.
                        visitNumberCounter = -1;
                    }
                } //end for visit numbers

                // Counts the enabled columns for the template. Procedure notes and the two
                // case-total flags are not counted, so the maximum is 13; with only date entered,
                // code and fee turned on, the count is 3.
                int totalColsToShow = 0;
                if (previewItems.View_ProcedureInformation_DateEntered)
                {
                    _twTx.WriteElementString("showDateEnteredCol", "true");
                    totalColsToShow++;
                } 
                else 
                {
                    _twTx.WriteElementString("showDateEnteredCol", "false");
                }
                if (previewItems.View_ProcedureInformation_ProcedureDate)
                {
                    _twTx.WriteElementString("showProcDateCol", "true");
                    totalColsToShow++;   
                }
                else
                {
                    _twTx.WriteElementString("showProcDateCol", "false");
                }
                if (previewItems.View_ProcedureInformation_ProcedureCode)
                {
                    _twTx.WriteElementString("showCodeCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showCodeCol", "false");
                }
                if (previewItems.View_ProcedureInformation_Tooth)
                {
                    _twTx.WriteElementString("showToothCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showToothCol", "false");
                }
                if (previewItems.View_ProcedureInformation_Surface)
                {
                    _twTx.WriteElementString("showSurfaceCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showSurfaceCol", "false");
                }
                if (previewItems.View_ProcedureInformation_Description)
                {
                    _twTx.WriteElementString("showDescriptionCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showDescriptionCol", "false");
                }
                if (previewItems.View_ProcedureInformation_ProcedureNotes)
                {
                    _twTx.WriteElementString("showProcNotes", "true");
                }
                else
                {
                    _twTx.WriteElementString("showProcNotes", "false");
                }
                if (previewItems.View_ProcedureInformation_ShowAppointmentInfo)
                {
                    _twTx.WriteElementString("showApptInfoCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showApptInfoCol", "false");
                }
                if (previewItems.View_ProcedureInformation_Fee)
                {
                    _twTx.WriteElementString("showFeeCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showFeeCol", "false");
                }
                if (previewItems.View_ProcedureInformation_OtherFee)
                {
                    _twTx.WriteElementString("showOtherFeeCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showOtherFeeCol", "false");
                }
                if (previewItems.View_ProcedureInformation_PatientPortion)
                {
                    _twTx.WriteElementString("showPatientPortionCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showPatientPortionCol", "false");
                }
                if (previewItems.View_ProcedureInformation_PrimaryDentalInsuranceEstimate)
                {
                    _twTx.WriteElementString("showPrimInsCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showPrimInsCol", "false");
                }
                if (previewItems.View_ProcedureInformation_SecondaryDentalInsuranceEstimate)
                {
                    _twTx.WriteElementString("showSecInsCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showSecInsCol", "false");
                }
                if (previewItems.View_ProcedureInformation_PreEst)
                {
                    _twTx.WriteElementString("showPreEstCol", "true");
                    totalColsToShow++;					
                }
                else
                {
                    _twTx.WriteElementString("showPreEstCol", "false");
                }

                if (previewItems.View_ViewTreatmentPlanCaseTotals)
                {
                    _twTx.WriteElementString("showCaseTotals", "true");
                }
                else
                {
                    _twTx.WriteElementString("showCaseTotals", "false");
                }
                if (previewItems.View_ViewTreatmentPlanCaseEstimatedTotals)
                {
                    _twTx.WriteElementString("showEstimatedTotals", "true");
                }
                else
                {
                    _twTx.WriteElementString("showEstimatedTotals", "false");
                }

                _twTx.WriteElementString("totalColsToShow", totalColsToShow.ToString());

                //write case totals
                _twTx.WriteElementString("txPlanCaseTotal", sumTxPlanCaseTotal.ToString("C", myNumberFormat));
                // The deductible applied is blank unless dental plan maximums are in use, while
                // the other case totals are always written. The currency symbol here is "$": it is
                // either still the culture default or was last set to "$" by a visit's totals.
                if (previewItems.View_UseDentalPlanMaximums)
                {
                    _twTx.WriteElementString("estDeductApplied", sumEstDeductApplied.ToString("C", myNumberFormat));
                } 
                else 
                {
                    _twTx.WriteElementString("estDeductApplied", "");
                }
                _twTx.WriteElementString("estInsPayment", sumEstInsPayment.ToString("C", myNumberFormat));
                _twTx.WriteElementString("estGuarPortion", sumEstGuarPortion.ToString("C", myNumberFormat));
                _twTx.WriteEndElement();
                // Flushed so that all buffered XML is in the memory stream before the transform
                // rewinds and reads it.
                _twTx.Flush();

                //Set the xmldoc to process with the xsl file and load the resulting html to the browser
                if (sHTMLFilePath.Length == 0)
                {
                    // An empty path means browser display; any other path means export, which goes
                    // through m_HtmlToFilePathName.
                    TransformXML(_msTx, ETransform.HtmlToBrowser);
                }
                else
                {
                    TransformXML(_msTx, ETransform.HtmlToFile);
                }                
                // Closed only after the transform, because closing the writer also closes _msTx.
                _twTx.Close();

                if (sHTMLFilePath.Length == 0) {
                    // Only browser renders are remembered, so exporting a file does not stop a
                    // later non-forced redraw of the panel.
                    m_currentCaseDetailTxCaseId = caseRec.CaseId;
                }

            }
            catch (Exception ex)
            {
                // The message box is the only signal of failure; nothing is rethrown.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region RefreshCaseDetail
        /// <summary>
        /// Refresh the Case Details panel.
        /// </summary>
        public void RefreshCaseDetail()
        {
            // The wait cursor stays up for the whole rebuild and is restored when the using block
            // ends.
            using (new TxCaseHelper.CWaitCursor())
            {
                // Always a forced browser render of the stored case; a null case makes it return
                // at once.
                CreateCaseDetailHTML(m_txCase, true, "");
            }
        }
        #endregion

        #region TransformXML
        /// <summary>
        /// Combines the document and the transformation file for the given document type.
        /// </summary>
        private void TransformXML(MemoryStream memStream, ETransform transHTML)
        {
            // Runs the case XML through the XSLT template and passes the resulting HTML to the
            // browser loader or the file loader, as chosen by transHTML.
            try
            {
                // The XML writer left the stream at its end, so it is rewound before XPathDocument
                // reads it.
                memStream.Seek(0, SeekOrigin.Begin);
                XslTransform xslt = new XslTransform();
                //Load the transform file and the XML file
                String dllRunninFrom = RegFuncs.GetPelneroExePath();
                // The template name is appended directly to the executable path, the same folder
                // the temporary HTML files use.
                dllRunninFrom += "txcdt.txp";

                // When the template is missing, a warning is shown and execution still continues
                // to the transform without a stylesheet loaded.
                if (File.Exists(dllRunninFrom))
                {
                    xslt.Load(dllRunninFrom);
                }
                else 
                {
                    MessageBox.Show("Case Details template not found", "Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                XPathDocument myXPathDoc = new XPathDocument(memStream);

                // Buffer for the HTML output, handed to one of the loaders, which rewinds it.
                MemoryStream ms = new MemoryStream(100);
                XmlTextWriter xW = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
                // The transform runs with no argument list and no resolver.
                xslt.Transform(myXPathDoc, null, xW, null);
                // Flushed so the loader sees every byte the transform wrote.
                xW.Flush();

                if (transHTML == ETransform.HtmlToBrowser)
                {
                    // Load returned stream to the browser
                    LoadHTMLToBrowser(ms);
                }
                else
                {
                    LoadHTMLToFile(ms);
                }
                // Closed only after the loader has copied the stream, because closing the writer
                // also closes ms.
                xW.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Any watched setting change rebuilds the panel from the stored case.
        /// </summary>
        private void ElementValue_Changed(object sender, EventArgs e)
        {
            RefreshCaseDetail();
        }

        /// <summary>
        /// Removes the same twenty handlers added in the constructor, only when disposing is true.
        /// Removing with new delegate instances works because delegates compare equal by target and
        /// method, and without this the long-lived settings elements would keep calling into a
        /// disposed control. base.Dispose runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_DateEntered_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureDate_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureCode_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Tooth_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Surface_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
                TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Description_Element.ValueChanged -= new EventHandler(ElementValue_Changed);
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
            base.Dispose(disposing);
        }
    }
}
