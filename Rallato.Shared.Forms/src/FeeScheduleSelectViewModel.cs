/*
 * Loads fee schedule records into a two-column DataTable (number and display name) and exposes a
 * filtered view of it for a selection dialog. FillFeeSchedList must run first: it fills the record
 * dictionary and the full table, then re-applies the stored filter text. ApplyFilter later
 * replaces that text and recomputes FilterFeeScheduleDataTable, and a chosen number maps back to
 * its record through GetFeeScheduleNamesRecord.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Rallato.PORep.Finance;

namespace Rallato.Shared.Forms
{
    /// <summary>
    /// This class is helper or "view model" for the 
    /// view/Dialog form associated this class.
    /// </summary>
    internal class FeeScheduleSelectViewModel
    {
        /// <summary>
        /// Starts empty so the first fill matches every row with a non-null name; it is kept across
        /// fills so a reload keeps the current filter.
        /// </summary>
        private string FilterText = string.Empty;
        private Dictionary<int, FeeScheduleNamesRecord> _feeDictionary;
        #region Properties
        private DataTable FeeScheduleDataTable
        {
            get;
            set;
        }
        public DataTable FilterFeeScheduleDataTable
        {
            get;
            set;
        }
        #endregion
        #region Methods
        public FeeScheduleNamesRecord GetFeeScheduleNamesRecord(short index)
        {
            // Works only after FillFeeSchedList has filled the dictionary; an id that is not in it
            // throws KeyNotFoundException.
            return _feeDictionary[Convert.ToInt16(index)];
        }
        /// <summary>
        /// Actual Database call to populate the Fee Schedule Data Table
        /// </summary>
        /// <param name="includeBlankSchedules"></param>
        public void FillFeeSchedList(bool includeBlankSchedules)
        {
            _feeDictionary = new FeeScheduleNamesRecord().LoadAll(includeBlankSchedules);
            CreateEmptyDataTable();
            foreach (var feeSchedRec in _feeDictionary.Values)
            {
                // Values follow the column order set in CreateEmptyDataTable; empty names become
                // "[Unnamed]", which is also the text the filter then searches.
                FeeScheduleDataTable.Rows.Add(new Object[] { feeSchedRec.FeeScheduleId, 
                                                             feeSchedRec.Name == "" ? "[Unnamed]" : feeSchedRec.Name });
            }

            FilterResults();
        }
        /// <summary>
        /// Applies the current filter text to the fee schedule table
        /// </summary>
        private void FilterResults()
        {
            DataRow[] foundFees = GetFeeScheduleFilteredList(FilterText);

            // When every row matches, as with an empty filter, the full table object itself is
            // exposed rather than a copy.
            if (foundFees.Length != FeeScheduleDataTable.Rows.Count)
            {
                DataTable tmp = new DataTable("Fee Schedules");
                tmp.Columns.Add("#", typeof(Int16));
                tmp.Columns.Add("Name", typeof(String));
                foreach (DataRow row in foundFees)
                {
                    DataRow nr = tmp.NewRow();
                    nr["#"] = row.ItemArray[0];
                    nr["Name"] = row.ItemArray[1];
                    tmp.Rows.Add(nr);
                }
                FilterFeeScheduleDataTable = tmp;
            }
            else
                FilterFeeScheduleDataTable = FeeScheduleDataTable;
        }
        public void ApplyFilter(string filterText)
        {
            FilterText = filterText;
            FilterResults();
        }
        public void CreateEmptyDataTable()
        {
            FeeScheduleDataTable = new DataTable("FeeSchedule");
            FeeScheduleDataTable.Columns.Add("#", typeof(Int16));
            FeeScheduleDataTable.Columns.Add("Name", typeof(String));

        }
        internal DataRow[] GetFeeScheduleFilteredList(string filter)
        {
            // The escaped text is wrapped in % so it matches anywhere in the name: "ab" gives Name
            // like '%ab%'.
            return FeeScheduleDataTable.Select(String.Format("Name like '%{0}%'", EscapeLikeValue(filter)));
        }
        private static string EscapeLikeValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value ?? string.Empty)
            {
                // Brackets and the LIKE wildcards * and % are wrapped in brackets so they are
                // taken literally, and a quote is doubled so it stays inside the literal: "50%"
                // becomes "50[%]" and "O'Neil" becomes "O''Neil".
                switch (ch)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        escaped.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        escaped.Append("''");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }
            return escaped.ToString();
        }
        #endregion

    }
}
