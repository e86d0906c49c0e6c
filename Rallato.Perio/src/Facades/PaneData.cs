/*
 * Exposes the periodontal readings of one tooth site of the current exam to a pane, reading and
 * writing through an ICurrentExamProvider injected after construction. Every call taking a
 * Laterality first stores it, so the site addressed is the tooth number and side from the last
 * SetCurrentToothSide plus that laterality. While the current exam is unsaved, most getters fall
 * back to the previous exam's value for fields left blank. Tooth changes raise
 * ToothInformationChanged under a re-entrance guard, and pane button presses are published as
 * tracking events through an injected factory.
 */
using System;

using Rallato.Perio.Common;
using Pelnero.Tracing.EventTracking;
using Pelnero.Tracing.EventTracking.Pendo;
using Pelnero.Tracing.EventTracking.Pendo.Enums;

namespace Rallato.Perio.Facades
{
    public class PaneData : IPaneData
    {
		/// <summary>
		/// Static, so the guard is shared by every PaneData instance: while any instance is raising
		/// ToothInformationChanged, changes reported to any instance are dropped.
		/// </summary>
		private static bool isChanging;

		private ICurrentExamProvider _examProvider = null;
		/// <summary>
		/// Indexed directly by the tooth's position in GetToothSideString; with 33 entries,
		/// positions 0 to 32 are in range.
		/// </summary>
		private byte[] _internationalToothNumbers = new byte[] {0, 18, 17, 16, 15, 14, 13, 12, 11, 21, 22, 23, 24, 25, 26, 27, 28, 38, 37, 36, 35, 34, 33, 32, 31, 41, 42, 43, 44, 45, 46, 47, 48};
		private bool toothNumberingIsUS = true;

        private byte _currentToothNumber = 0;
        private ToothSide CurrentToothSide;
        private Laterality CurrentLaterality;
		private ITrackingEventServiceFactory _trackingEventFactory ;

		public PaneData()
        {
			// US numbering is used only when the current region is US and the IntlToothNum
			// setting, defaulting to 0, is not 1; every other region uses international numbering.
			if (System.Globalization.RegionInfo.CurrentRegion.Name != "US" )
			{
				toothNumberingIsUS = false;
			} 
			else
			{
				if (Rallato.Shared.Nondb.RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0) == 1)
				{
					toothNumberingIsUS = false;
				} 
				else
				{
					toothNumberingIsUS = true;
				}
			}
        }

		public event SomethingChanged ToothInformationChanged;
		
		
		/// <summary>
		/// The position argument is unused and the event carries no data. The flag stops a handler
		/// that itself changes the tooth from raising the event again while the first call is still
		/// running.
		/// </summary>
		private void ASingleToothChanged(byte ToothPosition)
		{
			if (ToothInformationChanged != null) 
			{
				if (!isChanging)
				{
					isChanging = true;
					ToothInformationChanged();
					isChanging = false;
				}
			}
		}

		/// <summary>
		/// Subscribes only if the provider already has a current exam at injection time.
		/// </summary>
		public void InjectCurrentExamProvider(ICurrentExamProvider examProvider)
		{
			_examProvider = examProvider;
			if (_examProvider.CurrentExam != null)
			{
				_examProvider.CurrentExam.ExamToothChanged += new ToothChangedHandler(ASingleToothChanged);
			}
		}

		
		/// <summary>
		/// Zero is read as tooth 1, and the field is set to 1 so later reads agree.
		/// </summary>
		private byte CurrentToothNumber
        {
            get
            {
                if (_currentToothNumber == 0)
                {
                    _currentToothNumber = 1;
                }
                return _currentToothNumber;
            }
            set 
            {
                this._currentToothNumber = value;
            }
        }

        #region Private Fields & Methods

        /// <summary>
        /// This accessor, ExamHasBeenSaved and CurrentTooth throw when InjectCurrentExamProvider
        /// has not been called, so it has to run before any getter or setter that reaches the exam.
        /// </summary>
        IPerioTooth PreviousExamCurrentTooth
		{
			get
			{
				if (_examProvider == null)
				{
					throw new Exception("Initialize _examProvider.");
				}
				return _examProvider.PreviousExam[CurrentToothNumber];
			}
		}

		private bool ExamHasBeenSaved
		{
			get 
			{
				if(_examProvider == null) 
				{
					throw new Exception("Initialize _examProvider.");
				}
				return _examProvider.CurrentExam.HasExamBeenSaved;
			}
        }

        IPerioTooth CurrentTooth
        {
            get
            {
				if (_examProvider == null)
				{
					throw new Exception("Initialize _examProvider.");
				}
				return _examProvider.CurrentExam[CurrentToothNumber];
            }
        }

		ISite PreviousExamCurrentSite
		{
			get
			{
				return PreviousExamCurrentTooth.GetSite(this.CurrentToothSide, this.CurrentLaterality);
			}
		}

		/// <summary>
		/// Reads the other side of the same tooth at the same laterality: FACIAL maps to LINGUAL
		/// and any other side maps to FACIAL.
		/// </summary>
		ISite PreviousExamOppositeSite
		{
			get
			{
				ToothSide otherSide = ToothSide.FACIAL;
				if(this.CurrentToothSide == ToothSide.FACIAL) 
				{
					otherSide = ToothSide.LINGUAL;
				}
				return PreviousExamCurrentTooth.GetSite(otherSide, this.CurrentLaterality);
			}
		}

		ISite OppositeSite
		{
			get
			{
				ToothSide otherSide = ToothSide.FACIAL;
				if(this.CurrentToothSide == ToothSide.FACIAL) 
				{
					otherSide = ToothSide.LINGUAL;
				}
				return CurrentTooth.GetSite(otherSide, this.CurrentLaterality);
			}
		}

		ISite CurrentSite
        {
            get
            {
                return CurrentTooth.GetSite(CurrentToothSide, CurrentLaterality);
            }
        }

        #endregion

        #region IPaneData Members

        /// <summary>
        /// The blank setters mark the exam dirty; the plain value setters below do not, leaving the
        /// dirty flag to the caller.
        /// </summary>
        public void SetProbingDepthToBlank(Laterality laterality)
        {
            this.CurrentLaterality = laterality;
            this.CurrentSite.PocketDepthBlank = true;
			this.SetCurrentExamDirty(true);
		}

        public void SetGingivalMarginToBlank(Laterality laterality)
        {
            this.CurrentLaterality = laterality;
            this.CurrentSite.GingivalMarginBlank = true;
			this.SetCurrentExamDirty(true);
		}

        public void SetClinicalAttachmentLevelToBlank(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            this.CurrentSite.ClinicalAttachmentLevelBlank = true;
			this.SetCurrentExamDirty(true);
		}

        public void SetMucogingivalJunctionToBlank(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            this.CurrentSite.MucogingivalJunctionBlank = true;
			this.SetCurrentExamDirty(true);
		}

		/// <summary>
		/// Unlike the other blank setters, this one does not mark the exam dirty.
		/// </summary>
		public void BlankFurcationGrade(Laterality laterality)
		{
			this.CurrentLaterality = laterality;
            this.CurrentSite.FurcationGradeBlank = true;
		}

        /// <summary>
        /// While the exam is unsaved a field counts as blank only when it is blank in both the
        /// current and previous exams, matching the getters that show the previous value; once
        /// saved, only the current exam is checked.
        /// </summary>
        public bool ProbingDepthIsBlank(Laterality laterality)
        {
            this.CurrentLaterality = laterality;
            if (ExamHasBeenSaved)
            {
                return CurrentSite.PocketDepthBlank;
            }

            return CurrentSite.PocketDepthBlank && PreviousExamCurrentSite.PocketDepthBlank;
        }

        public bool GingivalMarginIsBlank(Laterality laterality)
        {
            this.CurrentLaterality = laterality;
            if (ExamHasBeenSaved)
            {
                return CurrentSite.GingivalMarginBlank;
            }

            return CurrentSite.GingivalMarginBlank && PreviousExamCurrentSite.GingivalMarginBlank;
        }

        public bool ClinicalAttachmentLevelIsBlank(Laterality laterality)
        {
            this.CurrentLaterality = laterality;
            if (ExamHasBeenSaved)
            {
                return CurrentSite.ClinicalAttachmentLevelBlank;
            }

            return CurrentSite.ClinicalAttachmentLevelBlank && PreviousExamCurrentSite.ClinicalAttachmentLevelBlank;
        }

        public bool MucogingivalJunctionIsBlank(Laterality laterality)
        {
            this.CurrentLaterality = laterality;
            if (ExamHasBeenSaved)
            {
                return CurrentSite.MucogingivalJunctionBlank;
            }
            
            return CurrentSite.MucogingivalJunctionBlank && PreviousExamCurrentSite.MucogingivalJunctionBlank;
        }

        public bool FurcationIsBlank(Laterality laterality)
        {
            this.CurrentLaterality = laterality;
            if (ExamHasBeenSaved)
            {
                return CurrentSite.FurcationGradeBlank;
            }

            return CurrentSite.FurcationGradeBlank && PreviousExamCurrentSite.FurcationGradeBlank;
        }


		public bool FurcationIsBlankOpposite(Laterality laterality)
		{
			this.CurrentLaterality = laterality;
			if (ExamHasBeenSaved)
			{
				return OppositeSite.FurcationGradeBlank;
			}

			return OppositeSite.FurcationGradeBlank &&  PreviousExamOppositeSite.FurcationGradeBlank;
		}

		/// <summary>
		/// Bleeding and suppuration blank checks read only the current exam, whatever its saved
		/// state.
		/// </summary>
		public bool BleedingIsBlank(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            return CurrentSite.BleedingBlank;
        }

        public bool SuppurationIsBlank(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            return CurrentSite.SuppurationBlank;
        }

		public bool PlaqueIsBlank()
        {
            return CurrentTooth.PlaqueBlank;
        }

        public bool BoneLossIsBlank()
        {
            return CurrentTooth.BoneLossBlank;
        }

        public bool MobilityIsBlank()
        {
            return CurrentTooth.MobilityBlank;
        }

        public void SetProbingDepth(Laterality laterality, int value)
        {
            this.CurrentLaterality = laterality;
            this.CurrentSite.PocketDepth = value;
        }

        public void SetGingivalMargin(Laterality laterality, int value)
        {
            this.CurrentLaterality = laterality;
            this.CurrentSite.GingivalMargin = value;
        }

        public void SetClinicalAttachmentLevel(Laterality laterality, int value)
        {
            this.CurrentLaterality = laterality;
            this.CurrentSite.ClinicalAttachmentLevel = value;
        }

        public void SetMucogingivalJunction(Laterality laterality, int value)
        {
            this.CurrentLaterality = laterality;
            this.CurrentSite.MucogingivalJunction = value;
        }

        /// <summary>
        /// The grade is written and its blank flag cleared only when the site has a furcation;
        /// otherwise nothing changes and the exam stays as it was.
        /// </summary>
        public void SetFurcationGrade(Laterality laterality, int value)
        {
            this.CurrentLaterality = laterality;
			if (CurrentSite.HasFurcationGrade)
			{
				this.CurrentSite.FurcationGrade = value;
				this.CurrentSite.FurcationGradeBlank = false;
				this.SetCurrentExamDirty(true);
			}
		}

		public void SetFurcationGradeOpposite(Laterality laterality, int value)
		{
			this.CurrentLaterality = laterality;
			if(this.OppositeSite.HasFurcationGrade) 
			{
				this.OppositeSite.FurcationGrade = value;
				this.OppositeSite.FurcationGradeBlank = false;
				this.SetCurrentExamDirty(true);
			}
		}

	    public void SetUpdated(Rallato.Perio.Common.Laterality laterality, bool value)
	    {
		    CurrentLaterality = laterality;
		    CurrentSite.SetUpdated(value);
	    }

	    public void SetBleeding(Laterality laterality, bool value)
        {
            this.CurrentLaterality = laterality;
            this.CurrentSite.Bleeding = value;
        }

        public void SetSuppuration(Laterality laterality, bool value)
        {
			this.CurrentLaterality = laterality;
            this.CurrentSite.Suppuration = value;
        }

        public bool HasFurcationGrade(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            return this.CurrentSite.HasFurcationGrade;
        }

		public bool HasFurcationGradeOpposite(Laterality laterality)
		{
			this.CurrentLaterality = laterality;
			return this.OppositeSite.HasFurcationGrade;
		}

        /// <summary>
        /// Shows the previous exam's depth while the current site is blank and the exam unsaved;
        /// for example a blank current depth with a previous depth of 4 returns 4, and once a depth
        /// is entered or the exam saved the current value is returned.
        /// </summary>
        public int GetProbingDepth(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            if (CurrentSite.PocketDepthBlank && !ExamHasBeenSaved)
			{
				return PreviousExamCurrentSite.PocketDepth;
			}

            return this.CurrentSite.PocketDepth;
        }

        public int GetGingivalMargin(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            if (CurrentSite.GingivalMarginBlank && !ExamHasBeenSaved)
			{
				return PreviousExamCurrentSite.GingivalMargin;
			}
            return this.CurrentSite.GingivalMargin;
        }

        public int GetClinicalAttachmentLevel(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
			if (CurrentSite.ClinicalAttachmentLevelBlank && !ExamHasBeenSaved)
			{
				return PreviousExamCurrentSite.ClinicalAttachmentLevel;
			}
			return this.CurrentSite.ClinicalAttachmentLevel;
        }

        public int GetMucogingivalJunction(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            if (CurrentSite.MucogingivalJunctionBlank && !ExamHasBeenSaved)
			{
				return PreviousExamCurrentSite.MucogingivalJunction;
			}
            return this.CurrentSite.MucogingivalJunction;
        }

        /// <summary>
        /// The furcation getters test for a grade of 0 instead of the blank flag, so in an unsaved
        /// exam a grade of 0 that was entered still shows the previous grade.
        /// </summary>
        public int GetFurcationGrade(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            if (CurrentSite.FurcationGrade == 0 && !ExamHasBeenSaved)
            {
                return PreviousExamCurrentSite.FurcationGrade;
            }
            return this.CurrentSite.FurcationGrade;
        }

		public int GetFurcationGradeOpposite(Laterality laterality)
		{
			this.CurrentLaterality = laterality;

			if (OppositeSite.FurcationGrade == 0 && !ExamHasBeenSaved)
            {
                return PreviousExamOppositeSite.FurcationGrade;
            }
            return this.OppositeSite.FurcationGrade;
		}

		public bool GetBleeding(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            return this.CurrentSite.Bleeding;
        }

		/// <summary>
		/// Reads the previous exam regardless of whether the current exam is saved.
		/// </summary>
		public bool GetBleedingFromPrevExam(Laterality laterality)
		{
			this.CurrentLaterality = laterality;
			return PreviousExamCurrentSite.Bleeding;
		}

		public bool GetSuppurationFromPrevExam(Laterality laterality)
		{
			this.CurrentLaterality = laterality;
			return PreviousExamCurrentSite.Suppuration;
		}

        public bool GetSuppuration(Laterality laterality)
        {
			this.CurrentLaterality = laterality;
            return this.CurrentSite.Suppuration;
        }

        /// <summary>
        /// Plaque, mobility and bone loss fall back to the previous exam's tooth the same way,
        /// using the tooth-level blank flags.
        /// </summary>
        public PlaqueEnum GetPlaque()
        {
			if (CurrentTooth.PlaqueBlank && !ExamHasBeenSaved)
			{ 
				return PreviousExamCurrentTooth.Plaque;
			}
			return this.CurrentTooth.Plaque;
        }

        /// <summary>
        /// The tooth-level setters write the value only; this class sets no blank flag or dirty
        /// state for them.
        /// </summary>
        public void SetPlaque(PlaqueEnum value)
        {
            this.CurrentTooth.Plaque = value;
        }

        public byte GetMobility()
        {
			if (CurrentTooth.MobilityBlank && !ExamHasBeenSaved)
			{ 
				return PreviousExamCurrentTooth.Mobility;
			}
            return this.CurrentTooth.Mobility;
        }

        public void SetMobility(byte value)
        {
            this.CurrentTooth.Mobility = value;
        }

        public BoneLossEnum GetBoneLoss()
        {
			if (CurrentTooth.BoneLossBlank && !ExamHasBeenSaved)
			{ 
				return PreviousExamCurrentTooth.BoneLoss;
			}
            return this.CurrentTooth.BoneLoss;
        }

        public void SetBoneLoss(BoneLossEnum value)
        {
            this.CurrentTooth.BoneLoss = value;
        }

		public string GetToothCodeLongString()
		{
			return "nyi";
		}

		/// <summary>
		/// Builds a label such as "Tooth #3 - Facial" with US numbering; with international
		/// numbering the tooth's position is looked up in the table instead. Any side other than
		/// FACIAL is labelled Lingual.
		/// </summary>
		public string GetToothSideString()
		{
			string sideString = "";
			if (CurrentToothSide == ToothSide.FACIAL)
			{
				sideString = "Facial";
			} 
			else
			{
				sideString = "Lingual";
			}

			string toothNumberAsString;
			if (toothNumberingIsUS) 
			{
				toothNumberAsString = CurrentTooth.ToothPosition.ToString();
			} 
			else
			{
				toothNumberAsString = _internationalToothNumbers[CurrentTooth.ToothPosition].ToString();
			}

			return "Tooth #" + toothNumberAsString + " - " + sideString ;
		}


		/// <summary>
		/// Sets tooth, side and laterality together before raising the change event, so handlers
		/// see the new site; a toothNumber of 0 is later read as tooth 1.
		/// </summary>
		public void SetCurrentToothSide(byte toothNumber, ToothSide side, Laterality laterality)
		{
			CurrentToothNumber = toothNumber;
			CurrentToothSide = side;
			CurrentLaterality = laterality;
            ASingleToothChanged(toothNumber);
        }

        public void SetCurrentToothSide(CursorPosition cp)
        {
            CurrentToothNumber = cp.ToothPosition;
            CurrentToothSide = cp.Side;
            CurrentLaterality = cp.Laterality;
            // Passes the stored number, which is already 1 when the cursor position was 0.
            ASingleToothChanged(CurrentToothNumber);
		}

		/// <summary>
		/// Dereferences the provider without the null check the accessors use, so calling it before
		/// injection throws NullReferenceException.
		/// </summary>
		public void SetCurrentExamDirty(bool isDirty)
		{
			_examProvider.CurrentExam.Dirty = isDirty;
        }
        
        /// <summary>
        /// Uses the factory from InjectTrackingEventServiceFactory, which has to be called first; a
        /// new tracking service is created on each press and the event name comes from
        /// GetDescription of the mapped event.
        /// </summary>
        public void TrackPaneButtonPress(Rallato.Perio.Common.Enums.EPerioTracking trackingType)
        {
          PendoTrackingEventEnum eventType = GetPendoTrackingEventEnum(trackingType) ;

          ITrackingEventService pendoTrackingService = _trackingEventFactory.CreatePendoTrackingEventService(Rallato.Common.EPelneroModule.PerioSixMonth) ;
          TrackingEvent trackingEvent = pendoTrackingService.GetEventBuilder().SetEventName(eventType.GetDescription()).Build();
          pendoTrackingService.Publish(trackingEvent) ;
        }

        /// <summary>
        /// Graphic maps to the graphic results event; every other tracking type maps to the probe
        /// event.
        /// </summary>
        private static PendoTrackingEventEnum GetPendoTrackingEventEnum(Rallato.Perio.Common.Enums.EPerioTracking trackingType)
        {
          PendoTrackingEventEnum eventType = PendoTrackingEventEnum.Perio_Ham_Probe ;

          if ( trackingType == Rallato.Perio.Common.Enums.EPerioTracking.Graphic) 
          {
            eventType = PendoTrackingEventEnum.Perio_Graphic_Results ;
          }

          return eventType;
        }

        public void InjectTrackingEventServiceFactory ( ITrackingEventServiceFactory trackingEventService ) 
        {
          this._trackingEventFactory = trackingEventService ;
        }

		#endregion
    }
}
