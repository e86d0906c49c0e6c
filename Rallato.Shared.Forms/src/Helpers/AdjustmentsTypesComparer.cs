using System;
using System.Collections;
using System.Windows.Forms;

namespace Rallato.Common.Helpers
{
    /// <summary>
    /// Orders adjustment type texts in a direction: ids by number, descriptions by their words,
    /// ignoring the leading "+" (charge) or "-" (credit) sign, case and spaces.
    /// </summary>
    public class AdjustmentsTypesComparer : IComparer
    {
        private readonly SortOrder _sortOrder;

        public AdjustmentsTypesComparer(SortOrder sortOrder)
        {
            _sortOrder = sortOrder;
        }

        public virtual int Compare(object x, object y)
        {
            return Compare(x as string, y as string);
        }

        protected int Compare(string s1, string s2)
        {
            int result;
            long n1, n2;
            if (long.TryParse(s1, out n1) && long.TryParse(s2, out n2))
                result = n1.CompareTo(n2);
            else
                result = string.Compare(Words(s1), Words(s2), StringComparison.CurrentCultureIgnoreCase);
            return _sortOrder == SortOrder.Descending ? -result : result;
        }

        private static string Words(string text)
        {
            return (text ?? string.Empty).Trim().TrimStart('+', '-').Trim();
        }
    }
}
