/*
 * Orders items by the value of one property, read through a PropertyDescriptor, with the result
 * negated for a descending sort. Null items and null values sort first. Values that implement
 * IComparable use their own order, and other values compare by their text in the current culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rallato.Controls
{
    /// <summary>Compares two items by the value of one property, in the given direction.</summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly PropertyDescriptor _property;
        private readonly ListSortDirection _direction;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            _property = property;
            _direction = direction;
        }

        public int Compare(T x, T y)
        {
            object a = x == null ? null : _property.GetValue(x);
            object b = y == null ? null : _property.GetValue(y);
            int result;
            // With x's value null and y's value set, this gives 0 - 1 = -1, so the null sorts
            // first; two nulls give 0 and count as equal.
            if (a == null || b == null)
                result = (a == null ? 0 : 1) - (b == null ? 0 : 1);
            else if (a is IComparable)
                result = Comparer.Default.Compare(a, b);
            else
                result = string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
            return _direction == ListSortDirection.Descending ? -result : result;
        }
    }
}
