#region Using
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Common;

#endregion

namespace Rallato.ReportBase
{
    /// <summary>
    /// This form is for allowing users to view the available Options packages,
    ///  delete those packages, and rename Options packages.  When the user chooses
    ///  to save the Options data of the calling window, this form is shown.  The user
    ///  can use a selection from the Options list box, or can type their own name in.
    /// </summary>
    public class SaveCurrentOptionsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox editBoxRename;
        private Infragistics.Win.Misc.UltraButton buttonCancel;
        private Infragistics.Win.Misc.UltraButton buttonOK;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textEditOptionName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.ListBox listBoxOptions;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private SaveOptionsCollection m_displayCollection;
        private string m_oldRenameString;
        private string m_selectedThemeName;
        private int m_callingDlgSelectedIndex;
        private bool m_readyForOKbutton;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItemDelete;
        private System.Windows.Forms.MenuItem menuItemRename;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructors
        public SaveCurrentOptionsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Let caller know what to do.
        /// </summary>
        public bool ReadyForOKbutton
        {
            get { return m_readyForOKbutton; }
        }

        /// <summary>
        /// Set the index of the item to select in the list box when the form loads.
        /// </summary>
        public int CallingDlgSelectedIndex
        {
            set { m_callingDlgSelectedIndex = value; }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the dialog so the user can name the options package to save, and
        ///  delete or rename existing packages.  On closing, the renamed and deleted
        ///  packages are merged back into currentItems.
        /// </summary>
        /// <param name="currentItems">Items that are displayed in the 'Options' ListBox.</param>
        /// <param name="newOptions">Options object that receives the chosen title and is
        ///  added to the collection when the user presses OK.</param>
        /// <param name="selectedItemIndex">Not used.</param>
        /// <param name="newOptionName">Name initially shown in the name text box.</param>
        /// <returns>ECaseOptionReturnValue to help the calling window know
        ///  how the dialog was closed.</returns>
        public static ECaseOptionReturnValue Launch(ref SaveOptionsCollection currentItems,
            CurrentOptionsBase newOptions, int selectedItemIndex, String newOptionName)
        {
            ECaseOptionReturnValue returnValue = ECaseOptionReturnValue.Cancel;
            try{
                SaveCurrentOptionsForm optionsForm = new SaveCurrentOptionsForm();
                // The dialog works on a deep copy. Deletions and renames reach currentItems only
                // through RemoveDeletedItems, and the renamed packages added back are these
                // copies.
                optionsForm.m_displayCollection = currentItems.DeepClone();
                optionsForm.m_selectedThemeName = newOptions.Title;

                optionsForm.PopulateListBox();
                optionsForm.CallingDlgSelectedIndex = -1;   // clears any previous selections.

                // Select the current options title in the list, if it is there.
                if (optionsForm.m_selectedThemeName != null)
                {
                    if (optionsForm.listBoxOptions.Items.Contains(optionsForm.m_selectedThemeName))
                    {
                        // Indices refer to the sorted list box, not to the collection, so the
                        // index is taken after PopulateListBox and applied in Load.
                        optionsForm.CallingDlgSelectedIndex =
                            optionsForm.listBoxOptions.Items.IndexOf(optionsForm.m_selectedThemeName);
                    }
                }

                optionsForm.textEditOptionName.Text = newOptionName;
                if (optionsForm.ShowDialog() == DialogResult.OK)
                {
                    newOptions.Title = optionsForm.textEditOptionName.Text.Trim();
                    RemoveDeletedItems(ref currentItems, optionsForm.m_displayCollection);
                    // Must follow RemoveDeletedItems. newOptions is not in the display collection,
                    // so a merge run after this Add would remove it again.
                    currentItems.Add(newOptions);
                    if (optionsForm.ReadyForOKbutton)
                    {
                        returnValue = ECaseOptionReturnValue.SelectOKButton;
                    }
                    else
                    {
                        returnValue = ECaseOptionReturnValue.OK;
                    }
                }
                else
                {
                    // Renamed and deleted packages are merged back even when the dialog
                    //  is cancelled; the title is restored to the previously selected one.
                    RemoveDeletedItems(ref currentItems, optionsForm.m_displayCollection);
                    newOptions.Title = optionsForm.m_selectedThemeName;
                    returnValue = ECaseOptionReturnValue.Cancel;
                }
            }catch(Exception e){
                // The error is shown to the user and the result stays Cancel.
                MessageBox.Show(e.StackTrace, e.Message);
            }

            return returnValue;
        }

        /// <summary>
        /// Utility to fill the list box with the titles of the displayed options
        ///  packages.  The "Default" package is not shown.
        /// </summary>
        private void PopulateListBox()
        {
            // Clear any existing items
            listBoxOptions.Items.Clear();
            // Fill up items from the options Names
            foreach (CurrentOptionsBase cnOptions in m_displayCollection)
            {
                if (cnOptions.Title != null)
                {
                    listBoxOptions.Items.Add(cnOptions.Title);
                }
                else
                {
                    listBoxOptions.Items.Add("");
                }
            }
            // The list is sorted, so its order differs from the collection's; entries are matched
            // back by title, never by index. Remove drops only the first "Default" entry and does
            // nothing when there is none. Packages without a title show as empty entries.
            listBoxOptions.Items.Remove("Default");
        }

        /// <summary>
        /// Removes from the master collection every options package that no longer
        ///  exists, unchanged, in the displayed collection, and then adds back the
        ///  packages of the displayed collection that were renamed.
        /// </summary>
        /// <param name="currentItems">Master collection from the calling form prior to
        ///  the form closing.  Any of these fields that were not in the displayCollection
        ///  of this form will be removed.</param>
        /// <param name="displayCollection">The totality of options that exist when the form closes.</param>
        private static void RemoveDeletedItems(ref SaveOptionsCollection currentItems,
            SaveOptionsCollection displayCollection)
        {
            int currentItemsIndex  = 0;
            bool itemFoundInDisplayList = false;

            // Runs backwards so RemoveAt never shifts an index not yet visited. A renamed package
            // fails the match under its old title and is dropped here; its renamed copy comes back
            // in the loop below, at the end of the collection. The hidden "Default" package stays
            // because it is still in the display collection.
            for (currentItemsIndex = currentItems.Count - 1; currentItemsIndex >= 0 ; currentItemsIndex--)
            {
                itemFoundInDisplayList = false;
                CurrentOptionsBase currentItemsOption = (CurrentOptionsBase) currentItems[currentItemsIndex];

                // Keep the item only if the display collection holds an item with the
                //  same title that was not renamed ( TitleChanged ).
                foreach (CurrentOptionsBase displayItemsOption in displayCollection)
                {
                    if( displayItemsOption.Title == currentItemsOption.Title && !displayItemsOption.TitleChanged)
                    {
                        itemFoundInDisplayList = true;
                    }
                }
                if (!itemFoundInDisplayList)
                {
                    currentItems.RemoveAt(currentItemsIndex);
                }

            }
            // finally, add the renamed items back in.

            foreach(CurrentOptionsBase currentOption in displayCollection)
            {
                if(currentOption.TitleChanged)
                {
                    currentItems.Add(currentOption);
                }
            }
        }

        private void InitializeComponent()
        {
            this.editBoxRename = new System.Windows.Forms.TextBox();
            this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this.buttonOK = new Infragistics.Win.Misc.UltraButton();
            this.textEditOptionName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.listBoxOptions = new System.Windows.Forms.ListBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.menuItemRename = new System.Windows.Forms.MenuItem();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOptionName)).BeginInit();
            this.SuspendLayout();
            // 
            // editBoxRename
            // 
            this.editBoxRename.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.editBoxRename.Enabled = false;
            this.editBoxRename.Location = new System.Drawing.Point(103, 4);
            this.editBoxRename.MaxLength = 50;
            this.editBoxRename.Name = "editBoxRename";
            this.editBoxRename.TabIndex = 13;
            this.editBoxRename.Text = "";
            this.editBoxRename.Visible = false;
            this.editBoxRename.Leave += new System.EventHandler(this.editBoxRename_Leave);
            this.editBoxRename.KeyUp += new System.Windows.Forms.KeyEventHandler(this.editBoxRename_KeyUp);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(115, 232);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(27, 232);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textEditOptionName
            // 
            this.textEditOptionName.Location = new System.Drawing.Point(12, 204);
            this.textEditOptionName.Name = "textEditOptionName";
            this.textEditOptionName.Size = new System.Drawing.Size(192, 21);
            this.textEditOptionName.TabIndex = 10;
            this.textEditOptionName.TextChanged += new System.EventHandler(this.textEditOptionName_TextChanged);
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(12, 188);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel2.TabIndex = 9;
            this.ultraLabel2.Text = "Options &Name:";
            // 
            // listBoxOptions
            // 
            this.listBoxOptions.ContextMenu = this.contextMenu1;
            this.listBoxOptions.Location = new System.Drawing.Point(12, 28);
            this.listBoxOptions.Name = "listBoxOptions";
            this.listBoxOptions.Size = new System.Drawing.Size(192, 147);
            this.listBoxOptions.Sorted = true;
            this.listBoxOptions.TabIndex = 8;
            this.listBoxOptions.SelectedIndexChanged += new System.EventHandler(this.listBoxOptions_SelectedIndexChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDelete,
            this.menuItemRename});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Index = 0;
            this.menuItemDelete.Text = "&Delete";
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
            // 
            // menuItemRename
            // 
            this.menuItemRename.Index = 1;
            this.menuItemRename.Text = "&Rename";
            this.menuItemRename.Click += new System.EventHandler(this.menuItemRename_Click);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(12, 12);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(72, 16);
            this.ultraLabel1.TabIndex = 7;
            this.ultraLabel1.Text = "Op&tions:";
            // 
            // SaveCurrentOptionsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(216, 261);
            this.ControlBox = false;
            this.Controls.Add(this.editBoxRename);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textEditOptionName);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.listBoxOptions);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveCurrentOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Current Options";
            this.Load += new System.EventHandler(this.SaveCurrentOptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditOptionName)).EndInit();
            this.ResumeLayout(false);

        }
		#region events
		/// <summary>
		/// This method requires a name, asks before replacing an existing item with
		///  the same name, and closes the form with a dialog result of "OK".
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			string newName = textEditOptionName.Text.Trim();
			// A name of only spaces still enables OK through TextChanged, but trims to nothing
			// here.
			if(newName.Length == 0)
			{
                MessageBox.Show("An Option name must be entered",
                    StringManager.GetString("PelneroDentalSystems"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;					
			}
			bool searchForItemByTitle = false;
			CurrentOptionsBase currentOption = null;
			// Stops at the first package with the typed title, so removing it inside the loop does
			// not disturb the iteration. The hidden "Default" package can be matched and replaced
			// this way.
			for (int i=0;i<m_displayCollection.Count && searchForItemByTitle == false;i++)
			{
				currentOption = (CurrentOptionsBase)m_displayCollection[i];
				if(currentOption.Title == newName)
				{		
					searchForItemByTitle = true;
					if(MessageBox.Show(newName +
					                   " already exists. Do you want to replace it?",
					                   StringManager.GetString("PelneroDentalSystems"),
					                   MessageBoxButtons.YesNo,
					                   MessageBoxIcon.Warning) == DialogResult.No)
					{
						textEditOptionName.Focus();
						return;
					}

					// Remove the replaced item from the display collection so that
					//  it isn't added twice to the SaveOptionsCollection.
					m_displayCollection.Remove(currentOption);
					// ReadyForOKbutton is raised only here, when OK replaces an existing package.
					m_readyForOKbutton = true;
				}
			}
			DialogResult = DialogResult.OK;
			this.Close();
		}

		
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if(! m_renamingTheme)
			{
				DialogResult = DialogResult.Cancel;
			    this.Close();
			}
			else
			{
				m_renamingTheme = false;
				// The designer gives this button DialogResult.Cancel, which would close the modal
				// form. Resetting it to None makes the first Cancel click after an abandoned
				// rename only end the rename.
				DialogResult = DialogResult.None;
			}
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			// Obtain the data from the ListBox that should be deleted.

			if(listBoxOptions.SelectedItem != null)
			{
				int listBoxDeletedNameIndex = listBoxOptions.SelectedIndex;
				string deletedName = (string)listBoxOptions.SelectedItem;
				DialogResult deleteDlgResult;
				deleteDlgResult = MessageBox.Show("Delete " +
					                                   deletedName +
					                                   "?",
					                                   StringManager.GetString("PelneroDentalSystems"),
					                                   MessageBoxButtons.YesNo,
					                                   MessageBoxIcon.Warning);

				if(deleteDlgResult == DialogResult.Yes)
				{

					// Keeps listBoxOptions_SelectedIndexChanged from copying names into the name
					// box while the list is rebuilt and reselected.
					m_renamingTheme = true;
					// see if we're deleting the currently selected 'active' theme
					if(IsItemTheCurrentlySelectedTheme(m_selectedThemeName))
					{
						m_selectedThemeName = "Default";
					}

					// find the 'main' options name in the display collection so we
					//  can delete it from the display collection.
					CurrentOptionsBase foundCurrentOption;
					if(FindOptionsByName(out foundCurrentOption, deletedName))
					{
						// Delete the item from the options collection that is being
						//  displayed.
						m_displayCollection.Remove(foundCurrentOption);

						// Restore the ListBox with the modified collection. When done,
						//  the selected index will have to be set manually.
						PopulateListBox();
					}
					// Now take care of the selected index within the modified ListBox....
					if (listBoxDeletedNameIndex >=
						listBoxOptions.Items.Count)
					{
						listBoxDeletedNameIndex =
							listBoxOptions.Items.Count - 1;
					}
					if(listBoxDeletedNameIndex < 0){listBoxDeletedNameIndex = 0;}
					if(listBoxOptions.Items.Count != 0)
					{
						listBoxOptions.SelectedIndex = listBoxDeletedNameIndex;
					}
					// make sure the text box is empty.
					textEditOptionName.Text = "";
					m_renamingTheme = false;
					return;
				}
				else	// Don't delete the item from the ListBox or Options collection.
				{
					// See if the index is at the bottom of the list.  If so,
					//  we can't select below it since there's nothing there.
					if (listBoxDeletedNameIndex >=
						listBoxOptions.Items.Count - 1)
					{
						listBoxDeletedNameIndex =
							listBoxOptions.Items.Count - 1;
					}
					else
					{
						listBoxDeletedNameIndex++;
					}
					if(listBoxOptions.Items.Count != 0)
					{
						listBoxOptions.SelectedIndex = listBoxDeletedNameIndex;
					}
				}
			}			
		}
		#endregion events
        private void menuItemRename_Click(object sender, System.EventArgs e)
        {
            int listBoxOptionsIndex = listBoxOptions.SelectedIndex;
            // OK stays disabled during the rename. The next change to the name box text enables it
            // again.
            buttonOK.Enabled = false;
            if (listBoxOptionsIndex >= 0 )
            {
                m_oldRenameString = (string) listBoxOptions.SelectedItem;
                // GetItemRectangle gives list box client coordinates, so the edit box is parented
                // to the list box to sit over the item.
                editBoxRename.Parent = listBoxOptions;
                editBoxRename.Location =
                    listBoxOptions.GetItemRectangle(listBoxOptionsIndex).Location;
                editBoxRename.Width = listBoxOptions.GetItemRectangle(listBoxOptionsIndex).Width;
                editBoxRename.Text = m_oldRenameString;
                editBoxRename.SelectionStart = 0;
                editBoxRename.SelectionLength = editBoxRename.Width;
                editBoxRename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                editBoxRename.Enabled = true;
                editBoxRename.Visible = true;
                editBoxRename.Focus();
            }
        }
        #region copied from ChoiceOptionsDropDown.cs - 3.8.1.2
		/// <summary>
		/// FindOptionsByName - locates the options package in the displayed
		///  collection by its title.  Returns true when one is found.
		/// </summary>
		private bool FindOptionsByName(out CurrentOptionsBase foundOptions, string name)
		{
            // Callers must check the return value. On no match foundOptions is a new object that
            // belongs to no collection.
            foundOptions = new CurrentOptionsBase();
			foreach(CurrentOptionsBase current in m_displayCollection)
			{
				if(current.Title == name)
				{
					foundOptions = current;
					return true;
				}
			}
			return false;
		}
        #endregion copied from ChoiceOptionsDropDown.cs - 3.8.1.2

        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            string menuItemColumnText = "";

            if(this.listBoxOptions.SelectedItem != null)
            {
                menuItemColumnText = (string) this.listBoxOptions.SelectedItem;
            }
            this.contextMenu1.MenuItems[0].Text = "&Delete "+menuItemColumnText;
            this.contextMenu1.MenuItems[1].Text = "&Rename "+menuItemColumnText;
            // Both items are disabled when no entry is selected or its title is empty. They act on
            // the selected entry, not on the one under the pointer.
            this.contextMenu1.MenuItems[0].Enabled = (menuItemColumnText != "");
            this.contextMenu1.MenuItems[1].Enabled = (menuItemColumnText != "");
        }

        /// <summary>
        /// Focus moves to Cancel before Cancel's Click runs, so this handler sees it focused first.
        /// The rename is abandoned, the list is rebuilt from the unchanged titles, and
        /// m_renamingTheme is left true so that the Click which follows keeps the dialog open.
        /// </summary>
        private void editBoxRename_Leave(object sender, System.EventArgs e)
        {
            int listBoxOptionsIndex = listBoxOptions.SelectedIndex;
            if(this.buttonCancel.Focused){
                PopulateListBox();
                listBoxOptions.SelectedIndex = listBoxOptionsIndex;
                textEditOptionName.Text = "";

                editBoxRename.Enabled = false;
                editBoxRename.Visible = false;
                m_renamingTheme = true;
            }
            else if(! m_renamingTheme)
            {
                // Raised before the list is rebuilt so that SelectedIndexChanged does not put the
                // new name into the name box; it is lowered again at the end.
                m_renamingTheme = true;
                editBoxRename.Text = editBoxRename.Text.Trim();
                if( editBoxRename.Text.Length == 0)
                {
                    MessageBox.Show("You must Enter a name!",
                        StringManager.GetString("PelneroDentalSystems"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    editBoxRename.Focus();
                }
                else
                {
                    CurrentOptionsBase foundOptions;
                    // A new name equal to another package's title is refused, the hidden "Default"
                    // package included, and the edit is dropped. Keeping the same name falls
                    // through to a plain reassignment.
                    if (editBoxRename.Text !=
                        listBoxOptions.SelectedItem.ToString() &&
                        FindOptionsByName(out foundOptions,
                                          editBoxRename.Text) ==
                        true)
                    {
                        MessageBox.Show(editBoxRename.Text +
                                        " already exists.",
                                        StringManager.GetString("PelneroDentalSystems"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                        editBoxRename.Enabled = false;
                        editBoxRename.Visible = false;
                    }
                    // find the item that we are renaming
                    else if(FindOptionsByName(out foundOptions,
                        listBoxOptions.SelectedItem.ToString()))
                    {
                        // reassign the name.
                        foundOptions.Title = editBoxRename.Text;
                        editBoxRename.Enabled = false;
                        editBoxRename.Visible = false;
                        PopulateListBox();
                        // Both the m_selectedThemeName variable and the listbox selection
                        //  change to the newly renamed item.
                        if(m_selectedThemeName == null ||
                            m_selectedThemeName.Equals(m_oldRenameString))
                        {
                            m_selectedThemeName = foundOptions.Title;

                        }
                        textEditOptionName.Text = "";
                        listBoxOptions.SelectedIndex =
                            listBoxOptions.Items.IndexOf(foundOptions.Title);
                    }
                }

                m_renamingTheme = false;
            }
        }

        private void listBoxOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if(! m_loading && ! m_renamingTheme)
            {
                textEditOptionName.Text = 
                    (string) listBoxOptions.SelectedItem;
            }
        }

        private void SaveCurrentOptionsForm_Load(object sender, System.EventArgs e)
        {		
            // Keeps the caller's newOptionName in the name box while the initial selection is
            // applied. An index of -1 or past the end leaves nothing selected.
            m_loading = true;
            if(m_callingDlgSelectedIndex >= 0 && 
                m_callingDlgSelectedIndex < listBoxOptions.Items.Count)
            {
                listBoxOptions.SelectedIndex = m_callingDlgSelectedIndex;
            }
            m_loading = false;
        }
        /// <summary>
        /// Returns true if the selected list box item is the currently selected theme.
        /// </summary>
        private bool IsItemTheCurrentlySelectedTheme(string selectedThemeName)
        {
            // Callers must make sure an item is selected, since SelectedItem is used unchecked.
            return (listBoxOptions.SelectedItem.ToString().Equals(selectedThemeName));
        }
        private bool m_loading;
        private bool m_renamingTheme;

        private void textEditOptionName_TextChanged(object sender, System.EventArgs e)
        {
            if(textEditOptionName.Text.Equals(""))
            {
                buttonOK.Enabled = false;
            }
            else
            {
                buttonOK.Enabled = true;
            }
        }

        private void editBoxRename_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            const int enterKey = 13;

            // Enter ends the edit by moving focus away, which raises editBoxRename_Leave to commit
            // the rename. 13 is the key value of Enter.
            if (e.KeyValue == enterKey)
            {
                textEditOptionName.Focus ();
            }
        }
    }
}
