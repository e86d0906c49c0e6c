/*
 * A filterable fee schedule picker. Setting ViewModel loads the view model's data, binds the grid
 * to its FilteredSchdTable and sets an initial selection. Typing in the filter box narrows the
 * table through ApplyFilter. The checkbox or Reload loads it again, with or without unnamed
 * schedules. Each row selection copies that row's number and name into SelectedScheduleID and
 * SelectedScheduleName and raises DataChanged. Enter in the grid or the filter box is raised as
 * DoubleClick, so a host handles a double-click and Enter with one handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Rallato.PORep.ViewModels;

namespace Rallato.Controls.Selection
{
    public partial class SelectFeeScheduleWFilter : UserControl
    {
        /// <summary>
        /// Backs HideUnnamedOption; when true the checkbox is hidden but left checked, so unnamed
        /// schedules stay included.
        /// </summary>
        bool hideIncludeUnnamed = false;

        /// <summary>
        /// Grid that reports a plain Return through EnterClicked; KeyData matches only with no
        /// modifier, so Shift+Enter is passed on untouched.
        /// </summary>
        private class DataGridViewNoEnterAdvance : DataGridView
        {
            public event EventHandler<EventArgs> EnterClicked;

            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (e.KeyData == Keys.Return)
                {
                    // Marked handled before the base call so the grid skips its own Enter
                    // handling, which would move the current cell down a row.
                    e.Handled = true;
                    EnterClicked?.Invoke(this, EventArgs.Empty);
                }
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Raised for a mouse double-click on the grid and for Enter in the grid or the filter box.
        /// </summary>
        public event MouseEventHandler DoubleClick;

        public event EventHandler DataChanged;

        public int SelectedScheduleID { get; set; }

        public string SelectedScheduleName { get; set; }

        private IFeeScheduleListViewModel _viewModel;

        /// <summary>
        /// True only while Reload rebinds the grid, so the selection events the rebinding fires do
        /// not overwrite the selected schedule properties.
        /// </summary>
        private bool _refreshing;

        /// <summary>
        /// Reads the number column of every selected row, or returns an empty list without a view
        /// model; each value must fit a 16-bit integer or Convert throws.
        /// </summary>
        public List<int> Selections
        {
            get
            {
                var selections = new List<int>();
                if (ViewModel == null)
                {
                    return selections;
                }

                foreach (DataGridViewRow selectedRow in FeeScheduleList.SelectedRows)
                {
                    selections.Add(Convert.ToInt16(selectedRow.Cells[FeeScheduleListViewModel.Column1.Item1].Value)); }
                return selections;
            }
        }

        public IFeeScheduleListViewModel ViewModel
        {
            get { return _viewModel; }
            set 
            {
                // With a null view model nothing else happens, and the grid keeps its previous
                // rows.
                _viewModel = value;

                if (_viewModel != null)
                {
                    // Loads with the view model's default argument, not the checkbox state.
                    _viewModel.LoadData();

                    UpdateDataGrid();

                    // A preset id selects by id and looks its name up from the view model; First
                    // throws if no name comes back. Neither branch moves the grid's highlighted
                    // row.
                    if (value.FeeScheduleId != 0)
                    {
                        SelectedScheduleID = value.FeeScheduleId;
                        SelectedScheduleName = value
                            .GetFeeScheduleNames(new List<int> { value.FeeScheduleId })
                            .First();
                        OnDataChanged();
                    }
                    else
                    {
                        if (FeeScheduleList.Rows.Count > 0)
                        {
                            UpdateSelectionProperties(FeeScheduleList.Rows[0]);
                        }
                    }
                }
            }
        }

        public bool MultiSelect
        {
            get { return FeeScheduleList.MultiSelect; }
            set { FeeScheduleList.MultiSelect = value; }
        }

        /// <summary>
        /// Hiding the option also checks the box, so the data reloads with unnamed schedules
        /// included.
        /// </summary>
        public bool HideUnnamedOption
        {
            get { return hideIncludeUnnamed; }
            set
            {
                hideIncludeUnnamed = value;
                IncludeBlankFeeSchedulesCheckBox.Visible = !value;
                IncludeBlankFeeSchedulesCheckBox.Checked = value;
                Reload();
            }
        }

        /// <summary>
        /// UpdateDataGrid finds columns by the view model's column names, so only the bound table's
        /// columns may exist.
        /// </summary>
        public SelectFeeScheduleWFilter()
        {
            InitializeComponent();
            // Prevent windows designer from adding columns twice
            this.FeeScheduleList.Columns.Clear();

            this.filterFeeSchText.Focus();
            this.FeeScheduleList.EnterClicked += FeeScheduleList_EnterClicked;
        }

        /// <summary>
        /// Restores the current cell and scroll position after reloading, but only if the old row
        /// index still exists. Example: current row 12 with 8 rows after reload restores nothing;
        /// current row 3 with first visible row 9 and 5 rows after reload sets row 3 current and
        /// scrolls to row 4.
        /// </summary>
        public void Reload()
        {
            if (ViewModel != null)
            {
                _refreshing = true;
                var oldIndex = 0;
                var oldColIndex = 0;
                var oldScrolledPos = 0;
                if (FeeScheduleList.CurrentCell != null)
                {
                    oldIndex = FeeScheduleList.CurrentCell.RowIndex;
                    oldColIndex = FeeScheduleList.CurrentCell.ColumnIndex;
                    oldScrolledPos = FeeScheduleList.FirstDisplayedScrollingRowIndex;
                }
                ViewModel.LoadData(IncludeBlankFeeSchedulesCheckBox.Checked);
                UpdateDataGrid();
                if (FeeScheduleList.Rows.Count > oldIndex)
                {
                    FeeScheduleList.CurrentCell = FeeScheduleList.Rows[oldIndex].Cells[oldColIndex];
                    FeeScheduleList.FirstDisplayedScrollingRowIndex = Math.Min(oldScrolledPos, FeeScheduleList.Rows.Count - 1);
                }
                _refreshing = false;
            }
        }

        private void UpdateDataGrid()
        {
            // Clearing first forces a full rebind even when the view model returns the same table
            // object.
            FeeScheduleList.DataSource = null;
            FeeScheduleList.DataSource = ViewModel.FilteredSchdTable;

            DataGridViewColumn c = FeeScheduleList.Columns[FeeScheduleListViewModel.Column1.Item1];
            c.Width = 30;
            c.MinimumWidth = 30;
            c.ReadOnly = true;
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            // Sorting again after every rebind keeps the order by number, whatever order the
            // filtered table has.
            FeeScheduleList.Sort(c, ListSortDirection.Ascending);

            c = FeeScheduleList.Columns[FeeScheduleListViewModel.Column2.Item1];
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            c.ReadOnly = true;
        }

        /// <summary>
        /// Filters on every keystroke. _refreshing is not set here, so selection changes from the
        /// rebind update the selected schedule.
        /// </summary>
        private void filterFeeSchText_TextChanged(object sender, EventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.ApplyFilter(this.filterFeeSchText.Text);
                UpdateDataGrid();
            }
        }

        private void FeeScheduleList_SelectionChanged(object sender, EventArgs e)
        {
            // Only the first selected row drives the single-selection properties; with MultiSelect
            // on, the rest are read through Selections.
            if (FeeScheduleList.SelectedRows.Count > 0 && !_refreshing)
            {
                var selectedRow = FeeScheduleList.SelectedRows[0];
                UpdateSelectionProperties(selectedRow);
            }
        }

        private void UpdateSelectionProperties(DataGridViewRow row)
        {
            SelectedScheduleID = Convert.ToInt16(row.Cells[FeeScheduleListViewModel.Column1.Item1].Value);
            // The cast needs the name cell to hold a string or null.
            SelectedScheduleName = (string)row.Cells[FeeScheduleListViewModel.Column2.Item1].Value;
            OnDataChanged();
        }

        /// <summary>
        /// Reloads without Reload's bookkeeping, so the current cell is not restored and selection
        /// events during the rebind still update the selection.
        /// </summary>
        private void IncludeBlankFeeSchedulesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.LoadData(this.IncludeBlankFeeSchedulesCheckBox.Checked);
                UpdateDataGrid();
            }
        }

        private void OnDataChanged()
        {
            DataChanged?.Invoke(this, new EventArgs());
        }

        private void FeeScheduleList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DoubleClick?.Invoke(sender, e);
        }

        private void FeeScheduleList_EnterClicked(object sender, EventArgs e)
        {
            // A left button with two clicks at position 0,0, so a handler that checks Clicks or
            // Button treats Enter like a double-click.
            var argument = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 2, 0, 0, 0);
            DoubleClick?.Invoke(sender, argument);
        }

        /// <summary>
        /// Runs on key release, so holding an arrow key moves only one row. Return from the filter
        /// box raises DoubleClick with the text box as the sender.
        /// </summary>
        private void filterFeeSchText_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    FeeScheduleList_EnterClicked(sender, EventArgs.Empty);
                    break;
                case Keys.Down:
                    SelectRow(1);
                    break;
                case Keys.PageDown:
                    SelectRow(10);
                    break;
                case Keys.Up:
                    SelectRow(-1);
                    break;
                case Keys.PageUp:
                    SelectRow(-10);
                    break;
            }
        }

        /// <summary>
        /// Moves the grid's current row by the given offset, clamped to the list. Example: with 20
        /// rows, row 15 plus 10 becomes 19, and row 3 minus 10 becomes 0. With no current row, for
        /// example an empty grid, nothing moves.
        /// </summary>
        private void SelectRow(int indexAdjustmentValue)
        {
            if (FeeScheduleList.CurrentRow != null)
            {
                var index = FeeScheduleList.CurrentRow.Index + indexAdjustmentValue;
                if (index < 0)
                {
                    index = 0;
                }

                if (index >= FeeScheduleList.Rows.Count)
                {
                    index = FeeScheduleList.Rows.Count - 1;
                }

                try
                {
                    // Setting the current cell changes the selection, so SelectionChanged updates
                    // the selected schedule too.
                    FeeScheduleList.CurrentCell = FeeScheduleList.Rows[index].Cells[0];
                    if (!FeeScheduleList.CurrentCell.Displayed)
                        FeeScheduleList.FirstDisplayedScrollingRowIndex = index;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Unable to select row: " + ex.Message);
                }
            }
        }
    }
}
