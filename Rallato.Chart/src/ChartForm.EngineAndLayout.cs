/*
 * Switches the tooth chart between the 2D engine and the two 3D engine modes, saves and restores
 * window customization, rebuilds the custom layout menu and keeps menu check marks in step with
 * the progress filter. SetChartingEngine does most of the work: it unhooks handlers from the
 * current chart control, picks or creates the new control, hooks the handlers back up, carries the
 * tooth selection across and docks the control into the form. GetSaveSetting and
 * ApplyResourceSetting write and read the same keys in a CustomizerCollection, and Local
 * customization is limited to toolbar and dock state. The handlers share m_chartingControl,
 * m_selectedPatient and m_progressFilter, and most menu state goes through CheckMenuItem and
 * MenuItemIsChecked by tool key. A separate perio window is found, updated and closed through
 * window messages.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Shared;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress.Items;
using PORep = Rallato.PORep;
using Rallato.PORep.TreatmentPlan;
using Rallato.Persist;
using Rallato.Controls.Notation;
using Rallato.Controls.Tx;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.ClinicalNotes;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Rallato.Customizer;
using Rallato.Chart.SelectForms;
using Rallato.Chart.DisplaySetup;
using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine3D;
using Img.Image;
#endregion

namespace Rallato.Chart
{
	/// <summary>
	/// Chart Window Form.
	/// </summary>
	public partial class ChartForm : Form, ILayoutMananger, ICustomizable
	{
        #region Constants
        /// <summary>
        /// Names of the predefined chart layouts; each one is gathered into RESERVED_LAYOUT_NAMES
        /// below.
        /// </summary>
        private static string RESERVED_WORKCHART = "Work Chart";
        private static string RESERVED_FULLSCREEN = "Full Screen Chart";
        private static string RESERVED_PROGRESSNOTES = "Progress Notes";
        private static string RESERVED_PRESENTER = "Planner";
        private static string RESERVED_RESTORE = "Restore";
        private static string RESERVED_PERIO = "Perio";
        /// <summary>
        /// Holds the six names above in the order they are declared.
        /// </summary>
        private static string[] RESERVED_LAYOUT_NAMES = new string[] {RESERVED_WORKCHART
                                                                     ,RESERVED_FULLSCREEN
                                                                     ,RESERVED_PROGRESSNOTES
                                                                     ,RESERVED_PRESENTER
                                                                     ,RESERVED_RESTORE
                                                                     ,RESERVED_PERIO};
        #endregion
        #region Private Member
        // the following is for compatiability for 3d
        private bool SetChartingEngine(EEngineFlavor eengine)
        {
            // Returns false only when an exception escapes the switch. A request for the mode that
            // is already active does nothing and returns true. A failed 3D creation also returns
            // true, after falling back to 2D.
            bool bRetVal = true;
            // The current cursor is saved and restored after the try/catch. That catch takes every
            // exception, so the wait cursor is cleared on both success and failure.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Selection carried from the old control to the new one. The EDIT3D branch never reads
            // it, so it stays null there and the assignment after the switch clears the tooth
            // selection.
            short[] sa_SelectedTeeth = null;
            try
            {
                if (m_chartingEngineMode != eengine)
                {
                    // Kept so the old control can be hidden and its Mouth released once the new
                    // one is shown. It can be the same instance as the new control; for example,
                    // FULL3D to EDIT3D reuses m_teeth3dControl.
                    IChartEngine
                        oldConrolToBeClean = this.m_chartingControl;

                    // detach callbacks
                    //
                    if (this.m_chartingControl != null)
                    {
                        // Handlers are removed before the new control is chosen because the new
                        // control may be the same object. Without this, re-adding them below would
                        // subscribe each handler twice and fire it twice per event.
                        this.m_chartingControl.ToothRightClicked -=
                            new ToothRightClickHandler(m_chartingControl_ToothRightClicked);

                        this.m_chartingControl.SelectionChanged -=
                            new SelectionChangedHandler(EditSurfacePaintingHandlerForChartingControl_SelectionChanged);

                        // The teeth-filter handler is attached only while this menu item is
                        // checked, so it is removed under the same condition to keep add and
                        // remove paired.
                        if (this.MenuItemIsChecked("ViewProgNotesBySelectedTeethMenuItem"))
                        {
                            this.m_chartingControl.SelectionChanged -=
                                new SelectionChangedHandler(ChartingControl_SelectionChanged);
                        }

                        // The image link is dropped here and re-established by ConnectImage at the
                        // end, once the new control is in place.
                        DisconnectImage();
                    }

                    switch (eengine)
                    {
                        // Any unlisted flavor falls through to the 2D engine. The 2D control is
                        // created once and reused on every later switch.
                        default:
                        case EEngineFlavor.PLANE2D:
                            if (m_teeth2dControl == null)
                            {
                                m_teeth2dControl = new Rallato2DTeethControl();
                            }
                            m_chartingControl = m_teeth2dControl;
                            // The tooth selection is read from the old control before that control
                            // is hidden. Selection is allowed only when a valid patient is loaded.
                            if (oldConrolToBeClean != null)
                                sa_SelectedTeeth = oldConrolToBeClean.SelectedToothPositions;
                            {
                                if (m_selectedPatient != null &&
                                    m_selectedPatient.IsValidPatient == true)
                                    m_chartingControl.SelectionEnabled = true;
                                else
                                    m_chartingControl.SelectionEnabled = false;
                            }
                            // enable view graphic menu items
                            EnableGraphicViewMenuItems(true);
                            break;

                        // Notation state is saved only when leaving 2D, so a move from EDIT3D to
                        // FULL3D skips it.
                        case EEngineFlavor.FULL3D:
                            // save the preset of the notations, because it will be changed
                            // by notations
                            if (m_chartingEngineMode == EEngineFlavor.PLANE2D)
                                this.SaveNotationState();

                            // The 3D control is created lazily and shared by FULL3D and EDIT3D.
                            // Its constructor receives whichever of the two flavors was requested
                            // first.
                            if (m_teeth3dControl == null)
                            {
                                // really create new 3D control
                                //
                                try
                                {
                                    m_teeth3dControl = new Teeth3DControl(this, EEngineFlavor.FULL3D);
                                }
                                catch (Exception ex)
                                {
                                    // A failed construction is reported to the user and to the
                                    // console. The field is left null, so the check below falls
                                    // back to the 2D control.
                                    MessageBox.Show("Unable to switch to 3D mode");
                                    m_teeth3dControl = null;
                                    System.Console.WriteLine("Error creating 3D engine: {0}", ex.Message);
                                }
                            }

                            // Example: switching from 2D to FULL3D when the constructor throws.
                            // The field stays null and the 2D control is kept. eengine becomes
                            // PLANE2D and the 2D menu item is checked, so m_chartingEngineMode
                            // ends up unchanged and the method still returns true.
                            if (m_teeth3dControl != null)
                            {
                                m_chartingControl = m_teeth3dControl;
                                // disable view graphic menu items
                                EnableGraphicViewMenuItems(false);
                            }
                            else
                            {
                                // if fail to open 3d, revert back to 2d
                                m_chartingControl = m_teeth2dControl;
                                // enable view graphic menu items
                                EnableGraphicViewMenuItems(true);
                                // setFlavor to 2D
                                eengine = EEngineFlavor.PLANE2D;
                                CheckMenuItem("View2DTeethMenuItem", true);
                            }
                            if (oldConrolToBeClean != null)
                                sa_SelectedTeeth = oldConrolToBeClean.SelectedToothPositions;
                            {
                                if (m_selectedPatient != null &&
                                    m_selectedPatient.IsValidPatient == true)
                                    m_chartingControl.SelectionEnabled = true;
                                else
                                    m_chartingControl.SelectionEnabled = false;
                            }
                            break;

                        // Uses the same lazy creation as FULL3D. On success, selection is turned
                        // off and notations are closed, and the previous selection is not carried
                        // over.
                        case EEngineFlavor.EDIT3D:
                            if (m_chartingEngineMode == EEngineFlavor.PLANE2D)
                                this.SaveNotationState();

                            if (m_teeth3dControl == null)
                            {
                                // really create new 3D control
                                //
                                try
                                {
                                    m_teeth3dControl = new Teeth3DControl(this, EEngineFlavor.EDIT3D);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Unable to switch to 3D mode");
                                    m_teeth3dControl = null;
                                    System.Console.WriteLine("Error creating 3D engine: {0}", ex.Message);
                                }
                            }

                            if (m_teeth3dControl != null)
                            {
                                m_chartingControl = m_teeth3dControl;

                                // selection is not possible in edit mode
                                m_chartingControl.SelectionEnabled = false;

                                // disable view graphic menu items
                                EnableGraphicViewMenuItems(false);
                                // close all notations
                                CloseNotations();
                            }
                            else
                            {
                                // if fail to open 3d, revert back to 2d
                                m_chartingControl = m_teeth2dControl;
                                // On fallback, selection follows the same valid-patient rule as
                                // the 2D branch.
                                if (m_selectedPatient != null && m_selectedPatient.IsValidPatient == true)
                                    m_chartingControl.SelectionEnabled = true;
                                else
                                    m_chartingControl.SelectionEnabled = false;
                                // enable view graphic menu items
                                EnableGraphicViewMenuItems(true);
                                // set FlavorTo2D
                                eengine = EEngineFlavor.PLANE2D;
                                this.CheckMenuItem("View2DTeethMenuItem", true);
                            }
                            break;
                    }
                    // Handlers are attached to whichever control is now current. Setting
                    // ViewBySelectedTeeth to null drops any teeth filter built from the previous
                    // engine's selection.
                    if (this.MenuItemIsChecked("ViewProgNotesBySelectedTeethMenuItem") == true)
                    {
                        m_chartingControl.SelectionChanged +=
                            new SelectionChangedHandler(ChartingControl_SelectionChanged);

                        m_progressFilter.ViewBySelectedTeeth = null;
                    }

                    m_chartingControl.SelectionChanged +=
                        new SelectionChangedHandler(EditSurfacePaintingHandlerForChartingControl_SelectionChanged);

                    m_chartingControl.ToothRightClicked +=
                        new ToothRightClickHandler(m_chartingControl_ToothRightClicked);

                    // The mode is stored after the fallback adjustments, so it records the engine
                    // actually in use, and the control is given the same mode.
                    m_chartingEngineMode = eengine;
                    m_chartingControl.EngineMode = m_chartingEngineMode;

                    // When painting by selection is checked, the chart paints from the progress
                    // filter's mouth; otherwise it uses the separate chart paint filter.
                    if (this.MenuItemIsChecked("PaintBySelectViewMenuItem") == true)
                        m_chartingControl.Mouth = m_progressFilter.MouthFilter;
                    else
                        m_chartingControl.Mouth = m_chartPaintFilter.MouthFilter;
                    
                    // Assigned even when null; see sa_SelectedTeeth for when that happens.
                    m_chartingControl.SelectedToothPositions = sa_SelectedTeeth;

                    // Re-parenting happens only for a different instance. When the same control is
                    // reused, as in a fallback to 2D or a move between the 3D modes, it stays
                    // docked and visible.
                    if (m_chartingControl != oldConrolToBeClean)
                    {
                        // only change parent if the control need to changed
                        (m_chartingControl as UserControl).Parent = this;
                        (m_chartingControl as UserControl).Dock = DockStyle.Fill;
                        (m_chartingControl as UserControl).Show();
                        if (oldConrolToBeClean != null)
                        {
                            // The hidden control's Mouth is cleared so that only the shown control
                            // holds a mouth filter.
                            oldConrolToBeClean.Mouth = null;
                            (oldConrolToBeClean as UserControl).Hide();
                        }
                    }
                    // set all other depended stuffs
                    //

                    SetSurfacePaintMenuItemEnabledState();

                    // Re-establishes the image link that was removed before the switch, now
                    // against the new control.
                    ConnectImage();

                }
            }
            catch (Exception ex)
            {
                // Any failure during the switch is written only to the console; the caller sees it
                // as a false return.
                System.Console.WriteLine("Error switching engines: {0}", ex.Message);
                bRetVal = false;
            }

            Cursor.Current = cursor;

            return bRetVal;
        }
        /// <summary>
        /// Looks up the perio window by class and caption and returns IntPtr.Zero when none is
        /// found. With bringToFront it also sends the open message with this form's handle and the
        /// patient id, which requires m_selectedPatient to be set.
        /// </summary>
        private IntPtr FindPerio(bool bringToFront)
        {
            IntPtr ptr =
                FindWindow("TPerio", "Pelnero Perio Utility");

            if (bringToFront && ptr != IntPtr.Zero)
                SendMessage(ptr, RALLATO_PERIO_OPEN, (int)this.Handle, m_selectedPatient.PatientId);
            return ptr;
        }
        private void UpdatePerioPatient()
        {
            // Nothing is launched here; the patient id is sent only to a perio window that is
            // already running.
            IntPtr ptr = FindPerio(false);

            // notify it only if it already exists
            //
            if (ptr != IntPtr.Zero)
                SendMessage(ptr, RALLATO_PERIO_PAT, (int)this.Handle, m_selectedPatient.PatientId);
        }
        private void ClosePerio()
        {
            // The destroy message carries no handle or patient, so this works whichever patient is
            // loaded.
            IntPtr ptr = FindPerio(false);

            // close it only if it already exists
            //
            if (ptr != IntPtr.Zero)
                SendMessage(ptr, RALLATO_PERIO_DESTROY, 0, 0);
        }
        #endregion
        #region Event Handlers - Form
        private void ChartForm_Closed(object sender, EventArgs e)
        {
            // Shutdown runs in this order: notations, the perio window and menus first, then image
            // and clinical record, and last the procedure buttons file and the startup layout.
            this.CloseNotations();
            this.ClosePerio();
            SetPatientRelatedMenuItemState(false);
            this.CloseImage();
            this.CloseClinicalRecord();
            Rallato.SettingsEngine.SettingsEngine.GenerateSettingFile(ProcButtons, "ProcButtons");
            m_layoutManager.SaveAsStartupLayout();
        }
        #endregion
        #region ICustomizable Implementation
        #region Test for Skip
        public bool SkipSave(CustomizationInfo CustInfo)
        {
            // Returning false means every customization type, Local included, is saved through
            // GetSaveSetting.
            return false;
        }
        #endregion
        #region Private Member
        #endregion
        #region Applying Customizer
        public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
        {
            // savedSettings must be the CustomizerCollection built by GetSaveSetting; this cast
            // throws on any other type.
            CustomizerCollection col = (CustomizerCollection)savedSettings;
            // Local customization restores only toolbar and dock state, and passes false for the
            // predefined-layouts argument at the end.
            bool HidePredefinedLayouts = CustInfo.Type == ECustomizationType.Local;
            
            if (CustInfo.Type != ECustomizationType.Local)
            {
                col.ApplyFormPosAndSize(CUST_FORMSIZENPOS_KEY, this);
                col.ApplyFormState(CUST_FORMSTATE_KEY, this);

                object saved = col.GetItem(CUST_VIEWINVALIDCON_KEY);
                EViewInvalidCondition eviewInvalidCondition;

                // Example: ExistingWork sets the filter and checks the existing-work menu item.
                // Any value other than the two tested, such as DoNotViewControversial, checks the
                // do-not-view item.
                if (saved != null)
                {
                    eviewInvalidCondition = (EViewInvalidCondition)saved;

                    m_progressFilter.ViewInvalidCondition = eviewInvalidCondition;

                    if (eviewInvalidCondition == EViewInvalidCondition.MixedWithConditions)
                        CheckMenuItem("SetupViewWithConditionsMenuItem", true);
                    else if (eviewInvalidCondition == EViewInvalidCondition.ExistingWork)
                        CheckMenuItem("SetupViewWithExistingMenuItem", true);
                    else
                        CheckMenuItem("SetupDoNotViewCondDiagMenuItem", true);
                }
            
            
                // apply paint by progress note settings
                //
                saved = col.GetItem(CUST_VIEWBYPNFILTER_KEY);
                if (saved != null)
                    CheckMenuItem("PaintBySelectViewMenuItem", (bool)saved, false);

            
                // apply chart notation layout auto state
                //
                saved = col.GetItem(CUST_LASTAUTOSTATE_KEY);
                if (saved != null)
                    m_elastState = (EAutoStateButtons)saved;

                saved = col.GetItem(CUST_AUTOSTATE_KEY);
                if (saved != null)
                    CheckMenuItem("AutoStateButton", (bool)saved,  false);

                saved = col.GetItem(CUST_ALLWAYS_VIEW_NOTATION);
                if (saved != null)
                    CheckMenuItem("AlwaysViewChartNotationsMenuItem", (bool)saved, false);

                saved = col.GetItem(CUST_CHARTDISPLAY_KEY);
                if (saved != null)
                {
                    // Only a DisplayTheme object is applied; any other stored object is ignored.
                    if (saved is DisplayTheme)
                        (saved as DisplayTheme).ApplyRegistrySettings();
                
                }
                // Read in the default case to be used for 
                // auto-creating a case for every new TP that is created.
                //
                int DefCaseNoteId = (int)col.GetItem("DEFCASENOTEID");

                TxCaseHelper.DefaultCaseTemplateRecordID = DefCaseNoteId;

                // We don't have a relationship here, so we have 
                // to do this little trick to make the name of the template
                // be the default case template.
                //
                EntityCollection temp_name_coll =
                    TxTemplateNameRecord.LoadAll();

                // Every record is scanned, and the last one whose NoteTemplateId matches wins.
                // Example: a stored id of 0, which GetSaveSetting writes when there is no default,
                // matches nothing unless a record has id 0. DefaultCaseTemplate then keeps its
                // previous value while the record id becomes 0.
                foreach (TxTemplateNameRecord record in temp_name_coll)
                {
                    if (record.NoteTemplateId == DefCaseNoteId)
                    {
                        TxCaseHelper.DefaultCaseTemplate = record;
                        // Take the ID from the record itself in case the
                        // Customizer file held a corrupt one.

                        TxCaseHelper.DefaultCaseTemplateRecordID = 
                            (int)record.NoteTemplateId;
                    }
                }

                // GetSaveSetting stores this as an int; it is narrowed through short before the
                // enum cast.
                int DefCaseExpDateIndex = (int)col.GetItem("DEFCASEEXPDATEINDEX");
                TxCaseHelper.CurrentFDR = (PORep.EFutureDateRange)(short)DefCaseExpDateIndex;
            }
            
            // Toolbar and dock layouts are applied for every customization type.
            col.ApplyUltraToolbarManager(CUST_TOOLBAR_KEY, ToolbarsManager, !HidePredefinedLayouts);
            col.ApplyUltraDockManager(CUST_DOCKMGR_KEY, DockManager);
        }
        #endregion
        #region Getting Customizer
        public object GetSaveSetting(CustomizationInfo CustInfo)
        {
            // Builds the collection that ApplyResourceSetting reads. Toolbar and dock state are
            // always added; the other form and filter keys are added only for non-Local types.
            CustomizerCollection col = new CustomizerCollection();

            col.AddUltraToolbarManager(CUST_TOOLBAR_KEY, ToolbarsManager);
            col.AddUltraDockManager(CUST_DOCKMGR_KEY, DockManager);
            
            if (CustInfo.Type != ECustomizationType.Local)
            {
                col.AddFormPosAndSize(CUST_FORMSIZENPOS_KEY, this);
                col.AddFormState(CUST_FORMSTATE_KEY, this);
                col.AddItem(CUST_VIEWINVALIDCON_KEY, m_progressFilter.ViewInvalidCondition);
                col.AddItem(CUST_VIEWBYPNFILTER_KEY, this.MenuItemIsChecked("PaintBySelectViewMenuItem"));
                col.AddItem(CUST_LASTAUTOSTATE_KEY, this.m_elastState);
                col.AddItem(CUST_AUTOSTATE_KEY, this.MenuItemIsChecked("AutoStateButton"));
                col.AddItem(CUST_ALLWAYS_VIEW_NOTATION, this.MenuItemIsChecked("AlwaysViewChartNotationsMenuItem"));

                // A new DisplayTheme is filled from the current registry settings and stored as a
                // single item.
                DisplayTheme theme = new DisplayTheme();

                theme.LoadRegistrySettings();
                col.AddItem(CUST_CHARTDISPLAY_KEY, theme);
            }

            // Save the Default Case used when creating a new TP.
            //
            if (TxCaseHelper.DefaultCaseTemplate != null)
            {
            // The default case is stored for every customization type. 0 stands for no default
            // template, and on apply it is looked up like any other id.
            col.AddItem("DEFCASENOTEID", (int)TxCaseHelper.DefaultCaseTemplate.NoteTemplateId);
            }
            else
            {
                // Use 0 if there is no Default Template.

                col.AddItem("DEFCASENOTEID", 0);
            }
            // Stored as an int; ApplyResourceSetting narrows it back through short to the enum.
            col.AddItem("DEFCASEEXPDATEINDEX", (int)TxCaseHelper.CurrentFDR);

            return col;
        }
        #endregion
        #region Private Properties
        public string LookupKey
        {
            get { return this.m_customizationKey; }
            set { m_customizationKey = value; }
        }
        #endregion
        #endregion (ICustomizable)
        #region ILayoutMananger implementation
        public void RefreshMenuItems(string[] layoutNames)
        {
            // Rebuilds the custom layout entries of the chart views submenu. Every entry between
            // the presenter layout item and the save layout item is removed, then one button is
            // added per name. Exceptions are only written to the console, so the menu stays as far
            // as the rebuild got.
            try
            {
                PopupMenuTool viewChartViewsPopupMenu = (PopupMenuTool)this.ToolbarsManager.Tools["ViewChartViewsSubMenu"];
                int startIndex = viewChartViewsPopupMenu.Tools.IndexOf("ViewPresenterLayoutMenuItem") + 1;
                int i = startIndex;

                // i never advances. Each removal shifts the next entry into slot i, and the loop
                // stops when the save-layout entry reaches that slot.
                while (viewChartViewsPopupMenu.Tools[i].Key != "SaveCurrentLayoutMenuItem")
                {
                    this.ToolbarsManager.Tools.Remove(viewChartViewsPopupMenu.Tools[i]);
                }

                // Every name is inserted at the same startIndex, so the entries end up in reverse
                // order: the names A, B produce B above A.
                foreach (string layoutName in layoutNames)
                {
                    ButtonTool btnTool = new ButtonTool(layoutName);

                    btnTool.SharedProps.Caption = layoutName;
                    btnTool.SharedProps.Enabled = true;
                    btnTool.SharedProps.Visible = true;
                    // The tag marks these buttons as layout entries, separate from the fixed menu
                    // tools.
                    btnTool.SharedProps.Tag = CUST_LAYOUT_TAGIDENTIFIER;
                    // The tool is registered in the manager first, so the popup can then insert an
                    // instance of it by key.
                    this.ToolbarsManager.Tools.Add(btnTool);
                    viewChartViewsPopupMenu.Tools.InsertTool(startIndex, layoutName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error rebuilding custom layout menus : " + ex.Message);
            }
        }

        public void FinalizeLayout()
        {
            // Gives the selected patient to panes according to which ones are open. The explorer
            // bar and clinical notes receive null when their pane is closed or absent.
            DockablePaneBase pane = this.DockManager.PaneFromKey(PRESENTERPANE_KEY);
            
            if (pane != null &&
                pane.Closed == false)
                this.ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
            else
                this.ChartTxExplorerBar.SelectedPatient = null;

            pane = this.DockManager.PaneFromKey(CLINICALNOTESPANE_KEY);
            // Clinical notes also need a valid patient. This condition dereferences
            // m_selectedPatient, so that field must be non-null whenever the pane is open.
            if (pane != null &&
                pane.Closed == false &&
                m_selectedPatient.IsValidPatient == true)
            {
                this.clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
                this.clinicalNotesControl1.UseProvider = m_chartUseProvider;
            }
            else
            {
                this.clinicalNotesControl1.PatientProgressItems = null;
                this.clinicalNotesControl1.UseProvider = null;
            }

            // The image service gets the patient only when imaging is installed; the image menu
            // items are shown or hidden in either case.
            if (ImageIsInstalled)
            {
                RallatoImage.Service.Patient = this.m_selectedPatient;
            }
            ShowImageItems(ImageIsInstalled);
        }
        #endregion (ILayoutMananger)
        #region Event Handlers
        private void Filter_FilterModifiedEvent(ProgressFilter filter,
                                                POAEventArgs e)
        {
            // update the view menu items according to current filter
            SetProgressFilterMenuItems(filter);
        }
        private void ShowReferralStateEvent(bool show, ProgressNotes sender)
        {
            this.CheckMenuItem("ReferralsMenuItem", show);
        }

        private void CheckForTPProcedureEvent(bool procedureChanged, ProgressNotes sender)
        {
            if (procedureChanged)
            {
                // a tp proceudre has possiblly been transistted, refresh icon
                ResetTreatmentPlanIcons(m_selectedPatient);
            }

        }

        /// <summary>
        /// Mirrors the filter onto the View menu. Plain flags map one to one, and a null provider
        /// or teeth list means that filter is off.
        /// </summary>
        private void SetProgressFilterMenuItems(ProgressFilter filter)
        {
            this.CheckMenuItem("TreatmentPlanMenuItem", filter.ViewTreatementPlan);
            this.CheckMenuItem("ViewConditionsMenuItem", filter.ViewConditions);
            this.CheckMenuItem("CompletedMenuItem", filter.ViewCompletedWork);
            this.CheckMenuItem("ViewExistingMenuItem", filter.ViewExistingWork);
            this.CheckMenuItem("ExamsMenuItem", filter.ViewExams);
            this.CheckMenuItem("ProcedureNotesMenuItem", filter.ViewProgressNotes);
            this.CheckMenuItem("ViewClinicalNotesMenuItem", filter.ViewClinicalNotes);
            // The date item counts as off only when both ends are at the extremes, for example
            // FromDate MinValue and ToDate MaxValue. Narrowing either end checks it.
            if (filter.ToDate == DateTime.MaxValue &&
                filter.FromDate == DateTime.MinValue)
                this.CheckMenuItem("ViewProgNotesByDateMenuItem", false);
            else
                this.CheckMenuItem("ViewProgNotesByDateMenuItem", true);

            if (filter.ViewProviders != null)
                this.CheckMenuItem("ViewProgNotesByProviderMenuItem", true);
            else
                this.CheckMenuItem("ViewProgNotesByProviderMenuItem", false);

            if (filter.ViewBySelectedTeeth != null)
                this.CheckMenuItem("ViewProgNotesBySelectedTeethMenuItem", true);
            else
                this.CheckMenuItem("ViewProgNotesBySelectedTeethMenuItem", false);

            // A ViewInvalidCondition outside these three cases leaves the previous check mark in
            // place.
            switch (filter.ViewInvalidCondition)
            {
                case EViewInvalidCondition.DoNotViewControversial:
                    this.CheckMenuItem("SetupDoNotViewCondDiagMenuItem", true);
                    break;
                case EViewInvalidCondition.MixedWithConditions:
                    this.CheckMenuItem("SetupViewWithConditionsMenuItem", true);
                    break;
                case EViewInvalidCondition.ExistingWork:
                    this.CheckMenuItem("SetupViewWithExistingMenuItem", true);
                    break;
            }
            // View all is derived from the three check marks just set, so it is checked only when
            // no date, provider or teeth filter is on.
            if (this.MenuItemIsChecked("ViewProgNotesByDateMenuItem") == false &&
                this.MenuItemIsChecked("ViewProgNotesByProviderMenuItem") == false &&
                this.MenuItemIsChecked("ViewProgNotesBySelectedTeethMenuItem") == false)
                this.CheckMenuItem("ViewAllProgressNotesMenuItem", true);
            else
                this.CheckMenuItem("ViewAllProgressNotesMenuItem", false);

        }
        #endregion
        #region Snap
        public System.Drawing.Image GetChartImage()
        {
            // Copies what the chart control currently shows into a new bitmap the size of its
            // client area. Returns null when no engine control exists.
            if (m_chartingControl != null)
            {
                UserControl uc = (m_chartingControl as UserControl);
                // Create graphics object from windows forms...
                //
                System.Drawing.Graphics graphicsScreen = uc.CreateGraphics();

                // Create bitmap of screen size, and graphics from that
                // bitmap
                //
                System.Drawing.Image imageToSave =
                    new System.Drawing.Bitmap(uc.ClientRectangle.Width, uc.ClientRectangle.Height,
                    graphicsScreen);
                System.Drawing.Graphics graphicsBitmap = System.Drawing.Graphics.FromImage(imageToSave);
                // Hook up the two graphics with the windows Device Context...
                //
                IntPtr screenDC = graphicsScreen.GetHdc();
                // Both device contexts are held only for the copy. They are released before the
                // bitmap is returned.
                IntPtr bitmapDC = graphicsBitmap.GetHdc();

                // Do the BitBlt to copy window to DC
                //
                BitBlt(bitmapDC, 0, 0,
                       uc.ClientRectangle.Width, uc.ClientRectangle.Height,
                       screenDC, 0, 0, 13369376); // SRCCOPY

                graphicsScreen.ReleaseHdc(screenDC);
                graphicsBitmap.ReleaseHdc(bitmapDC);

                return imageToSave;
            }
            return null;
        }
        #endregion


        #region ChartForm Toolbar

        #region Enums
        private enum EChartHelpType
        {
            Contents,
            DentalTerms,
            UsingHelp,
            PelneroProfessor,
            About
        }

        private enum EWinHelpCommand
        {
            HELP_CONTEXT = 1,
            HELP_QUIT = 2,
            HELP_INDEX = 3,
            HELP_HELPONHELP = 4,
            HELP_SETINDEX = 5,
            HELP_CONTEXTPOPUP = 8,
            HELP_FORCEFILE = 9,
            HELP_KEY = 257,
            HELP_COMMAND = 258,
            HELP_PARTIALKEY = 261,
            HELP_MULTIKEY = 513,
            HELP_SETWINPOS = 515,
            HELP_CONTEXTMENU = 10,
            HELP_FINDER = 11,
            HELP_WM_HELP = 12,
            HELP_SETPOPUP_POS = 13,
            HELP_TCARD = 32768,
            HELP_TCARD_DATA = 16,
            HELP_TCARD_OTHER_CALLER = 17,
            IDH_NO_HELP = 28440,
            IDH_MISSING_CONTEXT = 28441,
            IDH_GENERIC_HELP_BUTTON = 28442,
            IDH_OK = 28443,
            IDH_CANCEL = 28444,
            IDH_HELP = 28445
        }
        #endregion

        /// <summary>
        /// Returns focus to the chart after a toolbar dropdown closes, so keyboard input goes to
        /// the chart again.
        /// </summary>
        private void ChartProcs_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
        {
            (m_chartingControl as UserControl).Focus();
        }

        private void ChartForm_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
        {
            (m_chartingControl as UserControl).Focus();
        }

        private void ChartForm_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // The combo's value is read as a user id string and looked up in the users cache; the
            // result becomes the chart provider.
            ChartUseProvider = Rallato.POAssist.RallatoSysCache.Users.FindById((string)((ComboBoxTool)sender).Value);
        }
        #endregion
        #region Chart Form Event Handlers
        /// <summary>
        /// The passed selection is not used; the filter gets SelectedRallatoToothNumbers instead.
        /// </summary>
        private void ChartingControl_SelectionChanged(short[] selection)
        {
            // Runs on every selection change, but only while the teeth-filter menu item is on,
            // because SetChartingEngine attaches it only then.
            m_progressFilter.ViewBySelectedTeeth = SelectedRallatoToothNumbers;
        }

        private void ImageToothSelectionChanged(short[] selection)
        {
            // The image menu state is refreshed whenever the image tooth selection changes.
            this.SetImageRelatedMenuItemState();
        }


        #endregion
        #region Chart Form Auxiliaries

        private void SetSurfacePaintMenuItemEnabledState()
        {
            // Example: a valid patient with two teeth selected gives a Length of 2, so the item is
            // disabled. EDIT3D disables it whatever the selection. SelectedToothPositions must be
            // non-null here.
            if (m_selectedPatient.IsValidPatient &&
                m_chartingControl.SelectedToothPositions.Length == 1 &&
                m_chartingEngineMode != EEngineFlavor.EDIT3D)
            {
                this.ToolbarsManager.Tools["SurfacePaintMenuItem"].SharedProps.Enabled = true;

            }
            else
            {
                this.ToolbarsManager.Tools["SurfacePaintMenuItem"].SharedProps.Enabled = false;
            }
        }

        private void EditSurfacePaintingHandlerForChartingControl_SelectionChanged(short[] selection)
        {
            // SetChartingEngine attaches this to every engine, so the item's enabled state follows
            // each selection change.
            SetSurfacePaintMenuItemEnabledState();
        }

        private void DockManager_PaneDeactivate(object sender, ControlPaneEventArgs e)
        {
            // A closed pane releases its patient data, matching what FinalizeLayout assigns when a
            // pane is closed.
            if (e.Pane.Closed == true)
            {
                if (e.Pane.Control is TxExplorerBar)
                { // Set explorer bar's SelectedPatient to null
                    (e.Pane.Control as TxExplorerBar).SelectedPatient = null;
                }
                else if (e.Pane.Control is ClinicalNotesControl)
                {
                    (e.Pane.Control as ClinicalNotesControl).PatientProgressItems = null;
                    (e.Pane.Control as ClinicalNotesControl).UseProvider = null;
                }
            }

            // The image toggle is unchecked on any deactivation of the image pane, whether closed
            // or not, and checked again on activation.
            if (e.Pane.Control is Img.Control.ImagePane)
            {
                this.CheckMenuItem("ImageToggleImagePaneMenuItem", false);
            }
        }

        private void DockManager_PaneActivate(object sender, ControlPaneEventArgs e)
        {
            if (e.Pane.Control is Img.Control.ImagePane)
            {
                this.CheckMenuItem("ImageToggleImagePaneMenuItem", true);
            }
        }


        protected void ESPmenuItem_Click(object sender, EventArgs e)
        {
            // Uses the tooth stored by the last right-click, so it depends on
            // m_chartingControl_ToothRightClicked having run first.
            ESPProcSelect.EditSurfaceRestoration(m_selectedPatient, m_RightClickedTooth);
        }

        void m_chartingControl_ToothRightClicked(ToothRightClickedEventArg e)
        {
            if (m_selectedPatient.IsValidPatient)
            {
                // The position is mapped to a tooth number using the dentition state at the
                // current time, so the same position can give a different tooth as the dentition
                // changes.
                m_RightClickedTooth = MouthFilter.RallatoToothNumber(e.ToothPosition, m_selectedPatient.Progress.Dentition.GetDentitionState(e.ToothPosition, DateTime.Now));
                // A new context menu is built on each right-click, so the enabled state is checked
                // fresh for that tooth.
                ContextMenu popup = new ContextMenu();
                MenuItem popup_esp = popup.MenuItems.Add("&Edit Surface Painting", new EventHandler(ESPmenuItem_Click));
                if (ESPProcSelect.DoesToothHaveSurfaceRestoration(m_selectedPatient,m_RightClickedTooth) == false)
                {
                    // Nothing to edit, so disable the menu item
                    popup_esp.Enabled = false;
                }
                // Shown at the click point, relative to the chart control.
                popup.Show(m_chartingControl as UserControl, e.Point);
            }
        }

        private void EnableGraphicViewMenuItems(bool Enabled)
        {
            // The chained assignment gives all nine zoom items the same value. The 3D branches
            // pass false and the 2D paths pass true.
            this.ToolbarsManager.Tools["UpperArchZoomMenuItem"].SharedProps.Enabled = 
             this.ToolbarsManager.Tools["LowerArchZoomMenuItem"].SharedProps.Enabled = 
             this.ToolbarsManager.Tools["ULQuadZoomMenuItem"].SharedProps.Enabled = 
             this.ToolbarsManager.Tools["URQuadZoomMenuItem"].SharedProps.Enabled = 
             this.ToolbarsManager.Tools["LLQuadZoomMenuItem"].SharedProps.Enabled = 
             this.ToolbarsManager.Tools["LRQuadZoomMenuItem"].SharedProps.Enabled = 
             this.ToolbarsManager.Tools["ViewGraphicChartLeftZoom"].SharedProps.Enabled =
             this.ToolbarsManager.Tools["ViewGraphicChartRightZoom"].SharedProps.Enabled =
             this.ToolbarsManager.Tools["ZoomAllMenuItem"].SharedProps.Enabled = Enabled;
        }

        private void ClearToothImageIndicators()
        {
            // Holds one default ToothIcons for each of the 32 slots; passing them replaces every
            // indicator the chart shows.
            ToothIcons[] noToothIcons = new ToothIcons[32];
            for (short i = 0; i < 32; ++i)
                noToothIcons[i] = new ToothIcons();

            m_chartingControl.SetToothIcons(noToothIcons);
        }
        #endregion

        #region Procedure List Code Selection / Entry

        private void ChartForm_AfterToolExitEditMode(object sender, Infragistics.Win.UltraWinToolbars.AfterToolExitEditModeEventArgs e)
        {
            // If the user typed text but no codes are cached, the typed text is kept as a single
            // code. The flag is then cleared so the next edit starts by clearing the cache again.
            if (CachedProcCodes.Length == 0 &&
                (((ComboBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"]).Text.Length > 0))
                CachedProcCodes = new string[] { ((ComboBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"]).Text };
            
            m_ProcedureCodeListingBox_FirstKeyPressed = false;
        }

        private void ChartForm_ToolKeyPress(object sender, Infragistics.Win.UltraWinToolbars.ToolKeyPressEventArgs e)
        {
            // The first key press of an edit session empties the cache, so codes picked earlier do
            // not mix with the typed input.
            if (!m_ProcedureCodeListingBox_FirstKeyPressed)
            {
                CachedProcCodes = new string[] { };
                m_ProcedureCodeListingBox_FirstKeyPressed = true;

            }
        }
        #endregion
    }

}
