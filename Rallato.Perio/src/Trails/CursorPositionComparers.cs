using System;
using System.Collections;
using Rallato.Perio.Common;

namespace Rallato.Perio.Trails{

	/// <summary>
	/// Orders cursor positions by column.
	/// </summary>
	public class CompareCursorPositionColumns : IComparer{

		/// <summary>
		/// Both arguments must be CursorPosition objects or the cast throws; used to sort and
		/// binary-search row lists by column.
		/// </summary>
		public int Compare(object one, object two){
			return ((CursorPosition)one).Column.CompareTo(((CursorPosition)two).Column);
		}

		public CompareCursorPositionColumns(){}
	}//CompareCursorPositionColumns

	/// <summary>
	/// Orders cursor positions by row.
	/// </summary>
	public class CompareCursorPositionRows : IComparer{

		/// <summary>
		/// Same as the column comparer but by row; used for column lists.
		/// </summary>
		public int Compare(object one, object two){
			return ((CursorPosition)one).Row.CompareTo(((CursorPosition)two).Row);
		}

		public CompareCursorPositionRows(){}
	}//CompareCursorPositionRows
}//Rallato.Perio.Trails
