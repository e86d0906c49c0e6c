/*
 * Persists and restores the Treatment Planner window's customization, and keeps its
 * patient-related toolbar tools, icons and title in step with the selected patient. GetSaveSetting
 * gathers toolbar layout, form position, splitter positions, checked state buttons, the default
 * case note template and the expiration date range index into one keyed collection. Load applies
 * customization and pane settings, then builds the Other Fee menu item; Closed saves both again
 * and removes per-process temporary files. Patient change events and the registered select-patient
 * window message act on the shared m_selectedPatient, and the toolbar helpers read it. External
 * programs can be started with an Exited handler that refreshes the matching icon when they close.
 */
using Rallato.Customizer;
using Rallato.Controls;
using Rallato.Controls.Tx;
using Rallato.POAssist;
using Rallato.RptArchitect;
using Rallato.Shared;
using Rallato.Shared.Legacy;
using Rallato.Shared.StartupInfo;
using Rallato.Shared.Nondb;
using Rallato.Shared.Forms;
using Rallato.PORep;
using Rallato.PORep.Finance;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace Rallato.TxPlanner
{
	public partial class TxPlannerForm : System.Windows.Forms.Form, Rallato.Customizer.ICustomizable
	{
		#region --- Monolith Implementation of ICustomizable ---
		/// <summary>
		/// Builds a CustomizerCollection of keyed values and returns it as a plain object to
		/// satisfy ICustomizable; each key written here names one saved value.
		/// </summary>
		public object GetSaveSetting(CustomizationInfo CustInfo)
		{
			CustomizerCollection theCustomizerCollection = new CustomizerCollection();

			// The toolbar manager and the form's position, size and state are stored under keys
			// held in fields, unlike the literal string keys used below.
			theCustomizerCollection.AddUltraToolbarManager( m_ToolbarMgrKey, ultraToolbarsManager1 );

			theCustomizerCollection.AddFormPosAndSize( m_FormPosAndSizeKey, this );
			theCustomizerCollection.AddFormState( m_FormStateKey, this );
			
			// Save Splitter positions
			theCustomizerCollection.AddItem( "TXSP1", splitter1.SplitPosition );
			// The two splitters are stored by their SplitPosition under the fixed keys TXSP1 and
			// TXSP2.
			theCustomizerCollection.AddItem( "TXSP2", splitter2.SplitPosition );
            
			// Save State Button Items
			foreach( Infragistics.Win.UltraWinToolbars.ToolBase tool in ultraToolbarsManager1.Tools )
			{
				// Only tools whose Tag text is exactly "SaveMenuItemButtonState" are saved, each
				// under its own tool key. The as-cast result is dereferenced directly, so any tool
				// given this tag must be a StateButtonTool.
				if ( tool.Tag != null && tool.Tag.ToString() == "SaveMenuItemButtonState" )
				{
					theCustomizerCollection.AddItem( tool.Key, (tool as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked );
				}
			}

			// Save Default CaseNote
			if ( TxCaseHelper.DefaultCaseTemplate != null )
			{
				// The template id is stored as an int under DEFCASENOTEID.
				theCustomizerCollection.AddItem( "DEFCASENOTEID", (int) TxCaseHelper.DefaultCaseTemplate.NoteTemplateId );
			}
			else
			{
				// With no default template, 0 is written under the same key, so a stored 0 means
				// no default note template.
				theCustomizerCollection.AddItem( "DEFCASENOTEID", 0 );
			}

			// Save Default ExpirationDateRange
			theCustomizerCollection.AddItem( "DEFCASEEXPDATEINDEX", (int) TxCaseHelper.CurrentFDR );

			return theCustomizerCollection;
		}
		
		/// <summary>
		/// Fixed key string that identifies this form's customization record.
		/// </summary>
		public string LookupKey
		{
			get{return "TPPRSENT";} // Lookup key denotes that customization is for TxPlanner Application
		}
		#endregion

		/// <summary>
		/// Runs once the form has closed. The order is: set the closing flag, reset the patient
		/// menus, save customization, save pane settings, then delete temporary files.
		/// </summary>
		private void TxPlannerForm_Closed(object sender, System.EventArgs e)
		{
			// Set first, so the flag is already true while the reset and saves below run.
			TxCaseHelper.IsTxPlannerClosing = true;

			// Reset patient-related menu items
			SetPatientRelatedMenuItemState( false );
			// Saved after the patient-related tools have been disabled and the caption reset.
			Customization.Save( Password.GetLoggedUserId(), this );

            //Save the user settings to the user_OPTIONS.TXP
            TxCaseHelper.PaneBSettingOptions.SaveToCustFile();

            // Delete any txp temp files
            string strLocalPath = RegFuncs.GetPelneroExePath();
            // A single try covers the browser dispose and every deletion, so the first exception
            // stops all remaining deletions.
            try
            {
                axWebBrowser1.Dispose();
                // Temporary file names are keyed by process id. For id 4312 the loop deletes
                // strLocalPath + "4312_txcd0.txp" through "4312_txcd20.txp", 21 files. No
                // separator is added, so the exe path must already end with one. File.Delete does
                // not throw for a missing file.
                Process TpExe = Process.GetCurrentProcess();
                string strID = TpExe.Id.ToString();

                // 0-20 is all we have
                for ( int i = 0; i <= 20; ++ i )
                {
                    File.Delete( strLocalPath + strID + "_txcd" + i + ".txp" );
                }
            }
            catch ( Exception ex )
            {
                // Errors are only shown to the user; nothing is retried.
                MessageBox.Show( ex.Message );
            }
		}

		/// <summary>
		/// Order matters here: the pane settings must be loaded before
		/// SetOtherFeeScheduleMenuItemData reads their FeeScheduleId.
		/// </summary>
		private void TxPlannerForm_Load(object sender, System.EventArgs e)
		{
			// Customize MainView's ToolbarManager
			Customization.Apply( Password.GetLoggedUserId(), this );

            //Load the user settings to the user_OPTIONS.TXP
            TxCaseHelper.PaneBSettingOptions.LoadFromCustFile();

			// Load Other fee (Other than Standard fee & Contract fee)

			SetOtherFeeScheduleMenuItemData( TxCaseHelper.PaneBSettingOptions.FeeScheduleId );
			
			// Brings the form to the foreground once loading is done.
			Activate();
		}    
		
	
		/// <summary>
		/// Event Handler for OnPatientInfoChanged from PatientInfo to update UI when patient is selected or modified.
		/// </summary>
		private void OnPatientInfoChanged( object changedObject, POAEventArgs e )
		{
			// Only PatientCleared disables the patient tools; every other reason, including ones
			// not listed, enables them.
			switch ( e.Reason )
			{
				case EInfoChangedReason.PatientCleared:
					// Reset patient-related menu items
					SetPatientRelatedMenuItemState( false );
					break;
				// Shows the patient's alerts for the treatment planner area before the menus are
				// enabled.
				case EInfoChangedReason.PatientModified:
                    // bug 2081 - get Alert information when manual patient search has resulted in patient selection
                    LegacyFuncs.PopupPatientAlert( Handle, m_selectedPatient.PatientId, EPatientAlertDisplayAreas.TreatmentPlanner );

					// refresh all patient-related data
					SetPatientRelatedMenuItemState( true );

					break;
				case EInfoChangedReason.NewPatientSelected:
					// refresh all patient-related data
					SetPatientRelatedMenuItemState( true );
					break;
				// Any reason not handled above is treated as a patient being present.
				default:
					SetPatientRelatedMenuItemState( true );
					break;
			}
			// Runs for every reason, PatientCleared included, so m_selectedPatient must be a
			// usable object even when no patient is chosen.
			SetPatientRelatedMenuIcons( m_selectedPatient );
		}

		/// <summary>
		/// Set Patient-Related Menu (Tool) Items to corresponding states.
		/// </summary>
		private void SetPatientRelatedMenuItemState( bool patientSelected )
		{
			// Each of these tools simply follows patientSelected. The Patient Name caption is
			// reset to its placeholder text below and replaced only when a patient is present.
			ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToMoreInformation"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToQuickLettersMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToCCMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["SwitchToQuickLabelsMenuItem"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["View_Insurance Benefits"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["View_Use Dental Plan Maximums"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["View_View Treatment Plan Case Totals"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["View_View Treatment Plan Case Estimated Totals"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["View_Procedure Information"].SharedProps.Enabled = patientSelected;

			// First Patient tool item(Button) with nomenclature of patient's name
			( ultraToolbarsManager1.Tools["PatientNameToolbarItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).Caption = "Patient Name";
			ultraToolbarsManager1.Tools["CurrentCase"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["Patient Case"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["OtherAppointments"].SharedProps.Enabled = patientSelected;

			// The four insurance-dependent tools change only in this branch. When patientSelected
			// is false they keep whatever enabled state they last had.
			if ( patientSelected )
			{
				// Notes tools follow the matching insurance flag. Needed and Clear both follow
				// primary dental insurance only.
				ultraToolbarsManager1.Tools["View_Primary Dental Insurance Notes"].SharedProps.Enabled = patientSelected & m_selectedPatient.HasPrimaryDentalIns;
				ultraToolbarsManager1.Tools["View_Secondary Dental Insurance Notes"].SharedProps.Enabled = patientSelected & m_selectedPatient.HasSecondaryDentalIns;
				ultraToolbarsManager1.Tools["Needed"].SharedProps.Enabled = patientSelected & m_selectedPatient.HasPrimaryDentalIns;
				ultraToolbarsManager1.Tools["Clear"].SharedProps.Enabled = patientSelected & m_selectedPatient.HasPrimaryDentalIns;

				( ultraToolbarsManager1.Tools["PatientNameToolbarItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).Caption = m_selectedPatient.Name_LFMP;
			}

            //Set Text box to reflect selected patient
            String strText = FORM_DISPLAY_TEXT;
            // With a patient, the title becomes FORM_DISPLAY_TEXT + " - " + the privacy-formatted
            // name; without one, it is FORM_DISPLAY_TEXT alone.
            if ( patientSelected )
                strText += " - " + m_selectedPatient.Name_LFMP_Chart_PRIVACY;

            this.Text = strText;
		}

		/// <summary>
		/// Actual execution routine for switching to a module.
		/// </summary>
		private void SwitchToModule( string ModuleName )
		{
			// The selected patient goes on the command line; patient id 1057 gives "/ID1057".
			string strCommandString = "/ID" + m_selectedPatient.PatientId.ToString();

			bool bRetVal = false;

			// If the launch reports failure, only apptbook.exe has a fallback: it retries Appt.exe
			// with the same arguments and ignores that result. Other modules just fail quietly.
			bRetVal = RallatoLauncherFuncs.LaunchPelneroApp( ModuleName, strCommandString );
			if (!bRetVal)
			{
				if( ModuleName == "apptbook.exe" )
				{
					RallatoLauncherFuncs.LaunchPelneroApp("Appt.exe",strCommandString);
				}
			}
		}

		/// <summary>
		/// Set Icons for main Patient-related printiants
		/// </summary>
		private void SetPatientRelatedMenuIcons( Rallato.POAssist.Patient updateInfo )
		{
            // Each helper below sets the large and small images of one tool to either its normal
            // or its disabled variant, based on one Patient property.
            ResetMedicalAlertIcons( updateInfo );
			ResetPatientAlertIcons( updateInfo );
			ResetPatientPictureIcons( updateInfo );
			ResetRxIcons( updateInfo );
			ResetReferralIcons( updateInfo );
			ResetQuestionaireIcons( updateInfo );
		}
        /// <summary>
        /// Shows the active medical alert image only when HasMedicalAlerts is true.
        /// </summary>
        private void ResetMedicalAlertIcons( Rallato.POAssist.Patient updateInfo )
        {
            if( updateInfo.HasMedicalAlerts )
            {
                ( ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgMedAlerts ];
                ( ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgMedAlerts ];
            }
            else
            {
                ( ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgMedAlertsDisabled ];
                ( ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgMedAlertsDisabled ];
            }
        }
		private void ResetPatientAlertIcons( Rallato.POAssist.Patient updateInfo )
		{
			// Any alert color other than NoAlert shows the active patient alert image.
			if ( updateInfo.PatientAlert != Rallato.Shared.Legacy.ChartInfoIconColor.NoAlert )
			{
				( ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgPatAlerts ];
				( ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgPatAlerts ];
			}
			else
			{
				( ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgPatAlertsDisabled ];
				( ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgPatAlertsDisabled];
			}
		}

		private void ResetPatientPictureIcons( Rallato.POAssist.Patient updateInfo )
		{
			// A 32 by 32 picture of the patient is used for both sizes; with no picture, the
			// generic picture icon is restored.
			Image currentImage = updateInfo.GetPatientPicture(32, 32);
			if(currentImage != null)
			{
				((ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image) = currentImage;
				((ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image) = currentImage;
			}
			else
			{
				((ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image)=m_ImagesLarge[ (int)EToolbarButtons.imgPatPictures ];
				((ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image)=m_ImagesSmall[ (int)EToolbarButtons.imgPatPictures ];
			}
		}
		/// <summary>
		/// Shows the active Rx image only when HasRx is true.
		/// </summary>
		private void ResetRxIcons( Rallato.POAssist.Patient updateInfo )
		{
			if ( updateInfo.HasRx )
			{
				( ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgRX ];
				( ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgRX ];
			}
			else
			{
				( ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgRXDisabled ];
				( ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgRXDisabled ];
			}
		}
		/// <summary>
		/// Shows the active referral image only when HasReferral is true.
		/// </summary>
		private void ResetReferralIcons( Rallato.POAssist.Patient updateInfo )
		{
			if ( updateInfo.HasReferral )
			{
				( ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgPatRefs ];
				( ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgPatRefs ];
			}
			else
			{
				( ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgPatRefsDisabled ];
				( ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgPatRefsDisabled ];
			}
		}
		/// <summary>
		/// Shows the active questionnaire image only when HasQuestionaire is true.
		/// </summary>
		private void ResetQuestionaireIcons( Rallato.POAssist.Patient updateInfo )
		{
			if ( updateInfo.HasQuestionaire)
			{
				( ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgPatQues ];
				( ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgPatQues ];
			}
			else
			{
				( ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesSmall.Appearance.Image = m_ImagesSmall[ (int)EToolbarButtons.imgPatQuesDisabled ];
				( ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps as Infragistics.Win.UltraWinToolbars.ToolPropsBase).AppearancesLarge.Appearance.Image = m_ImagesLarge[ (int)EToolbarButtons.imgPatQuesDisabled ];
			}
		}

		/// <summary>
		/// Start generic external EXE program (via "ExitEvent" event) to run from TxPlanner application.
		/// </summary>
		private bool LaunchPelneroFlagExit( string ExitEvent, string a_Application, string a_ParamString )
		{
			// The executable folder comes from settings. A null result also falls back to the same
			// default folder.
			string strPath = RegFuncs.GetAppSettingsString( "General", "Exepath", "C:\\Pelnero\\" );
			bool bRetVal = false;
			if ( strPath == null )
			{
				strPath = "C:\\Pelnero\\";
			}
			try
			{
				// Before a new picture program starts, each running PatPict process is asked to
				// close its main window. CloseMainWindow only sends the request and does not wait.
				if ( ExitEvent == "PatientPicture_Exited" )
				{
					Process[] patpictExe;
					patpictExe = Process.GetProcessesByName( "PatPict" );
					foreach ( Process patpictProcess in patpictExe )
					{
						patpictProcess.CloseMainWindow();
					}
				}

				Process appProcess = new Process();
				appProcess.StartInfo.FileName = strPath + a_Application;
				appProcess.StartInfo.Arguments = a_ParamString;
				appProcess.StartInfo.WorkingDirectory = strPath;
				// EnableRaisingEvents is needed for Exited to fire. SynchronizingObject raises
				// Exited on this form's UI thread, so the handlers can touch the toolbar.
				appProcess.EnableRaisingEvents = true;
				appProcess.SynchronizingObject = this;
				// An ExitEvent name not listed here still starts the program, but with no exit
				// handler attached.
				switch (ExitEvent)
				{
					case "PatientPicture_Exited":
						appProcess.Exited+=new EventHandler(PatientPicture_Exited);
						break;
					case "Rx_Exited":
						appProcess.Exited+=new EventHandler(Rx_Exited);
						break;
					case "Questionaire_Exited":
						appProcess.Exited+=new EventHandler(Questionaire_Exited);
						break;
				}
				// Returns true only if Start reports a newly started process. Any exception is
				// swallowed below and the method returns false.
				bRetVal = appProcess.Start();
			}
			catch
			{
			}
			return bRetVal;
		}
		
		/// <summary>
		/// Refreshes from m_selectedPatient as it is when the program exits, which may be a
		/// different patient from the one it was launched for.
		/// </summary>
		private void PatientPicture_Exited( object sender, EventArgs e)
		{
			ResetPatientPictureIcons(m_selectedPatient);
		}
		private void Rx_Exited( object sender, EventArgs e)
		{
			ResetRxIcons(m_selectedPatient);
		}
		private void Questionaire_Exited(object sender, EventArgs e)
		{
			ResetQuestionaireIcons(m_selectedPatient);
		}
		/// <summary>
		/// Acts only if PatPict is already running. It then closes that instance and relaunches it
		/// with the current patient id, so the open picture window follows patient changes.
		/// </summary>
		private void UpdatePatientPicture()
		{
			Process[] patpictExe;
			patpictExe = Process.GetProcessesByName( "PatPict" );
			if ( patpictExe.Length > 0)
			{
				string strCommandString = "/ID" + m_selectedPatient.PatientId.ToString();

				LaunchPelneroFlagExit( "PatientPicture_Exited", "PatPict.exe", strCommandString );
			}

		}

		protected override void WndProc(ref Message msg)
		{
			// The registered select-patient message is handled only while this form is the active
			// window; its LParam carries the patient id. The message always reaches base.WndProc
			// as well.
			if ( ( msg.Msg == Rallato.Shared.StartupInfo.StartupInfo.SelectPatRegisteredMsgId )
				&& ( GetActiveWindow() == this.Handle ) )
			{
				m_selectedPatient.Select( ((IntPtr) msg.LParam).ToInt32() );
			}

			base.WndProc (ref msg);
		}

        //Get the Other Fee (Feeschedule Id, Description)
		private void SetOtherFeeScheduleMenuItemData( int feeId )
		{
			// A direct cast, so this tool must be a ButtonTool or an exception is thrown.
			ButtonTool viewOtherFee = ( ButtonTool ) ultraToolbarsManager1.Tools[ "View_Procedure Information_Other Fee" ];

			// feeId is narrowed to short, so it must fit in that range.
			FeeScheduleNamesRecord feeScheduleRecord = new FeeScheduleNamesRecord( (short) feeId );

			// The saved settings take the record's id and name, not the requested id.
			TxCaseHelper.PaneBSettingOptions.FeeScheduleId = ( int ) feeScheduleRecord.FeeScheduleId;
			TxCaseHelper.PaneBSettingOptions.FeeScheduleName = feeScheduleRecord.Name;

			// A positive id stores the record in the tool Tag and shows its name. An id of 0
			// clears the Tag and shows "FEE " plus the requested id: request 7 gives "FEE 7". A
			// negative id matches neither branch and keeps the browser's previous name.
			if ( feeScheduleRecord.FeeScheduleId > 0 )
			{
				viewOtherFee.SharedProps.Tag = feeScheduleRecord;
				axWebBrowser1.OtherFeeScheduleName = feeScheduleRecord.Name;
			}
			else if ( feeScheduleRecord.FeeScheduleId == 0 )
			{
				viewOtherFee.SharedProps.Tag = null;
				axWebBrowser1.OtherFeeScheduleName = "FEE " + feeId.ToString();
			}
			// The ampersand makes O the menu mnemonic, e.g. "&Other Fee (FEE 7)".
			viewOtherFee.SharedProps.Caption = "&Other Fee (" + axWebBrowser1.OtherFeeScheduleName + ")";
		}

		/// <summary>
		/// Pre-treatment estimate is enabled only while a procedure is selected. The browser
		/// switches to the explorer's current case only when a new case node is selected.
		/// </summary>
		private void ExplorerBar1_AfterSelection_ChangedHandler(object sender, TxSelectionEventArgs e)
		{
			ultraToolbarsManager1.Tools["Dental Pre-Treatment Estimate"].SharedProps.Enabled = e.ProcedureSelected;

			if ( e.NewCaseNodeSelected )
			{
				axWebBrowser1.SetTxCase( txExplorerBar1.CurrentCase );
			}
		}
	}
}
