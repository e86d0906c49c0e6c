/*
 * Connects a periodontal charting grid to the exam held by an injected ICurrentExamProvider. It
 * reads site-level and tooth-level measurements, writes them, blanks them one at a time or by
 * site, side or tooth, and raises AToothChanged so teeth get redrawn. When a current value is
 * blank and the current exam has not been saved, a read can fall back to the matching tooth in the
 * previous exam. Edits first record the old and new state through SaveUndoData, which pushes a
 * memento on the undo history and adds an action to the shared pool; replays arrive through
 * SetDataFromUndoRedo, which writes without recording. The provider must be injected before any
 * exam access, and visual preferences before GetValueOverLimit.
 */
using System;

using GridUndoActionLib;
using Rallato.Perio.Common;
using Rallato.UndoRedo;
using Brivino.Logging;

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// Implements both grid-facing interfaces over one exam provider and one undo history, and
    /// addresses every measurement by tooth position, laterality and side.
    /// </summary>
    public class GridData : IGridData, IAssignToothMeasurements
    {
        /// <summary>
        /// Every use below goes through the null-conditional operator, so logging is skipped if
        /// MakeLogger returned null.
        /// </summary>
        private static readonly Brivino.Logging.ILog log = Logging.MakeLogger(typeof(GridData));
        /// <summary>
        /// Undo/redo stack built in the constructor; each recorded edit pushes an
        /// AddGridUndoActionMemento onto it.
        /// </summary>
        private UndoRedoHistory<GridUndoActionPool> _history;
        /// <summary>
        /// Holds the DataEntryGridUndoAction records that SaveUndoData appends; SetDataFromUndoRedo
        /// does nothing while it is empty.
        /// </summary>
        private GridUndoActionPool _gridUndoActionPool = new GridUndoActionPool();
        /// <summary>
        /// Set only by InjectCurrentExamProvider; Exam, PreviousExam and most methods dereference
        /// it, so they fail until it has been injected.
        /// </summary>
        private ICurrentExamProvider _examProvider;
        /// <summary>
        /// Red-flag limits read by GetValueOverLimit; unset until InjectVisualPreferences is
        /// called.
        /// </summary>
        private IVisualPreferences _vPrefs;
        /// <summary>
        /// Cursor position remembered by SetDataFromUndoRedo, then handed out and cleared by Undo
        /// and Redo.
        /// </summary>
        private CursorPosition _cpRet;

        public GridData()
        {
            // The history receives the same pool instance that SaveUndoData later adds actions to.
            _history = new UndoRedoHistory<GridUndoActionPool>( _gridUndoActionPool );
        }

        public void InjectCurrentExamProvider( ICurrentExamProvider examProvider )
        {
            // Stored before subscribing so that RefreshExamFromData, fired on every exam switch,
            // can resolve Exam through this provider.
            _examProvider = examProvider;
			_examProvider.CurrentExamChanged += new ExamChangedEventHandler( RefreshExamFromData );
        }

		public ICurrentExamProvider ExamProvider {
			get { return _examProvider; }
		}

        /// <summary>
        /// Always resolves through the provider and is never cached, so after an exam switch every
        /// read and write goes to the new current exam.
        /// </summary>
        private IPerioExam Exam
        {
            get { return _examProvider.CurrentExam; }
        }

        /// <summary>
        /// May be null; GetPreviousTooth checks for this and substitutes the current tooth.
        /// </summary>
        private IPerioExam PreviousExam
        {
            get { return _examProvider.PreviousExam; }
        }

        public void InjectVisualPreferences( IVisualPreferences vPrefs )
        {
            _vPrefs = vPrefs;
        }

		/// <summary>
		/// Reports whether the grid should treat a cell as empty. A recorded current value makes it
		/// not blank. When the current value is blank, useOldData is true and the exam is unsaved,
		/// the answer comes from the previous exam's matching site or tooth. Example: current
		/// pocket depth is blank, the previous exam has 4, the exam is unsaved and useOldData is
		/// true, so the result is false because the carried-forward 4 is shown.
		/// </summary>
		public bool IsValueBlank( Measure measurement, byte toothPosition, Laterality lateralness, ToothSide side, bool useOldData )
        {
            bool retVal = true;
            IPerioTooth toothUnderTest = Exam[toothPosition];
            // Both lookups return null for Mobility, Plaque and BoneLoss, which are per tooth;
            // those cases below read the tooth objects and never touch the null sites.
            ISite siteUnderTest = GetSiteOrNull( lateralness, measurement, side, toothUnderTest );
			// With no previous exam, GetPreviousTooth returns the current tooth, so the fallback
			// just repeats the current blank flag.
			ISite previousSite = GetSiteOrNull( lateralness, measurement, side, GetPreviousTooth( toothUnderTest, toothPosition ) );
            switch( measurement )
            {
                case Measure.PocketDepth:
                    // Every site case follows this pattern: a current value wins, and the fallback
                    // applies only to an unsaved exam.
                    if( !siteUnderTest.PocketDepthBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = previousSite.PocketDepthBlank;
                    break;
                case Measure.GingivalMargin:
                    if( !siteUnderTest.GingivalMarginBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = previousSite.GingivalMarginBlank;
                    break;
                case Measure.ClinicalAttachmentLevel:
                    if( !siteUnderTest.ClinicalAttachmentLevelBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = previousSite.ClinicalAttachmentLevelBlank;
                    break;
                case Measure.MucogingivalJunction:
                    if( !siteUnderTest.MucogingivalJunctionBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = previousSite.MucogingivalJunctionBlank;
                    break;
                case Measure.Bleeding:
                    if( !siteUnderTest.BleedingBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = previousSite.BleedingBlank;
                    break;
                case Measure.Suppuration:
                    if( !siteUnderTest.SuppurationBlank )
                        retVal =  false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved )
                        retVal = previousSite.SuppurationBlank;
                    break;
                case Measure.FurcationGrade:
                    if( !siteUnderTest.FurcationGradeBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = previousSite.FurcationGradeBlank; 
                    break;
                // Tooth-level measures read their blank flags from the tooth itself rather than
                // from a site.
                case Measure.Mobility:
                    if( !toothUnderTest.MobilityBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = GetPreviousTooth( toothUnderTest, toothPosition ).MobilityBlank;
                    break;
                case Measure.Plaque:
                    if( !toothUnderTest.PlaqueBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = GetPreviousTooth( toothUnderTest, toothPosition ).PlaqueBlank;
                    break;
                case Measure.BoneLoss:
                    if( !toothUnderTest.BoneLossBlank )
                        retVal = false;
                    else if( useOldData && !_examProvider.CurrentExam.HasExamBeenSaved ) 
                        retVal = GetPreviousTooth( toothUnderTest, toothPosition ).BoneLossBlank;
                    break;
                // Measures with no case here, such as Label or BleedingMarginal, report not blank.
                default:
                    retVal = false;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Runs on the provider's CurrentExamChanged event. It subscribes to tooth changes on the
        /// exam that is now current, which it reads through the provider rather than from newVal.
        /// It then raises AToothChanged for positions 1 through 32 so listeners redraw every tooth.
        /// </summary>
        public void RefreshExamFromData( IPerioExam newVal )
        {            
			Exam.ExamToothChanged += new ToothChangedHandler( ASingleToothChanged );
			for(byte x = 1; x <= 32; x++)
				ASingleToothChanged(x);
        }

        /// <summary>
        /// Forwards to the AToothChanged event; the null check skips raising it when nothing has
        /// subscribed.
        /// </summary>
        private void ASingleToothChanged( byte ToothPosition )
        {
		    if( AToothChanged!=null )
				AToothChanged(ToothPosition);
        }

		/// <summary>
		/// Public entry that lets callers outside this class request the same per-tooth
		/// notification.
		/// </summary>
		public void ToothChanged( byte ToothPosition )
		{
			ASingleToothChanged( ToothPosition );
		}

        /// <summary>
        /// Reads only the current exam, with no fallback to the previous exam; throws if the site
        /// is null.
        /// </summary>
        public bool HasFurcationGrade( byte toothPosition, Laterality lat, ToothSide side )
        {
            return Exam[toothPosition].GetSite( side, lat ).HasFurcationGrade;
        }

        /// <summary>
        /// Returns the bleeding or suppuration flag for one site; the marginal variants read the
        /// same site flag as the plain ones. The previous exam supplies the value when the current
        /// site is blank, the exam is unsaved and useOldData is true; otherwise the current flag is
        /// returned even if it is blank. Numeric measures throw, and measures not named in the
        /// switch return false.
        /// </summary>
        public bool GetBooleanValue( Measure measurement, byte toothPosition, Laterality lat, ToothSide side, bool useOldData )
        {
            bool value = false;

            switch( measurement )
            {
                case Measure.Bleeding:
                case Measure.BleedingMarginal:
                    // All three conditions must hold for the fallback; the non-short-circuit &
                    // still evaluates useOldData when the left side is false, which does not
                    // change the result.
                    if( ( Exam[toothPosition].GetSite( side, lat ).BleedingBlank ) && ( !_examProvider.CurrentExam.HasExamBeenSaved ) & useOldData )
                        value = GetPreviousTooth( Exam[toothPosition], toothPosition ).GetSite( side, lat ).Bleeding;
                    else
                        value = Exam[toothPosition].GetSite( side, lat ).Bleeding;
                    break;
                case Measure.Suppuration:
                case Measure.SuppurationMarginal:
                    if( ( Exam[toothPosition].GetSite( side, lat ).SuppurationBlank ) && ( !_examProvider.CurrentExam.HasExamBeenSaved ) & useOldData )
                        value = GetPreviousTooth( Exam[toothPosition], toothPosition ).GetSite( side, lat ).Suppuration;
                    else
                        value = Exam[toothPosition].GetSite( side, lat ).Suppuration;
                    break;
                case Measure.PocketDepth:
                case Measure.GingivalMargin:
                case Measure.ClinicalAttachmentLevel:
                case Measure.MucogingivalJunction:
                case Measure.FurcationGrade:
                case Measure.Mobility:
                case Measure.Plaque:
                case Measure.BoneLoss:
                case Measure.ToothPMB:
                case Measure.ToothState:
                case Measure.Blank:
                case Measure.Label:
                case Measure.ToothNumber:
                    throw( new Exception( "Can't set non boolean values with GetBooleanValue" ) );
            }
            return value;
        }
        /// <summary>
        /// Returns null for the three tooth-level measures and the tooth's site otherwise, so
        /// callers can tell whether a site applies.
        /// </summary>
        private ISite GetSiteOrNull(Laterality lat, Measure measurement, ToothSide side, IPerioTooth tooth)
        {
            ISite siteUnderTest = null;
            if (IsToothMeasurement(measurement) == false)
            {
                siteUnderTest = tooth.GetSite(side, lat);
			}
			return siteUnderTest;
		}
        /// <summary>
        /// Returns the numeric value of a measure. Tooth-level measures and site measures take
        /// separate branches. Both fall back to the previous exam when the current value is blank
        /// and the exam is unsaved, but only the site branch also requires useOldData. Boolean and
        /// non-data measures throw from GetValueFromTooth.
        /// </summary>
        public int GetValue( Measure measurement, byte toothPosition, Laterality lat, ToothSide side, bool useOldData )
        {         
            int value = 0;
            IPerioTooth currentTooth = Exam[toothPosition];
            IPerioTooth previousTooth = GetPreviousTooth(currentTooth, toothPosition);
            // The previous tooth is resolved up front for both branches; it is the current tooth
            // when no previous exam exists.
            if (IsToothMeasurement(measurement))
            {
                switch (measurement)
                {
                    // IsToothMeasurement limits this switch to the three cases handled below;
                    // default only logs and leaves value at 0.
                    default:
                        log?.Error("Invalid measurement type encountered : " + measurement.ToString());
                        break;
                    case Measure.BoneLoss:
                        if (currentTooth.BoneLossBlank)
                        {
                            // useOldData is not consulted here. SaveUndoData passes false and then
                            // relies on IsValueBlank to replace a carried-forward number with
                            // BLANK.
                            if (!_examProvider.CurrentExam.HasExamBeenSaved)
                                value = (int)previousTooth.BoneLoss;
                            else
                                value = (int)currentTooth.BoneLoss;
                        }
                        else
                            value = (int)currentTooth.BoneLoss;
                        break;
                    case Measure.Mobility:
                        if (currentTooth.MobilityBlank)
                        {
                            if (!_examProvider.CurrentExam.HasExamBeenSaved)
                                value = previousTooth.Mobility;
                            else
                                value = currentTooth.Mobility;
                        }
                        else
                            value = currentTooth.Mobility;
                        break;
                    case Measure.Plaque:
                        if (currentTooth.PlaqueBlank)
                        {
                            if (!_examProvider.CurrentExam.HasExamBeenSaved)
                                value = (int)previousTooth.Plaque;
                            else
                                value = (int)currentTooth.Plaque;
                        }
                        else
                            value = (int)currentTooth.Plaque;
                        break;
                }
            }
            else
            {
                ISite siteUnderTest = GetSiteOrNull(lat, measurement, side, currentTooth);
                if (siteUnderTest == null)
                {
                    // Reachable only if GetSite itself returns null, since tooth-level measures
                    // were routed to the branch above.
                    throw new Exception("unexpected condition.");
                }
                // Example: unsaved exam, blank site pocket depth, useOldData true, so the value
                // comes from the previous exam's same site. With a saved exam, the current site's
                // own value is returned even though it is blank.
                if ((!_examProvider.CurrentExam.HasExamBeenSaved && siteUnderTest.MeasurementBlank(measurement)) & useOldData)
                    value = this.GetValueFromTooth(lat, measurement, side, previousTooth);
                else
                    value = GetValueFromTooth(lat, measurement, side, currentTooth);
            }
            return value;
        }
        /// <summary>
        /// Reads one site's numeric field from the given tooth, which may belong to either exam.
        /// Boolean measures and non-data cells throw; unhandled measures are logged and yield 0.
        /// </summary>
        private int GetValueFromTooth(Laterality lat, Measure measurement, ToothSide side, IPerioTooth tooth)
        {
            int value;

            ISite site = tooth.GetSite(side, lat);

            switch (measurement)
            {
                case Measure.PocketDepth:
                    value = site.PocketDepth;
                    break;
                case Measure.Bleeding:
                case Measure.Suppuration:
                    // Boolean measures have their own getter; GetValue's site branch reaches here
                    // for them and throws.
                    throw (new Exception("Use GetBooleanValue for boolean values."));
                case Measure.GingivalMargin:
                    value = site.GingivalMargin;
                    break;
                case Measure.ClinicalAttachmentLevel:
                    value = site.ClinicalAttachmentLevel;
                    break;
                case Measure.MucogingivalJunction:
                    value = site.MucogingivalJunction;
                    break;
                case Measure.FurcationGrade:
                    // Only sites flagged with a furcation carry a grade; asking at any other site
                    // throws and names the site.
                    if (site.HasFurcationGrade)
                    {
                        value = site.FurcationGrade;
                        break;
                    }
                    throw (new Exception("No Furcation Grade at " + site.ToString()));
                case Measure.ToothPMB:
                    throw (new Exception("ToothPMB has no value"));
                case Measure.ToothState:
                    throw (new Exception("ToothState has no value"));
                case Measure.Blank:
                    throw (new Exception("Blank has no value"));
                case Measure.Label:
                    throw (new Exception("Label has no value"));
                case Measure.ToothNumber:
                    throw (new Exception("ToothNumber has no value"));
                default:
                    log?.Error("Unhandled measurement state encountered  in GetValueFromTooth  : " + measurement.ToString());
                    value = 0;
                    break;
            }//end switch

            return value;
        }
        /// <summary>
        /// Returns the tooth at the same position in the previous exam, or the current tooth when
        /// there is no previous exam, so callers always get a tooth object to read.
        /// </summary>
        private IPerioTooth GetPreviousTooth(IPerioTooth currentTooth, byte toothPosition)
        {
            IPerioTooth previousTooth;
            if (PreviousExam != null)
            {
                previousTooth = PreviousExam[toothPosition];
            }
            else
            {
                previousTooth = currentTooth;////if there is no previous exam just mimic the currentTooth object.
            }
            return previousTooth;
		}
        /// <summary>
        /// Public write path; always records an undo entry before changing any data.
        /// </summary>
        public void SetValue( CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, int newValue )
        {
            SetValue( cursorPos, measurement, toothPosition, lat, side, newValue, true );
        } 
        
        /// <summary>
        /// DoUndo is false only when called from SetDataFromUndoRedo, so replaying an undo or redo
        /// does not push a new history entry.
        /// </summary>
        private void SetValue( CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, int newValue, bool DoUndo )
        {
            IPerioTooth tooth = Exam[toothPosition];
            // Null for tooth-level measures; those cases write to tooth instead.
            ISite siteUnderTest = GetSiteOrNull( lat, measurement, side, tooth );

            // Recording comes before the write, so SaveUndoData captures the value still in the
            // exam as the old value.
            if (DoUndo)
                SaveUndoData( cursorPos, measurement, toothPosition, lat, side, eFlag.SET, newValue );

            switch( measurement )
            {
                case Measure.PocketDepth:
                    siteUnderTest.PocketDepth = newValue;
                    break;
                case Measure.GingivalMargin:
                    siteUnderTest.GingivalMargin = newValue;
                    break;
                case Measure.ClinicalAttachmentLevel:
                    siteUnderTest.ClinicalAttachmentLevel = newValue;
                    break;
                case Measure.MucogingivalJunction:
                    siteUnderTest.MucogingivalJunction = newValue;
                    break;
                case Measure.Bleeding:
                case Measure.Suppuration:
                    throw( new Exception("Use SetBooleanValue") );
                case Measure.FurcationGrade:
                    // Among the cases in this method, only this one marks the exam dirty.
                    if( siteUnderTest.HasFurcationGrade )
                    {
                        siteUnderTest.FurcationGrade = newValue;
                        _examProvider.CurrentExam.Dirty = true;
                    }
                    else
                    {
                        throw( new Exception( "No furcation at that site" ) );
                    }
                    break;
                case Measure.Mobility:
                    tooth.Mobility = (byte)newValue;
                    break;
                case Measure.Plaque:
                    // The int is cast straight to the enum; this is how numbers recorded by
                    // SetPlaque come back on redo.
                    tooth.Plaque = (PlaqueEnum)newValue;
                    break;
                case Measure.BoneLoss:
                    tooth.BoneLoss = (BoneLossEnum)newValue;
                    break;
                case Measure.ToothPMB:
                case Measure.ToothState:
                case Measure.Blank:
                case Measure.Label:
                case Measure.ToothNumber:
                    throw( new Exception( "No value for this Measurement Type." ) );
            }
        }

        /// <summary>
        /// Blanks every per-site measure of one site. Each goes through the public BlankValue, so
        /// each gets its own undo entry and the exam is marked dirty. Furcation is blanked only
        /// where the site has one, because BlankValue throws otherwise.
        /// </summary>
        private void BlankSite( ISite site, CursorPosition cursorPos )
        {
            byte toothPosition = System.Convert.ToByte( site.ToothPosition );

            Laterality lat = Laterality.Unknown;
            ToothSide side = ToothSide.Unknown;
            // Recovers the laterality and side that BlankValue needs to address this same site
            // again.
            ConvertSite2LatSide( site, out lat, out side );
            this.BlankValue( cursorPos, Measure.GingivalMargin, toothPosition, lat, side );
            this.BlankValue( cursorPos, Measure.PocketDepth, toothPosition, lat, side );
            this.BlankValue( cursorPos, Measure.MucogingivalJunction, toothPosition, lat, side );
            this.BlankValue( cursorPos, Measure.ClinicalAttachmentLevel, toothPosition, lat, side );
            this.BlankValue( cursorPos, Measure.Bleeding, toothPosition, lat, side );
            this.BlankValue( cursorPos, Measure.Suppuration, toothPosition, lat, side ); 
            if( site.HasFurcationGrade )
                this.BlankValue( cursorPos, Measure.FurcationGrade, toothPosition, lat, side );
        }        
        
        /// <summary>
        /// Blanks all six sites and the three tooth-level measures of one tooth. The compound
        /// bracket groups every entry recorded in between so that one undo step covers the whole
        /// tooth.
        /// </summary>
        public void BlankTooth( byte toothPosition, CursorPosition cursorPos )
        {
            this._history.BeginCompoundDo();

            IPerioTooth tooth = Exam[toothPosition];
            ISite site;

            //distal
            site = tooth.GetSite( ToothSide.Oral, Laterality.Distal );
            this.BlankSite( site, cursorPos );

            //buccal
            site = tooth.GetSite( ToothSide.Oral, Laterality.Buccal );
            this.BlankSite( site, cursorPos );

            //mesial
            site = tooth.GetSite( ToothSide.Oral, Laterality.Mesial );
            this.BlankSite( site, cursorPos );

            //distal
            site = tooth.GetSite( ToothSide.Aboral, Laterality.Distal );
            this.BlankSite( site, cursorPos );

            //buccal
            site = tooth.GetSite( ToothSide.Aboral, Laterality.Buccal );
            this.BlankSite( site, cursorPos );

            //mesial
            site = tooth.GetSite( ToothSide.Aboral, Laterality.Mesial );
            this.BlankSite( site, cursorPos );

            // site is still the aboral mesial site from the last lookup. It only supplies the
            // tooth position, since the tooth-level measures do not use laterality or side when
            // read or written.
            this.SaveUndoData( cursorPos, Measure.BoneLoss, site, eFlag.BLANK, Int32.MaxValue );
            // These fields are zeroed and flagged blank, matching the BLANK state recorded in the
            // undo entries.
            tooth.BoneLoss = 0;
            tooth.BoneLossBlank = true;

            this.SaveUndoData( cursorPos, Measure.Mobility, site, eFlag.BLANK, Int32.MaxValue );
            tooth.Mobility = 0;
            tooth.MobilityBlank = true;

            this.SaveUndoData( cursorPos, Measure.Plaque, site, eFlag.BLANK, Int32.MaxValue );
            tooth.Plaque = 0;
            tooth.PlaqueBlank = true;

            // Closes the group opened at the start of the method.
            this._history.EndCompoundDo();
        }

        /// <summary>
        /// Decides whether a cell should be flagged red. It reads with useOldData true, so a value
        /// carried forward from the previous exam can trip the flag. Only pocket depth and clinical
        /// attachment level have limits, each applied only when its preference reports that a limit
        /// exists. The comparison is inclusive: with a limit of 5, a depth of 5 is flagged and 4 is
        /// not. Bleeding and suppuration throw inside GetValue before the switch is reached.
        /// </summary>
        public bool GetValueOverLimit( Measure measurement, byte toothPosition, Laterality lat, ToothSide side )
        {
            int value = GetValue( measurement, toothPosition, lat, side, true );
            switch( measurement )
            {
                case Measure.PocketDepth:
                    return ( _vPrefs.HasProbingDepthRedFlagLimit && ( value >= _vPrefs.ProbingDepthRedFlagLimit ) );
                case Measure.ClinicalAttachmentLevel:
                    return ( _vPrefs.HasClinicalAttachmentLevelRedFlagLimit && ( value >= _vPrefs.ClinicalAttachmentLevelRedFlagLimit ) );
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets bleeding or suppuration at a site addressed by Laterality, recording SET or RESET
        /// after capturing the old state. Numeric measures throw before anything is recorded.
        /// Measures not listed fall through with no write but still mark the exam dirty.
        /// </summary>
        public void SetBooleanValue( CursorPosition CursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, bool newValue )
        {
            switch( measurement )
            {
                case Measure.Bleeding:
                    SaveUndoData( CursorPos, measurement, toothPosition, lat, side, (newValue ? eFlag.SET : eFlag.RESET), Int32.MaxValue );
                    Exam[toothPosition].GetSite( side, lat ).Bleeding = newValue;
                    break;
                case Measure.Suppuration:
                    SaveUndoData( CursorPos, measurement, toothPosition, lat, side, (newValue ? eFlag.SET : eFlag.RESET), Int32.MaxValue );
                    Exam[toothPosition].GetSite( side, lat ).Suppuration = newValue;
                    break;
                case Measure.PocketDepth:
                case Measure.GingivalMargin:
                case Measure.ClinicalAttachmentLevel:
                case Measure.MucogingivalJunction:
                case Measure.FurcationGrade:
                case Measure.Mobility:
                case Measure.Plaque:
                case Measure.BoneLoss:
                case Measure.ToothPMB:
                case Measure.ToothState:
                case Measure.Blank:
                case Measure.Label:
                case Measure.ToothNumber:
                    throw( new Exception( "Use SetValue, not SetBooleanValue." ) );
            }
            // Reached after either boolean case; the throwing cases never get here.
            _examProvider.CurrentExam.Dirty = true;
        }
        /// <summary>
        /// Same as the overload above but addressed by DentalLaterality. The undo entry is built
        /// from the site object, whose location SaveUndoData converts back to Laterality and
        /// ToothSide.
        /// </summary>
        public void SetBooleanValue( CursorPosition CursorPos, Measure measurement, byte toothPosition, DentalLaterality lat, ToothSide side, bool newValue )
        {
            switch( measurement )
            {
                case Measure.Bleeding:
                    SaveUndoData( CursorPos, measurement, Exam[toothPosition].GetSite( side, lat ), (newValue ? eFlag.SET : eFlag.RESET), Int32.MaxValue );
                    Exam[toothPosition].GetSite( side, lat).Bleeding=newValue;
                    break;
                case Measure.Suppuration:
                    SaveUndoData( CursorPos, measurement, Exam[toothPosition].GetSite( side, lat ), (newValue ? eFlag.SET : eFlag.RESET), Int32.MaxValue );
                    Exam[toothPosition].GetSite( side, lat).Suppuration=newValue;
                    break;
                case Measure.PocketDepth:
                case Measure.GingivalMargin:
                case Measure.ClinicalAttachmentLevel:
                case Measure.MucogingivalJunction:	
                case Measure.FurcationGrade:
                case Measure.Mobility:
                case Measure.Plaque:
                case Measure.BoneLoss:
                case Measure.ToothPMB:
                    case Measure.ToothState:
                case Measure.Blank:
                case Measure.Label:
                case Measure.ToothNumber:
                    throw( new Exception( "Use SetValue, not SetBooleanValue." ) );
			}
			_examProvider.CurrentExam.Dirty = true;
		}

        /// <summary>
        /// True when the current site's field for this measure is blank, which is when the grid may
        /// be showing a previous-exam value. It does not check whether the exam is saved or whether
        /// a previous exam exists. A null site gives false.
        /// </summary>
        public bool IsValueFromOldExam( byte toothPosition, Measure measurement, Laterality lat, ToothSide side )
        {
            ISite site = Exam[toothPosition].GetSite( side, lat );
            if( site != null && site.MeasurementBlank( measurement ) )
                return true;

            return false;
        }

        /// <summary>
        /// Tooth-level counterpart: returns the blank flag for Plaque, Mobility or BoneLoss, and
        /// false for any other measure.
        /// </summary>
        public bool IsValueFromOldExam( byte toothPosition, Measure measurement )
        {
            IPerioTooth tooth = Exam[toothPosition];

            switch( measurement )
            {
                case Measure.Plaque:
                    return tooth.PlaqueBlank;
                case Measure.Mobility:
                    return tooth.MobilityBlank;
                case Measure.BoneLoss:
                    return tooth.BoneLossBlank;
            }
            return false;
        }
		
        /// <summary>
        /// Defines the per-tooth measures; GetSiteOrNull and GetValue branch on this set, and
        /// IsValueBlank depends on it through GetSiteOrNull.
        /// </summary>
        private bool IsToothMeasurement(Measure measurement)
        {
			return (measurement == Measure.Mobility || measurement == Measure.Plaque || measurement == Measure.BoneLoss);                   
        }

        /// <summary>
        /// Blanks the three sites on one side of a tooth as one compound undo group; unlike
        /// BlankTooth, it leaves the tooth-level measures alone.
        /// </summary>
        public void BlankToothSide( byte toothPosition, ToothSide side, CursorPosition cursorPos )
        {
            this._history.BeginCompoundDo();

            IPerioTooth tooth = Exam[toothPosition];
            ISite site;
            //distal
            site = tooth.GetSite( side, Laterality.Distal );
            this.BlankSite( site, cursorPos );

            //buccal
            site = tooth.GetSite( side, Laterality.Buccal );
            this.BlankSite( site, cursorPos );

            //mesial
            site = tooth.GetSite( side, Laterality.Mesial );
            this.BlankSite( site, cursorPos );

            this._history.EndCompoundDo();
        }

        public Rallato.Common.Mouth.EPerioToothState MostRecentToothState( byte toothPosition )
        {
            // The byte position is cast directly to the mouth-state enum, so callers must pass
            // positions that the enum defines.
            return (Exam.MouthState.MostRecentToothState( (Rallato.Common.Mouth.EToothPosition)toothPosition ));
        }

        public void BlankValue( CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side )
        {
            // Public blank path; always records a BLANK undo entry first.
            BlankValue( cursorPos, measurement, toothPosition, lat, side, true );
        }

        /// <summary>
        /// For a site field, blanking sets only the blank flag and leaves the stored number in
        /// place. Furcation grade and the tooth-level measures are also zeroed. Non-data cells such
        /// as ToothPMB or Label change nothing, yet the exam is still marked dirty at the end.
        /// </summary>
        private void BlankValue( CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, bool DoUndo )
        {
            if (DoUndo)
                SaveUndoData( cursorPos, measurement, toothPosition, lat, side, eFlag.BLANK, Int32.MaxValue );

            switch( measurement )
            {
                //blanks
                case Measure.PocketDepth:
                    Exam[toothPosition].GetSite( side, lat ).PocketDepthBlank = true;
                    break;
                case Measure.Bleeding:
                    Exam[toothPosition].GetSite( side, lat ).BleedingBlank = true;
                    break;
                case Measure.Suppuration:
                    Exam[toothPosition].GetSite( side, lat ).SuppurationBlank = true;
                    break;
                case Measure.GingivalMargin:
                    Exam[toothPosition].GetSite( side, lat ).GingivalMarginBlank = true;
                    break;
                case Measure.ClinicalAttachmentLevel:
                    Exam[toothPosition].GetSite( side, lat ).ClinicalAttachmentLevelBlank = true;
                    break;
                case Measure.MucogingivalJunction:
                    Exam[toothPosition].GetSite( side, lat ).MucogingivalJunctionBlank = true;
                    break;
                case Measure.FurcationGrade:
                    // Sites without a furcation throw, as in SetValue; BlankSite checks
                    // HasFurcationGrade first so it never hits this.
                    if( Exam[toothPosition].GetSite( side, lat ).HasFurcationGrade )
                    {
                        Exam[toothPosition].GetSite( side, lat ).FurcationGrade = 0;
                        Exam[toothPosition].GetSite( side, lat ).FurcationGradeBlank = true;
                        _examProvider.CurrentExam.Dirty = true;
                    }
                    else
					{
						throw( new Exception( "No furcation at that site" ) );
					}
                    break;
                case Measure.Mobility:
                    Exam[toothPosition].Mobility = 0;
                    Exam[toothPosition].MobilityBlank = true;
                    break;
                case Measure.Plaque:
                    Exam[toothPosition].Plaque = 0;
                    Exam[toothPosition].PlaqueBlank = true;
                    break;
                case Measure.BoneLoss:
                    Exam[toothPosition].BoneLoss = 0;
                    Exam[toothPosition].BoneLossBlank = true;
                    break;
                case Measure.ToothPMB:
                case Measure.ToothState:
                case Measure.Blank:
                case Measure.Label:
                case Measure.ToothNumber:
                    break;
            }
            _examProvider.CurrentExam.Dirty = true;
        }

        /// <summary>
        /// Raised with a tooth position whenever a tooth should be redrawn: on exam refresh, on the
        /// exam's own tooth-change event, or through ToothChanged.
        /// </summary>
        public event ToothChangedHandler AToothChanged;

        /// <summary>
        /// Writes mobility for the tooth under the cursor. Laterality and side are passed as
        /// Unknown because the tooth-level paths in SaveUndoData never look up a site.
        /// </summary>
        public void SetMobility( CursorPosition cursorPos, byte mobility )
        {
            IPerioTooth tooth = Exam[cursorPos.ToothPosition];
            SaveUndoData( cursorPos, Measure.Mobility, cursorPos.ToothPosition, Laterality.Unknown, ToothSide.Unknown, eFlag.SET, mobility );
            tooth.Mobility = mobility;
            _examProvider.CurrentExam.Dirty = true;
        }

        public void SetPlaque( CursorPosition cursorPos, PlaqueEnum plaque )
        {
            IPerioTooth tooth = Exam[cursorPos.ToothPosition];
            // The enum's GetHashCode result is recorded as the new number; redo passes it through
            // SetValue, which casts the int back to PlaqueEnum.
            SaveUndoData( cursorPos, Measure.Plaque, cursorPos.ToothPosition, Laterality.Unknown, ToothSide.Unknown, eFlag.SET, plaque.GetHashCode() );
            tooth.Plaque = plaque;
            _examProvider.CurrentExam.Dirty = true;
        }

        public void SetBoneLoss( CursorPosition cursorPos, BoneLossEnum boneloss )
        {
            IPerioTooth tooth = Exam[cursorPos.ToothPosition];
            // Same recording pattern as SetPlaque; on redo, SetValue casts the number back to
            // BoneLossEnum.
            SaveUndoData( cursorPos, Measure.BoneLoss, cursorPos.ToothPosition, Laterality.Unknown, ToothSide.Unknown, eFlag.SET, boneloss.GetHashCode() );
            tooth.BoneLoss = boneloss;
            _examProvider.CurrentExam.Dirty = true;
        }

        /// <summary>
        /// Maps the site's dentist-view location onto the laterality and side pair used to address
        /// sites elsewhere; any other location yields Unknown for both.
        /// </summary>
        private void ConvertSite2LatSide( ISite site, out Laterality lat, out ToothSide side )
        {
            switch( site.LocationDentistPOV )
            {
                case SiteLocationDentistPOV.DistalOral:
                    lat = Laterality.Distal;
                    side = ToothSide.Oral;
                    break;
                case SiteLocationDentistPOV.BuccalOral:
                    lat = Laterality.Buccal;
                    side = ToothSide.Oral;
                    break;
                case SiteLocationDentistPOV.MesialOral:
                    lat = Laterality.Mesial;
                    side = ToothSide.Oral;
                    break;
                case SiteLocationDentistPOV.DistalAboral:
                    lat = Laterality.Distal;
                    side = ToothSide.Aboral;
                    break;
                case SiteLocationDentistPOV.BuccalAboral:
                    lat = Laterality.Buccal;
                    side = ToothSide.Aboral;
                    break;
                case SiteLocationDentistPOV.MesialAboral:
                    lat = Laterality.Mesial;
                    side = ToothSide.Aboral;
                    break;
                default:
                    lat = Laterality.Unknown;
                    side = ToothSide.Unknown;
                    break;
            }

        }

        /// <summary>
        /// Shorthand that records a pocket depth entry for the site, with Int32.MaxValue as the new
        /// number.
        /// </summary>
        public void SaveUndoData( CursorPosition cursorPos, ISite site, eFlag eNewValue )
        {
            SaveUndoData( cursorPos, Measure.PocketDepth, site, eNewValue, Int32.MaxValue );
        }

        /// <summary>
        /// Site-addressed form: converts the site to laterality and side, and takes its tooth
        /// position through Convert.ToByte, which throws if the position does not fit in a byte.
        /// </summary>
        public void SaveUndoData( CursorPosition cursorPos, Measure measurement, ISite site, eFlag eNewValue, int nNewValue )
        {            
            Laterality lat = Laterality.Unknown;
            ToothSide side = ToothSide.Unknown;
            ConvertSite2LatSide( site, out lat, out side );

            SaveUndoData( cursorPos, measurement, System.Convert.ToByte( site.ToothPosition ), lat, side, eNewValue, nNewValue );
        }

       /// <summary>
       /// Captures the cell's current state as the old value, then records old and new. Reads pass
       /// useOldData false so the entry reflects the current exam's own data. Boolean measures
       /// become SET or RESET, and numeric ones keep their number under SET; a blank cell overrides
       /// either to BLANK with Int32.MaxValue as the number. Example: a pocket depth of 3 about to
       /// become 5 records old SET/3 and new SET/5.
       /// </summary>
       public void SaveUndoData( CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, eFlag eNewValue, int nNewValue )
        {
            IPerioTooth tooth = Exam[toothPosition];
            eFlag eOldData = eFlag.NONE; 
            int nOldData = Int32.MaxValue;
            if ( Measure.Bleeding == measurement ||
                 Measure.Suppuration == measurement ||
                 Measure.BleedingMarginal == measurement ||
                 Measure.SuppurationMarginal == measurement )
            {
                // Starts from RESET so that a false flag is recorded as RESET rather than NONE.
                eOldData = eFlag.RESET;
                if( this.GetBooleanValue( measurement, toothPosition, lat, side, false ) )
                    eOldData = eFlag.SET;
            }
            else
            {                
                nOldData = this.GetValue( measurement, toothPosition, lat, side, false );
                eOldData = eFlag.SET;
            }
            // Checked last so it wins over the reads above, including a previous-exam number that
            // GetValue may have returned for a tooth-level measure.
            if( this.IsValueBlank( measurement, toothPosition, lat, side, false ) )
            {
                eOldData = eFlag.BLANK;
                nOldData = Int32.MaxValue;
			}
            // A missing cursor is replaced by one pointing at the edited cell, so every recorded
            // action carries a position.
            if(cursorPos ==null)
				cursorPos = new CursorPosition( toothPosition, side, lat, measurement );

            SaveUndoData( cursorPos, measurement, toothPosition, lat, side, eOldData, nOldData, eNewValue, nNewValue ); 
        }
        /// <summary>
        /// Pushes an AddGridUndoActionMemento onto the history, then appends the matching action
        /// with both old and new states to the pool.
        /// </summary>
        public void SaveUndoData( CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, eFlag eOldData, int nOldData, eFlag eNewValue, int nNewValue )
        {
            CursorPosition cursorPosition = cursorPos;

            this._history.Do( new AddGridUndoActionMemento( this ) );
            this._gridUndoActionPool.Add( new DataEntryGridUndoAction( cursorPosition, measurement, toothPosition, lat, side, eOldData, nOldData, eNewValue, nNewValue ) ); 
        }

        /// <summary>
        /// Applies one state carried by an undo or redo action without recording a new entry, and
        /// does nothing while the pool is empty. Bleeding and suppuration go through the flag
        /// helpers and ignore NONE. The marginal variants write the mesial and distal sites of the
        /// given side. Any other measure is blanked on BLANK and otherwise set to newValue. Returns
        /// the last non-null cursor passed in.
        /// </summary>
        public CursorPosition SetDataFromUndoRedo( CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, eFlag eNewValue, int newValue )
        {
            // Count - 1 >= 0 holds exactly when the pool is non-empty.
            if( ( _gridUndoActionPool.Count - 1 ) >= 0 )
            {
                if( Measure.Bleeding == measurement || Measure.Suppuration == measurement )
                {
                    if( eFlag.NONE != eNewValue )
                    {
                        ISite site = Exam[toothPosition].GetSite( side, lat );
                        if( Measure.Bleeding == measurement )
                            this.SetSiteBleeding( site, eNewValue );
                        if( Measure.Suppuration == measurement )
                            this.SetSiteSuppuration( site, eNewValue );
                    }                        
                }
				else if ( measurement == Measure.BleedingMarginal )
				{
					if(eNewValue != eFlag.NONE)
					{
						IPerioTooth tooth = Exam[toothPosition];
						this.SetSiteBleeding(tooth.GetSite(side,Laterality.Mesial),eNewValue);
						this.SetSiteBleeding(tooth.GetSite(side,Laterality.Distal),eNewValue);
					}
				}
				else if ( measurement == Measure.SuppurationMarginal )
				{
					if(eNewValue != eFlag.NONE)
					{
						IPerioTooth tooth = Exam[toothPosition];
						this.SetSiteSuppuration(tooth.GetSite(side,Laterality.Mesial),eNewValue);
						this.SetSiteSuppuration(tooth.GetSite(side,Laterality.Distal),eNewValue);
					}
				}
				else if( eFlag.BLANK == eNewValue )
                {
                    // Passing false keeps the replay from recording itself and growing the
                    // history.
                    BlankValue( cursorPos, measurement, toothPosition, lat, side, false );
                }
                else
                {
                    SetValue( cursorPos, measurement, toothPosition, lat, side, newValue, false );
                }
                // A null cursor leaves the earlier stored position in place.
                if(cursorPos != null)
					this._cpRet = cursorPos;
            }
            return this._cpRet;
        }

        /// <summary>
        /// Rebuilds a bleeding state from a flag. BLANK sets only the blank flag and leaves the
        /// stored boolean. SET gives not blank and true. RESET, or any other non-BLANK flag, gives
        /// not blank and false.
        /// </summary>
        private void SetSiteBleeding( ISite site, eFlag eNewValue )
        {
            site.BleedingBlank = true;
            if( eFlag.BLANK != eNewValue )
            {
                site.BleedingBlank = false;
                site.Bleeding = false;
                if( eFlag.SET == eNewValue )
                    site.Bleeding = true;
            }            
        }

        /// <summary>
        /// Same three-way mapping as SetSiteBleeding, applied to suppuration.
        /// </summary>
        private void SetSiteSuppuration( ISite site, eFlag eNewValue )
        {
            site.SuppurationBlank = true;
            if( eFlag.BLANK != eNewValue )
            {
                site.SuppurationBlank = false;
                site.Suppuration = false;
                if( eFlag.SET == eNewValue )
                    site.Suppuration = true;
            }            
        }

        public void ClearUndoHistory()
        {
            _history.Clear();
        }

        /// <summary>
        /// Lets callers group several edits the same way BlankTooth and BlankToothSide do; pair
        /// each call with EndCompoundUndoDo.
        /// </summary>
        public void BeginCompoundUndoDo()
        {
            _history.BeginCompoundDo();
        }

        public void EndCompoundUndoDo()
        {
            _history.EndCompoundDo();
        }

        public bool CanUndo()
        {
            return _history.CanUndo;
        }

        /// <summary>
        /// Undoes one step if possible, then returns the cursor stored by SetDataFromUndoRedo and
        /// clears it, so a repeat call with nothing new stored returns null. When nothing can be
        /// undone, it still returns and clears any stored cursor.
        /// </summary>
        public CursorPosition Undo() 
        {
            if( _history.CanUndo )
                _history.Undo();
            CursorPosition ret = _cpRet;
            _cpRet = null;
            return ret;
        }

        public bool CanRedo()
        {
            return _history.CanRedo;
        }

        /// <summary>
        /// Mirrors Undo: redoes one step if possible, then hands out and clears the stored cursor.
        /// </summary>
        public CursorPosition Redo() 
        {
            if( _history.CanRedo )
                _history.Redo();

            CursorPosition ret = _cpRet;
            _cpRet = null;
            return ret;
        }
    }
}
