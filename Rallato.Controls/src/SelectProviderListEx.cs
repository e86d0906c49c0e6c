/*
 * A Windows Forms control that lists providers from a UsersFilter in a read-only, full-row-select
 * grid, with an "All" checkbox and a "List Inactive" checkbox above it. A public Populate call
 * binds the filtered providers, shows three columns, sorts them, selects the requested providers
 * and falls back to a default selection for the current mode. Filter edits, the inactive checkbox,
 * swapping the filter and some mode changes all rebind through RepopulateButRetainSelections,
 * which keeps the current selection but does nothing until a public Populate has run. Grid events
 * keep the "All" checkbox in step with the selection and raise OnProviderSelectionChanged. A
 * double-click raises OnProviderDoubleClick, except in multiple-selection mode.
 */
using System;
using System.Collections;

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.Progress;
using Rallato.POAssist;
using Rallato.Persist;
using Provider = Rallato.POAssist.Provider;
using POACollection = Rallato.POAssist.POACollection;
using System.ComponentModel;
using System.Linq;

namespace Rallato.Controls;

[Obsolete("Use the core controls version of this instead.")]
public class SelectProviderListEx : UserControl
{
	#region DataStructures

	/// <summary>
	/// The selection mode sets the grid's MultiSelect and whether checkBoxAll is shown. It also
	/// decides whether GenerateFilterdDataSet appends the FakeAllGuy row and which fallback
	/// selection Populate uses.
	/// </summary>
	private EProvListMultiSelect _multiSelectType = EProvListMultiSelect.SingleSelection;

	public enum SortDirection { forward, reverse };

	#endregion DataStructures

	#region Events and Delegates

	/// <summary>
	/// Raised with the provider of the first selected row. It is not raised in MultipleSelection
	/// mode.
	/// </summary>
	public delegate void ProviderDoubleClickHandler(object sender, Provider selectedItem);

	[Browsable(true)]
	[Category("Action")]
	public event ProviderDoubleClickHandler OnProviderDoubleClick;

	public delegate void ProviderRowScrollRegionHandler(object sender);

	/// <summary>
	/// Raised after every grid selection or current-cell change, and the grid is passed on as the
	/// sender.
	/// </summary>
	public delegate void ProviderSelectionChanged(object sender);

	[Browsable(true)]
	[Category("Action")]
	public event ProviderSelectionChanged OnProviderSelectionChanged;

	#endregion Events and Delegates

	#region Constructors

	[Obsolete("Use the core controls version of this instead.")]
	public SelectProviderListEx()
	{
		this.InitializeComponent();
		// An empty ID makes DataBindingComplete skip reselection until a header click stores an
		// ID. It must not be null, because its Length is read.
		this._providerId = string.Empty;

		// Subscribes to the default filter so that edits to it rebind the grid; the UsersFilter
		// setter moves this subscription to a new filter.
		this._filter.FilterModifiedEvent += new UsersFilter.UserFilterModifed(Filter_FilterModifiedEvent);
	}

	#endregion Constructors

	#region Properties

	public EProvListMultiSelect MultiSelectType
	{
		get { return this._multiSelectType; }
		set
		{
			// Only a real change does anything. The grid is rebound only when the FakeAllGuy row
			// has to be added or removed: on entering AddAllString, or on going from AddAllString
			// to MultipleSelection.
			if (this._multiSelectType != value)
			{
				bool repopulate = false;

				switch (value)
				{
					case EProvListMultiSelect.SingleSelection:
					case EProvListMultiSelect.AddAllString:
						checkBoxAll.Visible = false;
						checkBoxAll.Enabled = false;
						this.dataGridProviders.MultiSelect = false;
						if (value == EProvListMultiSelect.AddAllString) repopulate = true;
						break;

					case EProvListMultiSelect.MultipleSelection:
						checkBoxAll.Visible = true;
						checkBoxAll.Enabled = true;
						this.dataGridProviders.MultiSelect = true;
						if (this._multiSelectType == EProvListMultiSelect.AddAllString) repopulate = true;
						break;
					// Any other value is logged and always forces a rebind.
					default:
						Console.WriteLine("Unexpected type encounter in SelectProviderList.MultiSelect :" + value.ToString());
						this._multiSelectType = value;
						repopulate = true;
						break;
				}

				// The field is set before rebinding so that GenerateFilterdDataSet and the
				// fallback selection in Populate see the new mode.
				this._multiSelectType = value;
				if (repopulate)
				{
					this.RepopulateButRetainSelections();
				}
			}
		}
	}

	public bool ShowOnlyProvidersWithPhone
	{
		get { return _filter.ExcludeUsersWithoutPhone; }
		set { _filter.ExcludeUsersWithoutPhone = value; }
	}

	/// <summary>
	/// The inactive checkbox is shown and enabled only while the filter includes inactive
	/// providers.
	/// </summary>
	public bool AllowInactive
	{
		get { return this._filter.IncludeInactived; }
		set
		{
			this._filter.IncludeInactived = value;
			this.checkBoxListInactive.Visible = value;
			this.checkBoxListInactive.Enabled = value;
		}
	}


	private UsersFilter _filter = new UsersFilter();
	/// <summary>
	/// This stays false until a public Populate overload runs, so filter events that fire before
	/// the first population never bind the grid.
	/// </summary>
	private bool allowRepopultation = false;
	/// <summary>
	/// Holds the provider ID saved by a column-header click, which DataBindingComplete uses to
	/// select that row again.
	/// </summary>
	private string _providerId;

	public EUserFilter Filter
	{
		get { return _filter.Filter; }
		set { _filter.Filter = value; }
	}

	public UsersFilter UsersFilter
	{
		get { return _filter; }
		set
		{
			// Moves the modified-event subscription from the old filter to the new one. A null
			// filter hides the inactive checkbox, and Populate then does nothing because it checks
			// for null.
			if (_filter != value)
			{
				if (_filter != null) _filter.FilterModifiedEvent -= new UsersFilter.UserFilterModifed(Filter_FilterModifiedEvent);
				_filter = value;
				if (_filter != null) _filter.FilterModifiedEvent += new UsersFilter.UserFilterModifed(Filter_FilterModifiedEvent);

				this.checkBoxListInactive.Visible = _filter != null && _filter.IncludeInactived;
				this.checkBoxListInactive.Enabled = _filter != null && _filter.IncludeInactived;

				RepopulateButRetainSelections();
			}
		}
	}

	#endregion Properties

	/// <summary>
	/// The public overloads all pass repopulating as false, which turns on later automatic
	/// rebinding. Calling Populate() with no argument passes an empty array, so the mode's fallback
	/// selection applies.
	/// </summary>
	public void Populate()
	{
		this.Populate(new Provider[0]);
	}

	public void Populate(Provider defaultSelection)
	{
		this.Populate(new Provider[] { defaultSelection });
	}

	public void Populate(Provider[] defaultSelections)
	{
		this.Populate(defaultSelections, false);
	}

	/// <summary>
	/// Binds the filtered collection and keeps only the ProviderId, Name_LFM and StatusString
	/// columns visible, at widths of 50, 130 and 65. It then sorts ascending by the grid's first
	/// column and selects the defaults by ID.
	/// </summary>
	private void Populate(Provider[] defaultSelections, bool repopulating)
	{
		if (_filter != null)
		{
			if (!repopulating)
				allowRepopultation = true;

			POACollection.DisplayCollection datasource = this.GenerateFilterdDataSet();
			dataGridProviders.DataSource = datasource;
			for (int i = 0; i < dataGridProviders.Columns.Count; i++)
			{
				if (dataGridProviders.Columns[i].Name == "ProviderId")
				{
					dataGridProviders.Columns[i].HeaderText = "ID";
					dataGridProviders.Columns[i].Visible = true;
					dataGridProviders.Columns[i].Width = 50;
				}
				else if (dataGridProviders.Columns[i].Name == "Name_LFM")
				{
					dataGridProviders.Columns[i].HeaderText = "Name";
					dataGridProviders.Columns[i].Visible = true;
					dataGridProviders.Columns[i].Width = 130;
				}
				else if (dataGridProviders.Columns[i].Name == "StatusString")
				{
					dataGridProviders.Columns[i].HeaderText = "Status";
					dataGridProviders.Columns[i].Visible = true;
					dataGridProviders.Columns[i].Width = 65;
				}
				else
				{
					dataGridProviders.Columns[i].Visible = false;
				}
			}

			//Sort
			dataGridProviders.Sort(this.dataGridProviders.Columns[0], ListSortDirection.Ascending);

			//Set the default selections.
			SelectedProviders = defaultSelections;
			// The fallback runs only when no default matched a row. SingleSelection picks the
			// first row and AddAllString picks the appended FakeAllGuy row. MultipleSelection
			// checks "All", whose handler clears the selection, so the "All" state means the box
			// is checked while no rows are selected.
			if (dataGridProviders.SelectedRows.Count == 0)
			{
				switch (this._multiSelectType)
				{
					case EProvListMultiSelect.SingleSelection: // Select first item.
						if (dataGridProviders.Rows.Count > 0)
							dataGridProviders.Rows[0].Selected = true;
						break;
					case EProvListMultiSelect.AddAllString: // Select the VirtualProvider
						SelectedProvider = RallatoSysCache.Users.FakeAllGuy;
						break;
					case EProvListMultiSelect.MultipleSelection: // Select 'All'
						checkBoxAll.Checked = true;
						break;
				}
			}
		}
	}

	/// <summary>
	/// Copies the filter's FilteredData and drops providers marked Inactive unless "List Inactive"
	/// is checked. In AddAllString mode it appends FakeAllGuy so that provider becomes a grid row.
	/// </summary>
	private POACollection.DisplayCollection GenerateFilterdDataSet()
	{
		SortableBindingList<Provider> curCol = new SortableBindingList<Provider>();
		var allowedList = _filter.FilteredData;

		if (this.checkBoxListInactive.Checked)
		{
			foreach (Provider provider in allowedList)
				curCol.Add(provider);
		}
		else
		{
			// they unchecked inactive
			foreach (Provider provider in allowedList)
			{
				if (!provider.Inactive)
					curCol.Add(provider);
			}
		}

		var collectionRet = new POACollection.DisplayCollection(curCol);

		if (_multiSelectType == EProvListMultiSelect.AddAllString)
			collectionRet.Add(RallatoSysCache.Users.FakeAllGuy);

		return collectionRet;
	}

	private void RepopulateButRetainSelections()
	{
		if (allowRepopultation)
		{
			// The selection is read before rebinding and passed back as the defaults, so providers
			// still present in the new data are selected again by ID. Passing true leaves
			// allowRepopultation unchanged.
			Provider[] previouslySelectedProviders = this.SelectedProviders;
			Populate(previouslySelectedProviders, true);
		}
	}

	/// <summary>
	/// In AddAllString mode this is true when the first selected row has the ID "&lt;ALL&gt;". In
	/// MultipleSelection mode it is true when the "All" box is checked or any selected provider has
	/// that ID. SingleSelection always gives false.
	/// </summary>
	public bool AllSelected
	{
		get
		{
			switch (this._multiSelectType)
			{
				case EProvListMultiSelect.AddAllString:
					Provider virtualProvider = SelectedProvider;
					if ((virtualProvider != null) && (virtualProvider.ProviderId == "<ALL>")) return true;
					break;
				case EProvListMultiSelect.MultipleSelection:
					//The selected check box suggests a selection of all.
					if (this.checkBoxAll.Checked) return true;

					//The All Code is explicity selected.
					foreach (Provider provider in SelectedProviders)
					{
						if (provider.ProviderId == "<ALL>")
							return true;
					}
					break;
			}
			return false;
		}
	}

	/// <summary>
	/// The getter reads SelectedRows[0], so at least one row must be selected. The setter selects
	/// every row whose ProviderId compares equal to value's and makes column 0 of that row the
	/// current cell.
	/// </summary>
	public Provider SelectedProvider
	{
		get { return (Provider)dataGridProviders.SelectedRows[0].DataBoundItem; }
		set
		{
			for (int index = 0; index < this.dataGridProviders.Rows.Count; index++)
			{
				Provider provider = (Provider)dataGridProviders.Rows[index].DataBoundItem;
				if (String.Compare(value.ProviderId, provider.ProviderId) == 0)
				{
					dataGridProviders.Rows[index].Selected = true;
					dataGridProviders.CurrentCell = dataGridProviders[0, index];
				}
			}
		}
	}

	/// <summary>
	/// The getter returns the bound providers of the selected rows, or an empty array when none are
	/// selected. The setter ignores null and selects the matching rows without clearing the earlier
	/// selection, and the last match becomes the current cell.
	/// </summary>
	public Provider[] SelectedProviders
	{
		get
		{
			ArrayList rowHandles = new ArrayList(dataGridProviders.SelectedRows.Count);
			for (int r = 0; r < dataGridProviders.SelectedRows.Count; r++)
				rowHandles.Add(dataGridProviders.SelectedRows[r].DataBoundItem);
			return (Provider[])rowHandles.ToArray(typeof(Provider));
		}
		set
		{
			if (value != null)
			{
				foreach (Provider provider in value)
				{
					for (int index = 0; index < this.dataGridProviders.Rows.Count; index++)
					{
						Provider current = (Provider)dataGridProviders.Rows[index].DataBoundItem;
						// Only the provider's own row is selected; the "<ALL>" row only when it
						// is the provider passed in.
						if (String.Compare(provider.ProviderId, current.ProviderId) == 0)
						{
							dataGridProviders.Rows[index].Selected = true;
							dataGridProviders.CurrentCell = dataGridProviders[0, index];
						}
					}
				}
			}
		}
	}

	#region EventHandlers
	private void Filter_FilterModifiedEvent(Rallato.POAssist.UsersFilter filter, POAEventArgs e)
	{
		// Skipped in the designer so that design-time filter changes never rebind the grid.
		if (!this.DesignMode)
			RepopulateButRetainSelections();
	}


	public bool ProviderMove(int movement)
	{
		return true;
	}

	public void ProviderTop()
	{
	}

	public void ProviderBottom()
	{
	}

	public void ProviderPage(int Cnt)
	{
	}

	public ArrayList GetVisibleProviders()
	{
		return new ArrayList();
	}

	private void CheckBoxAll_CheckedChanged(object sender, EventArgs e)
	{
		// The grid handlers are detached so that the selection changes made here neither uncheck
		// the box again through DataGridProviders_CurrentCellChanged nor raise
		// OnProviderSelectionChanged.
		this.dataGridProviders.CurrentCellChanged -= new EventHandler(this.DataGridProviders_CurrentCellChanged);
		this.dataGridProviders.SelectionChanged -= new EventHandler(this.DataGridProviders_SelectionChanged);

		this.dataGridProviders.ClearSelection();
		// An unchecked box falls back to selecting the first row; a checked box leaves the
		// selection empty.
		if (!checkBoxAll.Checked)
		{
			if ((this.dataGridProviders.Rows != null) && (this.dataGridProviders.Rows.Count > 0))
			{
				//Select the first element of the list.
				this.dataGridProviders.Rows[0].Selected = true;
				this.dataGridProviders.CurrentCell = dataGridProviders[0, 0];
			}
		}

		this.dataGridProviders.CurrentCellChanged += new EventHandler(this.DataGridProviders_CurrentCellChanged);
		this.dataGridProviders.SelectionChanged += new EventHandler(this.DataGridProviders_SelectionChanged);
	}

	private void DataGridProviders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		// A row index of -1 is the header row, and a selected row is needed to supply the
		// provider.
		if ((e.RowIndex != -1) && (this.dataGridProviders.SelectedRows != null) && (this.dataGridProviders.SelectedRows.Count > 0))
		{
			if (this._multiSelectType == EProvListMultiSelect.MultipleSelection) return;

			if (OnProviderDoubleClick != null)
				OnProviderDoubleClick(this, (Provider)dataGridProviders.SelectedRows[0].DataBoundItem);
		}
	}

	private void DataGridProviders_SelectionChanged(object sender, EventArgs e)
	{
		// Both grid events share one handler, so a single click can raise
		// OnProviderSelectionChanged twice.
		this.DataGridProviders_CurrentCellChanged(sender, e);
	}

	private void DataGridProviders_CurrentCellChanged(object sender, EventArgs e)
	{
		// In multiple-selection mode the box mirrors whether every row is selected: with 5 rows
		// and 3 selected it is unchecked. Its handler is detached first, because that handler
		// would otherwise change the selection.
		if (this._multiSelectType == EProvListMultiSelect.MultipleSelection)
		{
			this.checkBoxAll.CheckedChanged -= new EventHandler(CheckBoxAll_CheckedChanged);
			if (this.dataGridProviders.SelectedRows != null)
			{
				if (this.dataGridProviders.SelectedRows.Count != this.dataGridProviders.RowCount)
				{
					this.checkBoxAll.Checked = false;
				}
				else
				{
					this.checkBoxAll.Checked = true;
				}
			}
			this.checkBoxAll.CheckedChanged += new EventHandler(CheckBoxAll_CheckedChanged);
		}
		else if (this.dataGridProviders.SelectedRows.Count == 0)
		{
			//May be a few reasons for being in here.
			//Either the collection is empty or or first time being shown.

			//Is there a row? Ex: first showing the control.
			if ((this.dataGridProviders.CurrentCell != null) && (this.dataGridProviders.Rows.Count > 0))
			{
				// A negative current-row index is clamped to 0 before that row is selected.
				int index = this.dataGridProviders.CurrentCell.RowIndex;
				if (index < 0) index = 0;
				if (!this.dataGridProviders.Rows[index].Selected)
					this.dataGridProviders.Rows[index].Selected = true;
			}
		}

		OnProviderSelectionChanged?.Invoke(sender);
	}

	private void CheckBoxListInactive_CheckedChanged(object sender, EventArgs e)
	{
		// The filter's flag is updated before rebinding, so GenerateFilterdDataSet and the new
		// filter state agree.
		this._filter.IncludeInactived = this.checkBoxListInactive.Checked;
		this.RepopulateButRetainSelections();
	}

	private void DataGridProviders_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
	{
		// This runs only after a Reset binding change and once an ID has been saved. The ID is
		// never cleared, so every later Reset selects that provider again.
		if (this._providerId.Length > 0 &&
		   e.ListChangedType == System.ComponentModel.ListChangedType.Reset)
		{
			for (int index = 0; index < this.dataGridProviders.Rows.Count; index++)
			{
				Provider provider = (Provider)dataGridProviders.Rows[index].DataBoundItem;
				if (String.Compare(this._providerId, provider.ProviderId) == 0)
				{
					dataGridProviders.Rows[index].Selected = true;
					dataGridProviders.CurrentCell = dataGridProviders[0, index];
				}
			}
		}
	}


	private void DataGridProviders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
	{
		if (e.RowIndex == -1 && this.dataGridProviders.SelectedRows.Count > 0)
		{
			// A click on a column header (row -1) saves the selected provider's ID.
			// DataBindingComplete uses it to select that provider again after a Reset. Nothing
			// is saved when no row is selected.
			this._providerId = this.dataGridProviders.SelectedRows[0].Cells["ProviderId"].Value.ToString();
		}
	}
	#endregion EventHandlers

	#region Component Designer generated code

	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.DataGridView dataGridProviders;
	private System.Windows.Forms.CheckBox checkBoxListInactive;
	private System.Windows.Forms.CheckBox checkBoxAll;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The grid starts with MultiSelect off, which matches the default SingleSelection mode. This
	/// wires the grid's double-click, mouse-down, current-cell, binding-complete and selection
	/// events and both checkbox handlers, and the constructor runs it before touching _filter.
	/// </summary>
	private void InitializeComponent()
	{
		System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle rowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
		this.dataGridProviders = new System.Windows.Forms.DataGridView();
		this.checkBoxListInactive = new System.Windows.Forms.CheckBox();
		this.checkBoxAll = new System.Windows.Forms.CheckBox();
		((System.ComponentModel.ISupportInitialize)(this.dataGridProviders)).BeginInit();
		this.SuspendLayout();
		// 
		// dataGridProviders
		// 
		this.dataGridProviders.AllowUserToAddRows = false;
		this.dataGridProviders.AllowUserToDeleteRows = false;
		this.dataGridProviders.AllowUserToOrderColumns = true;
		alternatingRowsStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
		this.dataGridProviders.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
		this.dataGridProviders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
					| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.dataGridProviders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGridProviders.Location = new System.Drawing.Point(8, 24);
		this.dataGridProviders.MultiSelect = false;
		this.dataGridProviders.Name = "dataGridProviders";
		this.dataGridProviders.ReadOnly = true;
		rowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
		rowHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
		rowHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		rowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		rowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		rowHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.dataGridProviders.RowHeadersDefaultCellStyle = rowHeadersStyle;
		this.dataGridProviders.RowHeadersWidth = 24;
		this.dataGridProviders.RowTemplate.Height = 19;
		this.dataGridProviders.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
		this.dataGridProviders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.dataGridProviders.ShowCellToolTips = false;
		this.dataGridProviders.Size = new System.Drawing.Size(152, 168);
		this.dataGridProviders.TabIndex = 2;
		this.dataGridProviders.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridProviders_CellDoubleClick);
		this.dataGridProviders.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridProviders_CellMouseDown);
		this.dataGridProviders.CurrentCellChanged += new System.EventHandler(this.DataGridProviders_CurrentCellChanged);
		this.dataGridProviders.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGridProviders_DataBindingComplete);
		this.dataGridProviders.SelectionChanged += new System.EventHandler(this.DataGridProviders_SelectionChanged);
		// 
		// checkBoxListInactive
		// 
		this.checkBoxListInactive.AutoSize = true;
		this.checkBoxListInactive.Location = new System.Drawing.Point(63, 6);
		this.checkBoxListInactive.Name = "checkBoxListInactive";
		this.checkBoxListInactive.Size = new System.Drawing.Size(83, 17);
		this.checkBoxListInactive.TabIndex = 1;
		this.checkBoxListInactive.Text = "&List Inactive";
		this.checkBoxListInactive.UseVisualStyleBackColor = true;
		this.checkBoxListInactive.CheckedChanged += new System.EventHandler(this.CheckBoxListInactive_CheckedChanged);
		// 
		// checkBoxAll
		// 
		this.checkBoxAll.AutoSize = true;
		this.checkBoxAll.Location = new System.Drawing.Point(11, 6);
		this.checkBoxAll.Name = "checkBoxAll";
		this.checkBoxAll.Size = new System.Drawing.Size(37, 17);
		this.checkBoxAll.TabIndex = 0;
		this.checkBoxAll.Text = "&All";
		this.checkBoxAll.UseVisualStyleBackColor = true;
		this.checkBoxAll.CheckedChanged += new System.EventHandler(this.CheckBoxAll_CheckedChanged);
		// 
		// SelectProviderListEx
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.dataGridProviders);
		this.Controls.Add(this.checkBoxListInactive);
		this.Controls.Add(this.checkBoxAll);
		this.Name = "SelectProviderListEx";
		this.Size = new System.Drawing.Size(168, 200);
		((System.ComponentModel.ISupportInitialize)(this.dataGridProviders)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion
}
