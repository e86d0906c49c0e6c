/*
 * A user control that puts a toolbar with a patient-select button and a case combo above a case
 * outline control, and keeps the selected patient, the current case and the combo in step.
 * Clicking SelectPatient raises SelectPatientClickedEvent, and AddItemsToCaseDetailSelectionBox
 * then refills the combo from the patient's treatment cases. Choosing a combo entry runs
 * CaseDetails_ToolValueChanged, which passes the case to the outline control and to the parent
 * PresenterMainForm. The Patient setter moves the InfoChangedEvent subscription from one patient
 * to the next, and OnPatientInfoChanged reacts to load, refresh and delete. Other public methods
 * build presentation data: topic entries for the player list, a chart JPEG in the data folder, and
 * insurance benefit elements added to a caller's XmlDocument.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinEditors;


using Rallato.POAssist;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress.TxCases;
using Rallato.POAssist.Progress.Items;
using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;

using Rallato.Controls;
using Rallato.Customizer;
using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine3D;
using Rallato.Controls.Tx;
using Rallato.POAssist.Progress;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Guestimate = Rallato.Guestimate;
using PORep = Rallato.PORep;

namespace Rallato.Presenter
{
	/// <summary>
	/// Depends on its parent form being a PresenterMainForm, because case changes are cast to that
	/// type and pushed into it.
	/// </summary>
	public class CasePresentationControl : System.Windows.Forms.UserControl
	{
		#region Designer Members

		/// <summary>
		/// Owns the toolbar tools, and the rest of the class looks them up by key, chiefly
		/// "CaseDetailsCombo"; the keys must match the ones InitializeComponent adds.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CasePresentationControl_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CasePresentationControl_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CasePresentationControl_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CasePresentationControl_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Container that the toolbars manager is registered with; Dispose releases it and so the
		/// manager with it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Docked to fill the space left by the four toolbar dock areas and hosts the case outline
		/// control.
		/// </summary>
		private System.Windows.Forms.Panel CasePresentationControl_Fill_Panel;

		#endregion

		/// <summary>
		/// Backing field of CurrentCase. CaseDetails_ToolValueChanged writes it directly, so it
		/// skips the setter's call to SetDefaultCase, which would otherwise write the combo
		/// selection back.
		/// </summary>
		TxCase m_case;

		/// <summary>
		/// the user clicked on a new patient
		/// </summary>
		public event SelectPatientClicked SelectPatientClickedEvent;

		/// <summary>
		/// The field starts with an empty Patient rather than null, so the first non-null
		/// assignment to Patient takes the last branch of the setter.
		/// </summary>
		Patient m_selectedPatient = new Patient();

		RallatoImageList m_Images = new RallatoImageList();
		/// <summary>
		/// Exposed through the CaseOutlineControl property, which most methods use instead of this
		/// field.
		/// </summary>
		private CaseOutlineControl caseOutlineControl2;

		/// <summary>
		/// The combo's ToolValueChanged handler is attached after InitializeComponent because the
		/// tool exists in the manager's Tools collection only once the designer code has added it.
		/// AddItemsToCaseDetailSelectionBox later detaches and reattaches this same handler.
		/// </summary>
		public CasePresentationControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			((ComboBoxTool)ultraToolbarsManager1.Tools["CaseDetailsCombo"]).ToolValueChanged += new ToolEventHandler(CaseDetails_ToolValueChanged);
		}

		/// <summary>
		/// Disposes the designer components only when called with disposing true, then hands off to
		/// the base UserControl.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar toolbarManagerToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("toolbarManager");
			Infragistics.Win.UltraWinToolbars.ButtonTool tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Case:");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("CaseDetailsCombo");
			Infragistics.Win.UltraWinToolbars.ButtonTool tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CasePresentationControl));
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Case:");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("CaseDetailsCombo");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._CasePresentationControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CasePresentationControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CasePresentationControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CasePresentationControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.CasePresentationControl_Fill_Panel = new System.Windows.Forms.Panel();
			this.caseOutlineControl2 = new Rallato.Presenter.CaseOutlineControl();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.CasePresentationControl_Fill_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
			this.ultraToolbarsManager1.LockToolbars = true;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;

			comboBoxTool1.InstanceProps.Width = 271;
			toolbarManagerToolbar.DockedColumn = 0;
			toolbarManagerToolbar.DockedRow = 0;
			toolbarManagerToolbar.Text = "toolbarManager";
			toolbarManagerToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									  tool1,
																									  labelTool2,
																									  comboBoxTool1});
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																												  toolbarManagerToolbar});
			this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;

			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			tool2.SharedProps.AppearancesSmall.Appearance = appearance1;
			tool2.SharedProps.Caption = "Select Patient";
			labelTool1.SharedProps.Caption = "Case:";
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			appearance2.ImageAlpha = Infragistics.Win.Alpha.Opaque;
			comboBoxTool2.SharedProps.AppearancesSmall.Appearance = appearance2;
			comboBoxTool2.ValueList = valueList1;
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																										   tool2,
																										   labelTool1,
																										   comboBoxTool2});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
			// 
			// _CasePresentationControl_Toolbars_Dock_Area_Left
			// 
			this._CasePresentationControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CasePresentationControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CasePresentationControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._CasePresentationControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CasePresentationControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 86);
			this._CasePresentationControl_Toolbars_Dock_Area_Left.Name = "_CasePresentationControl_Toolbars_Dock_Area_Left";
			this._CasePresentationControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 578);
			this._CasePresentationControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;

			this._CasePresentationControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CasePresentationControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CasePresentationControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._CasePresentationControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CasePresentationControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(376, 86);
			this._CasePresentationControl_Toolbars_Dock_Area_Right.Name = "_CasePresentationControl_Toolbars_Dock_Area_Right";
			this._CasePresentationControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 578);
			this._CasePresentationControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;

			this._CasePresentationControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CasePresentationControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CasePresentationControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._CasePresentationControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CasePresentationControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._CasePresentationControl_Toolbars_Dock_Area_Top.Name = "_CasePresentationControl_Toolbars_Dock_Area_Top";
			this._CasePresentationControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(376, 86);
			this._CasePresentationControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;

			this._CasePresentationControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CasePresentationControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CasePresentationControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._CasePresentationControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CasePresentationControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 664);
			this._CasePresentationControl_Toolbars_Dock_Area_Bottom.Name = "_CasePresentationControl_Toolbars_Dock_Area_Bottom";
			this._CasePresentationControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(376, 0);
			this._CasePresentationControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;

			// 
			// CasePresentationControl_Fill_Panel
			// 
			this.CasePresentationControl_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																											 this.caseOutlineControl2});

			this.CasePresentationControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.CasePresentationControl_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CasePresentationControl_Fill_Panel.Location = new System.Drawing.Point(0, 86);
			this.CasePresentationControl_Fill_Panel.Name = "CasePresentationControl_Fill_Panel";
			this.CasePresentationControl_Fill_Panel.Size = new System.Drawing.Size(376, 578);
			this.CasePresentationControl_Fill_Panel.TabIndex = 0;
			// 
			// caseOutlineControl2
			//
			this.caseOutlineControl2.CurrentCase = null;
			this.caseOutlineControl2.DisplayPatEdTopics = true;
			this.caseOutlineControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.caseOutlineControl2.Location = new System.Drawing.Point(0, 0);
			this.caseOutlineControl2.Name = "caseOutlineControl2";
			this.caseOutlineControl2.PlayerItems = null;
			this.caseOutlineControl2.PrintedCaseId = 0;
			this.caseOutlineControl2.Size = new System.Drawing.Size(376, 578);
			this.caseOutlineControl2.TabIndex = 23;
			// 
			// CasePresentationControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.CasePresentationControl_Fill_Panel,
				this._CasePresentationControl_Toolbars_Dock_Area_Left,
				this._CasePresentationControl_Toolbars_Dock_Area_Right,
				this._CasePresentationControl_Toolbars_Dock_Area_Top,
				this._CasePresentationControl_Toolbars_Dock_Area_Bottom});
			this.Name = "CasePresentationControl";
			this.Size = new System.Drawing.Size(376, 664);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.CasePresentationControl_Fill_Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// the user clicked on SelectPatient
		/// </summary>
		private void SelectPatientClickEvent(object sender, EventArgs e)
		{
			// Raising an event that has no subscribers would throw, so the arguments are built
			// only when at least one handler is attached.
			if(SelectPatientClickedEvent != null)
			{
				SelectPatientClickEventArgs eve = new SelectPatientClickEventArgs();

				// The control itself is the sender, and the arguments carry no data, so listeners
				// must read any state they need elsewhere.
				SelectPatientClickedEvent(this, eve);
			}
		}

		private void ultraGroupBox1_Click(object sender, System.EventArgs e)
		{

		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// Hover handler for an UltraPictureBox sender: it highlights the box with a khaki
		/// background and a raised border, which PictureBoxMouseLeave undoes.
		/// </summary>
		private void PictureBoxMouseOver(object sender, System.EventArgs e)
		{
			(sender as UltraPictureBox).BackColor = Color.Khaki;
			(sender as UltraPictureBox).BorderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
		}


		/// <summary>
		/// Puts back the background colour and the default border that PictureBoxMouseOver changed.
		/// </summary>
		private void PictureBoxMouseLeave(object sender, System.EventArgs e)
		{
			(sender as UltraPictureBox).BackColor = Color.FromArgb(173, 203, 239);
			(sender as UltraPictureBox).BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Dispatches on the clicked tool's key. A key that matches no case does nothing.
		/// </summary>
		private void ultraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "SelectPatient":
					// The event is raised before the combo is rebuilt, so the rebuild reads
					// whatever m_selectedPatient holds once the subscribers have returned.
					SelectPatientClickEvent(sender, e);

					AddItemsToCaseDetailSelectionBox();
					break;
				case "MoreInformation":
					// Opens the more-information form for the current patient's id, passing this
					// control as owner.
					MoreInformationForm.Launch(this, m_selectedPatient.PatientId, false);
					break;
				case "MedicalAlert":
					// The patient is reloaded only when the legacy alert setup returns true; any
					// other result leaves the patient object untouched.
					if (LegacyFuncs.SetupPatientAlert(this.Handle, m_selectedPatient.PatientId))
					{//clicked OK
						m_selectedPatient.Refresh();
					}
					break;
			}
		}

		/// <summary>
		/// adds a list of all the cases for this patient to the case selection box
		/// </summary>
		public void AddItemsToCaseDetailSelectionBox()
		{
			((ComboBoxTool)this.ultraToolbarsManager1.Tools["CaseDetailsCombo"]).ValueList.ValueListItems.Clear();
			((ComboBoxTool)this.ultraToolbarsManager1.Tools["CaseDetailsCombo"]).Reset();
			// With no cases, the else branch clears CurrentCase, so the outline control and the
			// combo selection are left without a case.
			if (m_selectedPatient.Progress.TreatmentCases.AllCases.Count > 0)
			{
				foreach (TxCase tx in m_selectedPatient.Progress.TreatmentCases.AllCases)
				{
					// The item's data value is the case id. Its display text is the description,
					// two spaces, then the status text and creation date in brackets, as in
					// "Description  [Status: short date]". The status is cast to int and used as
					// an index into CaseStatusStrLookup.
					ValueListItem vali = ((ComboBoxTool)this.ultraToolbarsManager1.Tools["CaseDetailsCombo"]).ValueList.ValueListItems.Add(tx.CaseId, tx.Description + "  [" + PORep.TreatmentPlan.TxCaseStatusRecord.CaseStatusStrLookup[(int)tx.Status] + ": " + tx.CreateDate.ToShortDateString() + "]");
					// The Tag keeps the case object itself, which later reference comparisons and
					// CaseDetails_ToolValueChanged read back.
					vali.Tag = tx;

					// A reference match with the case that was current before the rebuild selects
					// that case again. The change handler is detached while SelectedItem is set,
					// so reselecting does not run CaseDetails_ToolValueChanged.
					if (vali.Tag == CurrentCase)
					{
						((ComboBoxTool)this.ultraToolbarsManager1.Tools["CaseDetailsCombo"]).ToolValueChanged -= new ToolEventHandler(CaseDetails_ToolValueChanged);
						// Any exception while selecting is written to the console and swallowed,
						// so the handler below is always reattached.
						try
						{
							((ComboBoxTool)this.ultraToolbarsManager1.Tools["CaseDetailsCombo"]).SelectedItem = vali;
							if (vali != null)
							{
								// Going through the CurrentCase setter also calls SetDefaultCase,
								// which selects the same item again while the handler is still
								// detached.
								this.CurrentCase = (TxCase)vali.Tag;
								this.CaseOutlineControl.CurrentCase = this.CurrentCase;
								(this.ParentForm as PresenterMainForm).CurrentCase = this.CurrentCase;
								(this.ParentForm as PresenterMainForm).ShowEmptyWindow();
							}
						}
						catch (Exception e)
						{
							// Failures here are reported only on the console; the user sees
							// nothing.
							System.Console.WriteLine("Error setting selection" + e.Message);
						}
						((ComboBoxTool)this.ultraToolbarsManager1.Tools["CaseDetailsCombo"]).ToolValueChanged += new ToolEventHandler(CaseDetails_ToolValueChanged);
					}
				}
			}
			else
			{
				// The setter pushes null into the outline control and then runs SetDefaultCase
				// over the now-empty list.
				CurrentCase = null;
				((ComboBoxTool)this.ultraToolbarsManager1.Tools["CaseDetailsCombo"]).ValueList.ValueListItems.Clear();
			}
			// Create list of procedures
			this.CaseOutlineControl.RecreatePlayerList();
			// Makes the first entry of the rebuilt list active.
			this.CaseOutlineControl.SetFirstItemOnListActive();
		}

		#region CaseDetailsCombo
		/// <summary>
		/// Reads the selection from the tool rather than from the event arguments.
		/// </summary>
		private void CaseDetails_ToolValueChanged(object sender, ToolEventArgs e)
		{
			ValueListItem vali = (ValueListItem)((ComboBoxTool)this.ultraToolbarsManager1.Tools["CaseDetailsCombo"]).SelectedItem;
			// A null selection, as after Reset, goes to the else branch and clears the case.
			if (vali != null)
			{
				// The Tag holds the TxCase stored by AddItemsToCaseDetailSelectionBox.
				TxCase tx = (TxCase)vali.Tag;
				m_case = tx;
				this.CaseOutlineControl.CurrentCase = tx;
				// A null Tag still reaches the outline control above, but the parent form and its
				// title are updated only for a real case.
				if (tx != null)
				{
					(this.ParentForm as PresenterMainForm).CurrentCase = tx;
					(this.ParentForm as PresenterMainForm).ShowEmptyWindow();
					// The title is rebuilt only after the parent form's CurrentCase has been set,
					// so GetTitleString reads the new case.
					this.ParentForm.Text = (this.ParentForm as PresenterMainForm).GetTitleString();
				}
				// Refreshes the existing player list rather than rebuilding it, unlike
				// AddItemsToCaseDetailSelectionBox.
				this.CaseOutlineControl.RefreshPlayerList();
			}
			else
			{
				// The setter already pushes null into the outline control; the next line sets it
				// directly as well.
				CurrentCase = null;
				this.CaseOutlineControl.CurrentCase = null;
			}
		}
		#endregion

		/// <summary>
		/// Initiate a new patient for attributing the appropriate image directory
		/// </summary>
		public void NewPatient()
		{
			// Only a patient reported as valid is handed to the outline control; otherwise nothing
			// changes.
			if (m_selectedPatient.IsValidPatient)
			{
				this.CaseOutlineControl.SetSelectedPatient(m_selectedPatient);
			}
		}
		
		private void patPicture_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
		{
		}

		private void ultraExplorerBar1_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
		{
		}

		/// <summary>
		/// Add all the Patient Ed docs corresponding to the procedures in the Case List to the Playlist
		/// </summary>
		public void AddProcedureTopicsToPlayerList()
		{
			//Collect all topics that are corresponding to one of the procedures in the current case list add it in the arraylist
			ArrayList topicsList = new ArrayList();
			// Needs CurrentCase and PlayerItems to be non-null. Each container in AllProcedures is
			// cast to ProcedureContainer, so any other container type throws InvalidCastException.
			foreach (Rallato.POAssist.Progress.Items.IProgressItemContainer procedures in this.CurrentCase.AllProcedures)
			{
				ProcedureContainer procedure = (ProcedureContainer)procedures;
				Rallato.Persist.EntityCollection PELinkRecords =
					PORep.PatientEd.PELinkRecord.LoadAllByProc(procedure.ProcedureCodeId);
				foreach (PORep.PatientEd.PELinkRecord record in PELinkRecords)
				{
					//Loop all the Links corresponding to the procedure code and construct a list of all the topics
					PORep.PatientEd.PETopicRecord topic = new PORep.PatientEd.PETopicRecord(record.TopicId);
					// Contains compares with PETopicRecord's Equals, so duplicate topics are left
					// out only as far as that comparison recognizes them.
					if (topic != null && !topicsList.Contains(topic))
					{
						topicsList.Add(topic);
					}
				}
			}

			/* Player item variable */
			PlayerItem playerItem = null;
			/* Temporary player item list */
			ArrayList playerItemsTemp = new ArrayList();
			// Removes the topic items that an earlier call added from the case outline, so calling
			// this method again does not pile up copies.
			foreach (PlayerItem item in PlayerItems)
			{
				if ((item.PlayerItemOrigin == EPlayerItemOrigin.CaseOutline) && (item.PlayerItemType == EPlayerItemType.Topic))
				{
					// Each removed item shifts the VisiblePosition of entries down by one, for
					// every entry whose visible position lies after the item's.
					int origin = item.VisiblePosition;
					// Example: items at 0 to 4 with outline topics at 1 and 3. Removing the first
					// moves 2, 3 and 4 down to 1, 2 and 3, so the second topic now sits at 2.
					// Removing it moves the item at 3 down to 2, which leaves the three kept items
					// at 0, 1 and 2.
					for (int index = 0; index < PlayerItems.Count; index++)
						if (((PlayerItem)this.PlayerItems[index]).VisiblePosition > origin)
							((PlayerItem)this.PlayerItems[index]).VisiblePosition = ((PlayerItem)this.PlayerItems[index]).VisiblePosition - 1;
					// Items are collected and removed after the loop, because removing from the
					// array while it is being enumerated would break the foreach.
					playerItemsTemp.Add(item);
				}
			}

			/* Delete the player items in the found index */
			foreach (PlayerItem plItem in playerItemsTemp)
				PlayerItems.Remove(plItem);
			//... Create player item from procedure topic
			int insertIndex = PlayerItems != null ? PlayerItems.Count : 0;
			// New topics are appended after the kept items. With three kept items and two topics,
			// the topics get positions 3 and 4.
			foreach (PORep.PatientEd.PETopicRecord topic in topicsList)
			{
				// Each entry is marked as a CaseOutline topic, which is what lets the removal loop
				// above find it on the next call.
				playerItem = new PlayerItem();
				playerItem.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
				playerItem.Description = topic.Title;
				playerItem.VisiblePosition = insertIndex;
				playerItem.PlayerItemType = EPlayerItemType.Topic;
				playerItem.TopicID = topic.TopicId;
				PlayerItems.Add(playerItem);
				insertIndex++;
			}
		}

		#region ChartImage
		/// <summary>
		/// Save a bitmap of the dental chart to the FlashDataFolder
		/// to be used in the XML sent to the Flash presenter
		/// </summary>
		public void GetChartImage()
		{
			// Any exception while drawing or saving is shown to the user in a warning box, and no
			// file is written.
			try
			{
				// Establish a dental chart for viewing 
				IChartEngine chart = new Rallato2DTeethControl();
				// The chart is always drawn at a fixed 1024 by 768 pixels.
				int width = 1024;
				int height = 768;
				Bitmap bitmap = new Bitmap(width, height);
				// Get a filter on the patient's items
				ProgressFilter filter = new ProgressFilter(m_selectedPatient.Progress.Items);
				filter.ViewTreatementPlan = true;
				chart.Mouth = filter.MouthFilter;
				filter.SetToDefaultChartingState();
				// Save chart.JPG to the data folder
				chart.PaintToBitmap(bitmap);
				// The file name is the data folder, the patient id and "Chart.JPG"; patient 42
				// gives "<database path>pated\42Chart.JPG".
				bitmap.Save(FlashDataFolder + m_selectedPatient.PatientId + "Chart.JPG",
					System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			catch (Exception exp)
			{
				string textMessage = exp.ToString();
				string textCaption = "error";
				MessageBox.Show(textMessage, textCaption,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion ChartImage

		#region InsuranceBenefits
		/// <summary>
		/// Save insurance benefits to an XML file for use in the Flash Presenter
		/// </summary>
		/// <param name="xmlDoc"></param>
		public void GetInsuranceBenefitsDetails(XmlDocument xmlDoc)
		{
			// The document must already have a root element, because the new "treatmentplan"
			// element is appended to DocumentElement and every other element goes under it.
			XmlElement xmlElement = xmlDoc.CreateElement("treatmentplan");
			XmlNode root = xmlDoc.DocumentElement;
			root.AppendChild(xmlElement);

			Guestimate.InsuranceBenefits insuranceBenefits;

			// Primary Insurance Information
			PORep.InsCarrierRecord tempInsCarrier = new PORep.InsCarrierRecord(Patient.PrimInsured.InsPlanId);
			XmlElement insCo1 = xmlDoc.CreateElement("InsuranceCompany1");
			XmlText insCo1Val = xmlDoc.CreateTextNode(tempInsCarrier.CompanyName);
			xmlElement.AppendChild(insCo1);
			insCo1.AppendChild(insCo1Val);

			// The same variable is reused for the secondary carrier, looked up from the secondary
			// insured's plan id.
			tempInsCarrier = new PORep.InsCarrierRecord(Patient.SecInsured.InsPlanId);
			XmlElement insCo2 = xmlDoc.CreateElement("InsuranceCompany2");
			XmlText insCo2Val = xmlDoc.CreateTextNode(tempInsCarrier.CompanyName);
			xmlElement.AppendChild(insCo2);
			insCo2.AppendChild(insCo2Val);

			// The estimator built from the patient id supplies the insurance checks and every
			// benefit figure below.
			Guestimate.InsuranceEstimator wizard = new Guestimate.InsuranceEstimator(Patient.PatientId);
			//get number info of US if regional settings are different than US
			System.Globalization.CultureInfo usCi = new System.Globalization.CultureInfo("en-US", false);
			System.Globalization.NumberFormatInfo nf = usCi.NumberFormat;

			// Writes eight elements for the patient's primary benefits and then eight for the
			// family's, each name ending in "L".
			if (wizard.HasPrimaryInsurance())
			{
				// Patient Insurance Information
				insuranceBenefits = wizard.PatientPrimInsBenefits;
				XmlElement patPriBenExp = xmlDoc.CreateElement("PatPriBenExpL");
				// The expiry date is formatted by DateUtilities.DateToString rather than by a
				// culture.
				XmlText patPriBenExpVal = xmlDoc.CreateTextNode(Rallato.Shared.Nondb.DateUtilities.DateToString(insuranceBenefits.benefitsExpire));
				xmlElement.AppendChild(patPriBenExp);
				patPriBenExp.AppendChild(patPriBenExpVal);

				XmlElement patPriAnnualBen = xmlDoc.CreateElement("PatPriAnnualBenL");
				XmlText patPriAnnualBenVal = xmlDoc.CreateTextNode(
					insuranceBenefits.AnnualPlanBenefits.ToString("C", nf));
				xmlElement.AppendChild(patPriAnnualBen);
				patPriAnnualBen.AppendChild(patPriAnnualBenVal);

				XmlElement patPriPaidBenYTD = xmlDoc.CreateElement("PatPriPaidBenYTDL");
				XmlText patPriPaidBenYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.paidBenefitsYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patPriPaidBenYTD);
				patPriPaidBenYTD.AppendChild(patPriPaidBenYTDVal);

				XmlElement patPriPendInsEstYTD = xmlDoc.CreateElement("PatPriPendInsEstYTDL");
				XmlText patPriPendInsEstYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.pendingInsEstYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patPriPendInsEstYTD);
				patPriPendInsEstYTD.AppendChild(patPriPendInsEstYTDVal);

				XmlElement patPriEstBenYTD = xmlDoc.CreateElement("PatPriEstBenYTDL");
				XmlText patPriEstBenYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.EstBenefitsRemainingYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patPriEstBenYTD);
				patPriEstBenYTD.AppendChild(patPriEstBenYTDVal);

				XmlElement patPriStandardDed = xmlDoc.CreateElement("PatPriStandardL");
				XmlText patPriStandardDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.StandardDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patPriStandardDed);
				patPriStandardDed.AppendChild(patPriStandardDedVal);

				XmlElement patPriPreventiveDed = xmlDoc.CreateElement("PatPriPreventiveL");
				XmlText patPriPreventiveDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.PreventiveDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patPriPreventiveDed);
				patPriPreventiveDed.AppendChild(patPriPreventiveDedVal);

				XmlElement patPriOtherDed = xmlDoc.CreateElement("PatPriOtherL");
				XmlText patPriOtherDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.OtherDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patPriOtherDed);
				patPriOtherDed.AppendChild(patPriOtherDedVal);

				// Family Insurance Information
				insuranceBenefits = wizard.FamilyPrimInsBenefits;
				XmlElement famPriBenExp = xmlDoc.CreateElement("FamPriBenExpL");
				XmlText famPriBenExpVal = xmlDoc.CreateTextNode(Rallato.Shared.Nondb.DateUtilities.DateToString(insuranceBenefits.benefitsExpire));
				xmlElement.AppendChild(famPriBenExp);
				famPriBenExp.AppendChild(famPriBenExpVal);

				XmlElement famPriAnnualBen = xmlDoc.CreateElement("FamPriAnnualBenL");
				XmlText famPriAnnualBenVal = xmlDoc.CreateTextNode(
					insuranceBenefits.AnnualPlanBenefits.ToString("C", nf));
				xmlElement.AppendChild(famPriAnnualBen);
				famPriAnnualBen.AppendChild(famPriAnnualBenVal);

				XmlElement famPriPaidBenYTD = xmlDoc.CreateElement("FamPriPaidBenYTDL");
				XmlText famPriPaidBenYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.paidBenefitsYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famPriPaidBenYTD);
				famPriPaidBenYTD.AppendChild(famPriPaidBenYTDVal);

				XmlElement famPriPendInsEstYTD = xmlDoc.CreateElement("FamPriPendInsEstYTDL");
				XmlText famPriPendInsEstYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.pendingInsEstYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famPriPendInsEstYTD);
				famPriPendInsEstYTD.AppendChild(famPriPendInsEstYTDVal);

				XmlElement famPriEstBenYTD = xmlDoc.CreateElement("FamPriEstBenYTDL");
				XmlText famPriEstBenYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.EstBenefitsRemainingYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famPriEstBenYTD);
				famPriEstBenYTD.AppendChild(famPriEstBenYTDVal);

				XmlElement famPriStandardDed = xmlDoc.CreateElement("FamPriStandardL");
				XmlText famPriStandardDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.StandardDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famPriStandardDed);
				famPriStandardDed.AppendChild(famPriStandardDedVal);

				XmlElement famPriPreventiveDed = xmlDoc.CreateElement("FamPriPreventiveL");
				XmlText famPriPreventiveDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.PreventiveDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famPriPreventiveDed);
				famPriPreventiveDed.AppendChild(famPriPreventiveDedVal);

				XmlElement famPriOtherDed = xmlDoc.CreateElement("FamPriOtherL");
				XmlText famPriOtherDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.OtherDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famPriOtherDed);
				famPriOtherDed.AppendChild(famPriOtherDedVal);
			}

			// Checked on its own, so a patient with only secondary insurance gets only the "Sec"
			// elements.
			if (wizard.HasSecondaryInsurance())
			{
				// Insurance information
				insuranceBenefits = wizard.PatientSecondaryInsBenefits;
				XmlElement patSecBenExp = xmlDoc.CreateElement("PatSecBenExpL");
				XmlText patSecBenExpVal = xmlDoc.CreateTextNode(Rallato.Shared.Nondb.DateUtilities.DateToString(insuranceBenefits.benefitsExpire));
				xmlElement.AppendChild(patSecBenExp);
				patSecBenExp.AppendChild(patSecBenExpVal);

				XmlElement patSecAnnualBen = xmlDoc.CreateElement("PatSecAnnualBenL");
				XmlText patSecAnnualBenVal = xmlDoc.CreateTextNode(
					insuranceBenefits.AnnualPlanBenefits.ToString("C", nf));
				xmlElement.AppendChild(patSecAnnualBen);
				patSecAnnualBen.AppendChild(patSecAnnualBenVal);

				XmlElement patSecPaidBenYTD = xmlDoc.CreateElement("PatSecPaidBenYTDL");
				XmlText patSecPaidBenYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.paidBenefitsYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patSecPaidBenYTD);
				patSecPaidBenYTD.AppendChild(patSecPaidBenYTDVal);

				XmlElement patSecPendInsEstYTD = xmlDoc.CreateElement("PatSecPendInsEstYTDL");
				XmlText patSecPendInsEstYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.pendingInsEstYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patSecPendInsEstYTD);
				patSecPendInsEstYTD.AppendChild(patSecPendInsEstYTDVal);

				XmlElement patSecEstBenYTD = xmlDoc.CreateElement("PatSecEstBenYTDL");
				XmlText patSecEstBenYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.EstBenefitsRemainingYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patSecEstBenYTD);
				patSecEstBenYTD.AppendChild(patSecEstBenYTDVal);

				XmlElement patSecStandardDed = xmlDoc.CreateElement("PatSecStandardL");
				XmlText patSecStandardDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.StandardDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patSecStandardDed);
				patSecStandardDed.AppendChild(patSecStandardDedVal);

				XmlElement patSecPreventiveDed = xmlDoc.CreateElement("PatSecPreventiveL");
				XmlText patSecPreventiveDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.PreventiveDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patSecPreventiveDed);
				patSecPreventiveDed.AppendChild(patSecPreventiveDedVal);

				XmlElement patSecOtherDed = xmlDoc.CreateElement("PatSecOtherL");
				XmlText patSecOtherDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.OtherDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(patSecOtherDed);
				patSecOtherDed.AppendChild(patSecOtherDedVal);

				// Family secondary benefits reuse the variable once more for the last eight
				// elements.
				insuranceBenefits = wizard.FamilySecondaryInsBenefits;
				XmlElement famSecBenExp = xmlDoc.CreateElement("FamSecBenExpL");
				XmlText famSecBenExpVal = xmlDoc.CreateTextNode(Rallato.Shared.Nondb.DateUtilities.DateToString(insuranceBenefits.benefitsExpire));
				xmlElement.AppendChild(famSecBenExp);
				famSecBenExp.AppendChild(famSecBenExpVal);

				XmlElement famSecAnnualBen = xmlDoc.CreateElement("FamSecAnnualBenL");
				XmlText famSecAnnualBenVal = xmlDoc.CreateTextNode(
					insuranceBenefits.AnnualPlanBenefits.ToString("C", nf));
				xmlElement.AppendChild(famSecAnnualBen);
				famSecAnnualBen.AppendChild(famSecAnnualBenVal);

				XmlElement famSecPaidBenYTD = xmlDoc.CreateElement("FamSecPaidBenYTDL");
				XmlText famSecPaidBenYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.paidBenefitsYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famSecPaidBenYTD);
				famSecPaidBenYTD.AppendChild(famSecPaidBenYTDVal);

				XmlElement famSecPendInsEstYTD = xmlDoc.CreateElement("FamSecPendInsEstYTDL");
				XmlText famSecPendInsEstYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.pendingInsEstYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famSecPendInsEstYTD);
				famSecPendInsEstYTD.AppendChild(famSecPendInsEstYTDVal);

				XmlElement famSecEstBenYTD = xmlDoc.CreateElement("FamSecEstBenYTDL");
				XmlText famSecEstBenYTDVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.EstBenefitsRemainingYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famSecEstBenYTD);
				famSecEstBenYTD.AppendChild(famSecEstBenYTDVal);

				XmlElement famSecStandardDed = xmlDoc.CreateElement("FamSecStandardL");
				XmlText famSecStandardDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.StandardDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famSecStandardDed);
				famSecStandardDed.AppendChild(famSecStandardDedVal);

				XmlElement famSecPreventiveDed = xmlDoc.CreateElement("FamSecPreventiveL");
				XmlText famSecPreventiveDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.PreventiveDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famSecPreventiveDed);
				famSecPreventiveDed.AppendChild(famSecPreventiveDedVal);

				XmlElement famSecOtherDed = xmlDoc.CreateElement("FamSecOtherL");
				XmlText famSecOtherDedVal = xmlDoc.CreateTextNode(
                    decimal.Round(insuranceBenefits.OtherDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				xmlElement.AppendChild(famSecOtherDed);
				famSecOtherDed.AppendChild(famSecOtherDedVal);
			}
		}
		#endregion InsuranceBenefits

		#region FlashPresenterFolder
		/// <summary>
		/// FlashPresenterFolder
		/// Get creates the directory for the presenters if it doesn't exist
		/// If the directory already exists, nothing is done by the function
		/// </summary>
		private string FlashPresenterFolder
		{
			get
			{
				// The path is cached in m_FlashFolder before the directory is created, so the
				// first get decides it and later gets return the cached value without checking the
				// directory again.
				if (m_FlashFolder == null)
				{
					// Built from the program path with "Show\" appended; the trailing backslash
					// lets callers add file names directly.
					m_FlashFolder = RegFuncs.GetPelneroExePath() + "Show\\";
					if (!System.IO.Directory.Exists(m_FlashFolder))
					{
						try
						{
							System.IO.Directory.CreateDirectory(m_FlashFolder);
						}
						catch (System.UnauthorizedAccessException exp)
						{
							System.Console.WriteLine("Error" + exp.Message);
							string error = "Not authorized to create the directory " + m_FlashFolder + ".";
							MessageBox.Show(error);
							// When access is denied the user is told and an empty string is
							// returned for this call, but the field keeps the full path.
							return "";
						}
						catch (System.IO.IOException exp)
						{
							System.Console.WriteLine("Error" + exp.Message);
							MessageBox.Show(exp.Message);
							return "";
						}
						catch
						{
							// Any other failure is only written to the console, and the path is
							// returned as if the directory existed.
							System.Console.WriteLine("Error in Flash Presenter folder");
						}
					}
				}
				return m_FlashFolder;
			}
		}
		/// <summary>
		/// Cache behind FlashPresenterFolder; null until the first get.
		/// </summary>
		private string m_FlashFolder;
		#endregion FlashPresenterFolder

		#region FlashDataFolder
		/// <summary>
		/// FlashDataFolder
		/// Get creates the directory for the XML files if it doesn't exist
		/// If the directory already exists, nothing is done by the function
		/// </summary>
		private string FlashDataFolder
		{
			get
			{
				// Works like FlashPresenterFolder, but under the database path with "pated\"
				// appended; GetChartImage writes its JPEG here.
				if (m_DataFolder == null)
				{
					m_DataFolder = RegFuncs.GetDatabasePath() + "pated\\";
					if (!System.IO.Directory.Exists(m_DataFolder))
					{
						try
						{
							System.IO.Directory.CreateDirectory(m_DataFolder);
						}
						catch (System.UnauthorizedAccessException exp)
						{
							System.Console.WriteLine("Error" + exp.Message);
							string error = "Not authorized to create the directory " + m_DataFolder + ".";
							MessageBox.Show(error);
							// Both caught failures show a message and return an empty string for
							// this call, while m_DataFolder keeps the path for later gets.
							return "";
						}
						catch (System.IO.IOException exp)
						{
							System.Console.WriteLine("Error" + exp.Message);
							MessageBox.Show(exp.Message);
							return "";
						}
						catch
						{
							System.Console.WriteLine("Error in Flash Presenter folder");
						}
					}
				}
				return m_DataFolder;
			}
		}
		/// <summary>
		/// Cache behind FlashDataFolder; null until the first get.
		/// </summary>
		private string m_DataFolder;
		#endregion FlashDataFolder

		/// <summary>
		/// Setup of error information for debugging problems 
		/// with the presentation
		/// </summary>
		/// <param name="str">Debug String</param>
		private void WriteError(string str)
		{
		}

		public TxCase CurrentCase
		{
			get 
			{
				return m_case;
			}
			// Updates the field, pushes the case into the outline control when there is one, then
			// selects the matching combo entry.
			set
			{
				m_case = value;
				if (this.CaseOutlineControl != null)
				{
					this.CaseOutlineControl.CurrentCase = value;
				}
				SetDefaultCase();
			}
		}

		/// <summary>
		/// The setter only swaps the reference this class uses; the control placed in the fill
		/// panel by InitializeComponent stays where it is.
		/// </summary>
		public CaseOutlineControl CaseOutlineControl
		{
			get
			{
				return caseOutlineControl2;
			}
			set
			{
				caseOutlineControl2 = value;
			}
		}

		public PlayerItemArray PlayerItems
		{
			get
			{
				return m_PlayerItemArray;
			}
			set
			{
				// Assigns only when the reference differs. The field starts as null, so
				// AddProcedureTopicsToPlayerList needs an array set here first.
				if (m_PlayerItemArray != value)
				{
					m_PlayerItemArray = value;
				}
			}
		}

		public Patient Patient
		{
			get
			{
				return m_selectedPatient;
			}
			set
			{
				// Setting null unsubscribes from the current patient and leaves the field null, so
				// a following assignment subscribes to the new patient. In the last branch the
				// subscription moves from the previous patient to the new one.
				if (value == null)
				{
					if (m_selectedPatient != null)
						m_selectedPatient.InfoChangedEvent -= new InfoChanged(OnPatientInfoChanged);
					m_selectedPatient = value;
					ClearPatient();
				}
				else if (m_selectedPatient == null)
				{
					// A PatientId of 0 counts as no patient: the form is cleared, and NewPatient
					// is not called.
					value.InfoChangedEvent += new InfoChanged(OnPatientInfoChanged);
					m_selectedPatient = value;
					if (m_selectedPatient.PatientId == 0)
					{
						ClearPatient();
					}
					else
					{
						NewPatient();
					}
				}
				else
				{
					m_selectedPatient.InfoChangedEvent -= new InfoChanged(OnPatientInfoChanged);
					value.InfoChangedEvent += new InfoChanged(OnPatientInfoChanged);
					m_selectedPatient = value;
					if (m_selectedPatient.PatientId == 0)
					{
						ClearPatient();
					}
					else
					{
						// ChangePatient only calls NewPatient, so switching between two real
						// patients goes down the same path as loading one.
						ChangePatient();
					}
				}

			}
		}

		private PlayerItemArray m_PlayerItemArray = null;

		/// <summary>
		/// Set the default selection in the case combo to the first case of the selected patient
		/// </summary>
		private void SetDefaultCase()
		{
			// Compares by reference with CurrentCase and selects the first match. If nothing
			// matches, the current selection is left as it is.
			foreach (ValueListItem item in ((ComboBoxTool)ultraToolbarsManager1.Tools["CaseDetailsCombo"]).ValueList.ValueListItems)
			{
				if (item.Tag == CurrentCase)
				{
					((ComboBoxTool)ultraToolbarsManager1.Tools["CaseDetailsCombo"]).SelectedItem =
						item;
					break;
				}
			}
		}

		/// <summary>
		/// if the patientInfo TxCases or a patient changes update the case combo
		/// </summary>
		private void OnPatientInfoChanged(object changedObject, POAEventArgs e)
		{
			// The patient that raised the event replaces the field directly, with no change to
			// subscriptions. Any reason other than these three is ignored.
			switch (e.Reason)
				{
				case EInfoChangedReason.InfoDeleted:
					m_selectedPatient = (Patient) changedObject;
					ClearPatient();
					break;
				case EInfoChangedReason.InfoLoaded:
					m_selectedPatient = (Patient) changedObject;
					NewPatient();
					break;
				case EInfoChangedReason.InfoRefreshed:
					m_selectedPatient = (Patient) changedObject;
					ChangePatient();
					break;
				}
		}

		/// <summary>
		/// Currently the same as NewPatient, so a refresh passes the patient to the outline control
		/// again.
		/// </summary>
		private void ChangePatient()
		{
			NewPatient();
		}

		/// <summary>
		/// clears the information in the forms when a patient is deleted
		/// </summary>
		private void ClearPatient() {
		}

        private void ShowToGo_Click(object sender, System.EventArgs e)
        {
        }

	
	}
}
