namespace Rallato.PORep.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using Rallato.PORep.Finance;

	/// <summary>
	/// The fee schedules a fee schedule picker lists: all of them (with or without the unnamed ones),
	/// narrowed by a text the names must contain.
	/// </summary>
	public interface IFeeScheduleListViewModel
	{
		/// <summary>
		/// The schedule to preselect, 0 for none; the picker sets it to the one chosen.
		/// </summary>
		int FeeScheduleId { get; set; }
		DataTable FilteredSchdTable { get; }
		void LoadData();
		void LoadData(bool includeBlankSchedules);
		void ApplyFilter(string filterText);
		IEnumerable<string> GetFeeScheduleNames(IEnumerable<int> feeScheduleIds);
	}

	public class FeeScheduleListViewModel : IFeeScheduleListViewModel
	{
		/// <summary>
		/// The columns of FilteredSchdTable: name and type.
		/// </summary>
		public static readonly Tuple<string, Type> Column1 = Tuple.Create("#", typeof(short));
		public static readonly Tuple<string, Type> Column2 = Tuple.Create("Name", typeof(string));

		private Dictionary<int, FeeScheduleNamesRecord> m_schedules = new Dictionary<int, FeeScheduleNamesRecord>();
		private string m_filterText = string.Empty;

		public FeeScheduleListViewModel(int feeScheduleId)
		{
			FeeScheduleId = feeScheduleId;
		}

		public int FeeScheduleId { get; set; }

		public DataTable FilteredSchdTable { get; private set; }

		public void LoadData()
		{
			LoadData(false);
		}

		public void LoadData(bool includeBlankSchedules)
		{
			m_schedules = new FeeScheduleNamesRecord().LoadAll(includeBlankSchedules);
			ApplyFilter(m_filterText);
		}

		/// <summary>
		/// Keeps the schedules whose shown name contains filterText, ignoring case; unnamed ones
		/// show as "[Unnamed]".
		/// </summary>
		public void ApplyFilter(string filterText)
		{
			m_filterText = filterText ?? string.Empty;
			DataTable table = new DataTable("Fee Schedules");
			table.Columns.Add(Column1.Item1, Column1.Item2);
			table.Columns.Add(Column2.Item1, Column2.Item2);
			foreach (FeeScheduleNamesRecord rec in m_schedules.Values.OrderBy(r => r.FeeScheduleId))
			{
				string name = DisplayName(rec);
				if (name.IndexOf(m_filterText, StringComparison.OrdinalIgnoreCase) >= 0)
					table.Rows.Add(rec.FeeScheduleId, name);
			}
			FilteredSchdTable = table;
		}

		public IEnumerable<string> GetFeeScheduleNames(IEnumerable<int> feeScheduleIds)
		{
			return feeScheduleIds.Where(id => m_schedules.ContainsKey(id)).Select(id => DisplayName(m_schedules[id]));
		}

		private static string DisplayName(FeeScheduleNamesRecord rec)
		{
			return string.IsNullOrEmpty(rec.Name) ? "[Unnamed]" : rec.Name;
		}
	}
}
