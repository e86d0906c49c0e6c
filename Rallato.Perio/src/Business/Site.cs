/*
 * Holds the seven periodontal measurements taken at one site of a tooth, each paired with a blank
 * flag, and reports every change through the SiteChanged event as the owning tooth's position plus
 * the site's dentist point-of-view location. The anatomical SiteType is stored, and
 * LocationDentistPOV translates it to and from the dentist view using the tooth's DentistPOVSide,
 * so the tooth must be supplied before any location is read or written. Value setters clamp their
 * input and clear the matching blank flag, while blank setters zero the value first and then raise
 * the flag. DisableUpdates suppresses the event in every setter, and SiteComparison subtracts a
 * newer site's values from an older one's.
 */
#region using


using Rallato.Perio.Common;

#endregion

using ISite = Rallato.Perio.Common.ISite;
using FurcationSites = Rallato.PerioResources.FurcationSites;

namespace Rallato.Perio.Business
{
    #region Site

    /// <summary>
    /// Summary description for PerioSite.
    /// </summary>
    /// <remarks>6/9/2005</remarks>
    public class Site : ISite
    {
        #region private data

        //properties

        private IPerioTooth _tooth;
        /// <summary>
        /// Anatomical name of the site; LocationDentistPOV is derived from it on each read rather
        /// than stored.
        /// </summary>
        private SiteType _dentalName;
        private int _pocketDepth;
        /// <summary>
        /// Each blank flag means the matching measurement has not been entered; InitBlanks sets all
        /// seven to true, and a blank setter given true zeroes the paired value.
        /// </summary>
        private bool _pocketDepthBlank;
        private bool _clinicalAttachmentLevelBlank;
        private bool _furcationGradeBlank;
        private bool _suppurationBlank;
        private bool _bleedingBlank;
        private bool _gingivalMarginBlank;
        private bool _mucogingivalJunctionBlank;
        private int _gingivalMargin;
        private int _clinicalAttachmentLevel;
        /// <summary>
        /// Only read by the FurcationGrade setter, where it decides whether a grade of 0 is a real
        /// entry or a blank; set through SetUpdated.
        /// </summary>
        private bool _updated;
        private int _furcationGrade;
        private bool _bleeding;
        private bool _suppuration;
        private int _mucogingivalJunction;
	

        #endregion

        #region public API

        #region public Events

        /// <summary>
        /// Raised synchronously by Update with the tooth position and dentist-POV location, once
        /// per setter call that is not suppressed, so one value assignment that also clears its
        /// blank flag raises it twice.
        /// </summary>
        public event SiteChangedHandler SiteChanged;

        #endregion

        /// <summary>
        /// Reads through to the owning tooth, so _tooth must be non-null; HasFurcationGrade, Update
        /// and the FurcationGrade exception paths all depend on it.
        /// </summary>
        public int ToothPosition
        {
            get
            {
                return _tooth.ToothPosition;
            }
        }

        //fwd to tooth
        private void Update()
        {
            // The null check skips raising when no handler is attached, which is the case during
            // construction, when InitBlanks and the POV constructor already call setters that
            // reach here.
            if (SiteChanged != null)
            {
                SiteChanged(ToothPosition, LocationDentistPOV);
            }
        }

        /// <summary>
        /// fwd to tooth. (6/5/2005)
        /// base the anatomy on the dentist point of view, mapped on the ModelMatrix
        /// if that changed, we can adjust the the MM to match the non-POV notion
        /// of the 3d coords
        /// </summary>
        public SiteType DentalPosition
        {
            get
            {
                return _dentalName;
            }
            set
            {
                // Assigning the raw SiteType bypasses the POV mapping; the event then reports the
                // mapped location, which on a non-mandibular tooth can differ from the name just
                // stored.
                _dentalName = value;
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }

        /// <summary>
        /// (6/6/2005)
        /// the names of the sites are all relative to the dentist
        /// point of view. But, when the tooth is labeled for the dentist
        /// DIccal means 1 o'clock but for the patient it's 11 o'clock.
        /// I'm trying to get all of the named enumerations changed but
        /// in the mean time, all outside references to Site should
        /// use the LocationDentistPOV enumeration and when the
        /// client code depends upon the name, the zero based indexer
        /// will identify a given site
        /// </summary>
        public SiteLocationDentistPOV LocationDentistPOV
        {
            get
            {
                // For a mandibular tooth the two enumerations correspond name for name, e.g.
                // SiteType.Distolingual maps to SiteLocationDentistPOV.Distolingual.
                if (_tooth.DentistPOVSide == DentistPOV.Mandibular)
                {
                    switch (DentalPosition)
                    {
                        case SiteType.Mesiofacial:
                            return SiteLocationDentistPOV.Mesiofacial;
                        case SiteType.Distofacial:
                            return SiteLocationDentistPOV.Distofacial;
                        case SiteType.Facial:
                            return SiteLocationDentistPOV.Facial;
                        case SiteType.Mesiolingual:
                            return SiteLocationDentistPOV.Mesiolingual;
                        case SiteType.Distolingual:
                            return SiteLocationDentistPOV.Distolingual;
                        case SiteType.Lingual:
                            return SiteLocationDentistPOV.Lingual;
                    }
                }
                else
                {
                    // On any other side Facial and Mesiofacial trade places, as do Lingual and
                    // Mesiolingual, while both distal sites keep their names; e.g. a stored
                    // SiteType.Facial is read as SiteLocationDentistPOV.Mesiofacial.
                    switch (DentalPosition)
                    {
                        case SiteType.Facial:
                            return SiteLocationDentistPOV.Mesiofacial;
                        case SiteType.Distofacial:
                            return SiteLocationDentistPOV.Distofacial;
                        case SiteType.Mesiofacial:
                            return SiteLocationDentistPOV.Facial;
                        case SiteType.Lingual:
                            return SiteLocationDentistPOV.Mesiolingual;
                        case SiteType.Distolingual:
                            return SiteLocationDentistPOV.Distolingual;
                        case SiteType.Mesiolingual:
                            return SiteLocationDentistPOV.Lingual;
                    }
                }
                // Reached only when the stored SiteType is none of the six handled names.
                return SiteLocationDentistPOV.None;
            }
            set
            {
                // The setter applies the inverse of the getter's table, so writing any of the six
                // named locations and reading it back returns the same value.
                if (_tooth.DentistPOVSide == DentistPOV.Mandibular)
                {
                    switch (value)
                    {
                        case SiteLocationDentistPOV.Mesiofacial:
                            _dentalName = SiteType.Mesiofacial;
                            break;
                        case SiteLocationDentistPOV.Distofacial:
                            _dentalName = SiteType.Distofacial;
                            break;
                        case SiteLocationDentistPOV.Facial:
                            _dentalName = SiteType.Facial;
                            break;
                        case SiteLocationDentistPOV.Mesiolingual:
                            _dentalName = SiteType.Mesiolingual;
                            break;
                        case SiteLocationDentistPOV.Distolingual:
                            _dentalName = SiteType.Distolingual;
                            break;
                        case SiteLocationDentistPOV.Lingual:
                            _dentalName = SiteType.Lingual;
                            break;
                    }
                }
                else
                {
                    // Inverse of the swap in the getter: writing Facial stores
                    // SiteType.Mesiofacial, which the getter maps back to Facial.
                    switch (value)
                    {
                        case SiteLocationDentistPOV.Mesiofacial:
                            _dentalName = SiteType.Facial;
                            break;
                        case SiteLocationDentistPOV.Distofacial:
                            _dentalName = SiteType.Distofacial;
                            break;
                        case SiteLocationDentistPOV.Facial:
                            _dentalName = SiteType.Mesiofacial;
                            break;
                        case SiteLocationDentistPOV.Mesiolingual:
                            _dentalName = SiteType.Lingual;
                            break;
                        case SiteLocationDentistPOV.Lingual:
                            _dentalName = SiteType.Mesiolingual;
                            break;
                        case SiteLocationDentistPOV.Distolingual:
                            _dentalName = SiteType.Distolingual;
                            break;
                    
                    }
                }
                // Raised even when the value matched no case and _dentalName was left unchanged.
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }

        /// <summary>
        /// Private method that intializes data members to true;
        /// </summary>
        private void InitBlanks()
        {
            // Called from both constructors after _tooth is set; FurcationGradeBlank reaches
            // HasFurcationGrade, which reads the tooth, and the short-circuit there keeps it from
            // calling the FurcationGrade getter that throws on non-furcation sites.
            PocketDepthBlank = true;
            BleedingBlank = true;
            SuppurationBlank = true;
            GingivalMarginBlank = true;
            MucogingivalJunctionBlank = true;
            ClinicalAttachmentLevelBlank = true;
            FurcationGradeBlank = true;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Stores the anatomical name directly without POV mapping; the tooth is assigned first
        /// because InitBlanks reads it.
        /// </summary>
        public Site(IPerioTooth tooth, SiteType siteDentalName)
        {
            _tooth = tooth;
            _dentalName = siteDentalName;
            InitBlanks();
        }

        public Site(IPerioTooth tooth, SiteLocationDentistPOV siteDentistPOV)
        {
            // Must precede the LocationDentistPOV assignment, whose setter reads
            // _tooth.DentistPOVSide to choose the mapping.
            _tooth = tooth;
            LocationDentistPOV = siteDentistPOV;
            InitBlanks();
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// Maps a Measure to its blank flag; an unrecognized Measure falls through and reports
        /// false, i.e. not blank.
        /// </summary>
        public bool MeasurementBlank(Measure meas)
        {
            switch (meas)
            {
                case Measure.PocketDepth:
                    return PocketDepthBlank;
                case Measure.Bleeding:
                    return BleedingBlank;
                case Measure.Suppuration:
                    return SuppurationBlank;
                case Measure.GingivalMargin:
                    return GingivalMarginBlank;
                case Measure.ClinicalAttachmentLevel:
                    return ClinicalAttachmentLevelBlank;
                case Measure.MucogingivalJunction:
                    return MucogingivalJunctionBlank;
                case Measure.FurcationGrade:
                    return FurcationGradeBlank;
            }
            return false;

        }

        public int PocketDepth
        {
            get
            {
                return _pocketDepth;
            }
            set
            {
                // Clamps to 0..19 instead of rejecting: 25 is stored as 19 and -3 as 0.
                if ((value < 0) || (value > 19))
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = 19;
                    }
                }
                _pocketDepth = value;
                // Any assignment, including 0, counts as an entry and clears the blank flag; the
                // blank setter called with false does not touch the value, so the two setters
                // cannot recurse.
                if (PocketDepthBlank)
                {
                    PocketDepthBlank = false;
                }
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        
        public bool PocketDepthBlank
        {
            get
            {
                return _pocketDepthBlank;
            }
            set
            {
                // The value is zeroed before the flag is written because the PocketDepth setter
                // clears the flag; in the other order the flag would end up false.
                if ((value) && (PocketDepth != 0))
                {
                    PocketDepth = 0;
                }
                _pocketDepthBlank = value;
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        
        public bool ClinicalAttachmentLevelBlank
        {
            get
            {
                return _clinicalAttachmentLevelBlank;
            }
            set
            {
                if ((value) && (ClinicalAttachmentLevel != 0))
                {
                    ClinicalAttachmentLevel = 0;
                }
                _clinicalAttachmentLevelBlank = value;
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        

        public bool FurcationGradeBlank
        {
            get
            {
                return _furcationGradeBlank;
            }
            set
            {
                // HasFurcationGrade is tested first because the FurcationGrade getter throws on
                // sites without furcation. Zeroing goes through the FurcationGrade setter, which
                // itself sets this flag to (0 and not _updated) before this call stores true.
                if ((value) && (HasFurcationGrade) && (FurcationGrade != 0))
                {
                    FurcationGrade = 0;
                }
                _furcationGradeBlank = value;
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        
        public bool SuppurationBlank
        {
            get
            {
                return _suppurationBlank;
            }
            set
            {
                // Reads the field rather than the property; the same zero-then-flag order as the
                // other blank setters applies, with false in place of zero.
                if ((value) && (_suppuration == true))
                {
                    Suppuration = false;
                }
                _suppurationBlank = value;
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        
        public bool BleedingBlank
        {
            get
            {
                return _bleedingBlank;
            }
            set
            {
                if ((value) && (_bleeding == true))
                {
                    Bleeding = false;
                }
                _bleedingBlank = value;
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        
        public bool GingivalMarginBlank
        {
            get
            {
                return _gingivalMarginBlank;
            }
            set
            {
                if ((value) && (GingivalMargin != 0))
                {
                    GingivalMargin = 0;
                }
                _gingivalMarginBlank = value;
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        
        public bool MucogingivalJunctionBlank
        {
            get
            {
                return _mucogingivalJunctionBlank;
            }
            set
            {
                if ((value) && (MucogingivalJunction != 0))
                {
                    MucogingivalJunction = 0;
                }
                _mucogingivalJunctionBlank = value;
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        
        public int GingivalMargin
        {
            get
            {
                return _gingivalMargin;
            }
            set
            {
                // Unlike the other depth values, gingival margin may be negative, so it is clamped
                // to -19..19: -25 becomes -19 and 30 becomes 19.
                if ((value < -19) || (value > 19))
                {
                    if (value < - 19)
                    {
                        value = -19;
                    }
                    else
                    {
                        value = 19;
                    }
                }
                _gingivalMargin = value;
                if (GingivalMarginBlank)
                {
                    GingivalMarginBlank = false;
                }
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }
        
        public int ClinicalAttachmentLevel
        {
            get
            {
                return _clinicalAttachmentLevel;
            }
            set
            {
                // Same 0..19 clamp as PocketDepth: 20 is stored as 19.
                if ((value < 0) || (value > 19))
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = 19;
                    }
                }
                _clinicalAttachmentLevel = value;
                if (ClinicalAttachmentLevelBlank)
                {
                    ClinicalAttachmentLevelBlank = false;
                }
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }

        /// <summary>
        /// (6/8/2005)
        /// Support for the "furcation grade flop"
        /// Furcation grade should n/a be visable on certian sites
        /// but the n/a shold persist from tooth to tooth when the
        /// up/down cursor is pressed.
        /// </summary>
        public bool HasFurcationGrade
        {
            get
            {
                // Decided by FurcationSites from the tooth position and the dentist-POV location,
                // so the same SiteType can have a furcation on one tooth and not on another.
                return FurcationSites.isFurcationSite(ToothPosition, LocationDentistPOV);
            }
        }

        public int FurcationGrade
        {
            get
            {
                // Reading on a site without furcation throws FurcationOnIllegalSite carrying the
                // tooth position and anatomical SiteType; FurcationGradeBlank tests
                // HasFurcationGrade before reading.
                if (HasFurcationGrade)
                {
                    return _furcationGrade;
                }
                else
                {
                    throw new FurcationOnIllegalSite(ToothPosition, DentalPosition);
                }
            }
            set
            {
                if (HasFurcationGrade)
                {
                    _furcationGrade = value;
                    // A grade of 0 counts as blank unless SetUpdated(true) was called earlier:
                    // with _updated false, setting 0 leaves the flag true; with _updated true, 0
                    // is kept as a real reading and the flag becomes false. Any nonzero grade
                    // clears the flag.
                    FurcationGradeBlank = ((value == 0) && (!_updated));

                    if (!_disableUpdate)
                    {
                        Update();
                    }
                }
                else
                {
                    throw new FurcationOnIllegalSite(ToothPosition, DentalPosition);
                }
            }
        }

        /// <summary>
        /// invoked by the UI where we know that the measured value
        /// was not orginaly blank before the user filled it in.
        /// 
        /// This is important because the exsisting blankness
        /// algorithm sets blank to false when set to 0.
        /// </summary>
        /// <param name="value"></param>
        public void SetUpdated(bool value)
        {
            // The flag stays until changed again and only affects FurcationGrade assignments made
            // after this call.
            _updated = value;
        }

        public bool Bleeding
        {
            get
            {
                return _bleeding;
            }
            set
            {
                _bleeding = value;
                // Assigning false also counts as an entry: it clears BleedingBlank, so the site
                // then reports a recorded false rather than a blank.
                if (BleedingBlank)
                {
                    BleedingBlank = false;
                }
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }

        public bool Suppuration
        {
            get
            {
                return _suppuration;
            }
            set
            {
                _suppuration = value;
                if (SuppurationBlank)
                {
                    SuppurationBlank = false;
                }
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }

        public int MucogingivalJunction
        {
            get
            {
                return _mucogingivalJunction;
            }
            set
            {
                // Same 0..19 clamp as PocketDepth: -1 is stored as 0.
                if ((value < 0) || (value > 19))
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = 19;
                    }
                }
                _mucogingivalJunction = value;
                if (MucogingivalJunctionBlank)
                {
                    MucogingivalJunctionBlank = false;
                }
                if (!_disableUpdate)
                {
                    Update();
                }
            }
        }

        /// <summary>
        /// Tests the stored anatomical name, not the POV location; the swaps in LocationDentistPOV
        /// never move a site between facial and lingual, so either gives the same answer for the
        /// six named sites.
        /// </summary>
        public bool IsFacial
        {
            get
            {
                switch (DentalPosition)
                {
                    case SiteType.Mesiofacial:
                    case SiteType.Distofacial:
                    case SiteType.Facial:
                        return true;

                    case SiteType.Mesiolingual:
                    case SiteType.Distolingual:
                    case SiteType.Lingual:
                        return false;
                }
                // Any SiteType outside the six named ones is treated as not facial.
                return false;
            }
        }

        #endregion

        /// <summary>
        /// False by default, so events are raised until DisableUpdates(true) is called.
        /// </summary>
        private bool _disableUpdate;

        /// <summary>
        /// While disabled, setters still store values and adjust blank flags but raise no
        /// SiteChanged; re-enabling raises nothing for the changes made in between.
        /// </summary>
        public void DisableUpdates(bool disable)
        {
            _disableUpdate = disable;
        }
    }
    #endregion

    #region SiteComparison

    public class SiteComparison
    {
        /// <summary>
        /// Keeps references to both sites, so each change property reflects their values at the
        /// moment it is read.
        /// </summary>
        public SiteComparison(ISite oldSite, ISite newSite)
        {
            _old = oldSite;
            _new = newSite;
        }

        public int PocketDepthChange
        {
            get
            {
                // Each change is old minus new, so a pocket that went from 5 to 3 gives +2 and one
                // that deepened gives a negative number.
                return _old.PocketDepth - _new.PocketDepth;
            }
        }

        public int ClinicalAttachmentLevelChange
        {
            get
            {
                return _old.ClinicalAttachmentLevel - _new.ClinicalAttachmentLevel;
            }
        }

        public int GingivalMarginChange
        {
            get
            {
                return _old.GingivalMargin - _new.GingivalMargin;
            }
        }

        public int FurcationGradeChange
        {
            get
            {
                // When either site is a Site without furcation at its position, reading this
                // throws FurcationOnIllegalSite from the FurcationGrade getter.
                return _old.FurcationGrade - _new.FurcationGrade;
            }
        }

        private ISite _old;
        private ISite _new;
    }
    #endregion
}
