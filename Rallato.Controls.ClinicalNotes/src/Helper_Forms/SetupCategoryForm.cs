/*
 * Manages clinical note template categories in a modal dialog. A list shows the cache's categories
 * ordered by Position, and buttons create, rename, delete and reorder them through
 * RallatoSysCache.ClinicalNoteTemplates. After those actions the form mostly does not edit the
 * list itself. Instead it listens to the cache's InfoChangedEvent from Load until close, adding or
 * removing rows on database inserts and deletes and rebuilding the list on any other change.
 * Renaming uses a hidden text box laid over the selected row and committed in its validation
 * handlers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.Misc;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms {
	public class SetupCategoryForm : Form {
		private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";
		private System.Windows.Forms.ListBox categoryListBox;
		private Infragistics.Win.Misc.UltraButton newCategoryButton;
		private Infragistics.Win.Misc.UltraButton renameCategoryButton;
		private Infragistics.Win.Misc.UltraButton deleteCategoryButton;
		private Infragistics.Win.Misc.UltraButton closeButton;
		private System.Windows.Forms.TextBox renameEditBox;
		private Infragistics.Win.Misc.UltraButton moveUpButton;
		private Infragistics.Win.Misc.UltraButton moveDownButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly Container components = null;

		private SetupCategoryForm() {
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
		}

		/// <summary>
		/// The dialog result is discarded; each change goes to the cache or database while the form
		/// is open.
		/// </summary>
		public static void Launch() {
			SetupCategoryForm setupForm = new SetupCategoryForm();
			_ = setupForm.ShowDialog();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.categoryListBox = new System.Windows.Forms.ListBox();
			this.newCategoryButton = new Infragistics.Win.Misc.UltraButton();
			this.renameCategoryButton = new Infragistics.Win.Misc.UltraButton();
			this.deleteCategoryButton = new Infragistics.Win.Misc.UltraButton();
			this.closeButton = new Infragistics.Win.Misc.UltraButton();
			this.renameEditBox = new System.Windows.Forms.TextBox();
			this.moveUpButton = new Infragistics.Win.Misc.UltraButton();
			this.moveDownButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// categoryListBox
			// 
			this.categoryListBox.Location = new System.Drawing.Point(16, 16);
			this.categoryListBox.Name = "categoryListBox";
			this.categoryListBox.Size = new System.Drawing.Size(168, 329);
			this.categoryListBox.TabIndex = 0;
			this.categoryListBox.SelectedIndexChanged += new System.EventHandler(this.categoryListBox_SelectedIndexChanged);
			// 
			// newCategoryButton
			// 
			this.newCategoryButton.Location = new System.Drawing.Point(192, 16);
			this.newCategoryButton.Name = "newCategoryButton";
			this.newCategoryButton.Size = new System.Drawing.Size(112, 23);
			this.newCategoryButton.TabIndex = 1;
			this.newCategoryButton.Text = "&New Category";
			this.newCategoryButton.Click += new System.EventHandler(this.newCategoryButton_Click);
			// 
			// renameCategoryButton
			// 
			this.renameCategoryButton.Enabled = false;
			this.renameCategoryButton.Location = new System.Drawing.Point(192, 48);
			this.renameCategoryButton.Name = "renameCategoryButton";
			this.renameCategoryButton.Size = new System.Drawing.Size(112, 23);
			this.renameCategoryButton.TabIndex = 2;
			this.renameCategoryButton.Text = "&Rename Category";
			this.renameCategoryButton.Click += new System.EventHandler(this.renameCategoryButton_Click);
			// 
			// deleteCategoryButton
			// 
			this.deleteCategoryButton.Enabled = false;
			this.deleteCategoryButton.Location = new System.Drawing.Point(192, 80);
			this.deleteCategoryButton.Name = "deleteCategoryButton";
			this.deleteCategoryButton.Size = new System.Drawing.Size(112, 23);
			this.deleteCategoryButton.TabIndex = 3;
			this.deleteCategoryButton.Text = "&Delete Category";
			this.deleteCategoryButton.Click += new System.EventHandler(this.deleteCategoryButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.Location = new System.Drawing.Point(232, 328);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 4;
			this.closeButton.Text = "Close";
			// 
			// renameEditBox
			// 
			this.renameEditBox.Enabled = false;
			this.renameEditBox.Location = new System.Drawing.Point(200, 240);
			this.renameEditBox.MaxLength = 40;
			this.renameEditBox.Name = "renameEditBox";
			this.renameEditBox.Size = new System.Drawing.Size(100, 20);
			this.renameEditBox.TabIndex = 5;
			this.renameEditBox.Text = "... rename ...";
			this.renameEditBox.Visible = false;
			this.renameEditBox.Validated += new System.EventHandler(this.renameEditBox_Validated);
			this.renameEditBox.Validating += new System.ComponentModel.CancelEventHandler(this.renameEditBox_Validating);
			// 
			// moveUpButton
			// 
			this.moveUpButton.Enabled = false;
			this.moveUpButton.Location = new System.Drawing.Point(192, 144);
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Size = new System.Drawing.Size(112, 23);
			this.moveUpButton.TabIndex = 6;
			this.moveUpButton.Text = "Move &Up";
			this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
			// 
			// moveDownButton
			// 
			this.moveDownButton.Enabled = false;
			this.moveDownButton.Location = new System.Drawing.Point(192, 176);
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Size = new System.Drawing.Size(112, 23);
			this.moveDownButton.TabIndex = 7;
			this.moveDownButton.Text = "&Move Down";
			this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
			// 
			// SetupCategoryForm
			// 
			this.AcceptButton = this.closeButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(312, 358);
			this.ControlBox = false;
			this.Controls.Add(this.moveDownButton);
			this.Controls.Add(this.moveUpButton);
			this.Controls.Add(this.renameEditBox);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.deleteCategoryButton);
			this.Controls.Add(this.renameCategoryButton);
			this.Controls.Add(this.newCategoryButton);
			this.Controls.Add(this.categoryListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupCategoryForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Category Setup";
			this.Load += new System.EventHandler(this.SetupCategoryForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void Populate() {
			categoryListBox.Items.Clear();
			foreach (CNCategory category in RallatoSysCache.ClinicalNoteTemplates.Categories) {
				AddItem(category);
			}
		}

		/// <summary>
		/// Inserts before the first item with a greater Position, so equal positions go after the
		/// existing ones. For example, with positions 1, 3, 5 and a new 3, indexes 0 and 1 fail the
		/// test, index 2 breaks, and the item is inserted at 2. On an empty list i ends at 0.
		/// </summary>
		private void AddItem(CNCategory category) {
			int i = -1;
			while (++i < categoryListBox.Items.Count) {
				if (((CNCategory)categoryListBox.Items[i]).Position > category.Position) {
					break;
				}
			}

			categoryListBox.Items.Insert(i, category);
			// At 355 or more items the New Category button is disabled; no code in this form
			// enables it again.
			if (categoryListBox.Items.Count >= 355) {
				newCategoryButton.Enabled = false;
			}
		}

		private CNCategory SelectedCategory {
			get { return (CNCategory)categoryListBox.SelectedItem; }
			set { categoryListBox.SelectedItem = value; }
		}

		private void renameCategoryButton_Click(object sender, System.EventArgs e) {
			RenameCategory();
		}

		/// <summary>
		/// Places the edit box inside the list box over the selected row and focuses it; the name
		/// is committed when focus leaves, through renameEditBox_Validating. Does nothing when no
		/// row is selected.
		/// </summary>
		private void RenameCategory() {
			int index = categoryListBox.SelectedIndex;
			if (index >= 0) {
				renameEditBox.Parent = categoryListBox;
				renameEditBox.Location = categoryListBox.GetItemRectangle(index).Location;
				renameEditBox.Width = categoryListBox.GetItemRectangle(index).Width;
				renameEditBox.Text = categoryListBox.SelectedItem.ToString();
				renameEditBox.SelectionStart = 0;
				renameEditBox.SelectionLength = categoryListBox.Width;
				renameEditBox.Enabled = true;
				renameEditBox.Visible = true;
				_ = renameEditBox.Focus();
			}
		}

		/// <summary>
		/// Picks the first free name: if "New Category" and "New Category[1]" both exist, i runs to
		/// 2 and gives "New Category[2]". RenameCategory then edits whatever row is selected. That
		/// is the new category only if the cache's insert event has already added and selected it.
		/// </summary>
		private void newCategoryButton_Click(object sender, System.EventArgs e) {
			string newDesc = "New Category";
			if (RallatoSysCache.ClinicalNoteTemplates.CategoryNameExist(newDesc)) {
				string uniqueName;
				int i = 0;
				do {
					i++;
					uniqueName = newDesc + "[" + i + "]";
				} while (RallatoSysCache.ClinicalNoteTemplates.CategoryNameExist(uniqueName));
				newDesc = uniqueName;
			}

			_ = RallatoSysCache.ClinicalNoteTemplates.CreateNewCategory(newDesc);
			RenameCategory();
		}

		/// <summary>
		/// Only an empty category is deleted, and only after confirmation; the row leaves the list
		/// when the cache raises its Delete event, not here.
		/// </summary>
		private void deleteCategoryButton_Click(object sender, System.EventArgs e) {
			CNCategory category = SelectedCategory;
			if (category != null) {
				if (category.Templates.Length > 0) {
					_ = MessageBox.Show("The selected Category is not empty.\r\nOnly a Category that contains no Templates can be deleted.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				if (MessageBox.Show("Are you sure you wish to delete the selected Category?", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					if (category.DbDelete().Result != EDBResult.Success) {
						_ = MessageBox.Show("Error Unable to delete the template category", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// The handler is removed on FormClosed so the cache's event stops calling into this form
		/// after it closes.
		/// </summary>
		private void SetupCategoryForm_Load(object sender, System.EventArgs e) {
			Populate();
			RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent += new InfoChanged(ClinicalNoteTemplates_InfoChangedEvent);
			this.FormClosed += (s, args) => RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent -= new InfoChanged(ClinicalNoteTemplates_InfoChangedEvent);
		}

		private void categoryListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			CNCategory category = SelectedCategory;
			if (category == null) {
				renameCategoryButton.Enabled = false;
				deleteCategoryButton.Enabled = false;
				moveDownButton.Enabled = false;
				moveUpButton.Enabled = false;
			}
			else {
				renameCategoryButton.Enabled = true;
				deleteCategoryButton.Enabled = true;
				// Move buttons follow the category's place in the cache, not its list index.
				moveDownButton.Enabled = !RallatoSysCache.ClinicalNoteTemplates.IsLastCategory(category);
				moveUpButton.Enabled = !RallatoSysCache.ClinicalNoteTemplates.IsFirstCategory(category);
			}
		}

		/// <summary>
		/// Database inserts add and select each new category, database deletes remove it, and both
		/// return early. Any other reason or specifics rebuilds the list and reselects the object
		/// that was selected before.
		/// </summary>
		private void ClinicalNoteTemplates_InfoChangedEvent(object changedObject, POAEventArgs e) {
			if (e.Reason == EInfoChangedReason.DatabaseEvent) {
				var specifics = e.Specifics;

				switch (specifics) {
					case EPOAEventSpecifics.Insert:
						foreach (var obj in e.ModifiedObjects) {
							if (obj is CNCategory) {
								AddItem((CNCategory)obj);
								SelectedCategory = (CNCategory)obj;
							}
						}
						return;
					case EPOAEventSpecifics.Delete:
						foreach (var obj in e.ModifiedObjects) {
							if (obj is CNCategory) {
								categoryListBox.Items.Remove(obj);
							}
						}
						return;
				}

			}

			CNCategory selCategory = SelectedCategory;
			Populate();
			SelectedCategory = selCategory;
		}

		/// <summary>
		/// Setting e.Cancel keeps focus in the edit box; this happens for a blank trimmed name or
		/// for a changed name the cache already has. An accepted changed name is written with
		/// DbUpdate, and a failed save shows an error but does not cancel.
		/// </summary>
		private void renameEditBox_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			string newDesc = renameEditBox.Text.Trim();
			if (newDesc.Length > 0) {
				string oldDesc = SelectedCategory.Description;
				if (string.Compare(oldDesc, newDesc, false) != 0) //if compared strings are different
				{
					if (RallatoSysCache.ClinicalNoteTemplates.CategoryNameExist(newDesc)) {
						_ = MessageBox.Show($"{newDesc} already exists.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						e.Cancel = true;
						return;
					}
				}

				if (oldDesc != newDesc) {
					SelectedCategory.Description = newDesc;
					if (SelectedCategory.DbUpdate().Result != EDBResult.Success) {
						_ = MessageBox.Show("Unable to save the category record", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else {
				e.Cancel = true;
			}
		}

		private void renameEditBox_Validated(object sender, System.EventArgs e) {
			renameEditBox.Enabled = false;
			renameEditBox.Visible = false;
		}

		/// <summary>
		/// The list is not reordered here; it changes when the cache raises InfoChangedEvent.
		/// </summary>
		private void moveUpButton_Click(object sender, System.EventArgs e) {
			CNCategory category = SelectedCategory;
			if (category != null) {
				_ = RallatoSysCache.ClinicalNoteTemplates.MoveCategoryUp(category);
			}
		}

		private void moveDownButton_Click(object sender, System.EventArgs e) {
			CNCategory category = SelectedCategory;
			if (category != null) {
				_ = RallatoSysCache.ClinicalNoteTemplates.MoveCategoryDown(category);
			}
		}
	}
}
