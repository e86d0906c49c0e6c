/*
 * Sets up the treatment planner window and releases its designer-created components on dispose.
 * The constructor first switches non-US practices to Universal tooth numbering, then builds the
 * designer controls and binds the pane B view options to toolbar check states. It then applies the
 * logged-in user's customization and loads the pane B options. One patient object is shared with
 * the progress notes, the explorer bar and a case filter whose mouth the 2D teeth control draws.
 * Finally it loads toggle images, sets the patient menu items and the layout icon, and may hide
 * one toolbar item outside the US.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using Rallato.Shared.Nondb;
using Rallato.Controls.ProgressNotes;
using Rallato.POAssist.Progress;
// using DSI=Rallato.Strings.Init; (unused alias of a namespace no part declares)
// using RATemplate = Rallato.RptArchitect.Template; (unused, as the two below)
// using RASupport = Rallato.RptArchitect.Support;
// using RACallbacks = Rallato.RptArchitect.Callbacks;
namespace Rallato.TxPlanner {
    /// <summary>
    /// Treatment-Planner-2
    /// </summary>
    public partial class TxPlannerForm : System.Windows.Forms.Form, Rallato.Customizer.ICustomizable {

        /// <summary>
        /// Created at field initialization, so it exists before the constructor body runs. The same
        /// reference is handed to progressNotes1, txExplorerBar1 and the case filter, so all three
        /// read one patient.
        /// </summary>
        private Rallato.POAssist.Patient m_selectedPatient = new Rallato.POAssist.Patient();
        private bool m_selectAllColumnsPressed = false;
        /// <summary>
        /// Built in the constructor over m_selectedPatient.Progress.Items, and its MouthFilter
        /// becomes the Mouth that rallato2DTeethControl1 displays.
        /// </summary>
        private Rallato.POAssist.Progress.PresenterProgressFilter m_txCaseFilter;
        private int m_DefaultCaseNoteRecordID;

        private int m_DefaultCaseExpDateIndex;

        private const string FORM_DISPLAY_TEXT = "Pelnero Treatment Planner";
        private const string helpfile = "Treatment-Planner.chm";
        private bool m_SkipCloseVerify = false;
        private System.ComponentModel.IContainer components;
        private Rallato.Chart.Engine2D.Rallato2DTeethControl rallato2DTeethControl1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel TxPlannerForm_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Bottom;
        private const string m_ToolbarMgrKey = "TPTBMAN1.0";
        private const string m_FormPosAndSizeKey = "SPS";
        private const string m_FormStateKey = "SPS_STATE";
        private Rallato.Controls.Tx.TxExplorerBar txExplorerBar1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelBC;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelC;
        private System.Windows.Forms.Panel panelB;
        private Rallato.Controls.TxPresenter.PanelBControl webBrowser1;
        private Rallato.Controls.ProgressNotes.ProgressNotes progressNotes1;
        /// <summary>
        /// Win32 call that returns the handle of the active window attached to the calling thread's
        /// message queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetActiveWindow();
        /// <summary>
        /// Small and large toggle image lists, each filled in the constructor from its own resource
        /// set with Silver passed to Load.
        /// </summary>
        private Rallato.Controls.RallatoImageList m_ImagesSmall = new Rallato.Controls.RallatoImageList();
        private Rallato.Controls.RallatoImageList m_ImagesLarge = new Rallato.Controls.RallatoImageList();
        public TxPlannerForm() {
            // This writes to the shared practice cache, so the Universal numbering applies to
            // everything that reads ToothNumberingSystem afterwards, not only this form.
            if (POAssist.RallatoSysCache.Practice.BusinessRegion != Rallato.Common.EBusinessRuleRegion.US) {
                // this must be set before any controls like the RALLATO2DTeethControl are created
                POAssist.RallatoSysCache.Practice.ToothNumberingSystem = Rallato.Common.Mouth.EToothNumberingSystem.Universal;
            }

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Must follow InitializeComponent because it looks tools up in
            // ultraToolbarsManager1.Tools. It also runs before the pane B options are loaded from
            // the customization file below.
            HookupPaneBSettings();
            // This will cause the form, menus and toolbars to customize per the user's setting
            Rallato.Customizer.Customization.Apply(Rallato.Shared.Legacy.Password.GetLoggedUserId(), this);

            Rallato.Controls.TxPresenter.TxCaseHelper.PaneBSettingOptions.LoadFromCustFile();

            // Subscribed before the patient is handed to the child controls, so
            // OnPatientInfoChanged hears every change to this shared patient.
            m_selectedPatient.InfoChangedEvent += new Rallato.POAssist.InfoChanged(this.OnPatientInfoChanged);
            this.progressNotes1.SelectedPatient = this.m_selectedPatient;
            this.progressNotes1.Flavor = Rallato.Controls.ProgressNotes.ProgressNotes.EProgressFlavor.txPlanner;
            // Progress notes raise this event to ask the form, through
            // CheckForTPProcedureChangeEvent, whether a treatment plan procedure changed.
            this.progressNotes1.CheckForTPProcedureChanged += new Rallato.Controls.ProgressNotes.ProgressNotes.CheckForTPProcedure(this.CheckForTPProcedureChangeEvent);
            this.txExplorerBar1.SelectedPatient = this.m_selectedPatient;

            // create a filter for the RALLATO2DTeethControl used to
            // display and highlight the case being explored
            this.m_txCaseFilter = new PresenterProgressFilter( this.m_selectedPatient.Progress.Items );
            // The teeth control draws the filter's mouth rather than the patient's full chart, so
            // it shows only what the filter lets through.
            this.rallato2DTeethControl1.Mouth = this.m_txCaseFilter.MouthFilter;

            // Selection changes in the explorer bar are routed to
            // ExplorerBar1_AfterSelection_ChangedHandler.
            this.txExplorerBar1.AfterSelection_ChangedHandler += new Rallato.Controls.Tx.AfterSelection_Changed(this.ExplorerBar1_AfterSelection_ChangedHandler);
            this.txExplorerBar1.ParentModule = Rallato.Common.EPelneroModule.TreatmentPlanning;

            // The resource base name is resolved in the assembly that contains this form, since
            // GetExecutingAssembly returns the assembly of the running code.
            System.Resources.ResourceManager imageManager = new System.Resources.ResourceManager("Rallato.TPPresenter.ToggleImagesSmall", System.Reflection.Assembly.GetExecutingAssembly());
            m_ImagesSmall.Load(imageManager, System.Drawing.Color.Silver);

            imageManager = new System.Resources.ResourceManager("Rallato.TPPresenter.ToggleImagesLarge", System.Reflection.Assembly.GetExecutingAssembly());
            m_ImagesLarge.Load(imageManager, System.Drawing.Color.Silver);

            // The patient here is the freshly constructed field, so IsValid decides whether
            // patient-related menu items start enabled or disabled.
            if (m_selectedPatient.IsValid) {
                SetPatientRelatedMenuItemState(true);
            }
            else {
                SetPatientRelatedMenuItemState(false);
            }


            // The View_Layout drop-down copies the small and large icons of the first checked
            // layout button, tested in this order. For example, if only "Case Detail Only" is
            // checked, it takes that icon. If none is checked, View_Layout keeps its designer
            // image.
            if (((Infragistics.Win.UltraWinToolbars.StateButtonTool)ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"]).Checked) {
                ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesSmall.Appearance.Image;
                ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesLarge.Appearance.Image;
            }
            else if (((Infragistics.Win.UltraWinToolbars.StateButtonTool)ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"]).Checked) {
                ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesSmall.Appearance.Image;
                ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesLarge.Appearance.Image;
            }
            else if (((Infragistics.Win.UltraWinToolbars.StateButtonTool)ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"]).Checked) {
                ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesSmall.Appearance.Image;
                ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesLarge.Appearance.Image;
            }

            // Sets the toolbar's patient name item to this caption during construction.
            ultraToolbarsManager1.Tools["PatientNameToolbarItem"].SharedProps.Caption =  "Patient Name";
            if (POAssist.RallatoSysCache.Practice.BusinessRegion != Rallato.Common.EBusinessRuleRegion.US) {
                // Outside the US, SwitchToDxWebMenuItem is hidden from both the toolbar and the
                // customizer when the General/CANWebToolbar setting reads 0. The same value, 0, is
                // passed as the call's last argument.
                if (RegFuncs.GetAppSettingsInt("General", "CANWebToolbar", 0) == 0) {
                    ultraToolbarsManager1.Tools["SwitchToDxWebMenuItem"].SharedProps.ShowInCustomizer = false;
                    ultraToolbarsManager1.Tools["SwitchToDxWebMenuItem"].SharedProps.Visible = false;
                }
            }
        }
        /// <summary>
        /// Binds five pane B option elements to the "Checked" property of the matching View menu
        /// tools. The string keys must match tools that InitializeComponent created.
        /// </summary>
        private void HookupPaneBSettings() {
            // view menu
            Rallato.Controls.TxPresenter.TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.BindMe(ultraToolbarsManager1.Tools["View_Use Dental Plan Maximums"], "Checked");
            Rallato.Controls.TxPresenter.TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.BindMe(ultraToolbarsManager1.Tools["View_View Treatment Plan Case Totals"], "Checked");
            Rallato.Controls.TxPresenter.TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.BindMe(ultraToolbarsManager1.Tools["View_View Treatment Plan Case Estimated Totals"], "Checked");
            Rallato.Controls.TxPresenter.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Show Appointment Info"], "Checked");
            Rallato.Controls.TxPresenter.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Use Patient-Friendly Descriptions"], "Checked");
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // When disposing is true, the call comes from Dispose(), so managed components are
            // released. components stays null if the designer added none.
            if (disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            // Base disposal runs last, after the form's own components are released, whether or
            // not disposing is true.
            base.Dispose(disposing);
        }
    }
}
