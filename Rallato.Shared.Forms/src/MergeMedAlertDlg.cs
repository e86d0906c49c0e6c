/*
 * Dialog that merges one or more medical alert definitions into a single target alert. On load it
 * reads every definition and shows the same list in a multi-select source grid and a single-select
 * target grid; Merge is enabled only while both have a selection. Patients carry alert flags as
 * bits in two integer masks, ids up to 32 in MedAlertMask1 and ids above 32 in MedAlertMask2, and
 * GetWhereClause turns an id into a SQL filter on that bit. Merging moves each affected patient's
 * bit from source to target, appends the source description to the patient's type-66 note, deletes
 * the source definition, optionally logs a change record, and calls into NETWrapper.dll to update
 * questionnaires.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Rallato.Persist.Core;
using Rallato.Persist.Common;
using Rallato.Shared;
using Rallato.PORep;
using Rallato.PORep.Categories;
using Rallato.PORep.Insurance;
using Rallato.PORep.Lab;
using Rallato.PORep.Library;
using Rallato.PORep.Misc;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Provider;
using Rallato.Shared.DswInfrastructure;

namespace Rallato.Shared.Forms
{
    /// <summary>
    /// Summary description for MergeMedAlertDlg.
    /// </summary>
    public class MergeMedAlertDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button CloseBtn;
        private System.ComponentModel.IContainer components;
        private Rallato.Controls.Dave.DaveControl daveControl1;
        private Rallato.Controls.Dave.OLVColumn olvId;
        private Rallato.Controls.Dave.OLVColumn olvDesc;
        private Rallato.Controls.Dave.DaveControl daveControl3;
        private Rallato.Controls.Dave.OLVColumn olvTargetID;
        private Rallato.Controls.Dave.OLVColumn olvTargetDesc;
        private System.Windows.Forms.Button MergeBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Uses P/Invoke to call into NETWrapper.dll.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"NETWrapper.dll", EntryPoint = "_UpdateQuestionnairesWithMedicalAlertQuestions")]
        public static extern void _UpdateQuestionnairesWithMedicalAlertQuestions();

        public MergeMedAlertDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Static, so the flag is shared by every instance; together with SQLiteHelper.TrialMode it
        /// decides whether MergeBtn_Click writes change records, and the closing handler resets it.
        /// </summary>
        private static bool _isCalledViaWrapper = false;
        /// <summary>
        /// Gets or sets the IsCalledViaWrapper which is a valid that describes that form is called via wrapper or not.<br/>
        /// True - It is called via wrapper.<br/>
        /// False - It is called directly.
        /// </summary>
        /// <value>The is called via wrapper.</value>
        public static bool IsCalledViaWrapper
        {
            get
            {
                return _isCalledViaWrapper;
            }
            set
            {
                _isCalledViaWrapper = value;
            }
        }
        
        /// <summary>
        /// Launch the form..
        /// </summary>
        public static int Launch()
        {
            // Shows the dialog modally and returns its DialogResult as an int; the Close button
            // carries DialogResult.Cancel, so closing through it returns 2.
            MergeMedAlertDlg dlg = new MergeMedAlertDlg();
            return (int)dlg.ShowDialog();
        }

        private void MergeMedAlertDlg_Load(object sender, System.EventArgs e)
        {
            // Reads all DefMedAlertRecord rows in one ad hoc select, then gives the same list to
            // both grids so any definition can be picked as source or target.
            Manager MyManager = new Manager();
            Connection MyConnection = MyManager.CreateConnection();

            string Query = MyConnection.GenerateBaseSelectStatementStringForAdhocQuery<DefMedAlertRecord>();
            MyConnection.Open();
            List<DefMedAlertRecord> recs = MyConnection.ExecuteSQLQuerySelect<DefMedAlertRecord>(Query);
            MyConnection.Close();

            daveControl1.SetObjects(recs);
            daveControl3.SetObjects(recs);
            // Nothing is selected yet, so Merge starts disabled; the SelectionChanged handlers
            // update it afterwards.
            MergeBtn.Enabled = false;
        }

        private void MergeMedAlertDlg_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (_isCalledViaWrapper)
            {
                // Clearing the static flag on close keeps a later direct Launch from inheriting
                // wrapper behaviour from an earlier wrapped call.
                _isCalledViaWrapper = false;
            }
        }

        private void daveControl1_SelectionChanged(object sender, EventArgs e)
        {
            List<PatientRecord> recPatients = new List<PatientRecord>();
            List<PatientRecord> recDupPatients = new List<PatientRecord>();
            foreach (DefMedAlertRecord rec in daveControl1.SelectedObjects)
            {
                int defID = rec.DefId;
                int medAlertMask = 1;
                if (defID > 1) medAlertMask = 1 << (defID - 1);
                string where = string.Format(" WHERE MOD(cast(medalertMask1/{0} AS INTEGER), 2) >0", medAlertMask);

                Manager myManager = new Manager();
                Connection myConnection = myManager.CreateConnection();
                string query = myConnection.GenerateBaseSelectStatementStringForAdhocQuery<PatientRecord>() + where;
                myConnection.Open();
                recPatients = myConnection.ExecuteSQLQuerySelect<PatientRecord>(query);
                myConnection.Close();
                recDupPatients.AddRange(recPatients);
                
            }
            // Merge is available only when the source grid has at least one selection and the
            // target grid has one.
            MergeBtn.Enabled = (daveControl1.SelectedObjects.Count > 0 && daveControl3.SelectedObjects.Count > 0);
            
        }

        private void daveControl3_SelectionChanged(object sender, EventArgs e)
        {
            // Same enablement rule, re-evaluated when the target selection changes.
            MergeBtn.Enabled = (daveControl1.SelectedObjects.Count > 0 && daveControl3.SelectedObjects.Count > 0);

        }


        private void MergeBtn_Click(object sender, EventArgs e)
        {

            List<PatientRecord> recPatients = new List<PatientRecord>();
            // Change-record list for the DEFCHANGES table, written only in the trial-mode wrapper
            // branch below, where each record is saved and the list reset right after being added.
            SQLiteEntityList<ChangeDefinitionActionRecord> pelneroDefinitionsTT =
                new SQLiteEntityList<ChangeDefinitionActionRecord>("DEFCHANGES", true);
            Manager myManager = new Manager();
            Connection myConnection = myManager.CreateConnection();
            string query = myConnection.GenerateBaseSelectStatementStringForAdhocQuery<PatientRecord>();
            myConnection.Open();

            bool bTargetInSource = false;
            // A selected source that is also the selected target aborts the merge with a warning
            // before any database write.
            foreach (DefMedAlertRecord rec in daveControl1.SelectedObjects)
            {
                if (daveControl3.SelectedObjects.Contains(rec))
                {
                    bTargetInSource = true;
                }

                if (bTargetInSource)
                {
                    MessageBox.Show(this, "The target medical alert cannot be included as one of the source medical alerts.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            List<PatientRecord> recAlertPatients = new List<PatientRecord>();
            foreach (DefMedAlertRecord rec in daveControl1.SelectedObjects)
            {
                recAlertPatients.Clear();
                string where = GetWhereClause(rec.DefId);
                recAlertPatients = myConnection.ExecuteSQLQuerySelect<PatientRecord>(query + where);
                recPatients.AddRange(recAlertPatients);
            }
            myConnection.Close();


            // Builds the confirmation text: sources Asthma and Latex give "Asthma", "Latex"
            // medical alerts, and a single source uses the singular.
            string sAlerts = string.Empty;
            foreach (DefMedAlertRecord rec in daveControl1.SelectedObjects)
            {
                if (sAlerts.Length > 0) sAlerts += ", ";
                sAlerts += "\"" + rec.Description + "\"";
            }

            sAlerts += daveControl1.SelectedObjects.Count > 1 ? " medical alerts" : " medical alert";

            string msg = string.Format("Are you sure you want to merge the {0} into the {1} medical alert?  \n\nThis cannot be undone. Continue?", sAlerts, ((DefMedAlertRecord)daveControl3.SelectedObject).Description);

            // Nothing is changed unless the user answers Yes.
            if (System.Windows.Forms.MessageBox.Show(this, msg, "Pelnero Dental Systems", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (DefMedAlertRecord rec in daveControl1.SelectedObjects)
                {
                    //source
                    int medAlertMaskSrc = 1;
                    int defId = rec.DefId;
                    bool use2 = false;
                    // Same id-to-bit mapping as GetWhereClause: id 35 becomes value 4 in the
                    // second mask, id 5 value 16 in the first.
                    if (defId > 32)
                    {
                        defId -= 32;
                        use2 = true;
                    }
                    if (defId > 1) medAlertMaskSrc = 1 << (defId - 1);

                    //target
                    int medAlertMaskTarget = 1;
                    // The target id goes through the same mapping, so source and target bits may
                    // sit in different mask words.
                    int defIDTarget = ((DefMedAlertRecord)daveControl3.SelectedObject).DefId;
                    bool useTarget2 = false;
                    if (defIDTarget > 32)
                    {
                        defIDTarget -= 32;
                        useTarget2 = true;
                    }
                    if (defIDTarget > 1) medAlertMaskTarget = 1 << (defIDTarget - 1);

                    //update notes
                    string where = GetWhereClause(rec.DefId);
                    string SqlStatement = string.Empty;
                    // Patients are re-read per source with the bit filter, so each one here has
                    // the source bit set.
                    recAlertPatients = myConnection.ExecuteSQLQuerySelect<PatientRecord>(query + where);

                    foreach (PatientRecord prec in recAlertPatients)
                    {
                        //remove source
                        int nMask = prec.MedAlertMask1;
                        int nMask2 = prec.MedAlertMask2;
                        SqlStatement = string.Empty;
                        if (!use2)
                        {
                            // Subtraction clears the source bit because the filter guarantees it
                            // is set; e.g. mask 21 (bits 0, 2, 4) minus 16 gives 5.
                            nMask = prec.MedAlertMask1 - medAlertMaskSrc;
                        }
                        else
                        {
                            nMask2 = prec.MedAlertMask2 - medAlertMaskSrc;
                        }


                        //add target
                        if (!useTarget2)
                        {
                            // OR sets the target bit without touching others and changes nothing
                            // if it was already set; with target value 2 the example gives 7.
                            nMask |= medAlertMaskTarget;
                        }
                        else
                        {
                            nMask2 |= medAlertMaskTarget;
                        }


                        // Both mask words are written back because removal and addition may touch
                        // different words.
                        SqlStatement = string.Format("UPDATE admin.patient SET medAlertMask1 = {0}, medAlertMask2 = {1} where patid = {2}", nMask, nMask2, prec.PatientId);

                        myConnection.ExecuteSQLNonQuery(SqlStatement);

                        // The appended AND clause narrows the base note select to notes whose
                        // noteid is this patient's id.
                        string wherenotes = string.Format(" AND noteid = {0}", prec.PatientId);
                        string querynotes = myConnection.GenerateBaseSelectStatementStringForAdhocQuery<MedAlertNoteRecord>() + wherenotes;

                        List<MedAlertNoteRecord> recNotes = myConnection.ExecuteSQLQuerySelect<MedAlertNoteRecord>(querynotes);
                        SPParamTuple[] stupleParams = new SPParamTuple[1];
                        string SqlStatementTemp;

                        // Only the first returned note is read: its text gets the source
                        // description on a new line, or just the description when empty; a patient
                        // without a note gets a new type-66 note holding the description. The text
                        // is bound to the ? placeholder.
                        if (recNotes.Count > 0)
                        {
                            SqlStatementTemp = string.Format("UPDATE admin.fullnotes SET NoteText = ? WHERE notetype = 66 and noteid = {0}", prec.PatientId);
                            if (recNotes[0].NoteText.Length > 0)
                            {
                                stupleParams[0] = new SPParamTuple("NoteText", recNotes[0].NoteText + System.Environment.NewLine + rec.Description);
                            }
                            else
                            {
                                stupleParams[0] = new SPParamTuple("NoteText", rec.Description);
                            }
                        }
                        else
                        {
                            SqlStatementTemp = string.Format("INSERT INTO admin.Fullnotes (notetype, noteid, notetext) VALUES (66, {0}, ?)", prec.PatientId);
                            stupleParams[0] = new SPParamTuple("NoteText", rec.Description);

                        }

                        myConnection.ExecuteSQLNonQuery(SqlStatementTemp, stupleParams);
                    }


                    // After the patients are moved, the source definition row (deftype 2) is
                    // deleted.
                    SqlStatement = string.Format("DELETE FROM admin.FullDef WHERE deftype = 2 AND defid = {0}", rec.DefId);
                    myConnection.ExecuteSQLNonQuery(SqlStatement);


                    // Only a wrapper call in trial mode records the merge, as change action "4"
                    // with old and new definition ids.
                    if (_isCalledViaWrapper && (Rallato.Shared.DswInfrastructure.SQLiteHelper.TrialMode))
                    {
                        ChangeDefinitionActionRecord CDAR = new ChangeDefinitionActionRecord();
                        CDAR.Action = "4";
                        CDAR.Date = DateTime.Now.ToString();
                        CDAR.DefDesc = rec.Description;
                        CDAR.NewID = (byte)defIDTarget;
                        CDAR.OldID = rec.DefId;
                        CDAR.DefType = (byte)2;

                        pelneroDefinitionsTT.AddEntity(CDAR);
                        pelneroDefinitionsTT.SaveData();
                        pelneroDefinitionsTT.ResetData();
                    }

                }

                // Merged sources no longer exist, so they are removed from both grids and the
                // target selection is cleared.
                foreach (DefMedAlertRecord rec in daveControl1.SelectedObjects)
                {
                    daveControl1.RemoveObject(rec);
                    daveControl3.RemoveObject(rec);
                }

                daveControl3.ClearSelectedItems();


                // The native update runs once per confirmed merge, after all sources are
                // processed.
                _UpdateQuestionnairesWithMedicalAlertQuestions();
            }





        }

        /// <summary>
        /// Maps an alert id to a filter on its bit: ids above 32 use medalertmask2 with the id less
        /// 32, and the bit is isolated by integer division by its value then MOD 2. Id 5 gives a
        /// test of medalertmask1 /16; ids of 1 and below all map to value 1.
        /// </summary>
        private static string GetWhereClause(int medAlertID)
        {
            int medAlertMask = 1;
            bool useMask2 = false;
            if (medAlertID > 32)
            {
                medAlertID -= 32;
                useMask2 = true;
            }
            if (medAlertID > 1) medAlertMask = 1 << (medAlertID - 1);

            return string.Format(" WHERE MOD(cast({0}/{1} AS INTEGER), 2) >0", (useMask2 ? " medalertmask2 " : " medalertmask1 "), medAlertMask);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base class handles
            // the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CloseBtn = new System.Windows.Forms.Button();
            this.MergeBtn = new System.Windows.Forms.Button();
            this.daveControl3 = new Rallato.Controls.Dave.DaveControl();
            this.olvTargetID = new Rallato.Controls.Dave.OLVColumn();
            this.olvTargetDesc = new Rallato.Controls.Dave.OLVColumn();
            this.daveControl1 = new Rallato.Controls.Dave.DaveControl();
            this.olvId = new Rallato.Controls.Dave.OLVColumn();
            this.olvDesc = new Rallato.Controls.Dave.OLVColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.daveControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daveControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseBtn.Location = new System.Drawing.Point(502, 188);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(75, 23);
            this.CloseBtn.TabIndex = 1;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            // 
            // MergeBtn
            // 
            this.MergeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.MergeBtn.Location = new System.Drawing.Point(261, 188);
            this.MergeBtn.Name = "MergeBtn";
            this.MergeBtn.Size = new System.Drawing.Size(75, 23);
            this.MergeBtn.TabIndex = 6;
            this.MergeBtn.Text = "&Merge";
            this.MergeBtn.UseVisualStyleBackColor = true;
            this.MergeBtn.Click += new System.EventHandler(this.MergeBtn_Click);
            // 
            // daveControl3
            // 
            this.daveControl3.AllColumns.Add(this.olvTargetID);
            this.daveControl3.AllColumns.Add(this.olvTargetDesc);
            this.daveControl3.AllowColumnReorder = true;
            this.daveControl3.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
            this.daveControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.daveControl3.CellEditEnterChangesRows = true;
            this.daveControl3.CheckBoxes = false;
            this.daveControl3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvTargetID,
            this.olvTargetDesc});
            this.daveControl3.FullRowSelect = true;
            this.daveControl3.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.daveControl3.HighlightForegroundColor = System.Drawing.SystemColors.HighlightText;
            this.daveControl3.Location = new System.Drawing.Point(298, 24);
            this.daveControl3.MultiRowSelect = false;
            this.daveControl3.Name = "daveControl3";
            this.daveControl3.ShowGroups = true;
            this.daveControl3.Size = new System.Drawing.Size(279, 158);
            this.daveControl3.TabIndex = 5;
            this.daveControl3.UnfocusedHighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.daveControl3.UnfocusedHighlightForegroundColor = System.Drawing.SystemColors.HighlightText;
            this.daveControl3.UseAlternatingBackColors = true;
            this.daveControl3.UseCustomSelectionColors = true;
            this.daveControl3.SelectionChanged += new System.EventHandler(this.daveControl3_SelectionChanged);
            // 
            // olvTargetID
            // 
            this.olvTargetID.AspectName = "DefId";
            this.olvTargetID.CellPadding = null;
            this.olvTargetID.Text = "Target ID";
            // 
            // olvTargetDesc
            // 
            this.olvTargetDesc.AspectName = "Description";
            this.olvTargetDesc.CellPadding = null;
            this.olvTargetDesc.FillsFreeSpace = true;
            this.olvTargetDesc.Text = "Target Alert";
            this.olvTargetDesc.Width = 215;
            // 
            // daveControl1
            // 
            this.daveControl1.AllColumns.Add(this.olvId);
            this.daveControl1.AllColumns.Add(this.olvDesc);
            this.daveControl1.AllowColumnReorder = true;
            this.daveControl1.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
            this.daveControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.daveControl1.CellEditEnterChangesRows = true;
            this.daveControl1.CheckBoxes = false;
            this.daveControl1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvId,
            this.olvDesc});
            this.daveControl1.FullRowSelect = true;
            this.daveControl1.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.daveControl1.HighlightForegroundColor = System.Drawing.SystemColors.HighlightText;
            this.daveControl1.Location = new System.Drawing.Point(13, 24);
            this.daveControl1.MultiRowSelect = true;
            this.daveControl1.Name = "daveControl1";
            this.daveControl1.ShowGroups = true;
            this.daveControl1.Size = new System.Drawing.Size(279, 158);
            this.daveControl1.TabIndex = 3;
            this.daveControl1.UnfocusedHighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.daveControl1.UnfocusedHighlightForegroundColor = System.Drawing.SystemColors.HighlightText;
            this.daveControl1.UseAlternatingBackColors = true;
            this.daveControl1.UseCustomSelectionColors = true;
            this.daveControl1.SelectionChanged += new System.EventHandler(this.daveControl1_SelectionChanged);
            // 
            // olvId
            // 
            this.olvId.AspectName = "DefId";
            this.olvId.CellPadding = null;
            this.olvId.Text = "ID";
            // 
            // olvDesc
            // 
            this.olvDesc.AspectName = "Description";
            this.olvDesc.CellPadding = null;
            this.olvDesc.FillsFreeSpace = true;
            this.olvDesc.Text = "Alert";
            this.olvDesc.Width = 215;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Select Source Medical Alert(s)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(295, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Select Target Medical Alert";
            // 
            // MergeMedAlertDlg
            // 
            this.AcceptButton = this.MergeBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new System.Drawing.Size(589, 217);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MergeBtn);
            this.Controls.Add(this.daveControl3);
            this.Controls.Add(this.daveControl1);
            this.Controls.Add(this.CloseBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MergeMedAlertDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Merge Medical Alerts";
            this.Load += new System.EventHandler(this.MergeMedAlertDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MergeMedAlertDlg_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.daveControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daveControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
