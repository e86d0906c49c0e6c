/*
 * Starts the Treatment Planner and carries out its toolbar and menu commands. Main launches the
 * form through the splash launcher, reads a patient id from the command line, selects that patient
 * on the form's Patient and then runs the message loop. A single click handler switches on the
 * tool key to refresh or replace the patient, print reports, change the panel layout, toggle
 * procedure columns, or start other programs with command lines built from the patient id and
 * window handle. Nearly every branch reads the shared m_selectedPatient field.
 * ApplyResourceSetting restores the saved toolbar, form and splitter settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Chart.Engine2D;
using Rallato.Controls;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.Tx;
using Rallato.Controls.TxPresenter;
using TxCaseHelper = Rallato.Controls.TxPresenter.TxCaseHelper; // pane B (Rallato.Controls.TxPresenter) owns the settings and state used here
using Rallato.Controls.TxPresenter.Helper_Forms;
using Rallato.Common;
using Rallato.Customizer;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Splash;
using Rallato.RptArchitect.TxPlanner;
using Rallato.Shared.Forms;
using Rallato.Shared.Forms.SelectFeeSchedule;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Infragistics.Win.UltraWinToolbars;
// using Rallato.Controls.ProgressNotes.BaseClasses; (a namespace no part declares; nothing here uses it)

namespace Rallato.TxPlanner
{
    public partial class TxPlannerForm : System.Windows.Forms.Form, ICustomizable
    {
#region Construction/Destruction

		/// <summary>
		/// STAThread puts the UI thread in a single-threaded apartment, which the Windows Forms web
		/// browser and clipboard work used here require.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
        {
			// The log is created before anything else and disposed at the end of Main, whether the
			// form ran, was never created, or launching failed.
			GenericErrorLog	errorLog	= new GenericErrorLog("TxPlanner");

			try
			{
				// LaunchForm is given the module, the permission needed to open it and the form
				// type. A null result means there is no form to run, and Main goes straight to
				// disposing the log.
				TxPlannerForm form = (TxPlannerForm)SplashForm.LaunchForm(
					EPelneroModule.TreatmentPlanner, Password.EPermission.TreatmentPlannerOpen, typeof(TxPlannerForm), args );

				if (form != null)
				{
					// Holds the id from /ID, or 0 when there is no /ID or its number cannot be
					// read.
					int session = ProcessCommandLine(args);

					// Gives the form a Patient object even if launching did not create one. The
					// toolbar handler dereferences m_selectedPatient in most branches without a
					// null check.
					if (form.m_selectedPatient == null)
					{
						form.m_selectedPatient = new Patient();
					}

					// Selects a patient only for a nonzero id. For example, "/ID42" selects
					// patient 42; with no /ID the Patient object is left unselected.
					if (form.m_selectedPatient != null && session != 0)
				        form.m_selectedPatient.Select(session);

					// Blocks until the form closes; disposal of the log follows.
					System.Windows.Forms.Application.Run(form);
				}
			}
			catch (Exception exc)
			{
				// An exception escaping launch, command-line handling or selection is written to
				// the console and also shown in a message box. Main then continues to dispose the
				// log.
				Console.WriteLine("Error launching TxPlanner : " + exc.Message);
				MessageBox.Show(
					"Unable to launch TxPlanner.\n If the problem persists please contact Pelnero Support.",
					"Pelnero Dental Systems, Inc.", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}

			if (errorLog != null)
				errorLog.Dispose();
		}

		/// <summary>
		/// Scans the arguments from last to first, so when several arguments start with /ID the
		/// last one wins. Only the first three characters are compared, ignoring case, so "/id42"
		/// matches too.
		/// </summary>
		private static int ProcessCommandLine(string[] args)
		{
            int patientID = 0, index = args.Length;

            while (index-- > 0)
            {
                string arg = args[index].Trim();

                // Each argument is trimmed before the compare, so " /ID42 " is accepted.
                if (String.Compare("/ID", 0, arg, 0, 3, true) == 0)
                {
                    try
                    {
                        // A bare "/ID" takes its number from the next argument, so {"/ID", "42"}
                        // gives 42. Any longer argument takes the digits after the prefix, so
                        // "/ID42" gives 42.
                        if (arg.Length == 3 && index + 1 <= args.Length)
                        {
                            patientID = Convert.ToInt32(args[index + 1]);
                        }
                        else
                        {
                            // A non-numeric tail such as "/IDx" throws a FormatException, which is
                            // caught below.
                            patientID = Convert.ToInt32(arg.Substring(3));
                        }
                    }
                    catch 
                    {
                        // patientID is assigned only after a successful conversion, so any failure
                        // here leaves it at 0.
                        Console.WriteLine("Unable to parse command line");
                    }
                    // The scan stops at the first match from the end, even when its number could
                    // not be read, so an earlier /ID is never tried.
                    break;
                }
            }
			return patientID;
		}
#endregion Construction/Destruction

        /// <summary>
        /// Handles the ProcedureChangedEvent of the TreatmentPlannerForm. If the procedure was
        /// changed in Treatment Planner then refresh the patient of the current form.
        /// </summary>
        /// <param name="procedureChanged">
        /// A Boolean indicating if the proceure was changed from Treatment Planner.
        /// </param>
        /// <param name="sender">
        /// The sender of the event should be the progress notes control
        /// that was being displayed at the Treatment Planner form.
        /// </param>
        private void CheckForTPProcedureChangeEvent(bool procedureChanged, ProgressNotes sender)
        {
            // Check to see if the procedure was changed.
            if (procedureChanged && m_selectedPatient != null)
            {
                // Set the mouse to be an hourglass.
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // Refresh the patient so the sender of the event will
                // update with changes made to the procedures in
                // Treatment Planner.
                m_selectedPatient.Refresh();
                // Reset the mouse's Current cursor.
                Cursor.Current = oldCursor;
            }
        }

        // Toolbar item command implementation
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Tools are matched by key, some by literals and some by Constants.Strings. A key with
            // no case falls through the switch and does nothing.
            switch(e.Tool.Key)
            {
                case "SelectPatient" : 
                {
                    // Starts false, so a cancelled dialog leaves the patient picture alone.
                    bool	bChanged = false;

				    // The patient is passed by ref, so the dialog can replace the form's patient.
				    // bChanged reports whether another patient was chosen.
				    SelectPatientForm.Launch(
					    this, 
					    ref m_selectedPatient, 
					    ref bChanged, 
					    Rallato.Shared.Legacy.Password.GetLoggedUserId(), 
					    EPelneroModule.TreatmentPlanner);

				    // The picture is reloaded only when the dialog reports that another patient
				    // was chosen.
				    if(bChanged)
                        UpdatePatientPicture();		// patient may have changed

                    break;
                }

                case "Refresh":
				{
					// Set the mouse to be an hourglass.
					Cursor oldCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;

					// Reloads the current patient in place. The same call follows fee updates, the
					// dental-plan-maximums toggle and procedure changes made in the planner.
					m_selectedPatient.Refresh();

					// Reset the mouse's Current cursor.
					Cursor.Current = oldCursor;
                    break;
				}
      
                case "OtherAppointments":
				{
					// IsValid gates this list, as it gates several patient-bound commands further
					// down.
					if (m_selectedPatient.IsValid)
						LegacyFuncs.ShowOtherAppointmentsList(m_selectedPatient.PatientId);

                    break;
                }

                case "SwitchToPresenterMenuItem":
                {
                    // Passes the selected case's id, or the -1 sentinel when no case is selected.
                    TxCase	tCase		= txExplorerBar1.CurrentCase;
                    int		selectedID	= tCase != null ? tCase.CaseId : Constants.Nums.INVALID_CASE_ID;

					// The proposed status and the pane B options are both written before
					// Presenter.exe is started.
					if (tCase != null)
						TxCaseHelper.CreateProposedStatus(tCase);

					TxCaseHelper.PaneBSettingOptions.SaveToCustFile();

				    // For patient 42, window handle 1234 and case 7, this builds "/ID42
				    // /CHND1234/DATE0 /CASEID7".
				    string sCmdLine = "/ID" + m_selectedPatient.PatientId.ToString() + 
					    " /CHND" + this.Handle.ToString() +				// present from TP msg back to me
                        "/DATE0 /CASEID" + selectedID;

				    RallatoLauncherFuncs.LaunchPelneroApp("Presenter.exe", sCmdLine);

                    break;
                }
                case "Exit":
                    Close(true);
                    break;

                case "HelpAboutMenuItem":
                {
                    HelpAboutForm.Launch(this);
                    break;
                }

                case "Contents":
                {
                    // Opens the table of contents of the help file named by the helpfile field.
                    Help.ShowHelp(this, helpfile, HelpNavigator.TableOfContents);
                    break;
                }
                
                case Constants.Strings.CopyCaseDetailToClipboard:
                {
                    // Focuses the page, then sends Ctrl+A and Ctrl+C. SendWait waits for the
                    // keystrokes to be processed, so the whole case detail is on the clipboard
                    // before the view is rebuilt.
                    webBrowser1.Document.Window.Focus();
                    SendKeys.SendWait("^a^c");
                    webBrowser1.RefreshCaseDetail();
                    break;
                }


                case Constants.Strings.UpdateFees:
                {
                    bool	bSelected = false;

                    // The dialog sets bSelected through ref when fees were updated.
                    UpdateFeesForm.Launch(this, EPelneroModule.TreatmentPlanner, m_selectedPatient, ref bSelected);

                    // The estimator reset and the patient refresh happen only when fees actually
                    // changed.
                    if (bSelected)
                    {
                        webBrowser1.ResetInsuranceEstimator();    // the case detail estimates on the new fees
                        m_selectedPatient.Refresh();
                    }
                    break;
                }

                case Constants.Strings.NeededProcedures:
                {
                    // Marks the procedures selected in the explorer bar as needing
                    // pre-authorization. The Clear item below sets them back to Unset.
                    txExplorerBar1.SetSelectedPreAuthStatuses(Rallato.PORep.EPreAuthStatus.Needed);
                    break;
                }

                case Constants.Strings.ClearProcedures:
                {
                    txExplorerBar1.SetSelectedPreAuthStatuses(Rallato.PORep.EPreAuthStatus.Unset);
                    break;
                }

                case "View_Use Dental Plan Maximums":
                {
                    // Only reloads the patient; the toggled option's checked state is not read
                    // here.
                    m_selectedPatient.Refresh();
                    break;
                }
                case "View_Primary Dental Insurance Notes":
                {
                    TxInsuranceNoteForm.Launch(InsClassEnum.Primary, m_selectedPatient);
                    break;
                }
                case "View_Secondary Dental Insurance Notes":
                {
                    TxInsuranceNoteForm.Launch(InsClassEnum.Secondary, m_selectedPatient);
                    break;
                }
                case "View_Insurance Benefits":
                {
                    TxInsuranceBenefitsDetailsForm.Launch(m_selectedPatient);
                    break;
                }
                case Constants.Strings.ShowHideTreatmentPlannerToolbar:
                {
                    // The toolbar keys differ from the tool keys. The cast assumes each of these
                    // three tools is a StateButtonTool.
                    ultraToolbarsManager1.Toolbars["TxPlannerToolbar"].Visible =
                        ((StateButtonTool)e.Tool).Checked;
                    break;
                }
                
                case Constants.Strings.ShowHidePatientInformationToolbar:
                {
                    ultraToolbarsManager1.Toolbars["TxPatientInfoToolbar"].Visible =
                        ((StateButtonTool)e.Tool).Checked;
                    break;
                }
                
                case Constants.Strings.ShowHidePelneroModulesToolbar:
                {
                    ultraToolbarsManager1.Toolbars["TxPelneroModulesToolbar"].Visible =
                        ((StateButtonTool)e.Tool).Checked;
                    break;
                }

                case Constants.Strings.CurrentCaseMenu:
                {
                    try
                    {
					    // Without the permission nothing happens and no message is shown. An
					    // exception from the report is shown in a message box.
					    if (Rallato.Shared.Legacy.Password.CheckRights(Password.EPermission.PrintTreatmentPlannerCaseDetails))
                        {
						    // Set the mouse to be an hourglass.
						    Cursor oldCursor = Cursor.Current;
						    Cursor.Current   = Cursors.WaitCursor;

                            // Reports on the current case chosen in the explorer bar, for the
                            // current patient.
                            TreatmentCaseBiz webRpt = new TreatmentCaseBiz(EPelneroModule.TreatmentPlanner);
						    webRpt.RunReport(m_selectedPatient, txExplorerBar1.CurrentCase);

						    // Reset the mouse's Current cursor.
						    Cursor.Current = oldCursor;
					    }
				    }
				    catch (Exception exc)
				    {
					    System.Windows.Forms.MessageBox.Show(exc.Message);
				    }
                    break;
                }

                case Constants.Strings.PatientCaseMenu:
                {
                    try
                    {
					    if (Rallato.Shared.Legacy.Password.CheckRights(Password.EPermission.PrintTreatmentPlannerCaseDetails))
                        {
						    // Set the mouse to be an hourglass.
						    Cursor oldCursor = Cursor.Current;
						    Cursor.Current = Cursors.WaitCursor;

						    // Reports all cases of the current patient, with no case selection
						    // involved.
						    PatientCaseReportBiz webRpt = new PatientCaseReportBiz();
						    webRpt.RunReport(m_selectedPatient);

						    // Reset the mouse's Current cursor.
						    Cursor.Current = oldCursor;
					    }
				    }
				    catch (Exception exc)
				    {
					    System.Windows.Forms.MessageBox.Show(exc.Message);
				    }
                    break;
                }

                case Constants.Strings.PracticeCaseMenu:
                {
                    try
                    {
					    if (Rallato.Shared.Legacy.Password.CheckRights(Password.EPermission.PrintTreatmentPlannerCaseDetails))
                        {
						    // Set the mouse to be an hourglass.
						    Cursor oldCursor = Cursor.Current;
						    Cursor.Current = Cursors.WaitCursor;

						    // Reports cases practice-wide, so no patient or case is passed.
						    PracticeCaseReportBiz webRpt = new PracticeCaseReportBiz();
						    webRpt.RunReport();

						    // Reset the mouse's Current cursor.
						    Cursor.Current = oldCursor;
					    }
				    }
				    catch (Exception exc)
				    {
					    System.Windows.Forms.MessageBox.Show(exc.Message);
				    }
                    break;
                }

                case Constants.Strings.CaseDetailView:
                {
                    // Set for case detail only view.
                    panelB.Dock = DockStyle.Fill;
                    // With panelC hidden, whichever of the chart or the progress notes it last
                    // held stays as it is.
                    panelC.Hide();
                    if (false == panelB.Visible)
                        panelB.Show();

                    // modify in main toolbar.
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesSmall.Appearance.Image;
                    // Copies this item's small and large icons onto the parent Layout tool, so the
                    // Layout button shows the layout now in use. Each layout branch repeats this
                    // with its own key.
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesLarge.Appearance.Image;
                    
                    // Used to set all other menu items states.
                    SetChartingViewMenuItemsState(e.Tool.Key);
                    break;
                }
                
                case Constants.Strings.ProgressNotesView:
                {
                    // Set for progress notes only view.
                    panelC.Dock = DockStyle.Fill;
                    // Progress notes only: panelC fills the form, panelB is hidden, and panelC
                    // shows the notes instead of the teeth chart.
                    panelB.Hide();
                    
                    if (false == panelC.Visible)
                        panelC.Show();

                    rallato2DTeethControl1.Hide();
                    progressNotes1.Show();

                    // modify in main toolbar.
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesSmall.Appearance.Image;
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesLarge.Appearance.Image;
                    
                    // Used to set all other menu items states.
                    SetChartingViewMenuItemsState(e.Tool.Key);
                    break;
                }
                
                case Constants.Strings.CaseDetailWithProgressNotes:
                {
                    // Set for case detail with progress notes view.
                    if (false == panelB.Visible)
                        panelB.Show();
                    // In the two combined layouts, panelB is docked to the top and panelC is shown
                    // with it.
                    panelB.Dock  = DockStyle.Top;
                    
                    if (false == panelC.Visible)
                        panelC.Show();
                    
                    rallato2DTeethControl1.Hide();
                    progressNotes1.Show();

                    // modify in main toolbar.
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesSmall.Appearance.Image;
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesLarge.Appearance.Image;
                    
                    // Used to set all other menu items states.
                    SetChartingViewMenuItemsState(e.Tool.Key);
                    break;
                }
                
                case Constants.Strings.CaseDetailWithPatientChart:
                {
                    // Set for case detail with patient chart view.
                    if (false == panelB.Visible)
                        panelB.Show();
                    panelB.Dock  = DockStyle.Top;
                    
                    if (false == panelC.Visible)
                        panelC.Show();
                    
                    // Same panel arrangement as case detail with progress notes, but panelC shows
                    // the teeth chart instead of the notes.
                    rallato2DTeethControl1.Show();
                    progressNotes1.Hide();

                    // modify in main toolbar.
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Patient Chart"].SharedProps.AppearancesSmall.Appearance.Image;
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Patient Chart"].SharedProps.AppearancesLarge.Appearance.Image;
                    
                    // Used to set all other menu items states.
                    SetChartingViewMenuItemsState(e.Tool.Key);
                    break;
                }
                
                case Constants.Strings.PatientChartView:
                {
                    // Set for patient chart only view.
                    panelC.Dock = DockStyle.Fill;
                    // Patient chart only: panelC fills the form and shows the chart, and panelB is
                    // hidden.
                    panelB.Hide();
                    
                    if (false == panelC.Visible)
                        panelC.Show();

                    rallato2DTeethControl1.Show();
                    progressNotes1.Hide();

                    // modify in main toolbar.
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Patient Chart Only"].SharedProps.AppearancesSmall.Appearance.Image;
                    ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = 
                        ultraToolbarsManager1.Tools["View_Layout_View Patient Chart Only"].SharedProps.AppearancesLarge.Appearance.Image;
                    
                    // Used to set all other menu items states.
                    SetChartingViewMenuItemsState(e.Tool.Key);
                    break;
                }
                
                case Constants.Strings.ProcedureInformation:
                {
                    ProcedureInfoDialog	procInfoDlg = new ProcedureInfoDialog();

                    procInfoDlg.ShowDialog();

                    // The case detail is refreshed only when the dialog returns OK and a case is
                    // selected. It is also skipped while Select All Columns is running, since that
                    // branch refreshes once at its end.
                    if (procInfoDlg.DialogResult == DialogResult.OK && txExplorerBar1.CurrentCase != null && !m_selectAllColumnsPressed)
                    {
                        webBrowser1.RefreshCaseDetail();    
                    }     

                    break;
                }

                case Constants.Strings.SelectOtherFeeSchedule:
                {
                    SelectFeeScheduleForm	feeScheduleForm = new SelectFeeScheduleForm();
                    
                    feeScheduleForm.ShowDialog();

                    if (feeScheduleForm.DialogResult == DialogResult.OK)
                    {
                        // The chosen fee schedule id is stored on the menu item before the
                        // refresh, so the Other Fee column can use it.
                        SetOtherFeeScheduleMenuItemData(feeScheduleForm.SelectedFeeID);
                        webBrowser1.RefreshCaseDetail();
                    }
                    break;
                }

                case Constants.Strings.SelectAllColumns:
                {
                    // Set for the whole loop and refresh below, and cleared afterwards. The
                    // Procedure Information branch tests this flag before refreshing.
                    m_selectAllColumnsPressed = true;

                    // Walks every tool and checks only the fourteen column keys; all other tools
                    // are left alone. This branch can only check columns, never uncheck them.
                    foreach(ToolBase tool in ultraToolbarsManager1.Tools)
                    {
                        switch(tool.Key)
                        {
                            case Constants.Strings.DateEntered:
                            case Constants.Strings.ProcedureDate:
                            case Constants.Strings.Code:
                            case Constants.Strings.Tooth:
                            case Constants.Strings.Surface:
                            case Constants.Strings.Description: 
                            case Constants.Strings.ProcedureNotes:
                            case Constants.Strings.ShowAppointmentInfo:
                            case Constants.Strings.Fee:
                            case Constants.Strings.OtherFee:
                            case Constants.Strings.PatientPortion:
                            case Constants.Strings.PrimaryDentalInsEst:
                            case Constants.Strings.SecondaryDentalInsEst:
                            case Constants.Strings.PreAuth:
                                ((StateButtonTool)ultraToolbarsManager1.Tools[tool.Key]).Checked = true;
                                break;
                        }
                    }
                    
                    // One refresh after all the columns are checked.
                    webBrowser1.RefreshCaseDetail();
                    m_selectAllColumnsPressed = false;
					break;
                }

                case Constants.Strings.MedicalAlerts:
                {
					// Medical alerts are reloaded only when the dialog returns true.
					if (Rallato.Shared.Legacy.LegacyFuncs.DisplayMedAlerts(this.Handle, m_selectedPatient.PatientId))
						m_selectedPatient.Klugde_RefreshMedicalAlerts();
                    break;
                }

                case Constants.Strings.MoreInformation:
                {
                    // Without the EditPatientDef right, the item does nothing.
                    if (Password.CheckRights(Password.EPermission.EditPatientDef))
                        MoreInformationForm.Launch(this, m_selectedPatient.PatientId);
					break;
                }

                case Constants.Strings.PatientReferrals:
                {
					Rallato.Shared.Legacy.ReferralFuncs.LaunchPatientNameReferralDlg(m_selectedPatient.PatientId);
					// Referrals are reloaded every time, whatever the dialog did.
					m_selectedPatient.Kludge_RefreshPatientReferral();	// patient refreal may have changed
					break;
                }

                case Constants.Strings.PatientPicture:
                {
                    string sCmdLine = "/ID" + m_selectedPatient.PatientId.ToString();

                    // Passes only the patient id, for example "/ID42". Questionnaire and Rx use
                    // the same helper, each with its own name string.
                    LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", sCmdLine);

                    break;
                }

                case Constants.Strings.PatientAlerts:
                {
					if (Rallato.Shared.Legacy.LegacyFuncs.SetupPatientAlert(this.Handle, m_selectedPatient.PatientId))
						m_selectedPatient.Klugde_RefreshPatientAlerts();
                    break;
                }

                case Constants.Strings.Ledger:
                {
                    // The ledger, family file, chart, appointment book, query and DxWeb go through
                    // SwitchToModule. Office, Journal, Document Center and the two managers go
                    // through LaunchPelneroApp with an explicit command line.
                    SwitchToModule("Ledger.exe");
                    break;
                }

                case Constants.Strings.FamFile:
                {
                    SwitchToModule("FamFile.exe");
                    break;
                }

                case Constants.Strings.Chart:
                {
                    SwitchToModule("Chart.exe");
                    break;
                }

                case Constants.Strings.Appointment:
                {
                    SwitchToModule("apptbook.exe");
                    break;
                }

                case Constants.Strings.Office:
                {
                    RallatoLauncherFuncs.LaunchPelneroApp("office.exe", "");
                    break;
                }

                case Constants.Strings.Query:
                {
                    // Query opens only when a valid patient is selected.
                    if (m_selectedPatient.IsValid)
                        SwitchToModule("query.exe");
                    break;
                }

                case Constants.Strings.QuickLabels:
                {
                    if (m_selectedPatient.IsValid)
                        LegacyFuncs.PrintQuickLabel(this.Handle, m_selectedPatient.PatientId, EPelneroModule.TreatmentPlanner);
                    break;
                }

                case Constants.Strings.SendMessage:
                {
                    // The e-mail is sent for the patient together with the patient's primary
                    // provider id.
                    if (m_selectedPatient.IsValid)
                        LegacyFuncs.SendPatientEMail(this.Handle, m_selectedPatient.PatientId, m_selectedPatient.PrimaryProvider.ProviderId, EPelneroModule.TreatmentPlanner, EPatientAlertDisplayAreas.AppShortcut);
                    break;
                }

                case Constants.Strings.CreateCommunicationCall:
                {
                    // The recall display is keyed by the guarantor's id, not the patient's.
                    if (m_selectedPatient.IsValid)
                        LegacyFuncs.CreateRecallDisplay(this.Handle, m_selectedPatient.GuarantorId);
                    break;
                }

                case Constants.Strings.PatientQuestions:
                {
                    string sCmdLine = "/ID" + m_selectedPatient.PatientId.ToString();

                    LaunchPelneroFlagExit("Questionaire_Exited", "Questionnaire.exe", sCmdLine);
                    break;
                }

                case Constants.Strings.DxRx:
                {
					// The Rx alert popup needs a valid patient, but RallatoRx.exe is launched
					// either way.
					if (m_selectedPatient.IsValid)
						LegacyFuncs.PopupPatientAlert(this.Handle, m_selectedPatient.PatientId, EPatientAlertDisplayAreas.Rx);

					// For window handle 1234 and patient 42, this builds "/1 /H=1234 /P=42".
					string sCmdLine = "/1 /H=" + Handle + " /P=" + m_selectedPatient.PatientId;
                    LaunchPelneroFlagExit("Rx_Exited", "RallatoRx.exe", sCmdLine);
                    break;
                }

                case Constants.Strings.RallatoJournal:
                {
                    // For patient 42 the line becomes "/K=DTXOJ/V=42". Without a valid patient it
                    // stays "/K=DTXOJ".
                    string sCmdLine = "/K=DTXOJ";
					if (m_selectedPatient.IsValid)
						sCmdLine += "/V=" + m_selectedPatient.PatientId.ToString();

                    RallatoLauncherFuncs.LaunchPelneroApp("Journal.exe", sCmdLine);
                    break;
                }

                case Constants.Strings.OtherDocuments:
                {
                    string sCmdLine = "/ID" + m_selectedPatient.PatientId.ToString();
                    RallatoLauncherFuncs.LaunchPelneroApp("Document.Center.exe", sCmdLine);
                    break;
                }

                case Constants.Strings.DxWeb:
                {
                    SwitchToModule("DxWeb.exe");
                    break;
                }

    	        case Constants.Strings.pelneRolink:
		        {
			        RallatoLauncherFuncs.LaunchPelneroLink();
			        break;
		        }

                case Constants.Strings.TreatmentMgr:
                {
                    // The treatment manager and the lab case manager are both started with "/s"
                    // and no patient id.
                    RallatoLauncherFuncs.LaunchPelneroApp("TPMan.exe", "/s");
                    break;
                }

                case Constants.Strings.LabCaseMgr:
                {
                    RallatoLauncherFuncs.LaunchPelneroApp("LabTrack.exe", "/s");
                    break;
                }
            }
        }


		#region ICustomizable Members

		/// <summary>
		/// Restores saved settings in this order: toolbars, form position and size, window state,
		/// the two splitter positions, then the checked state of tagged tools. When savedSettings
		/// is null, none of them is applied.
		/// </summary>
		public void ApplyResourceSetting(Rallato.Customizer.CustomizationInfo CustInfo, object savedSettings)
		{
			CustomizerCollection custCollection = (CustomizerCollection)savedSettings;

			if (custCollection != null)
			{
				// apply the toolbar settings
				custCollection.ApplyUltraToolbarManager(m_ToolbarMgrKey, ultraToolbarsManager1);

				// apply the form position and size
				custCollection.ApplyFormPosAndSize(m_FormPosAndSizeKey, this);
				custCollection.ApplyFormState(m_FormStateKey, this);
				// The stored splitter values are unboxed with a cast to int, and the saved check
				// states below with a cast to bool.
				splitter1.SplitPosition = (int)custCollection.GetItem("TXSP1");
				splitter2.SplitPosition = (int)custCollection.GetItem("TXSP2");

				// load the check box setting...
				foreach (ToolBase tool in ultraToolbarsManager1.Tools)
				{
					// Only tools tagged "SaveMenuItemButtonState" get their checked state
					// restored, each read under its own tool key.
					if (tool.Tag != null &&
						tool.Tag.ToString() == "SaveMenuItemButtonState")
					{
						((StateButtonTool)ultraToolbarsManager1.Tools[tool.Key]).Checked = 
							(bool)custCollection.GetItem(tool.Key);
					}
				}
			}
		}

		public bool SkipSave(Rallato.Customizer.CustomizationInfo CustInfo)
		{
			// Returns false for any CustomizationInfo.
			return false;
		}

		#endregion
    }
}
