/*
 * Lets the user pick a fee schedule from a grid filled by FeeScheduleSelectViewModel. Loading the
 * form, or changing the blank-schedules checkbox, refills the view model's list using the checkbox
 * state. AssignDataSource then applies the filter text, rebinds the grid and sorts it by the "#"
 * column. OK is enabled only while exactly one row is selected, and clicking it stores that row's
 * number in selectedFeeSchedule.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Rallato.Shared.Forms
{
    public partial class FeeScheduleSelect : Form
    {
        public int selectedFeeSchedule { get; set; }
        public DataTable FilteredDataTable { get; set; }
        internal FeeScheduleSelectViewModel feeScheduleSelectViewModel = new FeeScheduleSelectViewModel();

        public FeeScheduleSelect()
        {
            InitializeComponent();
            // Removes the designer columns so that the grid's columns come from the bound table.
            FeeScheduleList.Columns.Clear();
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (FeeScheduleList.SelectedRows.Count == 1)
            {
                // Takes the first cell of the row, converted to a 16-bit integer, as the schedule
                // number.
                selectedFeeSchedule = Convert.ToInt16(FeeScheduleList.SelectedRows[0].Cells[0].Value);
                Close();
            }
            else
                MessageBox.Show("Please select a single Fee Schedule to edit.");
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FeeScheduleSelect_Load(object sender, EventArgs e)
        {
            feeScheduleSelectViewModel.FillFeeSchedList(IncludeBlankFeeSchedulesCheckBox.Checked);
            AssignDataSource("");
        }

        private void AssignDataSource(string filter)
        {
            feeScheduleSelectViewModel.ApplyFilter(filter);
            // Clearing the source first makes the grid rebuild its columns. That is why the column
            // settings below are applied again on every bind.
            FeeScheduleList.DataSource = null;
            FeeScheduleList.DataSource = feeScheduleSelectViewModel.FilterFeeScheduleDataTable;

            FeeScheduleList.Columns[0].Width = 30;
            FeeScheduleList.Columns[0].MinimumWidth = 30;
            FeeScheduleList.Columns[0].ReadOnly = true;

            FeeScheduleList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            FeeScheduleList.Columns[1].ReadOnly = true;

            // Depends on the bound table having a column named "#".
            FeeScheduleList.Sort(FeeScheduleList.Columns["#"], ListSortDirection.Ascending);

        }

        private void filterFeeSchText_TextChanged(object sender, EventArgs e)
        {
            AssignDataSource(filterFeeSchText.Text);
        }

        private void FeeScheduleList_SelectionChanged(object sender, EventArgs e)
        {
            // Zero rows or several rows disable OK.
            if (FeeScheduleList.SelectedRows.Count == 1)
                OKBtn.Enabled = true;
            else
                OKBtn.Enabled = false;
        }

        private void IncludeBlankFeeSchedulesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            feeScheduleSelectViewModel.FillFeeSchedList(IncludeBlankFeeSchedulesCheckBox.Checked);
            // Reapplies the current filter text, so the filter still holds after the list is
            // reloaded.
            AssignDataSource(filterFeeSchText.Text);
        }
    }
}
