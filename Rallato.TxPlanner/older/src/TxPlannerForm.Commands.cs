/*
 * Starts the treatment planner and handles its toolbar commands. Main opens a session, checks the
 * start permission, reads an optional patient id from the command line, gets the form from the
 * splash screen, preselects that patient and runs the message loop. ApplyResourceSetting restores
 * saved state from a customizer collection: toolbar, form position and state, splitters, checked
 * state buttons, the default case template and the case expiration range. The toolbar click
 * handler dispatches on the tool key string. Most of its cases read or refresh m_selectedPatient,
 * switch the case-detail and progress-notes panels, or launch another executable with the patient
 * id and window handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

using Rallato.POAssist;

using Rallato.Shared.Legacy;
using Rallato.Shared.Forms;
using Rallato.Shared.Forms.SelectFeeSchedule;
using Rallato.Shared.Nondb;

using Rallato.Splash;

using Rallato.PORep.TreatmentPlan;
using Rallato.PORep;
using Rallato.PORep.Misc.SelectPatient;

using Rallato.Persist;

using Rallato.RptArchitect.TxPlanner;

using Rallato.Controls.Tx;
using Rallato.Controls.Tx.Helper_Forms;
using Rallato.Controls.ProgressNotes;
using Rallato.Customizer;


namespace Rallato.TxPlanner
	{
	public partial class TxPlannerForm : System.Windows.Forms.Form, ICustomizable
		{
		/// <summary>
		/// Windows Forms and the ActiveX browser control need a single-threaded apartment on the
		/// thread that runs the message loop.
		/// </summary>
		[STAThread]
		static void Main( string[] args)
			{
			// The session is created before the rights check and disposed after the if block, so
			// it is released whether or not the planner starts.
			OpenDummySession splsDS = new OpenDummySession();
			//	Check if the user has the correct permissions to start TxPlanner
			if ( splsDS.IsViable && Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.TxPlanner) )
				{
				try
					{
					// A result of 0 means no usable patient id was given, and it also suppresses
					// the automatic selection below.
					int patientId = ProcessCommandLine( args );
				
					// The splash screen builds the form and receives the patient id. A null result
					// skips Run, so the process ends after disposing the session.
					TxPlannerForm form2 = (TxPlannerForm) SplashForm.LaunchForm(SplashForm.ESplashFormFlavor.TreatmentPlanner, typeof(TxPlannerForm), patientId);

					if (form2 != null)
						{
						// if we had a valid patient ID from command line, then auto select that patient:
						if ( patientId != 0 )
							form2.m_selectedPatient.Select( patientId );

						// Blocks until the main form closes or Application.Exit is called from the
						// Exit command.
						Application.Run(form2);
						}
					}
				catch (Exception ex)
					{
					// Any exception from parsing, launching or running the form ends up here, and
					// control then falls through to the session dispose.
					MessageBox.Show( ex.Message, "Pelnero Dental Systems, Inc." );
					}
				}

			splsDS.Dispose();
			}

		/// <summary>
		/// Scans the arguments from last to first and stops at the first one, counted from the end,
		/// that begins with /ID in any case, so a later /ID wins over an earlier one. For { "/X",
		/// "/ID", "42" } it returns 42 from the following argument; for { "/id57" } it returns 57
		/// from the suffix.
		/// </summary>
		static int ProcessCommandLine( string[] args )
			{
			int patientId = 0;

			int i = args.Length;
			// The post-decrement tests the old value, so the body sees indexes Length-1 down to 0
			// and an empty array returns 0 at once.
			while ((i--) > 0)
				{
				string curArg = args[i].Trim();
				// Compares only the first three characters, ignoring case, so "/ID", "/id42" and
				// "/IDxyz" all match.
				if ( String.Compare( "/ID", 0, curArg, 0, 3, true ) == 0 )
					{
					try
						{
						// A bare "/ID" takes its value from the next argument. Any conversion or
						// index exception goes to the catch before patientId is assigned, so it
						// stays 0.
						if ( curArg.Length == 3 && i + 1 <= args.Length )
							patientId = Convert.ToInt32(args[i + 1]);
						else
							patientId = Convert.ToInt32(curArg.Substring(3));
						}
					catch ( Exception )
						{
						Console.WriteLine( "Unable to parse command line" );
						}
					// The loop stops after the first match even when parsing failed, so earlier
					// /ID arguments are never tried.
					break;
					}
				}

			return patientId;
			}

		/// <summary>
		/// Reloads the selected patient only when the progress notes report a procedure change,
		/// showing the wait cursor during the reload.
		/// </summary>
		private void CheckForTPProcedureChangeEvent(bool procedureChanged, Rallato.Controls.ProgressNotes.ProgressNotes sender)
			{
			if (procedureChanged && m_selectedPatient != null)
				{
				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				m_selectedPatient.Refresh();
				Cursor.Current = oldCursor;
				}
			}

		#region *** Customizer Code ***
		/// <summary>
		/// A null or missing collection leaves every setting as it is. The toolbar manager is
		/// restored before the state-button loop, because that loop looks tools up in the restored
		/// manager.
		/// </summary>
		public void ApplyResourceSetting( CustomizationInfo CustInfo, object savedSettings )
		{
			CustomizerCollection TempColl = (CustomizerCollection) savedSettings;
			if (TempColl == null) return;

			TempColl.ApplyUltraToolbarManager( m_ToolbarMgrKey, ultraToolbarsManager1 );
			TempColl.ApplyFormPosAndSize( m_FormPosAndSizeKey, this );
			TempColl.ApplyFormState( m_FormStateKey, this );

			// Splitter positions are stored as boxed ints under fixed keys, and the cast requires
			// an int value to be present.
			splitter1.SplitPosition = (int) TempColl.GetItem("TXSP1");
			splitter2.SplitPosition = (int) TempColl.GetItem("TXSP2");
		
			//	Since the toolbar manager has some state buttons (saved under the SaveMenuItemButtonState
			//	key we have to do some more stuff here.
		
			foreach (ToolBase tool in ultraToolbarsManager1.Tools)
				{	if (tool.Tag != null)
					{
					// Only tools tagged with this string have their checked state saved, under the
					// tool's own key, so each such tool must be a StateButtonTool.
					if (tool.Tag.ToString() == "SaveMenuItemButtonState")
						{
						StateButtonTool menuItem = (StateButtonTool) ultraToolbarsManager1.Tools[tool.Key];
						menuItem.Checked = (bool) TempColl.GetItem(tool.Key);
						}
					}
				}

			// Restore which template is the default template for new cases.
			int defaultNoteTemplateIdFromConfFile = (int) TempColl.GetItem("DEFCASENOTEID");
			// The configured id is set first so it remains even when no loaded template matches. A
			// match then also sets the template object, and if several match, the last one wins.
			Rallato.Controls.Tx.TxCaseHelper.DefaultCaseTemplateRecordID = defaultNoteTemplateIdFromConfFile;
			EntityCollection col = TxTemplateNameRecord.LoadAll();
			foreach (TxTemplateNameRecord templ in col)
				{
				if (templ.NoteTemplateId == defaultNoteTemplateIdFromConfFile)
					{
					Rallato.Controls.Tx.TxCaseHelper.DefaultCaseTemplate = templ;
					Rallato.Controls.Tx.TxCaseHelper.DefaultCaseTemplateRecordID = (int) templ.NoteTemplateId;
					}
				}
			
			// Restore the case expiration date range
			int expirationIndex = (int) TempColl.GetItem("DEFCASEEXPDATEINDEX");
			// The stored int is narrowed to Int16 before the cast to the date-range enum.
			Rallato.Controls.Tx.TxCaseHelper.CurrentFDR = (EFutureDateRange)(Int16)expirationIndex;
		}

		/// <summary>
		/// Returns false on every call.
		/// </summary>
		public bool SkipSave( CustomizationInfo CustInfo )
		{
			return false;
		}
		#endregion
	

	
		/// <summary>
		/// Dispatches on the tool key string, so each case label must match a key defined in the
		/// toolbar manager exactly, spaces and dots included.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
			{
			switch( e.Tool.Key )
				{
				case "SelectPatient":
					{
					//	launch the selectpatient dialog and update the picture
					//	if the selection has changed.
					bool patientChanged = false;
					// The dialog receives the patient by reference and may replace
					// m_selectedPatient. It sets patientChanged when the selection differs.
					SelectPatientForm.Launch( this, ref m_selectedPatient, ref patientChanged,
						Password.GetLoggedUserId(), EPelneroModule.TreatmentPlanner );
					if (patientChanged)
						UpdatePatientPicture();
					}
					break;
				case "Refresh":
					Cursor myCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					// The previous cursor is saved and put back so the wait cursor lasts only for
					// the reload.
					m_selectedPatient.Refresh();
					Cursor.Current = myCursor;
					break;
				case "OtherAppointments":
					if (m_selectedPatient.IsValidPatient)
						LegacyFuncs.ShowOtherAppointmentsList(m_selectedPatient.PatientId);
					break;
				case "SwitchToPresenterMenuItem":
					{
					// pseudo-TCCapture the TP case id.
					Rallato.POAssist.Progress.TxCases.TxCase curCase = txExplorerBar1.CurrentCase;
					// -1 is sent when no case is open. For example, patient 42, handle 1234 and no
					// case give "/ID42 /CHND1234/DATE0 /CASEID-1".
					int caseId = curCase == null ? -1 : curCase.CaseId;
					if (curCase!=null)
						Rallato.Controls.Tx.TxCaseHelper.CreateProposedStatus(curCase);

					//	Since we are already here save out the user desktop settings.
					Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.SaveToCustFile();
					
					string args = "/ID" + m_selectedPatient.PatientId.ToString() + " /CHND" +
						this.Handle.ToString() + "/DATE0 /CASEID" + caseId;

					// The desktop settings are saved before the other program starts.
					RallatoLauncherFuncs.LaunchPelneroApp("Presenter.exe", args);
					}
					break;
				case "Exit":
					// Ends the message loop started in Main, after which Main disposes the
					// session.
					System.Windows.Forms.Application.Exit();
					break;
				case "HelpAboutMenuItem":
					HelpAboutForm.Launch(this, EHelpAboutModule.TreatmentPlanner);
					break;
				case "Contents":
					System.Windows.Forms.Help.ShowHelp( this, helpfile, System.Windows.Forms.HelpNavigator.TableOfContents );
					break;

				case "Edit_Update Treatment Plan Fees. . .":
					Boolean feesChanged = false;
					// The dialog sets feesChanged, and the patient is reloaded only when it is
					// true.
					UpdateFeesForm.Launch(this, EPelneroModule.TreatmentPlanner, m_selectedPatient, ref feesChanged );
					if ( feesChanged )
						{
						// Refresh the data grid to pick up the recalculated fees
						m_selectedPatient.Refresh();
						}
					break;
				case "Needed":
					// Applies the status to whatever the explorer bar currently has selected.
					// Clear below uses None the same way.
					txExplorerBar1.SetSelectedPreAuthStatuses( EPreAuthStatus.Needed );
					break;
				case "Clear":
					txExplorerBar1.SetSelectedPreAuthStatuses( EPreAuthStatus.None );
					break;
				case "View_Use Dental Plan Maximums":
					// No data changes here beyond reloading the patient.
					m_selectedPatient.Refresh();
					break;
				case "View_Primary Dental Insurance Notes":
					TxInsuranceNoteForm.Launch( InsClassEnum.Primary, m_selectedPatient );
					break;
				case "View_Secondary Dental Insurance Notes":
					TxInsuranceNoteForm.Launch( InsClassEnum.Secondary, m_selectedPatient );
					break;
				case "View_Insurance Benefits":
					TxInsuranceBenefitsDetailsForm.Launch( m_selectedPatient );
					break;
					
				case "View_Toolbars_Treatment Planner":
					// Visibility of each toolbar follows the Checked value of the state button
					// that was clicked.
					ultraToolbarsManager1.Toolbars["TxPlannerToolbar"].Visible =
					((StateButtonTool) e.Tool).Checked;
					break;
					
				case "View_Toolbars_Patient Information":
					ultraToolbarsManager1.Toolbars["TxPatientInfoToolbar"].Visible =
					((StateButtonTool) e.Tool).Checked;
					break;
					
				case "View_Toolbars_Pelnero Modules":
					ultraToolbarsManager1.Toolbars["TxPelneroModulesToolbar"].Visible =
					((StateButtonTool) e.Tool).Checked;
					break;
				case "CurrentCase":
					try
						{
						// The three report cases require the same permission. Without it the click
						// does nothing, and any report exception is shown in a message box instead
						// of escaping the handler.
						if (Rallato.Shared.Legacy.Password.CheckRights
							(Rallato.Shared.Legacy.Password.EPermission.TxPlanner_DTR))
							{
							// Set the cursor to a busy cursor:
							Cursor arrow = Cursor.Current;
							Cursor.Current = Cursors.WaitCursor;
							TreatmentCaseBiz txCase = new TreatmentCaseBiz( EPelneroModule.TreatmentPlanner );
							// The current case is passed as it is, even when none is open.
							txCase.RunReport( m_selectedPatient, txExplorerBar1.CurrentCase );
							// restore the cursor:
							Cursor.Current = arrow;
							}		
						}
					catch (Exception exc)
						{
						MessageBox.Show(exc.Message);
						}	
					break;
				case "Patient Case":
					try
						{
						if (Rallato.Shared.Legacy.Password.CheckRights
							(Rallato.Shared.Legacy.Password.EPermission.TxPlanner_DTR))
							{
							// Set the cursor to a busy cursor:
							Cursor arrow = Cursor.Current;
							Cursor.Current = Cursors.WaitCursor;
							PatientCaseReportBiz txCase = new PatientCaseReportBiz();
							txCase.RunReport( m_selectedPatient );
							// restore the cursor:
							Cursor.Current = arrow;
							}		
						}
					catch (Exception exc)
						{
						MessageBox.Show(exc.Message);
						}
					break;
				case "Practice Case":
					try
						{
						if (Rallato.Shared.Legacy.Password.CheckRights
							(Rallato.Shared.Legacy.Password.EPermission.TxPlanner_DTR))
							{
							// Set the cursor to a busy cursor:
							Cursor arrow = Cursor.Current;
							Cursor.Current = Cursors.WaitCursor;
							PracticeCaseReportBiz txCase = new PracticeCaseReportBiz();
							txCase.RunReport();
							// restore the cursor:
							Cursor.Current = arrow;
							}		
						}
					catch (Exception exc)
						{
						MessageBox.Show(exc.Message);
						}
					break;
				// These two keys are accepted but do nothing.
				case "View_View Treatment Plan Case Totals":
					break;
				case "View_View Treatment Plan Case Estimated Totals":
					break;
				case "View_Layout_View Case Detail Only":
					// Each layout docks its visible panel and copies the chosen item's small and
					// large images onto the View_Layout tool, so the dropdown shows the active
					// layout.
					panelB.Dock = System.Windows.Forms.DockStyle.Fill;
					panelC.Hide();
					if (!panelB.Visible) panelB.Show();
					ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image =
					ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesSmall.Appearance.Image;
					ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image =
					ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesLarge.Appearance.Image;
					break;
				case "View_Layout_View Progress Notes Only":
					panelC.Dock = System.Windows.Forms.DockStyle.Fill;
					panelB.Hide();
					if (!panelC.Visible) panelC.Show();
					ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image =
					ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesSmall.Appearance.Image;
					ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image =
					ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesLarge.Appearance.Image;
					break;
				case "View_Layout_View Case Detail with Progress Notes":
					if (!panelB.Visible) panelB.Show();
					// With both panels shown, panelB docks to the top and panelC keeps its own
					// docking for the rest of the space.
					panelB.Dock = System.Windows.Forms.DockStyle.Top;
					if (!panelC.Visible) panelC.Show();
					ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image =
					ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesSmall.Appearance.Image;
					ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image =
					ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesLarge.Appearance.Image;
					break;
					
				//	******************************
				//	Case Detail Column Management
				//	******************************
					
				case "View_Procedure Information_Date Entered":
				case "View_Procedure Information_Procedure Date":
				case "View_Procedure Information_Procedure Code":
				case "View_Procedure Information_Tooth":
				case "View_Procedure Information_Surface":
				case "View_Procedure Information_Description":
				case "View_Procedure Information_Procedure Notes":
				case "View_Procedure Information_Show Appointment Info":
				case "View_Procedure Information_Fee":
				case "View_Procedure Information_Other Fee":
				case "View_Procedure Information_Patient Portion":
				case "View_Procedure Information_Primary Dental Insurance Estimate":
				case "View_Procedure Information_Secondary Dental Insurance Estimate":
				case "View_Procedure Information_Pre-Est":
					if (txExplorerBar1.CurrentCase != null && !m_selectAllColumnsPressed)
						axWebBrowser1.RefreshCaseDetail();
					break;

				case "View_Procedure Information_Select Other Fee. . .":
					// The fee id is stored and the detail refreshed only when the dialog closes
					// with OK.
					SelectFeeScheduleForm feeScheduleDetails = new SelectFeeScheduleForm();
					feeScheduleDetails.ShowDialog();
					if (feeScheduleDetails.DialogResult == DialogResult.OK)
						{
						SetOtherFeeScheduleMenuItemData( feeScheduleDetails.SelectedFeeID );
						axWebBrowser1.RefreshCaseDetail();
						}
					break;
				case "View_Procedure Information_Select All Columns":
					// The flag is set before any button is checked and cleared after the single
					// refresh.
					m_selectAllColumnsPressed = true;
					// This key list must stay the same as the column cases above, or a column will
					// be left out of Select All or of the refresh.
					foreach(ToolBase collectionItem in ultraToolbarsManager1.Tools)
						{
						switch (collectionItem.Key)
							{
							case "View_Procedure Information_Date Entered":
							case "View_Procedure Information_Procedure Date":
							case "View_Procedure Information_Procedure Code":
							case "View_Procedure Information_Tooth":
							case "View_Procedure Information_Surface":
							case "View_Procedure Information_Description":
							case "View_Procedure Information_Procedure Notes":
							case "View_Procedure Information_Show Appointment Info":
							case "View_Procedure Information_Fee":
							case "View_Procedure Information_Other Fee":
							case "View_Procedure Information_Patient Portion":
							case "View_Procedure Information_Primary Dental Insurance Estimate":
							case "View_Procedure Information_Secondary Dental Insurance Estimate":
							case "View_Procedure Information_Pre-Est":
								((StateButtonTool) ultraToolbarsManager1.Tools[collectionItem.Key]).Checked = true;
								break;
							default:
								break;
							}
						}
					axWebBrowser1.RefreshCaseDetail();
					m_selectAllColumnsPressed = false;
					break;
				case "MedAlertsMenuItem":
					// The medical alerts are reloaded only when the display call returns true.
					if ( Rallato.Shared.Legacy.LegacyFuncs.DisplayMedAlerts(this.Handle, m_selectedPatient.PatientId) )
						m_selectedPatient.Klugde_RefreshMedicalAlerts();
					break;

				case "SwitchToMoreInformation":
					// Opens the more-information form only for users who have that permission.
					if ( Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.MoreInformation) )
						MoreInformationForm.Launch(this, m_selectedPatient.PatientId, false);
					break;
				case "SwitchToPatRefsMenuItem":
					Rallato.Shared.Legacy.ReferralFuncs.LaunchPatientNameReferralDlg(m_selectedPatient.PatientId);
					// The referral data is reloaded after the dialog whether or not anything
					// changed.
					m_selectedPatient.Kludge_RefreshPatientReferral();
					break;
				case "SwitchToPatPictMenuItem":
					// The patient id is passed as "/ID" followed by the number, for example
					// "/ID42".
					LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", "/ID" + m_selectedPatient.PatientId.ToString());
					break;
				case "SwitchToPatAlertsMenuItem":
					if (Rallato.Shared.Legacy.LegacyFuncs.SetupPatientAlert(this.Handle, m_selectedPatient.PatientId))
						m_selectedPatient.Klugde_RefreshPatientAlerts();
					break;
				case "SwitchToLedgerMenuItem":
					SwitchToModule("Ledger.exe");
					break;
				case "SwitchToFamFileMenuItem":
					SwitchToModule("FamFile.exe");
					break;
				case "SwitchToPelneroChartMenuItem":
					SwitchToModule("Chart.exe");
					break;
				case "SwitchToApptsMenuItem":
					SwitchToModule("apptbook.exe");
					break;
				case "SwitchToOfficeManagerMenuItem":
					RallatoLauncherFuncs.LaunchPelneroApp("office.exe", "");					
					break;
				case "SwitchToQuickLettersMenuItem":
					// These cases return instead of breaking when no valid patient is selected.
					// Nothing follows the switch, so the effect is the same.
					if (m_selectedPatient.IsValidPatient == false)
						return;
					SwitchToModule("query.exe");
					break;
				case "SwitchToQuickLabelsMenuItem":
					if (m_selectedPatient.IsValidPatient == false)
						return;

					LegacyFuncs.PrintQuickLabel(this.Handle, m_selectedPatient.PatientId, EPelneroModule.TxPlanner);
					break;
				case "SwitchToSendMsgMenuItem":
					if (m_selectedPatient.IsValidPatient == false)
						return;
					EmailFuncs.SendPatientEMail(base.Handle, new SelectPatientRecord(m_selectedPatient.PatientId),
						EPelneroModule.TxPlanner, EPatientAlertDisplayAreas.SendPatientMessage);
					break;
				case "SwitchToCCMenuItem":
					if (m_selectedPatient.IsValidPatient == false)
						return;
					LegacyFuncs.CreateRecallDisplay(this.Handle, this.m_selectedPatient.GuarantorId);
					break;
				case "SwitchToPatQuestMenuItem"://Patient Questionare
					if (m_selectedPatient.IsValidPatient == false)
						return;
					{
					// Patient id and window handle are separated by a space, for example "42
					// 1234".
					string launchArgs = String.Format( "{0} {1}", m_selectedPatient.PatientId, this.Handle  );
					LaunchPelneroFlagExit( "Questionaire_Exited", "PatQues.exe", launchArgs );
					}
					break;
				case "SwitchToRxMenuItem":
					if ( m_selectedPatient.IsValidPatient == false )
						return;
					{
					// Patient 42 and handle 1234 give "/1 /H=1234 /P=42".
					string launchArgs = string.Format("/1 /H={0} /P={1}", this.Handle.ToString(), m_selectedPatient.PatientId);
					LaunchPelneroFlagExit("Rx_Exited", "RallatoRx.exe", launchArgs);
					}
					break;
				case "SwitchToOfficeJournalMenuItem":
					{
					// The patient part is added with no space: "/K=DTXOJ/V=42" with a valid
					// patient, or only "/K=DTXOJ" without one.
					string launchArgs = "/K=DTXOJ";
					if ( m_selectedPatient.IsValidPatient )
						launchArgs += "/V=" + m_selectedPatient.PatientId.ToString();
					RallatoLauncherFuncs.LaunchPelneroApp( "Journal.exe", launchArgs );
					}
					break;
				case "SwitchToDocCenterMenuItem":
					{
					// Unlike most launch cases, this one passes the patient id without checking
					// IsValidPatient.
					string launchArgs = "/DTXDC /ID"+m_selectedPatient.PatientId.ToString();
					RallatoLauncherFuncs.LaunchPelneroApp( "DocCenter.exe", launchArgs );
					}
					break;
				case "SwitchToDxWebMenuItem":
					SwitchToModule("DxWeb.exe");
					break;
				case "SwitchTopelneRolinkMenuItem":
					RallatoLauncherFuncs.LaunchPelneroLink();
					break;
				case "SwitchToTreatmentMgrMenuItem":
					// Both manager programs get the fixed "/s" argument and no patient id.
					RallatoLauncherFuncs.LaunchPelneroApp( "TPMan.exe", "/s" );
					break;
				case "SwitchToLCMgrMenuItem":
					RallatoLauncherFuncs.LaunchPelneroApp("LabTrack.exe", "/s");
					break;
				}
			}
		}
	}
