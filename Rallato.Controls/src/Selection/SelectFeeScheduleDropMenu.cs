/*
 * Presents a SelectFeeScheduleWFilter as the drop-down of a DropMenuControl and passes its
 * selection properties straight through. When the filter control reports DataChanged, the combo
 * text becomes "ID. Name", the ID is written to the view model when one is set, and
 * PropertyChanged is raised for SelectedScheduleID. Double-clicking in the filter control closes
 * the drop-down. The drop menu's Closed event is forwarded as this control's Closed.
 */
using System;
using System.Windows.Forms;
using Rallato.PORep.ViewModels;

namespace Rallato.Controls.Selection
{
    public class SelectFeeScheduleDropMenu : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        private System.ComponentModel.IContainer components = null;
        private SelectFeeScheduleWFilter selectFeeScheduleControl;
        private System.Windows.Forms.Panel panel1;
        private DropMenuControl dropMenu;

        #region Events

        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event EventHandler Closed;

        #endregion Events

        #region Public Properties

        private IFeeScheduleListViewModel _viewModel;
        public IFeeScheduleListViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }

            set
            {
                // A null value is stored here but not passed on, so the filter control keeps the
                // view model it had.
                _viewModel = value;
                if (_viewModel != null)
                {
                    this.selectFeeScheduleControl.ViewModel = _viewModel;
                }
            }
        }

        /// <summary>
        /// Get the value selected in the FeeScheduleWFilter control
        /// </summary>
        public int SelectedScheduleID { get { return selectFeeScheduleControl.SelectedScheduleID; } }

        /// <summary>
        /// Get the Name of the selected value in the FeeScheduleWFilter control
        /// </summary>
        public string SelectedScheduleName { get { return this.selectFeeScheduleControl.SelectedScheduleName; } }

        /// <summary>
        /// Gets the set of fee schedules selected in the list_
        /// </summary>
        public System.Collections.Generic.List<int> Selections
        {
            get { return this.selectFeeScheduleControl.Selections; }
        }

        /// <summary>
        /// Indicates whether the user can select multiple fee schedules
        /// </summary>
        public bool MultiSelect
        {
            get { return selectFeeScheduleControl.MultiSelect; }
            set { selectFeeScheduleControl.MultiSelect = value; } //enable as necessary
        }

        /// <summary>
        /// Indicates whether to show the '* Unnamed Fee Schedule (ID: n)' item in the list.
        /// </summary>
        public bool HideUnnamedOption
        {
            get { return selectFeeScheduleControl.HideUnnamedOption; }
            set { selectFeeScheduleControl.HideUnnamedOption = value; }
        }

        #endregion Methods

        public SelectFeeScheduleDropMenu()
        {
            InitializeComponent();
            // InitializeComponent creates the filter control without adding it to any Controls
            // collection; it becomes the drop-down content here.
            this.dropMenu.SetDropControl(this.selectFeeScheduleControl);
            this.dropMenu.Closed += new EventHandler(this.dropMenu_Closed);
            this.dropMenu.Click += new EventHandler(this.dropMenu_Click);

            this.selectFeeScheduleControl.DoubleClick += new MouseEventHandler(this.selectFeeScheduleControl_DoubleClick);
            this.selectFeeScheduleControl.DataChanged += new EventHandler(this.selectFeeScheduleControl_DataChanged);

        }

        #region Event Handlers

        private void dropMenu_Click(object sender, EventArgs e)
        {
            // Clicking the combo moves focus to this user control.
            this.Focus();
        }

        private void dropMenu_Closed(object sender, EventArgs e)
        {
            if (this.Closed != null)
            {
                // Forwarded with the drop menu, not this control, as sender.
                this.Closed(sender, e);
            }
        }

        void selectFeeScheduleControl_DoubleClick(object sender, MouseEventArgs e)
        {
            // Any double-click in the filter control closes the drop-down, whether or not a
            // schedule was chosen.
            this.dropMenu.CloseDropDown();
        }

        /// <summary>
        /// For ID 12 named "Standard" the text reads "12. Standard". The view model is written
        /// directly, and only while a ViewModel is set.
        /// </summary>
        void selectFeeScheduleControl_DataChanged(object sender, EventArgs e)
        {
            this.dropMenu.SetText(string.Format("{0}. {1}", this.selectFeeScheduleControl.SelectedScheduleID, this.selectFeeScheduleControl.SelectedScheduleName));
            if (_viewModel != null) _viewModel.FeeScheduleId = this.selectFeeScheduleControl.SelectedScheduleID;
            // Raised whether or not a view model is set.
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedScheduleID"));
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The filter control starts with MultiSelect true, selected ID 0 and no name.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.dropMenu = new DropMenuControl();
            this.selectFeeScheduleControl = new SelectFeeScheduleWFilter();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dropMenu);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 22);
            this.panel1.TabIndex = 0;
            // 
            // dropMenu
            // 
            this.dropMenu.Dock = DockStyle.Fill;
            this.dropMenu.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dropMenu.DropDownWidth = 183;
            this.dropMenu.FormattingEnabled = true;
            this.dropMenu.IntegralHeight = false;
            this.dropMenu.Location = new System.Drawing.Point(0, 0);
            this.dropMenu.MinimumSize = new System.Drawing.Size(40, 0);
            this.dropMenu.Name = "dropMenu";
            this.dropMenu.Size = new System.Drawing.Size(184, 32);
            this.dropMenu.TabIndex = 1;
            // 
            // selectFeeScheduleControl
            // 
            this.selectFeeScheduleControl.HideUnnamedOption = false;
            this.selectFeeScheduleControl.Location = new System.Drawing.Point(0, 0);
            this.selectFeeScheduleControl.Margin = new Padding(6);
            this.selectFeeScheduleControl.MinimumSize = new System.Drawing.Size(184, 280);
            this.selectFeeScheduleControl.MultiSelect = true;
            this.selectFeeScheduleControl.Name = "selectFeeScheduleControl";
            this.selectFeeScheduleControl.SelectedScheduleID = 0;
            this.selectFeeScheduleControl.SelectedScheduleName = null;
            this.selectFeeScheduleControl.Size = new System.Drawing.Size(184, 280);
            this.selectFeeScheduleControl.TabIndex = 0;
            this.selectFeeScheduleControl.ViewModel = null;
            this.selectFeeScheduleControl.DataChanged += new EventHandler(this.selectFeeScheduleControl_DataChanged);
            // 
            // SelectFeeScheduleDropMenu
            // 
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(22, 22);
            this.Name = "SelectFeeScheduleDropMenu";
            this.Size = new System.Drawing.Size(184, 22);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
