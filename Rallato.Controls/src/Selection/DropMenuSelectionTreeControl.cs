/*
 * Hosts a RallatoTreeView inside a DropMenuControl, so a flat list of objects can be picked from a
 * grouped tree while the combo text shows the pick. SetDataSource hands the list to the tree and,
 * on STA threads, builds autocomplete strings. From then on the tree's SelectedValueChanged drives
 * SelectedValue and the combo text. When DoesValidation is on, Validated on the combo maps typed
 * text back onto an item. SelectedValue is the shared state that both paths write, and
 * UpdateValidateColor paints the text red whenever it is null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Rallato.Controls.Selection
{
    /// <summary>
    /// Combo box whose drop-down content is a RallatoTreeView. SelectedValue is kept in step with
    /// the tree, and the combo text turns red whenever nothing is selected.
    /// </summary>
    public class DropMenuSelectionTreeControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The same list reference handed to the tree. It is null until SetDataSource runs, and
        /// while it is null, validation only recolours the text.
        /// </summary>
        List<object> dataSource = null;

        private System.ComponentModel.IContainer components = null;
        private RallatoTreeView rallatoTreeView;
        private DropMenuControl dropMenuControl;

        #region ""PROPERTIES""

        public event EventHandler Closed;

        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SelectedValueChanged;
        private object selectedValue = null;
        public bool IgnoreUpdateValidateColor { get; set; }
        /// <summary>
        /// The value is passed through the tree, which keeps it only if some leaf's Tag is that
        /// same object. The stored value is then read back from the tree, so an object not in the
        /// tree ends up as null. Comparison is by reference.
        /// </summary>
        public object SelectedValue
        {
            get { return selectedValue; }
            set
            {
                if (selectedValue != value)
                {
                    // Setting the tree raises its SelectedValueChanged, which re-enters this
                    // setter through RallatoTreeView1_SelectedValueChanged before the field below
                    // is updated. That inner pass stores the value and writes the combo text.
                    rallatoTreeView.SelectedValue = value;
                    selectedValue = rallatoTreeView.SelectedValue;
                    System.ComponentModel.PropertyChangedEventArgs args = null;

                    // Notifications go out whenever the requested value differed from the stored
                    // one, even if the tree turned it back into the stored value. For example,
                    // with nothing selected, asking for an object absent from the tree leaves null
                    // stored but still notifies.
                    args = new System.ComponentModel.PropertyChangedEventArgs("SelectedValue");
                    if (SelectedValueChanged != null) SelectedValueChanged(this, args);
                    if (PropertyChanged != null) PropertyChanged(this, args);
                    // IgnoreUpdateValidateColor only suppresses the colour update made here;
                    // DropMenuControl_Validated recolours regardless of it.
                    if (!IgnoreUpdateValidateColor)
                    {
                        UpdateValidateColor();
                    }
                }

            }
        }

        /// <summary>
        /// Minimum size of the tree shown in the drop-down.
        /// </summary>
        public Size DropMinimumSize
        {
            get { return rallatoTreeView.MinimumSize; }
            set
            {
                rallatoTreeView.MinimumSize = value;
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DropMinimumSize"));
            }
        }

        public void CollapseAll()
        {
            rallatoTreeView.CollapseAll();
        }
            
        /// <summary>
        /// Set the maximum length which can be input in the combobox
        /// </summary>
        public int MaxLength
        {
            // Write-only; there is no getter to read the limit back.
            set
            {
                dropMenuControl.MaxLength = value;
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("MaxLength"));

            }
        }

        /// <summary>
        /// Name of the public property read by reflection to get an item's combo text. It is used
        /// for autocomplete, for matching typed text in validation and for the text shown after a
        /// tree selection.
        /// </summary>
        private string DisplayMember { get; set; }

        /// <summary>
        /// While false, DropMenuControl_Validated returns at once, so typed text never changes the
        /// selection or the colour.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool DoesValidation { get; set; }

        /// <summary>
        /// InitializeComponent sets DropDownList, but the constructor then switches to DropDown,
        /// which is the default declared here.
        /// </summary>
        [System.ComponentModel.DefaultValue(ComboBoxStyle.DropDown)]
        public ComboBoxStyle DropDownStyle
        {
            get { return dropMenuControl.DropDownStyle; }
            set
            {
                dropMenuControl.DropDownStyle = value;
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DropDownStyle"));
            }
        }

        public string ComboText
        {
            get { return dropMenuControl.Text; }
            // Writing the text runs the validation handler directly. With DoesValidation on, the
            // new text is matched to an item and the selection follows it.
            internal set
            { dropMenuControl.Text = value;
                DropMenuControl_Validated(dropMenuControl, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads and writes go to the combo box, so setting Text runs the same validation as
        /// ComboText. Neither Text nor Value returns the selected item itself.
        /// </summary>
        public override string Text
        {
            get { return this.ComboText; }
            set { this.ComboText = value; }
        }

        /// <summary>
        /// Get the current value from the combobox text.
        /// </summary>
        public string Value
        {
            get { return this.Text; }
        }

        /// <summary>
        /// Besides double-click, this flag also gates closing on Enter and the background colour
        /// handling below.
        /// </summary>
        public bool CloseMenuOnDoubleClick { get; set; } = true;

        #endregion
       

        #region ""CONSTRUCTORS""

        public DropMenuSelectionTreeControl()
        {
            InitializeComponent();

            this.dropMenuControl.DropDownStyle = ComboBoxStyle.DropDown;

            // The tree, created hidden in InitializeComponent, becomes the drop-down content.
            this.dropMenuControl.SetDropControl(rallatoTreeView);
            this.dropMenuControl.DropDownClosed += new EventHandler(DropMenuControl1_DropDownClosed);
            this.dropMenuControl.Validated += new EventHandler(DropMenuControl_Validated);

            // Subscribe to SelectedValueChanged.
            rallatoTreeView.SelectedValueChanged += new EventHandler(this.RallatoTreeView1_SelectedValueChanged);
            // Double-click and Enter on the tree close the drop-down, but only once something is
            // selected.
            rallatoTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.RallatoTreeView_NodeMouseDoubleClick);
            rallatoTreeView.KeyPress += new KeyPressEventHandler(this.RallatoTreeView_OnKeyPress);
        }

        #endregion
        #region COMBOBOX EVENTHANDLERS

        /// <summary>
        /// Matching runs in two passes over dataSource in list order: first an exact,
        /// case-insensitive comparison of each item's display member with the text, then a
        /// substring test. With items "Apple" and "Pineapple", text "apple" selects Apple in the
        /// first pass. Text "pple" fails the first pass, then selects Apple as the first item
        /// containing it.
        /// </summary>
        internal void DropMenuControl_Validated(object sender, EventArgs e)
        {
            // We shouldn't be allowed to change selection if "this" control does not have validation
            if (!this.DoesValidation)
            {
                return;
            }

            if (dataSource != null)
            {
                // Try to match the text in the comboControl with equals, case insensitive
                object matchFound = dataSource.FirstOrDefault(o => string.Compare(GetPropertyFromObject(o, DisplayMember), dropMenuControl.Text, true, System.Globalization.CultureInfo.InvariantCulture) == 0);

                if (matchFound != null)
                {
                    SelectedValue = matchFound;
                    // Recoloured here even when IgnoreUpdateValidateColor suppressed the update in
                    // the setter.
                    UpdateValidateColor();
                    return;
                }

                // Try to match the text in the comboControl with contains
                object matchContains = dataSource.FirstOrDefault(o => GetPropertyFromObject(o, DisplayMember).Contains(dropMenuControl.Text));

                // The substring pass uses string.Contains, which is case-sensitive. Because every
                // string contains the empty string, an empty combo text selects the first item in
                // the list.
                if (matchContains != null)
                {
                    SelectedValue = matchContains;
                    UpdateValidateColor();
                    return;
                }

                // Validation failed, our selection is in an invalid state at this point so null out our selection
                SelectedValue = null;
            }
            // Reached with no data source, or after neither pass matched and the selection was
            // cleared to null, which turns the text red.
            UpdateValidateColor();
        }

        /// <summary>
        /// Any non-null selection counts as valid; the check looks only at SelectedValue, never at
        /// the text.
        /// </summary>
        private void UpdateValidateColor()
        {
            bool valid = this.SelectedValue != null;
            dropMenuControl.ForeColor = valid ? SystemColors.ControlText : Color.Red;
        }
        #endregion

        // displayMember is implemented for autocomplete.  Because this is combined with a tree view, we
        // need to remember how to find the display member for the combo.
        public void SetDataSource(List<object> dataList, string comboDisplayMember, string treeCategoryDisplayMember, string treeNodeDisplayMember, object sorter)
        {
            // Only the list reference is kept, so validation sees later changes to the list. The
            // tree and the autocomplete strings, however, are built from its contents at this
            // call.
            this.dataSource = dataList;

            this.DisplayMember = comboDisplayMember;
            
            this.rallatoTreeView.SetDataSource(dataList, treeCategoryDisplayMember, treeNodeDisplayMember, sorter);

            // On any other apartment state autocomplete stays unset, while selection and
            // validation still work.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {//http://social.msdn.microsoft.com/Forums/en/winforms/thread/050fe4be-9a35-456c-b4f2-dec3afd61c77
                // This crashed when run under NUnit - run from a non-STA thread.  
                this.dropMenuControl.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                this.dropMenuControl.AutoCompleteSource = AutoCompleteSource.CustomSource;
                this.dropMenuControl.AutoCompleteCustomSource = MakeAutoCompleteSource(dataList, comboDisplayMember);
            }
        }

        /// <summary>
        /// Reads the named public instance property of each item and adds its string form, with
        /// null values becoming empty strings. If reading fails for an item, the strings added
        /// before it are kept and the rest are skipped.
        /// </summary>
        private AutoCompleteStringCollection MakeAutoCompleteSource(List<object> dataList, string comboDisplayMember)
        {
            AutoCompleteStringCollection autoCompleteSource = new AutoCompleteStringCollection();
            try
            {
                if (dataList != null)
                {
                    foreach (object data in dataList)
                    {
                        object comboVal = data.GetType().InvokeMember(comboDisplayMember, BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.Instance, null, data, null);
                        autoCompleteSource.Add(Convert.ToString(comboVal));
                    }
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("[E]Failed to assign AutoCompleteSource[" + dataList.GetType().Name + "] using DisplayMember " + comboDisplayMember + ": " + e.Message);
            }
            return autoCompleteSource;
        }

        /// <summary>
        /// Runs when the tree selection changes. Without a DisplayMember the text is the item's
        /// ToString; with one it is that property, so an item whose Name is "Oak" shows "Oak". A
        /// null selection gives an empty text.
        /// </summary>
        void RallatoTreeView1_SelectedValueChanged(object sender, EventArgs e)
        {
            this.SelectedValue = rallatoTreeView.SelectedValue;
            string comboText = Convert.ToString(this.SelectedValue);

            if (!string.IsNullOrWhiteSpace(this.DisplayMember))
            {
                comboText = GetPropertyFromObject(this.SelectedValue, DisplayMember);
            }
            this.dropMenuControl.Text = comboText;
        }

        /// <summary>
        /// Returns an empty string for a null object or when the property cannot be read, including
        /// a name that matches no public property, so callers never get null.
        /// </summary>
        private string GetPropertyFromObject(object selectedValue, string propertyString)
        {
            if (selectedValue != null)
            { 
                try
                {
                    return Convert.ToString(selectedValue.GetType().GetProperty(propertyString).GetValue(selectedValue));
                } catch (Exception e)
                {
                    Console.WriteLine("[E]DropMenuSelectionTreeControl: An exception occured getting display member[" + propertyString + "] for object type " + selectedValue.GetType().Name + ": " + e.Message);
                }
            }
            
            return string.Empty;
        }

        private void DropMenuControl1_DropDownClosed(object sender, EventArgs e)
        {
            // Forwards the combo's DropDownClosed with the combo, not this control, as sender.
            if (this.Closed != null)
            {
                this.Closed(sender, e);
            }
        }

        private void RallatoTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking a category node selects a node without a Tag, which makes
            // SelectedValue null, so only leaves close the drop-down.
            if(CloseMenuOnDoubleClick && (SelectedValue != null))
            {
                dropMenuControl.CloseDropDown();
            }
        }
        public void RallatoTreeView_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the key char Enter produces; the other conditions match the double-click
            // close.
            if (CloseMenuOnDoubleClick && (SelectedValue != null) && e.KeyChar =='\r' /* Carriage Return */)
            {
                dropMenuControl.CloseDropDown();
            }
        }

        private void DropMenuSelectionTreeControl_BackColorChanged(object sender, EventArgs e)
        {
            // Acts only when CloseMenuOnDoubleClick is set and BackColor is fully transparent;
            // otherwise the child controls keep their colours.
            if (CloseMenuOnDoubleClick)
            {
                // transparency of 0 means that the background was changed to white to get around a glitch
                // in OnPaint.  Therefore, only colorize this control, not the borders, in that case.
                if (BackColor.A == 0)
                {
                    dropMenuControl.BackColor = BackColor;
                    rallatoTreeView.BackColor = BackColor;
                }
            }
        }

        private void DropMenuSelectionTreeControl_Enter(object sender, EventArgs e)
        {
            // Focus entering the user control is passed on to the combo.
            this.dropMenuControl.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree is added to Controls but hidden; the constructor then hands it to the drop
        /// menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.dropMenuControl = new DropMenuControl();
            this.rallatoTreeView = new RallatoTreeView();
            this.SuspendLayout();
            // 
            // dropMenuControl
            // 
            this.dropMenuControl.Dock = DockStyle.Fill;
            this.dropMenuControl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dropMenuControl.FormattingEnabled = true;
            this.dropMenuControl.Location = new Point(0, 0);
            this.dropMenuControl.Margin = new Padding(4, 4, 4, 4);
            this.dropMenuControl.MinimumSize = new Size(65, 0);
            this.dropMenuControl.Name = "dropMenuControl";
            this.dropMenuControl.Size = new Size(200, 24);
            this.dropMenuControl.TabIndex = 1;
            // 
            // rallatoTreeView
            // 
            this.rallatoTreeView.Location = new Point(0, 0);
            this.rallatoTreeView.Margin = new Padding(4, 4, 4, 4);
            this.rallatoTreeView.Name = "rallatoTreeView";
            this.rallatoTreeView.SelectedValue = null;
            this.rallatoTreeView.Size = new Size(199, 296);
            this.rallatoTreeView.TabIndex = 0;
            this.rallatoTreeView.Visible = false;
            // 
            // DropMenuSelectionTreeControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dropMenuControl);
            this.Controls.Add(this.rallatoTreeView);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "DropMenuSelectionTreeControl";
            this.Size = new Size(200, 26);
            this.BackColorChanged += new EventHandler(this.DropMenuSelectionTreeControl_BackColorChanged);
            this.Enter += new EventHandler(this.DropMenuSelectionTreeControl_Enter);
            this.ResumeLayout(false);
        }
    }
}
