using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Pelnero.Tracing;
using Rallato.Common;
using Rallato.PORep;
using Rallato.PORep.ProviderDB;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.POAssist.POACollection
{
	/// <summary>
	/// Caches all procedure codes twice: one list sorted by CodeId for id lookups and a second list
	/// sorted by ADA code for code lookups and text search.
	/// </summary>
	public class ProcedureCodes : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IComparer<ProcedureCodeRecord>
	{
		#region Variables
		/// <summary>Holds all Procedure Codes of which this instance of the POAssist
		/// holds a list.</summary>
		private List<ProcedureCodeRecord> _procedureCodes = null;
        /// <summary>
        /// So we can return a Clone Collection, which is sorted alphabetically by ADA. If this object
        /// needs to be sorted by Procedure code later, re-load the collection again.
        /// </summary>
		private List<ProcedureCodeRecord> _adaSortedCloneCollection = null;
		
		/// <summary>
		/// While this is true no InfoChanged events are fired, so we should always remember
		/// to set this back to false.
		/// </summary>
		private bool _dontFireTheEvent = false;
		/// <summary>
		/// This data member is used to determine if procedure codes are currently being loaded.
		/// </summary>
		private bool _isLoading = false;
		public const int MISSING_CODE_ID = -1234321;
		public const int ADACODE_LENGTH = 5;


        #endregion

        #region Loading
		/// <summary>
		/// Marks the procedure codes as currently loading.
		/// </summary>
		private void LoadProcedureCodesAsync() {
			// This only sets the flag; nothing here loads, and no shown code clears it again.
			if (!this.CurrentlyLoading) {
				this.CurrentlyLoading = true;
			}
		}

		/// <summary>
		/// Private data member so that we can keep track of procedure codes that
		/// are currently being loaded!!!
		/// </summary>
		private bool CurrentlyLoading {
			get {
				// The lock guards only the flag itself, not the lists that LoadAll fills.
				lock (this) {
					return _isLoading;
				}
			}
			set {
				lock (this) {
					_isLoading = value;
				}
			}
		}
        #endregion
        #region Constructors
        #region Private data members
        /// <summary>
        /// A new procedure code that we never let the clinicians see. This is made so that the POAssist
        /// always returns a valid object.
        /// </summary>
        private ProcedureCodeRecord _missingCodePlaceHolder = new ProcedureCodeRecord();
		/// <summary>
		/// This flag switches Compare between CodeId order and ADA order, so it must be set before
		/// each Sort call and stay unchanged during it.
		/// </summary>
		private bool _sortByProcCode = true;
        #endregion

        /// <summary>
        /// Only internal so no one will mess us up!
        /// </summary>
        internal ProcedureCodes() {
			// The placeholder's id, MISSING_CODE_ID, is negative so it never matches a real
			// CodeId, and DoNotBill keeps it off any bill.
			_missingCodePlaceHolder.ADACode = "Unknown";
			_missingCodePlaceHolder.CodeId = MISSING_CODE_ID;
			_missingCodePlaceHolder.Description = "Record Not Found";
			_missingCodePlaceHolder.DoNotBill = true;
			_missingCodePlaceHolder.LaymanDescription = "Unknown Code";
        }

		private void LoadAll() {
			RallatoTracer.StartTimer("ProcedureCodes-LoadAll");
			_procedureCodes = new List<ProcedureCodeRecord>();
			_procedureCodes = ProcedureCodeRecord.Load().ToList();
			_sortByProcCode = true;
			// _procedureCodes must be in CodeId order because LookUpById binary-searches it by
			// CodeId.
			_procedureCodes.Sort(this);
			// Clearing the flag before the copy is sorted is what gives the second list ADA order.
			_sortByProcCode = false;
			_adaSortedCloneCollection = new List<ProcedureCodeRecord>();
			// The copy shares the same record objects; only the order of the two lists differs.
			_adaSortedCloneCollection.AddRange(_procedureCodes);
			_adaSortedCloneCollection.Sort(this);
			RallatoTracer.StopTimer("Time spent in ProcedureCodes LoadAll");
		}
        #endregion

        #region Public Functions
        /// <summary>
        /// This property is provided in case you need to use the core custom procedure code sorting
        /// mechanism without the built in all procedures procedure code.  This property returns all procedure codes with codes/conditions listed.
        /// </summary>
        public List<ProcedureCodeRecord> ProcedureCodesAndCondtions
        {
            get
            {
	            List<ProcedureCodeRecord> procCodes = new List<ProcedureCodeRecord>();
	            // generate a new list from the main one which doesn't include the all procedures category
	            foreach (ProcedureCodeRecord pc in this.All)
	            {
		            // Category 999 is left out of this list; All and AllSortedByADA still include
		            // it.
		            if(pc.Category != 999)
			            procCodes.Add(pc);
	            }

	            return procCodes;
	        }
		}//Property

		/// <summary>
		/// A method to access all the procedure codes
		/// held by the current instance of ProcedureCodes.
		/// </summary>
		/// <returns>An array of all procedure codes.</returns>
		public List<ProcedureCodeRecord> All {
			get {
				if(_procedureCodes == null) this.LoadAll();
                // The same list instance is returned each time, so a caller who sorts or edits it
                // breaks LookUpById for everyone.
                return _procedureCodes;
			}
		}//Property

		/// <summary>
		/// A method to access all the procedure codes, but sorted by ADA,
		/// held by the current instance of ProcedureCodes.
		/// </summary>
		/// <returns>A list of all procedure codes.</returns>
		public List<ProcedureCodeRecord> AllSortedByADA{
			get{
				if (_procedureCodes == null) this.LoadAll();
					// Both lists are rebuilt together in LoadAll, so checking _procedureCodes
					// alone is enough. Clear, however, leaves this list alone, so it is only
					// rebuilt when All or a lookup reloads the data.
					return _adaSortedCloneCollection;
			}
		}//Property
		
		/// <summary>
		/// Looks up a procedure code based on id
		/// </summary>
		/// <remarks>
		/// Despite the fact the the list is sorted based on the procedure ADA code,
		/// this list does not need to be, since we are using the Procedure Code Key
		/// to look it up. TO BE SURE! The collection is sorted in the Load Method.
		/// </remarks>
		/// <param name="procedureCodeId"></param>
		/// <returns></returns>
		public ProcedureCodeRecord LookUpById(int procedureCodeId) {
			if (this._procedureCodes == null) this.LoadAll();
			
			// List position to examine, we say to look in the middle, pretty slick huh?
			int CurrentIndex = this._procedureCodes.Count;
			// An empty list and a missing id both return the placeholder rather than null, so
			// callers never need a null check.
			if (CurrentIndex == 0) {
				return _missingCodePlaceHolder;
			}
			// Negative ids, including MISSING_CODE_ID, start from the middle of the list, since
			// they cannot be used as an index.
			if (procedureCodeId >= CurrentIndex || procedureCodeId < 0) {
				CurrentIndex /= 2;
			} else {
				CurrentIndex = procedureCodeId;
			}
			ProcedureCodeRecord PCR = ListBinarySearcher.FastFind(this._procedureCodes, new ListBinarySearcher.Comparer(this.FindByProcedureId), procedureCodeId, CurrentIndex);
			if (PCR != null) {
				return PCR;
			}

			return _missingCodePlaceHolder;
		}

		public ProcedureCodeRecord LookUpByADACode(string adaCode) {
			if (adaCode == null || adaCode.Length == 0) {
				// Empty or null input returns null, unlike LookUpById, which never does.
				return null;
			}

			if (this._procedureCodes == null) this.LoadAll();

            // We will perform a binary search on the sorted clone list, since SortByADA
            // never has the rebuilding problem that SortByPC has. Otherwise in the future
            // we would have to call SortByADA any time we wanted this kind of lookup.
            ProcedureCodeRecord pc =
				ListBinarySearcher.FastFind(_adaSortedCloneCollection, new ListBinarySearcher.Comparer(this.FindByProcedureAda), adaCode);

			// Lets try again, but with D's this time
			if (pc == null && adaCode.Length < ProcedureCodes.ADACODE_LENGTH) {
				// Short codes are padded on the left with D up to five characters, so "120" is
				// retried as "DD120". Once the code reaches that length, the recursion stops.
				string adaCodeWithD = new string('D', (ProcedureCodes.ADACODE_LENGTH - adaCode.Length));
				adaCodeWithD += adaCode;
				pc = LookUpByADACode(adaCodeWithD);
			}

			return pc;
		}

		/// <summary>
		/// Returns a list of procedure codes that match the search string
		/// </summary>
		/// <param name="searchString">string to try and match</param>
		/// <returns>list of matching procedure codes</returns>
		public List<ProcedureCodeRecord> Find(string searchString) {
			if (_procedureCodes == null) this.LoadAll();
			// searchString must not be null, and neither may any record's ADACode, AbbrevDesc or
			// Description, or ToUpper throws.
			return _adaSortedCloneCollection.FindAll(
				procedureCodeRecord => procedureCodeRecord.ADACode.ToUpper().Contains(searchString.ToUpper()) 
									|| procedureCodeRecord.AbbrevDesc.ToUpper().Contains(searchString.ToUpper()) 
									|| procedureCodeRecord.Description.ToUpper().Contains(searchString.ToUpper())
			);
		}


		#region Sort/Search Functions  

        /// <summary>
        /// Function to give the List to search for the ProcedureCodeRecord
        /// </summary>
        /// <param name="o">The element within the List to compare to</param>
        /// <param name="key">The CodeId object you are trying to find</param>
        /// <returns>1 if o is greater, 0 if neither, -1 if key is</returns>
		private int FindByProcedureId(object o, object key) {
			// The key must be a boxed int; any other type makes this cast throw.
			ProcedureCodeRecord curPC = (ProcedureCodeRecord)o;
			int theKey = (int)key;
			if (curPC.CodeId == theKey) {
				return 0;
			}
			if (curPC.CodeId > theKey) {
				return 1;
			}
            return -1;
        }
        /// <summary>
        /// Function to give the List to search for the ProcedureCodeRecord
        /// </summary>
        /// <param name="o">The element within the List to compare to</param>
        /// <param name="key">The ADA code you are trying to find</param>
        /// <returns>1 if o is greater, 0 if neither, -1 if key is</returns>
		private int FindByProcedureAda(object o, object key) {
			// The list must be sorted with this same comparison, or the binary search can step
			// past a match.
			return CompareAdaCodeString((o as ProcedureCodeRecord).ADACode, (string)key);
		}

		/// <summary>
		/// This method will compare to ADA code in a more complex way that string.Compare(x,y), but anyways, if
		/// we mix D codes up we get D4910 &lt; D0120 :(
		/// </summary>
		public static int CompareAdaCodeString(string codex, string codey) {

            // If we are trying to compare a letter to a number, we want the number to come first
			if (codex.Length > 0 && codey.Length > 0) {
				// A code starting with a letter sorts before one starting with a digit, so "D0120"
				// comes before "0120". Otherwise the comparison ignores case.
				if (!char.IsDigit(codex[0]) && char.IsDigit(codey[0])) {
					return -1;
				} else if (char.IsDigit(codex[0]) && !char.IsDigit(codey[0])) {
					return 1;
				}
			}

            // Oh whatevs, we just have two numbers or some other unknown scenario
			return string.Compare(codex, codey, true);
		}
		#endregion


		/// <summary>
		/// A class which is used to search a given arraylist in a binary way.
		/// </summary>
		private class ListBinarySearcher {
			// The comparer delegate, which will be set by the caller.  
			public delegate int Comparer(ProcedureCodeRecord testValue, object testKey);
 
			// In the interest of performance, these instance variables are set as statics, because 
			// a binary search of a large ArrayList could potentially call FindIt thousands of times.  
			// It's not a good idea to allocate memory that often, so all related values are placed here.
			private static IList<ProcedureCodeRecord> _sortedCollection;
			private static int _currentPosition;
			private static int _backwardPosition;
			private static int _forwardPosition;
			/// <summary>
			/// As in the search state above, these catch a position that repeats, and the search
			/// stops there.
			/// </summary>
			private static int _previousTooLowPosition;     // If this is ever less than the current position, then we can exit, since that
			private static int _previousTooHighPosition;     // If this is ever more than the current position, then we can exit, since that
			private static object _key;        // The search key, which is the self object in the the delegate.
      
			/// <summary>
			/// Performs a binary search of the supplied List.  This is a specialized function that sets the starting position to 
			/// perform the search at the middle of the List.
			/// </summary>
			/// <param name="sortedCollection">The sorted List to search.</param>  
			/// <param name="cmpfunc">The comparer delegate, which specifies how to compare values with each node.</param>  
			/// <param name="testKey">Shared data between the FindIt and cmpfunc.  It specifies the value we're searching for in the List</param>     
			public static ProcedureCodeRecord FastFind(IList<ProcedureCodeRecord> sortedCollection, Comparer cmpfunc, object testKey) {
				if (sortedCollection.Count == 0) {
					return null;
				}
				return FastFind(sortedCollection, cmpfunc, testKey, sortedCollection.Count / 2);
			}

			/// <summary>
			/// Performs a binary search of the supplied ArrayList at the specifed starting position.
			/// </summary>
			/// <param name="sortedCollection">The sorted List to search.</param>  
			/// <param name="cmpfunc">The comparer delegate, which specifies how to compare values with each node.</param>  
			/// <param name="testKey">Shared data between the FindIt and cmpfunc.  It specifies the value we're searching for in the ArrayList</param>     
			public static ProcedureCodeRecord FastFind(IList<ProcedureCodeRecord> sortedCollection, Comparer cmpfunc, object testKey, int startingPostion) {
				// Initializing the instance variables
				_currentPosition = startingPostion;
				_backwardPosition = 0;
				_forwardPosition = sortedCollection.Count - 1;
				_key = testKey;
				_sortedCollection = sortedCollection;
				_previousTooLowPosition = int.MinValue;  // We must first set this to an invalid number outside the normal range
				_previousTooHighPosition = int.MaxValue;    // We must first set this to an invalid number outside the normal range
        
				return FindIt(cmpfunc);
			}

			/// <summary>
			/// FindIt is a recursive method which performs the next step in the binary search. If we run out of places
			/// to search, or a match is never found, it returns null, otherwise returns the ProcedureCodeRecord object
			/// that matches the search.
			/// </summary>
			/// <param name="cmpfunc">A comparer object, which contains the key to search with.</param> 
			private static ProcedureCodeRecord FindIt(Comparer cmpfunc) {
				// This search state is static too and shared by all callers, so concurrent lookups
				// are unsafe here as well.
				int compareResult = cmpfunc(_sortedCollection[_currentPosition], _key);
				if (compareResult == 0) {
					// We found it! return the value
					return _sortedCollection[_currentPosition];
				} else if (compareResult < 0) {
					// The value at the current position is too low in terms of alphanumeric order, 
					// so search toward the end of the ArrayList.
					if (_forwardPosition == _currentPosition) {
						// There are no more places to search, and we never found a match.  Return null.
						return null;
					}
					// Let's alter the boundaries, so that future searches skip this position, and redundant positions.
					_backwardPosition = _currentPosition ;
					// Now calulate a new position in the ArrayList to search
					_currentPosition = (((_forwardPosition - _currentPosition) + 1) / 2) + _currentPosition;
					// What if we've already been this low?  If that's the case, search impossible
					if (_previousTooLowPosition == _currentPosition) {
						return null;
					}
					// Ok, we're cool.  Record the previous huge position, and keep searching.
					_previousTooLowPosition =_currentPosition ;
					return FindIt(cmpfunc);
				} else {
					// The value at the current position is too high in terms of alphanumeric order, 
					// so search toward the front of the ArrayList.
					if (_currentPosition == _backwardPosition) {
						// There are no more places to search, and we never found a match.  Return null.
						return null;
					}
					// Let's alter the boundaries, so that future searches skip this position, and redundant positions.
					_forwardPosition = _currentPosition;
					// Now calulate a new position in the ArrayList to search
					_currentPosition = _currentPosition - (((_currentPosition - _backwardPosition) + 1) / 2);
					// Ok, we're cool.  Record the previous huge position, and keep searching.
					if (_previousTooHighPosition == _currentPosition) {
						// Landing again on a position already reached while moving down means the
						// key is absent.
						return null;
					}
					_previousTooHighPosition = _currentPosition;
					return FindIt(cmpfunc);
				}//test
			}//method
		}//private class
		#endregion

		#region IPOAssist Members
		public event InfoChanged InfoChangedEvent;

		public void OnInfoChanged(POAEventArgs e) {
			if (!_dontFireTheEvent && this.InfoChangedEvent != null) {
				this.InfoChangedEvent(this, e);
			}
		}
		
		/// <summary>
		/// Clears the members of this object and optionally fires an infochanged event with the reason of ObjectCleared
		/// </summary>
		/// <param name="FireClearEvent">Whether or not to fire the infochanged event with the reason of ObjectCleared.</param>
		public void Clear(bool FireClearEvent) {
			// Only _procedureCodes is cleared; the ADA-sorted copy stays until the next LoadAll
			// replaces it.
			this._procedureCodes = null;
			if (FireClearEvent) {
				this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
			}
		}

		/// <summary>
		/// Refreshes the data in this object as if it just loaded (lazy load).
		/// </summary>
		/// <remarks>
		/// Clears the members of this object and fires an infochanged event with the reason of
		/// <see cref="EInfoChangedReason.ObjectRefreshed"/>.
		/// </remarks>
		public void Refresh() {
			this.Refresh(null);
		}

		/// <summary>
		/// Refreshes the data in this object as if it just loaded (lazy load).
		/// </summary>
		/// <remarks>
		/// Clears the members of this object and fires an infochanged event with the reason of
		/// <see cref="EInfoChangedReason.ObjectRefreshed"/>.
		/// </remarks>
		public void Refresh(Connection con) {
			// Suppresses the ObjectCleared event from Clear so listeners receive only
			// ObjectRefreshed.
			_dontFireTheEvent = true;
			this.Clear(false);
			_dontFireTheEvent = false;
			this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}
		#endregion

		#region IComparer<ProcedureCodeRecord> Members
		public int Compare(ProcedureCodeRecord x, ProcedureCodeRecord y) {
            // We need to do customize searching based on ADA code or not
			if (this._sortByProcCode) {
				// Compares the two ids directly instead of subtracting them, which could overflow
				// for ids of opposite sign.
				if (x.CodeId == y.CodeId) {
					return 0;
				}
                    
                if (x.CodeId < y.CodeId) {
					return -1;
				}

                return 1;
            }
			return ProcedureCodes.CompareAdaCodeString(x.ADACode, y.ADACode);
        }

		#endregion

		#region IPOAssistInfoChanging Members
		/// <summary>
		/// An event that is fired just before the loading or changing of POAsssit info
		/// </summary>
		public event CancelablePOAssistEventHandler InfoChangingEvent;
		/// <summary>
		/// Fires the event to notify any subscribers that POAssist info is about to change or be lazy loaded
		/// </summary>
		/// <param name="e">An event arguments object that can cancel firing of the event, or store the reason</param>
		public void OnInfoChanging(POAssistCancelEventArgs e) {
			if (this.InfoChangingEvent != null) {
				this.InfoChangingEvent(this, e);
			}
		}

		#endregion
	}



	/// <summary>
	/// This class abstracts out the idea of multiple collections. Basically
	/// this generic class stitches together two record collections
	/// </summary>
	public class DisplayCollection : IList, IListSource, IMetaDataCollection {

		/// <summary>
		/// This holds the info that data bindings need to know about the stored data.
		/// </summary>
		private IMetaDataCollection _metaData;
		/// <summary>
		/// This is the underlying <code>IList</code> collection that the functions of this
		/// class will use.
		/// </summary>
		private IList _list;

		/// <summary>
		/// Construct the DisplatCollection using a list-derived objet.
		/// </summary>
		public DisplayCollection(IList objectArray) {
			// Wraps the given list without copying it, so changes made through this class alter
			// the caller's list.
			this.populate(objectArray);
		}

		/// <summary>
		/// This private function is used by the constructors to initialize the object properly.
		/// </summary>
		private void populate(IList objectArray) {
			this._list = objectArray;
			
			// Check if the function passed in already has a MetaDataCollection
			if (this._list is IMetaDataCollection) {
				this._metaData = (IMetaDataCollection)this._list;
			} else if(this._list.Count > 0 && this._list[0] is IMetaDataCollection) {
				this._metaData = (IMetaDataCollection)this._list[0];
			}
		}

		#region MetaData Stuff
		/// <summary>
		/// Getter/Setter to access/set the <see cref="MetaDataCollection"/> of the
		/// current <code>DisplayCollection</code>.
		/// </summary>
		public IMetaDataCollection MetaData {
			get {
				return this._metaData;
			}
			set {
				this._metaData = value;
			}
		}

		#endregion
		#region Hover Help

		/// <summary>
		/// Appends the items of the given list to this display collection.
		/// </summary>
		public void Append(IList appendStuff) {
			if (appendStuff != null && appendStuff.Count > 0) {
				foreach (object obj in appendStuff) {
					this.Add(obj);
				}
			}
		}
		#endregion

		#region IList Members

		public bool IsReadOnly {
			get {
				if (this._list != null) {
					return this._list.IsReadOnly;
				} else {
					return false;
				}
			}
		}

		public object this[int index] {
			get {
				if (this._list != null) {
					return this._list[index];
				} else {
					return null;
				}
			}
			set {
				if (this._list != null) {
					this._list[index] = value;
				}
			}
		}

		public void RemoveAt(int index) {
			if (this._list != null) {
				this._list.RemoveAt(index);
			}
		}

		public void Insert(int index, object value) {
			if (this._list != null) {
				this._list.Insert(index, value);
			}
		}

		public void Remove(object value) {
			if (this._list != null) {
				this._list.Remove(value);
			}
		}

		public bool Contains(object value) {
			if (this._list != null) {
				return this._list.Contains(value);
			} else {
				return false;
			}
		}

		public void Clear() {
			if (this._list != null) {
				this._list.Clear();
			}
		}

		public int IndexOf(object value) {
			if (this._list != null) {
				return this._list.IndexOf(value);
			} else {
				// With no list, IndexOf returns 0 rather than -1, which reads as a match at the
				// first position.
				return 0;
			}
		}

		public int Add(object value) {
			if (this._list != null) {
				return this._list.Add(value);
			} else {
				return 0;
			}
		}

		public bool IsFixedSize {
			get {
				if (this._list != null) {
					return this._list.IsFixedSize;
				} else {
					return false;
				}
			}
		}

		#endregion

		#region ICollection Members

		public bool IsSynchronized {
			get {
				if (this._list != null) {
					return this._list.IsSynchronized;
				} else {
					return false;
				}
			}
		}

		public int Count {
			get {
				if (this._list != null) {
					return this._list.Count;
				} else {
					return 0;
				}
			}
		}

		public void CopyTo(Array array, int index) {
			if (this._list != null) {
				this._list.CopyTo(array, index);
			}
		}

		public object SyncRoot {
			get {
				if (this._list != null) {
					return this._list.SyncRoot;
				} else {
					return null;
				}
			}
		}

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator() {
			if (this._list != null) {
				return this._list.GetEnumerator();
			} else {
				// With no list, this returns null, so a foreach over the collection throws.
				return null;
			}
		}

		#endregion

		#region IListSource Members

		/// <summary>
		/// This simple function will return the InternalArray contained in this object.
		/// </summary>
		/// <returns>The InternalArray</returns>
		public IList GetList() {
			return this._list;
		}

		public bool ContainsListCollection {
			get {
				if (this._list != null) {
					return true;
				} else {
					return false;
				}
			}
		}

		#endregion

		#region IMetaDataCollection Members

		/// <summary>
		/// This will query the MetaData table for the information contained in this displaycollection
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public object QueryMetaData(EMetaDataType type) {
			if (this._metaData != null) {
				return this._metaData.QueryMetaData(type); 
			} else { 
				return null; 
			} 
		} 

		#endregion
	}
}
