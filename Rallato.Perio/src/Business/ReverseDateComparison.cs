/*
 * Sorts boxed DateTime values newest first by comparing y with x; any other element type throws
 * InvalidCastException.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Rallato.Perio.Business
{
    public class ReverseDateComparison : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((DateTime)y).CompareTo((DateTime)x);
        }
    }
}
