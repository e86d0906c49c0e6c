/*
 * Manages case note templates in a modal dialog. Each template is a name record
 * (TxTemplateNameRecord, whose Description is shown in a sorted list) paired with a notes record
 * (NotesTxTemplateRecord) that holds its text under the same NoteTemplateId. Load fills the list
 * from TxTemplateNameRecord.LoadAll and selects the first entry, and selecting an entry reloads
 * both text boxes from storage. Add, Modify and Delete each write through the records and then
 * rebuild the list from LoadAll rather than editing it in place, so after a successful action the
 * list shows what LoadAll returns. Button enabling is spread across the focus, text-change and
 * selection handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using Infragistics.Win.Misc;
using Rallato.PORep.TreatmentPlan;
using Rallato.Persist;
using System.Collections.Generic;


namespace Rallato.Controls.Tx
{
    public class TxCaseNoteTemplateSetupForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TemplateNameTextBox;
        /// <summary>
        /// Holds TxTemplateNameRecord objects, shown through DisplayMember Description and kept
        /// sorted, so an item's index shifts as names are added or renamed; the handlers cast items
        /// back to TxTemplateNameRecord and locate entries by name, not by position.
        /// </summary>
        private System.Windows.Forms.ListBox TemplateListBox;
        /// <summary>
        /// Holds the template body: multiline, capped at 4000 characters, with Enter inserting a
        /// new line.
        /// </summary>
        private System.Windows.Forms.TextBox TemplateTextBox;
        private Infragistics.Win.Misc.UltraButton DeleteButton;
        private Infragistics.Win.Misc.UltraButton OKButton;
        private Infragistics.Win.Misc.UltraButton AddButton;
        private Infragistics.Win.Misc.UltraButton ModifyButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;



        /// <summary>
        /// The list is not filled here but in the Load handler, so the form holds no templates
        /// until it is shown.
        /// </summary>
        public TxCaseNoteTemplateSetupForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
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

        /// <summary>
        /// Shows the dialog modally. Close, or Esc through CancelButton, is the only way out
        /// because the control box is hidden.
        /// </summary>
        public static void Launch()
        {
            TxCaseNoteTemplateSetupForm f = new TxCaseNoteTemplateSetupForm();
            // ShowDialog blocks until the dialog closes, so Launch returns only after the user has
            // finished editing templates.
            f.ShowDialog();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TemplateNameTextBox = new System.Windows.Forms.TextBox();
            this.TemplateListBox = new System.Windows.Forms.ListBox();
            this.TemplateTextBox = new System.Windows.Forms.TextBox();
            this.AddButton = new Infragistics.Win.Misc.UltraButton();
            this.DeleteButton = new Infragistics.Win.Misc.UltraButton();
            this.OKButton = new Infragistics.Win.Misc.UltraButton();
            this.ModifyButton = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Template &Text:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Template Na&me:";
            // 
            // TemplateNameTextBox
            // 
            this.TemplateNameTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
            this.TemplateNameTextBox.Location = new System.Drawing.Point(16, 24);
            this.TemplateNameTextBox.Name = "TemplateNameTextBox";
            this.TemplateNameTextBox.Size = new System.Drawing.Size(296, 20);
            this.TemplateNameTextBox.TabIndex = 1;
            this.TemplateNameTextBox.Text = "";
            this.TemplateNameTextBox.TextChanged += new System.EventHandler(this.TemplateNameTextBox_TextChanged);
            this.TemplateNameTextBox.Leave += new System.EventHandler(this.TemplateNameTextBox_Leave);
            this.TemplateNameTextBox.Enter += new System.EventHandler(this.TemplateNameTextBox_Enter);
            // 
            // TemplateListBox
            // 
            this.TemplateListBox.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
            this.TemplateListBox.Location = new System.Drawing.Point(16, 48);
            this.TemplateListBox.Name = "TemplateListBox";
            this.TemplateListBox.Size = new System.Drawing.Size(296, 108);
            this.TemplateListBox.Sorted = true;
            this.TemplateListBox.TabIndex = 2;
            this.TemplateListBox.SelectedIndexChanged += new System.EventHandler(this.TemplateListBox_SelectedIndexChanged);
            // 
            // TemplateTextBox
            // 
            this.TemplateTextBox.AcceptsReturn = true;
            this.TemplateTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
            this.TemplateTextBox.Location = new System.Drawing.Point(16, 192);
            this.TemplateTextBox.MaxLength = 4000;
            this.TemplateTextBox.Multiline = true;
            this.TemplateTextBox.Name = "TemplateTextBox";
            this.TemplateTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TemplateTextBox.Size = new System.Drawing.Size(296, 168);
            this.TemplateTextBox.TabIndex = 4;
            this.TemplateTextBox.Text = "";
            this.TemplateTextBox.Leave += new System.EventHandler(this.TemplateTextBox_Leave);
            this.TemplateTextBox.Enter += new System.EventHandler(this.TemplateTextBox_Enter);
            // 
            // AddButton
            // 
            this.AddButton.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
            this.AddButton.Location = new System.Drawing.Point(328, 24);
            this.AddButton.Name = "AddButton";
            this.AddButton.TabIndex = 5;
            this.AddButton.Text = "&Add";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Location = new System.Drawing.Point(328, 88);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.TabIndex = 6;
            this.DeleteButton.Text = "&Delete";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKButton.Location = new System.Drawing.Point(328, 336);
            this.OKButton.Name = "OKButton";
            this.OKButton.TabIndex = 7;
            this.OKButton.Text = "&Close";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ModifyButton
            // 
            this.ModifyButton.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
            this.ModifyButton.Location = new System.Drawing.Point(328, 56);
            this.ModifyButton.Name = "ModifyButton";
            this.ModifyButton.TabIndex = 8;
            this.ModifyButton.Text = "&Modify";
            this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
            // 
            // TxCaseNoteTemplateSetupForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.OKButton;
            this.ClientSize = new System.Drawing.Size(432, 390);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.ModifyButton,
                                                                          this.OKButton,
                                                                          this.DeleteButton,
                                                                          this.AddButton,
                                                                          this.TemplateTextBox,
                                                                          this.TemplateNameTextBox,
                                                                          this.TemplateListBox,
                                                                          this.label2,
                                                                          this.label1});
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(352, 392);
            this.Name = "TxCaseNoteTemplateSetupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Case Note Template Setup";
            this.Load += new System.EventHandler(this.TxCaseNoteTemplateSetupForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Creates a template from the two text boxes. It rejects blank or duplicate names, saves
        /// the name and notes records, reloads the list and selects the new entry so that the boxes
        /// show what was stored.
        /// </summary>
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            // The trimmed name is written back to the box so that the duplicate check, the saved
            // Description and the later FindStringExact all use the same string. An all-blank name
            // becomes empty and is ignored.
            TemplateNameTextBox.Text = TemplateNameTextBox.Text.Trim();

            if(this.TemplateNameTextBox.Text.Length == 0)
            {
                return;
            }

            try
            {
                // The duplicate test looks only at the list items, so it depends on the list
                // having been reloaded after each write.
                if(NameAlreadyExists(this.TemplateNameTextBox.Text)) {
                    MessageBox.Show("A Case Note Template named " + this.TemplateNameTextBox.Text + " already exists.  Please enter a uniquely named Case Note Template.","Pelnero Treatment Planner");
                    return;
                }


                // The name record is saved first so that it has a NoteTemplateId. The notes record
                // is then created under that same id.
                TxTemplateNameRecord templateRecord = new TxTemplateNameRecord();
                templateRecord.Description = this.TemplateNameTextBox.Text;
                templateRecord.Save();

                // The id goes both to the constructor and to NoteID, so the notes record is keyed
                // by the name record's newly saved NoteTemplateId.
                NotesTxTemplateRecord notesRecord = new NotesTxTemplateRecord(templateRecord.NoteTemplateId);
                notesRecord.NoteID = templateRecord.NoteTemplateId;
                notesRecord.Text = this.TemplateTextBox.Text;
                notesRecord.Save();

                // Clearing first keeps the reload from adding every record a second time beside
                // the old entries.
                this.TemplateListBox.Items.Clear();

                // DisplayMember must name the Description property so the list shows template
                // names and FindStringExact matches on them.
                this.TemplateListBox.DisplayMember = "Description";

                // Reading back from storage puts the new record into the list with all the others,
                // and the Sorted setting places it by name.
                EntityCollection coll = TxTemplateNameRecord.LoadAll();

                foreach(TxTemplateNameRecord record in coll) {
                    this.TemplateListBox.Items.Add(record);
                }

                // The 255-template limit is applied here and at load. Once the list holds 255 or
                // more templates, Add stays disabled.
                if(this.TemplateListBox.Items.Count >= 255) {
                    this.AddButton.Enabled = false;
                }

                this.TemplateTextBox.Text = templateRecord.Description;
                // The list is sorted, so the new record's position is unknown. It is located by
                // its Description, which is the display member. Setting SelectedIndex raises
                // SelectedIndexChanged, and that reloads both text boxes from the stored records.
                this.TemplateListBox.SelectedIndex = this.TemplateListBox.FindStringExact(templateRecord.Description);
            } catch(Exception ex) {
                MessageBox.Show(ex.Message,"error");
            }
        }

        /// <summary>
        /// Writes the edited name and text back to the selected template and its notes record. It
        /// then reloads the list and reselects the template under its possibly new name.
        /// </summary>
        private void ModifyButton_Click(object sender, System.EventArgs e)
        {
            TemplateNameTextBox.Text = TemplateNameTextBox.Text.Trim();

            if(this.TemplateNameTextBox.Text.Length == 0)
            {
                return;
            }

            try
            {
                // The name is checked only when it differs from the selected item's text.
                // Otherwise a template kept under its own name would match itself and be rejected
                // as a duplicate.
                if(string.Compare(this.TemplateListBox.Text,this.TemplateNameTextBox.Text) != 0) {
                    if(NameAlreadyExists(this.TemplateNameTextBox.Text)) {
                        MessageBox.Show("A Case Note Template named " + this.TemplateNameTextBox.Text + " already exists.  Please enter a uniquely named Case Note Template.","Pelnero Treatment Planner");
                        return;
                    }
                }

                // The selected list item itself is changed and then written with Update, so it
                // carries the new Description until the reload below replaces the list contents.
                TxTemplateNameRecord templateRecord = (TxTemplateNameRecord) this.TemplateListBox.SelectedItem;
                templateRecord.Description = this.TemplateNameTextBox.Text;
                templateRecord.Update();

                // A notes record is built for the same id, given the new text and updated. The
                // name and notes records are written separately, the name first.
                NotesTxTemplateRecord notesRecord = new NotesTxTemplateRecord(templateRecord.NoteTemplateId);
                notesRecord.Text = this.TemplateTextBox.Text;
                notesRecord.Update();

                this.TemplateListBox.Items.Clear();

                this.TemplateListBox.DisplayMember = "Description";

                EntityCollection coll = TxTemplateNameRecord.LoadAll();

                foreach(TxTemplateNameRecord record in coll) {
                    this.TemplateListBox.Items.Add(record);
                }

                // Example: after a rename from "Crown" to "Bridge", the lookup finds "Bridge" at
                // its sorted place, and setting SelectedIndex reloads both boxes through
                // SelectedIndexChanged.
                this.TemplateListBox.SelectedIndex = this.TemplateListBox.FindStringExact(templateRecord.Description);

                // Modify is enabled again only when focus enters the name or text box while an
                // item is selected.
                this.ModifyButton.Enabled = false;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message,"error");
            }
        }

        /// <summary>
        /// Asks for confirmation, and a No answer changes nothing. On Yes it removes both records
        /// of the selected template, clears the boxes and reloads the list.
        /// </summary>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            if(MessageBox.Show("Do you wish to delete the selected Case Note Template?","Pelnero Treatment Planner",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes) {
                try
                {
                    TxTemplateNameRecord templateRecord = new TxTemplateNameRecord();

                    templateRecord = (TxTemplateNameRecord) this.TemplateListBox.SelectedItem;

                    // The notes record is deleted before the name record it is keyed by, while
                    // templateRecord still holds the id.
                    NotesTxTemplateRecord notesRecord = new NotesTxTemplateRecord(templateRecord.NoteTemplateId);
                    notesRecord.Delete();

                    templateRecord.Delete();

                    // Emptying the name box raises TextChanged, which disables both Add and
                    // Modify.
                    this.TemplateNameTextBox.Text = "";
                    this.TemplateTextBox.Text = "";

                    this.TemplateListBox.Items.Clear();

                    this.TemplateListBox.DisplayMember = "Description";

                    EntityCollection coll = TxTemplateNameRecord.LoadAll();

                    foreach(TxTemplateNameRecord record in coll) {
                        this.TemplateListBox.Items.Add(record);
                    }
                } catch(Exception ex) {
                    MessageBox.Show(ex.Message,"error");
                }

                // After the reload nothing is selected, so Delete is turned off until the user
                // picks another template.
                if(this.TemplateListBox.SelectedItem == null || this.TemplateListBox.Items.Count == 0) {
                    this.DeleteButton.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Closing ends ShowDialog in Launch; the designer also gives this button a DialogResult of
        /// Cancel.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the editors from the selected template, reading the notes text from storage
        /// through a new NotesTxTemplateRecord each time. With no selection it disables Delete and
        /// Modify instead.
        /// </summary>
        private void TemplateListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if(this.TemplateListBox.SelectedItem != null) {
                    TxTemplateNameRecord nameRecord = (TxTemplateNameRecord) this.TemplateListBox.SelectedItem;
                    // Setting the name raises TextChanged, which enables Add whenever the stored
                    // name is non-empty.
                    this.TemplateNameTextBox.Text = nameRecord.Description; 

                    NotesTxTemplateRecord notesRecord = new NotesTxTemplateRecord(nameRecord.NoteTemplateId);
                    this.TemplateTextBox.Text = notesRecord.Text; 

                    this.DeleteButton.Enabled = true;
                } else {
                    this.DeleteButton.Enabled = false;
                    this.ModifyButton.Enabled = false;
                }
            } catch(Exception ex) {
                MessageBox.Show(ex.Message,"error");
            }
        }

        /// <summary>
        /// Fills the list when the form first loads. A load error is shown, and any records added
        /// before it stay in the list.
        /// </summary>
        private void TxCaseNoteTemplateSetupForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.TemplateListBox.Items.Clear();

                this.TemplateListBox.DisplayMember = "Description";

                EntityCollection coll = TxTemplateNameRecord.LoadAll();

                foreach(TxTemplateNameRecord record in coll) {
                    this.TemplateListBox.Items.Add(record);
                }

                if(this.TemplateListBox.Items.Count > 0) {
                    this.DeleteButton.Enabled = true;
                    // Selecting the first template fills the name and text boxes through
                    // SelectedIndexChanged. An empty list leaves Delete disabled, as the designer
                    // set it.
                    this.TemplateListBox.SelectedIndex = 0;
                }

                // The order matters here: selecting the first template sets the name box, and its
                // TextChanged enables Add, so this check must come after that selection. For
                // example, a store holding 255 templates opens with Add disabled.
                if(this.TemplateListBox.Items.Count >= 255) {
                    this.AddButton.Enabled = false;
                }
            } catch(Exception ex) {
                MessageBox.Show(ex.Message,"error");
            }
        }

        /// <summary>
        /// Entering the text box enables Modify only when a template is selected, matching the name
        /// box's Enter handler.
        /// </summary>
        private void TemplateTextBox_Enter(object sender, System.EventArgs e)
        {
            if(this.TemplateListBox.SelectedItem != null) {
                this.ModifyButton.Enabled = true;
            }
        }

        private void TemplateTextBox_Leave(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Modify can only act on an existing template, so it stays off when nothing is selected.
        /// </summary>
        private void TemplateNameTextBox_Enter(object sender, System.EventArgs e)
        {
            if(this.TemplateListBox.SelectedItem != null) {
                this.ModifyButton.Enabled = true;
            }
        }

        private void TemplateNameTextBox_Leave(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// An empty name turns off both Add and Modify, since both handlers ignore a blank name.
        /// </summary>
        private void TemplateNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if(this.TemplateNameTextBox.Text.Length > 0) {
                this.AddButton.Enabled = true;
            } else {
                this.AddButton.Enabled = false;
                this.ModifyButton.Enabled = false;
            }
        }

        /// <summary>
        /// Checks only the names loaded into the list, not the database. The comparison is
        /// case-sensitive, so "Crown" and "crown" both count as unique.
        /// </summary>
        private bool NameAlreadyExists(string searchStr) {
                // Scans every list item as a TxTemplateNameRecord. An empty list gives false, and
                // the first match returns true at once.
                foreach(TxTemplateNameRecord record in this.TemplateListBox.Items) {
                    if(string.Compare(record.Description,searchStr,false) == 0) {
                        return true;
                    }
                }

                return false;
        }
    }
}
