using System;
using System.Windows.Forms;

using Rallato.Perio.Common;
using Rallato.Perio.Trails;
using Infragistics.Win.UltraWinDock;
using Rallato.Controls;
using Rallato.Controls.Core.Text;
namespace Rallato.Perio.DataNavigator
{
	/// <summary>
	/// MainNavigator is the top represetation of the cursor position within the 
	/// Perio Chart. It has a PerioPaneNavigator that is linked to the Perio Pane and
	/// it has a PerioGridNavigation representation.
	/// </summary>
	public class MainNavigator : IMainNavigator, IDataPaneNavigation, INavigateDirections
	{
		#region Constructors
		public MainNavigator() { Trail = new Trail(); }
		#endregion
		
		
		#region IMainNavigation Members
		public IPerioGridNavigation Grid
		{ get { return _grid; } }

		public IPerioPaneNavigation Pane
		{ get { return _pane; } }

		public void InjectGrid(IPerioGridNavigation grid)
		{
			_grid = grid;
		}

		public void InjectPane(IPerioPaneNavigation pane)
		{
			_pane = pane;
		}

		public void InjectVoice(IMainVoice voice)
		{
			_voice = voice;
		}
		
		/// <summary>
		/// Take a string scriptName, ask the Trail to load that script and
		/// position the cursor to the beginning of the new script.
		/// </summary>
		/// <param name="scriptName">scriptName to be loaded.</param>
		/// <remarks>
		/// If the scriptName in not supported as one of the Trail's scripts,
		/// then Trail will post the offending scriptname and load the standard
		/// perio chaert script.
		/// </remarks>
		public void ChooseScript(ScriptName scriptName)
		{
			Trail.ChooseScript(scriptName);
			GoToScriptBegin();
		}

		/// <summary>
		/// Injects the MainNavigator with the Script and Skip implementations.  
		/// These are in reality a ScriptSkip class that subclasses both Trail and Skip.
		/// Therefore, they are injected at the same time.
		/// </summary>
		/// <param name="trail"></param>
		/// <param name="skip"></param>
		public void InjectTrailAndSkip(ITrail trail, ISkip skip)
		{
			// The new trail takes the skip before any position is computed; a default script is
			// chosen only when no position exists yet, and then the cursor is always moved to the
			// script start.
			Trail = trail;
			Trail.InjectSkip(skip);

			// See whether we need to choose a default script.
			if (CurrentPosition == null)
				ChooseScript(StandardScript.DefaultScriptName);

			// Position the cursor at new script begins.
			GoToScriptBegin();
		}

		/// <summary>
		/// Injects the MainNavigator with the Skip implementations.  
		/// This is in reality a ScriptSkip subclass.
		/// </summary>
		/// <param name="skip"></param>
		public void InjectSkip(ISkip skip)
		{
			// Unlike InjectTrailAndSkip, the cursor stays where it is unless no position existed
			// yet.
			Trail.InjectSkip(skip);

			// See whether we need to choose a default script.
			if (CurrentPosition == null)
				ChooseScript(StandardScript.DefaultScriptName);
		}

		/// <summary>
		/// Set the main cursor to the next position in the chosen script.
		/// </summary>
		public void NavigateNextInScript(bool resetResume)
		{
			CursorPosition next = Trail.Next(CurrentPosition);
			// The resume point is updated only for positions that are on the script; IndexOf
			// returns -1 for positions off the script.
			if (resetResume && Trail.IndexOf(next) != -1)
			{
				Trail.ResumeCursorPosition = next;
			}
			CurrentPosition = next;
		}

		public void InjectMainView(IMainView view)
		{
			_view = view;
		}

		/// <summary>
		/// Set the main cursor to the previous position in the chosen script.
		/// </summary>
		public void NavigatePreviousInScript()
		{ CurrentPosition = Trail.Prev(CurrentPosition); }

		/// <summary>
		/// Set the main cursor to the next position along the *same* measurement
		/// track as this current position.  
		/// </summary>
		public void NavigateDown()
		{ CurrentPosition = Trail.Down(CurrentPosition); }

		/// <summary>
		/// Gets the side (Buccal or Lingual) of the CurrentPosition.
		/// </summary>
		public ToothSide CurrentToothSide
		{ 
			get
			{
				return CurrentPosition.Side;
			}
		}
		/// <summary>
		/// Returns the display name of the CurrentPosition's side.
		/// </summary>
		public string CursorSide()
		{
			// Any side other than Buccal is shown as "Lingual"; Buccal is shown as "Facial".
			if( CurrentPosition.Side == ToothSide.Buccal )
				return "Facial";
			else
				return "Lingual";
		}

		/// <summary>
		/// Set the main cursor to the previous tooth of the same number
		/// </summary>
		public void NavigateLeftTooth()
		{ CurrentPosition = Trail.LeftTooth(CurrentPosition); }
		
		/// <summary>
		/// Set the main cursor to the previous tooth of the same number
		/// </summary>
		public bool NavigatePreviousTooth()
		{ 
			// Reports whether the cursor actually moved; an unchanged LocationString means there
			// was no previous tooth to go to.
			CursorPosition oldPosition = CurrentPosition;
			CurrentPosition = Trail.PreviousTooth(CurrentPosition); 
            return (oldPosition.LocationString == CurrentPosition.LocationString) ? false : true;
		}

		/// <summary>
		/// Set the main cursor to the next position along the *same* measurement
		/// track as this main cursor.
		/// </summary>
		public void NavigateUp()	{ CurrentPosition = Trail.Up(CurrentPosition); }

		/// <summary>
		/// Take a string scriptName, ask the Trail to load that script and position
		/// the cursor to the beginning of the new script.
		/// </summary>
		/// <param name="scriptName">scriptName to be loaded.</param>
		/// <remarks>
		/// If the scriptName in not supported as one of the Trail's scripts.
		///  Trail will post the offending scriptname and load the standard perio
		/// chaert script.
		/// </remarks>
		public void SelectScript(ScriptName scriptName)
		{
			Trail.ChooseScript(scriptName);
			GoToScriptBegin(); 
		}

		public Rallato.Perio.Common.RecalculationType GetCalculationMeasurement()
		{
			return Trail.Calculation;
		}

		/// <summary>
		/// This method do nothing by simply generate a value to pass to grid
		/// on undo times to remove the hilite text
		/// </summary>
		/// <returns>String value of prvious position</returns>
		public string PreviousLocation()
		{
			// Returns an empty string when the previous position is off the script, so the caller
			// has nothing to unhighlight.
			CursorPosition Prev = Trail.Prev(CurrentPosition);
			if(Trail.IsCursorOnScript(Prev))
				return Prev.LocationString;
			else
				return string.Empty;
		}

		/// <summary>
		/// This method Get the current position
		/// </summary>
		/// <returns>Current position</returns>
		public string CurrentLocation()
		{ return CurrentPosition.LocationString; }

		public byte CurrentToothPosition
		{
			get
			{
				return CurrentPosition.ToothPosition; 
			}
			set
			{
				// Setting a tooth moves the cursor to the first position of that tooth, and the
				// current position is passed in as context.
				CurrentPosition = Trail.ComputeFirstPositionForTooth( value, CurrentPosition );
			}
		}

		/// <summary>
		/// Set the main cursor to the next position along the *same* measurement
		/// track as this main cursor.
		/// </summary>
		public void NavigateRightTooth()
		{ CurrentPosition = Trail.RightTooth(CurrentPosition); }
		
		/// <summary>
		/// Set the main cursor to the next tooth of the same measurement.
		/// </summary>
		public bool NavigateNextTooth()
		{ 
			// Returns false when the location string is unchanged, meaning there was no next
			// tooth.
			CursorPosition oldPosition = CurrentPosition;
			CurrentPosition = Trail.NextTooth(CurrentPosition); 
            return (oldPosition.LocationString == CurrentPosition.LocationString) ? false : true;
		}
		
		/// <summary>
		/// Resume the cursor to the last active moment in the current script.
		/// </summary>
		public string ResumeLocation()
		{ return Trail.ResumeCursorPosition.LocationString; }

		/// <summary>
		/// Event for signaling the position has been updated
		/// </summary>
		public event SomethingChanged PositionChanged;

		/// <summary>
		/// Set the main cursor to the next position along the *same* measurement
		/// track as this main cursor.
		/// </summary>
		public void NavigateLeft()
		{ CurrentPosition = Trail.Left(CurrentPosition); }
		
		/// <summary>
		///  If Toggle, set the main cursor to the opposite side (Buccal or Lingual) 
		/// along the *same* measurement track as this main cursor.
		/// </summary>
		public void ToggleSide()
		{ CurrentPosition = Trail.ToggleSide(CurrentPosition); }

		/// <summary>
		/// Set the main cursor to the next position along the *same* toothposit
		/// as this main cursor.
		/// </summary>
		public void NavigateRight()
		{ CurrentPosition = Trail.Right(CurrentPosition); }

		/// <summary>
		/// Use this as the preview into the next location;
		/// </summary>
		/// <returns></returns>
		public string NextLocation()
		{
			CursorPosition Next = Trail.Next(CurrentPosition);
			if( Trail.IsCursorOnScript(Next) )
				return Next.LocationString;
			else
				return string.Empty;
		}

		/// <summary>
		/// This is the main current position in the "PositionChanged" delegate,
		/// Embedded with "_current.PositionString" property.
		/// </summary>
		public CursorPosition CurrentPosition
		{
			get { return _current; }
			// Every assignment raises PositionChanged, even when the same position is assigned
			// again; "CurrentPosition = CurrentPosition" relies on this to make listeners redraw.
			set
			{
				_current = value;
				if( PositionChanged != null )
				{
					// Guards against re-entry: a handler that sets CurrentPosition again stores
					// the value but raises no second event while the first is still running.
					if( !CurrentPositionChanging )
					{
						CurrentPositionChanging = true;
						PositionChanged();
						CurrentPositionChanging = false;
					}
				}
			}
		}

		public int GetIndexOfCursorPosition()
		{
			return Trail.IndexOf( CurrentPosition );
		}

		public CursorPosition GetCursorFromCursorArray( int cursorIndex )
		{
			return Trail.GetCursorPositionFromCursorPositions( cursorIndex );
		}
		#region Methods to process the data in the chart
		/// <summary>
		/// Method to clear the value where the current position is pointing.
		/// Expects that the current position is title on a value within a 
		/// measurement within a tooth position.
		/// </summary>
		public void ClearCurrentCell()
		{
			if (null == _gridData)
				throw new Exception("business object not initialized in MainNavigator");

			if ( _current == null )
				throw new Exception("current position not set in MainNavigator");
			
			// The blank and the recalculated value are grouped into one compound undo step, so one
			// Undo reverses both.
			_gridData.BeginCompoundUndoDo();

			// Set the value to blank
			_gridData.BlankValue(CurrentPosition, _current.Measurement, _current.ToothPosition, 
				_current.Laterality, _current.Side);

			// Recalculate the value and ensure the value is legal for the grid. 
			DoRecalculation(CurrentPosition);

			_gridData.EndCompoundUndoDo();

			// Reassigns the same position only to raise PositionChanged after the data changed.
			CurrentPosition = CurrentPosition;
		}

		/// <summary>
		/// Method to clear all the measurement values in the current position's tooth.  
		/// </summary>
		public void ClearCurrentTooth()
		{
			if (null == _gridData)
				throw new Exception("business object not initialized in MainNavigator");

			if (_current == null)
				throw new Exception("current position not set in MainNavigator");

			// Set the value to blank
			_gridData.BlankTooth(_current.ToothPosition, CurrentPosition);

			CurrentPosition = CurrentPosition;
		}

		/// <summary>
		/// Method to clear all the measurement values in the current position's.
		/// </summary>
		public void ClearCurrentToothSide()
		{
			if (null == _gridData)
				throw new Exception("business object not initialized in MainNavigator");

			if (_current == null)
				throw new Exception("current position not set in MainNavigator");

			// Set the value to blank
			_gridData.BlankToothSide(_current.ToothPosition, _current.Side, CurrentPosition);

			CurrentPosition = CurrentPosition;
		}
		
		#endregion

		
		/// <summary>
		/// Position the cursor at the beginning of the choosen script
		/// </summary>
		public void GoToScriptBegin()
		{ CurrentPosition = Trail.ComputeFirstPosition(); }

		/// <summary>
		/// Toggle the current position's toothPosition either to/from the upper/lower.
		/// </summary>
		public void ToggleArch()
		{ CurrentPosition = Trail.ToggleArch(CurrentPosition); }

		/// <summary>
		/// Stores a typed value at the cursor, recalculates, then advances along the script. The
		/// value, the recalculation and the Dirty flag share one compound undo step.
		/// </summary>
		public void InputNumberToCurrentMeasurement(int number)
		{
			// With no position yet the cursor is placed at the script start before the value is
			// stored.
			if (CurrentPosition == null)
			{
				GoToScriptBegin();
			}

			CursorPosition curPosition = CurrentPosition;

			if (null == _gridData)
				throw new Exception("Set GridData in MainNavigator.");
			// An out-of-range value is dropped silently: the cursor does not move and the beep and
			// undo/redo refresh are skipped.
			try
			{
				_gridData.BeginCompoundUndoDo();
				_gridData.SetValue(CurrentPosition, curPosition.Measurement, curPosition.ToothPosition, 
					curPosition.Laterality, curPosition.Side, number);
				_gridData.ExamProvider.CurrentExam.Dirty = true;
				DoRecalculation(curPosition);
				_gridData.EndCompoundUndoDo();
				if (_view.PlayBeep)
				{
					System.Media.SystemSounds.Beep.Play();
				}

				// Passing true also moves the resume point, but only when the next position is on
				// the script.
				NavigateNextInScript(true);

				_view.SetEnableUndoRedo(CanUndo(), CanRedo());
			}
			catch ( PerioValueOutOfRangeException )
			{
			}
		}

		/// <summary>
		/// The position, tooth, laterality and side arguments go unused; the value is written at
		/// CurrentPosition, as in InputNumberToCurrentMeasurement.
		/// </summary>
		public void InputNumberToDataPaneCurrentMeasurement(CursorPosition curPosition, byte toothPosition, 
			Laterality lat, ToothSide side, int number)
		{
			if (CurrentPosition == null)
			{
				GoToScriptBegin();
			}

			CursorPosition curPos = CurrentPosition;

			if (null == _gridData)
				throw new Exception("Set GridData in MainNavigator.");
			try
			{
				_gridData.BeginCompoundUndoDo();
				_gridData.SetValue(CurrentPosition, curPos.Measurement, curPos.ToothPosition, 
					curPos.Laterality, curPos.Side, number);
				_gridData.ExamProvider.CurrentExam.Dirty = true;
				DoRecalculation(curPos);
				_gridData.EndCompoundUndoDo();
				if (_view.PlayBeep)
				{
					System.Media.SystemSounds.Beep.Play();
				}

				NavigateNextInScript(true);

				_view.SetEnableUndoRedo(CanUndo(), CanRedo());
			}
			catch (PerioValueOutOfRangeException)
			{
			}
		}

		/// <summary>
		/// Keeps the third measurement consistent after one of the two entered ones changes;
		/// Trail.Calculation picks which pair is entered and which is derived.
		/// </summary>
		private void DoRecalculation(CursorPosition cursorPos)
		{
			int gin;
			int pd;
			int ca;
			bool gin_blank = false;
			bool pd_blank = false;
			bool ca_blank = false;
			
			switch (Trail.Calculation)
			{
					case RecalculationType.NoCalculation:
						break;

					// Gingival margin and probing depth are entered, attachment level is derived
					// as gin + pd. Example: gin 2, pd 3 gives 5; gin -4, pd 3 gives -1, which is
					// stored as 0.
					case RecalculationType.GinandPd:
						// Once ClearTheValue and but leave the UI their,
						// We directly try to calcularate the lib_CA by _dataEntryNavigation_.GingivalMargin

						ca_blank = _gridData.IsValueBlank(Measure.GingivalMargin, cursorPos.ToothPosition, 
							cursorPos.Laterality, cursorPos.Side, true);
						pd_blank = _gridData.IsValueBlank(Measure.ProbingDepth, cursorPos.ToothPosition, 
							cursorPos.Laterality, cursorPos.Side, true);
						
						//Because the get methods are needed in four of the 7 cases, get them all at once.
						gin = _gridData.GetValue(Measure.GingivalMargin, cursorPos.ToothPosition, cursorPos.Laterality, cursorPos.Side, true);
						pd = _gridData.GetValue(Measure.ProbingDepth, cursorPos.ToothPosition, cursorPos.Laterality, cursorPos.Side, true);

						// Only an edit to one of the two source measurements triggers the
						// recalculation; edits to any other measurement leave the derived value
						// alone.
						if ((Measure.GingivalMargin == cursorPos.Measurement) || (Measure.ProbingDepth == cursorPos.Measurement))
						{
							// If the recalculation conditions are met, then recalculate the state of the Cursor.
							if (ca_blank && pd_blank)
							{
								// Set the value to blank
								_gridData.BlankValue(CurrentPosition, Measure.AttachmentLevel, cursorPos.ToothPosition, 
								cursorPos.Laterality, cursorPos.Side);
							}
							else if (ca_blank)
							{
								_gridData.SetValue(CurrentPosition, Measure.AttachmentLevel, cursorPos.ToothPosition, 
								cursorPos.Laterality, cursorPos.Side, pd);
							}
							else if (pd_blank)
							{
								_gridData.SetValue(CurrentPosition, Measure.AttachmentLevel, cursorPos.ToothPosition, 
								cursorPos.Laterality, cursorPos.Side, gin);
							}		
							else
							{
								//This case is for when both values exist but the recalculation takes place.
								//This is where negative numbers come in.
								if((gin + pd) < 0)
								{
									// If the recalculation brings the value to less than zero, 0 should be displayed.
									_gridData.SetValue(CurrentPosition, Measure.AttachmentLevel, cursorPos.ToothPosition, 
										cursorPos.Laterality, cursorPos.Side, 0);
								}
								else
								{
									_gridData.SetValue(CurrentPosition, Measure.AttachmentLevel, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side, gin + pd);
								}					
							}
						}
						break;
					// Probing depth and attachment level are entered, gingival margin is derived
					// as ca - pd. Example: ca 6, pd 4 gives 2; ca 3, pd 5 gives -2, which is
					// stored as 0.
					case RecalculationType.PdandCa:
						ca_blank = _gridData.IsValueBlank(Measure.AttachmentLevel, cursorPos.ToothPosition, 
							cursorPos.Laterality, cursorPos.Side, true);
						pd_blank = _gridData.IsValueBlank(Measure.ProbingDepth, cursorPos.ToothPosition, 
							cursorPos.Laterality, cursorPos.Side, true);

						ca = _gridData.GetValue(Measure.AttachmentLevel, cursorPos.ToothPosition, cursorPos.Laterality, cursorPos.Side, true);
						pd = _gridData.GetValue(Measure.ProbingDepth, cursorPos.ToothPosition, cursorPos.Laterality, cursorPos.Side, true);

						if ((Measure.ProbingDepth == cursorPos.Measurement) || (Measure.AttachmentLevel == cursorPos.Measurement))
						{
							if (ca_blank && pd_blank)
							{
								// Set the value to blank
								_gridData.BlankValue(CurrentPosition, Measure.GingivalMargin, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side );
							}
							else if (ca_blank)
							{
								_gridData.SetValue(CurrentPosition, Measure.GingivalMargin, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side, 0);
							}
							else if (pd_blank)
							{
								_gridData.SetValue(CurrentPosition, Measure.GingivalMargin, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side, ca);
							}
							else
							{
								//This case is for when both values exist but the recalculation takes place.
								//This is where negative numbers come in.
								if ((ca - pd) < 0)
								{
									// If the recalculation brings the value to less than zero, 0 should be displayed.
									_gridData.SetValue(CurrentPosition, Measure.GingivalMargin, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side, 0);
								}
								else
								{
									_gridData.SetValue(CurrentPosition, Measure.GingivalMargin, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side, ca - pd);
								}								
							}
						}
						break;
					// Attachment level and gingival margin are entered, probing depth is derived
					// as ca - gin. Example: ca 7, gin 2 gives 5; ca 2, gin 3 is clamped to 0 by
					// the ca < gin test.
					case RecalculationType.CaandGin:
						ca_blank = _gridData.IsValueBlank(Measure.AttachmentLevel, cursorPos.ToothPosition, 
							cursorPos.Laterality, cursorPos.Side, true);
						gin_blank = _gridData.IsValueBlank(Measure.GingivalMargin, cursorPos.ToothPosition, 
							cursorPos.Laterality, cursorPos.Side, true);

						ca = _gridData.GetValue(Measure.AttachmentLevel, cursorPos.ToothPosition, cursorPos.Laterality, cursorPos.Side, true);
						gin = _gridData.GetValue(Measure.GingivalMargin, cursorPos.ToothPosition, cursorPos.Laterality, cursorPos.Side, true);
						if ((Measure.GingivalMargin == cursorPos.Measurement) || (Measure.AttachmentLevel == cursorPos.Measurement))
						{
							if (ca_blank && gin_blank)
							{
								
								// Set the value to blank
								_gridData.BlankValue(CurrentPosition, Measure.ProbingDepth, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side);
							}
							else if (ca_blank)
							{
								_gridData.SetValue(CurrentPosition, Measure.ProbingDepth, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side, 0);
							}
							else if (gin_blank)
							{
								_gridData.SetValue(CurrentPosition, Measure.ProbingDepth, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side, ca);
							}
							else
							{
								//This case is for when both values exist but the recalculation takes place.
								//This is where negative numbers come in.
								if (ca < gin)
								{
									// If the recalculation brings the value to less than zero, 0 should be displayed.
									_gridData.SetValue(CurrentPosition, Measure.ProbingDepth, cursorPos.ToothPosition, 
										cursorPos.Laterality, cursorPos.Side, 0);
								}
								else
								{
									_gridData.SetValue(CurrentPosition, Measure.ProbingDepth, cursorPos.ToothPosition, 
									cursorPos.Laterality, cursorPos.Side, ca - gin);
								}								
							} 
						}					
						break;
			}
		}

		/// <summary>
		/// Moves to the script start when no position exists yet, then stores the value raised
		/// by one.
		/// </summary>
		public void IncrementCurrentMeasurement()
		{
			int prevVal;
			
			if (CurrentPosition == null)
			{
				GoToScriptBegin();
			}

			CursorPosition curPosition = CurrentPosition;

			if (null == _gridData)
				throw new Exception("Set GridData in MainNavigator.");

			prevVal = _gridData.GetValue(CurrentPosition.Measurement,
				CurrentPosition.ToothPosition,
				CurrentPosition.Laterality, 
				CurrentPosition.Side, true);
			prevVal ++;
			try
			{
				// The stored value already advances the cursor to the next script position; the
				// reassignment that follows only raises PositionChanged again.
				InputNumberToCurrentMeasurement(prevVal);
				CurrentPosition = CurrentPosition;
			} 
			catch ( PerioValueOutOfRangeException )
			{
			}
		}

		/// <summary>
		/// Same flow as IncrementCurrentMeasurement with the value lowered by one; a value that
		/// goes out of range is dropped by InputNumberToCurrentMeasurement.
		/// </summary>
		public void DecrementCurrentMeasurement()
		{
			int prevVal;

			if (CurrentPosition == null)
			{
				GoToScriptBegin();
			}

			CursorPosition curPosition = CurrentPosition;

			if (null == _gridData)
				throw new Exception("Set GridData in MainNavigator.");

			prevVal = _gridData.GetValue(CurrentPosition.Measurement,
				CurrentPosition.ToothPosition,
				CurrentPosition.Laterality, 
				CurrentPosition.Side, true);
			prevVal --;
			try
			{
				InputNumberToCurrentMeasurement(prevVal);
				CurrentPosition = CurrentPosition;
			}
			catch ( PerioValueOutOfRangeException )
			{
			}
		}
		public void EnterFurcationMode()
		{
			if (_grid == null)
				throw new Exception("initialize grid");
			if (_current == null)
				throw new Exception("initialize _current");

			// The furcation menu opens only where the site has a furcation grade; otherwise
			// nothing happens.
			FocusPosition furcationPosition = ComputeFurcationPosition();
			if( _gridData.HasFurcationGrade(furcationPosition.ToothPosition,
				furcationPosition.Laterality, furcationPosition.Side))
			{
				_view.ShowPopUpInfragisticsMenu("FurcationPopupMenuTool", furcationPosition);
			}
		}
		#endregion

		/// <summary>
		/// This method inject an instance object that is the business object.
		/// </summary>
		/// <param name="gridData">Instance of business object.</param>
		public void InjectData(IGridData gridData)
		{
			_gridData = gridData;
		}

		public IGridData GridData
		{ get { return _gridData; } }

		/// <summary>
		/// This method toggles the bleeding measurement state for this current cursor position.
		/// </summary>
		public void ToggleBleeding()
		{ UpdateBleedingSpots(string.Empty); }

		/// <summary>
		/// This method uses the locations string to update current site's bleeding measurement state.
		/// </summary>
		public void UpdateBleedingSpots(string Locations)
		{ SetSpots(Measure.Bleeding, Locations); }

		/// <summary>
		/// This method updates the suppuration measurement state for this current cursor position.
		/// </summary>	
		public void ToggleSuppuration()
		{ UpdateSuppurationSpots(string.Empty); }

		/// <summary>
		/// This method uses the locations string to update current site's suppuration measurement state.
		/// </summary>
		public void UpdateSuppurationSpots(string Locations)
		{ SetSpots(Measure.Suppuration, Locations); }

        public void SetBleedingOrSupporation(Measure measure)
        {
            if (Measure.Bleeding == measure)
                _pane.UpdateBleeding();
            else if (Measure.Suppuration == measure)
                _pane.UpdateSuppuration();
        }
		/// <summary>
		/// Marks both bleeding and suppuration at their focus sites inside one compound undo step.
		/// </summary>
		public void SetBleedingAndSuppuration()
		{
			FocusPosition fp;
			
			fp = ComputeBleedingPosition();
            if (null == _gridData)
				throw new System.Exception("GridData null.");
            _gridData.BeginCompoundUndoDo();
            _gridData.SetBooleanValue(CurrentPosition, Measure.Bleeding, fp.ToothPosition, fp.Laterality,
					fp.Side, true);
            _pane.SetBleeding(fp.Laterality, true);
            fp = ComputeSuppurationPosition();
            _gridData.SetBooleanValue(CurrentPosition, Measure.Suppuration, fp.ToothPosition, fp.Laterality,
                    fp.Side, true);
            _pane.SetSuppuration(fp.Laterality, true);
            _gridData.EndCompoundUndoDo();
		}
		/// <summary>
		/// Sets the bleeding or suppuration flags on the current tooth side from a spoken or picked
		/// location phrase. An empty phrase toggles the single focused site.
		/// </summary>
		private void SetSpots(Measure spotType, string locations)
		{
			FocusPosition fp;
			if( Measure.Bleeding == spotType)
				fp = ComputeBleedingPosition();
			else
				fp = ComputeSuppurationPosition();

			Laterality lat1, lat2;

			// Teeth 9 to 24 reverse the mesial and distal sides, so lat1 always holds the site
			// named "Mesial" in the phrases and lat2 the one named "Distal".
			if( (fp.ToothPosition >= 9) && (fp.ToothPosition <= 24))
			{
				// Mesial is 0
				// Distal is 2
				lat1 = Laterality.Distal;
				lat2 = Laterality.Mesial;
			}
			else
			{
				// Mesial is 2
				// Distal is 0
				lat1 = Laterality.Mesial;
				lat2 = Laterality.Distal;
			}

			if( null == _gridData)
				throw new System.Exception("GridData null.");

            bool valueToSet = true;
            bool playBeep = true;

			switch(locations)
			{
				// Toggle: the new value is the inverse of the stored flag at the focused
				// laterality.
				case "":
                    valueToSet = !_gridData.GetBooleanValue(spotType, fp.ToothPosition,
                        fp.Laterality, fp.Side, false);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
                        fp.Laterality, fp.Side, valueToSet);
					break;
				// "None" clears all three sites on this tooth side, and the pane is told false.
				case "None":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Distal, fp.Side, false);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Central, fp.Side, false);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Mesial, fp.Side, false);
                    valueToSet = false;
					break;
				case "Central":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Central, fp.Side, true);
					break;
				case "Central Distal":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Central, fp.Side, true);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat2, fp.Side, true);
					break;
				case "Central Mesial":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Central, fp.Side, true);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat1, fp.Side, true);
					break;
				case "Distal":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat2, fp.Side, true);
					break;
				case "Distal Central":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat2, fp.Side, true);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Central, fp.Side, true);
					break;
				case "Distal Mesial":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat2, fp.Side, true);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat1, fp.Side, true);
					break;
				case "Mesial":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat1, fp.Side, true);
					break;
				case "Mesial Central":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat1, fp.Side, true);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Central, fp.Side, true);
					break;
				case "Mesial Distal":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat1, fp.Side, true);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat2, fp.Side, true);
					break;
				case "All":
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat1, fp.Side, true);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						lat2, fp.Side, true);
					_gridData.SetBooleanValue(CurrentPosition, spotType, fp.ToothPosition, 
						Laterality.Central, fp.Side, true);
					break;
				// An unknown phrase changes nothing and skips the pane update. The beep below
				// still plays when it is enabled.
				default:
					playBeep = false;
					break;
			}
			
			if( _view.PlayBeep )
			{
				System.Media.SystemSounds.Beep.Play();
			}

			// The pane gets only the focused laterality and valueToSet, so multi-site phrases
			// update one pane indicator as true.
			if( playBeep )
			{
				if( Measure.Bleeding == spotType)
					_pane.SetBleeding( fp.Laterality, valueToSet );
				else
					_pane.SetSuppuration( fp.Laterality, valueToSet );
			}
		}
		/// <summary>
		/// When the cursor is not on a LettersTrail position, the site is taken from the previous
		/// script position.
		/// </summary>
		public FocusPosition ComputeSuppurationPosition()
		{
			FocusPosition fp;
			// Check if focus is on the gingival location
			if ( CurrentPosition.LettersTrail == false )
			{
				CursorPosition prev = Trail.Prev(CurrentPosition);

				fp = new FocusPosition(prev.ToothPosition, prev.Side, prev.Laterality,
					Measure.Suppuration);
			}
            else
            fp = new FocusPosition(CurrentPosition.ToothPosition, CurrentPosition.Side, CurrentPosition.Laterality,
				Measure.Suppuration);

			return fp;
		}

		/// <summary>
		/// Same site rule as ComputeSuppurationPosition. IsNowhere is set when the grid data
		/// reports no furcation grade at that site.
		/// </summary>
		public FocusPosition ComputeFurcationPosition()
		{
			FocusPosition fp;
			// Check if focus is on the gingival location
			if ( CurrentPosition.LettersTrail == false )
			{
				CursorPosition prev = Trail.Prev(CurrentPosition);

				fp = new FocusPosition(prev.ToothPosition, prev.Side, prev.Laterality,
					Measure.Furcation);
			}
			else
				fp = new FocusPosition(CurrentPosition.ToothPosition,
					CurrentPosition.Side, CurrentPosition.Laterality,
					Measure.Furcation);

			if (NoFurcationAtPosition(fp))
			{
				fp.IsNowhere = true;
			}

			return fp;
		}

		private bool NoFurcationAtPosition(FocusPosition position)
		{
			return !_gridData.HasFurcationGrade(position.ToothPosition,
				position.Laterality, position.Side);
		}
		public FocusPosition ComputeBleedingPosition()
		{
			FocusPosition fp;
			// Check if focus is on the gingival location
			if ( CurrentPosition.LettersTrail == false )
			{
				CursorPosition prev = Trail.Prev(CurrentPosition);

				fp = new FocusPosition(prev.ToothPosition, prev.Side, prev.Laterality,
					Measure.Bleeding);
			}
            else
            fp = new FocusPosition(CurrentPosition.ToothPosition, CurrentPosition.Side, CurrentPosition.Laterality,
				Measure.Bleeding);

			return fp;
		}

		public void EnterPlaqueMode()
		{
			if (null == _grid)
				throw new Exception("initialize grid");
			if (null == _current)
				throw new Exception("initialize _current");

			FocusPosition curPosition = new FocusPosition();

			curPosition.Measure = Measure.Plaque;
			curPosition.ToothPosition = _current.ToothPosition;

			_view.ShowPopUpInfragisticsMenu("PlaquePopupMenuTool", curPosition);
		}

		public void EnterBoneLossMode()
		{
			if (_grid == null)
				throw new Exception("initialize grid");
			if (_current == null)
				throw new Exception("initialize _current");

			FocusPosition curPosition = new FocusPosition();
			curPosition.Measure = Measure.BoneLoss;
			curPosition.ToothPosition = _current.ToothPosition;

			_view.ShowPopUpInfragisticsMenu("BonelossPopupMenuTool", curPosition);
		}

		public void EnterMobilityMode()
		{
			if (_grid == null)
				throw new Exception("initialize grid");
			if (_current == null)
				throw new Exception("initialize _current");

			FocusPosition curPosition = new FocusPosition();
			curPosition.Measure = Measure.Mobility;
			curPosition.ToothPosition = _current.ToothPosition;

			_view.ShowPopUpInfragisticsMenu("MobilityPopupMenuTool", curPosition);
		}

		#region Resume use case methods
		/// <summary>
		/// The Cursor move to Resume position
		/// </summary>
		public void Resume()
		{ CurrentPosition = Trail.ResumeCursorPosition; }
		#endregion

		#region Implementation of Main Navigator to interface with Perio Voice control.
		public void Activated()
		{ if (_voice != null) _voice.Activate(); }

		public void Deactivated()
		{ if (_voice != null) _voice.Deactivate(); }

		public void Closed()
		{
			if (_voice != null) _voice.Close();
		}

		public void ExplorerBarGroupChanged(string key)
		{
			if (_voice != null)
			{
				_voice.ExplorerBarGroupChanged(key);
			}
		}
		#endregion

		#region Methods for processing state changes arriving from DPN interfaces.
		public void SetBoneLossForCurrentTooth(BoneLossEnum boneloss)
		{
			_pane.SetBoneLossRadioButton(boneloss);
		}
		public void SetMobilityForCurrentTooth(byte mobility)
		{
			_pane.SetMobilityRadioButton(mobility);
		}
		public void SetPlaqueForCurrentTooth(PlaqueEnum plaque)
		{
			_pane.SetPlaqueRadioButton(plaque);
		}

		/// <summary>
		/// Writes the grade only when it differs, so a repeated grade adds no entry. The pane is
		/// updated only when the site lies on the cursor's tooth, because Prev can land on another
		/// tooth.
		/// </summary>
		public void SetFurcationForCurrentSite(int furcation)
		{
			FocusPosition fp = ComputeFurcationPosition();
			int oldFurcation = _gridData.GetValue(Measure.Furcation, fp.ToothPosition,
				fp.Laterality, fp.Side, false);
			if (furcation != oldFurcation)
			{
				// Change the value
				_gridData.SetValue(CurrentPosition, Measure.Furcation, fp.ToothPosition,
					fp.Laterality, fp.Side, furcation);
			}

			// Update the pane only if in the same tooth
			if (fp.ToothPosition == CurrentPosition.ToothPosition)
			{
				_pane.SetFurcationGrade(fp.Laterality, furcation);
			}
		}
		#endregion

		#region Implementation of Main Navigator for data entry navigation voice control.

		/// <summary>
		/// Put DPN into select script mode
		/// </summary>
		public void EnterSelectScriptMode()
		{ if (_voice != null) _voice.EnterSelectScriptMode(); }

		public void LeaveSelectScriptMode()
		{ if (_voice != null) _voice.LeaveSelectScriptMode(); }
		
		public RichTextEditor GetExamInfoNotesRTB()
		{ return _view.GetExamInfoNotesRTB(); }

		/// <summary>
		/// Each examInfo relay has its own flag, so a call back into the same method while it runs
		/// is ignored and a view/voice loop cannot recurse.
		/// </summary>
		public void examInfoCtrlFindItem(ActiveCtrlKey control, string ParentTxt, string recogText)
		{ 
			if (!_doingexamInfoCtrlFindItem)
			{
				_doingexamInfoCtrlFindItem = true;
				_view.examInfoCtrlFindItem(control, ParentTxt, recogText);
				_doingexamInfoCtrlFindItem = false;
			}
		}

		public void examInfoControlStateChange(ActiveCtrlKey control, bool isActive, string[] vocab)
		{ 
			if (!_doingControlStateChange)
			{
				_doingControlStateChange = true;
				if (_voice != null)
				{
					_voice.examInfoControlStateChange(control, isActive, vocab);
				}
				_doingControlStateChange = false;
			}
		}

		public void examInfoCtrlEnter(ActiveCtrlKey ctrl)
		{ 
			if (!_doingexamInfoCtrlEnter)
			{
				_doingexamInfoCtrlEnter = true;
				_view.examInfoCtrlEnter(ctrl);
				if (_voice != null)
				{
					_voice.examInfoCtrlEnter(ctrl);
				}

				_doingexamInfoCtrlEnter = false;
			}
		}

		public void examInfoCtrlCloseUp()
		{ 
			if (!_doingexamInfoCtrlCloseUp)
			{
				_doingexamInfoCtrlCloseUp = true;
				_view.examInfoCtrlCloseUp();
				_doingexamInfoCtrlCloseUp = false;
			}
		}

		public bool examInfoCtrlSelect()
		{ 
			bool retVal = false;
			if (!_doingexamInfoCtrlSelect)
			{
				_doingexamInfoCtrlSelect = true;
				retVal = _view.examInfoCtrlSelect();
				// Returns false when the call was skipped as re-entrant.
				_doingexamInfoCtrlSelect = false;			}
			return retVal;
		}

        public void examInfoCtrlTop()
        { 
			if (!_doingexamInfoCtrlTop)
			{
				_doingexamInfoCtrlTop = true;
				_view.examInfoCtrlTop();
				_doingexamInfoCtrlTop = false;
			}
		}

		public void examInfoCtrlBottom()
		{ 
			if (!_doingexamInfoCtrlBottom)
			{
				_doingexamInfoCtrlBottom = true;
				_view.examInfoCtrlBottom();
				_doingexamInfoCtrlBottom = false;
			}
		}

		public bool examInfoCtrlMove(int cnt)
		{ 
			bool retVal = false;
			if (!_doingexamInfoCtrlMove)
			{
				_doingexamInfoCtrlMove = true;
				retVal = _view.examInfoCtrlMove(cnt);
				_doingexamInfoCtrlMove = false;
			}
			return retVal;
		}

		public void ExamInfoMiscNotesEnter(ActiveCtrlKey ctrl)
		{
			if (!_doingexamInfoMiscNotesEnter)
			{
				_doingexamInfoMiscNotesEnter = true;
				_view.examInfoCtrlEnter(ctrl);
				if (_voice != null)
				{
					_voice.examInfoCtrlEnter(ctrl);
				}

				_doingexamInfoMiscNotesEnter = false;
			}
		}

		public bool IsInHistoryMode()
		{
			return _gridData.ExamProvider.CurrentExam.History;
		}

		public bool IsInClaimAttachedMode()
		{
			return _gridData.ExamProvider.CurrentExam.AttachedToClaim;
		}

		public bool IsCursorAtFurcationLocation()
		{
			return !ComputeFurcationPosition().IsNowhere;
		}

		public bool IsCursorAtGingivalMarginLocation()
		{
			return ((CurrentPosition != null) && (CurrentPosition.Measurement == Measure.GingivalMargin));
		}

		public void TogglePerioPanel()
		{
			_view.UpdatePerioPanel(PanelVisibility.Toggle);
		}

		public void ShowPerioPanel()
		{
			_view.UpdatePerioPanel(PanelVisibility.Visible);
		}

		public void HidePerioPanel()
		{
			_view.UpdatePerioPanel(PanelVisibility.Hidden);
		}
		#endregion

		//Used for animation processing and pane information
		private Control _curControl = null;
		public Control GetCurControl()
		{
			return _curControl;
		}
		/// <summary>
		/// Assumes _voice is set; this method and PaneDeactivate do not null-check it, unlike the
		/// other voice relays.
		/// </summary>
		public void PaneActivate(object sender, ControlPaneEventArgs e)
		{
			_curControl = e.Pane.Control;//this is diministic, the pane shouild already would have focus when activatedim
			_voice.SendCurOptions();
		}

		/// <summary>
		/// If the deactivated pane's control is still the active perio control, voice gets no
		/// options; otherwise the current control is cleared and voice gets the remaining options.
		/// </summary>
		public void PaneDeactivate(object sender, ControlPaneEventArgs e)
		{

			// check to see if the deactivated pane is the active pane, cus we want no more than one active pane
			// the data pane could still potentially have focus
			if (_view.PerioActiveControl() == e.Pane.Control)
			{
				_voice.SendInactiveOptions();//this sends back that there are no options
			}
			else
			{
				_curControl = null;
				_voice.SendCurOptions();
			}
		}

		public bool IsPerioPanelVisible() { return _view.IsPerioPanelVisible(); }
		public bool IsExamInformationMode() { return _view.IsExamInformationMode(); }
		public bool IsSummaryMode() { return _view.IsSummaryMode(); }
		public bool IsDataEntryMode() { return _view.IsDataEntryMode(); }
		public bool IncludeMissingMeasurements() { return _view.IncludeMissingMeasurements(); }

		/// <summary>
		/// This method will force the trail to reset the _cursorList by Re-resuming the _resumeCursorPosition.
		/// </summary>
		public void RefreshNavigatorCursorPositionList()
		{
			Trail.RefreshCursorPositionList();
		}

		#region Methods for updating the UNDO / REDO data in response to context changes.

		/// <summary>
		/// This method is called from PerioGridNavigator to save the undo data from what was entered.
		/// </summary>
		/// <param name="cursorPos"></param>
		/// <param name="site"></param>
		/// <param name="eNewValue"></param>
		public void SaveUndoData(CursorPosition cursorPos, ISite site, eFlag eNewValue)
		{
			// Every SaveUndoData overload refreshes the undo/redo buttons afterward so they match
			// the history.
			_gridData.SaveUndoData(cursorPos, site, eNewValue);
			_view.SetEnableUndoRedo(CanUndo(), CanRedo());
		}

		/// <summary>
		/// This method is called from PerioActiveControl to save the undo data from what was entered.
		/// </summary>
		/// <param name="cursorPos"></param>
		/// <param name="measurement"></param>
		/// <param name="site"></param>
		/// <param name="eNewValue"></param>
		/// <param name="nNewValue"></param>
		public void SaveUndoData(CursorPosition cursorPos, Measure measurement, ISite site, eFlag eNewValue, int nNewValue)
		{
			_gridData.SaveUndoData(cursorPos, measurement, site, eNewValue, nNewValue);
			_view.SetEnableUndoRedo(CanUndo(), CanRedo());
		}

		/// <summary>
		/// This method is called from Diagnosis Pane for tooth values measurement such as Plaque,  Bone loss and
		/// Mobility.
		/// </summary>
		/// <param name="cursorPos"></param>
		/// <param name="measurement"></param>
		/// <param name="toothPosition"></param>
		/// <param name="side"></param>
		/// <param name="lat"></param>
		/// <param name="eNewValue"></param>
		/// <param name="nNewValue"></param>
		public void SaveUndoData(CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat,
			ToothSide side, eFlag eNewValue, int nNewValue)
		{
			_gridData.SaveUndoData(cursorPos, measurement, toothPosition, lat, side, eNewValue, nNewValue);
			_view.SetEnableUndoRedo(CanUndo(), CanRedo());
		}

		public void SaveUndoData(CursorPosition cursorPos, Measure measurement, byte toothPosition, 
			Laterality lat, ToothSide side, eFlag eOldValue, int nOldValue, eFlag eNewValue, int nNewValue)
		{
			_gridData.SaveUndoData(cursorPos, measurement, toothPosition, lat, side, 
				eOldValue, nOldValue, eNewValue, nNewValue);
			_view.SetEnableUndoRedo(CanUndo(), CanRedo());
		}

		public void ClearUndoHistory()
		{
			_gridData.ClearUndoHistory();
			_view.SetEnableUndoRedo(CanUndo(), CanRedo());
		}

		/// <summary>
		/// Calls must be paired with EndCompoundUndoDo; the steps recorded in between undo as one
		/// unit.
		/// </summary>
		public void BeginCompoundUndoDo()
		{
			_gridData.BeginCompoundUndoDo();
		}

		public void EndCompoundUndoDo()
		{
			_gridData.EndCompoundUndoDo();
		}
		#endregion

		#region Undo / redo implemenation
		/// <summary>
		/// Indicate if Undo() can be called at this moment (ie. that we have been
		/// interacting with the data in way that is recorded in the undo history.
		/// </summary>
		public bool CanUndo()
		{
			return _gridData.CanUndo();
		}

		/// <summary>
		/// Undo the state of the DataArrays to its previous state (based upon what is
		/// recorded in the Undo History.
		/// </summary>
		/// <returns>true</returns>
		public bool Undo()
		{
			// Undo returns the position of the reverted entry, or null when there was nothing to
			// undo; the cursor returns there and, if that position is on the script, so does the
			// resume point.
			CursorPosition oldPos = _gridData.Undo();
			if (null != oldPos)
			{
				if (-1 != Trail.IndexOf(oldPos))
				{
					Trail.ResumeCursorPosition = oldPos;
				}

				CurrentPosition = oldPos;
			}
			_view.SetEnableUndoRedo(CanUndo(), CanRedo());
			return (null != oldPos);
		}

		/// <summary>
		/// Indicate if Redo() can be called at this moment (ie. that we have been
		/// interacting with the data is way that is recorded int he undo history.
		/// </summary>
		public bool CanRedo()
		{
			return _gridData.CanRedo();
		}

		/// <summary>
		/// Redo the state of the DataArrays to its state prior to the last undo
		/// (based upon what is recorded int he undo history).
		/// </summary>
		/// <returns></returns>
		public bool Redo()
		{
			// After a redo, a site that now holds a value moves the resume point and cursor one
			// step further, as after normal entry; a site that is still blank keeps the cursor on
			// it.
			CursorPosition oldPos = _gridData.Redo();
			if (null != oldPos)
			{
				if (-1 != Trail.IndexOf(oldPos))
				{
					if (!_gridData.IsValueBlank(oldPos.Measurement, oldPos.ToothPosition, 
						oldPos.Laterality, oldPos.Side, false))
					{
						oldPos = Trail.Next(oldPos);
					}
					Trail.ResumeCursorPosition = oldPos;
				}

				CurrentPosition = oldPos;
			}
			_view.SetEnableUndoRedo(CanUndo(), CanRedo());
			return (null != oldPos);
		}
		#endregion

		public bool PlayBeep
		{
			get { return _view.PlayBeep; }
		}
		#region Proxy method to interface with business object to test blank values.
		public bool IsValueBlank(Measure measurement, byte position, Laterality lateralness,
			ToothSide side, bool useOldData)
		{
			return _gridData.IsValueBlank(measurement, position, lateralness, side, useOldData);
		}
		#endregion

		/// <summary>
		/// This method will used to navigate the main Trail.
		/// </summary>
		private ITrail Trail { get; set; }

		private IPerioGridNavigation _grid;
		private IPerioPaneNavigation _pane;
		public IMainVoice _voice;
		private IMainView _view;
		private bool CurrentPositionChanging = false;
		private CursorPosition _current;		// represents the main position in the PerioChart.
		private IGridData _gridData = null;		// business Object reference.
		private bool _doingexamInfoCtrlFindItem = false;
		private bool _doingControlStateChange = false;
		private bool _doingexamInfoCtrlEnter = false;
		private bool _doingexamInfoCtrlCloseUp = false;
		private bool _doingexamInfoCtrlSelect = false;
		private bool _doingexamInfoCtrlTop = false;
		private bool _doingexamInfoCtrlBottom = false;
		private bool _doingexamInfoCtrlMove = false;
		private bool _doingexamInfoMiscNotesEnter = false;
	}
}
