/*
 * Runs the main window's menu and toolbar commands for a perio charting module. Read-only
 * "Enabled" properties tell the UI which commands to offer, and command methods open modal
 * dialogs, launch outside tools and switch the current patient or exam. Collaborators arrive
 * through the Inject methods, and InjectTopLevel must run before most commands because it supplies
 * the business object, navigator and view they use. Commands that leave the current exam first
 * call SaveExamBeforeSomeEvent, and its answer decides whether they go on, drop an untouched
 * unsaved exam, or stop. After the current exam changes, examStatusChangeEvent and
 * buttonStatusChangeEvent are raised without a null check, so handlers must be attached before
 * such a command runs.
 */
using System;
using System.Windows.Forms;
using Rallato.Perio.Common;
using Rallato.Perio.Main;
using Rallato.Perio.Business;
using Rallato.Perio.Facades;
using Rallato.Perio.PerioClasses;
using BRIVINO.Interfaces.Voice;
using Rallato.Persist.Core;
using Rallato.Persist.Common;

// PSA serial using
using Rallato.Controls;

// PSA serial changes
using Rallato.POAssist;

// PSA serial changes
using Rallato.Perio.Commands;

namespace Rallato.Perio.Main
{
	/// <summary>
	/// Most commands build a data object, pass it to a modal dialog, and after ShowDialog returns
	/// read the user's choice back from that same object (for example DateWasSelected and Date).
	/// </summary>
	public class MainCommands : IMainCommands
	{
		#region Private

		/// <summary>
		/// Stays null from the constructor until InjectTopLevel copies the top level's business
		/// object. Properties such as ComparisonEnabled dereference it directly.
		/// </summary>
		private IMainBusiness _business;
		/// <summary>
		/// Filled from _business by CurrentPatientProvider on first use. After that it is kept,
		/// even if InjectTopLevel later replaces _business.
		/// </summary>
		private IPatientProvider _patientSelector;
		/// <summary>
		/// Cached tooth images. They are created on the first read of Images and reused afterwards.
		/// </summary>
		private PerioToothImages _Images;
		private IPreferences _preferences;
		private IDataBase _database;
		private IVoiceProvider _voiceProvider;
		/// <summary>
		/// Set through the Printer property by InjectTopLevel. PrintExam calls it once the print
		/// dialog closes.
		/// </summary>
		private IPrintFacade _printer;
		/// <summary>
		/// Top-level container that supplies the business object, navigator, view, database and
		/// printer used across the commands.
		/// </summary>
		private ITopLevel _mainObjects;

		#endregion

		#region Delegates
		/// <summary>
		/// Raised with the current exam's saved flag whenever the current exam changes or is saved.
		/// </summary>
		public event ExamStatusChange examStatusChangeEvent;
		/// <summary>
		/// Raised so the UI re-reads the Enabled properties, for example SaveExamEnabled after
		/// Dirty is cleared.
		/// </summary>
		public event ButtonStatusChange buttonStatusChangeEvent;
		#endregion

		/// <summary>
		/// Leaves every collaborator unset, so the Inject methods must be called before any
		/// command.
		/// </summary>
		public MainCommands()
		{
			_business = null;
		}

	    public IMainBusiness Business => _business;

	    #region IMainCommands Members

		public bool UpdateProceduresEnabled => true;

	    public bool ExitEnabled => true;

	    /// <summary>
	    /// Uses the same window-count check that GraphicChart performs before it opens a window.
	    /// </summary>
	    public bool GraphicChartEnabled => ExtraWindowCount.CanAddGCWindow();

	    public bool ChangeProviderEnabled => true;

	    // PSA serial change
		public bool DeleteExamEnabled => true;

	    public bool SelectPatientEnabled => true;

	    public bool PelneroProfessorEnabled => false;

	    public bool HelpContentsEnabled => false;

	    public bool DisplaySettingsEnabled => false;

	    /// <summary>
	    /// A patient with exams on two dates gives true if a comparison window slot is free. With a
	    /// single exam the &amp;&amp; short-circuits, returns false and never asks
	    /// ExtraWindowCount.
	    /// </summary>
	    public bool ComparisonEnabled => this._business.Patient.Exams.Count > 1 && ExtraWindowCount.CanAddECWindow();

	    public bool CombinedGraphicAndDataChartEnabled => true;

	    public bool OpenExamEnabled => true;

	    public bool NewExamEnabled => true;

	    public bool EntrySettingsEnabled => true;

	    public bool HistoryEnabled => true;

	    public bool UsingHelpEnabled => false;

	    public bool PrintExamEnabled => true;

	    public bool AboutPelneroEnabled => false;

	    public bool PrinterSetupEnabled => false;

	    /// <summary>
	    /// Follows the current exam's Dirty flag. SaveExam and SaveExamBeforeSomeEvent clear that
	    /// flag, and SelectProvider sets it.
	    /// </summary>
	    public bool SaveExamEnabled
		{
			get
			{
				if (CurrentExam.Dirty == true){
					return true;
				}
				return false;
			}
		}

	    public bool ChangeExamDateEnabled => true;

	    public bool RefreshEnabled => true;

	    /// <summary>
	    /// Builds print options from the current Preferences and passes them to the overload that
	    /// shows the dialog.
	    /// </summary>
	    public DialogResult PrinterSetup()
		{
			#region Printer Setup Args
			PrintOptionsData data = new PrintOptionsData(Preferences);
			#endregion

			return PrinterSetup(data);
		}

        /// <summary>
        /// This one's used by the print options button on the print dialog.
        /// 
        /// Whatever's sent gets validated, set on the print facade, and shared with the dialog (PO).
        /// </summary>
        /// <returns></returns>
		public DialogResult PrinterSetup(PrintOptionsData data)
		{
            //PSA serial on top
            PrintOptions.PrintOptionsDialog printDialog = new Rallato.Perio.PrintOptions.PrintOptionsDialog(data, _voiceProvider);
			// The dialog result is returned so that PrintExam can stop unless it is OK.
			return printDialog.ShowDialog();
		}

		public void UsingHelp(IntPtr mainWindowHandle, Control mainWindow )
		{
			// The help type chosen here picks which help content the shared HelpDialog shows.
			// AboutPelnero, DentalTermsHelp and HelpContents differ only in this value.
			HelpDialog helpDialog = new HelpDialog(mainWindowHandle, mainWindow, EPerioHelpType.USING_HELP);
			helpDialog.ShowDialog();
		}

		public void SelectPatient()
		{
	        // A Cancel from the save prompt stops here. Any other answer goes on to the patient
	        // picker, which reports through its return value whether a patient was chosen.
	        SaveExamStates saveExamState = SaveExamBeforeSomeEvent();
	        if (saveExamState != SaveExamStates.SAVE_EXAM_CANCEL)
				if (_business.SelectPatient())
				{
					// Runs only when a patient was actually selected.
					examStatusChangeEvent(CurrentExam.HasExamBeenSaved);
					buttonStatusChangeEvent();
                    // The new exam's Skip data is handed to the navigator before the navigator
                    // goes back to the start of the script. OpenExam(DateTime) uses the same
                    // order.
                    _mainObjects.Navigator.InjectSkip(_mainObjects.Business.Patient.CurrentExam.Skip);
					_mainObjects.Navigator.GoToScriptBegin();
					_mainObjects.View.InvalidateAll();
				}
		}

		public void MedAlerts(IntPtr hndl)
		{
			// Builds the argument with no space after the prefix. For example, patient id 1234
			// gives "/ID1234".
			string parms = "/ID" + _business.Patient.PatientId;
			// Launches the external health history program through the view with that argument.
			// The first string is passed along to the view together with the executable name.
			_mainObjects.View.LaunchPelneroFlagExit("HealthHistory_Exited", "HealthHistory.exe", parms);
		}

		public void PatAlerts(IntPtr hndl)
		{
			// The window handle is used only here. The other launchers ignore hndl.
			Shared.Legacy.LegacyFuncs.SetupPatientAlert(hndl, _business.Patient.PatientId);
		}

		public void PatPicture(IntPtr hndl)
		{
			// Uses the same "/ID" argument form as MedAlerts, launched through the shared launcher
			// rather than the view.
			string parms = "/ID" + _business.Patient.PatientId.ToString();
			Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp(
				Rallato.Common.PelneroModuleExtensionHelper.GetApplicationString(Rallato.Common.EPelneroModule.WinFuse), 
				parms);
		}

        public void PatientReferral(IntPtr hndl)
        {
            // After the referral dialog closes, the view's referral icons are reset from the
            // database's chart patient, and then that patient's referral data is refreshed.
            Shared.Legacy.ReferralFuncs.LaunchPatientNameReferralDlg(_business.Patient.PatientId);
            _mainObjects.View.ResetReferralIcons((Patient)_database.ChartPatient );
            ((Patient)_database.ChartPatient).Kludge_RefreshPatientReferral();
        }

		public void MoreInfo( IntPtr hndl )
		{
			// Without the AccessMoreInfo right nothing happens, and no message is shown by this
			// code.
			if( Shared.Legacy.Password.CheckRights( Rallato.Common.Security.EPermission.AccessMoreInfo ) )
			{
				_mainObjects.View.LaunchMoreInfo();
			}
		}

		public void AboutPelnero(IntPtr mainWindowHandle, Control mainWindow)
		{
			HelpDialog d = new HelpDialog(mainWindowHandle, mainWindow, EPerioHelpType.ABOUT_PELNERO);
			d.ShowDialog();
		}

		public void DentalTermsHelp(IntPtr mainWindowHandle, Control mainWindow)
		{
			HelpDialog d = new HelpDialog(mainWindowHandle, mainWindow, EPerioHelpType.DENTAL_TERMS);
			d.ShowDialog();
		}

		public void LaunchKnowledgebaseWebPage()
		{
			// The four help-link methods differ only in which URL type they pass to the shared
			// launcher.
			Shared.Nondb.RallatoLauncherFuncs.LaunchHelpURL(Shared.Nondb.RallatoLauncherFuncs.EHelpURLType.KnowledgeBase);
		}

		public void LaunchTrainingWebPage()
		{
			Shared.Nondb.RallatoLauncherFuncs.LaunchHelpURL(Shared.Nondb.RallatoLauncherFuncs.EHelpURLType.TrainingWebPage);
		}

	    public void LaunchRemoteAssist()
	    {
			Shared.Nondb.RallatoLauncherFuncs.LaunchHelpURL(Shared.Nondb.RallatoLauncherFuncs.EHelpURLType.RemoteAssist);
	    }

		public void LaunchEnhancementWebPage()
		{
			Shared.Nondb.RallatoLauncherFuncs.LaunchHelpURL(Shared.Nondb.RallatoLauncherFuncs.EHelpURLType.EnhancementsRequests);
		}

		public void CombinedGraphicAndDataChart()
		{
			throw new NotImplementedException("Combined Graphic and Data Chart Not yet implemented.");
		}

		public void UpdateProcedures()
		{
			throw new NotImplementedException("Update Procedures Not yet implemented.");
		}

		public void GraphicChart()
		{
			// The window limit is checked before any data is built, so at the limit no provider is
			// loaded from the database.
			if (ExtraWindowCount.CanAddGCWindow() == false)
			{
				RallatoMessageBox.Show("The maximum number of " + 4.ToString()+ " Graphic Chart windows are already open. Please \n" + "close one of the open Graphic Chart windows before opening another window.", "Pelnero Perio Chart", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

            // Graphical data cannot be built without visual preferences, so this throws before a
            // dialog is created.
            if (VisualPreferencesProvider == null) throw new Exception("I Really should have a Visual Preference here!");
			IGraphicalPerioData gcData= new GraphicalPerioData(VisualPreferencesProvider, CurrentPatientProvider, Preferences.GCDisplayOption, Preferences.ToothNumberingSystem);
			
			#region Print Args
			IDentalProvider provider = new DentalProvider();
			// Fills the new provider object from the database using the current exam's provider
			// id. The print facade carries that provider to the chart's print path.
			DataBase.LoadDentalProvider(CurrentExam.DentalProviderId.Id, provider);
			PrintFacade printData = new PrintFacade();
			printData.DentalProvider = provider;
			printData.GraphicalPerioData = gcData;
			printData.Patient = _business.Patient;
			printData.Preferences = this.Preferences;
			// Print options start from the stored preferences each time the window opens.
			printData.PrintOptionData = new PrintOptionsData( this.Preferences );
			printData.NumberingSystem = Preferences.ToothNumberingSystem;
			#endregion

			EntrySettingsData entrySettingsData = new EntrySettingsData( new Rallato.Perio.Preferences.SkipTeethWithSelectedConditionsPreferences() );

			// PSA serial changes. CH18102
			Perio.GraphicalPerio.GraphicalChartDialog graphicalChart = new Rallato.Perio.GraphicalPerio.GraphicalChartDialog(gcData, _voiceProvider, printData, this.Images, entrySettingsData );
			// The count goes up before the modal dialog is shown. Decrementing it is not done in
			// this method.
			ExtraWindowCount.OnIncrementGCWindowCount ();

			graphicalChart.ShowDialog();
	}

		public void OpenExam()
		{
		    // When the save prompt is cancelled, the exam picker is never shown.
		    SaveExamStates saveExamState = SaveExamBeforeSomeEvent();
		    if (saveExamState != SaveExamStates.SAVE_EXAM_CANCEL)
			{
				// NO_BECAUSE_SAVED means the current exam is untouched and was never saved. It is
				// removed from the patient's exams before another one is chosen.
				if( saveExamState == SaveExamStates.SAVE_EXAM_NO_BECAUSE_SAVED )
				{
					CurrentPatient.Exams.DeleteExam( CurrentExam.DateOfExam );
				}

				OpenExamData openExamData = new OpenExamData( CurrentPatient );
				Perio.ChooseExam.OpenExamDialog openExamDialog = new Rallato.Perio.ChooseExam.OpenExamDialog( openExamData, _voiceProvider );
				openExamDialog.ShowDialog();

				// Closing the picker without choosing a date leaves the current exam as it is.
				if( openExamData.DateWasSelected )
					OpenExam( openExamData.Date );
			}
        }

		public void OpenExam(DateTime date)
		{
			// Selects the exam on that date with the patient's default provider. The navigator,
			// the history controls and the view are then reset for it.
			CurrentPatient.Exams.SelectExam(date, CurrentPatient.DefaultDentalProviderID);
            _mainObjects.Navigator.InjectSkip(_mainObjects.Business.Patient.CurrentExam.Skip);
			examStatusChangeEvent(CurrentExam.HasExamBeenSaved);
            _mainObjects.Navigator.GoToScriptBegin();
            _mainObjects.View.SetControlsForHistory();
            _mainObjects.View.InvalidateAll();
		}

		public void EntrySettings( ScriptName scriptNm)
		{
			// The cursor's index is recorded before the dialog, because the script may change and
			// the position is later rebuilt from this index. A value of -1 means there is nothing
			// to restore.
			int iPos = _mainObjects.Navigator.GetIndexOfCursorPosition();
			EntrySettingsData entrySettingsData = new EntrySettingsData( new Rallato.Perio.Preferences.SkipTeethWithSelectedConditionsPreferences() );
			#region Script args
			// Script setup works on the shared path and script managers, so changes made in the
			// dialog apply to them directly.
			entrySettingsData.ScriptData = new ScriptSetupData(Rallato.Perio.Trails.PathManager.GetPathManager(),Rallato.Perio.Trails.ScriptManager.GetScriptManager());
			entrySettingsData.ScriptData.PathSetupData = new PathSetupData();
			#endregion

			Perio.EntrySettings.EntrySettingsDialog entrySettingsDialog = new Perio.EntrySettings.EntrySettingsDialog( entrySettingsData );
			entrySettingsDialog.ShowDialog();
			// Skip is reset to null and then read back for InjectSkip. The navigator receives
			// whatever the exam's Skip getter returns after the reset.
			_mainObjects.Business.Patient.CurrentExam.Skip = null;
			_mainObjects.Business.SummaryPaneData.OnDataChanged();
			_mainObjects.Navigator.InjectSkip(_mainObjects.Business.Patient.CurrentExam.Skip);
			
            // If the script in use is no longer among the configured scripts, the default script's
            // name is put into scriptNm before the navigator switches scripts.
            if(!entrySettingsData.Scripts().Contains(scriptNm.Value))
                scriptNm.Value = Rallato.Perio.Trails.Script.ScriptManager.DefaultScript.Name.Value;

            _mainObjects.Navigator.ChooseScript(scriptNm);
			
            // Restores the cursor to the same index in the rebuilt cursor array.
            if (iPos != -1)
				_mainObjects.Navigator.CurrentPosition = _mainObjects.Navigator.GetCursorFromCursorArray(iPos);
		}

		/// <summary>
		/// Returns false only when the save prompt is cancelled. Closing the date dialog without a
		/// choice still returns true.
		/// </summary>
		public bool NewExam()
		{
            SaveExamStates saveExamState = SaveExamBeforeSomeEvent();
            if (saveExamState == SaveExamStates.SAVE_EXAM_CANCEL)
                return (false);

            // As in OpenExam, an untouched exam that was never saved is removed before a new one
            // is created.
            if( saveExamState == SaveExamStates.SAVE_EXAM_NO_BECAUSE_SAVED )
            {
                CurrentPatient.Exams.DeleteExam( CurrentExam.DateOfExam );
            }

            INewExamData newExamData = new NewExamData(DataBase, CurrentPatient);
			#region New Exam Args
			// Passes the existing exam dates to the dialog along with the patient.
			newExamData.ExistingExamDates = CurrentPatient.Exams.ExistingExamDates( ESelectExamFilter.SELECT_EXAM );
            // The current exam's provider is looked up in the system user cache. A missing or
            // inactive provider is replaced by the patient's primary provider.
            Provider providerInSysCache = RallatoSysCache.Users.FindById(CurrentPatient.CurrentExam.DentalProviderId.Id);
            if (providerInSysCache == null || providerInSysCache.Inactive)
            {
                // Create a new patient instance since the patient object is not thread safe.
                Patient chartPatient = new Patient(CurrentPatient.PatientId);
                newExamData.DentalProviderId = new ProviderID(chartPatient.PrimaryProviderId);
            }
            else
            {
                newExamData.DentalProviderId = CurrentPatient.CurrentExam.DentalProviderId;
            }
			#endregion

			NewExam.NewExamDialog newExamDialog = new Rallato.Perio.NewExam.NewExamDialog( newExamData, _voiceProvider );
			newExamDialog.ShowDialog();

			if (newExamData.DateWasSelected)
			{
				// The exam is created and then selected with the same date and provider, so the
				// newly created exam becomes current.
				CurrentPatient.CreateNewExam( newExamData.SelectedDate, newExamData.DentalProviderId );
				CurrentPatient.Exams.SelectExam( newExamData.SelectedDate, newExamData.DentalProviderId );
				examStatusChangeEvent( CurrentExam.HasExamBeenSaved );
				buttonStatusChangeEvent();
			    _mainObjects.View.SetControlsForHistory();
			    _mainObjects.View.InvalidateAll();
				// The navigator goes to the script start only after the view has been invalidated
				// for the new exam.
				_mainObjects.Navigator.GoToScriptBegin();
				return true;
			}

			return true;
		}

		public void PelneroProfessor()
		{
			throw new NotImplementedException("Pelnero Professor Not yet implemented.");
		}

		public void DeleteExam()
		{
            // No save prompt is shown before deleting, so unsaved edits to the current exam stay
            // in memory until the reload below.
            DeleteExamData deleteExamData = new DeleteExamData(CurrentPatient);
            Perio.ChooseExam.DeleteExamDialog deleteExamDialog = new Rallato.Perio.ChooseExam.DeleteExamDialog(deleteExamData, _voiceProvider);
			deleteExamDialog.ShowDialog();

			if( deleteExamData.DateWasSelected )
			{
				CurrentPatient.Exams.DeleteExam( deleteExamData.Date );
				// Reloads the patient from the database after the deletion, which rebuilds the
				// exam list that the branches below search.
				_mainObjects.DataBase.SelectPatient( CurrentPatient.PatientId, CurrentPatient );
				_mainObjects.View.InvalidateAll();

				// If today's exam was deleted, it is marked unsaved and today's date is selected
				// again with the default provider.
				if( deleteExamData.Date.Equals( DateTime.Today ) )
				{
					CurrentExam.HasExamBeenSaved = false;
					CurrentPatient.Exams.SelectExam( DateTime.Today, CurrentPatient.DefaultDentalProviderID );

				}
				else if( deleteExamData.Date.Equals( CurrentExam.DateOfExam) )
				{
					// When the deleted exam was the current one, the reloaded list is searched for
					// today's exam. If none exists, the current exam is left as the reload set it.
					foreach (IPerioExam value in CurrentPatient.Exams)
					{
						if( value.DateOfExam.Equals( DateTime.Today ) )
						{
							CurrentPatient.Exams.CurrentExam = value;

							break;
						}
					}
				}
                else
                {
			        foreach (IPerioExam value in CurrentPatient.Exams)
			        {
			            if( value.DateOfExam.Equals( deleteExamData.Date ) )
			            {
			                CurrentPatient.Exams.CurrentExam = value;

			                break;
			            }
			        }
                }

				examStatusChangeEvent( CurrentExam.HasExamBeenSaved );
				buttonStatusChangeEvent();

				// The navigator resumes instead of going back to the script start.
				_mainObjects.Navigator.Resume();
			}
		}

		public void ChangeExamDate()
		{
			// The dialog gets the whole exam collection. Its result is read from the dialog's Data
			// property rather than from a separate data object.
			Perio.ChangeExamDate.ChangeExamDateDialog changeExamDateDialog = new Rallato.Perio.ChangeExamDate.ChangeExamDateDialog( CurrentPatient.Exams, _voiceProvider ) ;
			changeExamDateDialog.ShowDialog();

			if( changeExamDateDialog.Data.DateWasSelected)
			{
				// Makes the exam on the new date current, using the patient's default provider.
				CurrentPatient.Exams.SelectExam( changeExamDateDialog.Data.NewDate, CurrentPatient.DefaultDentalProviderID);
				examStatusChangeEvent( CurrentExam.HasExamBeenSaved );
			}
		}

		public void Refresh()
		{
            // Close the module if the patient is no longer valid.
            if (((Patient)_database.ChartPatient).IsStillValidPatient == Patient.EPatientValidStatus.NOT_VALID)
            {
                Rallato.Controls.RallatoMessageBox.Show("The current patient information is no longer valid. The patient or family may have been deleted at another workstation.\n\nThe patient will be cleared and the module may be closed.",
                    "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ((MainView)_mainObjects.View).Close();
            }
                
		    SaveExamStates saveExamState = SaveExamBeforeSomeEvent();
		    if (saveExamState != SaveExamStates.SAVE_EXAM_CANCEL)
			{
				// The date is captured before SelectPatient reloads the exam list, so the same
				// exam can be selected again afterwards.
				DateTime date = CurrentPatient.Exams.CurrentExam.DateOfExam;
				_mainObjects.DataBase.SelectPatient(CurrentPatient.PatientId, CurrentPatient);
				CurrentPatient.Exams.SelectExam(date, CurrentPatient.DefaultDentalProviderID);
				// The cursor position list is rebuilt for the reloaded data before the navigator
				// goes to the script start.
				_mainObjects.Navigator.RefreshNavigatorCursorPositionList();
				_mainObjects.Navigator.GoToScriptBegin();
				_mainObjects.View.InvalidateAll();
			}
		}

		public void History()
		{
			throw new NotImplementedException("History Not yet implemented.");
		}

		public void DisplaySettings()
		{
            if (VisualPreferencesProvider == null) throw new Exception("I Really should have a Visual Preference here!");
			EntrySettingsData entrySettingsData = new EntrySettingsData( new Rallato.Perio.Preferences.SkipTeethWithSelectedConditionsPreferences() );
			// The provider is cast to the concrete VisualPreferencesProvider class, so any other
			// implementation makes this cast throw InvalidCastException.
			VisualPreferencesNS.VisualPreferencesDialog visualPreferencesDialog = new Rallato.Perio.VisualPreferencesNS.VisualPreferencesDialog( (Rallato.Perio.Preferences.VisualPreferencesProvider)VisualPreferencesProvider, entrySettingsData );
			visualPreferencesDialog.ShowDialog();
		}

		public void ExamComparison()
		{
			// The save prompt comes before the window-limit check, so a user may save and still be
			// refused a new window.
			SaveExamStates saveExamState = SaveExamBeforeSomeEvent();
			if (saveExamState != SaveExamStates.SAVE_EXAM_CANCEL)
			{
				if (ExtraWindowCount.CanAddECWindow() == false)
				{
					RallatoMessageBox.Show("The maximum number of " + 4.ToString()+ " Exam Comparison windows are already open. Please \n" + "close one of the open Exam Comparison windows before opening another window.", "Pelnero Perio Chart", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

                OpenExamData selectData = new OpenExamData(CurrentPatient);
                SortOrderData sortData = new SortOrderData();
                Perio.ChooseExam.ExamComparisonSelectionDialog compareDialog = new Perio.ChooseExam.ExamComparisonSelectionDialog(selectData, _voiceProvider, sortData);
                // Pre-selects the current exam's date in the culture's short date format.
                string[] dates = { CurrentPatient.CurrentExam.DateOfExam.ToShortDateString()};
                compareDialog.View.InjectSelectedExamDates(dates);

                // Only OK goes on. The dialog has filled selectData.SelectedExamDates and
                // sortData, and both feed ExamComparisonData.
                if (compareDialog.ShowDialog() == DialogResult.OK)
                {
                    ExamComparisonData ecData = new ExamComparisonData(CurrentPatientProvider, Preferences.ECDisplayOption, selectData.SelectedExamDates, Preferences.ToothNumberingSystem, sortData);
                    if (VisualPreferencesProvider == null) throw new Exception("I Really should have a Visual Preference here!");

                    ecData.InjectVisualPreferencesProvider(VisualPreferencesProvider);
                    // A graphical data object is built as well, because the comparison window's
                    // print facade needs it.
                    IGraphicalPerioData gcData = new GraphicalPerioData(VisualPreferencesProvider, CurrentPatientProvider, Preferences.GCDisplayOption, Preferences.ToothNumberingSystem);

                    #region Print Args
                    IDentalProvider provider = new DentalProvider();
                    DataBase.LoadDentalProvider(CurrentExam.DentalProviderId.Id, provider);
                    PrintFacade printData = new PrintFacade();
                    printData.DentalProvider = provider;
                    printData.GraphicalPerioData = gcData;
                    printData.Patient = _business.Patient;
                    printData.Preferences = this.Preferences;
                    printData.PrintOptionData = new PrintOptionsData(this.Preferences);
                    #endregion

                    EntrySettingsData entrySettingsData = new EntrySettingsData(new Rallato.Perio.Preferences.SkipTeethWithSelectedConditionsPreferences());

                    // PSA change for serial number 2715.
                    ExamComparison.ExamComparisonDialog examComparison = new Perio.ExamComparison.ExamComparisonDialog(ecData, _voiceProvider, printData, Images, entrySettingsData);

                    // As in GraphicChart, the count goes up before the modal window opens.
                    ExtraWindowCount.OnIncrementECWindowCount ();

                    examComparison.ShowDialog();
                }
			}
		}

		public void PrintExam()
		{
            // Any exception in the whole print flow is caught below and shown as a generic message
            // box. It is not rethrown.
            try
            {
                DialogResult result = System.Windows.Forms.DialogResult.OK; ;
                SaveExamStates saveExamState = SaveExamBeforeSomeEvent();
                if (saveExamState != SaveExamStates.SAVE_EXAM_CANCEL)
                {
                    // An exam that is not dirty and never saved has no new data entered in this
                    // session.
                    if (CurrentExam.Dirty == false && CurrentExam.HasExamBeenSaved == false)
                    {
                        // Providing users the choice to print or not 
                        if (CurrentPatient.Exams.DoesCurrentExamContainDataFromPreviousExam)
                        {
                            result = Rallato.Controls.RallatoMessageBox.Show("No new exam information has been entered for " + CurrentPatient.Patient.Name_FML + ". \n\n" + "Would you like to open and print this patient's previous exam from " + CurrentPatient.Exams.PreviousExam.DateOfExam.ToShortDateString() + "?",
                                "Pelnero Perio Chart", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == System.Windows.Forms.DialogResult.No)
                                return;

                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                CurrentPatient.Exams.SelectExam(CurrentPatient.Exams.PreviousExam.DateOfExam, CurrentPatient.DefaultDentalProviderID);
                                examStatusChangeEvent(CurrentExam.HasExamBeenSaved);
                                _mainObjects.View.InvalidateAll();
                            }
                        }
                        else
                        {
                            Rallato.Controls.RallatoMessageBox.Show("No new exam information has been entered for " + CurrentPatient.Patient.Name_FML + ". \n" + "To print an exam, data for the exam must be entered.",
                                "Pelnero Perio Chart", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }



                    // No report list is built here, so the print dialog receives null for it.
                    IReportOptionList listOfAvailableReports = null;
                    IPrintExamData printExamData = new PrintExamData(CurrentPatientProvider.Patient);
                    #region Setup Print Data

                    //setup print data for graphic chart
                    IGraphicalPerioData gcData = new GraphicalPerioData(VisualPreferencesProvider, CurrentPatientProvider, Preferences.GCDisplayOption, Preferences.ToothNumberingSystem);

                    //setup print data for print exam
                    IDentalProvider provider = new DentalProvider();
                    DataBase.LoadDentalProvider(CurrentExam.DentalProviderId.Id, provider);
                    PrintFacade printData = new PrintFacade();
                    printData.DentalProvider = provider;
                    printData.GraphicalPerioData = gcData;
                    printData.Patient = _business.Patient;
                    printData.Preferences = this.Preferences;
                    printData.PrintOptionData = new PrintOptionsData(this.Preferences);        //This sets the defaults for the sliders on the print chart options screen.
                    printData.NumberingSystem = Preferences.ToothNumberingSystem;
                    #endregion

                    result = System.Windows.Forms.DialogResult.OK;
                    // Preserving the print options screen to bypass only if preference is set.
                    if (printData.PrintOptionData.DisplayPrintOptions)
                        result = this.PrinterSetup((PrintOptionsData)printData.PrintOptionData);

                    // Printing needs both an OK result and the PrintPerioChart right. If either is
                    // missing, the method ends silently.
                    if ((result == System.Windows.Forms.DialogResult.OK) && Shared.Legacy.Password.CheckRights(Rallato.Common.Security.EPermission.PrintPerioChart))
                    {
                        Perio.PrintExam.PrintExamDialog print = new Rallato.Perio.PrintExam.PrintExamDialog(listOfAvailableReports, printExamData, _business.ExamInfoData, printData, _voiceProvider, Images);
                        print.ShowDialog();

                        IPrintPerioExamData printPerioExamData = null;
                        // Letter data is set only when letters were requested in the print dialog.
                        // Only then is a journal note written and the letters report run.
                        if (print.PerioLettersData != null)
                        {
                            string noteText = "Perio Letters for perio exam dated ";
                            DateTime now = System.DateTime.Now;
                            // Milliseconds since midnight, truncated to whole seconds. For
                            // example, 14:30:15 gives ((14*60+30)*60+15)*1000 = 52,215,000. The
                            // largest value, 86,399,000, fits in the int used below.
                            long milliSeconds = ((((((now.TimeOfDay.Hours) * 60) + now.TimeOfDay.Minutes) * 60) + now.TimeOfDay.Seconds) * 1000);
                            // The quoted slashes keep a literal "/" whatever the culture's date
                            // separator is, giving month/day/year followed by a colon.
                            string today = now.ToString("MM'/'dd'/'yyyy:");

                            noteText += today;

                            // Each checked letter appends its label and document name to the note.
                            // A checked item that matches no case adds nothing.
                            foreach (string option in print.view.LettersCLB.CheckedItems)
                            {
                                switch (option)
                                {
                                        //using switch to make this easy to add new report options later
                                    case "Insurance Consultant":
                                        noteText += " Insurance Consultant - INSCON.DOC";
                                        break;
                                    case "Patient File":
                                        noteText += " Patient File - PATFILE.DOC";
                                        break;
                                    case "Patient Initial":
                                        noteText += " Patient Initial - PATINIT.DOC";
                                        break;
                                    case "Patient Progress":
                                        noteText += " Patient Progress - PATPROG.DOC";
                                        break;
                                    case "Patient Completion":
                                        noteText += " Patient Completion - PATCOMP.DOC";
                                        break;
                                    case "Referring Dentist Initial":
                                        noteText += " Referring Dentist Initial - REFINIT.DOC";
                                        break;
                                    case "Referring Dentist Progress":
                                        noteText += " Referring Dentist Progress - REFPROG.DOC";
                                        break;
                                    case "Referring Dentist Completion":
                                        noteText += " Referring Dentist Completion - REFCOMP.DOC";
                                        break;
                                }
                            }

                            // The journal entry is written in its own transaction. It is committed
                            // on success, rolled back on any exception, and the connection is
                            // closed in both cases.
                            Connection con = (new Manager()).CreateConnection();
                            con.Open();
                            con.BeginTransaction();
                            try
                            {
                                // The eight parameters follow the stored procedure's named
                                // arguments. The date goes in as the full DateTime and the time as
                                // the millisecond count computed above.
                                SPParamTuple[] oParams = new SPParamTuple[8];
                                oParams[0] = new SPParamTuple("_patid", _mainObjects.Business.Patient.PatientId);
                                oParams[1] = new SPParamTuple("_refid", 0);
                                oParams[2] = new SPParamTuple("_contactType", 23);
                                oParams[3] = new SPParamTuple("_provid", _mainObjects.Business.Patient.DefaultDentalProviderID.Id);
                                oParams[4] = new SPParamTuple("_contactDate", now);
                                oParams[5] = new SPParamTuple("_contactTime", (int)milliSeconds);
                                oParams[6] = new SPParamTuple("_description", "Perio Letter");
                                oParams[7] = new SPParamTuple("_noteText", noteText);

                                con.ExecuteStoredProc("admin.p_sp_addpatientofficejournal", oParams);
                                con.Commit();
                            }
                            catch (Exception e)
                            {
                                con.Rollback();
                            }

                            con.Close();

                            //launch pop
                            ReportEngine.ReportGenerator g = new ReportEngine.ReportGenerator();
                            // The letters report runs after the journal write, whether that write
                            // committed or rolled back.
                            g.RunReport("PerioLetters", String.Empty, print.PerioLettersData);
                        }
                        // Runs whenever the print dialog was shown, whether or not letters were
                        // produced.
                        Printer.PrintPerioExam(printPerioExamData);
                    }
                }
            }
            catch (Exception e)
            {
                Rallato.Controls.RallatoMessageBox.Show("Exception hit in the Perio: \n\n          File: 'MainCommands.cs'\n          Function 'PrintExam()'");
            }
   		}

        /// <summary>
        /// Called by the close button.
        /// </summary>
        /// <returns></returns>
		public bool Exit()
		{
			// An exam that is not dirty closes without any prompt.
			bool shouldClose = true;
			try
			{
				if (CurrentExam.Dirty)
				{
					// The plain save prompt is used unless the exam was never saved and carries
					// data from the previous exam. In that case a warning offers to save current
					// plus previous data (Yes), current data only (No), or to stay (Cancel).
					if (!(CurrentExam.HasExamBeenSaved == false && CurrentPatient.Exams.DoesCurrentExamContainDataFromPreviousExam == true))
					{
						DialogResult result = RallatoMessageBox.Show("The current exam has not been saved.  Would you like to save the current exam?"
							, "Pelnero Perio Chart"
							, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if (result == DialogResult.Yes)
						{
							// Unlike SaveExamBeforeSomeEvent, answering No here reloads nothing,
							// because the module is closing.
							DataBase.WriteExamToDatabase( CurrentExam );
						}
						else if (result == DialogResult.Cancel)
						{
							shouldClose = false;
						}
					}
					else
					{
						// We'll be passing the voice provider so the dialog can speak the warnings.
						SaveWithPrevDataWarning warning = new SaveWithPrevDataWarning( _voiceProvider );
						DialogResult result = warning.ShowDialog();
						if (result == DialogResult.Yes)
						{
							IPerioExam newExam = CurrentPatient.Exams.CurrentPlusPreviousExam;
							DataBase.WriteExamToDatabase(newExam);
						}
						else if (result == DialogResult.No)
						{
							DataBase.WriteExamToDatabase( CurrentExam );
						}
						else if (result == DialogResult.Cancel)
						{
							shouldClose=false;
						}
					}
				}
			}
			catch (Exception e)
			{
                Rallato.Controls.RallatoMessageBox.Show("Throwing Exception in Perio:\n\nFile: MainCommands.cs\nFunction: SaveExam()");
				throw e;
			}
			// The events are raised only when the window will actually close.
			if (shouldClose)
			{
				examStatusChangeEvent(CurrentExam.HasExamBeenSaved);
				buttonStatusChangeEvent();
			}
			return shouldClose;
		}

        /// <summary>
        /// Checks to see if the exam needs to be saved before moving on.
        /// 
        /// You don't want to lose data!
        /// </summary>
		public SaveExamStates SaveExamBeforeSomeEvent()
		{
			// This default answer is kept when the user saves, or when the exam is not dirty but
			// has already been saved.
			SaveExamStates answer = SaveExamStates.SAVE_EXAM_NOT_CARED_ABOUT;
			try
			{
				if (CurrentExam.Dirty)
				{
					// This is the same test Exit and SaveExam use to choose between the plain
					// prompt and the previous-data warning.
					if (!( CurrentExam.HasExamBeenSaved == false && CurrentPatient.Exams.DoesCurrentExamContainDataFromPreviousExam == true ))
					{
						// Uses the topmost helper so the prompt can't be hidden behind other
						// windows when a command is triggered from elsewhere.
						DialogResult result = TopMostMessageBox("The current exam has not been saved.  Would you like to save the current exam?"
							, "Pelnero Perio Chart"
							, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

						if (result == DialogResult.Yes)
						{
							DataBase.WriteExamToDatabase(CurrentExam);
						}
						else if (result == DialogResult.No)
						{
						    // The date is kept, the patient is reloaded from the database to drop
						    // the unsaved edits, and then the same exam date is selected again.
						    DateTime date = CurrentExam.DateOfExam; ;
							_mainObjects.DataBase.SelectPatient(CurrentPatient.PatientId, CurrentPatient);
							CurrentPatient.Exams.SelectExam(date, CurrentPatient.DefaultDentalProviderID);
							_mainObjects.View.InvalidateAll();
							answer = SaveExamStates.SAVE_EXAM_NO_BECAUSE_DIRTY;
						}
						else if (result == DialogResult.Cancel)
						{
							answer = SaveExamStates.SAVE_EXAM_CANCEL;
						}
					}
					else
					{
						// We'll be passing the voice provider so the dialog can speak the warnings.
						SaveWithPrevDataWarning warning = new SaveWithPrevDataWarning( _voiceProvider ){ TopMost = true };
						// Unlike Exit and SaveExam, this warning also handles Ignore, which drops
						// the edits by reloading.
						DialogResult result = warning.ShowDialog();

						if (result == DialogResult.Yes)
						{
							IPerioExam newExam = CurrentPatient.Exams.CurrentPlusPreviousExam;
							DataBase.WriteExamToDatabase(newExam);
						}
						else if (result == DialogResult.No)
						{
							DataBase.WriteExamToDatabase(CurrentExam);
						}
						else if( result == DialogResult.Ignore)
						{
							_mainObjects.DataBase.SelectPatient(CurrentPatient.PatientId, CurrentPatient);
							_mainObjects.View.InvalidateAll();
							answer = SaveExamStates.SAVE_EXAM_NO_BECAUSE_DIRTY;
						}
						else if (result== DialogResult.Cancel)
						{
							answer = SaveExamStates.SAVE_EXAM_CANCEL;
						}
					}
				}
				else if ( CurrentExam.HasExamBeenSaved == false )
				{
					// Returns straight away and so skips the reset block below. Callers then
					// remove this exam themselves.
					return SaveExamStates.SAVE_EXAM_NO_BECAUSE_SAVED;
				}
			}
			catch (Exception e)
			{
                Rallato.Controls.RallatoMessageBox.Show("Throwing Exception in Perio:\n\nFile: MainCommands.cs\nFunction: SaveExam()");
				throw e;
			}
			// This reset runs after a save, after discarded edits, after an exam that is clean and
			// already saved, and after any unhandled dialog result.
			if (answer != SaveExamStates.SAVE_EXAM_CANCEL && answer != SaveExamStates.SAVE_EXAM_NO_BECAUSE_SAVED )
			{
				// Points CurrentExam at the collection's entry for the current exam's date, which
				// after a reload may be a different object.
				foreach (IPerioExam value in CurrentPatient.Exams)
				{
					if (value.DateOfExam.Equals(CurrentExam.DateOfExam))
					{
						CurrentPatient.Exams.CurrentExam = value;
						break;
					}
				}
				// Always reports the exam as saved, even when the edits were discarded rather than
				// saved.
				examStatusChangeEvent(true);
				buttonStatusChangeEvent();
                _mainObjects.Navigator.GoToScriptBegin();
                // Dirty is cleared last, so SaveExamEnabled turns false once the UI re-reads it.
                CurrentPatient.Exams.CurrentExam.Dirty = false;
            }
			return answer;
		}

		private DialogResult TopMostMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
			//KLUDGE. A form has to be created in order for the message to appear on top of all windows.
		{
			// The tiny form serves as the owner of the message box. It is disposed once the answer
			// has been read.
			Form topMostForm = new Form();
			topMostForm.Size = new System.Drawing.Size(1,1);
			topMostForm.StartPosition = FormStartPosition.Manual;
			System.Drawing.Rectangle rect = System.Windows.Forms.SystemInformation.VirtualScreen;
			topMostForm.Location = new System.Drawing.Point(rect.Bottom + 10, rect.Right + 10);
			topMostForm.Show();
			topMostForm.Focus();
			topMostForm.BringToFront();
			topMostForm.TopMost = true;
            DialogResult answer = Rallato.Controls.RallatoMessageBox.Show(topMostForm, message, title, buttons, icon);
			topMostForm.Dispose();
			return answer;
		}

        /// <summary>
        /// Called by the Save Exam button.
        /// </summary>
        /// <returns></returns>
		public bool SaveExam()
		{
			// Returns false when there was nothing to save or the warning was dismissed. Returns
			// true after writing the exam.
			bool wasSaved = true;
			try
			{
				if (CurrentExam.Dirty == true)
				{
					if (!( CurrentExam.HasExamBeenSaved == false && CurrentPatient.Exams.DoesCurrentExamContainDataFromPreviousExam == true ))
					{
                       	// The plain path saves without asking. Only an unsaved exam that carries
                       	// previous data gets the warning.
                       	DataBase.WriteExamToDatabase( CurrentExam );
					}
					else
					{
						// We'll be passing the voice provider so the dialog can speak the warnings.
						SaveWithPrevDataWarning warning = new SaveWithPrevDataWarning( _voiceProvider );
						// Hides the warning's "don't save" choice, since the user asked to save.
						// Any result other than Yes or No counts as not saved.
						warning.DontSaveBtnNotVisible();
						DialogResult result = warning.ShowDialog();
						if (result == DialogResult.Yes)
						{
							IPerioExam newExam = CurrentPatient.Exams.CurrentPlusPreviousExam;
							DataBase.WriteExamToDatabase(newExam);
						}
						else if (result == DialogResult.No)
						{
							DataBase.WriteExamToDatabase( CurrentExam );
						}
						else
						{
							wasSaved = false;
						}
					}
				}
				else
				{
					wasSaved = false;
				}
			}
			catch (Exception e)
			{
                Rallato.Controls.RallatoMessageBox.Show("Throwing Exception in Perio:\n\nFile: MainCommands.cs\nFunction: SaveExam()");
				throw e;
			}
			if (wasSaved)
			{
				foreach (IPerioExam value in CurrentPatient.Exams)
				{
					if (value.DateOfExam.Equals(CurrentExam.DateOfExam))
					{
						CurrentPatient.Exams.CurrentExam = value;
						break;
					}
				}
				examStatusChangeEvent(true);
				buttonStatusChangeEvent();
				// After saving, the navigator resumes where it was instead of going back to the
				// script start.
				_mainObjects.Navigator.Resume();
				CurrentPatient.Exams.CurrentExam.Dirty = false;
			}
			return wasSaved;
		}

		public void HelpContents(IntPtr MainWinHandle, Control MainWindow)
		{
			HelpDialog helpDialog = new HelpDialog(MainWinHandle, MainWindow, EPerioHelpType.HELP_CONTENTS);
			helpDialog.ShowDialog();
		}

		public void InjectVoiceProvider( IVoiceProvider vp )
		{
			_voiceProvider = vp;
		}

		public void InjectDatabase(IDataBase database)
		{
			_database = database;
		}

		/// <summary>
		/// Returns whatever InjectDatabase stored. It is null until that call.
		/// </summary>
		public IDataBase DataBase => _database;

	    public void SelectProvider()
		{
			IDentalProvider provider = new DentalProvider();
			// The current provider is loaded first, and the selection then runs on that object.
			// Whatever provider id it ends with is written into the current exam.
			DataBase.LoadDentalProvider(CurrentExam.DentalProviderId.Id, provider);
			DataBase.SelectAndLoadProvider(provider);
			CurrentPatient.Exams.CurrentExam.DentalProviderId = provider.ProviderId;
			// Marks the exam dirty so SaveExamEnabled turns true and the save prompts appear
			// before the exam is left.
			CurrentPatient.Exams.CurrentExam.Dirty = true;
            examStatusChangeEvent(CurrentExam.HasExamBeenSaved);
		}

        public bool SelectProviderEnabled => true;

        public IPrintFacade Printer
	    {
	        get => _printer;
	        set => _printer = value;
	    }

	    public IPreferences Preferences
	    {
	        get => _preferences;
	        set => _preferences = value;
	    }

	    public IVisualPreferencesProvider VisualPreferencesProvider
	    {
            // Delegates to Preferences, so it needs InjectPreferences to have run. If Preferences
            // is null, a read or write throws NullReferenceException.
            get { return Preferences.VisualPreferencesProvider; }
            set { Preferences.VisualPreferencesProvider = value; }
	    }

	    public void InjectPrinter(PrintFacade printer)
		{
		}

		public void InjectPreferences( IPreferences prefs )
		{
            Preferences = prefs;
		}

        public void InjectVisualPreferencesProvider(IVisualPreferencesProvider preferences)
	    {
	        VisualPreferencesProvider = preferences;
	    }

        /// <summary>
        /// Must run before the commands that use the navigator or view. It also sets _business and
        /// Printer from the same container.
        /// </summary>
        public void InjectTopLevel( ITopLevel top )
		{
			_mainObjects = top;
			_business = _mainObjects.Business;
			Printer = _mainObjects.Printer;
        }

	    public PerioToothImages Images
	    {
	        get
	        {
                // Falls back to TOOTH2001 when there are no visual preferences. The style is read
                // on every get but only used when the cache is empty, so a later style change
                // takes effect only if Images is set or cleared.
                EToothSets so = EToothSets.TOOTH2001;
                if(VisualPreferencesProvider != null && VisualPreferencesProvider.VisualPreferences != null)
                    so = VisualPreferencesProvider.VisualPreferences.ToothStyle;
                if (_Images == null)
	                _Images = new PerioToothImages(so);

	            return _Images;
	        }

	        set { _Images = value; }
	    }

	    /// <summary>
	    /// Goes through CurrentPatient, so it throws while no patient provider is available.
	    /// </summary>
	    public IPerioExam CurrentExam => this.CurrentPatient.CurrentExam;

	    private IPatientProvider CurrentPatientProvider
	    {
	        get
	        {
	            // Takes _business on first use. It stays null, and CurrentPatient throws, until
	            // InjectTopLevel has run.
	            if (_patientSelector == null)
	                _patientSelector = _business;

	            return _patientSelector;
	        }
	    }

	    private IPatient CurrentPatient
	    {
	        get
	        {
	            // Throws a plain Exception rather than returning null, so every command that needs
	            // the patient fails early without a provider.
	            if (CurrentPatientProvider == null)
	                throw new Exception("CurrentPatientProvider not set");

	            return CurrentPatientProvider.Patient;
	        }
	    }

	    #endregion
	}
}
