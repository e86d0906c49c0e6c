using System;
using System.Collections;
using Rallato.Perio.Common;
using Rallato.Common.Mouth;
using Brivino.Logging;

namespace Rallato.Perio.Trails{

	/// <summary>
	/// A cursor trail is the ordered list of grid cells the keyboard walks, built from the script
	/// with skipped teeth removed, plus a full list of legal cells used for row and column moves.
	/// </summary>
	public class Trail:Rallato.Perio.Common.ITrail{

		private static readonly Brivino.Logging.ILog log = Brivino.Logging.Logging.MakeLogger(typeof(Trail));

		#region private instance fields
			private ArrayList cursorPositions;
			/// <summary>
			/// Cleared at the end of ComputeCursorPositionList; set again by any change to the
			/// script, skip or tooth conditions.
			/// </summary>
			private bool dirty;					//current cursorPosition object should be recomputed

			private Rallato.Perio.Common.IScript _script;

			//we need two cursor position lists. One that contains all cursor positions
			//and one that contains only cursors that fit the criteria established by
			//the Skip code.
			private System.Collections.ArrayList allCursorPositions;
			/// <summary>
			/// Only a new script marks this list stale; InjectSkip does not, so the full list keeps
			/// the skip state in force when it was last built.
			/// </summary>
			private bool allCursorPositionsDirty;

			private Rallato.Perio.Common.ISkip _skip;		//what to skip - whole mouth, singles, etc.

			private Rallato.Common.Mouth.IPerioMouthFilter _toothConditions;

		#endregion instance fields

		#region private methods
		private void init(){
			dirty = true;
			allCursorPositionsDirty = true;
			cursorPositions = new ArrayList();
			allCursorPositions = new ArrayList();
		}//init()
		#endregion private methods

		#region public methods

		/// <summary>
		/// Default constructor - starts with the standard script
		/// </summary>
		public Trail(){
			init();
			_script = new StandardScript();
		}//Trail()

		/// <summary>
		/// replaces current script
		/// </summary>
		public IScript Script{
			get{
				return _script;
			}
			set{
				if(value == null){
					throw new Exception("Cannot Set Script to null in Trail");
				}
				_script = value;
				dirty = true;
				allCursorPositionsDirty = true;
			}
		}

		/// <summary>
		/// Computes the CursorPositions that represent the Script currently in effect
		/// </summary>
		private void ComputeCursorPositionList(){
			if(!dirty){return;}
			int i;
			int j;
			Measure measure;
			// With no skip object nothing is filtered, but the case is logged as an error.
			bool skip = (Skip != null);

			if(!skip){
				log?.Error("Invalid skip state in ComputeCursorPositionList");
			}
			
			PathIterator p = new PathIterator(Skip, Script);
			cursorPositions.Clear();

			for(i = 0; i < Script.Length; i++){
				// Order of the result follows the script first and then each path, so indexes
				// match the walking order of the script.
				if(!skip || !Skip.ShouldSkip(p[i].ToothPosition)){
					for(j = 0; j < p[i].ThePath.Length; j++){
						Rallato.Perio.Common.IToothSidePath tsp = p[i];
						measure = tsp.ThePath[j].Measuring;
						bool letters = Script.LettersTrail;
						Laterality laterality = tsp.ThePath[j].Position;
						int row = RowDescriptor.ComputeRowNumber(measure, tsp.Side, tsp.ToothPosition);
						int column = ColumnDescriptor.ComputeColumnNumber(laterality, tsp.ToothPosition);
						CursorPosition cp = new CursorPosition(tsp.ToothPosition, tsp.Side, laterality,
							measure, letters, row, column);
						cursorPositions.Add(cp);
					}//for j
				}//if
			}//for i


			// nothing left after skipping - fall back to the first position of the path
			if(cursorPositions.Count == 0){
				Rallato.Perio.Common.IToothSidePath tsp = p[0];
				measure = tsp.ThePath[0].Measuring;
				bool letters = Script.LettersTrail;
				Laterality laterality = tsp.ThePath[0].Position;
				int row = RowDescriptor.ComputeRowNumber(measure, tsp.Side, tsp.ToothPosition);
				int column = ColumnDescriptor.ComputeColumnNumber(laterality, tsp.ToothPosition);
				CursorPosition cp = new CursorPosition(tsp.ToothPosition, tsp.Side, laterality,
					measure, letters, row, column);
				cursorPositions.Add(cp);
			}



			dirty = false;
		}//ComputeCursorPositionList()

		/// <summary>
		/// Computes a list of all legal cursor positions for the teeth that are not skipped.
		/// </summary>
		private void ComputeAllLegalNumericPositionsList(){
			if(!allCursorPositionsDirty){return;}
			bool skip;
			// Every tooth, measure, side and laterality: 4 measures x 2 sides x 3 lateralities
			// gives 24 cells per tooth, 768 for 32 unskipped teeth.
			Measure[] measures = new Measure[]{Measure.Facial,Measure.Gingival, Measure.MGJ, Measure.CAL};
			ToothSide[] toothSides = {ToothSide.Facial, ToothSide.Lingual};
			Laterality[] laterality = {Laterality.Mesial, Laterality.Central, Laterality.Distal};

			skip = (Skip != null);

			allCursorPositions.Clear();
			for(byte Ip = 1; Ip <= 32; Ip++){
				if(!skip || !Skip.ShouldSkip(Ip)){
					foreach(Measure measure in measures){
						foreach(ToothSide side in toothSides){
							foreach( Laterality bait in laterality){
								int row = RowDescriptor.ComputeRowNumber(measure, side, Ip);
								int column = ColumnDescriptor.ComputeColumnNumber(bait, Ip);
								// Always marks letters true, unlike the script trail which takes
								// LettersTrail from the script.
								CursorPosition cp = new CursorPosition(Ip, side, bait, measure, /*letters*/ true, row, column);
								allCursorPositions.Add(cp);
							}//In laterality
						}//In toothSide
					}//In measures
				}//if !skip...
			}//for(int Ip = 1...
			allCursorPositionsDirty = false;
		}//ComputeAllLegalNumericPositionsList

		/// <summary>
		/// returns the CursorPosition at a specified index
		/// </summary>
		public CursorPosition this[int index]{
			get{
				ComputeCursorPositionList();
				// Only the upper bound is checked; a negative index throws from ArrayList instead.
				if(index >= cursorPositions.Count){
					throw new Exception("Out of range CursorPosition");
				}
				return (CursorPosition)cursorPositions[index];
			}
		}//this

		public CursorPosition ResumeCursorPosition{
			get;
			set;
		}

		/// <summary>
		/// Determines if a cursorPosition matches a position in this Trail.
		/// </summary>
		/// <param name="cursorPosition">cursor position</param>
		/// <returns>true if it matches, false if not</returns>
		public bool IsCursorOnScript(CursorPosition cursorPosition){
			bool found = false;
			// Reads the list without recomputing, so it can answer from a stale trail until
			// something else forces a rebuild.
			foreach(CursorPosition cp in cursorPositions){
				if(cp.Measurement == cursorPosition.Measurement
					&& cp.ToothPosition == cursorPosition.ToothPosition
					&& cp.Laterality == cursorPosition.Laterality
					&& cp.Side == cursorPosition.Side){
					found = true;
					break;
				}//if
			}//foreach		
			return found;
		}//IsCursorOnScript

		/// <summary>
		/// Length of this cursor trail
		/// </summary>
		public int Length{
			get{
				ComputeCursorPositionList();
				return cursorPositions.Count;
			}
		}//Length

		private Rallato.Perio.Common.ISkip Skip{
			get{
				return _skip;
			}
		}//Skip

		/// <summary>
		/// Injected skip - cursor trail will skip teeth not running that malocclusion.
		/// </summary>
		/// <param name="skip">the skip object</param>
		public void InjectSkip(Rallato.Perio.Common.ISkip skip){
			_skip = skip;
			// Only the script trail is rebuilt; the full legal list is left as it was.
			dirty = true;
		}//InjectSkip

		/// <summary>
		/// Toggles the tooth side (e.g. facial to lingual/palatal) at the current position
		/// </summary>
		public CursorPosition ToggleSide(CursorPosition position){
			ComputeAllLegalNumericPositionsList();
			// Every side other than Facial becomes Facial.
			ToothSide toothSide = (position.Side == Rallato.Perio.Common.ToothSide.Facial) ? Rallato.Perio.Common.ToothSide.Lingual : Rallato.Perio.Common.ToothSide.Facial;
			int row = RowDescriptor.ComputeRowNumber(position.Measurement, toothSide, position.ToothPosition);
			return new CursorPosition(position.ToothPosition, toothSide, position.Laterality, position.Measurement, row, position.Column);
		}//ToggleSide()

		/// <summary>
		/// Find cursorPosition @ previous tooth
		/// </summary>
		public CursorPosition PreviousTooth(CursorPosition position){
			byte tooth = position.ToothPosition;
			ToothSide side = position.Side;
			CursorPosition p;

			p = Prev(position);
			// Steps back past the rest of the current tooth and side, then past the whole previous
			// group, and finally NextTooth moves forward to that group's first cell. The position
			// != p checks stop the loop after a full wrap or when the position is not on the
			// trail.
			while(position != p && (tooth == p.ToothPosition && side == p.Side)){
				p = Prev(p);
			}
			tooth = p.ToothPosition;
			side = p.Side;
			p = Prev(p);
			while(position != p && (tooth == p.ToothPosition && side == p.Side)){
				p = Prev(p);
			}

			return NextTooth(p);
		}//PreviousTooth()

		/// <summary>
		/// Find cursorPosition @ next tooth
		/// </summary>
		public CursorPosition NextTooth(CursorPosition position){
			byte tooth = position.ToothPosition;
			ToothSide side = position.Side;
			CursorPosition p;
			p = Next(position);
			// Stops at the first cell of another tooth or side; on a trail holding one tooth and
			// side it wraps back to the starting position.
			while(position != p && (tooth == p.ToothPosition && side == p.Side)){
				p = Next(p);
			}
			return p;
		}//NextTooth()

		/// <summary>
		/// Go to cursorPosition @ left tooth
		/// </summary>
		public CursorPosition LeftTooth(CursorPosition position){
			try{
				CursorPosition newPosition = position;
					// Upper teeth 2 to 16 step down, lower teeth 17 to 31 step up, each a whole
					// tooth of three columns to the left; teeth 1 and 32 stay put.
					if(newPosition.ToothPosition < 17 && newPosition.ToothPosition > 1)
					{
						newPosition.ToothPosition--;
						newPosition.Column -= 3;
					}else if(newPosition.ToothPosition < 32 && newPosition.ToothPosition > 16)
					{
						newPosition.ToothPosition++;
						newPosition.Column -= 3;
					}
				return newPosition;
			}catch{}
			return position;
		}//LeftTooth()

		/// <summary>
		/// Go to cursorPosition @ right tooth
		/// </summary>
		public CursorPosition RightTooth(CursorPosition position){
			try{
				CursorPosition newPosition = position;
					// Upper teeth below 16 step up and lower teeth above 17 step down; 16 and 17
					// sit at the right edge.
					if(newPosition.ToothPosition < 16)
					{
						newPosition.ToothPosition++;
						newPosition.Column += 3;
					}else if(newPosition.ToothPosition > 17)
					{
						newPosition.ToothPosition--;
						newPosition.Column += 3;
					}
			}catch{}
			return position;
		}//RightTooth()

		/// <summary>
		/// From current position, go to first cursorPosition for tooth. 
		/// </summary>
		/// <param name="value">Tooth Number</param>
		/// <param name="currentPosition">position whose side is kept</param>
		public CursorPosition ComputeFirstPositionForTooth(byte value, CursorPosition currentPosition){
			CursorPosition thisPosition = currentPosition;
			// Returns the first trail cell of that tooth on the same side, in trail order; if none
			// exists the given position is returned unchanged.
			foreach(CursorPosition position in cursorPositions){
				if(position.ToothPosition == value && position.Side == thisPosition.Side){
					return position;
				}//if
			}
			return currentPosition;
		}//ComputeFirstPositionForTooth()

		/// <summary>
		/// Implements blanking of some laterality/side/malocclusion measure combinations.
		/// </summary>
		public Rallato.Common.Mouth.IPerioMouthFilter ToothConditions{
			get{
				if(_toothConditions == null ){
					throw new Exception("not initialized");
				}
				return _toothConditions;
			}
			set{
				// Setting the same object again does not force a rebuild.
				if(value!=_toothConditions){
					_toothConditions = value;
					dirty = true;
				}
			}
		}//ToothConditions

		/// <summary>
		/// Find index of cursorPosition
		/// </summary>
		/// <returns>index of cursorPosition</returns>
		public int IndexOf(CursorPosition position){
			ComputeCursorPositionList();
			int index = 0;
			foreach(CursorPosition p in cursorPositions)
			{
				if(position.ToothPosition == p.ToothPosition
					&& position.Side == p.Side
					&& position.Laterality == p.Laterality
					&& position.Measurement == p.Measurement
					)
				{
					return index;
				}
				index++;
			}//foreach
			return -1;
		}//IndexOf


		public CursorPosition GetCursorPositionFromCursorPositions(int indexOfCursor){
			// Does not recompute first, so it can read a stale list or throw if the index is out
			// of range.
			return(CursorPosition)cursorPositions[indexOfCursor];
		}

		/// <summary>
		/// Compute initial cursorPosition in script
		/// </summary>
		public CursorPosition ComputeFirstPosition(){
			ComputeCursorPositionList();
			// The trail is built before this check, so a null script fails earlier in the build.
			if(_script == null || _script.Length == 0){
				throw new Exception("Script not initialized in ComputeFirstPosition");
			}
			// Also records where to resume on the trail.
			ResumeCursorPosition = (CursorPosition)cursorPositions[0];
			return ResumeCursorPosition;
		}//ComputeFirstPosition()

		/// <summary>
		/// Choose the current script in the static ScriptManager Instance
		/// </summary>
		public void ChooseScript(ScriptName scriptName){
			IScriptManager sm = ScriptManager.GetScriptManager();
			Script = sm.GetScript(scriptName);
		}//ChooseScript

		/// <summary>
		/// Inject preferences implementing IPathScriptPreferences to
		/// this Trail and dependent Classes (PathManager).
		/// </summary>
		public void InjectPreferencesProvider(IPathScriptPreferences prefs){
			ScriptManager.InjectPathScriptPreferencesProvider(prefs);
		}

		private int CurrentInRowList(CursorPosition current){
			int row = current.Row;
			ComputeAllLegalNumericPositionsList();
			rowList = new ArrayList();
			foreach(CursorPosition cursorPosition in allCursorPositions){
				// Calls Skip directly, so this throws when no skip object has been injected.
				if(cursorPosition.Row == row && !Skip.ShouldSkip(cursorPosition.ToothPosition)){
					rowList.Add(cursorPosition);
				}//if
			}//foreach
			CompareCursorPositionColumns rowListComparer = new CompareCursorPositionColumns();
			rowList.Sort(rowListComparer);
			return rowList.BinarySearch(current, rowListComparer);
		}//CurrentInRowList

		/// <summary>
		/// NOTE: Cusp Measurements buggy
		/// </summary>
		public CursorPosition Right(CursorPosition current){
			CursorPosition result = current;
			switch(current.Laterality){
				case Laterality.Distal:
					result.Laterality = Laterality.Central;
					result.Column++;
					break;
				case Laterality.Central:
					result.Laterality = Laterality.Mesial;
					result.Column++;
					break;
				case Laterality.Mesial:
					if(current.ToothPosition == 16 || current.ToothPosition == 17) {/*do nothing*/}
					else {
						result.Laterality = Laterality.Distal;
						result.Column++;
						if(current.ToothPosition > 16){result.ToothPosition--;}
						else{result.ToothPosition++;}
					}
					break;
			}//switch
			return result;
		}//Right

		/// <summary>
		/// Mirror of Right: 1 and 32 are the left edge when on the distal (left) cell.
		/// </summary>
		public CursorPosition Left(CursorPosition current){
			CursorPosition result = current;
			switch(current.Laterality){
				case Laterality.Mesial:
					result.Laterality = Laterality.Central;
					result.Column--;
					break;
				case Laterality.Central:
					result.Laterality = Laterality.Distal;
					result.Column--;
					break;
				case Laterality.Distal:
					if(current.ToothPosition == 1 || current.ToothPosition == 32) {/*do nothing*/}
					else {
						result.Laterality = Laterality.Mesial;
						result.Column--;
						if(current.ToothPosition > 16){result.ToothPosition++;}
						else{result.ToothPosition--;}
					}
					break;
			}//switch
			return result;
		}//Left

		private int CurrentInColList(CursorPosition current){
			ComputeAllLegalNumericPositionsList();
			int col = current.Column;
			colList = new ArrayList();
			foreach(CursorPosition cursorPosition in allCursorPositions){
				if(cursorPosition.Column == col && !Skip.ShouldSkip(cursorPosition.ToothPosition)){
					colList.Add(cursorPosition);
				}//if
			}//foreach
			CompareCursorPositionRows colListComparer = new CompareCursorPositionRows();
			colList.Sort(colListComparer);
			return colList.BinarySearch(current, colListComparer);
		}//CurrentInColList()

		public CursorPosition Down(CursorPosition current){
			CursorPosition result = current;
			// On the upper facial side and the lower lingual side measures go down in the order
			// Facial, Gingival, CAL, MGJ; past MGJ the cursor jumps 8 rows to the other side of
			// the same tooth. On the other sides the order is reversed.
			if( (current.Side == ToothSide.Facial && current.ToothPosition <= 16)
				|| (current.Side == ToothSide.Lingual && current.ToothPosition > 16)){
				switch(current.Measurement){
					case Measure.Facial:
						result.Measurement = Measure.Gingival;
						result.Row++;
						break;
					case Measure.Gingival:
						result.Measurement = Measure.CAL;
						result.Row++;
						break;
					case Measure.CAL:
						result.Measurement = Measure.MGJ;
						result.Row++;
						break;
					case Measure.MGJ:
						result.Row += 8;
						result.Side = (current.ToothPosition > 16) ? ToothSide.Facial : ToothSide.Lingual;
						break;
				}//switch
			}else{
				switch(current.Measurement){
					case Measure.MGJ:
						result.Measurement = Measure.CAL;
						result.Row++;
						break;
					case Measure.CAL:
						result.Measurement = Measure.Gingival;
						result.Row++;
						break;
					case Measure.Gingival:
						result.Measurement = Measure.Facial;
						result.Row++;
						break;
					case Measure.Facial:
						// From the bottom row of an upper tooth this crosses to the lower arch;
						// lower teeth stay put.
						if(current.ToothPosition <= 16){
							result = ToggleArch(current);
						}
						break;
				}
			}// DOWN //
			return result;
		}//Down()

		public CursorPosition Up(CursorPosition current){
			CursorPosition result = current;
			if( (current.Side == ToothSide.Facial && current.ToothPosition <= 16)
				|| (current.Side == ToothSide.Lingual && current.ToothPosition > 16)){
				switch(current.Measurement){
					case Measure.MGJ:
						result.Measurement = Measure.CAL;
						result.Row--;
						break;
					case Measure.Gingival:
						result.Measurement = Measure.Facial;
						result.Row--;
						break;
					case Measure.CAL:
						result.Measurement = Measure.Gingival;
						result.Row--;
						break;
					case Measure.Facial:
						// Crosses to the upper arch only from a lower tooth.
						if(current.ToothPosition > 16){
							result = ToggleArch(current);
						}
						break;
				}//switch
			}else{
				switch(current.Measurement){
					case Measure.Facial:
						result.Measurement = Measure.Gingival;
						result.Row--;
						break;
					case Measure.CAL:
						result.Measurement = Measure.MGJ;
						result.Row--;
						break;
					case Measure.Gingival:
						result.Measurement = Measure.CAL;
						result.Row--;
						break;
					case Measure.MGJ:
						result.Row -= 8;
						current.Side = (current.ToothPosition <= 16) ? ToothSide.Facial
							: ToothSide.Lingual;
						break;
				}
			}// UP //
			return result;
		}//Up()

		public CursorPosition Next(CursorPosition current){
			int index = IndexOf(current);
			// A position not on the trail is returned unchanged; the last cell wraps to the first.
			if(index == -1){
				return current;
			}else{
				if(index == Length - 1){
					return this[0];
				}else{
					return this[++index];
				}
			}
		}//Next()

		public CursorPosition Prev(CursorPosition current){
			int index = IndexOf(current);
			if(index == -1){
				return current;
			}else{
				// The first cell wraps to the last.
				if(index == 0){
					return this[Length - 1];
				}else{
					return this[--index];
				}
			}
		}//Prev()

		/// <summary>
		/// go across the mouth - to the corresponding point one tooth away
		/// </summary>
		public CursorPosition ToggleArch(CursorPosition position){
			ComputeAllLegalNumericPositionsList();
			// Mirrors the tooth across arches: tooth 3 becomes 30, tooth 16 becomes 17. Side,
			// laterality, measure and column are kept; only the row is recomputed.
			byte tooth = (byte)(33 - position.ToothPosition);
			int row = RowDescriptor.ComputeRowNumber(position.Measurement, position.Side, tooth);
			return new CursorPosition(tooth , position.Side, position.Laterality, position.Measurement, row, position.Column);
			 
		}//ToggleArch

		/// <summary>
		/// Type of recalculation - Whole mouth, CEJ-MGJ, CAL
		/// </summary>
		public Rallato.Perio.Common.RecalculationType Calculation{
			set{
				Script.Recalculation = value;
			}//set
			get{
				return Script.Recalculation;
			}//get
		}//Calculation

		/// <summary>
		/// Forces a rebuild now rather than on next read.
		/// </summary>
		public void RefreshCursorPositionList(){
			dirty = true;
			ComputeCursorPositionList();
			dirty = false;
		}
		#endregion public methods

		#region private instance data

		#region temporary comparers and row/column/diagonal lists - VERY IMPORTANT!
		/// <summary>
		/// (private instance member) - column (x) ** must sort ***
		/// </summary>
		private ArrayList rowList;

		/// <summary>
		/// (private instance member) row (y) ** must sort ***
		/// </summary>
		private ArrayList colList;

		#endregion temporary comparers and row/column/diagonal lists - VERY IMPORTANT!		
		#endregion private instance data
	}//class Trail
}//Rallato.Perio.Trails
