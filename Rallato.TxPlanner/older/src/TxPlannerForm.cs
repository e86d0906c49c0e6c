/*
 * Builds the treatment planner window: an explorer bar, a progress notes control, a pane B control
 * and an Infragistics toolbar manager, all laid out by designer code. The constructor creates the
 * designer controls and binds the pane B view settings to toolbar check states. It then gives the
 * explorer bar and the progress notes the same Patient object and subscribes to that patient's
 * change event. It loads the small and large toggle image lists, enables or disables patient menu
 * items, and makes the layout drop-down button show the image of whichever layout option is
 * checked. The patient and selection events are handled by OnPatientInfoChanged,
 * CheckForTPProcedureChangeEvent and ExplorerBar1_AfterSelection_ChangedHandler.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Shared.Forms;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.Shared;
using Rallato.Controls;
using Rallato.Controls.Tx;
using Rallato.Controls.ProgressNotes;
using Rallato.Shared.Legacy;
using System.Resources;
using Rallato.Shared.Nondb;

namespace Rallato.TxPlanner
{
	public partial class TxPlannerForm : System.Windows.Forms.Form, Rallato.Customizer.ICustomizable
	{
		#region Constants
		private const string FORM_DISPLAY_TEXT = "Pelnero Treatment Planner";
		private const string helpfile			="Treatment-Planner.chm";
		#endregion

		#region TreatmentPlanner Toolbar
		private UltraToolbarsManager ultraToolbarsManager1;
		private System.Windows.Forms.Panel TxPlannerForm_Fill_Panel;
		private UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Bottom;
		private const string m_ToolbarMgrKey = "TPTBMAN1.0";
		#endregion
		
		#region Custom Constants
		private const string m_FormPosAndSizeKey = "SPS";
		private const string m_FormStateKey = "SPS_STATE";
		#endregion

		#region Pelnero Design Windows Generated Code
		private Rallato.Controls.Tx.TxExplorerBar txExplorerBar1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelBC;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panelC;
		private System.Windows.Forms.Panel panelB;
		private System.ComponentModel.IContainer components;
		#endregion
		
		#region Custom

		/// <summary>
		/// One Patient instance is created when the field is initialised, before the constructor
		/// body runs, and the constructor hands that same reference to both the progress notes and
		/// the explorer bar.
		/// </summary>
		Patient m_selectedPatient = new Patient();
		bool m_selectAllColumnsPressed = false;
		private Rallato.Controls.Tx.PanelBControl axWebBrowser1;
	
		#endregion	

		#region Controls
		private Rallato.Controls.ProgressNotes.ProgressNotes progressNotes1;
		/// <summary>
		/// Both image lists start empty and are filled in the constructor from the
		/// ToggleImagesSmall and ToggleImagesLarge resources, with Color.Silver passed to Load.
		/// </summary>
		RallatoImageList	m_ImagesSmall = new RallatoImageList();
		RallatoImageList	m_ImagesLarge = new RallatoImageList();
		#endregion 

		#region Constructors
		public TxPlannerForm()
		{
			// InitializeComponent must run first: every later line reads designer-created fields
			// such as ultraToolbarsManager1, progressNotes1 and txExplorerBar1, which are null
			// until it runs.
			InitializeComponent();

			// Runs after InitializeComponent because it looks up toolbar tools by key, and those
			// tools exist only once the toolbar manager has been populated.
			HookupPaneBSettings();

			// The form subscribes to the patient before passing it to the child controls, so
			// OnPatientInfoChanged is attached to the same object the controls hold.
			m_selectedPatient.InfoChangedEvent += new InfoChanged(OnPatientInfoChanged);

			progressNotes1.SelectedPatient = m_selectedPatient;
			progressNotes1.Flavor = Rallato.Controls.ProgressNotes.ProgressNotes.EProgressFlavor.TreatmentPlanner;
			// The progress notes raise this event so the form can run
			// CheckForTPProcedureChangeEvent when a treatment plan procedure may have changed.
			progressNotes1.CheckForTPProcedureChanged += new Rallato.Controls.ProgressNotes.ProgressNotes.CheckForTPProcedure( CheckForTPProcedureChangeEvent );

			txExplorerBar1.SelectedPatient = m_selectedPatient;
			txExplorerBar1.AfterSelection_ChangedHandler += new Rallato.Controls.Tx.AfterSelection_Changed(ExplorerBar1_AfterSelection_ChangedHandler);
			// Sets the explorer bar's ParentModule to EPelneroModule.TxExplorerBar, after it has
			// been given the shared patient.
			txExplorerBar1.ParentModule = EPelneroModule.TxExplorerBar;

			// The base name points at the Rallato.TPPresenter.ToggleImagesSmall resources inside
			// the executing assembly, so the lookup is tied to this assembly's embedded resources.
			ResourceManager resources = new ResourceManager("Rallato.TPPresenter.ToggleImagesSmall", Assembly.GetExecutingAssembly());
			m_ImagesSmall.Load(resources, Color.Silver);
			resources = new ResourceManager("Rallato.TPPresenter.ToggleImagesLarge", Assembly.GetExecutingAssembly());
			m_ImagesLarge.Load(resources, Color.Silver);

			// Patient menu items start enabled only if the newly created Patient already reports
			// IsValidPatient; otherwise they start disabled.
			if(this.m_selectedPatient.IsValidPatient)			
				SetPatientRelatedMenuItemState(true);			
			else
				SetPatientRelatedMenuItemState(false);

			// The three layout options are checked in order: progress notes only, then case detail
			// only, then case detail with progress notes. The first one that is checked gives its
			// small and large images to the View_Layout button. If none is checked, the button
			// keeps its designer image. The cast throws InvalidCastException if a tool under one
			// of these keys is not a StateButtonTool.
			StateButtonTool stateTool = (StateButtonTool)this.ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"];
			if(stateTool.Checked == true)
			{	
				// set the layout button image to the button pressed down
				this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesSmall.Appearance.Image;
				this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesLarge.Appearance.Image;
			}
			else
			{	stateTool = (StateButtonTool)this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"];
				if(stateTool.Checked == true)
				{	
					// set the layout button image to the button pressed down
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesSmall.Appearance.Image;
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesLarge.Appearance.Image;
				}
				else
				{	stateTool = (StateButtonTool)this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"];
					if(stateTool.Checked == true)
					{	
						// set the layout button image to the button pressed down
						this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesSmall.Appearance.Image;
						this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesLarge.Appearance.Image;
					}
				}
			}
			// The patient name tool starts with the fixed caption "Patient Name" rather than an
			// actual name.
			this.ultraToolbarsManager1.Tools["PatientNameToolbarItem"].SharedProps.Caption = "Patient Name";
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Binds each PaneBSettingOptions element to the "Checked" property of the toolbar tool
		/// whose key names the same option, so each pane B view setting is tied to one checkable
		/// menu item. The list covers the dental plan maximum and case totals toggles plus one
		/// entry per procedure column. A new column setting needs its own BindMe line and a
		/// matching tool key.
		/// </summary>
		private void HookupPaneBSettings()
		{
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.BindMe(ultraToolbarsManager1.Tools["View_Use Dental Plan Maximums"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.BindMe(ultraToolbarsManager1.Tools["View_View Treatment Plan Case Totals"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.BindMe(ultraToolbarsManager1.Tools["View_View Treatment Plan Case Estimated Totals"], "Checked");
			
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_DateEntered_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Date Entered"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureDate_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Procedure Date"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureCode_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Procedure Code"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Tooth_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Tooth"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Surface_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Surface"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Description_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Description"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureNotes_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Procedure Notes"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Show Appointment Info"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Fee_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Fee"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_OtherFee_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Other Fee"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PatientPortion_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Patient Portion"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PrimaryDentalInsuranceEstimate_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Primary Dental Insurance Estimate"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_SecondaryDentalInsuranceEstimate_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Secondary Dental Insurance Estimate"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PreEst_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Pre-Est"], "Checked");
			Rallato.Controls.Tx.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.BindMe(ultraToolbarsManager1.Tools["View_Procedure Information_Use Patient-Friendly Descriptions"], "Checked");
		}
		#endregion

		#region Disposal
		/// <summary>
		/// Disposes the designer's component container only on an explicit dispose, not during
		/// finalization, and always passes the call on to Form.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region GetActiveWindow API
		/// <summary>
		/// Win32 GetActiveWindow from user32 returns the handle of the active window attached to
		/// the calling thread's message queue, or IntPtr.Zero if there is none.
		/// </summary>
		[DllImport("user32.dll")]
		static extern IntPtr GetActiveWindow();
		#endregion

	}
}
