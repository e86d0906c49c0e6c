/*
 * Keeps the planner form's toolbar tools in step with the selected patient, saves its layout, and
 * runs its load and close steps. Patient change events go through OnPatientInfoChanged to
 * SetPatientRelatedMenuItemState, which sets enabled states, captions and the window title. They
 * also go to SetPatientRelatedMenuIcons, which picks each tool's large and small images from the
 * m_ImagesLarge and m_ImagesSmall arrays. External programs can be started with an exit callback
 * that refreshes one icon when the program ends. The fee schedule setting, the close-verification
 * flag and the pane B options are shared state that loading and closing read and write.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Runtime.CompilerServices;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.Tx;

using Rallato.Controls.TxPresenter;
using TxCaseHelper = Rallato.Controls.TxPresenter.TxCaseHelper; // pane B (Rallato.Controls.TxPresenter) owns the settings and state used here

using Rallato.Controls;

using Rallato.Common;
using Rallato.Customizer;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using Rallato.POAssist;

using Rallato.POAssist.Progress;

using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Shared;

using Rallato.Strings;

using Rallato.PORep.Finance;

namespace Rallato.TxPlanner
{
	public partial class TxPlannerForm : System.Windows.Forms.Form, ICustomizable
	{
#region  Method

		#region public method
        /// <summary>
        /// Builds the collection that is persisted for this form: toolbar layout, position and
        /// size, window state, and both splitter positions under fixed keys. It also adds the
        /// checked state of each tool whose Tag string marks it for saving, keyed by the tool's
        /// key.
        /// </summary>
        public object GetSaveSetting(CustomizationInfo CustInfo)
        {
            CustomizerCollection CustColl = new CustomizerCollection();
            CustColl.AddUltraToolbarManager(m_ToolbarMgrKey, ultraToolbarsManager1);
            CustColl.AddFormPosAndSize(m_FormPosAndSizeKey, this);
            CustColl.AddFormState(m_FormStateKey, this);
            CustColl.AddItem("TXSP1", splitter1.SplitPosition);
            CustColl.AddItem("TXSP2", splitter2.SplitPosition);

            // Tools carrying the marker tag are read as StateButtonTool, so only that kind of tool
            // is expected to carry it.
            foreach (ToolBase Tb in ultraToolbarsManager1.Tools)
            {
                if (Tb.Tag != null)
                {
                    if (Tb.Tag.ToString() == "SaveMenuItemButtonState")
                    {
                        CustColl.AddItem(Tb.Key, ((Tb as StateButtonTool).Checked));
                    }	
                }
            }
            return CustColl;
        }
		#endregion

		#region private method
      /// <summary>
      /// Constant key supplied through ICustomizable; it does not depend on any form state.
      /// </summary>
      public string LookupKey
        {
            get
            {
                return "TPPRSENT";
            }
        }

        /// <summary>
        /// Sets the shared closing flag first and disables patient-only tools. It then saves this
        /// form's customization for the logged-in user and the pane B options. Only after that does
        /// it dispose the browser control and delete the per-process case files.
        /// </summary>
        private void TxPlannerForm_Closed(object sender, System.EventArgs e)
        {

            TxCaseHelper.IsTxPlannerClosing = true;
            SetPatientRelatedMenuItemState(false);

            Customization.Save(Password.GetLoggedUserId(), this);
            TxCaseHelper.PaneBSettingOptions.SaveToCustFile();

            string PelneroPath = RegFuncs.GetPelneroExePath();
            try
            {
                webBrowser1.Dispose();
                // Case file names are the executable path, this process id, "_txcd", an index and
                // ".txp", so only this process's files are targeted. For process id 1234 and index
                // 0 the name ends in "1234_txcd0.txp". The loop runs from 0 up to and including
                // MAXALLOWED_FILES.
                Process myProcess = Process.GetCurrentProcess();
                string MyPrcsID = myProcess.Id.ToString();
                for (int i = 0; i <= TxCaseHelper.MAXALLOWED_FILES; i++)
                {
                    System.IO.File.Delete(string.Concat(new string[] { PelneroPath, MyPrcsID, "_txcd", i.ToString(), ".txp" }));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Applies the stored pane B fee schedule id to the Other Fee menu item and the browser
        /// before activating the form.
        /// </summary>
        private void TxPlannerForm_Load(object sender, System.EventArgs e)
        {
            SetOtherFeeScheduleMenuItemData(TxCaseHelper.PaneBSettingOptions.FeeScheduleId);
            Activate();
        }


		/// <summary>
		/// Deselection disables patient tools. Selection resets the insurance estimator and shows
		/// the patient alert popup before enabling them, and any other reason also enables them.
		/// Icons are refreshed from m_selectedPatient in every case, including deselection.
		/// </summary>
		private void OnPatientInfoChanged(object changedObject, POAEventArgs e)
		{
			switch (e.Reason)
			{
				case EInfoChangedReason.EVENT_PATIENT_DESELECTED:
					SetPatientRelatedMenuItemState(false);
					break;
				case EInfoChangedReason.EVENT_PATIENT_SELECTED:
                    // the case detail estimates on the new patient's plans and fees
                    webBrowser1.ResetInsuranceEstimator();

                    // raise patient alert
                    LegacyFuncs.PopupPatientAlert( Handle, m_selectedPatient.PatientId, EPatientAlertDisplayAreas.PROGRESSNOTES);
					SetPatientRelatedMenuItemState(true);
					break;
				default:
					SetPatientRelatedMenuItemState(true);
					break;
			}

			SetPatientRelatedMenuIcons(m_selectedPatient);
		}

		private void SetPatientRelatedMenuItemState(bool patientSelected)	
		{
			ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToMoreInformation"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.Enabled = patientSelected;

			ultraToolbarsManager1.Tools["SwitchToQuickLettersMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToCCMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToQuickLabelsMenuItem"].SharedProps.Enabled = patientSelected;
	
			// Because && short-circuits, HasPrimaryDentalIns is read only when a patient is
			// selected. Insurance tools need both a selected patient and the matching dental
			// coverage.
			ultraToolbarsManager1.Tools["View_Insurance Benefits"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasPrimaryDentalIns;
			ultraToolbarsManager1.Tools["View_Use Dental Plan Maximums"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["View_View Treatment Plan Case Totals"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["View_View Treatment Plan Case Estimated Totals"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["View_Procedure Information"].SharedProps.Enabled = patientSelected;
		
			// The caption is reset to the placeholder first and replaced with the patient's name
			// only when a patient is selected, so deselection leaves the placeholder.
			ultraToolbarsManager1.Tools["PatientNameToolbarItem"].SharedProps.Caption = "Patient Name";
	
			ultraToolbarsManager1.Tools["CurrentCase"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["Patient Case"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["OtherAppointments"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["Copy Case Detail to Clipboard"].SharedProps.Enabled = patientSelected;
			
			ultraToolbarsManager1.Tools["View_Primary Dental Insurance Notes"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasPrimaryDentalIns;
			ultraToolbarsManager1.Tools["View_Secondary Dental Insurance Notes"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasSecondaryDentalIns;
			ultraToolbarsManager1.Tools["Needed"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasPrimaryDentalIns;
			ultraToolbarsManager1.Tools["Clear"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasPrimaryDentalIns;

			if (patientSelected)
			{	
				ultraToolbarsManager1.Tools["PatientNameToolbarItem"].SharedProps.Caption = m_selectedPatient.Name_LFMP;
			}


			// initialize form text
			string sNewFormText = FORM_DISPLAY_TEXT;
			// The title uses the privacy form of the name and chart, while the toolbar caption
			// above uses Name_LFMP.
			if (patientSelected)
			{
				sNewFormText = sNewFormText + " - " + m_selectedPatient.Name_LFMP_Chart_PRIVACY;
			}
			Text = sNewFormText;

		}

		/// <summary>
		/// Passes the patient id as an "/ID" argument. If the launch fails and the module is
		/// apptbook.exe, it retries once with Appt.exe; other modules get no fallback.
		/// </summary>
		private void SwitchToModule(string ModuleName)
		{
			string iidstr = "/ID" + m_selectedPatient.PatientId;
			if (!RallatoLauncherFuncs.LaunchPelneroApp(ModuleName, iidstr))
			{
				if (ModuleName == "apptbook.exe")
				{
					RallatoLauncherFuncs.LaunchPelneroApp("Appt.exe", iidstr);
				}
			}
		}

        /// <summary>
        /// Refreshes the alert and picture icons straight from the patient object, then decodes the
        /// patient icon status flags into four booleans for the remaining icons.
        /// </summary>
        private void SetPatientRelatedMenuIcons(POAssist.Patient updateInfo)
	    {
		    //reset Medical Alert Buttons
		    ResetMedicalAlertIcons(updateInfo);
		    //reset Patient Alert Buttons
		    ResetPatientAlertIcons(updateInfo);
		    //reset Patient Picture Button
		    ResetPatientPictureIcons(updateInfo);

		    //reset patient detail icons
            long StatusFlag = updateInfo.GetPatientIconsStatus;
            // Each flag is tested by masking. A status of 0x09 sets the prescription and
            // questionnaire bits, so RxtrIsSet and QuestionaireIsSet are true while referral and
            // document center are false.
            bool RxtrIsSet = ((StatusFlag & (long)EPatientIconsStatus.HASPRESCRIPTION) == (long)EPatientIconsStatus.HASPRESCRIPTION);
            bool ReferalIsSet = ((StatusFlag & (long)EPatientIconsStatus.HASREFERRAL) == (long)EPatientIconsStatus.HASREFERRAL);
            bool QuestionaireIsSet = ((StatusFlag & (long)EPatientIconsStatus.HASQUESTIONAIRE) == (long)EPatientIconsStatus.HASQUESTIONAIRE);
            bool DocCenterIsSet = ((StatusFlag & (long)EPatientIconsStatus.HASDCATTACHMENT) == (long)EPatientIconsStatus.HASDCATTACHMENT);

            ResetRxIcons(RxtrIsSet);
            ResetReferralIcons(ReferalIsSet);
            ResetQuestionaireIcons(QuestionaireIsSet);
            ResetDocumentCenterIcons(DocCenterIsSet);
	    }

        /// <summary>
        /// Single-bit values so several can be combined in one long. HASTREATMENTPLAN and HASPERIO
        /// are not tested in this file.
        /// </summary>
        private enum EPatientIconsStatus : long
        {
            HASPRESCRIPTION   = 0x00001L,
            HASREFERRAL       = 0x00002L,
            HASTREATMENTPLAN  = 0x00004L,
            HASQUESTIONAIRE   = 0x00008L,
            HASPERIO          = 0x00010L,
            HASDCATTACHMENT   = 0x00020L,
        }

		/// <summary>
		/// Uses image index 0 when medical alerts exist and index 1 otherwise. Both the large and
		/// small appearances are set so either toolbar size matches.
		/// </summary>
		private void ResetMedicalAlertIcons( POAssist.Patient updateInfo)
		{
			if (updateInfo.HasMedicalAlerts)
			{
				ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[0];
				ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[0];
                return;
			}
			ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[1];
			ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[1];
		}

		/// <summary>
		/// Any alert value other than None uses image index 2; None uses index 3.
		/// </summary>
		private void ResetPatientAlertIcons (POAssist.Patient updateInfo)
		{
			//reset Patient Alert Buttons
            if (updateInfo.PatientAlert != Rallato.Common.Patient.EPatientAlert.None)
			{
				ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[2];
				ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[2];
			}
			else
			{
				ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[3];
				ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[3];
			}
		}

		/// <summary>
		/// Asks for a 32 by 32 picture and uses it for both appearances. A null result falls back
		/// to the stock image at index 4.
		/// </summary>
		private void ResetPatientPictureIcons(POAssist.Patient updateInfo)
		{
			Image PatImg = updateInfo.GetPatientPicture(32, 32);
			if (PatImg != null)
			{
				ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = PatImg;
				ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = PatImg;
			}
			else
			{
				ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[4];
				ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[4];
			}
		}

		/// <summary>
		/// Rx uses indices 9 and 10, referral 5 and 6, questionnaire 7 and 8, and document center
		/// 12 and 13; index 11 is not used by these methods.
		/// </summary>
		private void ResetRxIcons(bool hasthem)
		{
			if (hasthem)
			{
				ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[9];
				ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[9];
                return;
			}
			ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[10];
			ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[10];
		}

		private void ResetReferralIcons(bool hasthem)
		{
			if (hasthem)
			{
				ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[5];
				ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[5];
			}
			else
			{
				ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[6];
				ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[6];
			}
		}

		private void ResetQuestionaireIcons(bool hasthem)
		{
			if (hasthem)
			{
				ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[7];
				ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[7];
			}
			else
			{
				ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[8];
				ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[8];
			}
		}

		private void ResetDocumentCenterIcons(bool hasthem)
		{
			if (hasthem)
			{
				ultraToolbarsManager1.Tools["SwitchToDocCenterMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[12];
				ultraToolbarsManager1.Tools["SwitchToDocCenterMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[12];
			}
			else
			{
				ultraToolbarsManager1.Tools["SwitchToDocCenterMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[13];
				ultraToolbarsManager1.Tools["SwitchToDocCenterMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[13];
			}
		}

        /// <summary>
        /// Runs a program from the configured exe directory, using the default path when the
        /// setting returns null, and hooks the Exited handler matching ExitEvent. It returns true
        /// only when Process.Start reports a started process; any exception leaves the result
        /// false.
        /// </summary>
        private bool LaunchPelneroFlagExit(string ExitEvent, string a_Application, string a_ParamString)
        {
            string PrgrmLocation = RegFuncs.GetAppSettingsString("General", "Exepath", @"C:\Pelnero\");
            bool bRet = false;
            if (PrgrmLocation == null)
            {
                PrgrmLocation = @"C:\Pelnero\";
            }

            try
            {
                // For the picture event, it asks each running process named PatPict to close its
                // main window before starting the new one.
                if (ExitEvent == "PatientPicture_Exited")
                {
                    Process[] myProcess1 = Process.GetProcessesByName("PatPict");
                    foreach (Process myProcess2 in myProcess1)
                    {
                        myProcess2.CloseMainWindow();
                    }
                }
                Process p = new Process();
                p.StartInfo.FileName = PrgrmLocation + a_Application;
                p.StartInfo.Arguments = a_ParamString;
                p.StartInfo.WorkingDirectory = PrgrmLocation;
                // Exited fires only with EnableRaisingEvents set. SynchronizingObject makes the
                // handler run on the form's UI thread, so it can change toolbar tools directly.
                p.EnableRaisingEvents = true;
                p.SynchronizingObject = this;
                // An ExitEvent name not listed here still starts the process, but with no exit
                // handler.
                switch (ExitEvent)
                {
                    case "PatientPicture_Exited":
                        p.Exited += new EventHandler(PatientPicture_Exited);
                        break;
                    case "Rx_Exited":
                        p.Exited += new EventHandler(Rx_Exited);
                        break;
                    case "Questionaire_Exited":
                        p.Exited += new EventHandler(Questionaire_Exited);
                        break;
                }
                bRet = p.Start();
            }
            catch {}
            return bRet;
        }

		/// <summary>
		/// The exit handlers read m_selectedPatient when the program ends, so they reflect the
		/// patient selected at that moment, not at launch.
		/// </summary>
		private void PatientPicture_Exited(object sender, EventArgs e)
		{
            ResetPatientPictureIcons(m_selectedPatient);
		}
	
		private void Rx_Exited(object sender, EventArgs e)
		{
            long StatusFlag = m_selectedPatient.GetPatientIconsStatus;
            // A nonzero masked bit means the flag is set; it is the same test
            // SetPatientRelatedMenuIcons uses.
            ResetRxIcons(!((StatusFlag & (long)EPatientIconsStatus.HASPRESCRIPTION) == 0));
        }

        private void Questionaire_Exited(object sender, EventArgs e)
	    {
            long StatusFlag = m_selectedPatient.GetPatientIconsStatus;
            ResetQuestionaireIcons(!((StatusFlag & (long)EPatientIconsStatus.HASQUESTIONAIRE) == 0));
        }

		/// <summary>
		/// Relaunches the picture program only when one is already running. LaunchPelneroFlagExit
		/// then closes those instances and starts one for the current patient with an exit
		/// callback.
		/// </summary>
		private void UpdatePatientPicture()
		{
			Process[] myProcess1 = Process.GetProcessesByName("PatPict");
            if (myProcess1.Length > 0)
            {
                string testStr = "/ID" + m_selectedPatient.PatientId;
                LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", testStr);
            }
		}

        protected override void WndProc(ref Message msg)
        {
            // The registered patient-select message is acted on only while this form is the active
            // window; its LParam is passed to Select as the patient id. Every message still
            // reaches base.WndProc for default handling.
            if (msg.Msg == (int)StartupInfo.SelectPatRegisteredMsgId && GetActiveWindow() == Handle)
            {
                m_selectedPatient.Select(msg.LParam.ToInt32());
            }

            base.WndProc (ref msg);
        }

		/// <summary>
		/// Loads the fee schedule record for the id, narrowed to short, and stores the record's id
		/// and name in the pane B settings. The requested id is not what gets stored. The Other Fee
		/// button and browser are then updated from the record.
		/// </summary>
		private void SetOtherFeeScheduleMenuItemData(int feeId)
		{
			ButtonTool otherFeeButton = ((ButtonTool)ultraToolbarsManager1.Tools["View_Procedure Information_Other Fee"]);
			FeeScheduleNamesRecord feeInfo = new Rallato.PORep.Finance.FeeScheduleNamesRecord((short)feeId);
			// save the setting
			TxCaseHelper.PaneBSettingOptions.FeeScheduleId = feeInfo.FeeScheduleId;
			TxCaseHelper.PaneBSettingOptions.FeeScheduleName = feeInfo.Name;

			// A positive id attaches the record and uses its name. An id of 0 clears the tag and
			// names it from the requested id, so a request for 7 gives the caption "&Other Fee
			// (FEE 7)". A negative id leaves the tag and browser name unchanged, but the caption
			// is still rebuilt.
			if (feeInfo.FeeScheduleId > 0)
			{
				otherFeeButton.SharedProps.Tag = feeInfo;
				webBrowser1.OtherFeeScheduleName = feeInfo.Name;
			}
			else if (feeInfo.FeeScheduleId == 0)
			{
				otherFeeButton.SharedProps.Tag = null;
				webBrowser1.OtherFeeScheduleName = "FEE " + feeId;
			}

			otherFeeButton.SharedProps.Caption = "&Other Fee (" + webBrowser1.OtherFeeScheduleName + ")";
		}

		/// <summary>
		/// The pre-treatment estimate tool follows whether a procedure is selected. The browser
		/// reloads only when a new case node is selected, while the case filter is updated on every
		/// selection.
		/// </summary>
		private void ExplorerBar1_AfterSelection_ChangedHandler(object sender, TxSelectionEventArgs e)
		{
			ultraToolbarsManager1.Tools["Dental Pre-Treatment Estimate"].SharedProps.Enabled = e.ProcedureSelected;

			if (e.NewCaseNodeSelected)
			{
				webBrowser1.SetTxCase(txExplorerBar1.CurrentCase);
			}

			// update tx case filter's switching to view by tx case
			m_txCaseFilter.ViewByCase = txExplorerBar1.CurrentCase;
		}

		/// <summary>
		/// The three chart sub-view tools are enabled only for the two layouts that show the
		/// patient chart; any other menu string disables them.
		/// </summary>
		private void SetChartingViewMenuItemsState(string menuString)
		{
			if ((menuString == "View_Layout_View Case Detail with Patient Chart") || (menuString == "View_Layout_View Patient Chart Only"))
			{
				ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Charting View"].SharedProps.Enabled = true;
				ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Arch View"].SharedProps.Enabled = true;
				ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Model View"].SharedProps.Enabled = true;
			}
			else
			{
				ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Charting View"].SharedProps.Enabled = false;
				ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Arch View"].SharedProps.Enabled = false;
				ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Model View"].SharedProps.Enabled = false;
			}
		}
		#endregion
		
		#region internal method
        /// <summary>
        /// Stores the flag that FormClosing reads and then closes the form. Passing true skips the
        /// confirmation prompt.
        /// </summary>
        public void Close(bool SkipVerification)
        {
            m_SkipCloseVerify = SkipVerification;
            Close();
        }
		#endregion
		
		#endregion

        /// <summary>
        /// Unless the skip flag is set, it asks the user to confirm. Only a No answer cancels the
        /// close; any other result lets it proceed.
        /// </summary>
        private void TxPlannerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_SkipCloseVerify == false)
            {
                if (VerifyClose.Show(EPelneroModule.TxPlan) == DialogResult.No)
                    e.Cancel = true;
            }
        }
    }
}
