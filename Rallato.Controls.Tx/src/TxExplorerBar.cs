/*
 * Hosts five explorer-bar groups (case setup, insurance coverage, supporting information, case
 * status history, settings) in one user control and keeps them in step with the chosen patient and
 * case. Setting SelectedPatient moves the patient's change subscription, hands the patient or its
 * treatment cases to the sections, and runs a full refresh through Patient_InfoChangedEvent. That
 * refresh also copies ParentModule into TxCaseHelper, so a ParentModule set after the patient only
 * reaches the helper on the next refresh. Selection changes in the case setup section go through
 * txCaseSetup1_After_SelectionChangedHandler, which records the case, rebinds the other sections
 * and raises AfterSelection_ChangedHandler. SetSelectedPreAuthStatuses writes an estimate status
 * onto the selected procedure nodes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Shared.Legacy;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Infragistics.Win.UltraWinExplorerBar;

namespace Rallato.Controls.Tx
{
	
	/// <summary>
	/// Each flag is true if any selected node is of that kind.
	/// </summary>
	public class TxSelectionEventArgs
	{
		public bool ProcedureSelected = false;
		public bool TxCaseSelected = false;
		public bool	NewCaseNodeSelected = false;
		public ICollection SelectedNodes = null;
		/// <summary>
		/// The flags come from one pass over the nodes: each node is checked against both kinds,
		/// and a node of neither kind is ignored. A null collection returns before the scan, so
		/// SelectedNodes stays null and both kind flags stay false.
		/// </summary>
		public TxSelectionEventArgs(ICollection selectedNodes, bool newCaseNodeSelected)
		{
			// Copied as given; the selection handler below passes its case-changed flag here.
			NewCaseNodeSelected = newCaseNodeSelected;
			if (selectedNodes == null)
			{
				///default when no nodes are selected
				selectedNodes = new ArrayList();
				return;
			}
			///now the real construction
			SelectedNodes = selectedNodes;
			foreach(object nd in SelectedNodes)
			{
				if (nd is RallatoCaseNode)
				{
					TxCaseSelected = true;
				}
				if (nd is RallatoProcNode)
				{
					ProcedureSelected = true;
				}
			}
		}
	}

	public class TxExplorerBar : System.Windows.Forms.UserControl
	{
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ultraExplorerBar1;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl2;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl3;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl4;
		private TxCaseSetup txCaseSetup1;
		private TxInsuranceCoverage txInsuranceCoverage1;
		private TxSupportingInfo txSupportingInfo1;
		private TxCaseStatus txCaseStatus1;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl6;
		private TxSettings txSettings1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the combined handler list built by the event accessors below; it is invoked
		/// directly when the case setup selection changes.
		/// </summary>
		private AfterSelection_Changed d = null;
		public event AfterSelection_Changed AfterSelection_ChangedHandler
		{
			// Synchronized add and remove lock on this instance.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{d += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{d -= value;}
		}

		private Patient m_selectedPatient = null;
		public Patient SelectedPatient
		{
			get {return m_selectedPatient;}
			set
			{
				// Assigning the same patient again does nothing. The old patient's handler is
				// removed so it no longer refreshes this panel.
				if (m_selectedPatient != value)
				{
					if (m_selectedPatient != null)
					{
						m_selectedPatient.InfoChangedEvent -= new InfoChanged(this.Patient_InfoChangedEvent);
					}
					if (value != null)
					{
						value.InfoChangedEvent += new InfoChanged(this.Patient_InfoChangedEvent);
					}
					m_selectedPatient = value;
					if (value == null)
					{
						// A null patient clears the case tree.
						txCaseSetup1.TreatmentCases = null;
					}
					else
					{
						txCaseSetup1.TreatmentCases = value.Progress.TreatmentCases;
					}
					txSupportingInfo1.Patient = value;
					txInsuranceCoverage1.Patient = value;
					if (value != null)
					{
						// Forces every section to refresh for the new patient; clearing to null
						// skips this.
						Patient_InfoChangedEvent(m_selectedPatient, new POAEventArgs(EInfoChangedReason.NewObjectSelected));
					}
				}
			}
		}
		
		/// <summary>
		/// Written both by the public setter and by the selection handler on every selection
		/// change, so the last of the two wins.
		/// </summary>
		private TxCase m_currentCase = null;
		public TxCase CurrentCase
		{
			get {return m_currentCase;}
			set {m_currentCase = value;}
		}

		public bool CaseSetupIsSelectedTxGroup
		{
			get
			{
				// ActiveGroup can be null, so it is checked before the comparison with the first
				// group.
				if ( (ultraExplorerBar1.ActiveGroup != null) && // quick null-ref fix
					 (ultraExplorerBar1.ActiveGroup == ultraExplorerBar1.Groups[0]) )
				{
					return true;
				}
				return false;
			}
		}

		public TxExplorerBar()
		{
			InitializeComponent();

			// Group 0 is the case setup group, since it is the first one added in
			// InitializeComponent.
			txCaseSetup1.After_SelectionChangedHandler += new After_SelectionChanged(this.txCaseSetup1_After_SelectionChangedHandler);
			// Starts on the case setup group.
			ultraExplorerBar1.ActiveGroup = ultraExplorerBar1.Groups[0];
		}

		/// <summary>
		/// Clean up any resources being used.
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
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TxExplorerBar));
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.ultraExplorerBar1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.txCaseSetup1 = new Rallato.Controls.Tx.TxCaseSetup();
			this.ultraExplorerBarContainerControl2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.txInsuranceCoverage1 = new Rallato.Controls.Tx.TxInsuranceCoverage();
			this.ultraExplorerBarContainerControl3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.txSupportingInfo1 = new Rallato.Controls.Tx.TxSupportingInfo();
			this.ultraExplorerBarContainerControl4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.txCaseStatus1 = new Rallato.Controls.Tx.TxCaseStatus();
			this.ultraExplorerBarContainerControl6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.txSettings1 = new Rallato.Controls.Tx.TxSettings();
			this.ultraExplorerBarContainerControl1.SuspendLayout();
			this.ultraExplorerBarContainerControl2.SuspendLayout();
			this.ultraExplorerBarContainerControl3.SuspendLayout();
			this.ultraExplorerBarContainerControl4.SuspendLayout();
			this.ultraExplorerBarContainerControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).BeginInit();
			this.ultraExplorerBar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraExplorerBar1
			// 
			this.ultraExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl1);
			this.ultraExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl2);
			this.ultraExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl3);
			this.ultraExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl4);
			this.ultraExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl6);
			this.ultraExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainerControl1;
			appearance1.Image = resources.GetObject("appearance1.Image");
			ultraExplorerBarGroup1.Settings.AppearancesSmall.HeaderAppearance = appearance1;
			ultraExplorerBarGroup1.Text = "Treatment Plan Case Setup";
			ultraExplorerBarGroup2.Container = this.ultraExplorerBarContainerControl2;
			appearance2.Image = resources.GetObject("appearance2.Image");
			ultraExplorerBarGroup2.Settings.AppearancesSmall.HeaderAppearance = appearance2;
			ultraExplorerBarGroup2.Text = "Insurance Coverage";
			ultraExplorerBarGroup3.Container = this.ultraExplorerBarContainerControl3;
			appearance3.Image = resources.GetObject("appearance3.Image");
			ultraExplorerBarGroup3.Settings.AppearancesSmall.HeaderAppearance = appearance3;
			ultraExplorerBarGroup3.Text = "Supporting Information";
			ultraExplorerBarGroup4.Container = this.ultraExplorerBarContainerControl4;
			appearance4.Image = resources.GetObject("appearance4.Image");
			ultraExplorerBarGroup4.Settings.AppearancesSmall.HeaderAppearance = appearance4;
			ultraExplorerBarGroup4.Text = "Case Status History";
			ultraExplorerBarGroup5.Container = this.ultraExplorerBarContainerControl6;
			appearance5.Image = resources.GetObject("appearance5.Image");
			ultraExplorerBarGroup5.Settings.AppearancesSmall.HeaderAppearance = appearance5;
			ultraExplorerBarGroup5.Text = "Settings";
			this.ultraExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
																														ultraExplorerBarGroup1,
																														ultraExplorerBarGroup2,
																														ultraExplorerBarGroup3,
																														ultraExplorerBarGroup4,
																														ultraExplorerBarGroup5});
			this.ultraExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ListView;
			this.ultraExplorerBar1.Location = new System.Drawing.Point(0, 0);
			this.ultraExplorerBar1.Name = "ultraExplorerBar1";
			this.ultraExplorerBar1.Size = new System.Drawing.Size(568, 760);
			this.ultraExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
			this.ultraExplorerBar1.TabIndex = 0;
			this.ultraExplorerBar1.UseLargeGroupHeaderImages = Infragistics.Win.DefaultableBoolean.False;
			this.ultraExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.VisualStudio2005;
			// 
			// ultraExplorerBarContainerControl1
			// 
			this.ultraExplorerBarContainerControl1.Controls.Add(this.txCaseSetup1);
			this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(1, 26);
			this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
			this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(566, 565);
			this.ultraExplorerBarContainerControl1.TabIndex = 0;
			// 
			// txCaseSetup1
			// 
			this.txCaseSetup1.ActiveCase = null;
			this.txCaseSetup1.ActiveNode = null;
			this.txCaseSetup1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txCaseSetup1.Location = new System.Drawing.Point(0, 0);
			this.txCaseSetup1.Name = "txCaseSetup1";
			this.txCaseSetup1.Size = new System.Drawing.Size(566, 565);
			this.txCaseSetup1.TabIndex = 0;
			this.txCaseSetup1.TreatmentCases = null;
			// 
			// ultraExplorerBarContainerControl2
			// 
			this.ultraExplorerBarContainerControl2.Controls.Add(this.txInsuranceCoverage1);
			this.ultraExplorerBarContainerControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraExplorerBarContainerControl2.Name = "ultraExplorerBarContainerControl2";
			this.ultraExplorerBarContainerControl2.Size = new System.Drawing.Size(566, 565);
			this.ultraExplorerBarContainerControl2.TabIndex = 1;
			this.ultraExplorerBarContainerControl2.Visible = false;
			// 
			// txInsuranceCoverage1
			// 
			this.txInsuranceCoverage1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txInsuranceCoverage1.Location = new System.Drawing.Point(0, 0);
			this.txInsuranceCoverage1.Name = "txInsuranceCoverage1";
			this.txInsuranceCoverage1.Patient = null;
			this.txInsuranceCoverage1.Size = new System.Drawing.Size(566, 565);
			this.txInsuranceCoverage1.TabIndex = 0;
			// 
			// ultraExplorerBarContainerControl3
			// 
			this.ultraExplorerBarContainerControl3.Controls.Add(this.txSupportingInfo1);
			this.ultraExplorerBarContainerControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraExplorerBarContainerControl3.Name = "ultraExplorerBarContainerControl3";
			this.ultraExplorerBarContainerControl3.Size = new System.Drawing.Size(566, 565);
			this.ultraExplorerBarContainerControl3.TabIndex = 2;
			this.ultraExplorerBarContainerControl3.Visible = false;
			// 
			// txSupportingInfo1
			// 
			this.txSupportingInfo1.AutoScroll = true;
			this.txSupportingInfo1.AutoScrollMinSize = new System.Drawing.Size(288, 632);
			this.txSupportingInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txSupportingInfo1.Location = new System.Drawing.Point(0, 0);
			this.txSupportingInfo1.Name = "txSupportingInfo1";
			this.txSupportingInfo1.Patient = null;
			this.txSupportingInfo1.Size = new System.Drawing.Size(566, 565);
			this.txSupportingInfo1.TabIndex = 0;
			// 
			// ultraExplorerBarContainerControl4
			// 
			this.ultraExplorerBarContainerControl4.Controls.Add(this.txCaseStatus1);
			this.ultraExplorerBarContainerControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraExplorerBarContainerControl4.Name = "ultraExplorerBarContainerControl4";
			this.ultraExplorerBarContainerControl4.Size = new System.Drawing.Size(566, 565);
			this.ultraExplorerBarContainerControl4.TabIndex = 3;
			this.ultraExplorerBarContainerControl4.Visible = false;
			// 
			// txCaseStatus1
			// 
			this.txCaseStatus1.AutoScroll = true;
			this.txCaseStatus1.AutoScrollMinSize = new System.Drawing.Size(288, 180);
			this.txCaseStatus1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txCaseStatus1.Location = new System.Drawing.Point(0, 0);
			this.txCaseStatus1.Name = "txCaseStatus1";
			this.txCaseStatus1.Size = new System.Drawing.Size(566, 565);
			this.txCaseStatus1.TabIndex = 0;
			// 
			// ultraExplorerBarContainerControl6
			// 
			this.ultraExplorerBarContainerControl6.Controls.Add(this.txSettings1);
			this.ultraExplorerBarContainerControl6.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraExplorerBarContainerControl6.Name = "ultraExplorerBarContainerControl6";
			this.ultraExplorerBarContainerControl6.Size = new System.Drawing.Size(566, 565);
			this.ultraExplorerBarContainerControl6.TabIndex = 5;
			this.ultraExplorerBarContainerControl6.Visible = false;
			// 
			// txSettings1
			// 
			this.txSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txSettings1.Location = new System.Drawing.Point(0, 0);
			this.txSettings1.Name = "txSettings1";
			this.txSettings1.SelFutureDateRange = Rallato.PORep.EFutureDateRange.ThreeMonthsFromCurrentDate;
			this.txSettings1.Size = new System.Drawing.Size(566, 565);
			this.txSettings1.TabIndex = 0;
			// 
			// TxExplorerBar
			// 
			this.Controls.Add(this.ultraExplorerBar1);
			this.Name = "TxExplorerBar";
			this.Size = new System.Drawing.Size(568, 760);
			this.ultraExplorerBarContainerControl1.ResumeLayout(false);
			this.ultraExplorerBarContainerControl2.ResumeLayout(false);
			this.ultraExplorerBarContainerControl3.ResumeLayout(false);
			this.ultraExplorerBarContainerControl4.ResumeLayout(false);
			this.ultraExplorerBarContainerControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).EndInit();
			this.ultraExplorerBar1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void SetSelectedPreAuthStatuses(EPreAuthStatus setStatus)
		{
			ICollection nodes = txCaseSetup1.SelectedNodes;
			// With no selected nodes, nothing is suspended or written.
			if (nodes.Count > 0)
			{
				try
				{
					// Item events stay suspended across the whole loop; the resume below runs
					// after the catch, so it runs whether or not a write threw.
					SelectedPatient.Progress.Items.SuspendEvents();
					// Each element is cast to RallatoNode; nodes that are not procedure nodes fall
					// through with no change.
					foreach(RallatoNode n in nodes)
					{
						if (n is RallatoProcNode)
						{
							ProcedureContainer cont = (n as RallatoProcNode).Procedure;
							// Only procedures whose primary and secondary statuses are both Unset
							// or Needed (no claim sent) are changed; any other shows a message for that
							// node and the loop goes on.
							if ( !(cont.PreAuthStatus  == EPreAuthStatus.Unset || cont.PreAuthStatus  == EPreAuthStatus.Needed) ||
								!(cont.SecPreAuthStatus == EPreAuthStatus.Unset || cont.SecPreAuthStatus == EPreAuthStatus.Needed))
							{
								MessageBox.Show("Cannot set or clear pre-treatment estimates on procedures that have a pre-treatment estimate claim in the Ledger or a manual override.",
									"PELNERO Treatment Planner", System.Windows.Forms.MessageBoxButtons.OK);
							}
							else
							{
								// A coverage is only touched when its InsuredId is nonzero, so an
								// empty secondary leaves SecPreAuthStatus as it was.
								if (SelectedPatient.PrimInsured.InsuredId != 0)
								{
									// Clears every flag except Required, so a required flag
									// survives while the old estimate status is replaced by
									// setStatus.
									cont.PreAuthStatus &= EPreAuthStatus.Required;
									// For example, a status of Required plus Needed with setStatus
									// X becomes Required plus X, while Needed alone becomes just
									// X.
									cont.PreAuthStatus |= setStatus;
								}
								if (SelectedPatient.SecInsured.InsuredId != 0)
								{
									cont.SecPreAuthStatus &= EPreAuthStatus.Required;
									cont.SecPreAuthStatus |= setStatus;
								}
								// Runs for every procedure that passed the check, even if neither
								// coverage has a nonzero InsuredId and nothing was changed.
								cont.DbUpdate(SelectedPatient);
							}
						}
					}
				}
				catch(Exception exc)
				{
					// An exception ends the loop at the failing node; procedures already written
					// keep their new status.
					Console.WriteLine("error changing preauths: " + exc.Message);
					MessageBox.Show("Error changing pre-treatment estimates; some procedures may not have been changed: " + exc.Message,
						"PELNERO Treatment Planner", System.Windows.Forms.MessageBoxButtons.OK);
				}
				SelectedPatient.Progress.Items.ResumeEvents();
			}
		}

		void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			// Only refreshed and data-modified reasons cause a refresh, and both are passed on as
			// SpecificDataModified.
			if (e.Reason == EInfoChangedReason.ObjectRefreshed || e.Reason == EInfoChangedReason.SpecificDataModified)
				Patient_InfoChangedEvent(m_selectedPatient, new POAEventArgs(EInfoChangedReason.SpecificDataModified));
		}



		private void Patient_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			// Every reason, listed or not, falls through to the full refresh below.
			switch (e.Reason)
			{
				// Use these "case" to invalidate each tab selectively...
				case EInfoChangedReason.ObjectModified:
					break;
				case EInfoChangedReason.NewObjectSelected:
					break;
				case EInfoChangedReason.SpecificDataModified:
					break;
				case EInfoChangedReason.ObjectRefreshed:
					break;
			}
			
			// Pushed to the helper before any section refreshes.
			TxCaseHelper.ParentModule = ParentModule;
			// Each section then refreshes in turn: insurance, supporting info, case status, then
			// settings.
			txInsuranceCoverage1.TxInsuranceCoveragePatientRefresh();
			txSupportingInfo1.TxSupportingInfoRefresh();
			txCaseStatus1.CaseStatusRefresh();

			txSettings1.RefreshTxSettings();
		}



		#region SELECT METHODS
		private void txCaseSetup1_After_SelectionChangedHandler(object sender, TxCase SelectedCase, bool CaseSelectionChanged)
		{
			// Stored before the case check, so CurrentCase follows the selection even when the
			// case itself did not change.
			m_currentCase = SelectedCase;
			// The current case is always updated, but the sections are only rebound when the case
			// itself changed.
			if (CaseSelectionChanged == true)
			{
				// All three sections receive the same case, which may be null if the case setup
				// section reports none.
				txCaseStatus1.SetCase(SelectedCase);
				txSupportingInfo1.SetCase(SelectedCase);
				txInsuranceCoverage1.SetCase(SelectedCase);
			}

			if (d != null)
			{
				// The event args are built from the case setup's current SelectedNodes at the
				// moment of the change, not from the case passed in.
				this.d(sender, new TxSelectionEventArgs(txCaseSetup1.SelectedNodes, CaseSelectionChanged));
			}
		}

		#endregion

		/// <summary>
		/// Read on each refresh and pushed to TxCaseHelper; it holds the enum's default value until
		/// set.
		/// </summary>
		public Rallato.Common.EPelneroModule ParentModule
		{
			get { return m_ParentModule; }
			set { m_ParentModule = value; }
		}
		Rallato.Common.EPelneroModule m_ParentModule;

	}
}
