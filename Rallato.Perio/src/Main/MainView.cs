/*
 * Runs the perio charting window: a toolbar, a central tooth grid, a right-docked explorer bar
 * holding data entry, exam information and summary groups, and a bottom-docked clinical notes
 * pane. The constructor builds the controls and a MainNavigator and hands that navigator to the
 * grid and panes. InjectPreferences and InjectTopLevel must run before Load, because Load reads
 * _preferences, _mainObjects and _commands. Load applies saved settings, raises Loading, selects
 * the last script and sets the title. Toolbar clicks arrive as tool keys, and ToolClicked routes
 * them to the commands object, the navigator or local helpers. A patient change can come from
 * another launch, from the More Information form or from the commands object, and registered
 * window messages keyed by patient id refresh the picture and alert icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Pelnero.Common.Helpers;
using Pelnero.SingleInstance;
using Pelnero.Tracing.EventTracking;
using Pelnero.Tracing.EventTracking.Pendo;
using Pelnero.Tracing.EventTracking.Pendo.Enums;

using Rallato.Common;
using Rallato.Common.WinInvoke;
using Rallato.Controls;
using Rallato.Controls.ClinicalNotes;
using Rallato.Perio.Common;
using Rallato.Perio.DataEntryPane;
using Rallato.Perio.DataGrid;
using Rallato.Perio.DataNavigator;
using Rallato.Perio.Preferences;
using Rallato.Perio.Summary;
using Rallato.Perio.SummaryPane;
using Rallato.Perio.Trails;
using Rallato.POAssist;
using Rallato.SettingsEngine;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;

using Brivino.Logging;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using Microsoft.IdentityModel.Tokens;

using HealthHistoryAlerts;
using Rallato.Perio.PerioClasses;
using Rallato.Shared.Forms;
using CertValidator;
using Rallato.Shared;
using ToolStripPendoHelper = Pelnero.Common.Helpers.ToolStripPendoHelper;

namespace Rallato.Perio.Main
{
    ///<summary>
    ///The entire UI portion of the application.
    ///There really shouldn't be any business logic in this class, and you shouldn't need to take any actions based
    ///on changes to state except for the most simple kind--simply set controls based on state variables in business objects.
    ///</summary>
    public class MainView : System.Windows.Forms.Form, IMainView, ISettingEngineAware
    {
        /// <summary>
        /// Feature flag name checked before the clear-bleeding question is offered, both in
        /// ClearBleedingTeethIfPresent and in NewExam.
        /// </summary>
        private const string ShowPerioClearAllBleedingMessage = "ShowPerioClearAllBleedingMessage";
        /// <summary>
        /// Caption used for the clear-bleeding question box.
        /// </summary>
        private const string MessageBoxCaption = "Pelnero Dental Systems";

        /// <summary>
        /// One logger shared by all instances, used for construction, settings and toolbar
        /// failures.
        /// </summary>
        private static readonly ILog log = Logging.MakeLogger(typeof(MainView));

        /// <summary>
        /// Set only through InjectEventTracking. It is read only after the user answers Yes to the
        /// clear-bleeding question.
        /// </summary>
        private IEventTracking _eventTracking;
        /// <summary>
        /// The commands object taken from InjectTopLevel. Most toolbar actions, the refreshes and
        /// the close check go through it, so it must be set before the form loads, takes clicks or
        /// closes. Its exam status and button status events are subscribed in InjectTopLevel.
        /// </summary>
        private IMainCommands _commands;
        /// <summary>
        /// The top-level bundle set in InjectTopLevel. The patient, exams, chart patient, database,
        /// navigator and business data are all reached through it, so nearly every method here
        /// needs it to be non-null.
        /// </summary>
        private ITopLevel _mainObjects;

        /// <summary>
        /// Passes straight through to the preferences provider, so InjectPreferences must have run
        /// before this is read or written. GetSaveSettings and ApplySavedSettings both go through
        /// it.
        /// </summary>
        public IVisualPreferences VisualPreferences
        {
            get
            {
                return _preferences.VisualPreferencesProvider.VisualPreferences;
            }

            set
            {
                _preferences.VisualPreferencesProvider.VisualPreferences = value;
            }
        }

        /// <summary>
        /// Invalidate(true) marks this form and all its child controls for repaint, and Update
        /// paints them at once, before the navigator's undo history is dropped.
        /// </summary>
        public void InvalidateAll()
        {
            Invalidate(true);
            Update();
            _mainNavigator.ClearUndoHistory(); // Undo stack corrupts if entries carried over to a new/different patient
        }

        /// <summary>
        /// Example: with history mode off and claim-attached mode on, Save and Select Provider stay
        /// enabled while Change Exam Date and Delete are disabled. With history mode on, all four
        /// are disabled.
        /// </summary>
        public void SetControlsForHistory()
        {
            bool historyMode = _mainNavigator.IsInHistoryMode();
            bool claimAttachedMode = _mainNavigator.IsInClaimAttachedMode();

            ToolbarManager.Tools["SaveExam"].SharedProps.Enabled = !historyMode;
            // EnableToolBarMenuItems also writes the DeleteExam state, so whichever of the two
            // methods runs last decides whether Delete is enabled.
            ToolbarManager.Tools["ChangeExamDate"].SharedProps.Enabled = true;
            ToolbarManager.Tools["DeleteExam"].SharedProps.Enabled = true;

            // History and claim-attached modes override the two enables just above. Save and
            // provider selection depend on history mode only.
            if (historyMode || claimAttachedMode)
            {
                ToolbarManager.Tools["ChangeExamDate"].SharedProps.Enabled = false;
                ToolbarManager.Tools["DeleteExam"].SharedProps.Enabled = false;
            }

            ToolbarManager.Tools["SelectProvider"].SharedProps.Enabled = !historyMode;

            // The three panes receive the history flag itself and decide locally which of their
            // controls to lock.
            dataPaneView1.EnableLocalControls(_mainNavigator.IsInHistoryMode());
            examSummary1.EnableLocalControls(_mainNavigator.IsInHistoryMode());
            examInfoPane1.EnableLocalControls(_mainNavigator.IsInHistoryMode());
        }

        /// <summary>
        /// The raw combo item text, applied to the navigator and saved when the combo closes.
        /// </summary>
        string selectedScript = string.Empty;

        /// <summary>
        /// Both lists are indexed by ePerioPatientInformationCategory and loaded in the constructor
        /// with Silver as the transparent color.
        /// </summary>
        RallatoImageList _imagesSmall = new RallatoImageList();
        /// <summary>
        /// Indexes into both lists are ePerioPatientInformationCategory values cast to int, so the
        /// resource images must be stored in that enum's order.
        /// </summary>
        RallatoImageList _imagesLarge = new RallatoImageList();

        /// <summary>
        /// A failure in InitializeComponent is logged and shown, but construction goes on with
        /// whatever controls were created.
        /// </summary>
        public MainView()
        {
            try
            {
                InitializeComponent();
                // With the flag off, the data pane's interproximal buttons are hidden. With it on,
                // they stay as designed.
                if (!FeatuerFlipperHelper.FeatureFlipperHelper.IsFeatureEnabled("ShowPerioInterproximalButtons"))
                {
                    dataPaneView1.HideInterproximalButtons();
                }
            }
            catch (Exception ex)
            {
                log.Error("MainView error:", ex);
                // Only the inner exceptions are written here, because the outer one was logged on
                // the line above.
                WriteInnerExceptions(ex, "MainView error innerexception:");
                // The message box shows only the outer message, and construction then continues.
                MessageBox.Show(ex.Message);
            }

            // These registered message ids are compared in ConsumeRegisteredRALLATOMessages.
            _patientPictureMsg = RegisteredMessageConstants.GetPatientPictMessage();
            _patAlertMessage = RegisteredMessageConstants.GetPatientAlertMessage();
            // Tooltips are set here, after the designer layout has created the pane's controls.
            dataPaneView1.SetToolTips();
            // Both image lists are read from resources embedded in this assembly. The base names
            // must match the compiled resource names, or the image lookups fail.
            ResourceManager rm = new ResourceManager("Rallato.Perio.ToggleImagesSmall", System.Reflection.Assembly.GetExecutingAssembly());
            _imagesSmall.Load(rm, Color.Silver);

            rm = new ResourceManager("Rallato.Perio.ToggleImagesLarge", System.Reflection.Assembly.GetExecutingAssembly());
            _imagesLarge.Load(rm, Color.Silver);
            // The navigator is created after InitializeComponent so it can be handed to the data
            // pane, grid and exam information pane at once. The reverse links, navigator to grid
            // and pane, are made later in DoInjections.
            _mainNavigator = new MainNavigator();
            dataPaneView1.InjectNavigator(MainNavigator);
            Grid.InjectNavigator(MainNavigator);
            examInfoPane1.InjectNavigator(MainNavigator);
            // Lets a second launch of the program redirect this window to another patient or exam.
            InstanceEnforcer.Enforcer.NextInstanceStarted += new NextInstanceStartedEventHandler(Enforcer_NextInstanceStarted);

            // ShowInCustomizer is turned off as well, so users cannot add the hidden item back
            // through toolbar customization.
            if (Rallato.Common.BussinessRegionGetter.BusinessRuleRegion == Rallato.Common.EBusinessRuleRegion.Dsim)
            {
                ToolbarManager.Tools["EnhancementRequestMenuItem"].SharedProps.ShowInCustomizer = false;
                ToolbarManager.Tools["EnhancementRequestMenuItem"].SharedProps.Visible = false;
            }
        }

        /// <summary>
        /// Runs when another launch of the program hands over its command line. If any modal form
        /// is open on this window, the request is dropped entirely: no patient switch, no
        /// activation, no bleeding prompt.
        /// </summary>
        private void Enforcer_NextInstanceStarted(NextInstanceStartedEventArgs e)
        {
            // GetLastActivePopup returns the most recently active popup owned by this window, or
            // this window itself when none is. So with no popup open the handle is this form,
            // which is not modal, and the request goes ahead.
            IntPtr ptrFrstChildFrm = GetLastActivePopup(this.Handle);

            int newPatientId = 0;
            bool clearUserEnteredDate = false;
            string examDate = "0";
            string currentExamDateStr;
            // The open exam's date is cut to midnight and turned into a short-date string, so it
            // can be compared with the /DATE text. This reads _mainObjects at once, so
            // InjectTopLevel must have run before another launch can arrive.
            DateTime currentExamDate = _mainObjects.Business.Patient.CurrentExam.DateOfExam;
            currentExamDate = currentExamDate.Date;
            currentExamDateStr = currentExamDate.ToShortDateString();

            //Bring the window to focus
            if (ptrFrstChildFrm != IntPtr.Zero)
            {
                // FromHandle returns null for a window that no control in this process owns, and
                // the request is then dropped.
                Control modalControl = Control.FromHandle(ptrFrstChildFrm);
                if (modalControl != null)
                {
                    // determine if we are a modal form
                    bool isModalForm = false;
                    // Walks up the parent chain because the last active popup can be a child
                    // control of a modal form rather than the form itself.
                    for (Control currentControl = modalControl; currentControl != null; currentControl = currentControl.Parent)
                    {
                        if (currentControl is Form && ((Form)currentControl).Modal)
                        {
                            isModalForm = true;
                            break;
                        }
                    }
                    if (!isModalForm)
                    {
                        // The first argument carries the patient id. Any later argument starting
                        // with "/DATE" (case-sensitive) supplies the exam date, and only the first
                        // such argument is used.
                        newPatientId = MainDialog.GetPatientIdFromCommandLineArguments(e.args[0].ToString());
                        // Example: an argument "/DATEx" sets examDate to "x". Later /DATE
                        // arguments are ignored. An argument shorter than five characters is
                        // skipped by the length check before Substring can throw.
                        foreach (string arg in e.args)
                            if (arg.Length >= 5 && String.Compare(arg.Substring(0, 5), "/DATE", false) == 0)
                            {
                                // The text after the prefix is kept unparsed. DateTime.Parse reads
                                // it later in the current culture and throws on text it cannot
                                // read.
                                examDate = arg.Substring(5);
                                break;
                            }

                        // "0" means no /DATE argument was given. The date becomes today, and
                        // clearUserEnteredDate stops a date mismatch alone from forcing a reload,
                        // so only a different patient reloads in that case.
                        if (examDate == "0")
                        {
                            currentExamDate = DateTime.Today;
                            examDate = currentExamDate.ToShortDateString();
                            clearUserEnteredDate = true;
                        }

                        // Reloads when the patient changes, or when an explicit /DATE differs from
                        // the open exam's date as short-date strings in the current culture.
                        if (_mainObjects.Business.Patient.PatientId != newPatientId || (!clearUserEnteredDate && String.Compare(currentExamDateStr, examDate) != 0))
                        {
                            //save the examination if it has anything
                            if (_mainObjects.Commands.SaveExamBeforeSomeEvent() != SaveExamStates.SaveAndLoad)
                            {
                                // Every later step reads _mainObjects.Business.Patient, so the new
                                // patient must be selected into it before the picture, title, skip
                                // and grid updates.
                                _mainObjects.DataBase.SelectPatient(newPatientId, _mainObjects.Business.Patient);

                                //save the picture
                                UpdatePatientPicture();

                                //change the title
                                LoadTitle(_mainObjects.Business.Patient.Exams.CurrentExam.HasExamBeenSaved);

                                //change the navigation
                                _mainObjects.Navigator.InjectSkip(_mainObjects.Business.Patient.CurrentExam.Skip);

                                //reload the grid
                                _mainObjects.Business.FirePatientChanged();

                                // The navigator starts again at the beginning of the current
                                // script for the new patient.
                                _mainNavigator.GoToScriptBegin();

                                // By this point examDate is never "0", so the exam is always
                                // opened, with today's date when no /DATE was passed.
                                if (examDate != "0")
                                {
                                    _mainObjects.Commands.OpenExam(DateTime.Parse(examDate));
                                }

                                // Cleared after opening so the exam that was just loaded does not
                                // count as unsaved work.
                                _mainObjects.Business.Patient.CurrentExam.Dirty = false;

                                // The refresh comes after Dirty is cleared, the same order
                                // MainView_Load uses.
                                _commands.Refresh();

                                //Launch the specified alert form
                                HealthHistoryAlerts.PopupAlertForm.LaunchAlertDlg(newPatientId, HealthHistoryAlerts.HHALERTLOCATION.PerioChart);
                                // The health history alert dialog is raised first, then the
                                // patient alert popup, both for the new patient id and the perio
                                // chart area.
                                LegacyFuncs.PopupPatientAlert(this.Handle, newPatientId, Rallato.Common.EPatientAlertDisplayAreas.PerioChart);
                            }
                        }
                        else if (newPatientId != 0 && _mainObjects.Business.Patient.PatientId == newPatientId)
                        {
                            // Same patient, and either no /DATE or a matching one: nothing is
                            // reloaded and only the view is refreshed.
                            _commands.Refresh();
                        }

                        // With voice input active, the navigator is re-activated instead of the
                        // window. The bleeding prompt is offered only in the last branch, when the
                        // window is neither voice-driven nor minimized.
                        if (this._mainNavigator._voice != null)
                        {
                            this._mainNavigator.Activated();
                        }
                        else if (this.WindowState == FormWindowState.Minimized)
                        {
                            // A minimized window is only restored here. It is not activated, and
                            // no bleeding question is asked.
                            this.WindowState = FormWindowState.Normal;
                        }
                        else
                        {
                            this.Activate();
                            ClearBleedingTeethIfPresent();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Completes the two-way link started in the constructor, which gave the navigator to the
        /// grid and pane. This call gives the grid and pane to the navigator.
        /// </summary>
        public void DoInjections()
        {
            this.MainNavigator.InjectGrid(Grid);
            this.MainNavigator.InjectPane(dataPaneView1);
        }

        public DataPaneView Pane
        {
            get
            {
                return this.dataPaneView1;
            }
        }

        public PerioGrid Grid
        {
            get
            {
                return this.perioGrid1;
            }
        }

        public IMainCommands Commands
        {
            get
            {
                return this._commands;
            }
        }

        /// <summary>
        /// The same grid data object is handed to both the grid and the navigator.
        /// </summary>
        public void InjectGridDataSource(IGridData gridData)
        {
            Grid.InjectDataSource(gridData);
            MainNavigator.InjectData(gridData);
        }

        /// <summary>
        /// Tracking Events to Pendo need to be injected separately, since they are not UI Controls
        /// </summary>
        public void InjectPaneDataTrackingEvents()
        {
            // A new factory is made on every call and passed to the pane data in the business
            // layer, not to a control.
            ITrackingEventServiceFactory trackingEventServiceFactory = new TrackingEventServiceFactory();
             _mainObjects.Business.PaneData.InjectTrackingEventServiceFactory(trackingEventServiceFactory);
        }

        public void InjectPaneDataSource(IPaneData paneData)
        {
            // The data pane reads through this source. PaneData returns it again as DataSource.
            dataPaneView1.InjectDataSource(paneData);
        }

        public void InjectSummaryPaneDataSource(IPerioExamSummary summaryData)
        {
            // Toolbar enabling is recomputed each time a summary source arrives, so the Open,
            // Comparison and Delete states follow the newly loaded patient.
            examSummary1.InjectSummaryDataSource(summaryData);
            EnableToolBarMenuItems();
        }

        /// <summary>
        /// Example: one unsaved exam disables Open, both comparison tools and Delete. One saved
        /// exam disables the same tools but enables Delete. Two or more exams enable all four. The
        /// exam count is read without a null check, so _mainObjects must already be set.
        /// </summary>
        public void EnableToolBarMenuItems()
        {
            // Open and Comparison need at least two exams. With a single exam, Delete is allowed
            // only once that exam has been saved.
            if (_mainObjects.Business.Patient.Exams.Count > 1)
            {
                ToolbarManager.Tools["Comparison"].SharedProps.Enabled = true;
                ToolbarManager.Tools["Exam Comparison"].SharedProps.Enabled = true;
                ToolbarManager.Tools["DeleteExam"].SharedProps.Enabled = true;
                ToolbarManager.Tools["OpenExam"].SharedProps.Enabled = true;
            }
            else
            {
                ToolbarManager.Tools["OpenExam"].SharedProps.Enabled = false;
                ToolbarManager.Tools["Comparison"].SharedProps.Enabled = false;
                ToolbarManager.Tools["Exam Comparison"].SharedProps.Enabled = false;

                if (_mainObjects.Business.Patient.CurrentExam.HasExamBeenSaved)
                {
                    ToolbarManager.Tools["DeleteExam"].SharedProps.Enabled = true;
                }
                else
                {
                    ToolbarManager.Tools["DeleteExam"].SharedProps.Enabled = false;
                }
            }

            // Patient icons are skipped until a chart patient is loaded.
            if (_mainObjects != null && _mainObjects.DataBase != null && _mainObjects.DataBase.ChartPatient != null)
            {
                // The chart patient is cast to Patient. Its name label and four icons are all
                // reset from it.
                SetPatientRelatedMenuIcons((Patient)_mainObjects.DataBase.ChartPatient);
            }
        }

        /// <summary>
        /// The two flags are applied as given, and the caller decides them.
        /// </summary>
        public void SetEnableUndoRedo(bool canUndo, bool canRedo)
        {
            ToolbarManager.Tools["UndoDataEntry"].SharedProps.Enabled = canUndo;
            ToolbarManager.Tools["RedoDataEntry"].SharedProps.Enabled = canRedo;
        }


        /// <summary>
        /// Raised once, with no arguments, from MainView_Load. Subscribers do the setup that must
        /// be finished before the chart patient and exam are read.
        /// </summary>
        public event FormLoading Loading;

        void MainView_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The saved layout is applied first. Panes missing from it are then rebuilt, so
                // later code can rely on both dock panes existing. A failure here is logged and
                // loading continues with the designer layout.
                SettingsEngine.SettingsEngine.ApplySettingFile(this, "Perio", ESettingFileType.User, "");
                // if any default panel is missing then restore it
                RestoreDefaultPanels();
            }
            catch (Exception ex)
            {
                log?.Error("Failed to restore settings:", ex);
            }
            // Loading must run before ChartPatient and the current exam are read below.
            if (Loading != null)
                Loading(); // do all the initial loading that we need done before we go public
            // The notes control gets the chart patient's progress items. ChartPatient is cast to
            // Patient with no null check, so Loading must have loaded it.
            _clinicalNotesControl.PatientProgressItems = ((Patient)_mainObjects.DataBase.ChartPatient).Progress.Items;

            // The last script comes from preferences, so InjectPreferences must have run before
            // Load.
            ScriptName lastScript = Preferences.LastScript.LoadLastUsedScript();

            // An empty saved script name falls back to the default script.
            if (lastScript.Value == String.Empty)
                lastScript.Value = "Pelnero Default Script";

            PopulateScriptsCombo(lastScript); //have to do this before we select the current script!!!
            // The exam's skip settings are handed to the navigator before the script is selected,
            // so the script is laid out with them.
            _mainNavigator.InjectSkip(_mainObjects.Business.Patient.CurrentExam.Skip);
            MainNavigator.SelectScript(lastScript);

            // The grid receives the preferences only here, after the script selection.
            // InjectPreferences gives the data pane just its visual provider.
            Grid.InjectPreferences(Preferences);

            // An unsaved exam gets the New Exam and Last Exam title, and that branch of LoadTitle
            // also refreshes toolbar enabling.
            if (_mainObjects.Business.Patient.CurrentExam.HasExamBeenSaved)
                LoadTitle(true);
            else
                LoadTitle(false);

            if (_mainObjects.Business.Patient.DefaultDentalProviderID != null)
            {
                // The notes provider starts as the patient's default dental provider.
                // Commands_ExamStatusChangeEvent later moves it to the exam's provider when the
                // two differ.
                _clinicalNotesControl.UseProvider = new Rallato.POAssist.Provider(_mainObjects.Business.Patient.DefaultDentalProviderID.Id);
            }

            // Dirty is cleared before and after Refresh, so the form opens with no unsaved-changes
            // state whatever Refresh did.
            _mainObjects.Business.Patient.CurrentExam.Dirty = false;


            _commands.Refresh();
            _mainObjects.Business.Patient.CurrentExam.Dirty = false;
            
            // The bleeding prompt waits for Shown so the message box appears over a visible chart,
            // not during Load. OnShown unsubscribes itself so it runs once.
            Shown += OnShown;
        }
        /// <summary>
        /// Used with Shown event. Forcing the clear all bleeding event outside of main view load .
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            Shown -= OnShown;
            ClearBleedingTeethIfPresent();
        }

        /// <summary>
        /// Runs after the first show, after a patient change by another launch, and after Select
        /// Patient. It reads the previous exam for both the bleeding check and the date in the
        /// question.
        /// </summary>
        private void ClearBleedingTeethIfPresent()
        {
            // Prompts only when the feature is on and the previous exam recorded bleeding. The
            // date shown is the previous exam's date.
            bool showClearAllBleedingFlag = FeatuerFlipperHelper.FeatureFlipperHelper.IsFeatureEnabled(ShowPerioClearAllBleedingMessage) 
                && _mainObjects.Business.Patient.Exams.PreviousExam.HasBleedingTeeth();
            // The previous exam's date is passed even when the flag is false, in which case no
            // question is shown.
            ClearBleedingTeethIfPresent(_mainObjects.Business.Patient.Exams.PreviousExam.DateOfExam, showClearAllBleedingFlag);
        }

        /// <summary>
        /// Asks only when isClearAllBleedingTeeth is true. A No answer, or a false flag, leaves the
        /// panel buttons, the exam data and the grid unchanged and publishes nothing.
        /// </summary>
        private void ClearBleedingTeethIfPresent(DateTime dateOfExam, bool isClearAllBleedingTeeth)
        {
            if (isClearAllBleedingTeeth)
            {
                // No is the default button, so pressing Enter keeps the bleeding data.
                DialogResult result = MessageBox.Show("Do you want to clear all bleeding saved from the previous exam on " +
                    dateOfExam.ToShortDateString() + "?", MessageBoxCaption, MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    // The panel buttons are cleared first, then the exam data, and the grid is
                    // rebuilt from the exam last so it shows the cleared state.
                    _mainNavigator.Pane.ClearBleedingPanelButtons();
                    // Clearing the exam data marks nothing as saved. The cleared state becomes
                    // permanent only when the exam is saved later.
                    _mainObjects.Business.Patient.CurrentExam.ClearAllBleedingTeeth();
                    _mainObjects.Business.GridData.RefreshExamFromData(_mainObjects.Business.Patient.CurrentExam);
                    // The tracking event is published after the clear. It is skipped when no
                    // tracker was injected.
                    _eventTracking?.PublishPerioTrackingEvent(GetTrackingEnumForClearAllBleedingDialog(result));
                }
            }
        }

        /// <summary>
        /// Converts the result of the Yes/No diaglog into a Tracking Enum
        /// </summary>
        /// <param name="dlgResult"></param>
        /// <returns></returns>
        private PendoTrackingEventEnum GetTrackingEnumForClearAllBleedingDialog(DialogResult dlgResult)
        {
            // Any result other than Yes maps to the No event.
            if (dlgResult == DialogResult.Yes)
            {
                return PendoTrackingEventEnum.PerioPreviousExamOpenClearAllBleedingYesControlClicked;
            }
            else
            {
                return PendoTrackingEventEnum.PerioPreviousExamOpenClearAllBleedingNoControlClicked;
            }
        }

        // These defaults must correspond to the settings in the Resources file.
        private void RestoreDefaultPanels()
        {
            // One Appearance and one resource manager serve the clinical notes tab image only. The
            // perio pane needs neither.
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));

            // Each pane is re-added only when the applied settings left it out. An existing pane
            // keeps its saved position.
            if (this.ultraDockManager1.PaneFromKey("ClinicalNotesPane") == null)
            {
                // The pane id, area id and parent id repeat those used for the clinical notes pane
                // in InitializeComponent, so a rebuilt pane stands in for the designer pane in
                // saved dock layouts.
                Infragistics.Win.UltraWinDock.DockableControlPane clinicalNotesPane = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("e60b8e68-ced8-433f-a1fe-d1ac858c8317"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("7e3aa89e-1fa8-4222-98ac-02280ade6d32"), -1);
                Infragistics.Win.UltraWinDock.DockAreaPane clinicalNotesArea = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("7e3aa89e-1fa8-4222-98ac-02280ade6d32"));

                clinicalNotesPane.Control = _clinicalNotesControl;
                // The flyout height of 169 matches the area height set below, so the pane opens at
                // the size of its docked area.
                clinicalNotesPane.FlyoutSize = new System.Drawing.Size(-1, 169);
                clinicalNotesPane.Key = "ClinicalNotesPane";
                clinicalNotesPane.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 600, 376);
                // Unpinned, so the notes pane starts as a tab on the bottom edge and slides out
                // when used.
                clinicalNotesPane.Pinned = false;
                appearance.Image = ((object)(resources.GetObject("appearance7.Image")));
                clinicalNotesPane.Settings.TabAppearance = appearance;
                clinicalNotesPane.Size = new System.Drawing.Size(100, 100);
                clinicalNotesPane.Text = "Clinical Notes";
                clinicalNotesArea.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
                clinicalNotesPane});
                clinicalNotesArea.Size = new System.Drawing.Size(534, 169);
                // Both the pane and its area are added to the dock manager, so PaneFromKey finds
                // the pane by its key afterwards.
                this.ultraDockManager1.ControlPanes.Add(clinicalNotesPane);
                this.ultraDockManager1.DockAreas.Add(clinicalNotesArea);
            }

            // The same check for the perio panel. Its control is the explorer bar, so the data
            // entry, exam information and summary groups all come back with it.
            if (this.ultraDockManager1.PaneFromKey("PerioPanel") == null)
            {
                Infragistics.Win.UltraWinDock.DockAreaPane perioArea = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("724704be-f537-4f0f-8ca8-6bb40b64ab4e"));
                Infragistics.Win.UltraWinDock.DockableControlPane perioPane = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("5615e44c-cc5b-4cb0-a497-adfbbfb67377"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("724704be-f537-4f0f-8ca8-6bb40b64ab4e"), -1);

                perioArea.Key = "Perio";
                perioArea.MinimumSize = new System.Drawing.Size(373, 631);
                perioPane.Control = this._information;
                perioPane.Key = "PerioPanel";
                // The minimum size on both the area and the pane keeps the panel at least 373 by
                // 631 pixels.
                perioPane.MinimumSize = new System.Drawing.Size(373, 631);
                perioPane.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 368, 631);
                perioPane.Size = new System.Drawing.Size(100, 100);
                perioPane.Text = "Perio";

                perioArea.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
                perioPane});
                // Docking at the top or bottom is turned off, so the panel can dock only at the
                // sides.
                perioArea.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
                perioArea.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
                this.ultraDockManager1.ControlPanes.Add(perioPane);
                this.ultraDockManager1.DockAreas.Add(perioArea);
            }

        }

        /// <summary>
        /// Builds the title suffix. Saved, provider P1, date D1, in history: "P1 [D1] (Exam in
        /// history)". Unsaved with an earlier exam on D0: "P1 (New Exam: D1, Last Exam: D0)". When
        /// both dates match, the Last Exam part and the comma are dropped: "P1 (New Exam: D1)".
        /// </summary>
        public void LoadTitle(bool hasExamBeenSaved)
        {
            // A new title manager is built for the current patient on every call, and the field
            // keeps only the latest one.
            titleBarManager = new TitleBarManager(_mainObjects.Business.Patient);

            string currentExamDateStr = _mainObjects.Business.Patient.CurrentExam.DateOfExam.ToShortDateString();
            // The previous exam's date is read even for saved exams, but only the unsaved form
            // uses it.
            string prevExamDateStr = _mainObjects.Business.Patient.Exams.PreviousExam.DateOfExam.ToShortDateString();
            string currentExamProviderID = _mainObjects.Business.Patient.CurrentExam.DentalProviderId.Id;
            string perioDescStr;

            if (hasExamBeenSaved)
            {
                // History only affects the saved form. An unsaved exam's title never says it is in
                // history.
                bool isExamInHistory = _mainObjects.Business.Patient.CurrentExam.History;
                perioDescStr = currentExamProviderID + " [" + currentExamDateStr + "] " + (isExamInHistory ? "(Exam in history)" : string.Empty);
            }
            else
            {
                string newExamDateStr = !currentExamDateStr.IsNullOrEmpty() ? $"New Exam: {currentExamDateStr}" : string.Empty;
                string prevExamDateDateStr = !prevExamDateStr.Equals(currentExamDateStr) ? $"Last Exam: {prevExamDateStr}" : string.Empty;
                string comma = (!newExamDateStr.IsNullOrEmpty() && !prevExamDateDateStr.IsNullOrEmpty()) ? ", " : string.Empty;
                perioDescStr = currentExamProviderID + " (" + newExamDateStr + comma + prevExamDateDateStr + ")";
                // Only the unsaved branch refreshes toolbar enabling here.
                EnableToolBarMenuItems();
            }

            // The final text comes from the title manager, given a fixed program prefix and the
            // description built above.
            this.Text = titleBarManager.GetPerioTitleString("Pelnero Perio Chart - ", perioDescStr);

        }

        private IPreferences Preferences
        {
            get
            {
                return this._preferences;
            }
        }

        // set our visual preferences
        public void InjectPreferences(IPreferences prefs)
        {
            // The preferences are replaced, and the data pane gets only the visual provider. The
            // grid takes the full preferences in MainView_Load.
            this._preferences = prefs;
            dataPaneView1.InjectVisualPreferenceProvider(_preferences.VisualPreferencesProvider);
        }

        void ToolbarManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            try
            {
                // The tool key, not the caption, picks the action, so menu and toolbar copies of a
                // tool share one behaviour when their keys match.
                ToolClicked(e.Tool.Key);
            }
            catch (NotImplementedException ex)
            {
                log?.Error("ToolbarManager not implemented", ex);
                WriteInnerExceptions(ex,"ToolbarManager not implemented InnerException:");
                RallatoMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Example: an exception with seven nested inner exceptions logs the first five of them and
        /// leaves out the last two.
        /// </summary>
        private void WriteInnerExceptions(Exception ex, string message)
        {
            Exception inner = ex.InnerException;
            // Logs at most five inner exceptions, starting one level below ex. The caller logs ex
            // itself.
            for (int i = 0; i < 5; i++)//Whoa! Stop after 5 times Franticly waving arm and shouting "This ain't right!"
            {
                if (null == inner)
                    break;
                log?.Error("InnerException: ", inner);
                inner = inner.InnerException;
            }
        }

        /// <summary>
        /// Keys are toolbar tool keys. Toolbar buttons and menu items use different keys for the
        /// same command (Print/PrintExam, Graphic Chart/GraphicChart, Exam Comparison/Comparison),
        /// so both spellings are listed. Renaming a tool key in InitializeComponent needs the
        /// matching case here.
        /// </summary>
        public void ToolClicked(string key)
        {
            try
            {
                // Keys are matched exactly, case included.
                switch (key)
                {
                    case ("Delete"):
                        // "Delete" and "DeleteExam" run the same command.
                        _commands.DeleteExam();
                        break;
                    case ("Print"):
                        _commands.PrintExam();
                        break;
                    case ("Graphic Chart"):
                        _commands.GraphicChart();
                        break;
                    case ("Combined Graphic Data Chart"):
                        _commands.CombinedGraphicAndDataChart();
                        break;
                    case ("Exam Comparison"):
                        _commands.ExamComparison();
                        break;
                    case ("Perio Panel"):
                        this._mainNavigator.ShowPerioPanel();
                        break;
                    case ("Exam History"):
                        _commands.History();
                        break;
                    case ("SelectPatient"):
                        SelectPatient();
                        break;
                    case ("RefreshMenu"):
                        _commands.Refresh();
                        break;
                    case ("NewExam"):
                        NewExam();
                        break;
                    case ("OpenExam"):
                        _commands.OpenExam();
                        break;
                    case ("DeleteExam"):
                        _commands.DeleteExam();
                        break;
                    case ("SaveExam"):
                        _commands.SaveExam();
                        break;
                    case ("PrintExam"):
                        _commands.PrintExam();
                        break;
                    case ("ChangeExamDate"):
                        _commands.ChangeExamDate();
                        break;
                    case ("SelectProvider"):
                        _commands.SelectProvider();
                        break;
                    case ("UpdateProcedures"):
                        _commands.UpdateProcedures();
                        break;
                    case ("Exit"):
                        // Closing raises FormClosing, where the commands object's Exit check can
                        // still cancel the close.
                        Close();
                        break;
                    case ("GraphicChart"):
                        _commands.GraphicChart();
                        break;
                    case ("CombinedGraphicDataChart"):
                        _commands.CombinedGraphicAndDataChart();
                        break;
                    case ("Comparison"):
                        _commands.ExamComparison();
                        break;
                    case ("DisplaySettings"):
                        _commands.DisplaySettings();
                        break;
                    case ("EntrySettings"):
                        // The script in use before the dialog is read first. The combo is then
                        // rebuilt from ScriptManager and reset to that name.
                        ScriptName origScriptName = Preferences.LastScript.LoadLastUsedScript();
                        _commands.EntrySettings(origScriptName);
                        PopulateScriptsCombo(origScriptName);
                        break;
                    case ("PrinterSetup"):
                        _commands.PrinterSetup();
                        break;
                    case ("HelpContents"):
                        _commands.HelpContents(Handle, this);
                        break;
                    case ("UsingHelp"):
                        _commands.UsingHelp(Handle, this);
                        break;
                    case ("KnowledgebaseMenuItem"):
                        _commands.LaunchKnowledgebaseWebPage();
                        break;
                    case ("OnDemandTrainingMenuItem"):
                        _commands.LaunchTrainingWebPage();
                        break;
                    case ("RemoteAssistMenuItem"):
                        _commands.LaunchRemoteAssist();
                        break;
                    case ("EnhancementRequestMenuItem"):
                        _commands.LaunchEnhancementWebPage();
                        break;
                    case "Pelnero Market Place":
                        // The market place entry bypasses the commands object and opens through
                        // the launcher's help URL.
                        RallatoLauncherFuncs.LaunchHelpURL(RallatoLauncherFuncs.EHelpURLType.PelneroMarketPlace);
                        break;
                    case ("AboutPelnero"):
                        _commands.AboutPelnero(Handle, this);
                        break;
                    case ("DentalTermsHelp"):
                        _commands.DentalTermsHelp(Handle, this);
                        break;
                    case ("Clinical Notes Panel"):
                        // PaneFromKey is non-null here because RestoreDefaultPanels re-adds the
                        // pane on load.
                        this.ultraDockManager1.PaneFromKey("ClinicalNotesPane").Show();
                        this.ultraDockManager1.PaneFromKey("ClinicalNotesPane").Activate();
                        break;
                    case ("F0:Furcation"):
                        // The five furcation keys pass their grade as a byte, from 0 to 4.
                        // FurcationMenuItem throws for a site without a furcation grade, and that
                        // throw reaches the catch below.
                        FurcationMenuItem(0);
                        break;
                    case ("F1:Furcation"):
                        FurcationMenuItem(1);
                        break;
                    case ("F2:Furcation"):
                        FurcationMenuItem(2);
                        break;
                    case ("F3:Furcation"):
                        FurcationMenuItem(3);
                        break;
                    case ("F4:Furcation"):
                        FurcationMenuItem(4);
                        break;
                    case ("PlaqueNone"):
                        // The plaque, bone loss and mobility keys change only the tooth under the
                        // navigator's current position.
                        MainNavigator.SetPlaqueForCurrentTooth(PlaqueEnum.None);
                        break;
                    case ("PlaqueLight"):
                        MainNavigator.SetPlaqueForCurrentTooth(PlaqueEnum.Light);
                        break;
                    case ("PlaqueModerate"):
                        MainNavigator.SetPlaqueForCurrentTooth(PlaqueEnum.Moderate);
                        break;
                    case ("PlaqueHeavy"):
                        MainNavigator.SetPlaqueForCurrentTooth(PlaqueEnum.Heavy);
                        break;
                    case ("BonelossNone"):
                        MainNavigator.SetBoneLossForCurrentTooth(BoneLossEnum.None);
                        break;
                    case ("BonelossMild"):
                        MainNavigator.SetBoneLossForCurrentTooth(BoneLossEnum.Mild);
                        break;
                    case ("BonelossModerate"):
                        MainNavigator.SetBoneLossForCurrentTooth(BoneLossEnum.Moderate);
                        break;
                    case ("BonelossSevere"):
                        MainNavigator.SetBoneLossForCurrentTooth(BoneLossEnum.Severe);
                        break;
                    case ("Mobility0"):
                        // The mobility keys pass the digit in their name straight through as the
                        // grade, from 0 to 4.
                        MainNavigator.SetMobilityForCurrentTooth(0);
                        break;
                    case ("Mobility1"):
                        MainNavigator.SetMobilityForCurrentTooth(1);
                        break;
                    case ("Mobility2"):
                        MainNavigator.SetMobilityForCurrentTooth(2);
                        break;
                    case ("Mobility3"):
                        MainNavigator.SetMobilityForCurrentTooth(3);
                        break;
                    case ("Mobility4"):
                        MainNavigator.SetMobilityForCurrentTooth(4);
                        break;
                    case ("MedAlertsMenuItem"):
                        _commands.MedAlerts(Handle);
                        break;
                    case ("PatientAlert"):
                        _commands.PatAlerts(Handle);
                        break;
                    case ("PatientPicture"):
                        _commands.PatPicture(Handle);
                        break;
                    case ("PatientReferral"):
                        _commands.PatientReferral(Handle);
                        break;
                    case ("MoreInformation"):
                        _commands.MoreInfo(Handle);
                        break;
                    case ("UndoDataEntry"):
                        // Undo and redo act on the navigator's history, which InvalidateAll clears
                        // when the patient changes.
                        this._mainNavigator.Undo();
                        break;
                    case ("RedoDataEntry"):
                        this._mainNavigator.Redo();
                        break;
                    // An unknown key throws into the catch below. Every failure in any command,
                    // this one included, ends as the same message box naming the key.
                    default:
                        throw new Exception("command not handled Name:'" + key + "'");
                }
            }
            catch (Exception )
            {
                // The exception itself is neither logged nor shown. Only the key names the failed
                // command.
                RallatoMessageBox.Show("Program Exception in Perio doing command: '" + key + "'");
            }
        }

        /// <summary>
        /// Example: the new exam has no bleeding but the previous exam has some, NewExam returns
        /// true and the flag is on. The question is then asked with the previous exam's date. If
        /// NewExam returns false, the &amp;&amp; stops there, and only the date is still worked
        /// out.
        /// </summary>
        private void NewExam()
        {
            // The new exam is made first, whatever the feature flag. The prompt needs that call to
            // return true, the feature on, and bleeding on either the current or the previous exam.
            bool showClearAllBleedingFlag = _commands.NewExam() && FeatuerFlipperHelper.FeatureFlipperHelper.IsFeatureEnabled(ShowPerioClearAllBleedingMessage)
                && (_mainObjects.Business.Patient.CurrentExam.HasBleedingTeeth() || _mainObjects.Business.Patient.Exams.PreviousExam.HasBleedingTeeth());

            // The current exam's date is preferred when it has bleeding, otherwise the previous
            // exam's date is used.
            DateTime dateOfExam = _mainObjects.Business.Patient.CurrentExam.HasBleedingTeeth() ? _mainObjects.Business.Patient.CurrentExam.DateOfExam : 
                _mainObjects.Business.Patient.Exams.PreviousExam.DateOfExam;

            ClearBleedingTeethIfPresent(dateOfExam, showClearAllBleedingFlag);
        }

        /// <summary>
        /// The picture program follows the patient first. The bleeding question then reads the
        /// newly selected patient's previous exam.
        /// </summary>
        private void SelectPatient()
        {
            _commands.SelectPatient();
            UpdatePatientPicture();
            ClearBleedingTeethIfPresent();
        }

        /// <summary>
        /// Grades 0 to 4 come from the F0 to F4 menu items. Only sites that carry a furcation grade
        /// accept one, and any other site throws into ToolClicked's catch.
        /// </summary>
        private void FurcationMenuItem(byte newVal)
        {
            // The position is taken from the grid's own navigator, and the grade is accepted only
            // if the grid data says that site has a furcation grade.
            FocusPosition fp = perioGrid1._navigator.ComputeFurcationPosition();
            if (perioGrid1._gridData.HasFurcationGrade(fp.ToothPosition, fp.Laterality, fp.Side) == true)
            {
                MainNavigator.SetFurcationForCurrentSite(newVal);
            }
            else
            {
                throw new Exception("You shouldn't be getting to 'MainView.FurcationMenuItem' on this tooth");
            }
        }

        /// <summary>
        /// The popup opens at the top-right corner of the focused cell. Furcation columns come from
        /// laterality, Mobility, Plaque and Bone_Loss columns from the measure, and any other
        /// measure throws.
        /// </summary>
        public void ShowPopUpInfragisticsMenu(string popupTookKey, FocusPosition focusPos)
        {
            // Some code that computes the point to show the popup at
            int rowNum = 0;
            int colNum = 0;
            // The row depends on the measure, side and tooth. The column depends on laterality for
            // furcation and on the measure for the other three kinds.
            rowNum = RowDescriptor.ComputeRowNumber(focusPos.Measure, focusPos.Side, focusPos.ToothPosition);
            switch (focusPos.Measure)
            {
                case Measure.Furcation:
                    colNum = ColumnDescriptor.ComputeColumnNumber(focusPos.Laterality, focusPos.ToothPosition);
                    break;
                case Measure.Mobility:
                case Measure.Plaque:
                case Measure.Bone_Loss:
                    colNum = ColumnDescriptor.ComputeColumnNumber(focusPos.Measure, focusPos.ToothPosition);
                    break;
                default:
                    throw new Exception("Invalid FocusPosition in ShowPopUpInfragisticsMenu()");
            }
            IGridCell cellControl = perioGrid1.Cells[rowNum, colNum];

            // Example: a cell at left 100, width 30, top 40 puts the popup's corner at (130, 40)
            // in grid coordinates, which PointToScreen turns into screen coordinates.
            int xValToPopup = cellControl.Bounds.Left + cellControl.Bounds.Width;
            int yValToPopup = cellControl.Bounds.Top;

            Point pointToShowPopupMenuAt = new Point(xValToPopup, yValToPopup);

            // This may be null.. if there is no such named item
            ToolbarManager.ShowPopup(popupTookKey, perioGrid1.PointToScreen(pointToShowPopupMenuAt));
        }

        /// <summary>
        /// Closes all four value popups in turn, whether or not each one is open.
        /// </summary>
        public void HidePopUpInfragisticsMenu()
        {
            // These keys must match the four popup menu tools created in InitializeComponent.
            String[] popupTools = new String[4] { "FurcationPopupMenuTool", "BonelossPopupMenuTool", "PlaquePopupMenuTool", "MobilityPopupMenuTool" };

            for (int i = 0; i < popupTools.Length; i++)
            {
                // This may be null.. if there is no such named item
                int tempIndx = ToolbarManager.Tools.IndexOf(popupTools[i]);
                ((PopupMenuTool)ToolbarManager.Tools.GetItem(tempIndx)).ClosePopup();
            }
        }

        private void MainView_Closed(object sender, System.EventArgs e)
        {
            // Settings are written before the navigator is closed.
            SettingsEngine.SettingsEngine.GenerateSettingFile(this, "Perio", ESettingFileType.User, "");
            MainNavigator.Closed();
        }

        /// <summary>
        /// Each key written here ("VisualPrefs", "GCDispOpts", "ECDispOpts",
        /// "IncludeMissingMeasurements", "CCNOTES") is read back under the same name in
        /// ApplySavedSettings.
        /// </summary>
        public SettingsArray GetSaveSettings()
        {
            // Visual preferences are stored as XML text. Form bounds, dock layout and toolbar
            // layout are added through the array's own helpers.
            SettingsArray array = new SettingsArray();
            Rallato.XMLEngine.XLMGenerator xmlGen = new Rallato.XMLEngine.XLMGenerator();
            array.AddItem("VisualPrefs", xmlGen.ToXML(this.VisualPreferences), false);
            array.AddFormInfo(this, true, false);
            array.AddDockManagerState(ultraDockManager1);
            array.AddUtlraToolbarMananger(ToolbarManager);
            array.AddItem("GCDispOpts", this.Preferences.GCDisplayOption.GetAllDisplayOptions(), false);
            array.AddItem("ECDispOpts", this.Preferences.ECDisplayOption.GetAllDisplayOptions(), false);
            array.AddItem("IncludeMissingMeasurements", this.GetIncludeMissingMeasurementsCheck(), false);
            // The notes control adds its own nested settings array under one key.
            array.AddItem("CCNOTES", this._clinicalNotesControl.GetSaveSettings(), false);
            return array;
        }

        /// <summary>
        /// The keys are read back in the same order GetSaveSettings writes them. Visual preferences
        /// come first because the check below needs them.
        /// </summary>
        public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
        {
            IVisualPreferences prefs = null;
            XMLEngine.XLMGenerator xmlGen = new Rallato.XMLEngine.XLMGenerator();



            // Stored visual preferences are optional. Without them the existing preferences stay,
            // but some must exist by the check below.
            string str = settings.GetItem<string>("VisualPrefs");
            if (str != null)
            {
                // The stored XML is turned back into a VisualPreferences instance before it
                // replaces the current one.
                prefs = (IVisualPreferences)xmlGen.ToClass(typeof(VisualPreferences), str);
            }
            if (prefs != null)
                this.VisualPreferences = prefs;
            if (this.VisualPreferences == null)
                throw new Exception("There really must be a Visual Preference by now ");
            // Form, dock and toolbar layout are applied only after the preference check, so a
            // throw above leaves the designer layout in place.
            settings.ApplyFormInfo(this);
            settings.ApplyDockManagerState(ultraDockManager1);
            settings.ApplyUtlraToolbarMananger(info, ToolbarManager);
            this.Preferences.GCDisplayOption.SetAllDisplayOptions(settings.GetItem<int>("GCDispOpts"));
            this.Preferences.ECDisplayOption.SetAllDisplayOptions(settings.GetItem<int>("ECDispOpts"));
            this.examSummary1.SetIncludeMeasurements(settings.GetItem<bool>("IncludeMissingMeasurements"));
            // The notes control receives the nested array saved under "CCNOTES" together with the
            // same setting info.
            _clinicalNotesControl.ApplySavedSettings(info, settings.GetItem<SettingsArray>("CCNOTES"));
        }

        public void SetEnable(String toolName, bool value)
        {
            // Any tool key created in InitializeComponent can be passed, and a key that is not
            // there fails in the indexer.
            ToolbarManager.Tools[toolName].SharedProps.Enabled = value;
        }

        public void InvalidateData()
        {
            throw new Exception ("foobar");
        }
        private IPreferences _preferences;

        private void MainView_Activated(object sender, System.EventArgs e)
        {
            // Window activation is forwarded to the navigator. Enforcer_NextInstanceStarted also
            // calls the navigator's Activated directly when voice input is on.
            MainNavigator.Activated();
        }

        private void MainView_Deactivate(object sender, System.EventArgs e)
        {
            // Deactivation is forwarded the same way, so the navigator can tell when the window
            // loses focus.
            MainNavigator.Deactivated();
        }

        private void PopulateScriptsCombo(ScriptName scriptName)
        {
            // The list is rebuilt from the script manager on every call and sorted ascending, so a
            // script added or removed in Entry Settings shows up here.
            ScriptCombo.Items.Clear();
            ScriptCombo.SortStyle = ValueListSortStyle.Ascending;
            foreach (string s in ScriptManager.GetScriptManager().CurrentScripts())
            {
                ScriptCombo.Items.Add(s);
            }
            // The text can name a script that is not in the list. ScriptCombo_ValueChanged then
            // keeps the last picked script.
            ScriptCombo.Text = scriptName.Value;
        }

        private void ScriptCombo_ValueChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when typed text matches no item, and the last picked script is
            // then kept.
            if (ScriptCombo.SelectedIndex > -1)
            {//do this so SelectScript can find an exam script not the user friendly script
                this.selectedScript = ScriptCombo.SelectedItem.ToString();
            }
        }

        #region IMainView Members

        public IPaneData PaneData
        {
            get
            {
                return this.dataPaneView1.DataSource;
            }
        }

        public MainNavigator MainNavigator
        {
            get
            {
                return _mainNavigator;
            }
        }

        /// <summary>
        /// Created once in the constructor and never replaced. MainNavigator returns it.
        /// </summary>
        private MainNavigator _mainNavigator;

        public void DoSelectScriptDropDown()
        {
            // Opening the list raises AfterDropDown, which puts the navigator into script
            // selection mode.
            this.ScriptCombo.DropDown();
        }

        public void DoSelectScriptCloseUp()
        {
            // Closing the list raises AfterCloseUp, which applies and saves selectedScript and
            // leaves selection mode.
            this.ScriptCombo.CloseUp();
        }

        /// <summary>
        /// Returns false for an empty list. Otherwise the index is clamped into range: with 5 items
        /// at index 3, +4 gives 4 and -9 gives 0.
        /// </summary>
        public bool SelectScriptComboMove(int movement)
        {
            int count = this.ScriptCombo.Items.Count;
            if (count == 0)
                return false;
            int newIndex = this.ScriptCombo.SelectedIndex + movement;
            if (newIndex < 0)
                newIndex = 0;
            if (newIndex >= count)
                newIndex = count - 1;
            this.ScriptCombo.SelectedItem = this.ScriptCombo.Items[newIndex];
            // The close and reopen apply the new selection through AfterCloseUp and then put the
            // navigator back into selection mode through AfterDropDown, so moving through the list
            // keeps it open.
            this.ScriptCombo.CloseUp();
            this.ScriptCombo.DropDown();
            return true;
        }

        public void SelectScriptTop()
        {
            int count = this.ScriptCombo.Items.Count;
            if (count > 0)
            {
                this.ScriptCombo.SelectedIndex = 0;
                // selectedScript is set directly here, before the close-up, which then applies and
                // saves the first script.
                this.selectedScript = this.ScriptCombo.SelectedItem.ToString();
                this.ScriptCombo.CloseUp();
                this.ScriptCombo.DropDown();
            }
        }

        public void SelectScriptBottom()
        {
            // count holds the last index here, so a single item gives 0 and an empty list gives
            // -1.
            int count = this.ScriptCombo.Items.Count - 1;
            if (count >= 0)
            {
                this.ScriptCombo.SelectedIndex = count;
                // The same as SelectScriptTop, but for the last item.
                this.selectedScript = this.ScriptCombo.SelectedItem.ToString();
                this.ScriptCombo.CloseUp();
                this.ScriptCombo.DropDown();
            }
        }

        public void examInfoCtrlEnter(ActiveCtrlKey ctrl)
        {
            // The examInfoCtrl methods forward their requests to the exam information pane
            // unchanged and return its results.
            examInfoPane1.examInfoCtrlEnter(ctrl);
        }

        public void examInfoCtrlCloseUp()
        {
            examInfoPane1.examInfoCtrlCloseUp();
        }

        public bool examInfoCtrlSelect()
        {
            return examInfoPane1.examInfoCtrlSelect();
        }

        public void examInfoCtrlTop()
        {
            examInfoPane1.examInfoCtrlTop();
        }

        public void examInfoCtrlBottom()
        {
            examInfoPane1.examInfoCtrlBottom();
        }

        public bool examInfoCtrlMove(int cnt)
        {
            return examInfoPane1.examInfoCtrlMove(cnt);
        }

        public void examInfoCtrlFindItem(ActiveCtrlKey control, string ParentTxt, string recogText)
        {
            examInfoPane1.ListFindItem(control, ParentTxt, recogText);
        }

        public Rallato.Controls.Core.Text.RichTextEditor GetExamInfoNotesRTB()
        {
            return examInfoPane1.GetExamInfoNotesRTB();
        }

        public bool IsExamInformationMode()
        {
            // Needs either the perio pane active or focus inside an explorer bar container, plus
            // the group selected and the panel visible.
            if ((this.ultraDockManager1.PaneFromKey("PerioPanel").IsActive) || (this.ActiveControl != null && this.ActiveControl.Parent is UltraExplorerBarContainerControl))
            {
                // Groups is indexed by the group keys set in InitializeComponent, so renaming a
                // key there needs the same change here.
                if (this._information.SelectedGroup == this._information.Groups["ExamInformationKey"] && this.IsPerioPanelVisible())
                    return true;
            }
            return false;
        }

        public bool IsSummaryMode()
        {
            if ((this.ultraDockManager1.PaneFromKey("PerioPanel").IsActive) || (this.ActiveControl != null && this.ActiveControl.Parent is UltraExplorerBarContainerControl))
            {
                if (this._information.SelectedGroup == this._information.Groups["SummaryKey"] && this.IsPerioPanelVisible())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Focus in the clinical notes means no mode. Otherwise data entry is the fallback when
        /// neither the exam information nor the summary group is in use.
        /// </summary>
        public bool IsDataEntryMode()
        {
            if (this.ActiveControl == this._clinicalNotesControl)
            {
                return false;
            }

            // Exam information is checked before summary. Only one group can be selected, so the
            // order matters only for speed.
            if (this.IsExamInformationMode())
                return false;
            else if (this.IsSummaryMode())
                return false;
            else
                return true;
        }

        public void SelectDataEntryPane()
        {
            // The panel is made visible first, which also re-sends voice options, and then both
            // SelectedGroup and ActiveGroup are set. Setting ActiveGroup may raise
            // ActiveGroupChanged, which informs the navigator.
            this.UpdatePerioPanel(PanelVisibility.Visible);
            this._information.SelectedGroup = this._information.Groups["DataEntryKey"];
            this._information.ActiveGroup = this._information.Groups["DataEntryKey"];
        }

        public void SelectExamInformationPane()
        {
            this.UpdatePerioPanel(PanelVisibility.Visible);
            this._information.SelectedGroup = this._information.Groups["ExamInformationKey"];
            this._information.ActiveGroup = this._information.Groups["ExamInformationKey"];
        }

        public void SelectSummaryPane()
        {
            this.UpdatePerioPanel(PanelVisibility.Visible);
            this._information.SelectedGroup = this._information.Groups["SummaryKey"];
            this._information.ActiveGroup = this._information.Groups["SummaryKey"];
        }

        #endregion

        private void ScriptCombo_AfterDropDown(object sender, System.EventArgs e)
        {
            // Pairs with AfterCloseUp: every drop-down enters selection mode and every close-up
            // leaves it.
            _mainNavigator.EnterSelectScriptMode();
        }

        private void ScriptCombo_AfterCloseUp(object sender, System.EventArgs e)
        {

            // The raw text is cast to ScriptName. If nothing was ever picked, the empty string is
            // selected and saved, and the next MainView_Load swaps it for the default script.
            MainNavigator.SelectScript((ScriptName)selectedScript);
            this.Preferences.LastScript.SaveLastUsedScript((ScriptName)selectedScript);
            _mainNavigator.LeaveSelectScriptMode();
        }

        /// <summary>
        /// _mainObjects must be set before InjectPaneDataTrackingEvents, which reads it.
        /// </summary>
        public void InjectTopLevel(ITopLevel top)
        {
            // Each call adds another pair of subscriptions to the commands events, because nothing
            // here removes them.
            _mainObjects = top;
            _commands = top.Commands;

            _commands.examStatusChangeEvent += new ExamStatusChange(this.Commands_ExamStatusChangeEvent);
            _commands.buttonStatusChangeEvent += new ButtonStatusChange(this.Commands_ButtonStatusChangeEvent);

            InjectPaneDataTrackingEvents();
            // The data sources go in turn to the data pane, to the grid and navigator, and to the
            // exam information pane.
            InjectPaneDataSource(top.Business.PaneData);
            InjectGridDataSource(top.Business.GridData);
            InjectExamInfoDataSource(top.Business.ExamInfoData);
        }

        public void InjectEventTracking(IEventTracking eventTracking)
        {
            _eventTracking = eventTracking;
        }

        public void Commands_ExamStatusChangeEvent(bool hasExamBeenSaved)
        {
            // The title is rebuilt from the saved flag. When the exam is unsaved, toolbar enabling
            // is refreshed as well.
            LoadTitle(hasExamBeenSaved);
            // The notes provider follows the exam's provider only when the patient has a default
            // provider and the notes control already has one.
            if (_mainObjects.Business.Patient.DefaultDentalProviderID != null && _clinicalNotesControl.UseProvider != null)
            {
                if (_clinicalNotesControl.UseProvider.ProviderId != _mainObjects.Business.Patient.CurrentExam.DentalProviderId.Id)
                {
                    // A new Provider is built from the current exam's provider id only when the
                    // ids differ, so switching exams between providers updates the notes.
                    _clinicalNotesControl.UseProvider = new Rallato.POAssist.Provider(_mainObjects.Business.Patient.CurrentExam.DentalProviderId.Id);
                }
            }
        }

        public void Commands_ButtonStatusChangeEvent()
        {
            // Only recomputes Open, Comparison and Delete enabling and the patient icons.
            EnableToolBarMenuItems();
        }

        private void Information_ActiveGroupChanged(object sender, GroupEventArgs e)
        {
            // SelectedGroup is only set when it differs, keeping it in step with ActiveGroup
            // without re-setting the same group.
            if (this._information.SelectedGroup != e.Group)
            {
                this._information.SelectedGroup = e.Group;
            }

            // The navigator gets the new group's key, one of DataEntryKey, ExamInformationKey or
            // SummaryKey.
            this._mainNavigator.ExplorerBarGroupChanged(e.Group.Key);
        }

        public void InjectExamInfoDataSource(IExamInfoData data)
        {
            this.examInfoPane1.InjectExamData(data);
        }

        public bool IncludeMissingMeasurements()
        {
            return this.examSummary1.IncludeMissingMeasurements();
        }

        public bool GetIncludeMissingMeasurementsCheck()
        {
            return this.examSummary1.GetIncludeMeasurements();
        }

        /// <summary>
        /// Voice modes are left on popup close-up, paired with the entries made in
        /// AfterToolDropdown. Other tools are ignored.
        /// </summary>
        private void ToolbarManager_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            if (this._mainNavigator._voice != null)
            {
                string key = e.Tool.Key;
                switch (key)
                {
                    case "FurcationPopupMenuTool":
                        _mainNavigator._voice.LeaveFurcationMode();
                        break;
                    case "BonelossPopupMenuTool":
                        _mainNavigator._voice.LeaveBoneLossMode();
                        break;
                    case "MobilityPopupMenuTool":
                        _mainNavigator._voice.LeaveMobilityMode();
                        break;
                    case "PlaquePopupMenuTool":
                        _mainNavigator._voice.LeavePlaqueMode();
                        break;
                }
            }
        }

        /// <summary>
        /// Each of the four value popups puts voice input into its matching mode while open. Keys
        /// of other tools are ignored.
        /// </summary>
        private void ToolbarManager_AfterToolDropdown(object sender, ToolDropdownEventArgs e)
        {
            if (this._mainNavigator._voice != null)
            {
                string key = e.Tool.Key;
                switch (key)
                {
                    case "FurcationPopupMenuTool":
                        _mainNavigator._voice.EnterFurcationMode();
                        break;
                    case "BonelossPopupMenuTool":
                        _mainNavigator._voice.EnterBoneLossMode();
                        break;
                    case "MobilityPopupMenuTool":
                        _mainNavigator._voice.EnterMobilityMode();
                        break;
                    case "PlaquePopupMenuTool":
                        _mainNavigator._voice.EnterPlaqueMode();
                        break;
                }
            }
        }

        /// <summary>
        /// Closed is cleared before Activate and Show so a pane the user closed can come back.
        /// After any change, voice input is sent the current options.
        /// </summary>
        public void UpdatePerioPanel(PanelVisibility state)
        {
            switch (state)
            {
                // Example: a closed panel is reopened, activated and shown, and a visible one is
                // closed. Visibility is judged by IsPerioPanelVisible.
                case PanelVisibility.Toggle:
                    if (this.IsPerioPanelVisible() == false)
                    {
                        this.ultraDockManager1.PaneFromKey("PerioPanel").Closed = false;
                        this.ultraDockManager1.PaneFromKey("PerioPanel").Activate();
                        this.ultraDockManager1.PaneFromKey("PerioPanel").Show();
                    }
                    else
                        this.ultraDockManager1.PaneFromKey("PerioPanel").Close();
                    break;
                case PanelVisibility.Visible:
                    this.ultraDockManager1.PaneFromKey("PerioPanel").Closed = false;
                    this.ultraDockManager1.PaneFromKey("PerioPanel").Activate();
                    this.ultraDockManager1.PaneFromKey("PerioPanel").Show();
                    break;
                case PanelVisibility.Closed:
                    this.ultraDockManager1.PaneFromKey("PerioPanel").Close();
                    break;
                case PanelVisibility.Minimized:
                    // Minimized and Maximized only set the flag, and they do not reopen a closed
                    // pane.
                    this.ultraDockManager1.PaneFromKey("PerioPanel").Minimized = true;
                    break;
                case PanelVisibility.Maximized:
                    this.ultraDockManager1.PaneFromKey("PerioPanel").Maximized = true;
                    break;
                default:
                    throw new Exception("Invalid Panel state in UpdatePerioPanel()");
            }

            if (this._mainNavigator._voice != null)
            {
                this._mainNavigator._voice.SendCurOptions();
            }
        }

        private void ultraDockManager1_AfterHideFlyout(object sender, ControlPaneEventArgs e)
        {
            // Voice input is sent its current options again after any flyout hides.
            if (this._mainNavigator._voice != null)
            {
                this._mainNavigator._voice.SendCurOptions();
            }
        }

        /// <summary>
        /// Any one of the four states counts as visible.
        /// </summary>
        public bool IsPerioPanelVisible()
        {
            // Example: a pane that is maximized but not visible or active still counts as visible,
            // so Toggle would close it.
            if (this.ultraDockManager1.PaneFromKey("PerioPanel").IsVisible ||
                this.ultraDockManager1.PaneFromKey("PerioPanel").IsActive ||
                this.ultraDockManager1.PaneFromKey("PerioPanel").Maximized ||
                this.ultraDockManager1.PaneFromKey("PerioPanel").MaximizedResolved)
            {
                return true;
            }
            else
                return false;
        }

        public Control PerioActiveControl()
        {
            return this.ActiveControl;
        }

        private void ultraDockManager1_PaneActivate(object sender, ControlPaneEventArgs e)
        {
            // Pane activation and deactivation reach the navigator only when voice input is on.
            if (this._mainNavigator._voice != null)
            {
                this._mainNavigator.PaneActivate(sender, e);
            }
        }

        private void ultraDockManager1_PaneDeactivate(object sender, ControlPaneEventArgs e)
        {
            if (this._mainNavigator._voice != null)
            {
                this._mainNavigator.PaneDeactivate(sender, e);
            }
        }

        private void ultraDockManager1_PaneHidden(object sender, PaneHiddenEventArgs e)
        {
            // Try to set focus back to grid after PerioPanel (Form) closed.
            if (e.Pane.IsActive)
            {
                // Focus moves to the grid only when the hidden pane was the active one, so hiding
                // an inactive pane leaves focus where it was.
                this.ActiveControl = perioGrid1;
                this.perioGrid1.Focus();
            }
        }

        /// <summary>
        /// An already-cancelled close is not asked about again. A false from Exit keeps the window
        /// open.
        /// </summary>
        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!e.Cancel)
            {
                // Exit's result is inverted: true lets the close go on, and false cancels it.
                e.Cancel = !_commands.Exit();
            }
        }

        public void SetPatientRelatedMenuIcons(Patient updateInfo)
        {
            // Each reset reads only its own flag from the patient, so the order of the four calls
            // does not matter.
            ResetMedicalAlertIcons(updateInfo);
            ResetPatientAlertIcons(updateInfo);
            ResetPatientPictureIcons(updateInfo);
            ResetReferralIcons(updateInfo);
            // The patient name goes into both the caption and the tooltip, because the label is
            // capped at 160 pixels.
            ToolbarManager.Tools["PatientName"].SharedProps.ToolTipText = updateInfo.Name_LFMP;
            ToolbarManager.Tools["PatientName"].SharedProps.Caption = updateInfo.Name_LFMP;
        }

        public void ResetMedicalAlertIcons(Patient updateInfo)
        {
            // Three cases: critical items, other health history items, or none. Critical takes
            // priority over the plain medical alert image.
            if (updateInfo.HasHealthHistoryItems == true)
            {
                if (updateInfo.HasCriticalHealthHistoryItems == true)
                {
                    ToolbarManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.CriticalAlert];
                    ToolbarManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.CriticalAlert];
                }
                else
                {
                    ToolbarManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.MedicalAlert];
                    ToolbarManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.MedicalAlert];
                }
            }
            else
            {
                ToolbarManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.MedicalConsiderations];
                ToolbarManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = _imagesSmall[(int)ePerioPatientInformationCategory.MedicalConsiderations];
            }
        }

        public void ResetPatientAlertIcons(Patient updateInfo)
        {
            // Any alert other than None shows the active icon, and None shows the off icon.
            if (updateInfo.PatientAlert != Rallato.Common.Patient.EPatientAlert.None)
            {
                // Both the small and the large appearance are swapped so the tool matches the
                // toolbar's current image size.
                ToolbarManager.Tools["PatientAlert"].SharedProps.AppearancesSmall.Appearance.Image = _imagesSmall[(int)ePerioPatientInformationCategory.PatientAlert];
                ToolbarManager.Tools["PatientAlert"].SharedProps.AppearancesLarge.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.PatientAlert];
            }
            else
            {
                ToolbarManager.Tools["PatientAlert"].SharedProps.AppearancesSmall.Appearance.Image = _imagesSmall[(int)ePerioPatientInformationCategory.PatientAlertOff];
                ToolbarManager.Tools["PatientAlert"].SharedProps.AppearancesLarge.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.PatientAlertOff];
            }
        }

        public void ResetPatientPictureIcons(Patient updateInfo)
        {
            // Uses the 32x32 patient picture when there is one, otherwise the stock icon.
            Image image = updateInfo.GetPatientPicture(32, 32, false);
            if (image != null)
            {
                ToolbarManager.Tools["PatientPicture"].SharedProps.AppearancesLarge.Appearance.Image = image;
                ToolbarManager.Tools["PatientPicture"].SharedProps.AppearancesSmall.Appearance.Image = image;
            }
            else
            {
                ToolbarManager.Tools["PatientPicture"].SharedProps.AppearancesLarge.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.PatientPicture];
                ToolbarManager.Tools["PatientPicture"].SharedProps.AppearancesSmall.Appearance.Image = _imagesSmall[(int)ePerioPatientInformationCategory.PatientPicture];
            }
        }

        private void UpdatePatientPicture()
        {
            // The patient picture program is re-launched with the new /ID only when it is already
            // running, so it follows the chart to the new patient.
            if (Process.GetProcessesByName("PatPict").Length != 0)
            {
                // The id follows /ID with no separator, so patient 42 gives "/ID42".
                string Param = "/ID" + ((Patient)_mainObjects.DataBase.ChartPatient).PatientId.ToString();
                RallatoLauncherFuncs.LaunchPelneroApp(PelneroModuleExtensionHelper.GetApplicationString(EPelneroModule.PatientPicture), Param);
            }
        }

        public void ResetReferralIcons(Patient updateInfo)
        {
            // Referral and ReferralOff images are picked by the patient's HasReferral flag.
            if (updateInfo.HasReferral == true)
            {
                ToolbarManager.Tools["PatientReferral"].SharedProps.AppearancesSmall.Appearance.Image = _imagesSmall[(int)ePerioPatientInformationCategory.Referral];
                ToolbarManager.Tools["PatientReferral"].SharedProps.AppearancesLarge.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.Referral];
            }
            else
            {
                ToolbarManager.Tools["PatientReferral"].SharedProps.AppearancesSmall.Appearance.Image = _imagesSmall[(int)ePerioPatientInformationCategory.ReferralOff];
                ToolbarManager.Tools["PatientReferral"].SharedProps.AppearancesLarge.Appearance.Image = _imagesLarge[(int)ePerioPatientInformationCategory.ReferralOff];
            }
        }

        /// <summary>
        /// The executable path comes from the registry, with a fixed default when it is missing.
        /// The program starts only when its signature check passes, and any exception returns
        /// false.
        /// </summary>
        [ Obsolete("This is a poor way to accomplish this use Registered windows messages instead")]
        public bool LaunchPelneroFlagExit(string ExitEvent, string a_Application, string a_ParamString)
        {
            string strPath = RegFuncs.GetAppSettingsString("General", "Exepath", "C:\\Pelnero\\");
            bool blnRetVal = false;

            // A null registry value also falls back to the default folder.
            if (strPath == null)
                strPath = "C:\\Pelnero\\";

            try
            {
                Process prcExe = new Process();
                // The path is joined by plain concatenation, so the folder value must end with a
                // backslash.
                prcExe.StartInfo.FileName = strPath + a_Application;
                prcExe.StartInfo.Arguments = a_ParamString;
                prcExe.StartInfo.WorkingDirectory = strPath;
                prcExe.EnableRaisingEvents = true;
                // With SynchronizingObject set, Exited runs on this form's UI thread.
                prcExe.SynchronizingObject = this;

                // Only the "HealthHistory_Exited" name hooks a handler, which refreshes the
                // medical alert icons.
                if (ExitEvent == "HealthHistory_Exited")
                {
                    prcExe.Exited += new EventHandler(HealthHistory_Exited);
                }

                if (CertificateChecker.EnsureFileIsProperlySigned(prcExe.StartInfo.FileName, false))
                {
                    // Start's result becomes the return value. A file that fails the signature
                    // check is never started, and false is returned.
                    blnRetVal = prcExe.Start();
                }
            }
            catch {}

            return blnRetVal;
        }

        private void HealthHistory_Exited(object sender, EventArgs e)
        {
            // Only the medical alert icons are reset, from the chart patient as it stands when the
            // program exits.
            ResetMedicalAlertIcons((Patient)_mainObjects.DataBase.ChartPatient);
        }

        public void LaunchMoreInfo()
        {
            // The form gets the current patient id and returns the patient picked in it.
            int newPatientId = MoreInformationForm.Launch(_mainObjects.Business.Patient.PatientId, true, true);

            //Patient Was selected
            if (newPatientId > 0 && _mainObjects.Commands.SaveExamBeforeSomeEvent() != SaveExamStates.SaveAndLoad && _mainObjects.DataBase.SelectPatient(newPatientId, _mainObjects.Business.Patient))
            {
                //save the picture
                UpdatePatientPicture();

                //change the title
                LoadTitle(_mainObjects.Business.Patient.Exams.CurrentExam.HasExamBeenSaved);

                //change the navigation
                _mainObjects.Navigator.InjectSkip(_mainObjects.Business.Patient.CurrentExam.Skip);

                //reload the grid
                _mainObjects.Business.FirePatientChanged();

                _mainNavigator.GoToScriptBegin();

                // Parsing today's short date string yields today at midnight.
                _mainObjects.Commands.OpenExam(DateTime.Parse(DateTime.Today.ToShortDateString()));

                // Cleared so the exam just opened does not count as unsaved work.
                _mainObjects.Business.Patient.CurrentExam.Dirty = false;

                _commands.Refresh();
                HealthHistoryAlerts.PopupAlertForm.LaunchAlertDlg(newPatientId, HealthHistoryAlerts.HHALERTLOCATION.PerioChart);
                LegacyFuncs.PopupPatientAlert(this.Handle, newPatientId, Rallato.Common.EPatientAlertDisplayAreas.PerioChart);
            }

        }

        /// <summary>
        /// Focus goes to the data pane's current field, the exam information property grid, or the
        /// summary check box, depending on the group key.
        /// </summary>
        private void GroupChanged(object sender, GroupEventArgs e)
        {
            if (e.Group.Key == "DataEntryKey")
            {
                dataPaneView1.SetFocusToCurrent();
            }
            if (e.Group.Key == "ExamInformationKey")
            {
                examInfoPane1.propertyGrid1.Focus();
            }
            else if (e.Group.Key == "SummaryKey")
            {
                examSummary1.checkBox1.Focus();
            }
        }

        /// <summary>
        /// The tooth data is redrawn whenever the grid size changes.
        /// </summary>
        private void PerioGrid1_Resize(object sender, System.EventArgs e)
        {
            perioGrid1.RefreshToothData();
        }

        #region IMainView Members
        public bool PlayBeep
        {
            get
            {
                // Read from the injected preferences, so it fails until InjectPreferences has run.
                return _preferences.PlayBeep;
            }
        }



        #endregion

        /// <summary>
        /// Message ids read once in the constructor and compared in
        /// ConsumeRegisteredRALLATOMessages.
        /// </summary>
        private readonly uint _patientPictureMsg;
        private readonly uint _patAlertMessage;

        /// <summary>
        /// Win32 import used by Enforcer_NextInstanceStarted to find the popup that was last
        /// active.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetLastActivePopup(IntPtr hWnd);

        /// <summary>
        /// The close-modules message closes the form unless a modal dialog is up. Every
        /// message still reaches base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == StartupInfo.RallatoCloseModulesRegisteredMsgId)
            {
                if (!StartupInfo.DoesFormHaveModalFormUp(this))
                {
                    Close();
                }
            }
            else
            {
                // All other messages go through the patient message check before the base handler.
                ConsumeRegisteredRALLATOMessages(ref msg);
            }
            base.WndProc(ref msg);
        }

        /// <summary>
        /// Consumes the patient information related
        /// </summary>
        /// <param name="msg"></param>
        private void ConsumeRegisteredRALLATOMessages(ref Message msg)
        {
            // WParam carries a patient id, and messages for any other patient are ignored.
            if ((int)msg.WParam == _mainObjects.Business.Patient.PatientId)
            {
                // The picture message only resets the picture icons. The alert message first
                // reloads the alert flag on the chart patient and then resets the alert icons.
                if (msg.Msg == _patientPictureMsg)
                {
                    ResetPatientPictureIcons((Patient)_mainObjects.DataBase.ChartPatient);
                }
                else if (msg.Msg == _patAlertMessage)
                {
                    ((Patient)_mainObjects.DataBase.ChartPatient).RefreshPatientAlertFlag(false);
                    ResetPatientAlertIcons((Patient)_mainObjects.DataBase.ChartPatient);
                }
            }
        }

        private void ScriptGotFocus(object sender, EventArgs e)
        {
            // When the group box takes focus, it passes it on to the combo inside it.
            this.ScriptCombo.Focus();
        }

        internal Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
        internal Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        /// <summary>
        /// Every toolbar tool is looked up by its string key through this manager.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarManager;
        private System.Windows.Forms.Panel MainView_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainView_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainView_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainView_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainView_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl3;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl4;
        public Rallato.Perio.DataEntryPane.DataPaneView dataPaneView1;
        public Rallato.Perio.DataGrid.PerioGrid perioGrid1;
        /// <summary>
        /// Holds the script names. Its AfterDropDown, AfterCloseUp and ValueChanged handlers drive
        /// script selection.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ScriptCombo;
        private Infragistics.Win.Misc.UltraGroupBox ScriptGroupBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        /// <summary>
        /// Holds the PerioPanel and ClinicalNotesPane panes, which RestoreDefaultPanels and the
        /// panel methods find by key.
        /// </summary>
        internal Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        internal Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainViewUnpinnedTabAreaLeft;
        internal Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainViewUnpinnedTabAreaRight;
        internal Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainViewUnpinnedTabAreaTop;
        internal Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainViewUnpinnedTabAreaBottom;
        internal Infragistics.Win.UltraWinDock.AutoHideControl _MainViewAutoHideControl;
        internal Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        /// <summary>
        /// The explorer bar with the DataEntryKey, ExamInformationKey and SummaryKey groups. It is
        /// the control inside the PerioPanel pane.
        /// </summary>
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar _information;
        private Rallato.Perio.Summary.ExamSummaryView examSummary1;
        private Rallato.Perio.SummaryPane.ExamInfoPane examInfoPane1;
        /// <summary>
        /// Container given to the toolbar and dock managers when they are created, and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal Rallato.Controls.ClinicalNotes.ClinicalNotesControl _clinicalNotesControl;
        /// <summary>
        /// Rebuilt on every LoadTitle call for the current patient.
        /// </summary>
        private Rallato.Perio.PerioClasses.TitleBarManager titleBarManager;
        internal Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;

        /// <summary>
        /// Designer-generated layout. Tool keys created here are looked up by string in ToolClicked
        /// and through ToolbarManager.Tools elsewhere. The Pendo helper hooks the toolbar only
        /// after all tools exist and layout has resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Rallato.Perio.DataGrid.PerioGridColors perioGridColors1 = new Rallato.Perio.DataGrid.PerioGridColors();
            Rallato.Perio.Preferences.DefaultDataEntryPreferences defaultDataEntryPreferences1 = new Rallato.Perio.Preferences.DefaultDataEntryPreferences();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoDataEntry");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RedoDataEntry");
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ViewToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Graphic Chart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exam Comparison");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ImportedMainMenuBar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FileMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SetupMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HelpMenu");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ScriptToolbar");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ScriptControlContainerTool");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar5 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Patient Toolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientAlert");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientPicture");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientReferral");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoreInformation");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("PatientName");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Graphic Chart");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exam Comparison");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FileMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintExam");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoDataEntry");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RedoDataEntry");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChangeExamDate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectProvider");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshMenu");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewExam");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenExam");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteExamExams");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveExam");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintExam");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChangeExamDate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectProvider");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UpdateProcedures");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GraphicChart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Comparison");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Perio Panel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clinical Notes Panel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GraphicChart");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Comparison");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SetupMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EntrySettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisplaySettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrinterSetup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisplaySettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EntrySettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrinterSetup");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HelpMenu");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContents");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DentalTermsHelp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("KnowledgebaseMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OnDemandTrainingMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoteAssistMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EnhancementRequestMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutPelnero");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContents");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DentalTermsHelp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PelneroProfessor");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutPelnero");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteExam");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ScriptControlContainerTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F0:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F1:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F2:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F3:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F4:Furcation");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FurcationPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F0:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F1:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F2:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F3:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("F4:Furcation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool75 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlaqueNone");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlaqueLight");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool77 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlaqueModerate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool78 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlaqueHeavy");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PlaquePopupMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlaqueNone");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool80 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlaqueLight");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool81 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlaqueModerate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool82 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PlaqueHeavy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool83 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BonelossNone");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BonelossMild");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool85 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BonelossModerate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool86 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BonelossSevere");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BonelossPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool87 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BonelossNone");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool88 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BonelossMild");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool89 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BonelossModerate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool90 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BonelossSevere");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool91 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility0");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool92 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool93 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool94 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility3");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool95 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility4");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MobilityPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool96 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility0");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool97 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool98 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool99 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility3");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool100 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Mobility4");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool101 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Perio Panel");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool102 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clinical Notes Panel");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool103 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool104 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mybut");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool105 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool106 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientAlert");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool107 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientPicture");
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool108 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientReferral");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool109 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoreInformation");
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("PatientName");
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool110 = new Infragistics.Win.UltraWinToolbars.ButtonTool("KnowledgebaseMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool111 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OnDemandTrainingMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool112 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoteAssistMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool113 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EnhancementRequestMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool114 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoDataEntry");
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool115 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RedoDataEntry");
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("724704be-f537-4f0f-8ca8-6bb40b64ab4e"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("5615e44c-cc5b-4cb0-a497-adfbbfb67377"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("724704be-f537-4f0f-8ca8-6bb40b64ab4e"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("7e3aa89e-1fa8-4222-98ac-02280ade6d32"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("e60b8e68-ced8-433f-a1fe-d1ac858c8317"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("7e3aa89e-1fa8-4222-98ac-02280ade6d32"), -1);
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.dataPaneView1 = new Rallato.Perio.DataEntryPane.DataPaneView();
            this.ultraExplorerBarContainerControl3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.examInfoPane1 = new Rallato.Perio.SummaryPane.ExamInfoPane();
            this.ultraExplorerBarContainerControl4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.examSummary1 = new Rallato.Perio.Summary.ExamSummaryView();
            this._information = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this._clinicalNotesControl = new Rallato.Controls.ClinicalNotes.ClinicalNotesControl();
            this.ScriptGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ScriptCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.MainView_Fill_Panel = new System.Windows.Forms.Panel();
            this.perioGrid1 = new Rallato.Perio.DataGrid.PerioGrid();
            this._MainView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ToolbarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._MainView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MainViewUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainViewUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainViewUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainViewUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainViewAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.ultraExplorerBarContainerControl1.SuspendLayout();
            this.ultraExplorerBarContainerControl3.SuspendLayout();
            this.ultraExplorerBarContainerControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._information)).BeginInit();
            this._information.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptGroupBox)).BeginInit();
            this.ScriptGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptCombo)).BeginInit();
            this.MainView_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this._MainViewAutoHideControl.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow7.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraExplorerBarContainerControl1
            // 
            this.ultraExplorerBarContainerControl1.Controls.Add(this.dataPaneView1);
            this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(1, 26);
            this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
            this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(371, 394);
            this.ultraExplorerBarContainerControl1.TabIndex = 0;
            // 
            // dataPaneView1
            // 
            this.dataPaneView1.AutoScroll = true;
            this.dataPaneView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPaneView1.Location = new System.Drawing.Point(0, 0);
            this.dataPaneView1.Name = "dataPaneView1";
            this.dataPaneView1.Size = new System.Drawing.Size(371, 394);
            this.dataPaneView1.TabIndex = 0;
            // 
            // ultraExplorerBarContainerControl3
            // 
            this.ultraExplorerBarContainerControl3.Controls.Add(this.examInfoPane1);
            this.ultraExplorerBarContainerControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExplorerBarContainerControl3.Name = "ultraExplorerBarContainerControl3";
            this.ultraExplorerBarContainerControl3.Size = new System.Drawing.Size(371, 462);
            this.ultraExplorerBarContainerControl3.TabIndex = 2;
            this.ultraExplorerBarContainerControl3.Visible = false;
            // 
            // examInfoPane1
            // 
            this.examInfoPane1.AutoScroll = true;
            this.examInfoPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examInfoPane1.Location = new System.Drawing.Point(0, 0);
            this.examInfoPane1.Name = "examInfoPane1";
            this.examInfoPane1.Size = new System.Drawing.Size(371, 462);
            this.examInfoPane1.TabIndex = 0;
            // 
            // ultraExplorerBarContainerControl4
            // 
            this.ultraExplorerBarContainerControl4.Controls.Add(this.examSummary1);
            this.ultraExplorerBarContainerControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExplorerBarContainerControl4.Name = "ultraExplorerBarContainerControl4";
            this.ultraExplorerBarContainerControl4.Size = new System.Drawing.Size(400, 491);
            this.ultraExplorerBarContainerControl4.TabIndex = 3;
            this.ultraExplorerBarContainerControl4.Visible = false;
            // 
            // examSummary1
            // 
            this.examSummary1.AutoScroll = true;
            this.examSummary1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examSummary1.Location = new System.Drawing.Point(0, 0);
            this.examSummary1.Name = "examSummary1";
            this.examSummary1.Size = new System.Drawing.Size(400, 491);
            this.examSummary1.TabIndex = 0;
            // 
            // _information
            // 
            this._information.AcceptsFocus = Infragistics.Win.DefaultableBoolean.True;
            appearance8.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlLight;
            appearance8.BorderColor = System.Drawing.SystemColors.HighlightText;
            this._information.Appearance = appearance8;
            this._information.ColumnSpacing = 3;
            this._information.Controls.Add(this.ultraExplorerBarContainerControl1);
            this._information.Controls.Add(this.ultraExplorerBarContainerControl3);
            this._information.Controls.Add(this.ultraExplorerBarContainerControl4);
            this._information.Dock = System.Windows.Forms.DockStyle.Right;
            ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainerControl1;
            ultraExplorerBarGroup1.Key = "DataEntryKey";
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            ultraExplorerBarGroup1.Settings.AppearancesLarge.HeaderAppearance = appearance1;
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            ultraExplorerBarGroup1.Settings.AppearancesSmall.HeaderAppearance = appearance2;
            ultraExplorerBarGroup1.Settings.ContainerHeight = 592;
            ultraExplorerBarGroup1.Text = "Data Entry";
            ultraExplorerBarGroup2.Container = this.ultraExplorerBarContainerControl3;
            ultraExplorerBarGroup2.Key = "ExamInformationKey";
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            ultraExplorerBarGroup2.Settings.AppearancesLarge.HeaderAppearance = appearance3;
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            ultraExplorerBarGroup2.Settings.AppearancesSmall.HeaderAppearance = appearance4;
            ultraExplorerBarGroup2.Settings.ContainerHeight = 211;
            ultraExplorerBarGroup2.Text = "Exam Information";
            ultraExplorerBarGroup3.Container = this.ultraExplorerBarContainerControl4;
            ultraExplorerBarGroup3.Expanded = false;
            ultraExplorerBarGroup3.Key = "SummaryKey";
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            ultraExplorerBarGroup3.Settings.AppearancesLarge.HeaderAppearance = appearance5;
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            ultraExplorerBarGroup3.Settings.AppearancesSmall.HeaderAppearance = appearance6;
            ultraExplorerBarGroup3.Settings.ContainerHeight = 200;
            ultraExplorerBarGroup3.Text = "Summary";
            this._information.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2,
            ultraExplorerBarGroup3});
            appearance54.BackColor = System.Drawing.SystemColors.Control;
            this._information.GroupSettings.AppearancesSmall.Appearance = appearance54;
            this._information.GroupSettings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.True;
            this._information.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            this._information.GroupSpacing = 3;
            this._information.ImageSizeLarge = new System.Drawing.Size(16, 16);
            this._information.Location = new System.Drawing.Point(0, 20);
            this._information.Margins.Bottom = 0;
            this._information.Margins.Left = 0;
            this._information.Margins.Right = 0;
            this._information.Margins.Top = 0;
            this._information.Name = "_information";
            appearance55.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance55.BackColor2 = System.Drawing.SystemColors.ControlLight;
            this._information.NavigationOverflowButtonAreaAppearance = appearance55;
            appearance56.BackColor = System.Drawing.SystemColors.ControlDark;
            this._information.NavigationSplitterAppearance = appearance56;
            this._information.SettingsKey = "MainView.Information";
            this._information.Size = new System.Drawing.Size(373, 531);
            this._information.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
            this._information.TabIndex = 0;
            this._information.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.VisualStudio2005;
            this._information.ActiveGroupChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangedEventHandler(this.Information_ActiveGroupChanged);
            // 
            // _clinicalNotesControl
            // 
            this._clinicalNotesControl.Location = new System.Drawing.Point(0, 26);
            this._clinicalNotesControl.Name = "_clinicalNotesControl";
            this._clinicalNotesControl.PatientProgressItems = null;
            this._clinicalNotesControl.Size = new System.Drawing.Size(373, 520);
            this._clinicalNotesControl.TabIndex = 15;
            // 
            // ScriptGroupBox
            // 
            this.ScriptGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.ScriptGroupBox.Controls.Add(this.ultraLabel1);
            this.ScriptGroupBox.Controls.Add(this.ScriptCombo);
            this.ScriptGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ScriptGroupBox.Name = "ScriptGroupBox";
            this.ScriptGroupBox.Size = new System.Drawing.Size(240, 22);
            this.ScriptGroupBox.TabIndex = 3;
            this.ScriptGroupBox.Visible = false;
            this.ScriptGroupBox.GotFocus += new System.EventHandler(this.ScriptGotFocus);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(0, 2);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(37, 16);
            this.ultraLabel1.TabIndex = 3;
            this.ultraLabel1.Text = "Script: ";
            // 
            // ScriptCombo
            // 
            this.ScriptCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.ScriptCombo.Location = new System.Drawing.Point(37, 0);
            this.ScriptCombo.Name = "ScriptCombo";
            this.ScriptCombo.Size = new System.Drawing.Size(200, 21);
            this.ScriptCombo.SyncWithCurrencyManager = false;
            this.ScriptCombo.TabIndex = 2;
            this.ScriptCombo.AfterDropDown += new System.EventHandler(this.ScriptCombo_AfterDropDown);
            this.ScriptCombo.AfterCloseUp += new System.EventHandler(this.ScriptCombo_AfterCloseUp);
            this.ScriptCombo.ValueChanged += new System.EventHandler(this.ScriptCombo_ValueChanged);
            // 
            // MainView_Fill_Panel
            // 
            this.MainView_Fill_Panel.Controls.Add(this.ScriptGroupBox);
            this.MainView_Fill_Panel.Controls.Add(this.perioGrid1);
            this.MainView_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainView_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainView_Fill_Panel.Location = new System.Drawing.Point(0, 106);
            this.MainView_Fill_Panel.Name = "MainView_Fill_Panel";
            this.MainView_Fill_Panel.Size = new System.Drawing.Size(574, 551);
            this.MainView_Fill_Panel.TabIndex = 0;
            // 
            // perioGrid1
            // 
            this.perioGrid1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            defaultDataEntryPreferences1.BackgroundEndColor = System.Drawing.Color.FromArgb(12, 25, 68);
            defaultDataEntryPreferences1.BackgroundStartColor = System.Drawing.Color.FromArgb(39, 57, 133);
            defaultDataEntryPreferences1.DE_DataBackgroundEndColor = System.Drawing.Color.Gray;
            defaultDataEntryPreferences1.DE_DataBackgroundStartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            defaultDataEntryPreferences1.DE_DataColor = System.Drawing.Color.White;
            defaultDataEntryPreferences1.DE_DataLabelColor = System.Drawing.Color.FromArgb(74, 176, 238);
            defaultDataEntryPreferences1.DE_RedFlagColor = System.Drawing.Color.Red;
            defaultDataEntryPreferences1.DE_SelectedDataColor = System.Drawing.Color.Black;
            defaultDataEntryPreferences1.DE_SelectedFocusColor = System.Drawing.Color.Gray;
            defaultDataEntryPreferences1.ToothNumbersColor = System.Drawing.Color.FromArgb(74, 176, 238);
            perioGridColors1.Preferences = defaultDataEntryPreferences1;
            this.perioGrid1.Colors = perioGridColors1;
            this.perioGrid1.CursorCell = null;
            this.perioGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.perioGrid1.Location = new System.Drawing.Point(0, 0);
            this.perioGrid1.MinimumSize = new System.Drawing.Size(120, 120);
            this.perioGrid1.Name = "perioGrid1";
            this.perioGrid1.Size = new System.Drawing.Size(574, 551);
            this.perioGrid1.TabIndex = 1;
            this.perioGrid1.Resize += new System.EventHandler(this.PerioGrid1_Resize);
            // 
            // _MainView_Toolbars_Dock_Area_Left
            // 
            this._MainView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._MainView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MainView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainView_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 106);
            this._MainView_Toolbars_Dock_Area_Left.Name = "_MainView_Toolbars_Dock_Area_Left";
            this._MainView_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 572);
            this._MainView_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolbarManager;
            // 
            // ToolbarManager
            // 
            this.ToolbarManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            appearance57.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance57.BackColor2 = System.Drawing.SystemColors.ControlLight;
            appearance57.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ToolbarManager.Appearance = appearance57;
            this.ToolbarManager.DesignerFlags = 1;
            this.ToolbarManager.DockWithinContainer = this;
            this.ToolbarManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ToolbarManager.ImageSizeSmall = new System.Drawing.Size(22, 22);
            appearance58.BackColor = System.Drawing.SystemColors.Menu;
            appearance58.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.ToolbarManager.MenuSettings.Appearance = appearance58;
            this.ToolbarManager.SettingsKey = "MainView.ToolbarManager";
            this.ToolbarManager.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 1;
            ultraToolbar1.FloatingSize = new System.Drawing.Size(240, 28);
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7});
            appearance59.Image = 0;
            ultraToolbar1.Settings.Appearance = appearance59;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Office2003;
            ultraToolbar1.Text = "Main Toolbar";
            ultraToolbar2.DockedColumn = 1;
            ultraToolbar2.DockedRow = 1;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool8,
            buttonTool9});
            ultraToolbar2.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Office2003;
            ultraToolbar2.Text = "Views Toolbar";
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 0;
            ultraToolbar3.IsMainMenuBar = true;
            ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4});
            ultraToolbar3.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            ultraToolbar3.Text = "MainMenu";
            ultraToolbar4.DockedColumn = 2;
            ultraToolbar4.DockedRow = 1;
            controlContainerTool1.ControlName = "ScriptGroupBox";
            controlContainerTool1.InstanceProps.Width = 240;
            ultraToolbar4.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool1});
            ultraToolbar4.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Office2003;
            ultraToolbar4.Text = "Script Selection Toolbar";
            ultraToolbar5.DockedColumn = 0;
            ultraToolbar5.DockedRow = 2;
            ultraToolbar5.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            labelTool1});
            ultraToolbar5.Text = "Patient Information Toolbar";
            this.ToolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3,
            ultraToolbar4,
            ultraToolbar5});
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            buttonTool16.SharedProps.AppearancesLarge.Appearance = appearance9;
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool16.SharedProps.Caption = "Graphic Chart";
            buttonTool16.SharedProps.Category = "View";
            buttonTool16.SharedProps.CustomizerCaption = "Show Graphic Chart";
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            buttonTool17.SharedProps.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance12;
            buttonTool17.SharedProps.Caption = "Exam Comparison";
            buttonTool17.SharedProps.Category = "View";
            buttonTool17.SharedProps.CustomizerCaption = "Compare Exams";
            popupMenuTool5.SharedProps.Caption = "&File";
            popupMenuTool5.SharedProps.Category = "File";
            buttonTool20.InstanceProps.IsFirstInGroup = true;
            buttonTool25.InstanceProps.IsFirstInGroup = true;
            buttonTool27.InstanceProps.IsFirstInGroup = true;
            buttonTool29.InstanceProps.IsFirstInGroup = true;
            popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool18,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29});
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            buttonTool30.SharedProps.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            buttonTool30.SharedProps.AppearancesSmall.Appearance = appearance14;
            buttonTool30.SharedProps.Caption = "&Select Patient...";
            buttonTool30.SharedProps.Category = "File";
            buttonTool30.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool30.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F2;
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            buttonTool31.SharedProps.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            buttonTool31.SharedProps.AppearancesSmall.Appearance = appearance16;
            buttonTool31.SharedProps.Caption = "&Refresh";
            buttonTool31.SharedProps.Category = "File";
            buttonTool31.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            buttonTool31.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            buttonTool32.SharedProps.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            buttonTool32.SharedProps.AppearancesSmall.Appearance = appearance18;
            buttonTool32.SharedProps.Caption = "&New Exam...";
            buttonTool32.SharedProps.Category = "File";
            buttonTool32.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool32.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            buttonTool33.SharedProps.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            buttonTool33.SharedProps.AppearancesSmall.Appearance = appearance20;
            buttonTool33.SharedProps.Caption = "&Open Exam...";
            buttonTool33.SharedProps.Category = "File";
            buttonTool33.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool33.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            buttonTool34.SharedProps.Caption = "Exams";
            buttonTool34.SharedProps.Category = "File";
            buttonTool34.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            buttonTool35.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            buttonTool35.SharedProps.AppearancesSmall.Appearance = appearance22;
            buttonTool35.SharedProps.Caption = "Save &Exam";
            buttonTool35.SharedProps.Category = "File";
            buttonTool35.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool35.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            buttonTool36.SharedProps.AppearancesLarge.Appearance = appearance23;
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            buttonTool36.SharedProps.AppearancesSmall.Appearance = appearance24;
            buttonTool36.SharedProps.Caption = "&Print Perio Exam...";
            buttonTool36.SharedProps.Category = "File";
            buttonTool36.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool36.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            buttonTool37.SharedProps.Caption = "Change Exam D&ate...";
            buttonTool37.SharedProps.Category = "File";
            buttonTool37.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            buttonTool38.SharedProps.AppearancesLarge.Appearance = appearance25;
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            buttonTool38.SharedProps.AppearancesSmall.Appearance = appearance26;
            buttonTool38.SharedProps.Caption = "Change Pro&vider...";
            buttonTool38.SharedProps.Category = "File";
            buttonTool38.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            buttonTool39.SharedProps.Caption = "Update Procedures...";
            buttonTool39.SharedProps.Category = "File";
            buttonTool39.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
            buttonTool40.SharedProps.AppearancesLarge.Appearance = appearance27;
            appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
            buttonTool40.SharedProps.AppearancesSmall.Appearance = appearance28;
            buttonTool40.SharedProps.Caption = "E&xit";
            buttonTool40.SharedProps.Category = "File";
            buttonTool40.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            buttonTool40.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltF4;
            popupMenuTool6.SharedProps.Caption = "&View";
            popupMenuTool6.SharedProps.Category = "View";
            buttonTool43.InstanceProps.IsFirstInGroup = true;
            popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool41,
            buttonTool42,
            buttonTool43,
            buttonTool44});
            appearance29.Image = ((object)(resources.GetObject("appearance29.Image")));
            buttonTool45.SharedProps.AppearancesLarge.Appearance = appearance29;
            appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
            buttonTool45.SharedProps.AppearancesSmall.Appearance = appearance30;
            buttonTool45.SharedProps.Caption = "&Graphic Chart...";
            buttonTool45.SharedProps.Category = "View";
            buttonTool45.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
            buttonTool46.SharedProps.AppearancesLarge.Appearance = appearance31;
            appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
            buttonTool46.SharedProps.AppearancesSmall.Appearance = appearance32;
            buttonTool46.SharedProps.Caption = "Exam &Comparison…";
            buttonTool46.SharedProps.Category = "View";
            buttonTool46.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            popupMenuTool7.SharedProps.Caption = "&Setup";
            popupMenuTool7.SharedProps.Category = "Setup";
            popupMenuTool7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool47,
            buttonTool48,
            buttonTool49});
            buttonTool50.SharedProps.Caption = "Perio &Display Setup…";
            buttonTool50.SharedProps.Category = "Setup";
            buttonTool50.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            buttonTool51.SharedProps.Caption = "&Entry Settings Setup…";
            buttonTool51.SharedProps.Category = "Setup";
            buttonTool51.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
            buttonTool52.SharedProps.AppearancesLarge.Appearance = appearance33;
            appearance34.Image = ((object)(resources.GetObject("appearance34.Image")));
            buttonTool52.SharedProps.AppearancesSmall.Appearance = appearance34;
            buttonTool52.SharedProps.Caption = "&Print Options…";
            buttonTool52.SharedProps.Category = "Setup";
            buttonTool52.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance35.Image = ((object)(resources.GetObject("appearance35.Image")));
            popupMenuTool8.SharedProps.AppearancesLarge.Appearance = appearance35;
            appearance36.Image = ((object)(resources.GetObject("appearance36.Image")));
            popupMenuTool8.SharedProps.AppearancesSmall.Appearance = appearance36;
            popupMenuTool8.SharedProps.Caption = "&Help";
            popupMenuTool8.SharedProps.Category = "Help";
            buttonTool55.InstanceProps.IsFirstInGroup = true;
            buttonTool59.InstanceProps.IsFirstInGroup = true;
            popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool53,
            buttonTool54,
            buttonTool55,
            buttonTool56,
            buttonTool57,
            buttonTool58,
            buttonTool59});
            buttonTool60.SharedProps.Caption = "&Contents...";
            buttonTool60.SharedProps.Category = "Help";
            buttonTool60.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            buttonTool60.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;
            buttonTool61.SharedProps.Caption = "&Dental Terms...";
            buttonTool61.SharedProps.Category = "Help";
            buttonTool61.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            buttonTool62.SharedProps.Caption = "Pelnero Professor…";
            buttonTool62.SharedProps.Category = "Help";
            buttonTool62.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            buttonTool63.SharedProps.Caption = "&About Pelnero…";
            buttonTool63.SharedProps.Category = "Help";
            buttonTool63.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance37.Image = ((object)(resources.GetObject("appearance37.Image")));
            buttonTool64.SharedProps.AppearancesLarge.Appearance = appearance37;
            appearance38.Image = ((object)(resources.GetObject("appearance38.Image")));
            buttonTool64.SharedProps.AppearancesSmall.Appearance = appearance38;
            buttonTool64.SharedProps.Caption = "&Delete Exam...";
            buttonTool64.SharedProps.Category = "File";
            buttonTool64.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            controlContainerTool2.ControlName = "ScriptGroupBox";
            controlContainerTool2.SharedProps.Caption = "Script";
            controlContainerTool2.SharedProps.Width = 240;
            buttonTool65.SharedProps.Caption = "F&0:No Furcation Involvement";
            buttonTool66.SharedProps.Caption = "F&1:Probe Root Indentation";
            buttonTool67.SharedProps.Caption = "F&2:Penetrates into Furcation";
            buttonTool68.SharedProps.Caption = "F&3:Through Furcation – Soft Tissue";
            buttonTool69.SharedProps.Caption = "F&4:Furcation Open – Void of Soft Tissue";
            popupMenuTool9.Settings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
            popupMenuTool9.SharedProps.Caption = "FurcationPopupMenu";
            popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool70,
            buttonTool71,
            buttonTool72,
            buttonTool73,
            buttonTool74});
            buttonTool75.SharedProps.Caption = "(&0) - <None>";
            buttonTool76.SharedProps.Caption = "(&1) - Light";
            buttonTool77.SharedProps.Caption = "(&2) - Moderate";
            buttonTool78.SharedProps.Caption = "(&3) - Heavy";
            popupMenuTool10.Settings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
            popupMenuTool10.SharedProps.Caption = "PlaquePopupMenu";
            popupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool79,
            buttonTool80,
            buttonTool81,
            buttonTool82});
            buttonTool83.SharedProps.Caption = "(&0) - <None>";
            buttonTool84.SharedProps.Caption = "(&1) - Mild";
            buttonTool85.SharedProps.Caption = "(&2) - Moderate";
            buttonTool86.SharedProps.Caption = "(&3) - Severe";
            popupMenuTool11.Settings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
            popupMenuTool11.SharedProps.Caption = "BonelossPopupMenu";
            popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool87,
            buttonTool88,
            buttonTool89,
            buttonTool90});
            buttonTool91.SharedProps.Caption = "&0";
            buttonTool92.SharedProps.Caption = "&1";
            buttonTool93.SharedProps.Caption = "&2";
            buttonTool94.SharedProps.Caption = "&3";
            buttonTool95.SharedProps.Caption = "&4";
            popupMenuTool12.Settings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
            popupMenuTool12.SharedProps.Caption = "MobilityPopupMenu";
            popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool96,
            buttonTool97,
            buttonTool98,
            buttonTool99,
            buttonTool100});
            appearance39.Image = ((object)(resources.GetObject("appearance39.Image")));
            buttonTool101.SharedProps.AppearancesLarge.Appearance = appearance39;
            appearance40.Image = ((object)(resources.GetObject("appearance40.Image")));
            buttonTool101.SharedProps.AppearancesSmall.Appearance = appearance40;
            buttonTool101.SharedProps.Caption = "&Perio Panel";
            buttonTool101.SharedProps.CustomizerCaption = "Perio Panel";
            buttonTool101.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance41.Image = ((object)(resources.GetObject("appearance41.Image")));
            buttonTool102.SharedProps.AppearancesLarge.Appearance = appearance41;
            appearance42.Image = ((object)(resources.GetObject("appearance42.Image")));
            buttonTool102.SharedProps.AppearancesSmall.Appearance = appearance42;
            buttonTool102.SharedProps.Caption = "Clinical &Notes Panel";
            buttonTool102.SharedProps.CustomizerCaption = "Clinical Notes Panel";
            buttonTool102.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance43.Image = ((object)(resources.GetObject("appearance43.Image")));
            buttonTool103.SharedProps.AppearancesLarge.Appearance = appearance43;
            appearance44.Image = ((object)(resources.GetObject("appearance44.Image")));
            buttonTool103.SharedProps.AppearancesSmall.Appearance = appearance44;
            buttonTool103.SharedProps.Caption = "Health History";
            buttonTool103.SharedProps.Category = "File";
            buttonTool104.SharedProps.Caption = "mybut";
            buttonTool105.SharedProps.Caption = "ButtonTool1";
            appearance45.Image = ((object)(resources.GetObject("appearance45.Image")));
            buttonTool106.SharedProps.AppearancesLarge.Appearance = appearance45;
            appearance46.Image = ((object)(resources.GetObject("appearance46.Image")));
            buttonTool106.SharedProps.AppearancesSmall.Appearance = appearance46;
            buttonTool106.SharedProps.Caption = "Patient Alert";
            buttonTool106.SharedProps.Category = "Patient Information";
            buttonTool106.SharedProps.CustomizerCaption = "Patient Alert";
            appearance47.Image = ((object)(resources.GetObject("appearance47.Image")));
            buttonTool107.SharedProps.AppearancesLarge.Appearance = appearance47;
            appearance48.Image = ((object)(resources.GetObject("appearance48.Image")));
            buttonTool107.SharedProps.AppearancesSmall.Appearance = appearance48;
            buttonTool107.SharedProps.Caption = "Patient Picture";
            buttonTool107.SharedProps.Category = "Patient Information";
            buttonTool107.SharedProps.CustomizerCaption = "Patient Picture";
            appearance49.Image = ((object)(resources.GetObject("appearance49.Image")));
            buttonTool108.SharedProps.AppearancesLarge.Appearance = appearance49;
            appearance50.Image = ((object)(resources.GetObject("appearance50.Image")));
            buttonTool108.SharedProps.AppearancesSmall.Appearance = appearance50;
            buttonTool108.SharedProps.Caption = "Patient Referral";
            buttonTool108.SharedProps.Category = "Patient Information";
            buttonTool108.SharedProps.CustomizerCaption = "Patient Referral";
            appearance51.Image = ((object)(resources.GetObject("appearance51.Image")));
            buttonTool109.SharedProps.AppearancesLarge.Appearance = appearance51;
            appearance52.Image = ((object)(resources.GetObject("appearance52.Image")));
            buttonTool109.SharedProps.AppearancesSmall.Appearance = appearance52;
            buttonTool109.SharedProps.Caption = "More Information";
            buttonTool109.SharedProps.Category = "Patient Information";
            buttonTool109.SharedProps.CustomizerCaption = "More Information";
            labelTool2.SharedProps.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            appearance60.BackColor = System.Drawing.Color.White;
            appearance60.BorderColor = System.Drawing.Color.Black;
            appearance60.ForeColor = System.Drawing.Color.Black;
            appearance60.ForeColorDisabled = System.Drawing.Color.Black;
            appearance60.TextHAlignAsString = "Left";
            labelTool2.SharedProps.AppearancesLarge.Appearance = appearance60;
            appearance61.FontData.SizeInPoints = 12F;
            labelTool2.SharedProps.AppearancesLarge.AppearanceOnToolbar = appearance61;
            appearance62.BackColor = System.Drawing.Color.White;
            appearance62.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance62.BorderColor = System.Drawing.Color.Black;
            appearance62.BorderColor3DBase = System.Drawing.Color.Silver;
            appearance62.ForeColor = System.Drawing.Color.Black;
            appearance62.ForeColorDisabled = System.Drawing.Color.Black;
            appearance62.TextHAlignAsString = "Left";
            labelTool2.SharedProps.AppearancesSmall.Appearance = appearance62;
            appearance63.BorderColor = System.Drawing.Color.Black;
            appearance63.BorderColor3DBase = System.Drawing.Color.Silver;
            appearance63.FontData.SizeInPoints = 10F;
            labelTool2.SharedProps.AppearancesSmall.AppearanceOnToolbar = appearance63;
            labelTool2.SharedProps.Category = "Patient Information";
            labelTool2.SharedProps.CustomizerCaption = "Patient Name";
            labelTool2.SharedProps.Enabled = false;
            labelTool2.SharedProps.MaxWidth = 160;
            labelTool2.SharedProps.MinWidth = 160;
            labelTool2.SharedProps.ToolTipText = "Patient Name";
            labelTool2.SharedProps.Width = 160;
            buttonTool110.SharedProps.Caption = "Support  &Knowledgebase";
            buttonTool110.SharedProps.Category = "Help";
            buttonTool111.SharedProps.Caption = "On-Demand &Training";
            buttonTool111.SharedProps.Category = "Help";
            buttonTool112.SharedProps.Caption = "Re&mote Assistance";
            buttonTool112.SharedProps.Category = "Help";
            buttonTool113.SharedProps.Caption = "Enhancement &Request";
            buttonTool113.SharedProps.Category = "Help";
            appearance68.Image = ((object)(resources.GetObject("appearance68.Image")));
            buttonTool114.SharedProps.AppearancesLarge.Appearance = appearance68;
            appearance67.Image = ((object)(resources.GetObject("appearance67.Image")));
            buttonTool114.SharedProps.AppearancesSmall.Appearance = appearance67;
            buttonTool114.SharedProps.Caption = "&Undo Data Entry";
            buttonTool114.SharedProps.Category = "File";
            buttonTool114.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool114.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            appearance70.Image = ((object)(resources.GetObject("appearance70.Image")));
            buttonTool115.SharedProps.AppearancesLarge.Appearance = appearance70;
            appearance69.Image = ((object)(resources.GetObject("appearance69.Image")));
            buttonTool115.SharedProps.AppearancesSmall.Appearance = appearance69;
            buttonTool115.SharedProps.Caption = "Redo Da&ta Entry";
            buttonTool115.SharedProps.Category = "File";
            buttonTool115.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool115.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.ToolbarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool16,
            buttonTool17,
            popupMenuTool5,
            buttonTool30,
            buttonTool31,
            buttonTool32,
            buttonTool33,
            buttonTool34,
            buttonTool35,
            buttonTool36,
            buttonTool37,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            popupMenuTool6,
            buttonTool45,
            buttonTool46,
            popupMenuTool7,
            buttonTool50,
            buttonTool51,
            buttonTool52,
            popupMenuTool8,
            buttonTool60,
            buttonTool61,
            buttonTool62,
            buttonTool63,
            buttonTool64,
            controlContainerTool2,
            buttonTool65,
            buttonTool66,
            buttonTool67,
            buttonTool68,
            buttonTool69,
            popupMenuTool9,
            buttonTool75,
            buttonTool76,
            buttonTool77,
            buttonTool78,
            popupMenuTool10,
            buttonTool83,
            buttonTool84,
            buttonTool85,
            buttonTool86,
            popupMenuTool11,
            buttonTool91,
            buttonTool92,
            buttonTool93,
            buttonTool94,
            buttonTool95,
            popupMenuTool12,
            buttonTool101,
            buttonTool102,
            buttonTool103,
            buttonTool104,
            buttonTool105,
            buttonTool106,
            buttonTool107,
            buttonTool108,
            buttonTool109,
            labelTool2,
            buttonTool110,
            buttonTool111,
            buttonTool112,
            buttonTool113,
            buttonTool114,
            buttonTool115});
            this.ToolbarManager.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.ToolbarManager_AfterToolCloseup);
            this.ToolbarManager.AfterToolDropdown += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.ToolbarManager_AfterToolDropdown);
            this.ToolbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolbarManager_ToolClick);
            // 
            // _MainView_Toolbars_Dock_Area_Right
            // 
            this._MainView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._MainView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MainView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainView_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(952, 106);
            this._MainView_Toolbars_Dock_Area_Right.Name = "_MainView_Toolbars_Dock_Area_Right";
            this._MainView_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 572);
            this._MainView_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolbarManager;
            // 
            // _MainView_Toolbars_Dock_Area_Top
            // 
            this._MainView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._MainView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MainView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainView_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._MainView_Toolbars_Dock_Area_Top.Name = "_MainView_Toolbars_Dock_Area_Top";
            this._MainView_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(952, 106);
            this._MainView_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolbarManager;
            // 
            // _MainView_Toolbars_Dock_Area_Bottom
            // 
            this._MainView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._MainView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MainView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainView_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 678);
            this._MainView_Toolbars_Dock_Area_Bottom.Name = "_MainView_Toolbars_Dock_Area_Bottom";
            this._MainView_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(952, 0);
            this._MainView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolbarManager;
            // 
            // ultraDockManager1
            // 
            dockAreaPane1.DockedBefore = new System.Guid("7e3aa89e-1fa8-4222-98ac-02280ade6d32");
            dockAreaPane1.Key = "Perio";
            dockAreaPane1.MinimumSize = new System.Drawing.Size(373, 631);
            dockableControlPane1.Control = this._information;
            dockableControlPane1.Key = "PerioPanel";
            dockableControlPane1.MinimumSize = new System.Drawing.Size(373, 631);
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 368, 631);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "Perio";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.Size = new System.Drawing.Size(373, 631);
            dockableControlPane2.Control = this._clinicalNotesControl;
            dockableControlPane2.FlyoutSize = new System.Drawing.Size(-1, 169);
            dockableControlPane2.Key = "ClinicalNotesPane";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 600, 376);
            dockableControlPane2.Pinned = false;
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            dockableControlPane2.Settings.TabAppearance = appearance7;
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            dockableControlPane2.Text = "Clinical Notes";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            dockAreaPane2.Size = new System.Drawing.Size(534, 169);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2});
            this.ultraDockManager1.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
            this.ultraDockManager1.PaneActivate += new Infragistics.Win.UltraWinDock.ControlPaneEventHandler(this.ultraDockManager1_PaneActivate);
            this.ultraDockManager1.PaneDeactivate += new Infragistics.Win.UltraWinDock.ControlPaneEventHandler(this.ultraDockManager1_PaneDeactivate);
            this.ultraDockManager1.AfterHideFlyout += new Infragistics.Win.UltraWinDock.ControlPaneEventHandler(this.ultraDockManager1_AfterHideFlyout);
            this.ultraDockManager1.PaneHidden += new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(this.ultraDockManager1_PaneHidden);
            // 
            // _MainViewUnpinnedTabAreaLeft
            // 
            this._MainViewUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._MainViewUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainViewUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 106);
            this._MainViewUnpinnedTabAreaLeft.Name = "_MainViewUnpinnedTabAreaLeft";
            this._MainViewUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._MainViewUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 572);
            this._MainViewUnpinnedTabAreaLeft.TabIndex = 5;
            // 
            // _MainViewUnpinnedTabAreaRight
            // 
            this._MainViewUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._MainViewUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainViewUnpinnedTabAreaRight.Location = new System.Drawing.Point(952, 106);
            this._MainViewUnpinnedTabAreaRight.Name = "_MainViewUnpinnedTabAreaRight";
            this._MainViewUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._MainViewUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 572);
            this._MainViewUnpinnedTabAreaRight.TabIndex = 6;
            // 
            // _MainViewUnpinnedTabAreaTop
            // 
            this._MainViewUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._MainViewUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainViewUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 106);
            this._MainViewUnpinnedTabAreaTop.Name = "_MainViewUnpinnedTabAreaTop";
            this._MainViewUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._MainViewUnpinnedTabAreaTop.Size = new System.Drawing.Size(952, 0);
            this._MainViewUnpinnedTabAreaTop.TabIndex = 7;
            // 
            // _MainViewUnpinnedTabAreaBottom
            // 
            this._MainViewUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._MainViewUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainViewUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 657);
            this._MainViewUnpinnedTabAreaBottom.Name = "_MainViewUnpinnedTabAreaBottom";
            this._MainViewUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._MainViewUnpinnedTabAreaBottom.Size = new System.Drawing.Size(952, 21);
            this._MainViewUnpinnedTabAreaBottom.TabIndex = 8;
            // 
            // _MainViewAutoHideControl
            // 
            this._MainViewAutoHideControl.Controls.Add(this.dockableWindow7);
            this._MainViewAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainViewAutoHideControl.Location = new System.Drawing.Point(0, 643);
            this._MainViewAutoHideControl.Name = "_MainViewAutoHideControl";
            this._MainViewAutoHideControl.Owner = this.ultraDockManager1;
            this._MainViewAutoHideControl.Size = new System.Drawing.Size(952, 14);
            this._MainViewAutoHideControl.TabIndex = 9;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this._information);
            this.dockableWindow1.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Size = new System.Drawing.Size(373, 551);
            this.dockableWindow1.TabIndex = 27;
            // 
            // dockableWindow7
            // 
            this.dockableWindow7.Controls.Add(this._clinicalNotesControl);
            this.dockableWindow7.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow7.Name = "dockableWindow7";
            this.dockableWindow7.Owner = this.ultraDockManager1;
            this.dockableWindow7.Size = new System.Drawing.Size(373, 580);
            this.dockableWindow7.TabIndex = 28;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(574, 106);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(378, 551);
            this.windowDockingArea1.TabIndex = 10;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.ultraDockManager1;
            this.windowDockingArea3.Size = new System.Drawing.Size(534, 174);
            this.windowDockingArea3.TabIndex = 22;
            // 
            // MainView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(952, 678);
            this.Controls.Add(this._MainViewAutoHideControl);
            this.Controls.Add(this.MainView_Fill_Panel);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._MainViewUnpinnedTabAreaBottom);
            this.Controls.Add(this._MainViewUnpinnedTabAreaTop);
            this.Controls.Add(this._MainViewUnpinnedTabAreaLeft);
            this.Controls.Add(this._MainViewUnpinnedTabAreaRight);
            this.Controls.Add(this._MainView_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MainView_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MainView_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._MainView_Toolbars_Dock_Area_Bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(798, 568);
            this.Name = "MainView";
            this.Text = "Pelnero Perio Chart";
            this.Activated += new System.EventHandler(this.MainView_Activated);
            this.Closed += new System.EventHandler(this.MainView_Closed);
            this.Deactivate += new System.EventHandler(this.MainView_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.Load += new System.EventHandler(this.MainView_Load);
            this.ultraExplorerBarContainerControl1.ResumeLayout(false);
            this.ultraExplorerBarContainerControl3.ResumeLayout(false);
            this.ultraExplorerBarContainerControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._information)).EndInit();
            this._information.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ScriptGroupBox)).EndInit();
            this.ScriptGroupBox.ResumeLayout(false);
            this.ScriptGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptCombo)).EndInit();
            this.MainView_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this._MainViewAutoHideControl.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow7.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.ResumeLayout(false);
            ToolStripPendoHelper.InitToolbarManager(this.ToolbarManager);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the toolbar and dock managers created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form then disposes its child controls.
            base.Dispose(disposing);
        }
    }
}
