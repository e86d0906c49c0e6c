/*
 * A modal template-setup dialog that manages clinical note templates, shown in a list control
 * grouped by category. Selection and category changes from that list go through the event handlers
 * into UpdateButtonStates, which enables or disables the edit, delete and move buttons. The new,
 * edit, delete, move and category buttons act on the list's current selection. Each of them opens
 * a helper form, calls a method on the template or its category, or shows a message. On Load the
 * dialog centres itself on the mouse pointer and is kept within the primary screen's working area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Rallato.Controls.ClinicalNotes.Helper_Forms;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	public class EditTemplateForm : Form
    {	
        /// <summary>
        /// Used as the caption of every message box this form shows.
        /// </summary>
        private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";

        /// <summary>
        /// The selection source for every button handler, which reads SelectedTemplate and
        /// SelectedCategory from it. The move handlers also write SelectedTemplate back to reselect
        /// the moved item.
        /// </summary>
        private Rallato.Controls.ClinicalNotes.CNTemplateListControl CNTemplate1;
        private Infragistics.Win.Misc.UltraButton editButton;
        private Infragistics.Win.Misc.UltraButton deleteButton;
        private Infragistics.Win.Misc.UltraButton moveUpButton;
        private Infragistics.Win.Misc.UltraButton moveDownButton;
        private Infragistics.Win.Misc.UltraButton ImportTemplateButton;
        private Infragistics.Win.Misc.UltraButton ExportTemplateButton;
        /// <summary>
        /// The Close button. It is both AcceptButton and CancelButton, so Enter and Escape each
        /// close the dialog with DialogResult.OK.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton ultraButton9;
        private Infragistics.Win.Misc.UltraButton newTemplateButton;
        private Infragistics.Win.Misc.UltraButton setupCategoryButton;
		/// <summary>
		/// Required designer variable
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

        #region Constructor, specialization, events

        /// <summary>
        /// Private, so the only way to open the dialog is Launch, which shows it modally.
        /// </summary>
        private EditTemplateForm()
		{
			InitializeComponent();
            // Category setup is offered by this form's own setupCategoryButton.
            CNTemplate1.HideSetupButton();
            // These two handlers keep the button states in step with the list selection.
            CNTemplate1.ActiveItemChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveItemChangedEventHandler(this.CNTemplate1_ActiveItemChanged);
            CNTemplate1.ActiveGroupChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangedEventHandler(this.CNTemplate1_ActiveGroupChanged);
        }
        
        /// <summary>
        /// ShowDialog blocks until the Close button ends the dialog, so callers resume only after
        /// all template edits are done.
        /// </summary>
        public static void Launch()
        {
            EditTemplateForm editSetup = new EditTemplateForm();
            editSetup.ShowDialog();
        }

        /// <summary>
        /// Centres the form on mousePos, then pulls it back inside the primary screen's working
        /// area. Example: pointer Y 100 with a form height of 430 gives 100 - 215 = -115, which is
        /// clamped to 0.
        /// </summary>
        void RepositionForm(Point mousePos)
        {
            Point formLocation = this.Location;
            // form will now be centered on mouse/cursor
            // Now get the X and Y locations (Cleansed for position off screen)
            formLocation.Y = mousePos.Y - this.Height/2;
            // The lower bound is 0 and the upper bound is the working-area height minus the form
            // height minus 1.
            if (formLocation.Y < 0)
                formLocation.Y = 0;
            else if ((formLocation.Y + this.Height) > Screen.PrimaryScreen.WorkingArea.Height)
                formLocation.Y = Screen.PrimaryScreen.WorkingArea.Height - this.Height - 1;
            // do the same for the X
            formLocation.X = mousePos.X - this.Width/2;
            // Worked example: a working-area width of 1024, a form width of 400 and a pointer X of
            // 1000 give 800. Since 800 + 400 exceeds 1024, X becomes 1024 - 400 - 1 = 623.
            if (formLocation.X < 0)
                formLocation.X = 0;
            else if ((formLocation.X + this.Width) > Screen.PrimaryScreen.WorkingArea.Width)
                formLocation.X = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 1;	

            // Setting Location once, after both axes are clamped, moves the form in a single step.
            Location = formLocation;
        }
        #endregion // Constructor, specialization, events

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
        {
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
            {
				if(components != null) {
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
            this.CNTemplate1 = new Rallato.Controls.ClinicalNotes.CNTemplateListControl();
            this.editButton = new Infragistics.Win.Misc.UltraButton();
            this.deleteButton = new Infragistics.Win.Misc.UltraButton();
            this.moveUpButton = new Infragistics.Win.Misc.UltraButton();
            this.moveDownButton = new Infragistics.Win.Misc.UltraButton();
            this.ImportTemplateButton = new Infragistics.Win.Misc.UltraButton();
            this.ExportTemplateButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton9 = new Infragistics.Win.Misc.UltraButton();
            this.newTemplateButton = new Infragistics.Win.Misc.UltraButton();
            this.setupCategoryButton = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // CNTemplate1
            // 
            this.CNTemplate1.AutoScroll = true;
            this.CNTemplate1.Location = new System.Drawing.Point(8, 8);
            this.CNTemplate1.Name = "CNTemplate1";
            this.CNTemplate1.SelectedTemplate = null;
            this.CNTemplate1.Size = new System.Drawing.Size(232, 384);
            this.CNTemplate1.TabIndex = 0;
            // 
            // editButton
            // 
            this.editButton.Enabled = false;
            this.editButton.Location = new System.Drawing.Point(248, 40);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(136, 23);
            this.editButton.TabIndex = 3;
            this.editButton.Text = "&Edit Template...";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new System.Drawing.Point(248, 72);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(136, 23);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.Text = "De&lete Template";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Enabled = false;
            this.moveUpButton.Location = new System.Drawing.Point(248, 168);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(136, 23);
            this.moveUpButton.TabIndex = 5;
            this.moveUpButton.Text = "Move &Up";
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Enabled = false;
            this.moveDownButton.Location = new System.Drawing.Point(248, 200);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(136, 23);
            this.moveDownButton.TabIndex = 6;
            this.moveDownButton.Text = "Move D&own";
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // ImportTemplateButton
            // 
            this.ImportTemplateButton.Enabled = false;
            this.ImportTemplateButton.Location = new System.Drawing.Point(248, 296);
            this.ImportTemplateButton.Name = "ImportTemplateButton";
            this.ImportTemplateButton.Size = new System.Drawing.Size(136, 23);
            this.ImportTemplateButton.TabIndex = 7;
            this.ImportTemplateButton.Text = "&Import Template...";
            this.ImportTemplateButton.Visible = false;
            this.ImportTemplateButton.Click += new System.EventHandler(this.ImportTemplateButton_Click);
            // 
            // ExportTemplateButton
            // 
            this.ExportTemplateButton.Enabled = false;
            this.ExportTemplateButton.Location = new System.Drawing.Point(248, 328);
            this.ExportTemplateButton.Name = "ExportTemplateButton";
            this.ExportTemplateButton.Size = new System.Drawing.Size(136, 23);
            this.ExportTemplateButton.TabIndex = 8;
            this.ExportTemplateButton.Text = "E&xport Template...";
            this.ExportTemplateButton.Visible = false;
            this.ExportTemplateButton.Click += new System.EventHandler(this.ExportTemplateButton_Click);
            // 
            // ultraButton9
            // 
            this.ultraButton9.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ultraButton9.Location = new System.Drawing.Point(304, 368);
            this.ultraButton9.Name = "ultraButton9";
            this.ultraButton9.Size = new System.Drawing.Size(72, 23);
            this.ultraButton9.TabIndex = 9;
            this.ultraButton9.Text = "Close";
            // 
            // newTemplateButton
            // 
            this.newTemplateButton.Location = new System.Drawing.Point(248, 8);
            this.newTemplateButton.Name = "newTemplateButton";
            this.newTemplateButton.Size = new System.Drawing.Size(136, 23);
            this.newTemplateButton.TabIndex = 10;
            this.newTemplateButton.Text = "Ne&w Template...";
            this.newTemplateButton.Click += new System.EventHandler(this.newTemplateButton_Click_1);
            // 
            // setupCategoryButton
            // 
            this.setupCategoryButton.Location = new System.Drawing.Point(248, 104);
            this.setupCategoryButton.Name = "setupCategoryButton";
            this.setupCategoryButton.Size = new System.Drawing.Size(136, 23);
            this.setupCategoryButton.TabIndex = 11;
            this.setupCategoryButton.Text = "Category &Setup...";
            this.setupCategoryButton.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // EditTemplateForm
            // 
            this.AcceptButton = this.ultraButton9;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.ultraButton9;
            this.ClientSize = new System.Drawing.Size(394, 400);
            this.ControlBox = false;
            this.Controls.Add(this.setupCategoryButton);
            this.Controls.Add(this.newTemplateButton);
            this.Controls.Add(this.ultraButton9);
            this.Controls.Add(this.ExportTemplateButton);
            this.Controls.Add(this.ImportTemplateButton);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.CNTemplate1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTemplateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Template Setup";
            this.Load += new System.EventHandler(this.EditTemplateForm_Load);
            this.ResumeLayout(false);

        }
		#endregion

        #region Control events

        private void EditTemplateForm_Load(object sender, System.EventArgs e)
        {
            // Load runs before the dialog is first shown, so the pointer position at launch
            // decides where it appears.
            RepositionForm(Cursor.Position);
        }

        #region New / Edit / Delete

        private void newTemplateButton_Click(object sender, System.EventArgs e)
        {
            EditTemplateInstanceForm.Launch(null);
        }

        private void editButton_Click(object sender, System.EventArgs e)
        {
            // SelectedTemplate is null when no template is active in the list.
            CNTemplate selectedTemplate = CNTemplate1.SelectedTemplate;
            // The button starts disabled, but the selection is checked again here.
            if (selectedTemplate == null)
            {
                MessageBox.Show("You must select a Template first", PELNERO_DENTAL_SYSTEMS);
                return;
            }

            // The editor receives the existing template, unlike the new-template path, which
            // passes null.
            EditTemplateInstanceForm.Launch(selectedTemplate);
        }

        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            CNTemplate selectedTemplate = CNTemplate1.SelectedTemplate;
            if (selectedTemplate == null)
            {
                MessageBox.Show("No template is currenlty selected.",
                    PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult result = MessageBox.Show("Are you sure you wish to delete the selected clinical note template?",
                    PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // The template is deleted only on Yes. Any result other than DBR_OK is reported as a
            // failure.
            if (result == DialogResult.Yes)
                if (selectedTemplate.DbDelete().Result != EDBResult.DBR_OK)
                    MessageBox.Show("The template could not be deleted.", PELNERO_DENTAL_SYSTEMS,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region Item Ordering


        private void moveUpButton_Click(object sender, System.EventArgs e)
        {
            CNTemplate selectedTemplate = CNTemplate1.SelectedTemplate;
            // Both the template and its category are needed, because the reorder is done by the
            // category rather than the template.
            CNCategory category = CNTemplate1.SelectedCategory;
            if (selectedTemplate != null && category != null)
            {
                // The category changes the template's position among its siblings. The list shown
                // then needs the selection restored on the next line.
                category.MoveTemplateUp(selectedTemplate);
                // Reassigning the same template reselects it in the list after the reorder.
                CNTemplate1.SelectedTemplate = selectedTemplate;

                // The template may now be first or last, so the move buttons must be re-evaluated.
                UpdateButtonStates(selectedTemplate);
            }
        }

        private void moveDownButton_Click(object sender, System.EventArgs e)
        {
            CNTemplate selectedTemplate = CNTemplate1.SelectedTemplate;
            CNCategory category = CNTemplate1.SelectedCategory;
            if (selectedTemplate != null && category != null)
            {
                // Mirrors the move-up path, with MoveTemplateDown shifting the template one place
                // toward the end.
                category.MoveTemplateDown(selectedTemplate);
                CNTemplate1.SelectedTemplate = selectedTemplate;

                // Moving down can make the template last, which disables moveDownButton and
                // enables moveUpButton.
                UpdateButtonStates(selectedTemplate);
            }
        }

        #endregion

        #region Import / Export

        private void ImportTemplateButton_Click(object sender, EventArgs e)
        {
            // The import button is created disabled and hidden, so this handler is reached only if
            // those properties change.
            MessageBox.Show("Not yet impelemented", PELNERO_DENTAL_SYSTEMS);
        }

        private void ExportTemplateButton_Click(object sender, EventArgs e)
        {
            // Like import, the export button starts disabled and hidden.
            MessageBox.Show("Not yet impelemented", PELNERO_DENTAL_SYSTEMS);
        }
        #endregion

        private void ultraButton1_Click(object sender, EventArgs e)
        {
            // Wired to setupCategoryButton. It replaces the list control's own setup button, which
            // the constructor hides.
            SetupCategoryForm.Launch();
        }
        #endregion

        private void newTemplateButton_Click_1(object sender, EventArgs e)
        {
            // Read the selection before the editor opens, so the new template is placed relative
            // to what was selected at the time of the click.
            CNTemplate selectedTemplate = CNTemplate1.SelectedTemplate;
            // Launch returns the created template, or null when the editor yields none.
            CNTemplate newTemplate = EditTemplateInstanceForm.Launch(null);
            // The new template moves after the selected one only when both are in the same
            // category. Otherwise it keeps the position its category gives it.
            if (newTemplate != null && selectedTemplate != null && newTemplate.CategoryId == selectedTemplate.CategoryId)
            {
                // Example: with templates A, B, C in one category and B selected, a new template D
                // in that category ends up as A, B, D, C. The category is passed both as the
                // target and as the receiver.
                newTemplate.Category.MoveTemplateAfter(newTemplate, selectedTemplate, newTemplate.Category);
            }
            // Null means the editor returned no template, so the selection is left unchanged.
            if (newTemplate != null)
                this.CNTemplate1.SelectedTemplate = newTemplate;
        }

        private void CNTemplate1_ActiveItemChanged(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            // A null item means nothing is active in the list, so every selection-dependent button
            // is disabled.
            if (e.Item == null)
            {
                UpdateButtonStates(null);
            }
            else
            { 
                // Assumes every item's Tag holds a CNTemplate. Any other Tag type makes this cast
                // throw.
                UpdateButtonStates((CNTemplate)e.Item.Tag);
            }
        }

        private void CNTemplate1_ActiveGroupChanged(object sender, Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e)
        {
            // Switching category clears the selection, so edit, delete and move stay disabled
            // until a template is picked.
            CNTemplate1.SelectedTemplate = null;
            // The explicit call is needed because clearing SelectedTemplate above does not by
            // itself update the buttons here.
            UpdateButtonStates(null);
        }

        /// <summary>
        /// The single place that sets the enabled state of the edit, delete and move buttons. It is
        /// called from the list's event handlers and after each move.
        /// </summary>
        private void UpdateButtonStates(CNTemplate selectedTemplate)
        {
            if (selectedTemplate != null)
            {
                CNCategory category = selectedTemplate.Category;
                // Edit and delete depend only on a template being selected. The move buttons also
                // depend on the template's position within its category.
                this.deleteButton.Enabled = true;
                this.editButton.Enabled = true;
                // Requires a non-null Category. If it is the only template in its category, both
                // move buttons end up disabled.
                this.moveUpButton.Enabled = !category.IsFirstTemplate(selectedTemplate);
                this.moveDownButton.Enabled = !category.IsLastTemplate(selectedTemplate);
            }
            else
            {
                // With no selection all four buttons are disabled. This matches their disabled
                // state at startup.
                this.deleteButton.Enabled = false;
                this.editButton.Enabled = false;
                this.moveDownButton.Enabled = false;
                this.moveUpButton.Enabled = false;
            }
        }
    }
}
