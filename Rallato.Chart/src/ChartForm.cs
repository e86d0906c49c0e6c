/*
 * Builds and wires the patient chart window. The constructor creates the layout manager, hooks the
 * patient, provider and procedure events, links each toolbar to its View menu toggle, and selects
 * the 2D charting engine. The imaging methods start the image service on first use through
 * OpenImage. They give it the form's patient and charting engine, and show, hide or toggle the
 * docked pane found under IMAGEPANE_KEY. WndProc reacts to the image service's refresh message and
 * to a patient-select message from other windows. OnPatientInfoChanged updates toolbars, the DDE
 * patient, the provider and the tooth selection as a patient is cleared, loaded or updated, and
 * SetTitleBarText rebuilds the caption.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls.Notation;
using Rallato.Controls.ProcButtons;
using Rallato.Controls.ProcCodeList;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.Tx;
using Rallato.Customizer;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.PORep;
using Rallato.Shared;
using Rallato.Shared.Legacy;
using Rallato.Common;
using Rallato.Shared.Nondb;
using static Rallato.Shared.StartupInfo;
using Img.Image;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

namespace Rallato.Chart
{
    public partial class ChartForm : Form, ILayoutMananger, ICustomizable
    {
        // constants
        private const string MainHelp = "Chart.chm";
        private const string DTXTERMShelp = "DTXTERMS.chm";
        private const int MINIMUM_WIDTH = 100;
        private const int MINIMUM_HEIGHT = 100;

        private const string CUST_VIEWBYPNFILTER_KEY = "VBYPF";
        private const string CUST_LASTAUTOSTATE_KEY = "LAutoS";
        private const string CUST_AUTOSTATE_KEY = "AutoS";
        private const string CUST_TOOLBAR_KEY = "TBM1.0";
        private const string CUST_FORMSIZENPOS_KEY = "SPS";
        private const string CUST_FORMSTATE_KEY = "SPS_STATE";
        private const string CUST_DOCKMGR_KEY = "UDM";
        private const string CUST_VIEWINVALIDCON_KEY = "ViewInvCond_1.0";
        private const string CUST_LAYOUT_TAGIDENTIFIER = "CustomizationLayoutTag";
        private const string CUST_ALLWAYS_VIEW_NOTATION = "AVN";
        private const string VIEW_PRESENTERPANE_KEY = "ViewPresenterWindowMenuItem";
        private const string CLINICALRECORD_KEY = "ClinicalRecordKey";

        /// <summary>
        /// Keys passed to DockManager.PaneFromKey. The image pane methods below look up
        /// IMAGEPANE_KEY, and when no pane has that key they do nothing.
        /// </summary>
        private const string PRESENTERPANE_KEY = "PresenterPane";
        private const string CLINICALNOTESPANE_KEY = "ClinicalNotesPane";
        private const string IMAGEPANE_KEY = "ImagePane";
        private const string PROGRESSNOTESPANE_KEY = "ProgressNotesPane";
        private const string CUST_CHARTDISPLAY_KEY = "CDispPref";

        private Notation m_chartNotation;
        private int m_notationState;

        private ProgressNotes ProgressNotes;
        private ProcCodeList ProcCodeList;
        private UltraToolbarsManager ToolbarsManager;
        private UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Bottom;
        private TxExplorerBar ChartTxExplorerBar;
        private Label label1;
        private System.ComponentModel.IContainer components;
        private UltraDockManager DockManager;
        private DockableWindow dockableWindow1;
        private DockableWindow dockableWindow4;
        private DockableWindow dockableWindow3;
        private DockableWindow dockableWindow6;
        private DockableWindow dockableWindow8;
        private WindowDockingArea windowDockingArea2;
        private WindowDockingArea windowDockingArea4;
        private WindowDockingArea windowDockingArea11;
        private WindowDockingArea windowDockingArea12;
        private WindowDockingArea windowDockingArea5;
        private WindowDockingArea windowDockingArea3;
        private UnpinnedTabArea _ChartFormUnpinnedTabAreaLeft;
        private UnpinnedTabArea _ChartFormUnpinnedTabAreaTop;
        private UnpinnedTabArea _ChartFormUnpinnedTabAreaBottom;
        private UnpinnedTabArea _ChartFormUnpinnedTabAreaRight;
        private AutoHideControl _ChartFormAutoHideControl;
        private ClinicalNotesControl clinicalNotesControl1;
        private DockableWindow dockableWindow2;
        private Img.Control.ImagePane ImagePane;
        private WindowDockingArea windowDockingArea6;
        private WindowDockingArea windowDockingArea10;
        private WindowDockingArea windowDockingArea7;
        private WindowDockingArea windowDockingArea14;
        private ProcButtons ProcButtons;
        private WindowDockingArea windowDockingArea8;
        private DockableWindow dockableWindow7;
        private ERallatoToothNumber m_RightClickedTooth;

        /// <summary>
        /// Created in the constructor for this form and the logged-in user under the name "Chart".
        /// It is null until then.
        /// </summary>
        private Rallato.Customizer.LayoutManager m_layoutManager = null;

        #region DDE CONSTANTS -------------------------------------------------------------------------------

        private const int RALLATO_PERIO_OPEN = 1065;
        private const int RALLATO_PERIO_DESTROY = 1067;
        private const int RALLATO_PERIO_PAT = 1069;
        private const int RALLATO_PERIO_CHANGE_DATE = 1070;
        private const int RALLATO_CLREC_DESTROY = 3126;

        #endregion

        #region Private Variables
        /// <summary>
        /// The constructor points HelpNamespace at Chart.hlp in the program folder.
        /// </summary>
        HelpProvider m_helpProvider = new HelpProvider();

        /// <summary>
        /// The one Patient instance the form keeps. ProgressNotes gets this same object, and so
        /// does the image service once imaging connects. They all see whichever patient is loaded
        /// into it, and its InfoChangedEvent drives OnPatientInfoChanged.
        /// </summary>
        private Patient m_selectedPatient = new Patient();
        /// <summary>
        /// Starts at xLTEETHNULL. The constructor then calls SetChartingEngine with xLTEETHMGR.
        /// </summary>
        private EEngineFlavor m_chartingEngineMode = EEngineFlavor.xLTEETHNULL;
        /// <summary>
        /// ConnectImage, OnPatientInfoChanged and SetTitleBarText use this without a null check, so
        /// it must be set before any of them runs.
        /// </summary>
        IChartEngine m_chartingControl = null;

        /// <summary>
        /// Built in the constructor over the patient's progress items and kept apart from
        /// m_progressFilter, so chart painting and the progress-notes list can filter differently.
        /// </summary>
        private ProgressFilter m_chartPaintFilter = null;

        /// <summary>
        /// The filter owned by ProgressNotes. SetTitleBarText reads its mouth and date range.
        /// </summary>
        private ProgressFilter m_progressFilter = null;
        private EAutoStateButtons m_elastState = EAutoStateButtons.TreatementPlan;

        IChartEngine m_teeth3dControl = null;
        IChartEngine m_teeth2dControl = null;

        /// <summary>
        /// Shared with ProgressNotes. Set to the patient's primary provider on load and cleared
        /// when the patient is cleared. Its InfoChangedEvent pushes it through ChartUseProvider.
        /// </summary>
        Provider m_chartUseProvider = new Provider();

        // This is the customization key used by the db to store layouts and settings
        String m_customizationKey = "Startup";

        /// <summary>
        /// Filled in the constructor from the embedded resource sets ToggleImagesSmall,
        /// ToggleImagesLarge and ImgIndicators.
        /// </summary>
        RallatoImageList m_ImagesSmall = new RallatoImageList();
        RallatoImageList m_ImagesLarge = new RallatoImageList();
        RallatoImageList m_ImgIndicators = new RallatoImageList();
        /// <summary>
        /// Backing field for ImageCount. Set it through the property so the menu icons get
        /// refreshed.
        /// </summary>
        int m_ImageCount = 0;
        int m_ImagesSelected = 0;
        /// <summary>
        /// Message id copied from the image service in ConnectImage and set back to 0 in
        /// DisconnectImage. While it is 0, WndProc matches only message 0, and even then it
        /// refreshes images only if the service says it is initialized.
        /// </summary>
        int m_ImgRefreshMsg = 0;

        private bool m_SettingStateButtonProgramatically = false;
        private bool m_ProcedureCodeListingBox_FirstKeyPressed = false;
        #endregion

        #region Import Functions
        /// <summary>
        /// GetActiveWindow and SetForegroundWindow are used by WndProc to give focus back to the
        /// window that was active when a patient-select message arrives.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Called from Dispose, and only while the window handle exists.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool WinHelp(IntPtr hWndMain, string lpszHelp, uint uCommand, uint dwData);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("User32.dll", EntryPoint = "SendMessageW")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wparam, int lparam);

        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        #endregion


        // Construction/Destruction ------------------------------------------------------------------------
        public ChartForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Built after InitializeComponent, so the form it receives already holds its
            // designer-created controls and toolbars.
            m_layoutManager = new Rallato.Customizer.LayoutManager(this, Password.GetLoggedUserId(), "Chart", RESERVED_LAYOUT_NAMES);
            // The file name is appended with no separator added, so the result is only a valid
            // path if the returned folder path already ends in one.
            this.m_helpProvider.HelpNamespace = RegFuncs.GetPelneroExePath() + "Chart.hlp";
            m_selectedPatient.InfoChangedEvent += new InfoChanged(OnPatientInfoChanged);
            m_chartUseProvider.InfoChangedEvent += new InfoChanged(chartUseProvider_InfoChangedEvent);
            // The procedure code list and the procedure buttons both raise their procedures into
            // this same handler.
            ProcCodeList.ProcessProceduresEvent += new ProcessProcedures(ProcessProceduresEvent);
            ProcButtons.ProcessProceduresEvent += new ProcessProcedures(ProcessProceduresEvent);

            // ProgressNotes gets the form's own Patient and Provider objects, not copies, so a
            // patient or provider change made here is the one it sees.
            ProgressNotes.SelectedPatient = m_selectedPatient;
            ProgressNotes.Flavor = ProgressNotes.EProgressFlavor.Chart;
            ProgressNotes.UseProvider = m_chartUseProvider;
            // Keeps a reference to the filter owned by ProgressNotes. FilterModifiedEvent tells
            // the form when that filter changes.
            m_progressFilter = ProgressNotes.Filter;
            m_progressFilter.FilterModifiedEvent += new FilterModified(Filter_FilterModifiedEvent);
            ChartTxExplorerBar.ParentModule = EPelneroModule.ChartModule;

            // initialize the filter to match the patient notation
            m_chartPaintFilter = new ProgressFilter(m_selectedPatient.Progress.Items);
            // Set to the default charting state before any patient is loaded.
            m_chartPaintFilter.SetToDefaultChartingState();

            // Set the default values for the progress notes filter
            SetProgressFilterMenuItems(m_progressFilter);

            //Allows us to change the caption of the ShowReferralMenu
            ProgressNotes.ShowReferralStateChanged += new ProgressNotes.ShowReferralState(ShowReferralStateEvent);
            ProgressNotes.CheckForTPProcedureChanged += new ProgressNotes.CheckForTPProcedure(CheckForTPProcedureEvent);

            // set the flag internally on the tools to see if their
            // corresponding child windows are visible

            string[] toolbarNames = new string[] { 
                "Pelnero Modules", 
                "Chart Module", 
                "Chart Layouts", 
                "Charting",
                "Patient Information",
                "Image"};
            // Matched to toolbarNames by index, so both arrays must keep the same length and
            // order. For example, index 2 links the "Chart Layouts" toolbar to
            // ViewLayoutsToolbarMenuItem.
            string[] menuNames = new string[] { 
                "ViewModulesToolbarMenuItem",
                "ViewChartModuleToolbar",
                "ViewLayoutsToolbarMenuItem",
                "ViewChartingToolbarMenuItem",
                "ViewPatInfoToolbarMenuItem",
                "ViewImageToolbarMenuItem"};
            for (int i = 0; i < toolbarNames.Length; i++)
            {
                UltraToolbar toolbar = ToolbarsManager.Toolbars[toolbarNames[i]];
                // If the named tool is not a StateButtonTool, 'as' gives null and the Tag
                // assignment below throws a NullReferenceException.
                StateButtonTool tool = ToolbarsManager.Tools[menuNames[i]] as StateButtonTool;

                // The toolbar and its menu toggle point at each other through Tag, so code holding
                // either one can reach the other without a lookup by name.
                toolbar.Tag = tool;
                tool.SharedProps.Tag = toolbar;

                // Starts the check mark in step with whether the toolbar is visible as designed.
                tool.Checked = toolbar.Visible;
            }

            // provider combo gets enabled when a patient is loaded
            ToolbarsManager.Tools["ProviderComboToolbarItem"].SharedProps.Enabled = false;
            PopulateChartingProviderCombo();

            // handle the event when someone selects or types a value in the provider combo
            ((ComboBoxTool)ToolbarsManager.Tools["ProviderComboToolbarItem"]).ToolValueChanged += new ToolEventHandler(this.ChartForm_ToolValueChanged);
            ((ComboBoxTool)ToolbarsManager.Tools["ProviderComboToolbarItem"]).AfterToolCloseup += new ToolDropdownEventHandler(ChartForm_AfterToolCloseup);
            ((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).AfterToolCloseup += new ToolDropdownEventHandler(ChartProcs_AfterToolCloseup);
            ((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).ToolKeyPress += new ToolKeyPressEventHandler(ChartForm_ToolKeyPress);
            ((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).AfterToolExitEditMode += new AfterToolExitEditModeEventHandler(ChartForm_AfterToolExitEditMode);
            //force the combobox into uppercase lettering               
            ((TextBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).CharacterCasing = CharacterCasing.Upper;
            ((TextBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).MaxLength = 9;

            // check to see if the clinical record program is installed
            ToolbarsManager.Tools[ChartForm.CLINICALRECORD_KEY].SharedProps.Enabled = false;
            // The names are relative, so both files are looked for in the process's current
            // directory. If either is missing the tool is hidden; if both exist it stays visible
            // but disabled.
            if (!(File.Exists("clstart.exe") && File.Exists("clrecord.dll")))
            {
                ToolbarsManager.Tools[ChartForm.CLINICALRECORD_KEY].SharedProps.Visible = false;
            }

            // instantiate engine and toggle it to the default of 2D
            SetChartingEngine(EEngineFlavor.xLTEETHMGR);
            CheckMenuItem("View2DTeethMenuItem", true);

            SetupPatientEducation();

            ResourceManager r;

            // Each ResourceManager reads an embedded resource set by base name from this assembly.
            // The three image lists are loaded one after another, each with Silver as the color
            // argument.
            r = new ResourceManager("Rallato.Chart.ToggleImagesSmall", Assembly.GetExecutingAssembly());
            m_ImagesSmall.Load(r, System.Drawing.Color.Silver);

            r = new ResourceManager("Rallato.Chart.ToggleImagesLarge", Assembly.GetExecutingAssembly());
            m_ImagesLarge.Load(r, System.Drawing.Color.Silver);

            r = new ResourceManager("Rallato.Chart.ImgIndicators", Assembly.GetExecutingAssembly());
            m_ImgIndicators.Load(r, System.Drawing.Color.Silver);

            // Patient-dependent menu items start disabled. OnPatientInfoChanged enables them when
            // a patient is loaded or updated.
            SetPatientRelatedMenuItemState(false);

            //set autostate button based on setting that came from db
            if (!AutoChartingStateOn)
            {
                ((StateButtonTool)ToolbarsManager.Tools["ToggleStateButton"]).Checked = true;
            }

            //set the pick one curso
            Cursor = new Cursor(GetType(), "Pick1.cur");
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true. After that, the base
        /// Form releases the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // Runs on both the Dispose and the finalizer paths, before the base class disposes the
            // form; a window that is gone (a second Dispose, as Application.Exit gives a closed form
            // under Mono) has no help to close, and asking for its Handle would throw.
            if (IsHandleCreated)
                WinHelp(Handle, "WINHELP.HLP", 2, 0);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region private void SetupPatientEducation()
        /// <summary>
        /// When patient education is installed, the tool is shown in the customizer, made visible
        /// and enabled. Otherwise it is hidden and removed from the customizer, and its Enabled
        /// state keeps whatever the designer gave it.
        /// </summary>
        private void SetupPatientEducation()
        {
            if (RallatoLauncherFuncs.IsPatientEducationInstalled())
            {
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.ShowInCustomizer = true;
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Visible = true;
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Enabled = true;
            }
            else
            {
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.ShowInCustomizer = false;
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Visible = false;
            }
        }
        #endregion

        #region +  Images -------------------------------------------------------------------------------

        bool ImageIsInstalled { get { return RallatoImage.Service.ImageIsInstalled; } }
        bool ImageIsInitialized { get { return RallatoImage.Service.ImageIsInitialized; } }
        /// <summary>
        /// Not a plain read: each access calls OpenImage, which may start the image pane and
        /// service the first time.
        /// </summary>
        bool CanDoImaging { get { return OpenImage(); } }

        /// <summary>
        /// Handler that ConnectImage registers with the image service. It stores the count first,
        /// so SetImageRelatedMenuItemState sees the new value.
        /// </summary>
        public void ImagesSelectedChanged(object o, int imagesSelected)
        {
            m_ImagesSelected = imagesSelected;
            SetImageRelatedMenuItemState();
        }

        public void ViewBySelectedTeethChanged(object o, bool viewBySelectedTeeth)
        {
            CheckMenuItem("ImageViewBySelectTeethMenuItem", viewBySelectedTeeth);
        }

        /// <summary>
        /// The setter refreshes the menu icons on every assignment, even when the value does not
        /// change.
        /// </summary>
        int ImageCount { get { return m_ImageCount; } set { m_ImageCount = value; SetImageRelatedMenuIcons(); } }

        public void ImageCountChanged(object o, int imageCount)
        {
            ImageCount = imageCount;
        }

        /// <summary>
        /// True when no pane is registered under IMAGEPANE_KEY, or when that pane is closed.
        /// </summary>
        public bool ImagePaneHidden
        {
            get
            {
                DockablePaneBase pane = DockManager.PaneFromKey(IMAGEPANE_KEY);
                return (pane == null) || pane.Closed;
            }
        }

        /// <summary>
        /// Returns false at once if imaging is not installed. Only while the service reports itself
        /// uninitialized does it run ImagePane.Init and ConnectImage. Later calls just return
        /// whether the service is initialized. The result is read after the attempt, so a first
        /// call returns true only if Init left the service initialized.
        /// </summary>
        private bool OpenImage()
        {
            if (!ImageIsInstalled)
                return false;

            if (RallatoImage.Service.ImageIsUninitialized)
            {
                // Init has to come before ConnectImage, because ConnectImage wires nothing unless
                // the service is already initialized.
                ImagePane.Init();
                ConnectImage();
                // set image menu/tool states

                if (ImageIsInitialized)
                    SetImageRelatedMenuItemState();
            }

            return ImageIsInitialized;
        }

        /// <summary>
        /// Gives the service the form's shared patient and charting engine, copies its refresh
        /// message id for WndProc, and subscribes three handlers. DisconnectImage removes the same
        /// three, so both lists have to stay in step.
        /// </summary>
        private void ConnectImage()
        {
            if (ImageIsInitialized)
            {
                m_ImgRefreshMsg = RallatoImage.Service.ImgRefreshMsg;
                RallatoImage.Service.Patient = m_selectedPatient;
                RallatoImage.Service.Chart = m_chartingControl;
                m_chartingControl.SelectionChanged += new SelectionChangedHandler(ImageToothSelectionChanged);
                RallatoImage.Service.ImagesSelectedChanged += new RallatoImage.ImagesSelectedChangedHandler(ImagesSelectedChanged);
                RallatoImage.Service.ViewBySelectedTeethChanged += new RallatoImage.ViewBySelectedTeethChangedHandler(ViewBySelectedTeethChanged);
                // set view by selected teeth default state
                CheckMenuItem("ImageViewBySelectTeethMenuItem", RallatoImage.Service.ViewBySelectedTeeth);
            }
        }

        /// <summary>
        /// Can start imaging through CanDoImaging. The hide, unhide and activate wrappers below act
        /// only when imaging is already initialized.
        /// </summary>
        private void DoShowImagePane()
        {
            if (CanDoImaging)
                ShowImagePane();
        }

        /// <summary>
        /// Unhides before activating, so Activate targets an open pane. The check mark is set here
        /// even if no pane exists under the key.
        /// </summary>
        private void ShowImagePane()
        {
            UnhideImagePane();
            ActivateImagePane();
            CheckMenuItem("ImageToggleImagePaneMenuItem", true);
        }

        private void DoHideImagePane()
        {
            if (ImageIsInitialized)
                HideImagePane();
        }

        /// <summary>
        /// The check mark is cleared only when the pane exists. With no pane, the tool keeps its
        /// state.
        /// </summary>
        private void HideImagePane()
        {
            DockablePaneBase pane = DockManager.PaneFromKey(IMAGEPANE_KEY);
            if (pane != null)
            {
                pane.Close();
                CheckMenuItem("ImageToggleImagePaneMenuItem", false);
            }
        }

        private void DoUnhideImagePane()
        {
            if (ImageIsInitialized)
                UnhideImagePane();
        }

        /// <summary>
        /// Reopens the pane by setting Closed to false, and sets the check mark only if the pane
        /// was found.
        /// </summary>
        private void UnhideImagePane()
        {
            DockablePaneBase pane = DockManager.PaneFromKey(IMAGEPANE_KEY);
            if (pane != null)
            {
                pane.Closed = false;
                CheckMenuItem("ImageToggleImagePaneMenuItem", true);
            }
        }

        private void DoActivateImagePane()
        {
            if (ImageIsInitialized)
                ActivateImagePane();
        }

        private void ActivateImagePane()
        {
            DockablePaneBase pane = DockManager.PaneFromKey(IMAGEPANE_KEY);
            if (pane != null)
                pane.Activate();
        }

        private void DoToggleImagePane()
        {
            if (ImageIsInstalled)
                ToggleImagePane();
        }

        /// <summary>
        /// Acts on the tool's current check state: checked shows the pane, unchecked hides it. This
        /// only works when the check state already shows the result the user wants.
        /// </summary>
        private void ToggleImagePane()
        {
            StateButtonTool pTool = ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"] as StateButtonTool;
            if (pTool.Checked)
                ShowImagePane();
            else
                HideImagePane();
        }

        /// <summary>
        /// Undoes ConnectImage. Removing a handler through a new delegate still works, because C#
        /// delegate removal matches on target and method. The refresh id and selected-image count
        /// go back to 0.
        /// </summary>
        private void DisconnectImage()
        {
            if (ImageIsInitialized)
            {
                RallatoImage.Service.ImagesSelectedChanged -= new RallatoImage.ImagesSelectedChangedHandler(ImagesSelectedChanged);
                RallatoImage.Service.ViewBySelectedTeethChanged -= new RallatoImage.ViewBySelectedTeethChangedHandler(ViewBySelectedTeethChanged);
                m_chartingControl.SelectionChanged -= new SelectionChangedHandler(ImageToothSelectionChanged);
                m_ImgRefreshMsg = 0;
                m_ImagesSelected = 0;
                RallatoImage.Service.Patient = null;
                RallatoImage.Service.Chart = null;
            }
        }

        /// <summary>
        /// Checks only that imaging is installed. DisconnectImage then checks that it is
        /// initialized.
        /// </summary>
        private void CloseImage()
        {
            if (ImageIsInstalled)
                DisconnectImage();
        }
        #endregion ---------------------------------------------------------------------------------------

        #region Windows Procedure -----------------------------------------------------------------------

        /// <summary>
        /// Compares every message against both registered ids. Neither branch swallows the message,
        /// so base.WndProc still runs for all of them.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == m_ImgRefreshMsg)
            {
                if (ImageIsInitialized)
                    RallatoImage.Service.RefreshImages(msg.WParam, msg.LParam);
            }
            else if (msg.Msg == StartupInfo.SelectPatRegisteredMsgId)
            {
                // Saves the active window, activates this form, then puts the saved window back in
                // front.
                IntPtr hwnd = GetActiveWindow();
                Activate();
                if (hwnd != IntPtr.Zero)
                {
                    SetForegroundWindow(hwnd);

                    // Walks up the Parent chain from that window's control. If any ancestor is a
                    // modal Form, no patient switch happens. If the handle is not a control in
                    // this process, FromHandle returns null and no patient is loaded either.
                    Control control = Control.FromHandle(hwnd);
                    if (control != null)
                    {
                        bool bLegitForm = false;
                        while (control != null)
                        {
                            if (control is System.Windows.Forms.Form
                                && (control as System.Windows.Forms.Form).Modal)
                            {
                                bLegitForm = true;
                                break;
                            }
                            control = control.Parent;
                        }
                        if (!bLegitForm)
                        {
                            // LParam is passed through as the value: an LParam of 42 calls
                            // SetStartupPatient(42). In a 64-bit process, a value outside the int
                            // range makes ToInt32 throw an OverflowException.
                            SetStartupPatient(msg.LParam.ToInt32());
                        }
                    }
                }
            }

            base.WndProc(ref msg);
        }

        /// <summary>
        /// The Cleared and Loaded branches both detach ChartingControl_SelectionChanged and clear
        /// the tooth and procedure selection. Updated does nothing inside the switch. The block
        /// after the switch runs for every reason except Cleared, and the last calls run for all
        /// reasons.
        /// </summary>
        private void OnPatientInfoChanged(object sender, POAEventArgs e)
        {
            switch (e.Reason)
            {

                case EInfoChangedReason.Cleared:
                    SetPatientRelatedMenuItemState(false);
                    ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = "";
                    ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText = "Patient Name";

                    ((TextBoxTool)(ToolbarsManager.Tools["ProviderComboToolbarItem"]) as ComboBoxTool).Text = "";

                    // When cleared, the DDE patient is reported as id 0 with an empty name. Other
                    // reasons report the real id and Name_LFM below.
                    Rallato.Shared.Legacy.LegacyFuncs.UpdateDdePatient(this, 0, "");
                    ToolbarsManager.Tools["ProviderComboToolbarItem"].SharedProps.Enabled = false;
                    PopulateChartingProviderCombo();
                    m_chartUseProvider.Clear(true);

                    // since there is no patient remove the selection changed event handler
                    m_chartingControl.SelectionChanged -= new SelectionChangedHandler(ChartingControl_SelectionChanged);
                    m_chartingControl.SelectedToothPositions = null;
                    ProcCodeList.DeselectAll();

                    ClearToothImageIndicators();

                    ImageCount = 0;
                    if (ImageIsInitialized)
                        RallatoImage.Service.ImageCountChanged -= new RallatoImage.ImageCountChangedHandler(ImageCountChanged);
                    break;

                case Rallato.POAssist.EInfoChangedReason.Loaded:
                    Rallato.Shared.Legacy.LegacyFuncs.PopupPatientAlert(this.Handle, m_selectedPatient.PatientId, EPatientAlertDisplayAreas.Chart);
                    // Selects the user whose id matches the patient's primary provider id. The
                    // provider combo is then enabled for changes.
                    m_chartUseProvider.Select(RallatoSysCache.Users.FindById(m_selectedPatient.PrimaryProviderId));
                    ToolbarsManager.Tools["ProviderComboToolbarItem"].SharedProps.Enabled = true;

                    // detach the selection changed event handler and clear the selected teeth
                    m_chartingControl.SelectionChanged -= new SelectionChangedHandler(ChartingControl_SelectionChanged);
                    m_chartingControl.SelectedToothPositions = null;
                    ProcCodeList.DeselectAll();

                    if (ImageIsInitialized)
                        RallatoImage.Service.ImageCountChanged += new RallatoImage.ImageCountChangedHandler(ImageCountChanged);
                    break;

                case EInfoChangedReason.Updated:
                    break;
            }

            // Runs for both Loaded and Updated, and fills in the patient's name for the toolbar
            // caption and tooltip.
            if (e.Reason != EInfoChangedReason.Cleared)
            {
                SetPatientRelatedMenuItemState(true);
                ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = m_selectedPatient.Name_LFMP;
                ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText = m_selectedPatient.Name_LFMP;

                Rallato.Shared.Legacy.LegacyFuncs.UpdateDdePatient(this, m_selectedPatient.PatientId, m_selectedPatient.Name_LFM);

                // clear the selected tooth
                m_chartingControl.SelectedToothPositions = null;
            }

            SetTitleBarText();

            SetPatientRelatedMenuIcons(m_selectedPatient);

            UpdatePerioPatient();

            // clear the CachedProcCodes if client chooses another patient
            string[] codes = new string[0];
            // An empty array replaces the cached codes for every reason, Updated included, not
            // only when a different patient is chosen.
            CachedProcCodes = codes;
        }

        /// <summary>
        /// Adds the date range only for a valid patient, and only when the chart's mouth equals the
        /// filter's mouth. MinValue and MaxValue mean no limit. If both are unset, nothing is
        /// added. If only ToDate is set, the text is " - for the date range ALL to " followed by
        /// that short date.
        /// </summary>
        private void SetTitleBarText()
        {
            string title = "Pelnero Patient Chart";
            if (m_selectedPatient.IsValidPatient)
            {
                title = title + " - " + m_selectedPatient.Name_LFMP_Chart_PRIVACY;
                if (m_chartingControl.Mouth == m_progressFilter.MouthFilter)
                {
                    if (m_progressFilter.FromDate != DateTime.MinValue ||
                        m_progressFilter.ToDate != DateTime.MaxValue)
                    {
                        title += " - for the date range ";
                        if (m_progressFilter.FromDate == DateTime.MinValue)
                        {
                            title += "ALL";
                        }
                        else
                        {
                            title += m_progressFilter.FromDate.ToShortDateString();
                        }
                        title += " to ";
                        if (m_progressFilter.ToDate == DateTime.MaxValue)
                        {
                            title += "ALL";
                        }
                        else
                        {
                            title += m_progressFilter.ToDate.ToShortDateString();
                        }
                    }
                }
            }
            this.Text = title;
        }

        /// <summary>
        /// Assigns the same provider object through ChartUseProvider, so that property's setter
        /// runs each time the provider's info changes.
        /// </summary>
        private void chartUseProvider_InfoChangedEvent(Object changedObject, POAEventArgs e)
        {
            ChartUseProvider = m_chartUseProvider;
        }
        #endregion

    }

}
