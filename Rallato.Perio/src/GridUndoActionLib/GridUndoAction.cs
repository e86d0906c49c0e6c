namespace GridUndoActionLib
{
	using System;
	using System.Collections.Generic;
	using Rallato.Perio.Common;

	/// <summary>
	/// Base class for the grid undo actions.
	/// </summary>
	[Serializable]
	public abstract class GridUndoAction
	{
		/// <summary>
		/// Cursor position
		/// </summary>
		protected CursorPosition _CursorPos;
		/// <summary>
		/// Measure 
		/// </summary>
		protected Measure _measurement;
		/// <summary>
		/// Tooth position
		/// </summary>
		protected byte _toothPosition;
		/// <summary>
		/// Tooth laterality
		/// </summary>
		protected Laterality _laterality;
		/// <summary>
		/// Tooth side
		/// </summary>
		protected ToothSide _side;

		/// <summary>
		/// Old data
		/// </summary>
		protected eFlag _eOldValue;
		/// <summary>
		/// Numeric half of the old entry. It pairs with _eOldValue, and the two together are the
		/// value before the change.
		/// </summary>
		protected int _nOldValue;

		/// <summary>
		/// New Data
		/// </summary>
		protected eFlag _eNewValue;
		/// <summary>
		/// Numeric half of the new entry, paired with _eNewValue in the same way.
		/// </summary>
		protected int _nNewValue;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="CursorPos"></param>
		/// <param name="measurement"></param>
		/// <param name="toothPosition"></param>
		/// <param name="laterality"></param>
		/// <param name="toothSide"></param>
		/// <param name="eOldValue"></param>
		/// <param name="nOldValue"></param>
		/// <param name="eNewValue"></param>
		/// <param name="nNewValue"></param>
		public GridUndoAction( CursorPosition CursorPos, Measure measurement, byte toothPosition, Laterality laterality, ToothSide toothSide, eFlag eOldValue, int nOldValue, eFlag eNewValue, int nNewValue )
		{
			// Values are stored as given with no checks, so an action whose old and new pairs are
			// equal is still recorded.
			_CursorPos = CursorPos;
			_measurement = measurement;
			_toothPosition = toothPosition;
			_laterality = laterality;
			_side = toothSide;
			_eOldValue = eOldValue;
			_nOldValue = nOldValue;
			_eNewValue = eNewValue;
			_nNewValue = nNewValue;
		}

		/// <summary>
		/// CursorPos
		/// </summary>
		public CursorPosition CursorPos
		{
			get
			{
				return _CursorPos;
			}
		}

		/// <summary>
		/// Measure
		/// </summary>
		public Measure Measurement
		{
			get
			{
				return _measurement;
			}
		}

		/// <summary>
		/// Tooth Position
		/// </summary>
		public byte ToothPosition
		{
			get
			{
				return _toothPosition;
			}
		}

		/// <summary>
		/// Tooth Laterality
		/// </summary>
		public Laterality Laterality
		{
			get
			{
				return _laterality;
			}
		}

		/// <summary>
		/// Tooth Side
		/// </summary>
		public ToothSide ToothSide
		{
			get
			{
				return _side;
			}
		}

		/// <summary>
		/// Read old eValue
		/// </summary>
		public eFlag eOldValue
		{
			get
			{
				return _eOldValue;
			}
		}

		/// <summary>
		/// Read old eData to see if it's blanked 
		/// </summary>
		public bool IsOldBlank
		{
			get
			{
				// True only when the flag is exactly eFlag.blank; nOldValue is not consulted.
				if( eFlag.blank != _eOldValue )
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Read old data to see if it's bleeding
		/// </summary>
		public bool bOldValue
		{
			get
			{
				// True only for eFlag.bleeding. Every other flag, blank included, reads as false.
				if( eFlag.bleeding != _eOldValue )
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Read old value
		/// </summary>
		public int nOldValue
		{
			get
			{
				return _nOldValue;
			}
		}

		/// <summary>
		/// Read new eValue
		/// </summary>
		public eFlag eNewValue
		{
			get
			{
				return _eNewValue;
			}
		}

		/// <summary>
		/// Read new eValue to see if it's blanked
		/// </summary>
		public bool IsNewBlank
		{
			get
			{
				if( eFlag.blank != _eNewValue )
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Read new data to see if it's bleeding
		/// </summary>
		public bool bNewValue
		{
			get
			{
				if( eFlag.bleeding != _eNewValue )
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Read new value
		/// </summary>
		public int nNewValue
		{
			get
			{
				return _nNewValue;
			}
		}
	}

	/// <summary>
	/// DataEntryGridUndoAction class
	/// This class derives from GridUndoAction
	/// This is the measure data entry grid undo action
	/// </summary>
	[Serializable]
	public class DataEntryGridUndoAction : GridUndoAction
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DataEntryGridUndoAction( CursorPosition CursorPos, Measure measurement, byte toothPosition, Laterality laterality, ToothSide toothSide, eFlag eOldValue, int nOldValue, eFlag eNewData, int nNewValue )
			: base( CursorPos, measurement, toothPosition, laterality, toothSide, eOldValue, nOldValue, eNewData, nNewValue )
		{
		}
	}


	/// <summary>
	/// GridUndoActionPool class
	/// This is a class used to store all the undo actions
	/// </summary>
	[Serializable]
	public class GridUndoActionPool : System.Collections.Generic.IEnumerable<GridUndoAction>
	{
		/// <summary>
		/// List of GridUndoActions
		/// </summary>
		private List<GridUndoAction> GridUndoActions = new List<GridUndoAction>();


		/// <summary>
		/// Read the GridUndoAction at index
		/// </summary>
		public GridUndoAction this[int index]
		{
			get
			{
				// Entries are in insertion order. An index below zero, or at Count or beyond,
				// throws ArgumentOutOfRangeException.
				return GridUndoActions[index];
			}
		}


		/// <summary>
		/// Add a new GridUndoAction
		/// </summary>
		/// <param name="GridUndoAction"></param>
		public void Add( GridUndoAction GridUndoAction )
		{
			// Appends at the end, and null and duplicates are accepted. The pool is
			// [Serializable], so every added action, and every field type it holds, must be
			// serializable too.
			GridUndoActions.Add( GridUndoAction );
		}


		/// <summary>
		/// Insert a new GridUndoAction
		/// </summary>
		/// <param name="index"></param>
		/// <param name="GridUndoAction"></param>
		public void Insert( int index, GridUndoAction GridUndoAction )
		{
			// index may equal Count, which appends; anything outside 0..Count throws.
			GridUndoActions.Insert( index, GridUndoAction );
		}


		/// <summary>
		/// Remove a GridUndoAction at index
		/// </summary>
		/// <param name="index">Index</param>
		public void RemoveAt( int index )
		{
			// Later actions shift down by one, so indexes held for them become stale.
			GridUndoActions.RemoveAt( index );
		}


		/// <summary>
		/// Find the index of a GridUndoAction
		/// </summary>
		/// <param name="GridUndoAction">GridUndoAction</param>
		public int IndexOf( GridUndoAction GridUndoAction )
		{
			// GridUndoAction does not override Equals, so this matches by reference and returns -1
			// when the action is absent.
			return GridUndoActions.IndexOf( GridUndoAction );
		}


		/// <summary>
		/// Count property
		/// </summary>
		public int Count
		{
			get
			{
				return GridUndoActions.Count;
			}
		}


		/// <summary>
		/// GetEnumerator method
		/// </summary>
		/// <returns>GetEnumerator</returns>
		public IEnumerator<GridUndoAction> GetEnumerator()
		{
			// The cast boxes the list's struct enumerator. As with any List, calling Add, Insert
			// or RemoveAt during enumeration makes the next MoveNext throw
			// InvalidOperationException.
			return GridUndoActions.GetEnumerator();
		} 

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
