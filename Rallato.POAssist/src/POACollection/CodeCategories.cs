using System;
using System.Collections;
using System.Collections.Generic;
using Rallato.PORep.Misc;
using Rallato.PORep;
using Rallato.PORep.ProviderDB;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.POAssist.POACollection {

	/// <summary>
	/// Caches procedure and diagnostic categories, loading both lists together on first use, and
	/// compares categories by description for sorting.
	/// </summary>
	public class CodeCategories : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IComparer
	{
		private EntityCollection<ProcCodeCatRecord> _ProcCategories = null;
		private EntityCollection<DiagonsisCategoryRecord> _DiagCategories = null;

		private bool _dontFireTheEvent = false;
		public const int ADACODE_LENGTH = 5;

		public CodeCategories()
		{ }

		/// <summary>
		/// Both collections are always reloaded together, so a null check on either one is enough
		/// to trigger a full reload.
		/// </summary>
		private void LoadAll() {
			_ProcCategories = EntityCollection<ProcCodeCatRecord>.LoadAll();
			// LookUpById binary-searches these lists by DefId, so this default Sort must leave
			// them in DefId order or lookups return nothing.
			_ProcCategories.Sort();
			_DiagCategories = EntityCollection<DiagonsisCategoryRecord>.LoadAll();
			_DiagCategories.Sort();
		}

		public EntityCollection<ProcCodeCatRecord> AllProcedureCategories {
			get {
				if (_ProcCategories == null) {
					this.LoadAll();
				}
				return _ProcCategories;
			}
		}
		
		public EntityCollection<DiagonsisCategoryRecord> AllDiagnosticCategories {
			get {
				if (_DiagCategories == null) {
					this.LoadAll();
				}
				return _DiagCategories;
			}
		}

		/// <summary>
		/// Looks up the code category type based on the category id in the procedure code.
		/// </summary>
		/// <param name="pc">A valid procedure code object.  The DiagnosisCode property on the object will determine which collection to look in.</param>
		/// <returns>The Category Name</returns>
		public string LookUpById(ProcedureCodeRecord pc) {
			// A zero DiagnosisCode marks a procedure code, so its Category is looked up among
			// procedure categories; any other value means a diagnostic category.
			if (pc.DiagnosisCode == 0) {
				return this.LookUpById(ECategoryType.Procedure, pc.Category);
			} else {
				return this.LookUpById(ECategoryType.Diagnostic, pc.Category);
			}
		}

		public string LookUpById(ECategoryType eType, int categoryId ) {
			// Checks both fields because Clear nulls both, and a partial state would leave one
			// list missing.
			if (_ProcCategories == null || _DiagCategories == null) {
				this.LoadAll();
			}
			IList CatsCollection;
			if (eType == ECategoryType.Procedure) {
				CatsCollection = _ProcCategories;
			} else {
				CatsCollection = _DiagCategories;
			}
			int CurrentIndex = CatsCollection.Count;
			if (CurrentIndex == 0) {
				return string.Empty;
			}
			// Ids are often close to their list position, so the search starts at index categoryId
			// when it is in range. For example, id 3 in a list of 10 starts at index 3, and id 12
			// starts at the middle, index 5.
			if (categoryId >= CurrentIndex) {
				CurrentIndex /= 2;
			} else {
				CurrentIndex = categoryId;
			}
			// The result is null when no category matches, and an empty name is returned then.
			object obj = CodeCategories.ListBinarySearcher.FastFind(CatsCollection, new ListBinarySearcher.Comparer(this.FindByCategoryId), categoryId, CurrentIndex);
			if (obj == null) {
				return string.Empty;
			}

			if (eType == ECategoryType.Procedure) {
				return ((obj as ProcCodeCatRecord).Description);
			} else {
				return ((obj as DiagonsisCategoryRecord).Description);
			}
		}

		/// <summary>
		/// Returns 0 on a match, 1 when the record's DefId is above the key, and -1 when it is
		/// below, which is the order FindIt expects.
		/// </summary>
		private int FindByCategoryId(object o, object key ) {
			if (o is ProcCodeCatRecord) {
				ProcCodeCatRecord pccr = (ProcCodeCatRecord)o;
				int key1 = Convert.ToInt32(key);
				if (pccr.DefId == key1) {
					return 0;
				} else if (pccr.DefId > key1) {
					return 1;
				}
			} else {
				DiagonsisCategoryRecord dcr = (DiagonsisCategoryRecord)o;
				int key2 = Convert.ToInt32(key);
				if (dcr.DefId == key2) {
					return 0;
				} else if (dcr.DefId > key2) {
					return 1;
				}
			}
			return -1;
		}

		#region IPOAssist Members

		/// <summary>
		/// Nonstandardized implementation for POAssist events
		/// </summary>
		/// <remarks>
		/// This event was not moved the full event realm,
		/// because of complications. It was decided that
		/// the complications outweighted the reward. -5/11/05
		/// </remarks>
		public event InfoChanged InfoChangedEvent;

		public void OnInfoChanged(POAEventArgs e) {
			// Refresh sets _dontFireTheEvent around its Clear so listeners get a single
			// ObjectRefreshed event rather than ObjectCleared as well.
			if (!_dontFireTheEvent && this.InfoChangedEvent != null) {
				this.InfoChangedEvent(this, e);
			}
		}

		public void Clear(bool FireClearEvent) {
			// Nulling the lists is the whole reset; the next property access or lookup reloads
			// them from the database.
			_ProcCategories = null;
			_DiagCategories = null;
			if (FireClearEvent) {
				OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
			}
		}

		public void Refresh() {
			this.Refresh(null);
		}

		public void Refresh(Connection con) {
			// The flag must be cleared again before OnInfoChanged, or the refresh event would be
			// swallowed too.
			_dontFireTheEvent = true;
			this.Clear(false);
			_dontFireTheEvent = false;
			this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}

		#endregion

		#region IPOAssistInfoChanging Members
		
		public event CancelablePOAssistEventHandler InfoChangingEvent;

		public void OnInfoChanging(POAssistCancelEventArgs e) {
			if (this.InfoChangingEvent != null) {
				this.InfoChangingEvent(this, e);
			}
		}

		#endregion

		#region IComparer Members

		/// <summary>
		/// Both arguments must be the same record type; a ProcCodeCatRecord paired with anything
		/// else gives a null y and a NullReferenceException.
		/// </summary>
		public int Compare(object x, object y) {
			string strX;
			string strY;

			if (x is ProcCodeCatRecord) {
				strX = ((x as ProcCodeCatRecord).Description);
				strY = ((y as ProcCodeCatRecord).Description);
			} else {
				strX = ((x as DiagonsisCategoryRecord).Description);
				strY = ((y as DiagonsisCategoryRecord).Description);
			}
			return strX.CompareTo(strY);
		}

		#endregion

		#region ListBinarySearcher Class
		/// <summary>
		/// This class is used to perform the binary search on the ArrayList List.
		/// It performs the search based on a myComparer delegate created at runtime, which specifies
		/// how to compare the source object with values inside the List.
		/// </summary>
		private class ListBinarySearcher {
			// The comparer delegate, which will be set by the caller.  
			public delegate int Comparer(object testValue, object testKey);

			// In the interest of performance, these instance variables are set as statics, because 
			// a binary search of a large List could potentially call FindIt thousands of times.  
			// It's not a good idea to allocate memory that often, so all related values are placed here.
			private static IList _sortedCollection;
			/// <summary>
			/// The search state is static and shared by every caller, so two searches running at
			/// once on different threads would corrupt each other.
			/// </summary>
			private static int _currentPosition;
			private static int _backwardPosition;
			private static int _forwardPosition;
			/// <summary>
			/// These hold the last position stepped to in each direction; landing on the same
			/// position again means the range can shrink no further, and the search stops.
			/// </summary>
			private static int _previousTooLowPosition;   // If this is ever less than the current position, then we can exit, since that
			private static int _previousTooHighPosition;   // If this is ever more than the current position, then we can exit, since that
			private static object _key;       // The search key, which is the self object in the the delegate.
      
			/// <summary>
			/// Performs a binary search of the supplied List.  This is a specialized function that sets the starting position to 
			/// perform the search at the middle of the List.
			/// </summary>
			/// <param name="sortedCollection">The sorted ArrayList to search.</param>  
			/// <param name="cmpfunc">The comparer delegate, which specifies how to compare values with each node.</param>  
			/// <param name="testKey">Shared data between the FindIt and cmpfunc.  It specifies the value we're searching for in the ArrayList</param>     
			public static object FastFind(IList sortedCollection, Comparer cmpfunc, object testKey) {
				if (sortedCollection.Count == 0) {
					return null;
				}
				return FastFind(sortedCollection, cmpfunc, testKey, sortedCollection.Count / 2);
			}

			/// <summary>
			/// Performs a binary search of the supplied List at the specifed starting position.
			/// </summary>
			/// <param name="sortedCollection">The sorted ArrayList to search.</param>  
			/// <param name="cmpfunc">The comparer delegate, which specifies how to compare values with each node.</param>  
			/// <param name="testKey">Shared data between the FindIt and cmpfunc.  It specifies the value we're searching for in the ArrayList</param>     
			public static object FastFind(IList sortedCollection, Comparer cmpfunc, object testKey, int startingPostion) {
				// Initializing the instance variables
				_currentPosition = startingPostion;
				_backwardPosition = 0;
				// The bounds cover the whole list regardless of the starting position, so any
				// start index from 0 to Count-1 is valid.
				_forwardPosition = sortedCollection.Count - 1;
				_key = testKey;
				_sortedCollection = sortedCollection;
				// The sentinels lie outside any real index, so the first step can never match them
				// by accident.
				_previousTooLowPosition = int.MinValue;  // We must first set this to an invalid number outside the normal range
				_previousTooHighPosition = int.MaxValue;    // We must first set this to an invalid number outside the normal range
        
				return FindIt(cmpfunc);
			}

			/// <summary>
			/// FindIt is a recursive method which performs the next step in the binary search. If we run out of places
			/// to search, or a match is never found, it returns null, otherwise returns the object
			/// that matches the search.
			/// </summary>
			/// <param name="cmpfunc">A comparer object, which contains the key to search with.</param> 
			private static object FindIt(Comparer cmpfunc) {
				// Each step recurses, so the depth grows with the logarithm of the list size,
				// about 10 levels for 1000 items.
				int CompareResult = cmpfunc(_sortedCollection[_currentPosition], _key);
				if (CompareResult == 0) {
					// We found it! return the value
					return _sortedCollection[_currentPosition];
				} else if (CompareResult < 0) {
					// The value at the current position is too low in terms of alphanumeric order, so search toward the end of the List.
					if (_forwardPosition == _currentPosition) {
						// There are no more places to search, and we never found a match.  Return null.
						return null;
					}
					// Let's alter the boundaries, so that future searches skip this position, and redundant positions.
					_backwardPosition = _currentPosition ;
					// Now calulate a new position in the Listto search
					_currentPosition = (((_forwardPosition - _currentPosition) + 1) / 2) + _currentPosition;
					// What if we've already been this low?  If that's the case, search impossible
					if (_previousTooLowPosition == _currentPosition) {
						// Landing again on a position already reached while moving up means the
						// range has stopped shrinking, so the key is not in the list.
						return null;
					}
					// Ok, we're cool.  Record the previous huge position, and keep searching.
					_previousTooLowPosition =_currentPosition ;
					// The step rounds up, so from 4 with a forward bound of 9 it moves to 4 +
					// (9-4+1)/2 = 7.
					return FindIt(cmpfunc);
				} else {
					// The value at the current position is too high in terms of alphanumeric order, so search toward the front of the List.
					if (_currentPosition == _backwardPosition) {
						// There are no more places to search, and we never found a match.  Return null.
						return null;
					}
					// Let's alter the boundaries, so that future searches skip this position, and redundant positions.
					_forwardPosition = _currentPosition;
					// Now calulate a new position in the Listto search
					_currentPosition = _currentPosition - (((_currentPosition - _backwardPosition) + 1) / 2);
					// The downward step also rounds up; from 7 with a backward bound of 4 it moves
					// to 7 - (7-4+1)/2 = 5.
					if (_previousTooHighPosition == _currentPosition) {
						return null;
					}
					// Ok, we're cool.  Record the previous huge position, and keep searching.
					_previousTooHighPosition = _currentPosition;
					return FindIt(cmpfunc);
				}
			}
		}//private class
		#endregion

	}
}
