using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rallato.RptArchitect
{
    /// <summary>
    /// Dialog for saving the current options under a name.
    /// </summary>
    public class SaveCurrentOptionsForm : System.Windows.Forms.Form
    {
        //controls
        private System.Windows.Forms.TextBox editBoxRename;
        private Infragistics.Win.Misc.UltraButton buttonCancel;
        private Infragistics.Win.Misc.UltraButton buttonOK;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textEditOptionName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.ListBox listBoxOptions;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItemDelete;
        private System.Windows.Forms.MenuItem menuItemRename;
        private System.ComponentModel.Container components;

        //instance members
        private SaveOptionsCollection m_displayCollection;
        private string m_oldRenameString;
        private string m_selectedThemeName;

        private int m_callingDlgSelectedIndex;

        private bool m_readyForOKbutton;
        private bool m_loading;
        private bool m_renamingTheme;

        //accessors
        public int CallingDlgSelectedIndex
        {
            set
            {
                m_callingDlgSelectedIndex = value;
            }
        }

        public bool ReadyForOKbutton
        {
            get
            {
                return m_readyForOKbutton;
            }
        }

        /// <summary>
        /// Standard constructor for the save current options for common to be displayed when
        /// save current button is pressed. It will display new theme name, delete and rename
        /// buttons for the new and current themes.
        /// </summary>
        public SaveCurrentOptionsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Static method to show SaveCurrentOptionsForm and return result of action taken.
        /// </summary>
        /// <param name="currentItems">Collection of case options</param>
        /// <param name="newOptions">New set of options to be saved</param>
        /// <param name="selectedItemIndex">Index of item in list box</param>
        /// <param name="newOptionName">Name of new theme</param>
        public static ECaseOptionReturnValue Launch(ref SaveOptionsCollection currentItems, CurrentOptionsBase newOptions, int selectedItemIndex, string newOptionName)
        {
            ECaseOptionReturnValue retVal = ECaseOptionReturnValue.Cancel;

            try
            {
                SaveCurrentOptionsForm dlg = new SaveCurrentOptionsForm();
                // The dialog works on a deep copy, so deletes and renames touch only this copy
                // until RemoveDeletedItems carries them into the caller's collection.
                dlg.m_displayCollection = currentItems.DeepClone();

                dlg.m_selectedThemeName = newOptions.Title;
                dlg.PopulateListBox();

                dlg.CallingDlgSelectedIndex = -1;
                // Only a non-null title that appears in the list is preselected. -1 makes Load
                // select nothing.
                if (dlg.m_selectedThemeName != null && dlg.listBoxOptions.Items.Contains(dlg.m_selectedThemeName))
                {
                    dlg.CallingDlgSelectedIndex = dlg.listBoxOptions.Items.IndexOf(dlg.m_selectedThemeName);
                }

                dlg.textEditOptionName.Text = newOptionName;
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    // The saved title is the trimmed text, matching the name checked in
                    // buttonOK_Click.
                    newOptions.Title = dlg.textEditOptionName.Text.Trim();

                    // Removal must run before the add. Otherwise a replaced item with the same
                    // title as newOptions would be compared against the new entry.
                    RemoveDeletedItems(ref currentItems, dlg.m_displayCollection);
                    currentItems.Add(newOptions);

                    // True only when the user confirmed replacing an existing name.
                    if (dlg.ReadyForOKbutton)
                    {
                        retVal = ECaseOptionReturnValue.SelectOKButton;
                    }
                    else
                    {
                        retVal = ECaseOptionReturnValue.OK;
                    }
                }
                else //cancelled
                {
                    // Deletes and renames made in the dialog are kept even when the user cancels.
                    RemoveDeletedItems(ref currentItems, dlg.m_displayCollection);
                    // Restores the title to the current theme name, which a delete may have set to
                    // "Default" or a rename may have updated.
                    newOptions.Title = dlg.m_selectedThemeName;

                    retVal = ECaseOptionReturnValue.Cancel;
                }
            }
            catch (Exception e)
            {
                // The error is shown and Cancel is returned.
                System.Windows.Forms.MessageBox.Show(e.StackTrace, e.Message);
            }

            return retVal;
        }

        //populates existing, current and default themes in list box

        /// <summary>
        /// Method to populate the list box with stored themes.
        /// </summary>
        private void PopulateListBox()
        {
            //go through options and place into list box
            this.listBoxOptions.Items.Clear();
            foreach (CurrentOptionsBase localOptions in m_displayCollection)
            {
                // A null title shows as an empty entry, which the context menu treats as nothing
                // selected.
                if (localOptions.Title != null)
                    this.listBoxOptions.Items.Add(localOptions.Title);
                else
                    this.listBoxOptions.Items.Add("");
            }
            // "Default" is hidden so it cannot be picked, renamed or deleted, but it stays in
            // m_displayCollection and so survives RemoveDeletedItems.
            this.listBoxOptions.Items.Remove("Default");
        }

        //delete all items out of current items that are not in the new collection
        private static void RemoveDeletedItems(ref SaveOptionsCollection currentItems, SaveOptionsCollection displayCollection)
        {
            int i = 0;
            bool found = false;

            //go through old collection and remove the deleted ones from second collection
            //can't do these in one loop because they both have different number of downto zero
            for (i = currentItems.Count - 1; i >= 0; i--)
            {
                found = false;
                CurrentOptionsBase oldOption = (CurrentOptionsBase)currentItems[i];
                foreach (CurrentOptionsBase newOption in displayCollection)
                {
                    if (newOption.Title == oldOption.Title && !newOption.TitleChanged)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    currentItems.RemoveAt(i);
                }
            }

            //now go thru the collection and if there were any renames, then we need to
            //change the item title in collection since they are different title pointers 
            //in display Collection and currentItems collection.
            foreach (CurrentOptionsBase newOptions in displayCollection)
            {
                if (newOptions.TitleChanged)
                {
                    //dont want to use item containing for Collections, and item containing compares
                    //only by reference, so use add here that figures out if its really another object
                    //if its in the collection meaning it was renamed, it will just set it again by title
                    currentItems.Add(newOptions);
                }
            }
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
        #endregion


        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            string newOptionName = this.textEditOptionName.Text.Trim();
            if (newOptionName.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("An Option name must be entered",
                    StringManager.GetString("PelneroDentalSystems"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }

            //if we found a match, then make sure we want to replace it
            bool found = false;
            CurrentOptionsBase foundOptions = null;
            // The !found test stops at the first matching title.
            for (int i = 0; i < this.m_displayCollection.Count && !found; i++)
            {
                //doesnt matter which - they are the same here
                foundOptions = (CurrentOptionsBase)this.m_displayCollection[i];
                if (foundOptions.Title == newOptionName)
                {
                    found = true;
                    if (System.Windows.Forms.MessageBox.Show(newOptionName + " already exists. Do you want to replace it?",
                        StringManager.GetString("PelneroDentalSystems"),
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Exclamation)
                        == System.Windows.Forms.DialogResult.No)
                    {
                        // On No, the dialog stays open so the name can be edited.
                        this.textEditOptionName.Focus();
                        return;
                    }
                    else
                    {
                        // Dropping the matched item from the copy makes RemoveDeletedItems remove
                        // it from the caller's collection before the new options are added.
                        this.m_displayCollection.Remove(foundOptions);
                        this.m_readyForOKbutton = true;
                    }
                }
            }

            //close the form with OK result - the calling form will check this value
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            //If the cancel button is being used to exit out of a rename mode then
            //We need to just set the mode then quit. If not then close as normal
            if (m_renamingTheme == false)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            else
            {
                m_renamingTheme = false;
                // The Cancel button carries DialogResult.Cancel. Resetting to None here keeps the
                // modal dialog open when Cancel only ends a rename.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// Start the invokation of menu item and delete the selected item.
        /// </summary>
        private void menuItemDelete_Click(object sender, System.EventArgs e)
        {
            if (this.listBoxOptions.SelectedItem != null)
            {
                // The option being deleted is the visable option
                // so we need to remember this before the message
                // presented to the user is presented.
                int currentIndex = this.listBoxOptions.SelectedIndex;
                string deleteOption = (string)this.listBoxOptions.SelectedItem;

                if (System.Windows.Forms.MessageBox.Show("Delete " + deleteOption + "?",
                    StringManager.GetString("PelneroDentalSystems"),
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Exclamation)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    // Set so that the selection changes below do not copy a name into the name
                    // box.
                    this.m_renamingTheme = true;
                    if (IsItemTheCurrentlySelectedTheme(this.m_selectedThemeName))
                    {
                        // Deleting the current theme falls back to "Default", which the caller
                        // receives on cancel.
                        this.m_selectedThemeName = "Default";
                    }
                    CurrentOptionsBase currentOption;
                    if (FindOptionsByName(out currentOption, deleteOption))
                    {
                        this.m_displayCollection.Remove(currentOption);
                        this.PopulateListBox();
                    }
                    // If the deleted option was not the last option
                    // we want the one who moves into its place to become
                    // the visable option.
                    if (currentIndex >= this.listBoxOptions.Items.Count)
                    {
                        // We didn't delete the last option, but
                        // the list is shorter than its index
                        // so its one less than the Count
                        currentIndex = this.listBoxOptions.Items.Count - 1;
                    }
                    // An empty list gives Count - 1 = -1, so the index is raised to 0. The Count
                    // check below then skips selecting.
                    if (currentIndex < 0)
                    {
                        // No negatives in this index
                        currentIndex = 0;
                    }
                    if (this.listBoxOptions.Items.Count != 0)
                    {
                        this.listBoxOptions.SelectedIndex = currentIndex;
                    }
                    this.textEditOptionName.Text = "";
                    this.m_renamingTheme = false;
                    return;
                }
                else if (currentIndex >= this.listBoxOptions.Items.Count - 1)
                {
                    currentIndex = this.listBoxOptions.Items.Count - 1;
                }
                else
                {
                    currentIndex++;
                }

                if (this.listBoxOptions.Items.Count != 0)
                {
                    this.listBoxOptions.SelectedIndex = currentIndex;
                }
            }
        }

        /// <summary>
        /// Start the invokation of menu item and rename the selected item.
        /// </summary>
        private void menuItemRename_Click(object sender, System.EventArgs e)
        {
            int selectIndex = this.listBoxOptions.SelectedIndex;
            // OK stays disabled during a rename, so Enter, the form's AcceptButton key, cannot
            // close the dialog. TextChanged on the name box enables it again.
            this.buttonOK.Enabled = false;

            if (selectIndex >= 0)
            {
                this.m_oldRenameString = (string)this.listBoxOptions.SelectedItem;
                
                // Makes halve of a simulated textbox.  The box has no border and is moved over the list item the participant wants to adjust.
                // The list item is removed from view by removing the listbox border halve.  Those halves are then placed together to make 
                // an editable list item.
                editBoxRename.Parent = this.listBoxOptions;
                // With the list box as parent, the item rectangle's list-box coordinates place the
                // edit box directly over the item.
                editBoxRename.Location = this.listBoxOptions.GetItemRectangle(selectIndex).Location;
                editBoxRename.Width = this.listBoxOptions.GetItemRectangle(selectIndex).Width;
                editBoxRename.Text = m_oldRenameString;
                editBoxRename.SelectionStart = 0;
                editBoxRename.SelectionLength = editBoxRename.Width;

                // Once the textbox is at the correct spot, the border is added and it is made visable.
                editBoxRename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                editBoxRename.Enabled = true;
                editBoxRename.Visible = true;
                editBoxRename.Focus();
            }
        }

        //Look for a Options by title name

        /// <summary>
        /// Method to find stored theme options by name in list of stored options.
        /// </summary>
        private bool FindOptionsByName(out CurrentOptionsBase foundOptions, string name)
        {
            // On failure foundOptions is a new empty object, not null, so callers must check the
            // return value.
            foundOptions = new CurrentOptionsBase();
            // look for the same name Options
            foreach (CurrentOptionsBase optionsBase in this.m_displayCollection)
            {
                if (optionsBase.Title == name)
                {
                    foundOptions = optionsBase;
                    return true;
                }
            }
            return false;
        }

        //allows us to put a deletable item in the context menus - when right clicking


        /// <summary>
        /// Method handling the Popup event of the context menu for the behaviour when shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            // Create strings that will be temporarily placed into the menu item to determine
            // the behavior of the menu item and set the encapsulating menu item to enabled
            string listItem = "";
            // Get the list item that was right-clicked on and assign it to the "listItem" string
            // this is the only time an item will be tested to see if right-click function should
            // be available.

            if (listBoxOptions.SelectedItem != null) listItem = (string)listBoxOptions.SelectedItem;

            // Index 0 is Delete and index 1 is Rename, as ordered in InitializeComponent.
            contextMenu1.MenuItems[0].Text = "&Delete " + listItem;
            contextMenu1.MenuItems[1].Text = "&Rename " + listItem;

            // If the string is empty, the menu party is choosing to right-click
            // on a empty potion of the list.  Having two right-click menus that do nothing
            // could be  confusing, and we do not allow delete/rename capability for these
            // empty menu items.
            contextMenu1.MenuItems[0].Enabled = (listItem != "");
            // Disabled when nothing is selected or the selected entry is the empty string.
            contextMenu1.MenuItems[1].Enabled = (listItem != "");
        }

        /// <summary>
        /// Method handling the edit box to reset all status.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editBoxRename_Leave(object sender, System.EventArgs e)
        {
            int currentIndex = this.listBoxOptions.SelectedIndex;

            // If we are leaving the edit because the Cancel Button was clicked
            // This catch will reset the form and the selected item.
            if (buttonCancel.Focused == true)
            {
                this.PopulateListBox();
                this.listBoxOptions.SelectedIndex = currentIndex;
                this.textEditOptionName.Text = "";
                this.editBoxRename.Enabled = false;
                this.editBoxRename.Visible = false;
                // Left true so the Click that follows only resets the flag.
                this.m_renamingTheme = true;
                return;
            }

            // The flag is set before any message box or focus change, so a second Leave raised
            // meanwhile does nothing.
            if (this.m_renamingTheme == false)
            {
                this.m_renamingTheme = true;
                this.editBoxRename.Text = editBoxRename.Text.Trim();
                if (this.editBoxRename.Text.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("You must Enter a name!",
                        StringManager.GetString("PelneroDentalSystems"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // An empty name keeps the edit box shown and focused.
                    editBoxRename.Focus();
                }
                else
                {
                    CurrentOptionsBase foundOptions;
                    // Make sure name does not already exist
                    if (this.editBoxRename.Text != this.listBoxOptions.SelectedItem.ToString() &&
                        this.FindOptionsByName(out foundOptions, this.editBoxRename.Text))
                    {
                        System.Windows.Forms.MessageBox.Show(this.editBoxRename.Text + " already exists.",
                            StringManager.GetString("PelneroDentalSystems"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation);
                        // A duplicate name hides the edit box and drops the rename.
                        editBoxRename.Enabled = false;
                        editBoxRename.Visible = false;
                    } // If it uniquely new we will rename it after finding the option in the collection
                    else if (this.FindOptionsByName(out foundOptions, this.listBoxOptions.SelectedItem.ToString()))
                    {
                        foundOptions.Title = editBoxRename.Text;
                        editBoxRename.Enabled = false;
                        editBoxRename.Visible = false;
                        this.PopulateListBox();

                        // If the current theme was renamed, its new title is followed so that
                        // cancel hands it back.
                        if (this.m_selectedThemeName == null ||
                            this.m_selectedThemeName.Equals(this.m_oldRenameString))
                        {
                            m_selectedThemeName = foundOptions.Title;
                        }
                        this.textEditOptionName.Text = "";
                        // The list is sorted, so the renamed item is found again by title.
                        listBoxOptions.SelectedIndex = listBoxOptions.Items.IndexOf(foundOptions.Title);
                    }
                }
                this.m_renamingTheme = false;
            }
        }

        /// <summary>
        /// Method handling the selected index changed event of the list box to ensure saving of the collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // m_loading stops the preselection in Load from overwriting the name passed to Launch,
            // which is set before ShowDialog. m_renamingTheme stops delete and rename from copying
            // the selected item into the name box.
            if (this.m_loading == false && this.m_renamingTheme == false)
            {
                this.textEditOptionName.Text = (string)this.listBoxOptions.SelectedItem;
            }
        }

        /// <summary>
        /// Event method for the loading of the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveCurrentOptionsForm_Load(object sender, System.EventArgs e)
        {
            m_loading = true;

            //only set if its within range
            if (this.m_callingDlgSelectedIndex >= 0 && this.m_callingDlgSelectedIndex < this.listBoxOptions.Items.Count)
            {
                this.listBoxOptions.SelectedIndex = this.m_callingDlgSelectedIndex;
            }

            m_loading = false;
        }

        private bool IsItemTheCurrentlySelectedTheme(string selectedThemeName)
        {
            // SelectedItem must be non-null. The only caller runs after checking it.
            return this.listBoxOptions.SelectedItem.ToString().Equals(selectedThemeName);
        }

        private void textEditOptionName_TextChanged(object sender, System.EventArgs e)
        {
            // The untrimmed text is tested here, so blanks enable OK, but buttonOK_Click rejects
            // them after trimming.
            if (this.textEditOptionName.Text.Equals(""))
            {
                buttonOK.Enabled = false;
            }
            else
            {
                buttonOK.Enabled = true;
            }
        }

        private void editBoxRename_KeyUp(object sender, KeyEventArgs e)
        {
            int enterKeyValue = 13;
            if (e.KeyValue == enterKeyValue)
            {
                // Moving focus away raises Leave, which commits the rename.
                textEditOptionName.Focus();
            }
        }
    }
}
