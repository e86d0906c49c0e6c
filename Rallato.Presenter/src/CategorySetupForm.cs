using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.PORep;
using Rallato.Persist;
using Rallato.PORep.PatientEd;
using Infragistics.Win;

namespace Rallato.Presenter
{
	/// <summary>
	/// Dialog for maintaining the patient education topic categories.
	/// </summary>
	public class CategorySetupForm : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.TextBox StatusTextBox;
		private System.Windows.Forms.ListBox StatusListBox;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.Misc.UltraButton NewButton;
		private Infragistics.Win.Misc.UltraButton DeleteButton;
		private Infragistics.Win.Misc.UltraButton OKButton;
		private Infragistics.Win.Misc.UltraButton ModifyButton;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// The default constructor.
		/// </summary>
		public CategorySetupForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Launches this dialog.
		/// </summary>
		public static void Launch()
		{
			CategorySetupForm f = new CategorySetupForm();
			f.ShowDialog();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.StatusTextBox = new System.Windows.Forms.TextBox();
			this.StatusListBox = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.NewButton = new Infragistics.Win.Misc.UltraButton();
			this.DeleteButton = new Infragistics.Win.Misc.UltraButton();
			this.OKButton = new Infragistics.Win.Misc.UltraButton();
			this.ModifyButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// StatusTextBox
			// 
			this.StatusTextBox.AcceptsReturn = true;
			this.StatusTextBox.Location = new System.Drawing.Point(19, 46);
			this.StatusTextBox.MaxLength = 50;
			this.StatusTextBox.Name = "StatusTextBox";
			this.StatusTextBox.Size = new System.Drawing.Size(231, 22);
			this.StatusTextBox.TabIndex = 0;
			this.StatusTextBox.Text = "";
			// 
			// StatusListBox
			// 
			this.StatusListBox.ItemHeight = 16;
			this.StatusListBox.Location = new System.Drawing.Point(19, 74);
			this.StatusListBox.Name = "StatusListBox";
			this.StatusListBox.Size = new System.Drawing.Size(231, 164);
			this.StatusListBox.Sorted = true;
			this.StatusListBox.TabIndex = 1;
			this.StatusListBox.SelectedIndexChanged += new System.EventHandler(this.StatusListBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(19, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(231, 19);
			this.label1.TabIndex = 6;
			this.label1.Text = "Patient Education Topic Category";
			// 
			// NewButton
			// 
			this.NewButton.Location = new System.Drawing.Point(269, 46);
			this.NewButton.Name = "NewButton";
			this.NewButton.Size = new System.Drawing.Size(90, 27);
			this.NewButton.TabIndex = 7;
			this.NewButton.Text = "&Add";
			this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Location = new System.Drawing.Point(269, 128);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(90, 27);
			this.DeleteButton.TabIndex = 8;
			this.DeleteButton.Text = "&Delete";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(269, 231);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(90, 26);
			this.OKButton.TabIndex = 9;
			this.OKButton.Text = "Close";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// ModifyButton
			// 
			this.ModifyButton.Location = new System.Drawing.Point(269, 88);
			this.ModifyButton.Name = "ModifyButton";
			this.ModifyButton.Size = new System.Drawing.Size(90, 27);
			this.ModifyButton.TabIndex = 10;
			this.ModifyButton.Text = "&Rename";
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			// 
			// CategorySetupForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(374, 274);
			this.Controls.Add(this.ModifyButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.NewButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.StatusListBox);
			this.Controls.Add(this.StatusTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CategorySetupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Category Setup";
			this.Load += new System.EventHandler(this.CategorySetupForm_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// This is called when the user presses the new button.  A new category is formed based off of the
		/// information that is inside of the text box.  If a category with that name already exists, or the
		/// name is the reserved "Uncategorized" name, a message will be displayed instead.
		/// </summary>
		/// <param name="sender">The object that caused this event handler to be called.</param>
		/// <param name="e">Additional event data.</param>
		private void NewButton_Click(object sender, System.EventArgs e)
		{
			// Attempts to save the new category and reload the list.
			try
			{
				DefPatEdCatRecord record = new DefPatEdCatRecord();

				string description = StatusTextBox.Text;
				// CategoryLookup also disables NewButton once 50 categories exist, so it runs even
				// when the reserved-name check below refuses the name.
				bool exists = CategoryLookup(description);

				// Compared without regard to case, so "UNCATEGORIZED" is refused. The text is not
				// trimmed, so " Uncategorized" with a leading space passes.
				if (description.ToLower().CompareTo("uncategorized") == 0)
				{
					MessageBox.Show(this, "The Topic Category \"Uncategorized\" is reserved for topics " +
						"without a category and cannot be added to this list.  Please enter a different " +
						"Topic Category name.", "Northwind Clinic Software", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					StatusTextBox.Focus();
                    // Returning here also skips the 50-category check and the DeleteButton
                    // enabling at the end of the method.
                    return;
				}

				if (!exists)
				{				
					record.Description = description;
					record.Save();
					StatusListBox.DataSource = DefPatEdCatRecord.LoadAll();
					StatusListBox.DisplayMember = "Description";
					StatusTextBox.Text = record.Description;

				}
				else
				{
					MessageBox.Show(this, "A Topic Category by the name of " + description + " already exists.  Please enter a unique Topic Category", "Northwind Clinic Software",
						MessageBoxButtons.OK, MessageBoxIcon.Information );
					StatusTextBox.Focus();
				}
			}
			// Catch exceptions, displays a message box with the exception
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, "Northwind Clinic Software",  MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

			// This is done because there was a trigger set on the list
			// which only allows 50 categories
			if (StatusListBox.Items.Count == 50)
			{
				NewButton.Enabled = false;
			}

			// Enabled after any attempt, even one that saved nothing.
			DeleteButton.Enabled = true;
		}
		
		/// <summary>
		/// This will delete the selected category from the category list.
		/// </summary>
		/// <param name="sender">The object that caused this event handler to be called.</param>
		/// <param name="e">Additional event data.</param>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			// Attempts to delete a selected record in the listbox.
			try
			{
				DefPatEdCatRecord record = new DefPatEdCatRecord();
				// With nothing selected, record is null and record.Description throws. The catch
				// below reports that as an error message.
				record = (DefPatEdCatRecord)StatusListBox.SelectedItem;

				if (MessageBox.Show("All topics currently in the " + record.Description +
					" category will no longer be associated with the topic " +
					"Category.  Proceed with deleting the " + record.Description + " category?", 
					"Northwind Clinic Software", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Change all topics from this category type to the 'Uncategorized' Type.
					EntityCollection affectedTopics = PETopicRecord.LoadByCategory(record.DefId);
					if (affectedTopics.Count > 0)
					{
						foreach (PETopicRecord pet in affectedTopics)
						{
							// Topics are moved off the category before record.Delete runs. If an
							// Update throws partway, the catch skips the delete, so the topics
							// already moved keep the new id and the category stays.
							pet.CategoryId = 100;
							pet.Update();
						}
					}

					// Delete the category and refresh the categories listbox
					record.Delete();

					StatusTextBox.Text = "";
					// The list is rebound from the store rather than edited in place, so it shows
					// exactly what LoadAll returns after the delete.
					StatusListBox.DataSource = DefPatEdCatRecord.LoadAll();
					StatusListBox.DisplayMember = "Description";

					// The selection is read again after the reload, because the deleted record is
					// no longer in the list. It is null when the list is empty.
					record = (DefPatEdCatRecord)StatusListBox.SelectedItem;

					if (record != null)
					{
						StatusTextBox.Text = record.Description;
					}
				}
			}
            // Catch exceptions, displays a message box with the exception
            catch( Exception ex )
			{
				MessageBox.Show( ex.Message, "Northwind Clinic Software",  MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			
			// Nothing is left to delete once the list is empty
			if (StatusListBox.Items.Count == 0)
			{
				DeleteButton.Enabled = false;
			}			
			
			// Deleting frees a slot below the 50 limit. It is re-enabled even when nothing was
			// deleted.
			NewButton.Enabled = true;
		}

		/// <summary>
		/// Check the description against all the records in the DefPatEdCat 
		/// table in the database.  If it exists, then return True, otherwise return false
		/// </summary>
		/// <param name="description">the Description of the Topic Category to be found</param>
		/// <returns> TRUE if the Description/Topic Category exists and FALSE if it does not</returns>
		private bool CategoryLookup(string description)
		{
			EntityCollection records;

			records = DefPatEdCatRecord.LoadAll();

			// Side effect: the lookup disables NewButton itself, so callers do not need to check
			// the count.
			if (records.Count == 50)
			{
				NewButton.Enabled = false;
			}

            if (records.Count > 0)
			{
				foreach (DefPatEdCatRecord record in records)
				{
					// The match is exact and case-sensitive, so "diet" and "Diet" count as
					// different categories.
					if(record.Description == description)
					{
						return true;
					}
				}
			}

			return false;
		}
		
		/// <summary>
		/// This is called when the user presses the OKButton.  This will close down the form.
		/// </summary>
		/// <param name="sender">The object that caused this event handler to be called.</param>
		/// <param name="e">Additional event data.</param>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// This is called when the user presses the select box.
		/// </summary>
		/// <param name="sender">The object that caused this event handler to be called.</param>
		/// <param name="e">Additional event data.</param>
		private void StatusListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (StatusListBox.SelectedItem != null)
				{
					DefPatEdCatRecord record = (DefPatEdCatRecord)StatusListBox.SelectedItem;

					StatusTextBox.Text = record.Description;
					
				}
			}
            // Catch exceptions, displays a message box with the exception
            catch( Exception ex )
			{
				MessageBox.Show( ex.Message, "Northwind Clinic Software",  MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// This will load the data from the database into the screen
		/// </summary>
		/// <param name="sender">The object that caused this event handler to be called.</param>
		/// <param name="e">Additional event data.</param>
		private void CategorySetupForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				StatusListBox.DataSource = DefPatEdCatRecord.LoadAll();
				StatusListBox.DisplayMember = "Description";

				// This is done because there was a trigger set on the list
				// which only allows 50 Category types
				if (StatusListBox.Items.Count == 50)
				{
					NewButton.Enabled = false;
				}
			}
            // Catch exceptions, displays a message box with the exception
            catch( Exception ex )
			{
				MessageBox.Show( ex.Message, "Northwind Clinic Software",  MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// This function will allow the user to modify the items inside of the list box
		/// It may  be changed if the user wants.
		/// </summary>
		/// <param name="sender">The object that caused this event handler to be called.</param>
		/// <param name="e">Additional event data.</param>
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			// Attempts to update the description of the selected category.
			try
			{
                if (StatusListBox.SelectedItem != null)
				{
					string description = StatusTextBox.Text;
					if (description.ToLower().CompareTo("uncategorized") == 0)
					{
						MessageBox.Show(this, "The Topic Category \"Uncategorized\" is reserved for topics " +
							"without a category and cannot be added to this list.  Please enter a different " +
							"Topic Category name.", "Northwind Clinic Software", 
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						StatusTextBox.Focus();
                        // Returning here leaves the record and the list unchanged.
                        return;
					}

					DefPatEdCatRecord record = (DefPatEdCatRecord)StatusListBox.SelectedItem;

					// Keep track of where the selected index is for refreshing the listbox.
					int selectedIndex = StatusListBox.SelectedIndex;

					// Keeping a category's own name counts as a duplicate and is refused. A change
					// in case only, such as "diet" to "Diet", is accepted.
					bool exists = CategoryLookup(description);

					if (!exists)
					{
						record.Description = StatusTextBox.Text;
						record.Update();
						StatusListBox.DataSource = DefPatEdCatRecord.LoadAll();
						StatusListBox.DisplayMember = "Description";
						StatusListBox.SelectedIndex = selectedIndex;
					}
					else
					{
						MessageBox.Show(this, "A Topic Category by the name of " + description + " already exists.  Please enter a unique Topic Category", "Northwind Clinic Software",
							MessageBoxButtons.OK, MessageBoxIcon.Information );
						StatusTextBox.Focus();
					}
				}
				else
				{
					// Rename needs a selected record to update. Typed text alone is not enough.
					MessageBox.Show(this, "Please select an item from the list to Modify","Northwind Clinic Software",
						MessageBoxButtons.OK, MessageBoxIcon.Error);

				}
			}
            // Catch exceptions, displays a message box with the exception
            catch( Exception ex )
            {
				MessageBox.Show(this, ex.Message, "Northwind Clinic Software",  
					MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
	}
}
