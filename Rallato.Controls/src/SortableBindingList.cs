using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rallato.Controls
{
	/// <summary>
	/// A generic sortable BindingList.
	/// </summary>
	/// <typeparam name="T">Item type.</typeparam>
	public class SortableBindingList<T> : BindingList<T>
	{
		#region [ Fields ]

		private List<PropertyComparer<T>> _comparers;

		private PropertyDescriptor _property;
		private ListSortDirection _direction;
		private bool _isSorted;

		#endregion // [ Fields ]

		#region [ Constructors ]

		public SortableBindingList()
		{ }

		public SortableBindingList(IList<T> list) : base(list)
		{ }

		#endregion // [ Constructors ]

		#region [ Events ]

		/// <summary>
		/// This event is raised before sorting starts.
		/// </summary>
		[Category("Action")]
		[Description("Called just before sorting begins")]
		public event EventHandler BeginSorting;

		/// <summary>
		/// Raise the BeginSorting event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected virtual void OnBeginSorting(EventArgs e)
		{ BeginSorting?.Invoke(this, e); }

		/// <summary>
		/// This event is raised after sorting is complete.
		/// </summary>
		[Category("Action")]
		[Description("Called just after sorting is complete")]
		public event EventHandler EndSorting;

		/// <summary>
		/// Raise the EndSorting event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected virtual void OnEndSorting(EventArgs e)
		{ EndSorting?.Invoke(this, e); }

		#endregion // [ Events ]

		#region [ Property Sorting Methods ]

		/// <summary>
		/// Compare two items according to their sorting properties.
		/// </summary>
		/// <param name="x">Item one.</param>
		/// <param name="y">Item two.</param>
		/// <returns>Comparison result.</returns>
		private int CompareValuesByProperties(T x, T y)
		{
			// Nulls sort first whatever the direction.
			if (x == null)
				return y == null ? 0 : -1;

			if (y == null)
				return 1;

			// Comparers run in priority order, and the first non-zero result wins.
			foreach (var c in _comparers)
			{
				int result = c.Compare(x, y);
				if (result != 0)
					return result;
			}

			return 0;
		}

		/// <summary>
		/// Add a sorting machanism.
		/// </summary>
		/// <param name="properties">An array of SortByProperty, that is the priority of properties to sort by.</param>
		public void Sort(SortByProperty[] properties)
		{
			// Replaces any earlier criteria. Property names are matched ignoring case, and unknown
			// names are skipped. If none match, all items compare equal, and List.Sort is not
			// stable. This path raises no ListChanged and leaves IsSorted and SortProperty
			// unchanged.
			_comparers = new List<PropertyComparer<T>>();

			var allProperties = TypeDescriptor.GetProperties(typeof(T));
			foreach (var s in properties)
			{
				var typeProperty = allProperties.Find(s.Property, true);
				if (typeProperty != null)
					_comparers.Add(new PropertyComparer<T>(typeProperty, s.SortDirection));
			}

			var itemsList = Items as List<T>;
			if (itemsList != null)
			{
				itemsList.Sort(CompareValuesByProperties);
			}
			else
			{
				var sorted = new List<T>(Items);
				sorted.Sort(CompareValuesByProperties);
				for (int i = 0; i < sorted.Count; i++)
					Items[i] = sorted[i];
			}
		}

		#endregion // [ Property Sorting Methods ]

		#region [ BindingList<T> Overrides ]

		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			// Recorded even when the sort below is skipped.
			_property = prop;
			_direction = direction;

			OnBeginSorting(new EventArgs());

			// Items is not a List<T> when the constructor wrapped some other IList, such as an
			// array. That list stays unsorted and IsSorted reports false.
			var itemsList = Items as List<T>;
			if (itemsList != null)
			{
				var pc = new PropertyComparer<T>(prop, direction);
				itemsList.Sort(pc);
				_isSorted = true;
			}
			else
			{
				_isSorted = false;
			}

			// Reset makes bound controls re-read every row.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));

			OnEndSorting(new EventArgs());
		}

		protected override void RemoveSortCore()
		{
			// Only clears the flag. The items keep their sorted order.
			_isSorted = false;
		}

		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		protected override ListSortDirection SortDirectionCore
		{
			get { return _direction; }
		}

		protected override PropertyDescriptor SortPropertyCore
		{
			get { return _property; }
		}

		#endregion // [ BindingList<T> Overrides ]
	}

	/// <summary>
	/// Class define by a property and a sort destination.
	/// </summary>
	public class SortByProperty
	{
		public SortByProperty(string property, ListSortDirection direction)
		{
			Property = property;
			SortDirection = direction;
		}

		public string Property { get; set; }
		public ListSortDirection SortDirection { get; set; }
	}
}
