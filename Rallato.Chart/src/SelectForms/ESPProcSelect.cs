/*
 * Finds a patient's completed procedures of four restoration paint types whose range start is a
 * given tooth, and lets the user edit the surface painting of one of them.
 * DoesToothHaveSurfaceRestoration only reports whether such a procedure exists.
 * EditSurfaceRestoration collects the matches and shows a message when there are none. It edits a
 * single match directly, and opens this dialog when there are several. The dialog fills its list
 * on Load from the array given to the private constructor, and tags each row with its procedure.
 * Edit opens the paint editor for the selected row and saves with DbUpdate when the editor returns
 * OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Rallato.Shared.Nondb;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.PORep.Progress;

namespace Rallato.Chart.SelectForms
{
	/// <summary>
	/// Summary description for ESPProcSelect.
	/// </summary>
	public class ESPProcSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView ProcedureListView;
		private System.Windows.Forms.ColumnHeader DateHeader;
		private System.Windows.Forms.ColumnHeader SurfaceHeader;
		private System.Windows.Forms.ColumnHeader ProcHeader;
		private System.Windows.Forms.ColumnHeader DescHeader;
		private System.Windows.Forms.ColumnHeader StatusHeader;
		private Infragistics.Win.Misc.UltraButton EditBtn;
		private Infragistics.Win.Misc.UltraButton CloseBtn;
		/// <summary>
		/// Patient passed to DbUpdate after a row is edited.
		/// </summary>
		private Patient						m_Patient;
		/// <summary>
		/// Procedures shown in the list; Load walks this array, so it must be set before the form
		/// is shown.
		/// </summary>
		private ProcedureContainer[]		m_Procs;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label ToothNumberLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Private, so instances come only from EditSurfaceRestoration, which also fills
		/// ToothNumberLabel before showing the form.
		/// </summary>
		private ESPProcSelect(Patient Patient, ProcedureContainer[] procs) : base()
		{
			InitializeComponent();
			m_Patient = Patient;
			m_Procs = procs;
		}

		/// <summary>
		/// Uses the same filter and paint-type test as EditSurfaceRestoration, but returns at the
		/// first match instead of collecting them. Tooth 0 returns false without loading anything.
		/// </summary>
		public static bool DoesToothHaveSurfaceRestoration(Patient patient, ERallatoToothNumber toothNum)
		{
			if(toothNum == 0)
			{
				return false;
			}

			// get procedures
			ProgressItemContainerArray pna = patient.Progress.Items.LoadByFilter(
				EProgressFilterMask.Allie_Clinician_Completed);

			foreach(IProgressItemContainer ipic in pna)
			{
				if(ipic is ProcedureContainer)
				{
					ProcedureContainer p = ipic as ProcedureContainer;
					// Only these four paint ids count as a surface restoration here.
					if(p.ProcedureCode.PaintId == EPaintType.Restoration ||
						p.ProcedureCode.PaintId == EPaintType.PMR_RotAmalgam ||
						p.ProcedureCode.PaintId == EPaintType.PMR_ExtGold ||
						p.ProcedureCode.PaintId == EPaintType.PMR_RootCanal)
					{
						// are any of the procs a surface restoration?
						if(p.RangeStart == toothNum)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		public static void EditSurfaceRestoration(Patient patient, ERallatoToothNumber toothNum)
		{
			// Matching procedures, in the order the filtered load returns them.
			ArrayList procs = new ArrayList();

			if(toothNum == 0)
			{
				return;
			}

			// get procedures
			ProgressItemContainerArray pna = patient.Progress.Items.LoadByFilter(
				EProgressFilterMask.Allie_Clinician_Completed);

			foreach(IProgressItemContainer ipic in pna)
			{
				if(ipic is ProcedureContainer)
				{
					ProcedureContainer p = ipic as ProcedureContainer;
					if(p.ProcedureCode.PaintId == EPaintType.Restoration ||
						p.ProcedureCode.PaintId == EPaintType.PMR_RotAmalgam ||
						p.ProcedureCode.PaintId == EPaintType.PMR_ExtGold ||
						p.ProcedureCode.PaintId == EPaintType.PMR_RootCanal)
					{
						// are any of the procs a surface restoration?
						if(p.RangeStart == toothNum)
						{
							procs.Add(p);
						}
					}
				}
			}

			if(procs.Count == 0)
			{
				MessageBox.Show("There are no surface restoration procedures for this tooth to edit.",
					"Clinical Charting");
				return;
			}

			// With exactly one match the list dialog is skipped.
			if(procs.Count == 1)
			{
				// launch the edit surface paint dialog
				DialogResult dr = EditSurfPaintForm.EditSurfacePainting(procs[0] as ProcedureContainer);

				// Any other result from the editor leaves the procedure unsaved.
				if(dr == DialogResult.OK)
				{
					(procs[0] as ProcedureContainer).DbUpdate(patient);
				}
			}
			else
			{
				ESPProcSelect f = new ESPProcSelect(
					patient,
					procs.ToArray(typeof(ProcedureContainer)) as ProcedureContainer[]);

				// Set before ShowDialog so the modal form opens with the tooth shown instead of
				// the designer text.
				f.ToothNumberLabel.Text = MouthFilter.GetToothString(toothNum);

				// The dialog result is ignored, because each edit is saved inside EditBtn_Click as
				// it happens.
				f.ShowDialog();
			}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem_1 = new System.Windows.Forms.ListViewItem(new string[] {
																													   "05/03/2006",
																													   "MO",
																													   "D2150",
																													   "Amalgam-2 surf. prim/perm",
																													   "C"}, -1);
			this.ProcedureListView = new System.Windows.Forms.ListView();
			this.DateHeader = new System.Windows.Forms.ColumnHeader();
			this.SurfaceHeader = new System.Windows.Forms.ColumnHeader();
			this.ProcHeader = new System.Windows.Forms.ColumnHeader();
			this.DescHeader = new System.Windows.Forms.ColumnHeader();
			this.StatusHeader = new System.Windows.Forms.ColumnHeader();
			this.EditBtn = new Infragistics.Win.Misc.UltraButton();
			this.CloseBtn = new Infragistics.Win.Misc.UltraButton();
			this.label1 = new System.Windows.Forms.Label();
			this.ToothNumberLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ProcedureListView
			// 
			this.ProcedureListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.DateHeader,
																								this.SurfaceHeader,
																								this.ProcHeader,
																								this.DescHeader,
																								this.StatusHeader});
			this.ProcedureListView.FullRowSelect = true;
			this.ProcedureListView.HideSelection = false;
			this.ProcedureListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																							  listViewItem_1});
			this.ProcedureListView.Location = new System.Drawing.Point(8, 32);
			this.ProcedureListView.MultiSelect = false;
			this.ProcedureListView.Name = "ProcedureListView";
			this.ProcedureListView.Size = new System.Drawing.Size(429, 104);
			this.ProcedureListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.ProcedureListView.TabIndex = 0;
			this.ProcedureListView.View = System.Windows.Forms.View.Details;
			// 
			// DateHeader
			// 
			this.DateHeader.Text = "Date";
			this.DateHeader.Width = 70;
			// 
			// SurfaceHeader
			// 
			this.SurfaceHeader.Text = "Surface";
			// 
			// ProcHeader
			// 
			this.ProcHeader.Text = "Proc";
			// 
			// DescHeader
			// 
			this.DescHeader.Text = "Description";
			this.DescHeader.Width = 190;
			// 
			// StatusHeader
			// 
			this.StatusHeader.Text = "Status";
			this.StatusHeader.Width = 45;
			// 
			// EditBtn
			// 
			this.EditBtn.Location = new System.Drawing.Point(440, 72);
			this.EditBtn.Name = "EditBtn";
			this.EditBtn.TabIndex = 1;
			this.EditBtn.Text = "&Edit";
			this.EditBtn.Click += new System.EventHandler(this.EditBtn_Click);
			// 
			// CloseBtn
			// 
			this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseBtn.Location = new System.Drawing.Point(440, 104);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.TabIndex = 1;
			this.CloseBtn.Text = "&Close";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Tooth:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ToothNumberLabel
			// 
			this.ToothNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ToothNumberLabel.Location = new System.Drawing.Point(56, 8);
			this.ToothNumberLabel.Name = "ToothNumberLabel";
			this.ToothNumberLabel.Size = new System.Drawing.Size(70, 16);
			this.ToothNumberLabel.TabIndex = 3;
			this.ToothNumberLabel.Text = "14";
			this.ToothNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ESPProcSelect
			// 
			this.AcceptButton = this.CloseBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CloseBtn;
			this.ClientSize = new System.Drawing.Size(520, 144);
			this.ControlBox = false;
			this.Controls.Add(this.ToothNumberLabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.EditBtn);
			this.Controls.Add(this.ProcedureListView);
			this.Controls.Add(this.CloseBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ESPProcSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Surface Restoration";
			this.Load += new System.EventHandler(this.ESPProcSelect_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void EditBtn_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so at most one row is selected; with none selected the click
			// does nothing.
			if(ProcedureListView.SelectedItems.Count == 1)
			{
				// Tag holds the ProcedureContainer stored by ESPProcSelect_Load.
				ProcedureContainer p = (ProcedureContainer)ProcedureListView.SelectedItems[0].Tag;

				if(p != null)
				{
					// launch the edit surface paint dialog
					DialogResult dr = EditSurfPaintForm.EditSurfacePainting(p);

					if(dr == DialogResult.OK)
					{
						p.DbUpdate(m_Patient);
					}
				}
			}
		}

		/// <summary>
		/// Clear drops the designer's item, so every row comes from m_Procs and carries a procedure
		/// in its Tag.
		/// </summary>
		private void ESPProcSelect_Load(object sender, System.EventArgs e)
		{
			ProcedureListView.Items.Clear();

			foreach(ProcedureContainer p in m_Procs)
			{
				// Column order matches the headers: date, surface, code, description, status.
				ListViewItem li = new ListViewItem(p.Date.ToShortDateString());
				li.Tag = p;
				li.SubItems.Add(p.Surface);
				li.SubItems.Add(p.AdaCode);
				li.SubItems.Add(p.Description);
				li.SubItems.Add(p.StatusString);

				ProcedureListView.Items.Add(li);
			}

			// select first item
			ProcedureListView.Items[0].Selected = true;
		}
	}
}
