/*
 * Shows one patient's treatment cases as a two-level tree: case nodes at the root, with their
 * treatment-planned procedures beneath them. Users can create, delete, rename, link, reorder and
 * re-status cases, and group procedures into numbered visits. The model arrives through the
 * TreatmentCases property, which subscribes to its InfoChangedEvent, and every change notification
 * is routed by PatientTreatments_InfoChangedEvent into a full Populate, a state-preserving
 * Repopulate or a single appended case node. Commands come from toolbar tools, a context menu
 * rebuilt on each popup, drag and drop of procedures onto cases, and two visit buttons. Most of
 * them change the model between SuspendEvents and ResumeEvents rather than editing nodes.
 * AfterSelect recomputes which commands are enabled and raises After_SelectionChangedHandler, and
 * the control is also the tree's sort comparer.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Resources;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win;

using Rallato.RptArchitect.TxPlanner;
using Rallato.Shared.Legacy;

using POA = Rallato.POAssist;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
// using dlg = Rallato.POAssist.Progress.TxCases.Dialogs; (a namespace no part declares; the alias is unused)
using Rallato.POAssist.Progress.TxCases.Sorters;

using Rallato.PORep;

using TxHelper = Rallato.Controls.Tx.Helper_Forms;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// Summary description for TxCaseSetup.
	/// </summary>
	public class TxCaseSetup 
		: System.Windows.Forms.UserControl, IComparer
	{
		/// <summary>
		/// Designer-created toolbar manager; its tools are looked up by key string in AfterSelect
		/// and dispatched by key in ToolClick.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private System.Windows.Forms.Panel TxCaseSetup_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TxCaseSetup_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TxCaseSetup_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TxCaseSetup_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TxCaseSetup_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// The single tree; its root collection holds only RallatoCaseNode objects and each case's
		/// children only RallatoProcNode objects, which the casts throughout this class rely on.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Visit buttons start disabled in the designer and are switched by the TreatmentCases
		/// setter and by AfterSelect.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton DeleteVisitBtn;
		private Infragistics.Win.Misc.UltraButton CreateVisitBtn;
		/// <summary>
		/// These context menu items are built in CreateContextMenus rather than the designer, and
		/// contextMenuCase_Popup attaches them on demand.
		/// </summary>
		private System.Windows.Forms.MenuItem renameCasePopupMenuItem;
		private System.Windows.Forms.MenuItem deleteCasePopupMenuItem;
		private System.Windows.Forms.MenuItem createAlternateCasePopupMenuItem;
		private System.Windows.Forms.MenuItem setasDefaultCasePopupMenuItem;
		private System.Windows.Forms.MenuItem linkCasesPopupMenuItem;
		private System.Windows.Forms.MenuItem setRecommendedPopupMenuItem;
		private System.Windows.Forms.MenuItem unlinkCasePopupMenuItem;
		/// <summary>
		/// menuItem7, menuItem8, menuItem9 and renameCasePopupMenuItem0 belong to the procedure
		/// context menu; their captions, set in CreateContextMenus, decide what
		/// contextMenuItem_Click runs.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem renameCasePopupMenuItem0;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ContextMenu contextMenuCase;
		/// <summary>
		/// Filter checkboxes; both start checked, so completed and rejected cases are visible until
		/// the user clears them.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor IncludeRejectedUChkEdt;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor IncludeCompletedUChkEdt;

		/// <summary>
		/// Subscribers are called from the end of ultraTree1_AfterSelect with this control, the
		/// active case (possibly null) and whether the parent case changed.
		/// </summary>
		public event After_SelectionChanged After_SelectionChangedHandler
		{
			add { m_afterSelectionChanged += value; }
			remove { m_afterSelectionChanged -= value; }
		}

		#region "Class Level Variables"

		/// <summary>
		/// Case node seen at the previous selection change, compared by reference to compute
		/// caseChanged. It is updated only while a selection subscriber exists.
		/// </summary>
		RallatoCaseNode m_lastSelectedCaseNode = null;
		
		/// <summary>
		/// Backing delegate for After_SelectionChangedHandler; null until the first subscriber is
		/// added.
		/// </summary>
		After_SelectionChanged m_afterSelectionChanged = null;

		/// <summary>
		/// The current model; changed only through the TreatmentCases setter so that the
		/// InfoChanged subscription stays paired with it.
		/// </summary>
		POA.Progress.TxCases.TreatmentCases m_patientTreatments = null;

		/// <summary>
		/// Comparers reused by every Compare call: m_caseSorter for root case nodes, m_procSorter
		/// for procedures within a case.
		/// </summary>
		TxCaseComparer m_caseSorter = new TxCaseComparer();
		ProcedureVisitComparer m_procSorter = new ProcedureVisitComparer();

		#endregion

        /// <summary>
        /// Builds the controls and wires idle handling, sorting and the context menu; the tree
        /// stays empty until TreatmentCases is assigned.
        /// </summary>
        public TxCaseSetup()
		{
			// A failure in any step is reported in a message box and the constructor still
			// returns, so the later steps in this block may not have run.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
                // Application.Idle is a static event, so this subscription keeps the control
                // reachable until Dispose removes it.
                Application.Idle += new EventHandler(OnIdle);
				// Case icons must be available before any SetupCaseNode call asks TxCaseHelper for
				// them.
				TxCaseHelper.PopulatePSImages();

				// The tree sorts siblings through this class's Compare, so node order comes from
				// the comparers and not from insertion order.
				ultraTree1.Override.SortComparer = this;
				ultraTree1.Override.Sort = SortType.Ascending;

                // The menu items must exist before the popup handler adds them, and the tree
                // control is the one that shows contextMenuCase on right-click.
                CreateContextMenus();
                ultraTree1.Nodes.Control.ContextMenu = contextMenuCase;
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, "Unable to load  treatment case setup control.");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing a new delegate works because delegates compare equal when target and
				// method match, so the handler added in the constructor is removed.
				Application.Idle -= new EventHandler(OnIdle);
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposes child controls and releases the window handle.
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
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Case");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Link Cases");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CaseStatusMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Set Case Priority");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Up");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Down");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand All");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Collapse All");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool167 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Case");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            ResourceManager resources = new ResourceManager(typeof(TxCaseSetup));
            Infragistics.Win.Appearance appearance839 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool170 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Case");
            Infragistics.Win.Appearance appearance849 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance850 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool173 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Up");
            Infragistics.Win.Appearance appearance851 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance852 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool174 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Down");
            Infragistics.Win.Appearance appearance853 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance854 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool175 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Case Presentation");
            Infragistics.Win.Appearance appearance855 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance856 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CaseStatusMenu");
            Infragistics.Win.Appearance appearance857 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool176 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Created");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool177 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Printed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool178 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pre-Auth (Prim)");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool179 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pre-Auth (Sec)");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool180 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Follow-Up Made");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool181 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Referred");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool182 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Proposed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool183 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Accepted");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool184 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rejected");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool185 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Completed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool186 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Created");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool187 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Printed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool188 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pre-Auth (Prim)");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool189 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pre-Auth (Sec)");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool190 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Fees Updated");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool191 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Case Expired");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool192 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Accepted");
            Infragistics.Win.Appearance appearance858 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance859 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool193 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rejected");
            Infragistics.Win.Appearance appearance860 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance861 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool194 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Completed");
            Infragistics.Win.Appearance appearance862 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance863 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool195 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Proposed");
            Infragistics.Win.Appearance appearance864 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance865 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Set Case Priority");
            Infragistics.Win.Appearance appearance866 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool196 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Immediate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool197 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eventual");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool198 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Optional");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool199 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NONE");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool200 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Immediate");
            Infragistics.Win.Appearance appearance867 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool201 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eventual");
            Infragistics.Win.Appearance appearance868 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool202 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Optional");
            Infragistics.Win.Appearance appearance869 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool203 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NONE");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Link Cases");
            Infragistics.Win.Appearance appearance870 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance871 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool204 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Link Selected Cases");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool205 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set as Recommended Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool206 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Selected Link");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool207 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Link Selected Cases");
            Infragistics.Win.Appearance appearance872 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance873 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool208 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Selected Link");
            Infragistics.Win.Appearance appearance874 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance875 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool209 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set as Recommended Case");
            Infragistics.Win.Appearance appearance876 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance877 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool210 = new Infragistics.Win.UltraWinToolbars.ButtonTool("E-mailed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool211 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Follow-Up Made");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool212 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Referred");
            Infragistics.Win.Appearance appearance878 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance879 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool213 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool214 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Case");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool19 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Link Cases");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool20 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CaseStatusMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool21 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Set Case Priority");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool215 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Up");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool216 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Down");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool217 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand All");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool218 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Collapse All");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool23 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
            Infragistics.Win.Appearance appearance880 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance881 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool219 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Treatment Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool220 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Treatment Case Report");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool221 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Practice Treatment Case Report");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool222 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Treatment Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool223 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Treatment Case Report");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool224 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Practice Treatment Case Report");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool225 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand All");
            Infragistics.Win.Appearance appearance882 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool226 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Collapse All");
            Infragistics.Win.Appearance appearance883 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance884 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
            Infragistics.Win.UltraWinTree.Override _override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance885 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance886 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance887 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance888 = new Infragistics.Win.Appearance();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.TxCaseSetup_Fill_Panel = new System.Windows.Forms.Panel();
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.DeleteVisitBtn = new Infragistics.Win.Misc.UltraButton();
            this.CreateVisitBtn = new Infragistics.Win.Misc.UltraButton();
            this.IncludeRejectedUChkEdt = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.IncludeCompletedUChkEdt = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._TxCaseSetup_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxCaseSetup_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxCaseSetup_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuCase = new System.Windows.Forms.ContextMenu();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.TxCaseSetup_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            this.panel1.SuspendLayout();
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
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.ShowInToolbarList = false;
            ultraToolbar1.Text = "Case Setup";
            buttonTool19.InstanceProps.RecentlyUsed = false;
            buttonTool21.InstanceProps.RecentlyUsed = false;
            popupMenuTool8.InstanceProps.RecentlyUsed = false;
            popupMenuTool9.InstanceProps.IsFirstInGroup = true;
            popupMenuTool9.InstanceProps.RecentlyUsed = false;
            popupMenuTool11.InstanceProps.RecentlyUsed = false;
            buttonTool76.InstanceProps.IsFirstInGroup = true;
            buttonTool76.InstanceProps.RecentlyUsed = false;
            buttonTool79.InstanceProps.RecentlyUsed = false;
            popupMenuTool14.InstanceProps.IsFirstInGroup = true;
            popupMenuTool14.InstanceProps.RecentlyUsed = false;
            buttonTool69.InstanceProps.RecentlyUsed = false;
            buttonTool70.InstanceProps.RecentlyUsed = false;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool19,
            buttonTool21,
            popupMenuTool8,
            popupMenuTool9,
            popupMenuTool11,
            buttonTool76,
            buttonTool79,
            popupMenuTool14,
            buttonTool69,
            buttonTool70});
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            appearance46.Image = ((object)(resources.GetObject("appearance1.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool167)).SharedProps)).AppearancesLarge.Appearance = appearance46;
            appearance839.Image = ((object)(resources.GetObject("appearance2.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool167)).SharedProps)).AppearancesSmall.Appearance = appearance839;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool167)).SharedProps)).Caption = "New Case";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool167)).SharedProps.Category = "Case Menu";
            appearance849.Image = ((object)(resources.GetObject("appearance3.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool170)).SharedProps)).AppearancesLarge.Appearance = appearance849;
            appearance850.Image = ((object)(resources.GetObject("appearance4.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool170)).SharedProps)).AppearancesSmall.Appearance = appearance850;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool170)).SharedProps)).Caption = "Delete Case";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool170)).SharedProps.Category = "Case Menu";
            appearance851.Image = ((object)(resources.GetObject("appearance5.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool173)).SharedProps)).AppearancesLarge.Appearance = appearance851;
            appearance852.Image = ((object)(resources.GetObject("appearance6.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool173)).SharedProps)).AppearancesSmall.Appearance = appearance852;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool173)).SharedProps)).Caption = "Move Case Up";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool173)).SharedProps.Category = "Case Menu";
            appearance853.Image = ((object)(resources.GetObject("appearance7.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool174)).SharedProps)).AppearancesLarge.Appearance = appearance853;
            appearance854.Image = ((object)(resources.GetObject("appearance8.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool174)).SharedProps)).AppearancesSmall.Appearance = appearance854;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool174)).SharedProps)).Caption = "Move Case Down";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool174)).SharedProps.Category = "Case Menu";
            appearance855.Image = ((object)(resources.GetObject("appearance9.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool175)).SharedProps)).AppearancesLarge.Appearance = appearance855;
            appearance856.Image = ((object)(resources.GetObject("appearance10.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool175)).SharedProps)).AppearancesSmall.Appearance = appearance856;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool175)).SharedProps)).Caption = "Case Presentation";
            popupMenuTool15.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance857.Image = ((object)(resources.GetObject("appearance11.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool15)).SharedProps)).AppearancesSmall.Appearance = appearance857;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool15)).SharedProps)).Caption = "Update Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool15)).SharedProps.Category = "Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool15)).SharedProps)).DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool181)).InstanceProps.IsFirstInGroup = true;
            ((Infragistics.Win.UltraWinToolbars.PopupToolBase)(popupMenuTool15)).Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool176,
            buttonTool177,
            buttonTool178,
            buttonTool179,
            buttonTool180,
            buttonTool181,
            buttonTool182,
            buttonTool183,
            buttonTool184,
            buttonTool185});
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool186)).SharedProps)).Caption = "Created";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool186)).SharedProps.Category = "Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool187)).SharedProps)).Caption = "Printed";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool187)).SharedProps.Category = "Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool188)).SharedProps)).Caption = "Pre-Auth (Prim)";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool188)).SharedProps.Category = "Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool189)).SharedProps)).Caption = "Pre-Auth (Sec)";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool189)).SharedProps.Category = "Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool190)).SharedProps)).Caption = "Fees Updated";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool190)).SharedProps.Category = "Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool191)).SharedProps)).Caption = "Case Expired";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool191)).SharedProps.Category = "Case Status";
            appearance858.Image = ((object)(resources.GetObject("appearance12.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool192)).SharedProps)).AppearancesLarge.Appearance = appearance858;
            appearance859.Image = ((object)(resources.GetObject("appearance13.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool192)).SharedProps)).AppearancesSmall.Appearance = appearance859;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool192)).SharedProps)).Caption = "Accepted";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool192)).SharedProps.Category = "Case Status";
            appearance860.Image = ((object)(resources.GetObject("appearance14.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool193)).SharedProps)).AppearancesLarge.Appearance = appearance860;
            appearance861.Image = ((object)(resources.GetObject("appearance15.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool193)).SharedProps)).AppearancesSmall.Appearance = appearance861;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool193)).SharedProps)).Caption = "Rejected";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool193)).SharedProps.Category = "Case Status";
            appearance862.Image = ((object)(resources.GetObject("appearance16.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool194)).SharedProps)).AppearancesLarge.Appearance = appearance862;
            appearance863.Image = ((object)(resources.GetObject("appearance17.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool194)).SharedProps)).AppearancesSmall.Appearance = appearance863;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool194)).SharedProps)).Caption = "Completed";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool194)).SharedProps.Category = "Case Status";
            appearance864.Image = ((object)(resources.GetObject("appearance18.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool195)).SharedProps)).AppearancesLarge.Appearance = appearance864;
            appearance865.Image = ((object)(resources.GetObject("appearance19.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool195)).SharedProps)).AppearancesSmall.Appearance = appearance865;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool195)).SharedProps)).Caption = "Proposed";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool195)).SharedProps.Category = "Case Status";
            popupMenuTool16.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance866.Image = ((object)(resources.GetObject("appearance20.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool16)).SharedProps)).AppearancesSmall.Appearance = appearance866;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool16)).SharedProps)).Caption = "Set Case Severity";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool16)).SharedProps.Category = "Case Priority";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool16)).SharedProps)).DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool199)).InstanceProps.IsFirstInGroup = true;
            ((Infragistics.Win.UltraWinToolbars.PopupToolBase)(popupMenuTool16)).Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool196,
            buttonTool197,
            buttonTool198,
            buttonTool199});
            appearance867.Image = ((object)(resources.GetObject("appearance21.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool200)).SharedProps)).AppearancesSmall.Appearance = appearance867;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool200)).SharedProps)).Caption = "Immediate";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool200)).SharedProps.Category = "Case Priority";
            appearance868.Image = ((object)(resources.GetObject("appearance22.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool201)).SharedProps)).AppearancesSmall.Appearance = appearance868;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool201)).SharedProps)).Caption = "Eventual (Future)";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool201)).SharedProps.Category = "Case Priority";
            appearance869.Image = ((object)(resources.GetObject("appearance23.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool202)).SharedProps)).AppearancesSmall.Appearance = appearance869;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool202)).SharedProps)).Caption = "Optional";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool202)).SharedProps.Category = "Case Priority";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool203)).SharedProps)).Caption = "NONE";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool203)).SharedProps.Category = "Case Priority";
            popupMenuTool17.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance870.Image = ((object)(resources.GetObject("appearance24.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool17)).SharedProps)).AppearancesLarge.Appearance = appearance870;
            appearance871.Image = ((object)(resources.GetObject("appearance25.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool17)).SharedProps)).AppearancesSmall.Appearance = appearance871;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool17)).SharedProps)).Caption = "Link Alternate Cases";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool17)).SharedProps.Category = "Link Cases";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool17)).SharedProps)).DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            ((Infragistics.Win.UltraWinToolbars.PopupToolBase)(popupMenuTool17)).Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool204,
            buttonTool205,
            buttonTool206});
            appearance872.Image = ((object)(resources.GetObject("appearance26.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool207)).SharedProps)).AppearancesLarge.Appearance = appearance872;
            appearance873.Image = ((object)(resources.GetObject("appearance27.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool207)).SharedProps)).AppearancesSmall.Appearance = appearance873;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool207)).SharedProps)).Caption = "Link Alternate Cases…";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool207)).SharedProps.Category = "Link Cases";
            appearance874.Image = ((object)(resources.GetObject("appearance28.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool208)).SharedProps)).AppearancesLarge.Appearance = appearance874;
            appearance875.Image = ((object)(resources.GetObject("appearance29.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool208)).SharedProps)).AppearancesSmall.Appearance = appearance875;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool208)).SharedProps)).Caption = "Unlink Selected Case";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool208)).SharedProps.Category = "Link Cases";
            appearance876.Image = ((object)(resources.GetObject("appearance30.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool209)).SharedProps)).AppearancesLarge.Appearance = appearance876;
            appearance877.Image = ((object)(resources.GetObject("appearance31.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool209)).SharedProps)).AppearancesSmall.Appearance = appearance877;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool209)).SharedProps)).Caption = "Set as Recommended Case";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool209)).SharedProps.Category = "Link Cases";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool210)).SharedProps)).Caption = "E-mailed";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool210)).SharedProps.Category = "Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool211)).SharedProps)).Caption = "Follow-Up Made";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool211)).SharedProps.Category = "Case Status";
            appearance878.Image = ((object)(resources.GetObject("appearance32.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool212)).SharedProps)).AppearancesLarge.Appearance = appearance878;
            appearance879.Image = ((object)(resources.GetObject("appearance33.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool212)).SharedProps)).AppearancesSmall.Appearance = appearance879;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool212)).SharedProps)).Caption = "Referred";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool212)).SharedProps.Category = "Case Status";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool18)).SharedProps)).Caption = "Case";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool18)).SharedProps.Category = "Case Menu";
            ((Infragistics.Win.UltraWinToolbars.PopupToolBase)(popupMenuTool18)).Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool213,
            buttonTool214,
            popupMenuTool19,
            popupMenuTool20,
            popupMenuTool21,
            buttonTool215,
            buttonTool216,
            popupMenuTool22,
            buttonTool217,
            buttonTool218});
            popupMenuTool23.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance880.Image = ((object)(resources.GetObject("appearance34.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool23)).SharedProps)).AppearancesLarge.Appearance = appearance880;
            appearance881.Image = ((object)(resources.GetObject("appearance35.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool23)).SharedProps)).AppearancesSmall.Appearance = appearance881;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool23)).SharedProps)).Caption = "Print";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool23)).SharedProps.Category = "Print";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(popupMenuTool23)).SharedProps)).DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            ((Infragistics.Win.UltraWinToolbars.PopupToolBase)(popupMenuTool23)).Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool219,
            buttonTool220,
            buttonTool221});
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool222)).SharedProps)).Caption = "Print Treatment &Case...";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool222)).SharedProps.Category = "Print";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool223)).SharedProps)).Caption = "Patient Treatment C&ase Report...";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool223)).SharedProps.Category = "Print";
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool224)).SharedProps)).Caption = "P&ractice Treatment Case Report...";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool224)).SharedProps.Category = "Print";
            appearance882.Image = ((object)(resources.GetObject("appearance36.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool225)).SharedProps)).AppearancesSmall.Appearance = appearance882;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool225)).SharedProps)).Caption = "Expand All";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool225)).SharedProps.Category = "Case Menu";
            appearance883.Image = ((object)(resources.GetObject("appearance37.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool226)).SharedProps)).AppearancesSmall.Appearance = appearance883;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool226)).SharedProps)).Caption = "Collapse All";
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(buttonTool226)).SharedProps.Category = "Case Menu";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool167,
            buttonTool170,
            buttonTool173,
            buttonTool174,
            buttonTool175,
            popupMenuTool15,
            buttonTool186,
            buttonTool187,
            buttonTool188,
            buttonTool189,
            buttonTool190,
            buttonTool191,
            buttonTool192,
            buttonTool193,
            buttonTool194,
            buttonTool195,
            popupMenuTool16,
            buttonTool200,
            buttonTool201,
            buttonTool202,
            buttonTool203,
            popupMenuTool17,
            buttonTool207,
            buttonTool208,
            buttonTool209,
            buttonTool210,
            buttonTool211,
            buttonTool212,
            popupMenuTool18,
            popupMenuTool23,
            buttonTool222,
            buttonTool223,
            buttonTool224,
            buttonTool225,
            buttonTool226});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // TxCaseSetup_Fill_Panel
            // 
            this.TxCaseSetup_Fill_Panel.Controls.Add(this.ultraTree1);
            this.TxCaseSetup_Fill_Panel.Controls.Add(this.panel1);
            this.TxCaseSetup_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.TxCaseSetup_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxCaseSetup_Fill_Panel.Location = new System.Drawing.Point(0, 83);
            this.TxCaseSetup_Fill_Panel.Name = "TxCaseSetup_Fill_Panel";
            this.TxCaseSetup_Fill_Panel.Size = new System.Drawing.Size(288, 228);
            this.TxCaseSetup_Fill_Panel.TabIndex = 0;
            // 
            // ultraTree1
            // 
            this.ultraTree1.AllowDrop = true;
            appearance884.BackColor = System.Drawing.SystemColors.Window;
            this.ultraTree1.Appearance = appearance884;
            this.ultraTree1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraTree1.ColumnSettings.RootColumnSet = ultraTreeColumnSet1;
            this.ultraTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTree1.HideSelection = false;
            this.ultraTree1.ImageList = this.imageList1;
            this.ultraTree1.Location = new System.Drawing.Point(0, 0);
            this.ultraTree1.Name = "ultraTree1";
            this.ultraTree1.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            appearance885.BackColor = System.Drawing.SystemColors.Highlight;
            appearance885.ForeColor = System.Drawing.SystemColors.HighlightText;
            _override2.ActiveNodeAppearance = appearance885;
            _override2.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            appearance886.FontData.UnderlineAsString = "False";
            _override2.HotTrackingNodeAppearance = appearance886;
            _override2.Multiline = Infragistics.Win.DefaultableBoolean.True;
            _override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.ultraTree1.Override = _override2;
            this.ultraTree1.RightImagesSize = new System.Drawing.Size(24, 24);
            this.ultraTree1.Size = new System.Drawing.Size(288, 172);
            this.ultraTree1.TabIndex = 7;
            this.ultraTree1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
            this.ultraTree1.BeforeLabelEdit += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.ultraTree1_BeforeLabelEdit);
            this.ultraTree1.AfterLabelEdit += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree1_AfterLabelEdit);
            this.ultraTree1.ValidateLabelEdit += new Infragistics.Win.UltraWinTree.ValidateLabelEditEventHandler(this.ultraTree1_ValidateLabelEdit_1);
            this.ultraTree1.DoubleClick += new System.EventHandler(this.ultraTree1_DoubleClick);
            this.ultraTree1.DragDrop += new System.Windows.Forms.DragEventHandler(this.ultraTree1_DragDrop);
            this.ultraTree1.DragOver += new System.Windows.Forms.DragEventHandler(this.ultraTree1_DragOver);
            this.ultraTree1.SelectionDragStart += new System.EventHandler(this.ultraTree1_SelectionDragStart);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DeleteVisitBtn);
            this.panel1.Controls.Add(this.CreateVisitBtn);
            this.panel1.Controls.Add(this.IncludeRejectedUChkEdt);
            this.panel1.Controls.Add(this.IncludeCompletedUChkEdt);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 172);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(288, 56);
            this.panel1.TabIndex = 0;
            // 
            // DeleteVisitBtn
            // 
            this.DeleteVisitBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance887.Image = ((object)(resources.GetObject("appearance41.Image")));
            appearance887.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance887.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.DeleteVisitBtn.Appearance = appearance887;
            this.DeleteVisitBtn.Enabled = false;
            this.DeleteVisitBtn.FlatMode = true;
            this.DeleteVisitBtn.Location = new System.Drawing.Point(248, 8);
            this.DeleteVisitBtn.Name = "DeleteVisitBtn";
            this.DeleteVisitBtn.Size = new System.Drawing.Size(30, 30);
            this.DeleteVisitBtn.TabIndex = 3;
            this.toolTip1.SetToolTip(this.DeleteVisitBtn, "Delete Visit");
            this.DeleteVisitBtn.Click += new System.EventHandler(this.DeleteVisitBtn_Click);
            // 
            // CreateVisitBtn
            // 
            this.CreateVisitBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance888.Image = ((object)(resources.GetObject("appearance42.Image")));
            appearance888.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance888.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.CreateVisitBtn.Appearance = appearance888;
            this.CreateVisitBtn.Enabled = false;
            this.CreateVisitBtn.FlatMode = true;
            this.CreateVisitBtn.Location = new System.Drawing.Point(216, 8);
            this.CreateVisitBtn.Name = "CreateVisitBtn";
            this.CreateVisitBtn.Size = new System.Drawing.Size(30, 30);
            this.CreateVisitBtn.TabIndex = 2;
            this.toolTip1.SetToolTip(this.CreateVisitBtn, "Create Visit");
            this.CreateVisitBtn.Click += new System.EventHandler(this.CreateVisitBtn_Click);
            // 
            // IncludeRejectedUChkEdt
            // 
            this.IncludeRejectedUChkEdt.Checked = true;
            this.IncludeRejectedUChkEdt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncludeRejectedUChkEdt.Location = new System.Drawing.Point(8, 26);
            this.IncludeRejectedUChkEdt.Name = "IncludeRejectedUChkEdt";
            this.IncludeRejectedUChkEdt.Size = new System.Drawing.Size(146, 14);
            this.IncludeRejectedUChkEdt.TabIndex = 1;
            this.IncludeRejectedUChkEdt.Text = "Include Rejected Cases";
            this.IncludeRejectedUChkEdt.CheckedChanged += new System.EventHandler(this.IncludeRejectedUChkEdt_CheckedChanged);
            // 
            // IncludeCompletedUChkEdt
            // 
            this.IncludeCompletedUChkEdt.Checked = true;
            this.IncludeCompletedUChkEdt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncludeCompletedUChkEdt.Location = new System.Drawing.Point(8, 8);
            this.IncludeCompletedUChkEdt.Name = "IncludeCompletedUChkEdt";
            this.IncludeCompletedUChkEdt.Size = new System.Drawing.Size(152, 14);
            this.IncludeCompletedUChkEdt.TabIndex = 0;
            this.IncludeCompletedUChkEdt.Text = "Include Completed Cases";
            this.IncludeCompletedUChkEdt.CheckedChanged += new System.EventHandler(this.IncludeCompletedUChkEdt_CheckedChanged);
            // 
            // _TxCaseSetup_Toolbars_Dock_Area_Left
            // 
            this._TxCaseSetup_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._TxCaseSetup_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._TxCaseSetup_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TxCaseSetup_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxCaseSetup_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 83);
            this._TxCaseSetup_Toolbars_Dock_Area_Left.Name = "_TxCaseSetup_Toolbars_Dock_Area_Left";
            this._TxCaseSetup_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 228);
            this._TxCaseSetup_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxCaseSetup_Toolbars_Dock_Area_Right
            // 
            this._TxCaseSetup_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._TxCaseSetup_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._TxCaseSetup_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TxCaseSetup_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxCaseSetup_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(288, 83);
            this._TxCaseSetup_Toolbars_Dock_Area_Right.Name = "_TxCaseSetup_Toolbars_Dock_Area_Right";
            this._TxCaseSetup_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 228);
            this._TxCaseSetup_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxCaseSetup_Toolbars_Dock_Area_Top
            // 
            this._TxCaseSetup_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._TxCaseSetup_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._TxCaseSetup_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TxCaseSetup_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxCaseSetup_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._TxCaseSetup_Toolbars_Dock_Area_Top.Name = "_TxCaseSetup_Toolbars_Dock_Area_Top";
            this._TxCaseSetup_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(288, 83);
            this._TxCaseSetup_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxCaseSetup_Toolbars_Dock_Area_Bottom
            // 
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 311);
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.Name = "_TxCaseSetup_Toolbars_Dock_Area_Bottom";
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(288, 0);
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // contextMenuCase
            // 
            this.contextMenuCase.Popup += new System.EventHandler(this.contextMenuCase_Popup);
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.AutoPopDelay = 2000;
            // 
            // TxCaseSetup
            // 
            this.Controls.Add(this.TxCaseSetup_Fill_Panel);
            this.Controls.Add(this._TxCaseSetup_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TxCaseSetup_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TxCaseSetup_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._TxCaseSetup_Toolbars_Dock_Area_Bottom);
            this.Name = "TxCaseSetup";
            this.Size = new System.Drawing.Size(288, 311);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.TxCaseSetup_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Having the same name as Component.DesignMode, this property is what code in this class
		/// reads, so Populate uses the process-name test rather than the component site.
		/// </summary>
		public bool DesignMode
		{
			get
			{
                // Designer detection by host process name: true only when running inside Visual
                // Studio, where node building is skipped.
                return Process.GetCurrentProcess().ProcessName == "devenv";
			}
		}

		/// <summary>
		/// Rebuilds every case node from treatments and enables or disables the whole control.
		/// Repopulating tells it whether the caller will restore the selection afterwards.
		/// </summary>
		private void Populate(POA.Progress.TxCases.TreatmentCases treatments, bool Repopulating)
		{
			// Clearing first means a null treatments argument leaves an empty tree.
			ultraTree1.Nodes.Clear();

			if ((treatments != null) && !DesignMode)
			{
				// Nodes are added in AllCases order, but the tree places each one through Compare,
				// so the visible order follows the case comparer.
				foreach(POA.Progress.TxCases.TxCase tc in treatments.AllCases)
				{
					AddTxCaseNode(tc);
				}
			}

			// The whole control is enabled only when there is data for a valid patient, so every
			// command assumes a valid patient.
			if (treatments != null && treatments.Progress.Patient.IsValidPatient)
				Enabled = true;
			else
				Enabled = false;

			// On a repopulate, the caller restores the previous selection itself, so the first
			// node is only auto-selected on a fresh populate.
			if (!Repopulating && ultraTree1.Nodes.Count > 0)
			{
				// Example: after a fresh populate with cases A and B sorted in that order, A
				// becomes both active and selected, which fires AfterSelect and refreshes the
				// command states.
				ultraTree1.ActiveNode = ultraTree1.Nodes[0];    // the selected case is the current one
				ultraTree1.Nodes[0].Selected = true;
			}
		}

		/// <summary>
		/// Rebuilds the tree like Populate but keeps the user's view: selected nodes and the
		/// expansion of expanded or selected cases are carried over by id.
		/// </summary>
		private void Repopulate(POA.Progress.TxCases.TreatmentCases treatments)
		{
			// These lists hold the old node objects across Populate; they are disposed only after
			// their ids and expansion have been read.
			ArrayList caseNodes = new ArrayList();
			ArrayList selectedNodes = new ArrayList();

			// Selection is captured as the old node objects and then remapped by id, because
			// Populate replaces every node. A selected procedure is found again by ProcedureId and
			// a selected case by CaseId.
			foreach(RallatoNode node in ultraTree1.SelectedNodes)
				selectedNodes.Add(node);

			// When nothing is selected, the active node stands in for the selection so that focus
			// survives the rebuild.
			if (selectedNodes.Count == 0 && ActiveNode != null)
				selectedNodes.Add(ActiveNode);

			foreach(RallatoCaseNode caseNode in ultraTree1.Nodes)
				caseNodes.Add(caseNode);

			// The old case nodes are captured before Populate clears the tree. They are still read
			// afterwards, so their expansion state can be carried over by CaseId onto the freshly
			// built nodes, and only then are they disposed.
			Populate(treatments, true);

			// Example: case 7 was expanded and case 9 was collapsed but selected. After the
			// rebuild, the new node for case 7 is expanded and the new node for case 9 gets
			// Expanded = false, its old value.
			foreach(RallatoCaseNode node in caseNodes)
			{
				RallatoCaseNode newCaseNode;

				if (node.Expanded || node.Selected)
				{
					// A case deleted in the model returns null here and is simply skipped.
					newCaseNode = FindCaseNodeById(node.Case.CaseId);
					if (newCaseNode != null)
						newCaseNode.Expanded = node.Expanded;
				}

				node.Dispose();
			}

			// When several nodes were selected, each found node in turn becomes the active node,
			// so the last one found ends up active.
			foreach(RallatoNode node in selectedNodes)
			{
				RallatoNode newNode = null;

				// Procedure nodes are checked first; a node that is neither type leaves newNode
				// null and takes the fallback branch.
				if ( node is RallatoProcNode )
					newNode = FindProcNodeById( ((RallatoProcNode)node).Procedure.ProcedureId);
				else if ( node is RallatoCaseNode )
					newNode = FindCaseNodeById( (node as RallatoCaseNode).Case.CaseId );

				if (newNode != null)
				{
					ultraTree1.ActiveNode = newNode;
					newNode.Selected = true;
				}
				else if (ultraTree1.Nodes.Count > 0)
				{
					// If a previously selected item no longer exists, selection falls back to the
					// first case node (a patient with no cases has none).
					ultraTree1.ActiveNode = ultraTree1.Nodes[0];
					ultraTree1.Nodes[0].Selected = true;
				}

				node.Dispose();
			}

			// Covers the case where there was neither a selection nor an active node, such as the
			// first repopulate after an empty tree.
			if (selectedNodes.Count == 0 && ultraTree1.Nodes.Count > 0)
				ultraTree1.Nodes[0].Selected = true;
		}

		/// <summary>
		/// Creates and configures a root node for one case. It is used by Populate and for single
		/// additions reported through NewItemsAdded.
		/// </summary>
		private void AddTxCaseNode(POA.Progress.TxCases.TxCase addMe)
		{
			RallatoCaseNode caseNode = new RallatoCaseNode(addMe);
			// Setup runs before the node is added, so its appearance, visibility and procedure
			// children are in place when the tree sorts it in.
			SetupCaseNode(caseNode);

			// The node is placed by the tree's sort comparer, so it can appear anywhere among the
			// root nodes.
			ultraTree1.Nodes.Add(caseNode);
		}

		/// <summary>
		/// Applies the default-case styling, the filter visibility, the icons, the alternate-set
		/// badge and the procedure children to one case node.
		/// </summary>
		private void SetupCaseNode(RallatoCaseNode setupCaseNode)
		{
			// Only the default case is drawn bold in royal blue; other cases keep the tree's
			// default appearance.
			if (setupCaseNode.Case.IsDefaultCase)
			{
				setupCaseNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
				setupCaseNode.Override.NodeAppearance.ForeColor = Color.RoyalBlue;
			}

			// Completed and Rejected cases start hidden when their "Include" checkbox is cleared.
			// The checkbox handlers later toggle only the Visible flag, without rebuilding the
			// tree.
			if ( (setupCaseNode.caseStatus == ECaseStatus.Completed) && !IncludeCompletedUChkEdt.Checked ||
					(setupCaseNode.caseStatus == ECaseStatus.Rejected && !IncludeRejectedUChkEdt.Checked) )

				setupCaseNode.Visible = false;
			
			// The collapsed and expanded icons both come from priority and status, with the last
			// argument choosing the expanded variant.
			setupCaseNode.Override.NodeAppearance.Image = TxCaseHelper.GetIconForCase(setupCaseNode.casePriority, setupCaseNode.caseStatus, false);
			setupCaseNode.Override.ExpandedNodeAppearance.Image = TxCaseHelper.GetIconForCase(setupCaseNode.casePriority, setupCaseNode.caseStatus, true);

			// Label editing is turned on per case node; BeforeLabelEdit cancels edits on any other
			// node.
			setupCaseNode.Override.LabelEdit = DefaultableBoolean.True;

			// Clearing first keeps a repeated setup from stacking a second link badge on the node.
			setupCaseNode.RightImages.Clear();
			AlternateCaseSet acs = setupCaseNode.Case.AlternateCaseSet;
			if (acs != null)
			{
				// The link badge colour comes from the alternate set, so all linked cases show the
				// same colour. The badge also differs for the recommended case.
				setupCaseNode.RightImages.Add(TxCaseHelper.GetCaseLinkBitmap(acs.Color, setupCaseNode.Case.IsRecommended) );
			}

			// Children are rebuilt from FilteredProcedures each time, so this method can also be
			// used to refresh an existing node.
			setupCaseNode.Nodes.Clear();
			foreach(IProgressItemContainer ipc in setupCaseNode.Case.FilteredProcedures )
			{
				// Every item in FilteredProcedures is cast to ProcedureContainer, so any other
				// IProgressItemContainer type would throw here.
				ProcedureContainer procC = (ProcedureContainer)ipc;
				AddProcNode(setupCaseNode, procC);
			}
			// Child levels allow only single selection, while the root level uses the Extended
			// selection set on the tree Override.
			setupCaseNode.Nodes.Override.SelectionType = SelectType.Single;
		}

		/// <summary>
		/// Adds a procedure under its case node only when it is treatment-planned; others are
		/// skipped without a node.
		/// </summary>
		private void AddProcNode(RallatoCaseNode parent, ProcedureContainer pc)
		{
			// Only treatment-planned procedures get nodes, so FilteredProcedures can contain items
			// that are never shown.
			if (pc.IsTreatementPlanned)
			{
				RallatoProcNode procNode = new RallatoProcNode(pc);
				// The procedure node is set up before it is added, so its visit badge is present
				// when the tree sorts it among its siblings.
				SetupProcNode(procNode);
				parent.Nodes.Add(procNode);
			}
		}

		/// <summary>
		/// Draws the visit badge and restricts selection below the procedure node.
		/// </summary>
		private void SetupProcNode(RallatoProcNode setupNode)
		{
			setupNode.LeftImages.Clear();
			// Visit number 0 means no visit. Both 0 and 999 get no visit badge, and any other
			// positive number is drawn as a coloured numbered tile.
			if (setupNode.Procedure.TxCaseVistNumber > 0 && setupNode.Procedure.TxCaseVistNumber != 999)
			{
				// The badge shows the visit number on the visit colour. For example, visit 2 with
				// a dark blue colour gives a tile reading "2" in white text.
				setupNode.LeftImages.Add(GetVisitBitmap(setupNode.Procedure.TxCaseVistNumber.ToString(),
										setupNode.Procedure.TxCaseVisitColor));
			}

			// Procedure nodes normally have no children; this matches the single-selection rule
			// set on the case level.
			setupNode.Nodes.Override.SelectionType = SelectType.Single;
		}

		#region Class Properties
		/// <summary>
		/// The TreatmentCases property.
		/// </summary>
		public POA.Progress.TxCases.TreatmentCases TreatmentCases
		{
			// Returns the model last assigned, or null before any assignment.
			get { return m_patientTreatments; }
			set
			{
				// The InfoChanged subscription moves with the instance, so events from the
				// previously shown patient's cases no longer reach this control.
				if ((m_patientTreatments != value))
				{
					// The old model is unsubscribed before the new one is subscribed, so only one
					// model's notifications reach the handler at a time.
					if (m_patientTreatments != null)
						m_patientTreatments.InfoChangedEvent -= new InfoChanged(PatientTreatments_InfoChangedEvent);

					if (value != null)
						value.InfoChangedEvent += new InfoChanged(PatientTreatments_InfoChangedEvent);

					// The field is assigned before the handler runs, because the handler reads
					// TreatmentCases to build the tree.
					m_patientTreatments = value;

					// Assigning a new, non-null set raises the ItemRemoved path, so a missing
					// default case is created before the first populate. Assigning null raises
					// PatientChanged, which clears the tree and disables the control.
					if (value != null)
						this.PatientTreatments_InfoChangedEvent(m_patientTreatments, new POAEventArgs(EInfoChangedReason.ObjectCleared));
					else
						this.PatientTreatments_InfoChangedEvent(m_patientTreatments, new POAEventArgs(EInfoChangedReason.NewObjectSelected));

				}

				// The toolbar, visit buttons and filter checkboxes are re-evaluated on every set,
				// even when the value is unchanged.
				ultraToolbarsManager1.Enabled = (m_patientTreatments != null);
				// The visit buttons are enabled here just from having a model; AfterSelect then
				// narrows them to the current selection.
				DeleteVisitBtn.Enabled = (m_patientTreatments != null);
				CreateVisitBtn.Enabled = (m_patientTreatments != null);
				IncludeCompletedUChkEdt.Enabled = (m_patientTreatments != null);
				IncludeRejectedUChkEdt.Enabled = (m_patientTreatments != null);
			}
		}

		/// <summary>
		/// Exposes the tree's live selection collection, not a copy, so it changes as the user
		/// selects.
		/// </summary>
		internal SelectedNodesCollection SelectedNodes
		{
			get { return ultraTree1.SelectedNodes; }
		}

		public RallatoNode ActiveNode
		{
			get
			{
				// The cast relies on every node in the tree being a RallatoNode; it returns null
				// when there is no active node.
				return (RallatoNode)ultraTree1.ActiveNode;
			}
			set
			{
				// Setting only activates the node; it does not select it.
				ultraTree1.ActiveNode = value;
			}
		}

		/// <summary>
		/// The ActiveCase property.
		/// </summary>
		public TxCase ActiveCase
		{
			// Returns the case that owns the active node, whether that node is the case itself or
			// one of its procedures, or null when nothing is active.
			get
			{
				RallatoCaseNode node = ActiveCaseNode;
				return node == null? null : node.Case;
			}

			// Activates and selects the root node whose CaseId matches. value must not be null,
			// and a case with no node in the tree leaves the selection unchanged.
			set 
			{
				foreach(RallatoCaseNode n in ultraTree1.Nodes)
				{
					if (n.Case.CaseId == value.CaseId)
					{
						n.Selected = true;
						ultraTree1.ActiveNode = n;
					}
				}
			}
		}

		/// <summary>
		/// The ActiveCaseNode property.
		/// </summary>
		private RallatoCaseNode ActiveCaseNode
		{
			// Resolves the active node to its case node. Example: with a procedure of case 5
			// active, one step up the two-level tree reaches the case 5 node; with that case node
			// itself active, it is returned directly.
			get
			{
				RallatoCaseNode rnode = null;
				UltraTreeNode node = this.ActiveNode;
				if (node != null)
				{
					if (node.Parent != null)
						 node = node.Parent;

					if (node is RallatoCaseNode)
						rnode = (RallatoCaseNode)node;
				}
				
				return rnode;
			}
		}
		#endregion

		/// <summary>
		/// Linear search of the root nodes by CaseId; returns null when the case has no node, for
		/// example after a rebuild dropped it.
		/// </summary>
		public RallatoCaseNode FindCaseNodeById(int caseId)
		{
			foreach(RallatoCaseNode node in ultraTree1.Nodes)
				if (node.Case.CaseId == caseId)
					return node;

			return null;
		}

		/// <summary>
		/// Searches every case's children for a procedure id and returns the first match, or null.
		/// </summary>
		public RallatoProcNode FindProcNodeById(int procId)
		{
			foreach(RallatoCaseNode cnode in ultraTree1.Nodes)
				foreach ( RallatoProcNode node in cnode.Nodes )
					if (node.ProcedureId == procId)
						return node;

			return null;
		}

		//event handler for our use of the Idle event 
		public void OnIdle(object sender, System.EventArgs e) 
		{	
			// Double-click toggles expansion, except while a label is being edited, so that
			// double-clicking inside the editor does not collapse the node. This is re-evaluated
			// on every idle cycle.
			if (ActiveNode != null)
			{
				// The tree-wide Override is changed, so the setting follows the active node, which
				// is also the node being edited.
				if (ActiveNode.IsEditing)
					ultraTree1.Override.NodeDoubleClickAction = NodeDoubleClickAction.NoEdit;
				else
					ultraTree1.Override.NodeDoubleClickAction = NodeDoubleClickAction.ToggleExpansion; 
			}
		}



		/// <summary>
		/// Runs a toolbar command chosen by the tool's key, not its caption: "Move Up" is captioned
		/// "Move Case Up" but dispatched as "Move Up".
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender,  Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			RallatoNode activateNode = this.ActiveNode;
			string key = e.Tool.Key;

			Cursor oldCursor = null;

			PatientCaseReportBiz patientReportBiz;
			PracticeCaseReportBiz practiceReportBiz;
			TreatmentCaseBiz treatmentCaseReportBiz;

			// Keys with no case below are ignored.
			switch (key)
			{
				// The link and recommend commands share their handlers with the matching context
				// menu items.
				case "Link Selected Cases":  LinkSelectedCases(); break;
				case "Set as Recommended Case":  RecommendCase(this.ActiveCase); break;
				case "Clear Selected Link":  ClearSelectedLink(); break;
				// Reordering applies only to case nodes. The tree re-sorts through the Compare
				// method.
				case "Move Up": if (this.ActiveNode is RallatoCaseNode){ ((RallatoCaseNode)this.ActiveNode).Case.MoveUp(); } break;
				// MoveUp and MoveDown change the model only; the new order appears when the tree
				// next sorts through Compare.
				case "Move Down": if (this.ActiveNode is RallatoCaseNode){ ((RallatoCaseNode)this.ActiveNode).Case.MoveDown(); } break;
				// Creates a case named after the logged user, dated from the future-date
				// calculation and built from the default template, with the active case passed in,
				// possibly null.
				case "New Case":
				{
					if (Password.CheckRights(Password.EPermission.CreateNewTxCase))
					{
						string description;
						if (Password.GetLoggedUserId() == null)
							description = "Case created by user: unknown";
						else
							description = "Case created by user: " + Password.GetLoggedUserId();

						DateTime fdrDate;
						// The new case gets a future date calculated from today and the current
						// FDR setting for this patient.
						TxCaseHelper.CalcFutureDate.GetFutureDate(System.DateTime.Today , out fdrDate, TxCaseHelper.CurrentFDR, TreatmentCases.Progress.Patient.PatientId);
						// The new case is created in the model; the tree gets its node through the
						// model's change notification, not through code here.
						POA.Progress.TxCases.TxCase newCase = m_patientTreatments.CreateNewCase(description, fdrDate,
							TxCaseHelper.DefaultCaseTemplate, this.ActiveCase);

						if (newCase == null)
						{
							MessageBox.Show("Error unable to create new case", "PELNERO Treatment Planner", 
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}

						// The new case is selected and its label edit opened, so it can be renamed
						// straight away.
						this.ActiveCase = newCase;
						// EnterEdit acts on whichever node ActiveCase just made active.
						this.ultraTree1.PerformAction(UltraTreeAction.EnterEdit, false, false);
					}
					break;
				}
				case "Delete Case": DeleteActiveCase(); break;
				// All status keys go through ChangeActiveCaseStatus, which checks the active node
				// type, the user's rights and whether the change is legal.
				case "Proposed":  ChangeActiveCaseStatus(ECaseStatus.Proposed); break;
				case "Accepted": ChangeActiveCaseStatus(ECaseStatus.Accepted); break;
				case "Rejected": ChangeActiveCaseStatus(ECaseStatus.Rejected); break;
				case "Completed": ChangeActiveCaseStatus(ECaseStatus.Completed); break;
				case "Created": ChangeActiveCaseStatus(ECaseStatus.Created); break;
				case "Printed": ChangeActiveCaseStatus(ECaseStatus.Printed); break;
				case "Pre-Auth (Prim)": ChangeActiveCaseStatus(ECaseStatus.PreAuthPrim); break;
				case "Pre-Auth (Sec)": ChangeActiveCaseStatus(ECaseStatus.PreAuthSec); break;
				case "Follow-Up Made": ChangeActiveCaseStatus(ECaseStatus.FollowUpMade); break;
				case "Referred": ChangeActiveCaseStatus(ECaseStatus.Referred); break;
				case "Case Presentation":
				{
					// A proposed status is recorded before the presenter is launched, and the
					// control handle is passed to it as a command-line argument.
					TxCaseHelper.CreateProposedStatus(this.ActiveCase);

					// Example: patient 42, a control handle of 1234 and case 7 give "/ID42
					// /CHND1234/DATE0 /CASEID7".
					string sParams = "/ID" + TreatmentCases.Progress.Patient.PatientId.ToString () + " /CHND" + this.Handle.ToString() +
						"/DATE0" + " /CASEID" + this.ActiveCase.CaseId ;

					Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("Presenter.exe", sParams);
					break;
				}
				// ExpandAllType.Always expands every node, including ones not yet expanded before.
				case "Expand All": this.ultraTree1.ExpandAll(ExpandAllType.Always); break;
				case "Collapse All": this.ultraTree1.CollapseAll(); break;
				// Priority keys call ChangeActiveCasePriority, which skips the database write when
				// the priority is unchanged.
				case "Immediate": ChangeActiveCasePriority(ECasePriority.Immediate); break;
				case "Eventual": ChangeActiveCasePriority(ECasePriority.Eventual); break;
				case "Optional":  ChangeActiveCasePriority(ECasePriority.Optional); break;
				case "NONE": ChangeActiveCasePriority(ECasePriority.None); break;
				case "Print Treatment Case":
				{
					// The single-case report needs an active case; the patient and practice
					// reports below need only the report right.
					if (this.ActiveCase != null && Password.CheckRights(Password.EPermission.GenerateTxCaseReports))
					{
						// A wait cursor is shown while each report runs and the previous cursor is
						// put back afterwards.
						oldCursor = Cursor.Current;
						Cursor.Current = Cursors.WaitCursor;

						treatmentCaseReportBiz = new TreatmentCaseBiz(TxCaseHelper.ParentModule);
						treatmentCaseReportBiz.RunReport(TreatmentCases.Progress.Patient, this.ActiveCase);
						Cursor.Current = oldCursor;
					}

					break;
				}
				case "Patient Treatment Case Report":
				{
					if (Password.CheckRights(Password.EPermission.GenerateTxCaseReports) )
					{
						oldCursor = Cursor.Current;
						Cursor.Current = Cursors.WaitCursor;
						patientReportBiz = new PatientCaseReportBiz();
						patientReportBiz.RunReport(TreatmentCases.Progress.Patient);
						Cursor.Current = oldCursor;
					}

					break;
				}
				case "Practice Treatment Case Report":
				{
					if (Password.CheckRights(Password.EPermission.GenerateTxCaseReports) )
					{
						oldCursor = Cursor.Current;
						Cursor.Current = Cursors.WaitCursor;
						practiceReportBiz = new PracticeCaseReportBiz();
						practiceReportBiz.RunReport();
						Cursor.Current = oldCursor;
					}

					break;
				}
			}
		}

		/// <summary>
		/// Recomputes every selection-dependent toolbar tool, menu item and visit button, then
		/// notifies subscribers.
		/// </summary>
		private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			// The flags are gathered from the selection in one pass and then drive the enabled
			// states below.
			bool legalToModify = true, hasSelectedProc = false, hasSelectedCase = false, visitsUnused = false;
			int hasTxVisitsSelected = 0;

			TxCase selectedCase = null;

			// Delete Visit starts disabled and is re-enabled only by the count check near the end.
			this.DeleteVisitBtn.Enabled = false;

			// Keeps the active node inside the selection, so that ActiveCase and ActiveCaseNode
			// reflect what the user actually selected.
			if (ActiveNode != null && !ActiveNode.Selected && ultraTree1.SelectedNodes.Count > 0)
				ActiveNode = (RallatoNode)ultraTree1.SelectedNodes[0];

			foreach(RallatoNode tnode in ultraTree1.SelectedNodes)
			{
				if (tnode is RallatoProcNode)
				{
					// visitsUnused is set when any selected procedure already has a visit number,
					// and hasTxVisitsSelected counts such procedures.
					if (((RallatoProcNode)tnode).Procedure.TxCaseVistNumber != 0)
					{
						visitsUnused = true;
						hasTxVisitsSelected++;
					}
					hasSelectedProc = true;
				}
				else if (tnode is RallatoCaseNode)
				{
					selectedCase = ((RallatoCaseNode)tnode).Case;
					hasSelectedCase = true;
					// Only the first selected case node drives the case-level toolbar state.
					// Procedure nodes that follow it in the selection are not counted.
					break;
				}
			}

			// Case-level tools depend on the first selected case node; when only procedures are
			// selected, the else branch disables them.
			if (hasSelectedCase && selectedCase != null)
			{
				// Example: for the first case in a list of three, Move Up is disabled and Move
				// Down is enabled.
				this.ultraToolbarsManager1.Tools["Move Up"].SharedProps.Enabled = !selectedCase.IsFirstCase;
				this.ultraToolbarsManager1.Tools["Move Down"].SharedProps.Enabled = !selectedCase.IsLastCase;
				
				// Clear Selected Link and Set as Recommended apply only to cases that belong to an
				// alternate set.
				AlternateCaseSet acs = selectedCase.AlternateCaseSet;
				if (acs != null)
				{
					unlinkCasePopupMenuItem.Enabled = true;
					this.ultraToolbarsManager1.Tools["Clear Selected Link"].SharedProps.Enabled = true;

					// A rejected case can be unlinked but cannot be made the recommended case.
					setRecommendedPopupMenuItem.Enabled = selectedCase.Status != ECaseStatus.Rejected;
					this.ultraToolbarsManager1.Tools["Set as Recommended Case"].SharedProps.Enabled = selectedCase.Status != ECaseStatus.Rejected;
				}
				else
				{
					// Without an alternate set there is nothing to unlink or recommend, so both
					// the toolbar and context menu versions are disabled.
					setRecommendedPopupMenuItem.Enabled = false;
					this.ultraToolbarsManager1.Tools["Set as Recommended Case"].SharedProps.Enabled = false;

					unlinkCasePopupMenuItem.Enabled = false;
					this.ultraToolbarsManager1.Tools["Clear Selected Link"].SharedProps.Enabled = false;
				}

				// A case cannot be linked further if it, or any alternate in its set, is already
				// Completed.
				if (selectedCase.Status == ECaseStatus.Completed || selectedCase.FindAlternateCaseWithStatusOf(ECaseStatus.Completed).Length > 0)
				{
					// The context menu item and the toolbar tool are kept in step here, so the two
					// entry points agree.
					linkCasesPopupMenuItem.Enabled = false;
					this.ultraToolbarsManager1.Tools["Link Selected Cases"].SharedProps.Enabled = false;
				}
				else
				{
					linkCasesPopupMenuItem.Enabled = true;
					this.ultraToolbarsManager1.Tools["Link Selected Cases"].SharedProps.Enabled = true;
				}

			}
			else
			{
				// With no case selected, every case-level link and move command is disabled.
				linkCasesPopupMenuItem.Enabled = false;
				this.ultraToolbarsManager1.Tools["Move Up"].SharedProps.Enabled = false;
				this.ultraToolbarsManager1.Tools["Move Down"].SharedProps.Enabled = false;
				this.ultraToolbarsManager1.Tools["Clear Selected Link"].SharedProps.Enabled = false;
				setRecommendedPopupMenuItem.Enabled = false;
				this.ultraToolbarsManager1.Tools["Set as Recommended Case"].SharedProps.Enabled = false;
				unlinkCasePopupMenuItem.Enabled = false;
				this.ultraToolbarsManager1.Tools["Clear Selected Link"].SharedProps.Enabled = false;
				this.ultraToolbarsManager1.Tools["Link Selected Cases"].SharedProps.Enabled = false;
			}

			// Example: selecting only procedures disables the status, priority, link and delete
			// case tools, while the visit buttons are decided below.
			this.ultraToolbarsManager1.Tools["CaseStatusMenu"].SharedProps.Enabled = hasSelectedCase;
			this.ultraToolbarsManager1.Tools["Set Case Priority"].SharedProps.Enabled = hasSelectedCase;
			this.ultraToolbarsManager1.Tools["Link Cases"].SharedProps.Enabled = hasSelectedCase;
			this.ultraToolbarsManager1.Tools["Delete Case"].SharedProps.Enabled = hasSelectedCase;

			if (hasSelectedProc)
			{
				// legalToModify is always true here, so Create Visit is enabled only when at least
				// one procedure is selected and none of the selected procedures already has a
				// visit number.
				this.CreateVisitBtn.Enabled = !(visitsUnused == legalToModify);
			}
			else
			{
				// A selection with no procedures cannot create a visit.
				this.CreateVisitBtn.Enabled = false;
			}


			// Delete Visit is enabled only when every selected node is a procedure with a nonzero
			// visit number. An empty selection gives 0 == 0, which also enables it.
			if (hasTxVisitsSelected == ultraTree1.SelectedNodes.Count)
			{
				this.DeleteVisitBtn.Enabled = true;
				
			}

			/* raise selection changed event */
			if (this.m_afterSelectionChanged != null)
			{
				// caseChanged is true only when the parent case of the active node differs from
				// the one seen at the previous selection change. Moving between procedures of the
				// same case reports false.
				bool caseChanged = false;
				// Example: moving from a procedure of case 3 to another procedure of case 3
				// reports false; moving on to case 4 reports true.
				if (m_lastSelectedCaseNode != this.ActiveCaseNode)
					caseChanged = true;

				m_lastSelectedCaseNode = this.ActiveCaseNode;

				// ActiveCase is null when no node is active, so subscribers must accept a null
				// case.
				m_afterSelectionChanged(this, this.ActiveCase, caseChanged);
			}
		}

		/// <summary>
		/// Sets the drop effect while dragging over the tree, so the cursor shows where a drop is
		/// accepted.
		/// </summary>
		private void ultraTree1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drops are accepted only over root-level case nodes. Over a procedure node the effect
			// is None, and over empty space the effect is left unchanged.
			RallatoNode node = (RallatoNode)ultraTree1.GetNodeFromPoint(ultraTree1.PointToClient(new Point(e.X, e.Y)));
			if (node != null)
			{
				// Root nodes are case nodes, so Parent being null identifies a case target.
				if (node.Parent == null)
					e.Effect = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
				else
					e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Starts a move drag of the current selection when its first node is a procedure; case
		/// selections are not dragged.
		/// </summary>
		private void ultraTree1_SelectionDragStart(object sender, System.EventArgs e)
		{
			// Only procedure selections can be dragged. The payload is the live
			// SelectedNodesCollection, which DragDrop checks for by type.
			if (ultraTree1.SelectedNodes[0] is RallatoProcNode )
				ultraTree1.DoDragDrop(ultraTree1.SelectedNodes, DragDropEffects.Move);
		}

		/// <summary>
		/// Moves dragged procedures into the case under the drop point, subject to the edit right
		/// and the case's status.
		/// </summary>
		private void ultraTree1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (Password.CheckRights(Password.EPermission.EditTxCase))
			{
				// The hit test uses screen coordinates converted to the tree's client coordinates;
				// a drop on a procedure or empty space does nothing.
				if (ultraTree1.GetNodeFromPoint(ultraTree1.PointToClient(new Point(e.X, e.Y))) is RallatoCaseNode)
				{
					RallatoCaseNode node = (RallatoCaseNode)ultraTree1.GetNodeFromPoint(ultraTree1.PointToClient(new Point(e.X, e.Y)));

					// Cases that are Accepted, Referred or Completed reject dropped procedures.
					if (node.caseStatus == ECaseStatus.Accepted ||
						node.caseStatus == ECaseStatus.Referred ||
						node.caseStatus == ECaseStatus.Completed )
					{
						MessageBox.Show("This Case has been marked as ‘" + node.Case.StatusString + "’\r\n" +
							"and adding additional procedures is restricted.", "PELNERO Treatment Planner", 
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					// Only payloads from this tree's own SelectionDragStart carry a
					// SelectedNodesCollection; any other data is ignored.
					if (e.Data.GetDataPresent(typeof(SelectedNodesCollection)))
					{
						// Events are suspended so that the reassignment triggers one refresh at
						// ResumeEvents instead of one per procedure. ResumeEvents sits after the
						// catch, so it also runs when the reassignment throws.
						m_patientTreatments.SuspendEvents();
						try
						{
							// The procedures are read from the live selection rather than from the
							// drag payload; non-procedure nodes are skipped.
							ArrayList procedures = new ArrayList();
							foreach (RallatoNode snode in this.SelectedNodes)
							{
								if (snode is RallatoProcNode)
									procedures.Add(((RallatoProcNode)snode).Procedure);
							}

							// The reassignment result decides whether the target is expanded and
							// selected; a failure leaves the tree as the model's refresh builds
							// it.
							if (node.Case.ReassignProceduresToCase((IProgressItemContainer[])procedures.ToArray(typeof(IProgressItemContainer))).Result == EDBResult.Success)
								if (!node.Expanded)
								{
									// Expand and select only when the target was collapsed, so the
									// moved procedures become visible.
									node.Expanded = true;
									node.Selected = true;
								}
						}
						catch(System.Exception ex)
						{
							// A failure is only written to the console, with no message to the
							// user.
							Console.WriteLine("An error occured in droping procs on a case: " + ex.Message);
						}
						m_patientTreatments.ResumeEvents();

					}

				}
			}
		}

		/// <summary>
		/// Shows or hides completed case nodes in place; SetupCaseNode applies the same rule when
		/// nodes are rebuilt.
		/// </summary>
		private void IncludeCompletedUChkEdt_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.IncludeCompletedUChkEdt.Checked)
			{
				// Re-checking makes every completed case visible regardless of which node is
				// active.
				foreach(RallatoCaseNode node in ultraTree1.Nodes)
				{
					if (node.caseStatus == ECaseStatus.Completed)
						node.Visible = true;
				}
			}
			else
			{
				// Hiding is applied only when the active node is a case node.
				if (this.ultraTree1.ActiveNode is RallatoCaseNode)
				{
					// Unchecking while a procedure is active changes nothing now; those cases stay
					// visible until the next rebuild hides them in SetupCaseNode.
					RallatoCaseNode activeNode = (RallatoCaseNode)this.ultraTree1.ActiveNode;
					
					foreach(RallatoCaseNode node in this.ultraTree1.Nodes)
					{
						if (node.caseStatus == ECaseStatus.Completed)
							node.Visible = false;
					}

					// If the active case was just hidden, it is re-selected so that
					// selection-dependent state is recomputed.
					if (activeNode.caseStatus == ECaseStatus.Completed)
						this.ultraTree1.ActiveNode.Selected = true;
				}
			}
		}

		/// <summary>
		/// Same show and hide logic as the completed filter, applied to rejected cases.
		/// </summary>
		private void IncludeRejectedUChkEdt_CheckedChanged(object sender, System.EventArgs e)
		{
			if (IncludeRejectedUChkEdt.Checked)
			{
				foreach(RallatoCaseNode node in ultraTree1.Nodes)
				{
					if (node.caseStatus == ECaseStatus.Rejected)
						node.Visible = true;
				}
			}
			else
			{
				// As with completed cases, hiding happens only when a case node is active.
				if (this.ultraTree1.ActiveNode is RallatoCaseNode)
				{
					RallatoCaseNode  activeNode = (RallatoCaseNode)ultraTree1.ActiveNode;

					foreach(RallatoCaseNode node in this.ultraTree1.Nodes)
					{
						if (node.caseStatus == ECaseStatus.Rejected)
							node.Visible = false;
					}

					// Re-selecting the active rejected case fires AfterSelect so that the command
					// states are refreshed.
					if ( activeNode.caseStatus == ECaseStatus.Rejected)
						this.ultraTree1.ActiveNode.Selected = true;
				}
			}	
		}

		/// <summary>
		/// Allows label editing on case nodes only; procedure nodes have their edit cancelled.
		/// </summary>
		private void ultraTree1_BeforeLabelEdit(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
		{
			// The editor starts with the bare description. The displayed text also contains a
			// history status line, as shown in AfterLabelEdit.
			if (e.TreeNode is RallatoCaseNode)
				ActiveNode.Text = ActiveCase.Description;
			else
				e.Cancel = true;
		}

		/// <summary>
		/// The cast relies on BeforeLabelEdit having cancelled edits on procedure nodes, so only
		/// case nodes get here. The description has already been updated in ValidateLabelEdit.
		/// </summary>
		private void ultraTree1_AfterLabelEdit(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			// Restores the two-line display: the description, then the most recent status.
			e.TreeNode.Text = ((RallatoCaseNode)e.TreeNode).Case.Description + "\r\n" + ((RallatoCaseNode)e.TreeNode).Case.MostRecentHistoryStatusString;
		}

		/// <summary>
		/// Validates and saves a case rename before the edit is committed.
		/// </summary>
		private void ultraTree1_ValidateLabelEdit_1(object sender, Infragistics.Win.UltraWinTree.ValidateLabelEditEventArgs e)
		{
			// Re-opens the editor if the tree has already left edit mode, so the StayInEditMode
			// outcomes below have an editor to keep.
			if (!e.Node.IsEditing)
				e.Node.BeginEdit();

			// Rules: a blank name silently cancels the edit. More than 50 characters, or a name
			// already used by another case, keeps the editor open. Re-entering the current name is
			// allowed.
			string wouldBeDescription = e.LabelEditText.Trim();

			// The text is trimmed first, so input of only spaces counts as blank.
			if (wouldBeDescription.Length == 0)
			{
				e.Cancel = true;
				return;
			}

			// Example: a 51-character name shows the error and keeps the editor open; 50
			// characters passes.
			if (wouldBeDescription.Length > 50) 
			{
				MessageBox.Show("A Case Description must be 50 characters or less", "PELNERO Treatment Planner", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
				e.StayInEditMode = true;
				e.Node.BeginEdit();
				return;
			}

			/* name change is legal as long as it is not another in use case description */
			RallatoCaseNode foundCaseNode = FindCaseNodeById((e.Node as RallatoCaseNode).Case.CaseId);

			// Looks up the node for the edited case in the tree and renames it; if the node is
			// gone, the edit is simply ended.
			if (foundCaseNode != null)
			{
				// Example: renaming "Phase 1" to "Phase 1" passes even though the name is in use,
				// because it is this case's own description; renaming it to another case's "Phase
				// 2" is refused.
				if (m_patientTreatments.IsCaseDescriptionInUse(wouldBeDescription) && foundCaseNode.Case.Description != wouldBeDescription)
				{
					MessageBox.Show("A Case with the name you specified already exists.\nPlease specify a different Case name.", "PELNERO Treatment Planner", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					e.StayInEditMode = true;
					e.Node.BeginEdit();
					return;
				}

				// The rename is written to the database immediately, before the edit ends.
				foundCaseNode.Case.Description = wouldBeDescription;
				foundCaseNode.Case.DbUpdate();
			}
			// Ends the edit without cancelling, so the tree accepts the new label and
			// AfterLabelEdit rebuilds the two-line text.
			e.StayInEditMode = false;
			e.Node.EndEdit(false);
		}

		/// <summary>
		/// Draws a 28x24 tile with the visit number on backColor; the caller owns the returned
		/// bitmap, which ends up in a procedure node's LeftImages.
		/// </summary>
		private Bitmap GetVisitBitmap(string Text, Color backColor)
		{
			Bitmap bd = new Bitmap(28,24);
			Graphics dc = Graphics.FromImage(bd);

			// The fill rectangle is 27x23, one pixel inside the 28x24 bitmap.
			Rectangle Bounds = new Rectangle(0,0,27,23);
			SolidBrush background = new SolidBrush(backColor);

			// The text does not wrap and sits at the left edge, centred vertically.
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			sf.Trimming = StringTrimming.None;

			SolidBrush textBrush;
			// The text is black only on light backgrounds with hue below 100 degrees. For example,
			// yellow (hue 60, brightness 0.5) gets black text, while light blue (hue 200) gets
			// white text.
			if ((backColor.GetBrightness() >= .5) && (backColor.GetHue() < 100F))
				textBrush = new SolidBrush(Color.Black);
			else
				textBrush = new SolidBrush(Color.White);

			Font font = new Font(Control.DefaultFont.ToString(), 14F, FontStyle.Bold);

			// The fill is drawn before the text so the number appears on top of the colour.
			dc.FillRectangle(background, Bounds);
			dc.DrawString(Text, font, textBrush, Bounds, sf);

			// The drawing objects are disposed here, but the bitmap itself is returned undisposed
			// for the node to use.
			sf.Dispose();
			textBrush.Dispose();
			background.Dispose();
			dc.Dispose();

			return bd;
		}

		/// <summary>
		/// Moves the selected procedures into a new visit, numbered as the active case's next free
		/// visit.
		/// </summary>
		private void CreateVisitBtn_Click(object sender, System.EventArgs e)
		{
			// New visit uses the case's next free visit number, so the selected procedures form a
			// new visit.
			MoveToVisit(this.ActiveCase.NextVisitNumber);
		}

		/// <summary>
		/// Clears the visit numbers of the selected procedures after a confirmation prompt.
		/// </summary>
		private void DeleteVisitBtn_Click(object sender, System.EventArgs e)
		{
			ClearSelectedVisits();
		}

		/// <summary>
		/// Called before a full populate after ObjectCleared, so unassigned procedures always have
		/// a default case to appear under.
		/// </summary>
		private void CheckForDefaultCase()
		{
			/* check to see if a default case exists, if not create one to avoid procedures falling off the planner */
			if (TreatmentCases.DefaultCase == null)
				TxCaseHelper.CreateNewDefaultCase(TreatmentCases);
		}

		/// <summary>
		/// Writes visitNumber to each selected procedure, skipping case nodes and procedures
		/// already in that visit.
		/// </summary>
		private void MoveToVisit(short visitNumber)
		{
			if (!Password.CheckRights(Password.EPermission.EditTxCase))
				return;

			// Events are suspended so that the updates below lead to one refresh when ResumeEvents
			// runs after the try block, even if an update throws.
			TreatmentCases.SuspendEvents();
			try
			{
				foreach (RallatoNode snode in ultraTree1.SelectedNodes)
				{
					if (snode is RallatoProcNode)
					{
						ProcedureContainer p = ((RallatoProcNode)snode).Procedure;
						// Only procedures whose visit actually changes are written, to avoid
						// unneeded database updates.
						if (p.TxCaseVistNumber != visitNumber)
						{
							p.TxCaseVistNumber = visitNumber;
							// Each changed procedure is written to the database on its own, with
							// the patient passed along.
							p.DbUpdate(TreatmentCases.Progress.Patient);
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				// An exception stops the loop, so procedures after the failing one keep their old
				// visit; the error goes only to the console.
				Console.WriteLine("Error setting visit" + ex.Message);
			}
			TreatmentCases.ResumeEvents();
		}

		/// <summary>
		/// A MenuItem that carries a visit number. Clicking one moves the selected procedures to
		/// that visit, which bypasses the text-based dispatch in contextMenuItem_Click.
		/// </summary>
		private class TaggedMenuItem : System.Windows.Forms.MenuItem
		{
			/// <summary>
			/// Arbitrary object carried by the item; copied by CloneMenu and MergeMenu.
			/// </summary>
			private object _tag = null;
			/// <summary>
			/// Visit the selected procedures move to when this item is clicked; the popup sets it
			/// from 1 up to the case's next visit number.
			/// </summary>
			private short _visitNumber = 0;

			/// <summary>
			/// The constructors mirror MenuItem's so that the item can be built the same ways.
			/// </summary>
			public TaggedMenuItem()
				: base() { ; }

			public TaggedMenuItem(string text)
				: base (text) { ; }

			public TaggedMenuItem(string text, System.EventHandler onClick)
				: base (text, onClick) { ; }

			public TaggedMenuItem(string text, MenuItem[] items)
				: base (text, items) { ; }

			public TaggedMenuItem(string text, System.EventHandler onClick, Shortcut shortcut)
				: base (text, onClick, shortcut) { ; }

			public TaggedMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text,
							System.EventHandler onClick, System.EventHandler onPopup,
							System.EventHandler onSelect, MenuItem[] items)
				: base (mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items) { ; }

			public object Tag
			{
				get { return this._tag; }
				set { this._tag = value; }
			}

			public short VisitNumber
			{
				get { return this._visitNumber; }
				set { this._visitNumber = value; }
			}

			/// <summary>
			/// The visit number is not copied by CloneMenu, so a cloned item starts with
			/// VisitNumber 0.
			/// </summary>
			public override MenuItem CloneMenu()
			{
				// The protected CloneMenu(MenuItem) copies the base menu properties, and the tag
				// is copied by hand.
				TaggedMenuItem item = new TaggedMenuItem();
				item.CloneMenu(this);
				item._tag = this._tag;
				return item;
			}

			public override MenuItem MergeMenu()
			{
				// Clones first and then merges, so the result is a TaggedMenuItem rather than a
				// plain MenuItem.
				TaggedMenuItem item = (TaggedMenuItem)this.CloneMenu();
				item._tag = this._tag;
				item.MergeMenu(this);
				return item;
			}
		}

		/// <summary>
		/// These items are shared and reattached every time the context menu opens.
		/// contextMenuItem_Click dispatches on their exact Text, so a caption must be changed in
		/// both places together.
		/// </summary>
		public void CreateContextMenus()
		{
			// Every item shares one click handler, which tells them apart by their Text.
			EventHandler onClick = new EventHandler(contextMenuItem_Click);
			renameCasePopupMenuItem = new MenuItem("Rename Case", onClick);
			deleteCasePopupMenuItem = new MenuItem("Delete Case", onClick);
			// The captions with an ellipsis use the single ellipsis character, which the switch in
			// contextMenuItem_Click must match exactly.
			createAlternateCasePopupMenuItem = new MenuItem("Create Alternate Case…", onClick);
			setasDefaultCasePopupMenuItem = new MenuItem("Set Case as Patient's Default Treatment Plan", onClick);
			linkCasesPopupMenuItem = new MenuItem("Link Alternate Cases…", onClick);
			setRecommendedPopupMenuItem = new MenuItem("Set as Recommended Case", onClick);
			unlinkCasePopupMenuItem = new MenuItem("Unlink Selected Case", onClick);
			// These four items form the procedure context menu; contextMenuCase_Popup enables or
			// disables some of them by their position in that menu.
			menuItem7 = new MenuItem("Move Procedure(s) to Default Treatment Plan", onClick);
			menuItem8 = new MenuItem("Create Visit", onClick);
			menuItem9 = new MenuItem("Delete Visit", onClick);
			renameCasePopupMenuItem0 = new MenuItem("Delete Procedure(s)", onClick);
		}

		/// <summary>
		/// Runs context menu commands: visit items carry their target visit, and every other item
		/// is dispatched by its caption.
		/// </summary>
		private void contextMenuItem_Click(object sender, EventArgs e)
		{
			// Visit items are handled first because their "Move to Visit n" captions have no
			// matching case in the switch.
			if (sender is TaggedMenuItem)
			{
				TaggedMenuItem item = sender as TaggedMenuItem;
				this.MoveToVisit(item.VisitNumber);
				return;
			}

			MenuItem imenu = sender as MenuItem;
			string menuText = imenu.Text;

			// Dispatch is by caption text, including the ellipsis character in some captions.
			switch(menuText)
			{
				case "Rename Case":
				{
					if (Password.CheckRights(Password.EPermission.EditTxCase))
						ultraTree1.PerformAction(UltraTreeAction.EnterEdit, false, false);
					break;
				}
				case "Delete Case": DeleteActiveCase(); break;
				case "Create Alternate Case…": CopyActiveCase(); break;
				case "Set Case as Patient's Default Treatment Plan":
				{
					// A false result from SetDefaultCase is reported to the user; the tree refresh
					// comes from the model.
					if (m_patientTreatments.SetDefaultCase(this.ActiveCase) == false)
						MessageBox.Show("Unable to reset the default treatment case.",
							"PELNERO Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}
				case "Link Alternate Cases…": LinkSelectedCases(); break;
				case "Set as Recommended Case": RecommendCase(this.ActiveCase); break;
				case "Unlink Selected Case": ClearSelectedLink(); break;
				case "Move Procedure(s) to Default Treatment Plan":
				{
					// Reads DefaultCase.CaseId without a null check, so a default case is expected
					// to exist whenever procedures are shown.
					RallatoCaseNode defaultCaseNode = this.FindCaseNodeById(m_patientTreatments.DefaultCase.CaseId);
					if (defaultCaseNode == null || this.ActiveCase == null)
						break;

					ArrayList moveProcs = new ArrayList();
					foreach (RallatoNode snode in this.SelectedNodes)
					{
						if (snode is RallatoProcNode)
						{
							((RallatoProcNode)snode).Procedure.TxCaseVistNumber = 0;
							moveProcs.Add(((RallatoProcNode)snode).Procedure);
						}
					}

					// The default case node is selected only when the whole reassignment succeeds.
					if(defaultCaseNode.Case.ReassignProceduresToCase((IProgressItemContainer[])
						moveProcs.ToArray(typeof(IProgressItemContainer))).Result == EDBResult.Success)
							defaultCaseNode.Selected = true;
					break;
							
				}
				case "Create Visit":
				{
					// Same action as the Create Visit button.
					MoveToVisit(this.ActiveCase.NextVisitNumber);
					break;
				}
				case "Delete Visit":
				{
					ClearSelectedVisits();
					break;
				}
				case "Delete Procedure(s)":
				{
					// DeleteSelectedProcedures asks for confirmation and checks the user's rights
					// itself.
					DeleteSelectedProcedures();
					break;
				}
			}

			return;
		}

		/// <summary>
		/// Builds the case menu or the procedure menu depending on the node under the mouse; over
		/// empty space the menu is left empty.
		/// </summary>
		private void contextMenuCase_Popup(object sender, EventArgs e)
		{
			// The menu is rebuilt on every popup for the node under the mouse, and that node
			// becomes the active and selected node first.
			contextMenuCase.MenuItems.Clear();

			if (ultraTree1.HotTrackingNode != null)
			{
				if (ultraTree1.HotTrackingNode is RallatoCaseNode)
				{
					ultraTree1.ActiveNode = ultraTree1.HotTrackingNode;
					// The case node is selected through its index in the root collection, which
					// fires AfterSelect and refreshes the enabled state of the shared items.
					ultraTree1.Nodes[ultraTree1.ActiveNode.Index].Selected = true;

					contextMenuCase.MenuItems.Add(this.renameCasePopupMenuItem);
					contextMenuCase.MenuItems.Add(this.deleteCasePopupMenuItem);
					contextMenuCase.MenuItems.Add(setasDefaultCasePopupMenuItem);
					// A new separator is created on each popup because the menu was cleared just
					// before.
					contextMenuCase.MenuItems.Add(new MenuItem("-"));
					contextMenuCase.MenuItems.Add(createAlternateCasePopupMenuItem);
					contextMenuCase.MenuItems.Add(linkCasesPopupMenuItem);
					contextMenuCase.MenuItems.Add(setRecommendedPopupMenuItem);
					contextMenuCase.MenuItems.Add(unlinkCasePopupMenuItem);

					TxCase hotCase = this.ActiveCase;
					AlternateCaseSet caseSet = hotCase.AlternateCaseSet;

					// The current default case cannot be set as default again. Other cases can be
					// set as default only when CanBeDefault is true.
					if (hotCase == m_patientTreatments.DefaultCase)
						this.setasDefaultCasePopupMenuItem.Enabled = false;
					else
						this.setasDefaultCasePopupMenuItem.Enabled = hotCase.CanBeDefault;

					// Alternate creation is offered for any case that is not completed;
					// CopyActiveCase then enforces the four-case limit.
					createAlternateCasePopupMenuItem.Enabled = true;
					if (ECaseStatus.Completed == hotCase.Status)
						createAlternateCasePopupMenuItem.Enabled = false;
				}
				else if (ultraTree1.HotTrackingNode is RallatoProcNode)
				{
					// Making the clicked procedure active ties ActiveCase to its parent case for
					// the visit and move commands.
					ultraTree1.ActiveNode = ultraTree1.HotTrackingNode;

					if (ultraTree1.SelectedNodes.Count > 0)
					{
						// Selecting a case and then right-clicking a procedure clears the case
						// selection, so the menu works on procedures only.
						if (!(ultraTree1.SelectedNodes[0] is RallatoProcNode))
							ultraTree1.SelectedNodes.Clear();

						// A right-click outside the current procedure selection resets the
						// selection to the clicked procedure alone.
						if (!ultraTree1.SelectedNodes.Contains(ultraTree1.HotTrackingNode))
							ultraTree1.SelectedNodes.Clear();
					}

					// The clicked procedure is always added to the selection, so the menu acts on
					// at least that procedure.
					ultraTree1.HotTrackingNode.Selected = true;
					contextMenuCase.MenuItems.Add(menuItem7);
					contextMenuCase.MenuItems.Add(renameCasePopupMenuItem0);
					contextMenuCase.MenuItems.Add(new MenuItem("-"));
					contextMenuCase.MenuItems.Add(menuItem8);
					contextMenuCase.MenuItems.Add(menuItem9);
					contextMenuCase.MenuItems.Add(new MenuItem("-"));

					RallatoCaseNode parentCaseNode = (RallatoCaseNode)ActiveNode.Parent;

					// Visit menu entries are numbered from 1 up to this value.
					int nextVisitNumber = this.ActiveCase.NextVisitNumber;

					// This lists one entry per existing visit plus a final "(NEW)" entry. For
					// example, with NextVisitNumber 3 it shows Visit 1, Visit 2 and Visit 3 (NEW).
					for (short i=1; i <= nextVisitNumber; i++)
					{
						// Existing visits get plain entries and the last number gets the "(NEW)"
						// entry; every entry stores its number in VisitNumber for
						// contextMenuItem_Click.
						if (i < nextVisitNumber)
						{
							TaggedMenuItem tItem = new TaggedMenuItem("Move to Visit " + i.ToString());
							tItem.Click += new EventHandler(contextMenuItem_Click);
							tItem.VisitNumber = i;
							this.contextMenuCase.MenuItems.Add(tItem);
						}
						
						if (i == nextVisitNumber)
						{
 							TaggedMenuItem tItem = new TaggedMenuItem("Move to Visit " + i.ToString() + " (NEW)");
							tItem.Click += new EventHandler(contextMenuItem_Click);
							tItem.VisitNumber = i;
							this.contextMenuCase.MenuItems.Add(tItem);
						}
					}

					SelectedNodesCollection oo = new SelectedNodesCollection();

					SelectedNodesCollection snodes = ultraTree1.SelectedNodes;
										
					// These indexes follow the add order above: 0 is Move to Default, 3 is Create
					// Visit and 4 is Delete Visit. Procedures already in the default case cannot
					// be moved to it.
					contextMenuCase.MenuItems[3].Enabled = CreateVisitBtn.Enabled;
					// The visit entries mirror the button states already computed by AfterSelect
					// for this selection.
					contextMenuCase.MenuItems[4].Enabled = DeleteVisitBtn.Enabled;
					// Procedures already under the default case cannot be moved to it.
					if (ActiveCase.IsDefaultCase)
						contextMenuCase.MenuItems[0].Enabled = false;
					else
						contextMenuCase.MenuItems[0].Enabled = true;
				}
			}
		}

		/// <summary>
		/// Makes setAsRecommend the recommended case of its alternate set; cases outside a set are
		/// ignored.
		/// </summary>
		private void RecommendCase(TxCase setAsRecommend)
		{
			if (setAsRecommend != null && setAsRecommend.AlternateCaseSet != null)
			{
				// Events are suspended so that creating a default case and changing the
				// recommendation lead to one refresh when events resume.
				m_patientTreatments.SuspendEvents();

					try
					{
						// If the current recommended case is the default, a new default is created
						// first, so the default does not stay on an alternate that is losing its
						// recommended role.
						if (setAsRecommend.AlternateCaseSet.RecomendedCase == m_patientTreatments.DefaultCase)
							TxCaseHelper.CreateNewDefaultCase(m_patientTreatments);

						// The set is taken from ActiveCase; both callers pass ActiveCase, so it is
						// the same set as setAsRecommend's.
						this.ActiveCase.AlternateCaseSet.SetRecomended(setAsRecommend);
					}
					catch(System.Exception ex)
					{
						// An exception is only written to the console, and events still resume
						// below.
						Console.WriteLine("Error setting recommended case: " + ex.Message);
					}
				m_patientTreatments.ResumeEvents();
			}
		}

		/// <summary>
		/// Deletes the active case after confirmation, keeping a default case and a recommended
		/// alternate in place.
		/// </summary>
		private void DeleteActiveCase()
		{
			if ((ActiveNode != null) && Password.CheckRights(Password.EPermission.DeleteTxCase))
			{
				POA.Progress.TxCases.TxCase deleteCase = this.ActiveCase;

				DialogResult result;
				// The default case gets a longer warning, because deleting it moves its procedures
				// to a new default case.
				if (deleteCase.IsDefaultCase)
				{
					result = MessageBox.Show("DELETE the default case for the patient’s treatment plan?\n\n" +
						"Click OK to continue.  A new default case will be created for the patient,\n" +
						"for all treatment planned procedures that are not assigned to another case.", "PELNERO Treatment Planner",
						MessageBoxButtons.OKCancel , MessageBoxIcon.Warning);
				}
				else
				{
					result = MessageBox.Show("Delete Selected Case?", "PELNERO Treatment Planner",
						MessageBoxButtons.OKCancel , MessageBoxIcon.Warning);
				}

				if (result == DialogResult.OK)
				{
					// Events are suspended so that the new default, the procedure moves, the
					// recommendation change and the delete lead to one refresh.
					m_patientTreatments.SuspendEvents();
					try
					{
						if (deleteCase.IsDefaultCase)
						{
							// A replacement default is created before the old default is deleted,
							// and the old default's procedures are moved into it, so they stay on
							// the planner.
							TxCaseHelper.CreateNewDefaultCase(m_patientTreatments);
							// After CreateNewDefaultCase, DefaultCase refers to the new case, so
							// the deleted case's procedures move into it.
							m_patientTreatments.DefaultCase.ReassignProceduresToCase(deleteCase.FilteredProcedures);
						}

						if (deleteCase.IsRecommended && deleteCase.AlternateCaseSet != null)
						{
							// When the recommended case is deleted, the first other case in its
							// set becomes recommended.
							foreach(POA.Progress.TxCases.TxCase other in deleteCase.AlternateCaseSet.Cases)
							{
								// Example: deleting recommended case A from the set {A, B, C}
								// makes B recommended, since B is the first other case in the
								// set's order.
								if (other != deleteCase)
								{
									deleteCase.AlternateCaseSet.SetRecomended(other);
									break;
								}
							}
						}

						// A failed delete and a thrown exception both show the same error message.
						if (deleteCase.DbDelete().Result != EDBResult.Success)
							MessageBox.Show("An error occured deleting the case", "PELNERO Treatment Planner",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (System.Exception ex)
					{
						Console.WriteLine("Error deleting case : " + ex.Message);
						MessageBox.Show("An error occured deleting the case", "PELNERO Treatment Planner",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					// Events resume whether or not the delete succeeded, so the tree is refreshed
					// from whatever the model now holds.
					m_patientTreatments.ResumeEvents();
				}
			}
		}

		/// <summary>
		/// Removes the active case from its alternate set when a case node is active, the case is
		/// linked and the user may edit.
		/// </summary>
		private void ClearSelectedLink()
		{
			if (this.ActiveNode is RallatoCaseNode)
				if (this.ActiveCase.AlternateCaseSet != null)
					if (Password.CheckRights(Password.EPermission.EditTxCase))
						this.ActiveCase.AlternateCaseSet.UnlinkCase(this.ActiveCase);
		}

		/// <summary>
		/// Opens the linking dialog for the active case; linking is done inside the dialog.
		/// </summary>
		private void LinkSelectedCases()
		{
			TxCase baseCase = this.ActiveCase;
			TxHelper.TxLinkedCases.Launch(m_patientTreatments, baseCase);
		}

		/// <summary>
		/// Opens the dialog for creating an alternate of the active case, refusing when its set is
		/// already full.
		/// </summary>
		private void CopyActiveCase()
		{
			if (Password.CheckRights(Password.EPermission.CreateNewTxCase))
			{
				if (this.ActiveCase.AlternateCaseSet != null)
				{
					// An alternate set holds at most 4 cases.
					if (this.ActiveCase.AlternateCaseSet.Cases.Length == 4)
					{
						MessageBox.Show("A limit of 4 Cases may be linked together as alternates.",
							"Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}

				TxHelper.TxCreateAlternateCaseForm.Launch(m_patientTreatments, this.ActiveCase);
			}
		}


        private void ChangeActiveCasePriority(ECasePriority eprior)
		{
			// Skipping an unchanged priority avoids a needless database write and rights prompt.
			if ((ActiveNode is RallatoCaseNode) && this.ActiveCase.Priority != eprior)
				if (Password.CheckRights(Password.EPermission.EditTxCase))
				{
                    this.ActiveCase.Priority = eprior;
					// The priority is set in memory before the write, so a failed update leaves
					// the new value on the object while the error is shown.
					if (this.ActiveCase.DbUpdate().Result != EDBResult.Success)
						MessageBox.Show("Unable to change case priority.", "PELNERO Treatment Planner",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			
		}

        /// <summary>
        /// Changes the active case's status, using the status dialog or a direct change depending
        /// on the status and whether the case is linked.
        /// </summary>
        private void ChangeActiveCaseStatus(ECaseStatus estatus)
		{
			if ((ActiveNode is RallatoCaseNode) && Password.CheckRights(Password.EPermission.EditTxCase))
			{
				string errMsg;
				// The case decides whether the change is allowed and supplies the message shown
				// when it is not.
				if (this.ActiveCase.IsStatusChangeLegal(estatus, out errMsg) == false)
				{
					MessageBox.Show(errMsg, "PELNERO Treatment Planner",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// Statuses other than Accepted and Completed go straight to the status dialog.
				// Accepted and Completed first ask for confirmation, because they affect linked
				// alternates.
				switch(estatus)
				{
					case ECaseStatus.Accepted:
					case ECaseStatus.Completed:
						break;
					default:
					{
						UpdateCaseStatusDialog.Launch(m_patientTreatments, this.ActiveCase, estatus);
						return;
					}
				}

				string warningMsg;
				// Example: completing a linked case warns that it becomes recommended and its
				// alternates rejected; completing an unlinked case only asks to continue.
				if (estatus == ECaseStatus.Completed)
				{
					warningMsg = "The procedures in the selected Case will be set complete, and the Case will no longer be editable from the Treatment Planner.";

					if (this.ActiveCase.AlternateCaseSet != null)
						warningMsg+="\nThis Case will then be marked as the 'Recommended' option, and the alternates will be flagged with a status of 'Rejected'.  Continue?";
					else
						warningMsg+="  Continue?";

					if (MessageBox.Show(warningMsg, "PELNERO Treatment Planner",
						MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
						return;
				}
				else if (estatus == ECaseStatus.Accepted)
				{
					// Accepting an unlinked case needs no confirmation; only a linked case asks
					// before its alternates are rejected.
					if (this.ActiveCase.AlternateCaseSet != null)
						if (MessageBox.Show("The selected Case is linked to at least one other Case.\n" +
							"Do you wish to accept the selected Case, mark it as recommended,\n" +
							"and set the status of the other linked Case(s) to 'Rejected'?", 
							"PELNERO Treatment Planner",
							MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
							return;
				}

				// Unlinked cases always go through the dialog. Linked cases change status
				// directly, after which a new default is created if needed.
				if (this.ActiveCase.AlternateCaseSet == null)
				{
					UpdateCaseStatusDialog.Launch(m_patientTreatments, this.ActiveCase, estatus);
				}
				else
				{

					// Accepted changes are recorded with an empty description; only Completed
					// records the user.
					string statusDesc = "";
					if (estatus == ECaseStatus.Completed)
					{
						string userId = Password.GetLoggedUserId();
						if (userId == null)
							statusDesc = "Case set to Complete by user: unknown";
						else
							statusDesc = "Case set to Complete by user: " + userId;
					}

					// The change is stamped with the current time, and CreateNewDefaultIfNeeded
					// then runs against the case's new status.
					this.ActiveCase.ChangeCaseStatus(estatus, statusDesc, System.DateTime.Now);
					TxCaseHelper.CreateNewDefaultIfNeeded(this.ActiveCase, estatus);
				}
			}
		}

		/// <summary>
		/// Sets the visit number of the selected procedures to 0 after confirmation, reporting any
		/// failure once.
		/// </summary>
		private void ClearSelectedVisits()
		{
			if (!Password.CheckRights(Password.EPermission.EditTxCase))
				return;

			// Only a selection whose first node is a procedure is cleared.
			if (ultraTree1.SelectedNodes.Count > 0 && ultraTree1.SelectedNodes[0] is RallatoProcNode )
			{
				if (DialogResult.OK == MessageBox.Show("Delete selected Visit?", "PELNERO Treatment Planner", 
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
				{
					bool errorOnVisitClear = false;

					// Events are suspended so that the updates below cause one refresh when
					// ResumeEvents runs.
					m_patientTreatments.SuspendEvents();
					try
					{
						foreach (RallatoProcNode node in ultraTree1.SelectedNodes)
						{
							// Procedures without a visit are skipped. Any failed update is
							// reported once, after events resume.
							if (node.Procedure.TxCaseVistNumber != 0)
							{
								node.Procedure.TxCaseVistNumber = 0;
								// A failed write sets the flag but does not stop the loop, so the
								// remaining procedures are still cleared.
								if (node.Procedure.DbUpdate(m_patientTreatments.Progress.Patient).Result != EDBResult.Success)
									errorOnVisitClear = true;
							}
						}
					}
					catch(System.Exception ex)
					{
						errorOnVisitClear = true;
						Console.WriteLine("Error in clear selected visits:" + ex.Message);
					}

					m_patientTreatments.ResumeEvents();

					if (errorOnVisitClear)
						MessageBox.Show("Error, one or more visits where not cleared.", 
							"PELNERO Treatment Planner");
				}
			}
		}

		/// <summary>
		/// Deletes every selected procedure after confirmation, if the user has the delete right.
		/// </summary>
		private void DeleteSelectedProcedures()
		{
			// Events are suspended before the prompt, and ResumeEvents runs in every path,
			// including a cancelled prompt.
			m_patientTreatments.SuspendEvents();
			try
			{
				if (ultraTree1.SelectedNodes.Count > 0)
				{
					if (MessageBox.Show("Delete selected procedure(s)?", "PELNERO Treatment Planner",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
					{
						// The rights check comes after the confirmation, so the user confirms
						// first and is then checked.
						if (Password.CheckRights(Password.EPermission.DeleteTxCase))
						{
							foreach (RallatoProcNode procNode in ultraTree1.SelectedNodes)
							{
								// Every selected node is treated as a procedure node.
								procNode.Procedure.DbDelete(m_patientTreatments.Progress.Patient);
							}
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				Console.WriteLine("Error deleteing case procedures: " + ex.Message);
			}
			m_patientTreatments.ResumeEvents();
		}

		/// <summary>
		/// Opens the procedure editor for a double-clicked procedure and then updates the model
		/// from the result.
		/// </summary>
		private void ultraTree1_DoubleClick(object sender, System.EventArgs e)
		{
			if (ultraTree1.HotTrackingNode != null)
				if (ultraTree1.HotTrackingNode is RallatoProcNode)
				{
					// The parent case comes from the active node; the double-click has made the
					// clicked procedure active, so this is the procedure's case.
					TxCase hotNodeParentCase = this.ActiveCase;
					RallatoProcNode hotNode = ultraTree1.HotTrackingNode as RallatoProcNode;

					// Procedures can be edited only in a recommended case that is not rejected.
					if ( (hotNodeParentCase != null) && (hotNodeParentCase.IsRecommended) && 
						(hotNodeParentCase.Status != ECaseStatus.Rejected) )
					{
						// The control's window handle is passed to the editor dialog along with
						// the procedure id.
						EProcedureEditDialogResult result = LegacyFuncs.LaunchProcedureEditorDialog(this.Handle, ((RallatoProcNode)ultraTree1.HotTrackingNode).ProcedureId);

                        // This specific result code removes the procedure from the progress items.
                        // Any other result except Cancel reloads the procedure.
                        if ((int)result == 216)
						{
							m_patientTreatments.Progress.Items.Remove(hotNode.Procedure);
						}
						else if (result != EProcedureEditDialogResult.Cancel)
						{
							// A reload brings the edited procedure back from storage; a cancelled
							// edit changes nothing.
							hotNode.Procedure.Reload(m_patientTreatments.Progress.Patient);
						}

						// reselect the recommended case node
						RallatoCaseNode caseNode = this.FindCaseNodeById(hotNodeParentCase.CaseId);
						caseNode.Selected = true;
					}
				}
		}

		private bool IsCompletedInLinked(RallatoCaseNode caseNode)
		{
			POA.Progress.TxCases.TxCase[] completedLinkedCases = caseNode.Case.FindAlternateCaseWithStatusOf(ECaseStatus.Completed);

			// This is true only when the first Completed case found in the set is a case other
			// than this one.
			if (completedLinkedCases.Length > 0 && completedLinkedCases[0] != caseNode.Case)
					return true;
			
			return false;
		}

		/// <summary>
		/// Central refresh when the TreatmentCases data changes. An open label edit is cancelled
		/// first, because the node being edited is about to be discarded by Populate or Repopulate.
		/// </summary>
		private void PatientTreatments_InfoChangedEvent(object changedObject, POA.POAEventArgs e)
		{
			// Maps each change reason to a rebuild. New selection and clearing use a full
			// Populate, a refresh uses Repopulate, and specific changes either append case nodes
			// or repopulate.
			switch(e.Reason)
			{
				case EInfoChangedReason.NewObjectSelected:
				{
					if (ActiveNode != null && ActiveNode.IsEditing)
						ActiveNode.EndEdit(true);

					// Populate with Repopulating false selects the first case, as a new patient
					// has no earlier selection to restore.
					Populate(TreatmentCases, false);
					break;
				}
				case EInfoChangedReason.ObjectCleared:
				{
					if (ActiveNode != null && ActiveNode.IsEditing)
						ActiveNode.EndEdit(true);

					// Deleting a case can remove the default case, so one is recreated before the
					// rebuild. This keeps unassigned planned procedures on the planner.
					CheckForDefaultCase();
					Populate(TreatmentCases, false);
					break;
				}
				case EInfoChangedReason.ObjectRefreshed:
				{
					if (ActiveNode != null && ActiveNode.IsEditing)
						ActiveNode.EndEdit(true);

					// Repopulate keeps the selection and the expanded cases across the rebuild.
					this.Repopulate(TreatmentCases);
					break;
				}
				case EInfoChangedReason.SpecificDataModified:
				{
					// If no modified objects are supplied, a full repopulate is done.
					if (e.ModifiedObjects.Length > 0)
						switch(e.Specifics)
						{
							// Example: two new TxCase objects add two root nodes with no rebuild;
							// a list holding a procedure makes the handler repopulate and return.
							case EPOAEventSpecifics.NewItemsAdded:
							{
								// Added cases are appended as nodes one by one. As soon as a
								// modified object is not a TxCase, the whole tree is rebuilt and
								// the rest of the list is skipped.
								foreach(object item in e.ModifiedObjects)
								{
									if (item is POA.Progress.TxCases.TxCase)
										AddTxCaseNode( (POA.Progress.TxCases.TxCase)item);
									else
									{
										// Nodes already appended are discarded by this rebuild,
										// and the rebuilt tree includes them again from the model.
										this.Repopulate(m_patientTreatments);
										return;
									}
								}
								break;
							}
							// Changed or removed items always trigger a full repopulate, since the
							// affected nodes are not updated one by one.
							case EPOAEventSpecifics.ExistingItemModified:
							case EPOAEventSpecifics.ExistingItemRemoved:
							{
								this.Repopulate(m_patientTreatments);
								return;
							}
							default:
							{
								this.Repopulate(m_patientTreatments);
								return;
							}
						}
					else
						this.Repopulate(m_patientTreatments);
					break;
				}
				default:
				{
					// Unknown reasons fall back to a full populate that selects the first case.
					Populate(m_patientTreatments, false);
					break;
				}
			}
		}

		/// <summary>
		/// Tree sort comparer: case nodes are ordered by TxCaseComparer on their TxCase, and
		/// procedure nodes by ProcedureVisitComparer on their ProcedureContainer. Both arguments
		/// are assumed to be the same node type, because the UltraTree only compares siblings. Any
		/// other node type compares as equal (0).
		/// </summary>
		public int Compare(object x, object y)
		{
			// Returns 0 unless both nodes are case nodes or both are procedure nodes, as checked
			// on x.
			int result = 0;
			IComparer comparer=null;
			object comparedX=null;
			object comparedY=null;

			if (x is RallatoCaseNode)
			{
				// Case nodes are compared by their TxCase objects, so the case comparer defines
				// the root order, including after MoveUp and MoveDown.
				comparer = this.m_caseSorter;
				comparedX = ((RallatoCaseNode) x).Case;
				comparedY= ((RallatoCaseNode) y).Case;
			}
			else if (x is RallatoProcNode)
			{
				// Wraps the procedure comparer's Compare method as a Comparer, which also
				// implements the non-generic IComparer, so both branches make the same call below.
				// The arguments are cast to IProgressItemContainer.
				comparer = System.Collections.Generic.Comparer<IProgressItemContainer>.Create(this.m_procSorter.Compare);
				comparedX = ((RallatoProcNode)x).Procedure;
				comparedY = ((RallatoProcNode)y).Procedure;
			}
					
			if (comparer != null)
				result = comparer.Compare(comparedX, comparedY);

			// The sign gives the ascending order set on the tree: negative places x before y.
			return result;
		}
	}
}
