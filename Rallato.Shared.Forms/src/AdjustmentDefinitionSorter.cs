/*
 * Orders list-view rows by the text each row shows in one column, passing the two strings to the
 * inherited comparer built with the chosen sort order. The object overload casts both arguments
 * and forwards them to the typed one.
 */
using System.Windows.Forms;
using Rallato.Common.Helpers;
using Rallato.Controls.Dave;

namespace Rallato.Shared.Forms
{
	public class AdjustmentDefinitionSorter : AdjustmentsTypesComparer, System.Collections.Generic.IComparer<OLVListItem>
	{
		private readonly OLVColumn _column;
		public AdjustmentDefinitionSorter(OLVColumn column, SortOrder sortOrder)
			: base(sortOrder)
		{
			_column = column;
		}

		public int Compare(OLVListItem x, OLVListItem y)
		{
			string s1 = x.GetSubItem(_column.Index).Text;
			string s2 = y.GetSubItem(_column.Index).Text;

			return base.Compare(s1, s2);
		}

		public override int Compare(object x, object y)
		{
			// A non-OLVListItem argument makes this cast throw InvalidCastException.
			return Compare((OLVListItem)x, (OLVListItem)y);
		}
	}
}
