/*
 * Shows the elements of a DUGMetaData as a checked list box in which the user reorders entries
 * with Move Up/Move Down and ticks or unticks them with Show/Hide. Setting MetaData or calling
 * Refresh fills the list, checks the elements whose ColumnState is Displayed, and selects the
 * first entry. Selection changes and check changes decide which buttons are enabled, and an entry
 * whose text is "Description" is kept checked. Callers read the result through Count, ItemText and
 * ItemChecked, which read the list box, because this class does not copy the user's edits back
 * into the metadata object.
 */
using System;
using System.Windows.Forms;
using Rallato.PORep;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;

namespace Rallato.Controls.DUG
{

    /// <summary>
    /// Class that provides support for customizing the seciton properties of an assist form.
    /// Provides a control that contains buttons and checked list box for setting the values.
    /// </summary>
    public class MetadataCustomerizerControl : UserControl
    {
        /// <summary>
        /// Holds the last metadata passed to the MetaData setter or to Refresh; it is never
        /// cleared, because both of them ignore null.
        /// </summary>
        private DUGMetaData _metaData;
        private UltraGroupBox ultraGroupBox1;

        UltraButton _buttonMoveUp;
        UltraButton _buttonMoveDown;
        UltraButton buttonShow;
        UltraButton buttonHide;

        ImageList imageList1;
        private System.ComponentModel.IContainer components;
        CheckedListBox _listBoxColumns;

        /// <summary>
        /// Set while a move handler removes and reinserts an item, so that the SelectedIndexChanged
        /// handler returns early instead of recomputing the Show/Hide states halfway through the
        /// move.
        /// </summary>
        private bool _itemMoving;

        public MetadataCustomerizerControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Matches the state once population selects index 0: nothing sits above the first
            // item, so only Move Down starts enabled.
            _buttonMoveUp.Enabled = false;
            _buttonMoveDown.Enabled = true;
            _itemMoving = false;
        }

        //************** public methods

        public void SetVisibleButtons(bool ButtonsUpDown, bool ButtonsHideShow)
        {
            // Positions come from the designer: Move Up is at 16 and Move Down at 48, a step of
            // 32, so Show lands at 80 and Hide at 112. If only the up/down pair is hidden, Show
            // and Hide take over 16 and 48 instead. If both pairs are hidden, the stacking below
            // Move Down still runs.
            _buttonMoveUp.Visible = ButtonsUpDown;
            _buttonMoveDown.Visible = ButtonsUpDown;
            buttonShow.Visible = ButtonsHideShow;
            buttonHide.Visible = ButtonsHideShow;
            if (ButtonsUpDown == false)
            {
                if(ButtonsHideShow == true)
                {
                    buttonShow.Top = _buttonMoveUp.Top;
                    buttonHide.Top = _buttonMoveDown.Top;
                    return;
                }

            }
            int diff = _buttonMoveDown.Top - _buttonMoveUp.Top;
            buttonShow.Top = _buttonMoveDown.Top + diff;
            buttonHide.Top = buttonShow.Top + diff;
        }

        public DUGMetaData MetaData
        {
            get
            {
                return _metaData;
            }
            set
            {
                // A null value is ignored and the previous metadata is kept; unlike Refresh, the
                // value is not sorted before the list is rebuilt.
                if (value != null)
                {
                    _metaData = value;
                    PopulateListControl(value);
                }
            }
        }
        public int Count()
        {
            // Counts the entries in the list box, which follow the user's reordering rather than
            // the order of the metadata.
            return _listBoxColumns.Items.Count;
        }

        public string ItemText(int index)
        {
            // The index is a position in the list box; an index out of range throws from the Items
            // collection.
            return _listBoxColumns.Items[index].ToString();
        }

        public bool ItemChecked(int index)
        {
            return _listBoxColumns.GetItemChecked(index);
        }


        /// <summary>
        /// Takes the current data and changes it based on the new data ( dug )
        /// </summary>
        /// <param name="meta"></param>
        public void Refresh(DUGMetaData meta)
        {
            if (meta == null)
                return;

            // Sorting comes first because it sets the order of the list; a null argument leaves
            // the current list as it is.
            _metaData = meta;
            _metaData.Sort();

            PopulateListControl(_metaData);
        }

        //************************** helper methods

        /// <summary>
        /// private method to set the values of the list control
        /// </summary>
        /// <param name="meta"></param>
        internal void PopulateListControl(DUGMetaData meta)
        {
            // Rebuilds the list from scratch. The items are the elements' ToString texts, so the
            // list holds strings, and the item added on each pass sits at index count.
            _listBoxColumns.Items.Clear();

            int count = 0; ;
            foreach (DUGMetaDataElement element in meta)
            {
                bool displayed = (element.ColumnState == EDefaultColumnState.Displayed);
                _listBoxColumns.Items.Add(element.ToString());
                // The checked state comes from ColumnState being Displayed; each SetItemChecked
                // call raises ItemCheck.
                _listBoxColumns.SetItemChecked(count, displayed);
                if (element.ToString() == "Description")
                {
                    // then it is always selected by default!
                    _listBoxColumns.SetItemChecked(count, true);
                }
                ++count;

            }
            // Selecting the first entry raises SelectedIndexChanged, which sets Show/Hide and the
            // move buttons for that entry; empty metadata leaves nothing selected.
            if (_listBoxColumns.Items.Count > 0)
            {
                _listBoxColumns.SetSelected(0, true);
            }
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



        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MetadataCustomerizerControl));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this._listBoxColumns = new CheckedListBox();
            this._buttonMoveUp = new Infragistics.Win.Misc.UltraButton();
            this._buttonMoveDown = new Infragistics.Win.Misc.UltraButton();
            this.buttonShow = new Infragistics.Win.Misc.UltraButton();
            this.buttonHide = new Infragistics.Win.Misc.UltraButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBox1.Controls.Add(this._listBoxColumns);
            this.ultraGroupBox1.Controls.Add(this._buttonMoveUp);
            this.ultraGroupBox1.Controls.Add(this._buttonMoveDown);
            this.ultraGroupBox1.Controls.Add(this.buttonShow);
            this.ultraGroupBox1.Controls.Add(this.buttonHide);
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(240, 312);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "&Columns:";
            // 
            // _listBoxColumns
            // 
            this._listBoxColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._listBoxColumns.Location = new System.Drawing.Point(8, 16);
            this._listBoxColumns.Name = "listBoxColumns";
            this._listBoxColumns.Size = new System.Drawing.Size(136, 289);
            this._listBoxColumns.TabIndex = 5;
            this._listBoxColumns.SelectedIndexChanged += new System.EventHandler(this.ListBoxColumns_SelectedIndexChanged);
            this._listBoxColumns.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListBoxColumns_ItemCheck);
            // 
            // _buttonMoveUp
            // 
            this._buttonMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonMoveUp.Location = new System.Drawing.Point(152, 16);
            this._buttonMoveUp.Name = "buttonMoveUp";
            this._buttonMoveUp.TabIndex = 0;
            this._buttonMoveUp.Text = "Move &Up";
            this._buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // _buttonMoveDown
            // 
            this._buttonMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonMoveDown.Location = new System.Drawing.Point(152, 48);
            this._buttonMoveDown.Name = "buttonMoveDown";
            this._buttonMoveDown.TabIndex = 1;
            this._buttonMoveDown.Text = "Move &Down";
            this._buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonShow
            // 
            this.buttonShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShow.Location = new System.Drawing.Point(152, 80);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.TabIndex = 2;
            this.buttonShow.Text = "&Show";
            this.buttonShow.Click += new System.EventHandler(this.ButtonShow_Click);
            // 
            // buttonHide
            // 
            this.buttonHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHide.Location = new System.Drawing.Point(152, 112);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.TabIndex = 3;
            this.buttonHide.Text = "&Hide";
            this.buttonHide.Click += new System.EventHandler(this.ButtonHide_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MetadataCustomerizerControl
            // 
            this.Controls.Add(this.ultraGroupBox1);
            this.Name = "MetadataCustomerizerControl";
            this.Size = new System.Drawing.Size(240, 312);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// method to move the selected item up one on the list control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            // Swaps the selected item with the one above it. The check state is read first because
            // the reinserted item would otherwise come back unchecked. For example, index 3 is
            // removed, reinserted at 2, reselected and rechecked at 2. Index 0 and no selection
            // (-1) both fail the test and do nothing.
            int firstIndex = _listBoxColumns.SelectedIndex;
            object firstObject = _listBoxColumns.SelectedItem;
            if (firstIndex > 0)
            {
                _itemMoving = true;
                bool check = _listBoxColumns.GetItemChecked(firstIndex);
                _listBoxColumns.Items.RemoveAt(firstIndex);
                _listBoxColumns.Items.Insert(firstIndex - 1, firstObject);
                _listBoxColumns.SelectedIndex = firstIndex - 1;
                _listBoxColumns.SetItemChecked(firstIndex - 1, check);

                EnableUpDownButtons();

                _itemMoving = false;
            }
        }
        /// <summary>
        /// Thisb method adds the selected item down one on the lsit control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            // Only indexes 0 to Count-2 can move; with 5 items, index 4 cannot move down.
            int firstIndex = _listBoxColumns.SelectedIndex;
            object firstObject = _listBoxColumns.SelectedItem;
            if (firstIndex > -1 && firstIndex < _listBoxColumns.Items.Count - 1)
            {
                _itemMoving = true;
                bool check = _listBoxColumns.GetItemChecked(firstIndex);
                _listBoxColumns.Items.RemoveAt(firstIndex);
                _listBoxColumns.Items.Insert(firstIndex + 1, firstObject);
                _listBoxColumns.SelectedIndex = firstIndex + 1;
                _listBoxColumns.SetItemChecked(firstIndex + 1, check);
                EnableUpDownButtons();
                _itemMoving = false;
            }
        }

        private void ButtonShow_Click(object sender, EventArgs e)
        {
            // Checks the selected item and flips the Show/Hide pair so that only Hide stays
            // usable; with no selection nothing changes.
            int index = _listBoxColumns.SelectedIndex;
            if (index < 0)
                return;
            _listBoxColumns.SetItemChecked(index, true);
            buttonHide.Enabled = true;
            buttonShow.Enabled = false;
            EnableUpDownButtons();
        }

        private void ButtonHide_Click(object sender, EventArgs e)
        {
            // The mirror of ButtonShow_Click: unchecks the item and leaves only Show usable.
            int index = _listBoxColumns.SelectedIndex;
            if (index < 0)
                return;
            _listBoxColumns.SetItemChecked(index, false);
            buttonHide.Enabled = false;
            buttonShow.Enabled = true;
            EnableUpDownButtons();
        }

        /// <summary>
        /// Enables the move buttons according to the selected item in the list box.
        /// </summary>
        private void EnableUpDownButtons()
        {
            // Example with 5 items: index 4 enables only Move Up, index 0 only Move Down, and
            // indexes 1 to 3 both. With a single item or none, both buttons are off. With no
            // selection (-1) and two or more items, the last branch enables both.
            int selectedIndex = _listBoxColumns.SelectedIndex;
            int itemCount = _listBoxColumns.Items.Count;
            if (itemCount <= 1)
            {
                _buttonMoveUp.Enabled = false;
                _buttonMoveDown.Enabled = false;
            }
            else if (selectedIndex == itemCount - 1)
            {
                _buttonMoveUp.Enabled = true;
                _buttonMoveDown.Enabled = false;
            }
            else if (selectedIndex == 0)
            {
                _buttonMoveUp.Enabled = false;
                _buttonMoveDown.Enabled = true;
            }
            else
            {
                _buttonMoveUp.Enabled = true;
                _buttonMoveDown.Enabled = true;
            }

        }

        private void ListBoxColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while a move is in progress, because the move handler calls
            // EnableUpDownButtons itself.
            if (_itemMoving == true)
            {
                return;
            }
            int index = _listBoxColumns.SelectedIndex;
            if (index > -1)
            {
                object gridColumn = _listBoxColumns.SelectedItem;
                bool check = _listBoxColumns.GetItemChecked(index);
                // For "Description", both Show and Hide are disabled and an unchecked entry is
                // checked again. Any other entry enables whichever of Show or Hide would change
                // its state.
                if (_listBoxColumns.GetItemText(gridColumn) == "Description")
                {
                    // then we don't allow toggling it!
                    buttonShow.Enabled = false;
                    buttonHide.Enabled = false;
                    if (check == false)
                    {
                        _listBoxColumns.SetItemChecked(index, true);
                    }
                }
                else
                {
                    buttonShow.Enabled = check == false;
                    buttonHide.Enabled = check;
                }
            }
            EnableUpDownButtons();
        }


        /// <summary>
        /// Prevent the user from unchecking the description column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxColumns_ItemCheck(
            object sender,
            ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state is applied, so GetItemChecked returns the old
            // state of the selected item here. For example, when a checked entry is toggled, Show
            // is enabled and Hide is disabled.
            int index = _listBoxColumns.SelectedIndex;
            if (index > -1)
            {
                object gridColumn = _listBoxColumns.SelectedItem;
                bool check = _listBoxColumns.GetItemChecked(index);
                if (_listBoxColumns.GetItemText(gridColumn) == "Description")
                {
                    // then we don't allow toggling it!
                    buttonShow.Enabled = false;
                    buttonHide.Enabled = false;
                    // Setting NewValue back to Checked cancels an untick of "Description"; ticking
                    // it from unchecked goes through.
                    if (e.CurrentValue == CheckState.Checked)
                    {
                        e.NewValue = CheckState.Checked;
                    }
                }
                else
                {
                    buttonShow.Enabled = check;
                    buttonHide.Enabled = check == false;
                }
            }
            EnableUpDownButtons();
        }

        /// <summary>
        /// An explorer bar that turns Tab into a move to the next tab-stop control of its parent's
        /// parent, wrapping at the end, instead of letting the bar handle the key; it needs two
        /// levels of parent to exist.
        /// </summary>
        class CheckExplorerBarControlHelper : UltraExplorerBar
        {
            protected override void OnLostFocus(EventArgs e)
            {
                base.OnLostFocus(e);
            }
            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Tab)
                {
                    e.Handled = true;
                    this.Parent.Parent.SelectNextControl(this.Parent.Parent, true, true, true, true);
                }
                else
                {
                    base.OnKeyDown(e);
                }

            }
        }

    }
}
