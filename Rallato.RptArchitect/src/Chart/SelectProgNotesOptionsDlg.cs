/*
 * Presents a modal dialog where the user picks which columns appear, and in what order, and sets
 * seven status filter check boxes that all start checked. The constructor loads the default column
 * list from QueryMetaData into the column customizer control. A caller may then replace that list
 * through MetaData or Update. Pressing OK copies each listed item's position and check state back
 * into the matching metadata elements, then closes with DialogResult.OK. A caller should therefore
 * read MetaData and the filter properties only after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Controls.DUG;
using Rallato.PORep;

namespace Rallato.RptArchitect.Chart {
	public class SelectProgNotesOptionsDlg : System.Windows.Forms.Form, IMetaDataCollection
	{
		private System.Windows.Forms.Label label1;
		private Rallato.Controls.DUG.MetadataCustomerizerControl selectColumns;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxTreatmentPlan;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxCompletedWork;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxExistingWork;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxConditions;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxExams;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxProcedureNotes;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxClinicalNotes;
		private Infragistics.Win.Misc.UltraButton buttonOK;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because selectColumns stays null until it creates
		/// the control.
		/// </summary>
		public SelectProgNotesOptionsDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Initial Columns For The Form
			//
			selectColumns.MetaData = (DUGMetaData)QueryMetaData(EMetaDataType.DefaultColumnList);
        }

        #region IMetaDataCollection Members
        /// <summary>
        /// Passes the new metadata straight to the customizer control's Refresh and leaves the
        /// filter check boxes as they are.
        /// </summary>
        public void Update(DUGMetaData newMetaData)
        {
            selectColumns.Refresh(newMetaData);
        }
        #endregion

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
            this.selectColumns = new Rallato.Controls.DUG.MetadataCustomerizerControl();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxClinicalNotes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxProcedureNotes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxExams = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxConditions = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxExistingWork = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxCompletedWork = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxTreatmentPlan = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.buttonOK = new Infragistics.Win.Misc.UltraButton();
            this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectColumns
            // 
            this.selectColumns.Location = new System.Drawing.Point(16, 24);
            this.selectColumns.MetaData = null;
            this.selectColumns.Name = "selectColumns";
            this.selectColumns.Size = new System.Drawing.Size(264, 224);
            this.selectColumns.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Selected Columns will be included on the printed Patient Chart.";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.checkBoxClinicalNotes);
            this.ultraGroupBox1.Controls.Add(this.checkBoxProcedureNotes);
            this.ultraGroupBox1.Controls.Add(this.checkBoxExams);
            this.ultraGroupBox1.Controls.Add(this.checkBoxConditions);
            this.ultraGroupBox1.Controls.Add(this.checkBoxExistingWork);
            this.ultraGroupBox1.Controls.Add(this.checkBoxCompletedWork);
            this.ultraGroupBox1.Controls.Add(this.checkBoxTreatmentPlan);
            this.ultraGroupBox1.Location = new System.Drawing.Point(288, 24);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(144, 160);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 2;
            this.ultraGroupBox1.Text = "S&tatus Filters:";
            // 
            // checkBoxClinicalNotes
            // 
            this.checkBoxClinicalNotes.Checked = true;
            this.checkBoxClinicalNotes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxClinicalNotes.Location = new System.Drawing.Point(16, 136);
            this.checkBoxClinicalNotes.Name = "checkBoxClinicalNotes";
            this.checkBoxClinicalNotes.TabIndex = 6;
            this.checkBoxClinicalNotes.Text = "Clinical Notes";
            // 
            // checkBoxProcedureNotes
            // 
            this.checkBoxProcedureNotes.Checked = true;
            this.checkBoxProcedureNotes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxProcedureNotes.Location = new System.Drawing.Point(16, 116);
            this.checkBoxProcedureNotes.Name = "checkBoxProcedureNotes";
            this.checkBoxProcedureNotes.TabIndex = 5;
            this.checkBoxProcedureNotes.Text = "Procedure Notes";
            // 
            // checkBoxExams
            // 
            this.checkBoxExams.Checked = true;
            this.checkBoxExams.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxExams.Location = new System.Drawing.Point(16, 96);
            this.checkBoxExams.Name = "checkBoxExams";
            this.checkBoxExams.TabIndex = 4;
            this.checkBoxExams.Text = "Exams";
            // 
            // checkBoxConditions
            // 
            this.checkBoxConditions.Checked = true;
            this.checkBoxConditions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxConditions.Location = new System.Drawing.Point(16, 76);
            this.checkBoxConditions.Name = "checkBoxConditions";
            this.checkBoxConditions.TabIndex = 3;
            this.checkBoxConditions.Text = "Conditions";
            // 
            // checkBoxExistingWork
            // 
            this.checkBoxExistingWork.Checked = true;
            this.checkBoxExistingWork.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxExistingWork.Location = new System.Drawing.Point(16, 56);
            this.checkBoxExistingWork.Name = "checkBoxExistingWork";
            this.checkBoxExistingWork.TabIndex = 2;
            this.checkBoxExistingWork.Text = "Existing Work";
            // 
            // checkBoxCompletedWork
            // 
            this.checkBoxCompletedWork.Checked = true;
            this.checkBoxCompletedWork.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCompletedWork.Location = new System.Drawing.Point(16, 36);
            this.checkBoxCompletedWork.Name = "checkBoxCompletedWork";
            this.checkBoxCompletedWork.TabIndex = 1;
            this.checkBoxCompletedWork.Text = "Completed Work";
            // 
            // checkBoxTreatmentPlan
            // 
            this.checkBoxTreatmentPlan.Checked = true;
            this.checkBoxTreatmentPlan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTreatmentPlan.Location = new System.Drawing.Point(16, 16);
            this.checkBoxTreatmentPlan.Name = "checkBoxTreatmentPlan";
            this.checkBoxTreatmentPlan.TabIndex = 0;
            this.checkBoxTreatmentPlan.Text = "Treatment Plan";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(352, 192);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(352, 220);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SelectProgNotesOptionsDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(440, 255);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.selectColumns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProgNotesOptionsDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Options";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Property Browser
		/// <summary>
		/// Each filter property reads or writes its check box directly. A value set before
		/// ShowDialog is therefore the one the user first sees, and every one of them starts true
		/// from the designer.
		/// </summary>
		public bool TreatmentPlan
		{
			get{ return checkBoxTreatmentPlan.Checked; }
			set{ checkBoxTreatmentPlan.Checked= value; }
		}
		public bool CompletedWork
		{
			get{ return checkBoxCompletedWork.Checked; }
			set{ checkBoxCompletedWork.Checked= value; }
		}
		public bool ExistingWork
		{
			get{ return checkBoxExistingWork.Checked; }
			set{ checkBoxExistingWork.Checked= value; }
		}
		public bool Conditions
		{
			get{ return checkBoxConditions.Checked; }
			set{ checkBoxConditions.Checked= value; }
		}
		public bool Exams
		{
			get{ return checkBoxExams.Checked; }
			set{ checkBoxExams.Checked= value; }
		}
		public bool ProcedureNotes
		{
			get{ return checkBoxProcedureNotes.Checked; }
			set{ checkBoxProcedureNotes.Checked= value; }
		}
		public bool ClinicalNotes
		{
			get{ return checkBoxClinicalNotes.Checked; }
			set{ checkBoxClinicalNotes.Checked= value; }
		}

        /// <summary>
        /// Reads or replaces the collection the customizer control works on. buttonOK_Click later
        /// writes order and check state into this same collection.
        /// </summary>
        public Rallato.PORep.DUGMetaData MetaData
		{
			get{ return selectColumns.MetaData; }
			set{ selectColumns.MetaData= value; }
		}
		#endregion

		#region IMetaDataCollection Members
		/// <summary>
		/// Only DefaultColumnList is handled. Any other type falls through the switch and returns
		/// null.
		/// </summary>
		public object QueryMetaData(EMetaDataType type)
		{
			object metaData= null;
			switch (type)
			{
				case EMetaDataType.DefaultColumnList:
				{
                    // Builds a new collection with new elements on each call, so changes to one
                    // returned list do not reach a later one.
                    DUGMetaData collection = new DUGMetaData();

                    // add columns:
					collection.Add(new DUGMetaDataElement("Date","Date",EDefaultColumnState.Checked,0,90));
                    collection.Add(new DUGMetaDataElement("ToothString", "Tooth", EDefaultColumnState.Checked, 1, 90));
                    collection.Add(new DUGMetaDataElement("Surface", "Surface", EDefaultColumnState.Checked, 2, 12));
                    collection.Add(new DUGMetaDataElement("ProcCode", "Procedure Code", EDefaultColumnState.Checked, 3, 12));
                    collection.Add(new DUGMetaDataElement("ProviderId","Provider",EDefaultColumnState.Checked,4,90));
                    collection.Add(new DUGMetaDataElement("Description", "Description", EDefaultColumnState.Checked, 5, 80));
                    collection.Add(new DUGMetaDataElement("StatusString","Status",EDefaultColumnState.Checked,6,40));
                    collection.Add(new DUGMetaDataElement("Amount", "Amount", EDefaultColumnState.Checked, 7, 80));
					metaData= collection;
					break;
				}
			}
			return metaData;
		}
		#endregion

		/// <summary>
		/// For each element, scans every list item and looks for one whose text equals the
		/// element's ColumnAlias. On a match it stores that item's index in OriginX and its check
		/// state in ColumnState; for example, an alias shown as the third item gets OriginX 2. An
		/// element with no matching item keeps its old values, and if two items share a text the
		/// later index wins.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			foreach (Rallato.PORep.DUGMetaDataElement metaData in selectColumns.MetaData)
			{
				for( int index=0;index<selectColumns.Count();index++)
				{
					if (metaData.ColumnAlias == selectColumns.ItemText(index))
					{
						metaData.OriginX = index;
						if (selectColumns.ItemChecked(index))
						{
							metaData.ColumnState = EDefaultColumnState.Checked;
						}
						else
						{
							metaData.ColumnState = EDefaultColumnState.Unchecked;
						}
					}
				}
			}
			// Setting DialogResult before Close is what makes ShowDialog return OK to the caller.
			this.DialogResult= DialogResult.OK;
            Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Sets Cancel here as well as through the button's designer DialogResult, so this path
			// reports Cancel whatever DialogResult held before.
			this.DialogResult= DialogResult.Cancel;
            Close();
        }
	}
}
