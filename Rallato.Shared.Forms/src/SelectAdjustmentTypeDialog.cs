/*
 * Provides adjustment types to a generic SelectEntityForm through IMultiColumnListDataProvider and
 * returns the record the user picks. The constructor sets empty data and the ID and Description
 * columns. Launch loads the records for the chosen charge or credit selection and sets the default
 * item. It then wraps the parent handle as the owner window, installs a custom sorter and shows
 * the form. The interface members only read state that Launch fills, so the form sees real data
 * only during Launch.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Rallato.Common.Controls.Core;
using Rallato.Controls.Core.Range;
using Rallato.Controls.Dave;
using Rallato.Persist;
using Rallato.PORep.Misc;

namespace Rallato.Shared.Forms
{
   public class SelectAdjustmentTypeDialog : IMultiColumnListDataProvider
	{
		List<DataProviderColumn> _columns;
		readonly AdjustmentTypeSelection _selection;
		DefAdjustmentRecord _defaultSelectedItem;
		IEnumerable _data;

		public SelectAdjustmentTypeDialog(AdjustmentTypeSelection selection)
		{
			// Starts empty so that Data is never null before Launch runs.
			_data = Enumerable.Empty<object>();

			InitializeColumns();
			_selection = selection;
		}

		#region IMultiColumnListDataProvider Members

		IEnumerable<IDataProviderColumn> IMultiColumnListDataProvider.Columns
		{
			get { return _columns; }
		}

		IEnumerable IMultiColumnListDataProvider.Data
		{
			get { return _data; }
		}

		string IMultiColumnListDataProvider.ListDataName
		{
			get { return "Adjustment Type"; }
		}

		string IMultiColumnListDataProvider.DefaultSortAspectName
		{
			get { return "Description"; }
		}

		object IMultiColumnListDataProvider.GetDefaultSelectedItem()
		{
			return _defaultSelectedItem;
		}

		#endregion

		public DefAdjustmentRecord Launch(System.IntPtr hWndParent, byte defaultSelectedId)
		{
			var form = new SelectEntityForm();

			IEnumerable<DefAdjustmentRecord> data = LoadAdjustmentTypes();

			// Wraps the raw parent handle so that it can be passed to the form as a window.
			NativeWindow window = new NativeWindow();
			window.AssignHandle(hWndParent);

			// If no record has the given id, the default item is null.
			_defaultSelectedItem = data.Where(a => a.DefId == defaultSelectedId).FirstOrDefault();
			_data = data;

			form.CustomSorter += delegate(OLVColumn column, SortOrder order)
			{
				// Every column sort uses AdjustmentDefinitionSorter instead of the list view's
				// default sorter.
				column.ListView.ListViewItemSorter = new AdjustmentDefinitionSorter(column, order);
			};

			if (form.ShowForListDataProvider(window, this) == DialogResult.OK)
			{
				// If the selected item is not a DefAdjustmentRecord, the result is null.
				return form.SelectedItem as DefAdjustmentRecord;
			}
			return null;
		}

		private IEnumerable<DefAdjustmentRecord> LoadAdjustmentTypes()
		{
			// If LoadAll returns null, an empty sequence is returned.
			EntityCollection<DefAdjustmentRecord> records = DefAdjustmentRecord.LoadAll();

			if (records != null)
			{
				switch (_selection)
				{
					case AdjustmentTypeSelection.Charge:
						// The Where filter is lazy, so IsChargeType runs again each time the
						// sequence is enumerated.
						return records.Where(a => IsChargeType(a)); //charge
					case AdjustmentTypeSelection.Credit:
						return records.Where(a => !IsChargeType(a)); //credit
					default:
						return records;
				}
			}
			return Enumerable.Empty<DefAdjustmentRecord>();
		}

		void InitializeColumns()
		{
			_columns = new List<DataProviderColumn>();
			_columns.Add(new DataProviderColumn("ID", "DefId", "DefId"));
			// The Description column's name matches DefaultSortAspectName.
			_columns.Add(new DataProviderColumn("Description", "Description", "Description"));
		}

	    /// <summary>
	    /// A record is a charge if its description, with all whitespace removed, starts with "+".
	    /// For example, "  + Late fee" becomes "+Latefee" and counts as a charge, while "- Refund"
	    /// counts as a credit.
	    /// </summary>
	    private bool IsChargeType(DefAdjustmentRecord record)
	    {
	        string val = Regex.Replace(record.Description, @"\s+", "");
	        return val.StartsWith("+");
	    }
	}
}
