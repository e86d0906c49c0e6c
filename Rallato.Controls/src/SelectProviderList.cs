/*
 * Shows a grid of providers drawn from a users filter and lets a caller pick one or several of
 * them, in the mode held by the multiple-select setting. Callers first call one of the public
 * Populate overloads. After that, changes to the filter, the mode, the List Inactive box or the
 * filter instance rebuild the grid through one repopulate path, which keeps the current selection
 * by provider ID. In multiple-selection mode the All check box and the grid selection keep each
 * other in step, and each handler detaches the other's event while it writes. Double clicks,
 * selection changes and scrolling are passed on to the caller as the control's own events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.Common;
using Rallato.Common.Progress;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using POACollection = Rallato.POAssist.POACollection;
 

namespace Rallato.Controls
{
	/// <summary>
    /// This object represents a list of Providers in a PO that have phone numbers.
	/// </summary>
	public class SelectProviderList : System.Windows.Forms.UserControl, SettingsEngine.ISettingEngineAware
	{
        #region Delegates
        public delegate void ProviderDoubleClickHandler(object sender, Provider selectedItem);
        public delegate void ProviderRowScrollRegionHandler(object sender);
        public delegate void ProviderSelectionChanged(object sender);
        #endregion

        #region Events
        /// <summary>
        /// Raised on a row double click only when a row is active and the mode is not multiple
        /// selection, passing the provider bound to the active row.
        /// </summary>
        [Browsable(true), Category("Action")] 
        public event ProviderDoubleClickHandler OnProviderDoubleClick;
        /// <summary>
        /// Relayed from the grid's row scroll region event with this control as sender;
        /// GetVisibleProviders reads the rows then on screen.
        /// </summary>
        [Browsable(true), Category("Action")]
        public event ProviderRowScrollRegionHandler OnProviderRowScrollRegion;
        /// <summary>
        /// Raised after each grid selection change handled below, with the grid as sender rather
        /// than this control.
        /// </summary>
        [Browsable(true), Category("Action")]
        public event ProviderSelectionChanged OnProviderSelectionChanged;
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Populate and the event handlers read the current mode; the setter rebuilds the grid when
        /// the all entry must be added or dropped.
        /// </summary>
        private EProvListMultiSelect m_multiSelectType;
        /// <summary>
        /// Null when the constructor skipped creating it; most members check for null before use
        /// and fall back to defaults.
        /// </summary>
        private UsersFilter m_filter;
        #endregion

		#region Windows Designer
        private Infragistics.Win.Misc.UltraGroupBox selectProvGroupBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor allCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor listInactiveCheck;
        private Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid selectProviderGrid;
		private System.ComponentModel.Container components = null;
        
		public SelectProviderList()
            : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Filter creation and event wiring happen only outside design mode, so otherwise the
            // filter stays null and the guarded properties return defaults.
            if (DesignMode == false)
            {
                // The control holds this default filter until a caller assigns another one through
                // UsersFilter.
                m_filter = new UsersFilter();

                selectProviderGrid.RowDoubleClick += DoubleClickRow;
                selectProviderGrid.SelectionChanged += new AfterSelectChangeEventHandler(SelectProviderGrid_AfterSelectionChanged);
                // Any change the filter reports rebuilds the grid, but only after a first public
                // Populate call (see RepopulateButRetainSelections).
                m_filter.FilterModifiedEvent += new UsersFilter.UserFilterModifed(Filter_FilterModifiedEvent);
                selectProviderGrid.RowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(AfterRowRegionScroll);
            }
		}

        #region Dispose
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose; the base call runs in
			// both cases.
			if (disposing)
			{
				if (components != null) 
				{
				components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		///	Required method for Designer support - do not modify
		///	the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.selectProvGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.selectProviderGrid = new Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid();
            this.listInactiveCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.allCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.selectProvGroupBox)).BeginInit();
            this.selectProvGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectProvGroupBox
            // 
            this.selectProvGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.selectProvGroupBox.Controls.Add(this.selectProviderGrid);
            this.selectProvGroupBox.Controls.Add(this.listInactiveCheck);
            this.selectProvGroupBox.Controls.Add(this.allCheckBox);
            this.selectProvGroupBox.Location = new System.Drawing.Point(0, 0);
            this.selectProvGroupBox.Name = "selectProvGroupBox";
            this.selectProvGroupBox.Size = new System.Drawing.Size(160, 192);
            this.selectProvGroupBox.SupportThemes = false;
            this.selectProvGroupBox.TabIndex = 0;
            this.selectProvGroupBox.Text = "Select Provider";
            // 
            // selectProviderGrid
            // 
            this.selectProviderGrid.ActiveRow = null;
            this.selectProviderGrid.AllowDelete = false;
            this.selectProviderGrid.AllowNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.selectProviderGrid.AllowUpdate = false;
            this.selectProviderGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.selectProviderGrid.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.selectProviderGrid.ColumnMetaData = null;
            this.selectProviderGrid.DataSource = null;
            this.selectProviderGrid.Location = new System.Drawing.Point(8, 32);
            this.selectProviderGrid.Name = "selectProviderGrid";
            this.selectProviderGrid.NonEditable = true;
            this.selectProviderGrid.SelectedItem = null;
            this.selectProviderGrid.SelectedItems = new object[0];
            this.selectProviderGrid.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.selectProviderGrid.ShowRowSelector = true;
            this.selectProviderGrid.Size = new System.Drawing.Size(144, 152);
            this.selectProviderGrid.TabIndex = 3;
            // 
            // listInactiveCheck
            // 
            this.listInactiveCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.listInactiveCheck.Enabled = false;
            this.listInactiveCheck.Location = new System.Drawing.Point(56, 16);
            this.listInactiveCheck.Name = "listInactiveCheck";
            this.listInactiveCheck.Size = new System.Drawing.Size(96, 16);
            this.listInactiveCheck.TabIndex = 2;
            this.listInactiveCheck.Text = "&List Inactive";
            this.listInactiveCheck.UseMnemonics = true;
            this.listInactiveCheck.Visible = false;
            this.listInactiveCheck.CheckedChanged += new System.EventHandler(this.listInactiveCheck_CheckedChanged);
            // 
            // allCheckBox
            // 
            this.allCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.allCheckBox.Enabled = false;
            this.allCheckBox.Location = new System.Drawing.Point(16, 16);
            this.allCheckBox.Name = "allCheckBox";
            this.allCheckBox.Size = new System.Drawing.Size(48, 16);
            this.allCheckBox.TabIndex = 1;
            this.allCheckBox.Text = "&All";
            this.allCheckBox.UseMnemonics = true;
            this.allCheckBox.Visible = false;
            this.allCheckBox.CheckedChanged += new System.EventHandler(this.AllCheckBox_CheckedChanged);
            // 
            // SelectProviderList
            // 
            this.Controls.Add(this.selectProvGroupBox);
            this.Name = "SelectProviderList";
            this.Size = new System.Drawing.Size(168, 200);
            ((System.ComponentModel.ISupportInitialize)(this.selectProvGroupBox)).EndInit();
            this.selectProvGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the Title of the Group Box
        /// </summary>
        public string GroupBoxTitle
        {
            get
            { 
                return selectProvGroupBox.Text; 
            }
            set 
            {
                selectProvGroupBox.Text = value;
                // An empty title switches to a recessed panel border; a null title is not equal to
                // "" and keeps the default border.
                if (value == "")
                    selectProvGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Office2007PanelRecessed;
                else
                    selectProvGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Default;
            
            }
        }

        /// <summary>
		/// Applies the column meta data to the grid unconditionally
		/// </summary>
		/// <param name="columnMetaData"></param>
		public void UnconditionallyApplyMetaData(PORep.DUGMetaData columnMetaData)
		{
			selectProviderGrid.UnconditionallyApplyMetaData(columnMetaData);
		}

        /// <summary>
        /// Gets/sets what multiple select type will be used when populating this object
        /// </summary>
        public EProvListMultiSelect MultiSelectType
        { 
            get 
            { 
                return m_multiSelectType; 
            } 
            set
            {
                // Setting the current mode again does nothing, so no rebuild happens.
                if (m_multiSelectType != value)
                {
                    bool repoll = false;

                    switch (value)
                    {
                        // Both modes use a single-row grid selection and hide the All box; only
                        // AddAllString rebuilds, so that the all entry gets appended.
                        case EProvListMultiSelect.SingleSelection:
                        case EProvListMultiSelect.AddAllString:
                            allCheckBox.Visible = false;
                            allCheckBox.Enabled = false;
                            selectProviderGrid.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Single;
                            if (value == EProvListMultiSelect.AddAllString)
                                repoll = true;
                            break;
                        case EProvListMultiSelect.MultipleSelection:
                            allCheckBox.Visible = true;
                            allCheckBox.Enabled = true;
                            selectProviderGrid.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Extended;
                            // Leaving AddAllString for multiple selection rebuilds so the all
                            // entry is dropped; coming from SingleSelection keeps the rows as they
                            // are.
                            if (m_multiSelectType == EProvListMultiSelect.AddAllString)
                                repoll = true;
                            break;
                        // Unknown values are stored and force a rebuild; Populate then appends no
                        // all entry and applies no default selection for them.
                        default:
                            Console.WriteLine("Unexpected type encounter in SelectProviderList.MultiSelect :" + value);
                            m_multiSelectType = value;
                            repoll = true;
                            break;

                    }

                    // The field must hold the new mode before the rebuild, because Populate reads
                    // it to decide on the all entry and the default selection.
                    m_multiSelectType = value;
                
                    // The rebuild keeps the current selection and is skipped until a first public
                    // Populate call.
                    if (repoll)
                        RepopulateButRetainSelections();
                }
            }
        }

        /// <summary>
        /// Specifies if the drop down should show users with no phone numbers
        /// </summary>
        public bool ShowOnlyProvidersWithPhone
        {
            get
            {
                // With no filter the flag reads false and writes are dropped.
                return m_filter != null ? m_filter.ExcludeUsersWithoutPhone : false;
            }
            set
            {
                if (m_filter != null)
                    m_filter.ExcludeUsersWithoutPhone = value;
            }
        }

        /// <summary>
        /// Specifies if the drop down should show users that have Inactive set to true in the user.dbf
        /// </summary>
        public bool AllowInactive
        {
            get
            {
                return m_filter != null ? m_filter.IncludeInactived : false;
            }
            set
            {
                if (m_filter != null)
                    m_filter.IncludeInactived = value;

                // The List Inactive box is shown and usable only while inactive users are allowed;
                // Populate reads the box's checked state when it decides whether inactive rows
                // appear.
                listInactiveCheck.Visible = value;
                listInactiveCheck.Enabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public EUserFilter Filter
        {
            get
            {
                // Default reported when no filter exists; the setter has no effect then.
                return m_filter != null ? m_filter.Filter : EUserFilter.AllActiveExcludes_CASUAL_SPECIAL_RX_And_External;
            }
            set
            {
                if (m_filter != null)
                    m_filter.Filter = value;
            }
        }

        /// <summary>
        /// Allows the PO form that created this object to set the filter that is applied to the collection
        /// of users on which the combo box is populated.
        /// </summary>
        public Rallato.POAssist.UsersFilter UsersFilter
        {
            get
            {
                return m_filter;
            }
            set
            {
                // Null and the current instance are ignored, so this setter can't clear the
                // filter.
                if (m_filter != value && value != null)
                {
                    // Moving the modified-event subscription means the old filter no longer
                    // triggers rebuilds of this grid.
                    if (m_filter != null)
                        m_filter.FilterModifiedEvent -= new UsersFilter.UserFilterModifed(Filter_FilterModifiedEvent);

                    m_filter = value;
                    if (m_filter != null)
                        m_filter.FilterModifiedEvent += new UsersFilter.UserFilterModifed(Filter_FilterModifiedEvent);

                    //prep for initial state defaults
                    listInactiveCheck.Visible = m_filter.IncludeInactived;
                    listInactiveCheck.Enabled = m_filter.IncludeInactived;

                    // Rebuilds from the new filter's data, keeping selections, provided a first
                    // Populate has run.
                    RepopulateButRetainSelections();
                }
            }
        }
        #endregion

        #region Methods
        #region Populate the grid
        public void Populate()
        {
            // Populates with no defaults, so the mode's own default selection gets applied.
            Populate( new Provider[0] );
        }

        public void Populate(Provider defaultSelection)
        {
            Populate( new Provider[] { defaultSelection } );
        }

        /// <summary>
        /// Passing false marks the control as populated, which enables later automatic rebuilds,
        /// and applies the initial sort by ID.
        /// </summary>
        public void Populate(Provider[] defaultSelections)
        {
            Populate( defaultSelections, false );
        }

        private void Populate(Provider[] defaultSelections, bool repopulating)
        {
            // Without a filter nothing is bound and the grid keeps whatever it showed.
            if (m_filter != null)
            {
                if ( repopulating == false )
                    allowRepopultation = true;

                // FilteredData is read on each population, so filter changes show up at the next
                // rebuild.
                System.Collections.Generic.List<Provider> filteredData = m_filter.FilteredData;
                System.Collections.Generic.List<Provider> restrictToActive;
                // When List Inactive is checked the filter's list is used as is; otherwise a new
                // list keeps only providers whose Inactive flag is false, e.g. 10 filtered
                // providers with 2 inactive give 8 rows.
                if (listInactiveCheck.Checked)
                    restrictToActive = filteredData;
                else
                {
                    restrictToActive = new System.Collections.Generic.List<Provider>();
                    foreach (Provider temp in filteredData)
                    {
                        if (temp.Inactive == false)
                            restrictToActive.Add(temp);
                    }
                }

                //Need to unbind the Users in Sys Cache or things not show correctly is we use any of them more than once
                POACollection.DisplayCollection x = new POACollection.DisplayCollection(restrictToActive);

                // In AddAllString mode the all entry from the user cache is appended after the
                // real providers.
                if (m_multiSelectType == EProvListMultiSelect.AddAllString)
                    x.Add(RallatoSysCache.Users.FakeAllGuy);
                x.MetaData = new Rallato.PORep.Practice.ProviderRecord();
                selectProviderGrid.DataSource = x;
                // Sorting by ID only on the first population leaves the grid's current sort in
                // place during rebuilds.
                if ( repopulating == false )
                    selectProviderGrid.SortByColumn("ID", false);
                // Restores selections by provider ID; defaults with no matching row are not
                // selected.
                SelectedProviders = defaultSelections;

                // When nothing matched, the mode picks the default: the first row, the all entry,
                // or every row through the All box.
                if (selectProviderGrid.SelectedItems.Length == 0)
                {
                    switch (m_multiSelectType)
                    {
                        case EProvListMultiSelect.SingleSelection:
                            selectProviderGrid.SelectFirstRow();
                            break;
                        case EProvListMultiSelect.AddAllString:
                            SelectedProvider = Rallato.POAssist.RallatoSysCache.Users.FakeAllGuy;
                            break;
                        case EProvListMultiSelect.MultipleSelection:
                            // Checking the box runs AllCheckBox_CheckedChanged, which selects the
                            // non-hidden rows.
                            allCheckBox.Checked = true;
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Allows callers to specifically hide and show columns in the data grid.
        /// This method simply calls into the MetaData property of the RallatoUltraGrid.
        /// </summary>
        public PORep.DUGMetaData MetaData
        {
            // Reads and writes go straight through to the grid's column meta data.
            get { return selectProviderGrid.ColumnMetaData; }
            set { selectProviderGrid.ColumnMetaData = value; }
        }

        private void RepopulateButRetainSelections()
        {
            // The flag stays false until a public Populate call, so property setters and filter
            // changes before then bind no data.
            if (allowRepopultation)
            {
                // Selection is read before Populate rebinds the grid, since rebinding replaces the
                // rows it came from.
                Provider[] providers = SelectedProviders;
                Populate(providers, true);
            }
        }

        private bool allowRepopultation = false;

        #endregion


        #endregion

        #region Public Properties
        /// <summary>
        /// Gets if the all check box is checked if this object is a mulit select mode or if
        /// "all" or "for selected providers" are the selected values in multi select with string mode.
        /// </summary>
        public bool AllSelected
        {
            get
            {
                // Only AddAllString and multiple selection can report true; every other mode gives
                // false.
                switch (m_multiSelectType)
                {
                    case EProvListMultiSelect.AddAllString:
                        Provider provider = SelectedProvider;

                        // A selected provider whose ID is "<ALL>" counts as all.
                        if (provider != null && provider.ProviderId == "<ALL>")
                            return true;
                        break;
                    case EProvListMultiSelect.MultipleSelection:
                        // Either a checked All box or any selected provider with the ID "<ALL>"
                        // counts.
                        if (allCheckBox.Checked)
                            return true;

                        foreach (Provider detail in SelectedProviders)
                        {
                            if (detail.ProviderId == "<ALL>")
                                return true;
                        }
                        break;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the active/highlighed provider.  
        /// </summary>
        public Provider SelectedProvider
        {
            get
            {
                // The cast throws if the grid's selected item is not a Provider; a null item comes
                // back as null.
                return (Provider)selectProviderGrid.SelectedItem;
            }
            set
            {
                selectProviderGrid.SelectedItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected providers in this object.  If set to null, this call will not set a selection.
        /// </summary>
        public Provider[] SelectedProviders
        {
            get
            {
                //get the list of selected items in the grid
                ArrayList list = new ArrayList(selectProviderGrid.SelectedItems);

                //convert them to an array of the provider type
                return (Provider[])list.ToArray(typeof(Provider));
            }
            set
            {
                // Clearing first makes the setter replace, not extend, the selection; a null or
                // empty array leaves nothing selected.
                selectProviderGrid.SelectedItems = null;
                selectProviderGrid.ActiveRow = null;
                if (value != null)
                {
                    foreach (Provider provider in value)
                    {
                        // Each requested provider is matched by ID against every grid row; every
                        // matching row is selected and the last match becomes active, e.g. passing
                        // A then B leaves both selected with B's row active.
                        if (selectProviderGrid.VisibleRowCount > 0)
                        {
                            foreach (UltraGridRow oneGridRow in selectProviderGrid.UltraGrid.Rows)
                            {
                                if ((oneGridRow.ListObject as Provider).ProviderId == provider.ProviderId)
                                {
                                    oneGridRow.Selected = true;
                                    oneGridRow.Activate();
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Event Handlers
        private void DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Nothing is raised without an active row or in multiple-selection mode.
            if (selectProviderGrid.ActiveRow != null)
            {
                if (m_multiSelectType != EProvListMultiSelect.MultipleSelection)
                {
                    if (OnProviderDoubleClick != null)
                        OnProviderDoubleClick(this, (Provider)selectProviderGrid.UltraGrid.ActiveRow.ListObject);
                }
            }
        }

        private void AllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Detaching the grid handler stops each row selection from resetting the All box and
            // from raising OnProviderSelectionChanged.
            selectProviderGrid.SelectionChanged -= SelectProviderGrid_AfterSelectionChanged;
            selectProviderGrid.SelectedItems = new object[] { };
            foreach (UltraGridRow oneRow in selectProviderGrid.DisplayLayout.Rows)
            {
                if (!oneRow.Hidden)
                {
                    oneRow.Selected = true;
                    // Checked selects every non-hidden row, e.g. 4 rows with 1 hidden gives 3
                    // selected; unchecked leaves only the first non-hidden row selected and makes
                    // it active.
                    if (!allCheckBox.Checked)
                    {
                        oneRow.Activate();
                        break;
                    }
                }
            }
            selectProviderGrid.SelectionChanged += new AfterSelectChangeEventHandler(SelectProviderGrid_AfterSelectionChanged);
        }

        private void SelectProviderGrid_AfterSelectionChanged(object sender, AfterSelectChangeEventArgs e)
        {
            // Keeps the All box in step with the selection only in multiple-selection mode.
            if (m_multiSelectType == EProvListMultiSelect.MultipleSelection)
            {
                allCheckBox.CheckedChanged -= AllCheckBox_CheckedChanged;
                // The box is checked only when the selected count equals the visible row count,
                // e.g. 5 of 5 checks it and 4 of 5 clears it; its change handler is detached so
                // this write doesn't rewrite the selection.
                if (selectProviderGrid.SelectedItems.Length != selectProviderGrid.VisibleRowCount)
                {
                    allCheckBox.Checked = false;
                }
                else
                {
                    allCheckBox.Checked = true;
                }
                allCheckBox.CheckedChanged += new EventHandler(AllCheckBox_CheckedChanged);
            }
            if (OnProviderSelectionChanged != null)
                OnProviderSelectionChanged(sender);
        }

        private void Filter_FilterModifiedEvent(UsersFilter filter, POAEventArgs  e)
        {
            // Rebuilds only outside design mode.
            if (!this.DesignMode)
            {
                RepopulateButRetainSelections();
            }
        }

        private void listInactiveCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The box state goes into the filter before the rebuild; Populate also reads the box
            // to decide whether inactive providers are dropped.
            m_filter.IncludeInactived = listInactiveCheck.Checked;
            RepopulateButRetainSelections();
        }
        #endregion
        #region Service Methods

        #region Row Selectors
        /// <summary>
        /// Turns the grid's row selector column on or off through its layout override.
        /// </summary>
        public void ShowRowSelectors(bool showSelectors)
		{
			if (!showSelectors)
				selectProviderGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			else
				selectProviderGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;		
		}

        #region Move Functons
        /// <summary>
        /// Move the highlighted provider thru the list.
        /// </summary>
        /// <param name="movement"></param>
        public bool ProviderMove(int movement)
        {

            // Returns false only when no rows are visible; otherwise the clamped row is selected
            // and it returns true.
            int rowCount = selectProviderGrid.VisibleRowCount;

            if (rowCount == 0)
                return false;

            // With no active row the move starts from the first row. The target index is clamped to the visible
            // range, e.g. active 3, movement -10 gives 0, and movement +10 with 6 rows gives 5.
            int activeIndex = selectProviderGrid.ActiveRow != null ? selectProviderGrid.ActiveRow.Index : 0;
            int newIndex = activeIndex + movement;

            //bounds check
            if (newIndex < 0)
                newIndex = 0;

            if (newIndex >= rowCount)
                newIndex = rowCount - 1;

            selectProviderGrid.SelectItem( newIndex );

            return true;
        }

        /// <summary>
        /// Selects the top provider in the list.
        /// </summary>
        public void ProviderTop()
        {
            // An empty grid is left as is.
            if (selectProviderGrid.VisibleRowCount > 0)
                selectProviderGrid.SelectFirstRow();
        }

        /// <summary>
        /// Selects the botton provider in the list.
        /// </summary>
        public void ProviderBottom()
        {
            // Holds the last row index, which is -1 when the grid is empty, so nothing is selected
            // then.
            int rowCount = selectProviderGrid.VisibleRowCount - 1;
            if (rowCount >= 0)
                selectProviderGrid.SelectItem( rowCount );
        }

        /// <summary>
        /// Moves thru the provider list by one page or one page/
        /// </summary>
        /// <param name="Cnt">The number of pages to move beyond. If 0 then does nothing.
        /// Negative Upward.</param>
        public void ProviderPage(int Cnt)
        {
            //Go down by one page
            UltraGridAction action = UltraGridAction.PageDownRowEx;

            // The sign picks page up or page down and the magnitude gives the repeat count, e.g.
            // -2 runs the page up action twice; 0 does nothing.
            if (Cnt < 0)
            { //Go up by one page
                action = UltraGridAction.PageUpRowEx;
            }

            //Do it as many times as requested
            for (int i = 0; i < Math.Abs(Cnt); i++)
            {
                selectProviderGrid.UltraGrid.PerformAction(action);
            }
        }
        #endregion
        #endregion

        #region Page Control
        public ArrayList GetVisibleProviders()
        {
            ArrayList visibleProviders = new ArrayList();

            // Only the grid's first row scroll region is read.
            UltraGridRow firstRow = this.selectProviderGrid.DisplayLayout.RowScrollRegions[0].FirstRow;
            Provider firstProvider = firstRow != null ? firstRow.ListObject as Provider : null;

            //Validates firstProvider
            if (firstProvider != null && firstProvider.LastName != null)
            {
                string tstring = firstProvider.Name_LFM;
                Infragistics.Win.UltraWinGrid.VisibleRowsCollection rows = this.selectProviderGrid.DisplayLayout.RowScrollRegions[0].VisibleRows;

                // Collects each visible row's bound object.
                foreach (VisibleRow row in rows)
                {
                    visibleProviders.Add(row.Row.ListObject);
                }
            }

            return visibleProviders;
        }

        private void AfterRowRegionScroll(object sender, Infragistics.Win.UltraWinGrid.RowScrollRegionEventArgs e)
        {
            // Passes this control, not the grid, as sender.
            if (OnProviderRowScrollRegion != null)
                OnProviderRowScrollRegion(this);
        }
        #endregion
        #endregion

        #region Settings Engine Implementation

        #region ISettingEngineAware Members

        public Rallato.SettingsEngine.SettingsArray GetSaveSettings()
        {
            // Returns null instead of a settings array.
            return null;
        }

        /// <summary>
        /// Both arguments are ignored; applying settings changes nothing on this control.
        /// </summary>
        public void ApplySavedSettings(
          Rallato.SettingsEngine.SettingInfo info,
          Rallato.SettingsEngine.SettingsArray settings)
        {
        }

        #endregion
        #endregion

    }
}
