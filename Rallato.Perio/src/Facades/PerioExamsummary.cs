/*
 * Computes periodontal chart statistics over whichever exam the provider currently holds:
 * per-sextant pocket-depth averages and maxima, counts of teeth and sites that bleed, suppurate,
 * show furcation or mobility, and counts banded into 1–3, 4–5 and 6-or-more for pocket depth and
 * clinical attachment level. Every member reads the exam afresh through the Exam property and
 * walks it with ToothIter and SiteIter, so nothing is cached and each result describes the exam
 * that is current at call time. The constructor subscribes to the provider's exam-change event,
 * and that handler then subscribes to tooth edits on the new exam. Both paths end in
 * OnDataChanged, which raises dataChanged so views can query again.
 */
using System;
using Rallato.Perio.Common;
using Rallato.Perio.Business;

namespace Rallato.Perio.Facades
{
    public class PerioExamSummary : IPerioExamSummary
    {
        /// <summary>
        /// Source of the current exam; it is set once in the constructor and read on every query
        /// through Exam.
        /// </summary>
        private ICurrentExamProvider _provider;
        #region events
        /// <summary>
        /// Raised with no arguments whenever the current exam is replaced or one of its teeth
        /// changes; listeners learn nothing about what changed and must re-read the properties to
        /// see new values.
        /// </summary>
        public event SomethingChanged dataChanged;

        #endregion events

        #region Averages
        /// <summary>
        /// Averages pocket depth over the sites SiteIter yields for the sextant and rounds up. A
        /// site with a recorded depth adds to both the sum and the count. A null or blank site adds
        /// only to the count, and only when useMissingMeasurements is true, which pulls the average
        /// down. Example: depths 3, 4, 4 plus one blank give 11/3 = 3.67, returned as 4, or 11/4 =
        /// 2.75, returned as 3 when blanks count.
        /// </summary>
        public int AverageValue(int sextant, bool useMissingMeasurements)
        {
            int depth, num;
            depth = num = 0;
            double average = 0.0;
            
            foreach (ISite site in new SiteIter(Exam,sextant))       
            if (site != null && !site.PocketDepthBlank)
            {
                depth += site.PocketDepth;
                num++;
            }
            else if (useMissingMeasurements)
                num++;
            
            // Guards the division: when no site was counted, the average stays 0.0 and the method
            // returns 0.
            if (num > 0)
                average = (double) depth/num;

            // using ceiling of averages
            int ceilingAverage = (int)Math.Ceiling(average);
            
            return ceilingAverage;
        }
        #endregion Averages

        #region extremes

        /// <summary>
        /// Returns the largest recorded pocket depth in the sextant and skips blank sites. Because
        /// it starts from 0, a sextant with no recorded depth above zero returns 0. Example: depths
        /// 2, blank, 5, 3 return 5.
        /// </summary>
        public int LowValue(int sextant)
        {
            int depth = 0;
            foreach(ISite currentSite in new SiteIter(Exam,sextant))
                if(!currentSite .PocketDepthBlank && currentSite.PocketDepth > depth)
                    depth = currentSite.PocketDepth;

            return depth;
        }

        #endregion extremes
        
        #region properties
        /// <summary>
        /// Re-read from the provider on every access, so each property below works on whichever
        /// exam is current at that moment.
        /// </summary>
        private IPerioExam Exam
        {
            get
            {
                return _provider.CurrentExam;
            }
        }
        /// <summary>
        /// Depth bands shared by the pocket and attachment-level checks: 1–3 is shallow, 4–5 is
        /// medium, 6 and above is deep. Zero and negative values belong to no band, so no banded
        /// property ever counts them.
        /// </summary>
        private bool IsShallowDepth(int depth)
        {
            return depth >= 1 && depth <= 3;;
        }
        private bool IsMediumDepth(int depth)
        {
            return depth >= 4 && depth <= 5 ;
        }
        private bool IsDeepDepth(int depth)
        {
            return depth >= 6;
        }
        /// <summary>
        /// Site-level wrappers that apply the bands to a site's attachment level or pocket depth;
        /// they do not look at the Blank flags.
        /// </summary>
        private bool IsShallowCAL(ISite s)
        {
            return IsShallowDepth(s.ClinicalAttachmentLevel);
        }
        private bool IsMediumCAL(ISite s)
        {
            return IsMediumDepth(s.ClinicalAttachmentLevel);
        }
        private bool IsDeepCAL(ISite s)
        {
            return IsDeepDepth(s.ClinicalAttachmentLevel);
        }
        private bool IsShallowPocket(ISite s)
        {
            return IsShallowDepth(s.PocketDepth);
        }
        private bool IsMediumPocket(ISite s)
        {
            return IsMediumDepth(s.PocketDepth);
        }
        private bool IsDeepPocket(ISite s)
        {
            return IsDeepDepth(s.PocketDepth);
        }
        /// <summary>
        /// Counts the teeth ToothIter yields for the exam by stepping MoveNext until it returns
        /// false.
        /// </summary>
        public int TotalTeeth
        {
            get
            {
                int count = 0;
                ToothIter thisToothIter = new ToothIter(Exam);
                while (thisToothIter.MoveNext())
                    count++;
                return count;
            }
        }
        /// <summary>
        /// Counts a tooth once if any of its sites bleeds; the break stops scanning that tooth
        /// after the first hit, so a tooth with three bleeding sites still adds 1.
        /// </summary>
        public int BleedingTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    foreach (ISite site in new SiteIter(tooth))
                        if (site.Bleeding)
                        {
                            count++;
                            break;
                        }
                return count;
            }
        }

        public int SuppuratingTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    foreach (ISite site in new SiteIter(tooth))
                        if (site.Suppuration)
                        {
                            count++;
                            break;
                        }
                return count;
            }
        }

        /// <summary>
        /// A site counts only when it has a furcation grade and that grade is non-zero. The break
        /// sits inside the inner test, so a site with grade 0 does not end the scan of its tooth.
        /// </summary>
        public int FurcatingTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    foreach (ISite site in new SiteIter(tooth))
                        if (site.HasFurcationGrade)
                        {
                            if(site.FurcationGrade != 0)
                            {
                                count++;
                                break;
                            }
                        }

                return count;
            }
        }

        /// <summary>
        /// Mobility is read per tooth, not per site, and any non-zero value counts the tooth.
        /// </summary>
        public int MobileTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    if (tooth.Mobility != 0)
                        count++;

                return count;
            }
        }
        
        /// <summary>
        /// Classifies each tooth by its single deepest pocket, so a tooth falls into at most one of
        /// the shallow, medium or deep tooth counts, and into none when its deepest value is 0.
        /// Example: sites 2, 3, 5 give a deepest value of 5, so the tooth counts as medium only.
        /// </summary>
        public int ShallowPocketsTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    if (IsShallowDepth(DeepestPocketDepth(tooth)))
                        count++;
                return count;
            }
        }

        /// <summary>
        /// Returns a 2×3 table in which row 0 counts sites, row 1 counts teeth, and columns 0–2 are
        /// the shallow, medium and deep bands of clinical attachment level. Blank sites are
        /// skipped. Unlike the deepest-value properties, a tooth is counted in every band that any
        /// of its sites reaches. Example: one tooth with levels 2, 2, 5 adds 2 to [0,0], 1 to
        /// [0,1], and 1 each to [1,0] and [1,1].
        /// </summary>
        public int[,] GetClinicalAttachmentSiteCounts
        {
            get
            {
                bool shallowTooth = false, mediumTooth = false, deepTooth = false;
                int[,] result = new int[2, 3]; 
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                {
                    // The band flags are reset for each tooth so that row 1 counts each tooth at
                    // most once per band.
                    shallowTooth = false;
                    mediumTooth = false;
                    deepTooth = false;
                    foreach (ISite site in new SiteIter(tooth))
                    {
                        if (!site.ClinicalAttachmentLevelBlank && IsShallowDepth(site.ClinicalAttachmentLevel))
                        {
                            result[0, 0]++;
                            if (!shallowTooth) 
                            {
                                shallowTooth = true;
                                result[1, 0]++;
                            }
                        }
                        else if (!site.ClinicalAttachmentLevelBlank && IsMediumDepth(site.ClinicalAttachmentLevel))
                        {
                            result[0, 1]++;
                            if (!mediumTooth)
                            {
                                mediumTooth = true;
                                result[1, 1]++;
                            }
                        }
                        else if (!site.ClinicalAttachmentLevelBlank && IsDeepDepth(site.ClinicalAttachmentLevel))
                        {
                            result[0, 2]++;
                            if (!deepTooth)
                            {
                                deepTooth = true;
                                result[1, 2]++;
                            }
                        };
                    }                
                }
                return result;
            }
        }

        /// <summary>
        /// Same table layout and per-tooth flag logic as the attachment-level counts, applied to
        /// pocket depth, with blank depths skipped.
        /// </summary>
        public int[,] GetPocketDepthSiteCounts
        {
            get
            {
                bool shallowTooth = false, mediumTooth = false, deepTooth = false;
                int[,] result = new int[2,3];
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                {
                    shallowTooth = false;
                    mediumTooth = false;
                    deepTooth = false;
                    foreach (ISite site in new SiteIter(tooth))
                    {
                        if (!site.PocketDepthBlank && IsShallowDepth(site.PocketDepth))
                        {
                            result[0, 0]++;
                            if (!shallowTooth)
                            {
                                shallowTooth = true;
                                result[1, 0]++;
                            }
                        }
                        else if (!site.PocketDepthBlank && IsMediumDepth(site.PocketDepth))
                        {
                            result[0, 1]++;
                            if (!mediumTooth)
                            {
                                mediumTooth = true;
                                result[1, 1]++;
                            }
                        }
                        else if (!site.PocketDepthBlank && IsDeepDepth(site.PocketDepth))
                        {
                            result[0, 2]++;
                            if (!deepTooth)
                            {
                                deepTooth = true;
                                result[1, 2]++;
                            }
                        };
                    }
                }
                return result;
            }
        }

        public int MediumPocketsTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    if (IsMediumDepth(DeepestPocketDepth(tooth)))
                        count++;
                return count;
            }
        }

        public int DeepPocketsTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    if (IsDeepDepth(DeepestPocketDepth(tooth)))
                        count++;
                return count;
            }
        }

        public int ShallowClinicalAttachmentLevelTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    if (IsShallowDepth(DeepestClinicalAttachmentLevel(tooth)))
                        count++;
                return count;
            }
        }

        public int MediumClinicalAttachmentLevelTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    if (IsMediumDepth(DeepestClinicalAttachmentLevel(tooth)))
                        count++;
                return count;
            }
        }

        public int DeepClinicalAttachmentLevelTeeth
        {
            get
            {
                int count = 0;
                foreach (IPerioTooth tooth in new ToothIter(Exam))
                    if (IsDeepDepth(DeepestClinicalAttachmentLevel(tooth)))
                        count++;
                return count;
            }
        }

        /// <summary>
        /// Takes the maximum raw attachment level over the tooth's sites without checking the Blank
        /// flag. Because it starts at 0, a tooth with no positive level returns 0 and lands in no
        /// band.
        /// </summary>
        private int DeepestClinicalAttachmentLevel(IPerioTooth tooth)
        {
            SiteIter iter = new SiteIter(tooth);
            int depth = 0;
            foreach (ISite site in iter)
                if (site.ClinicalAttachmentLevel > depth)
                    depth = site.ClinicalAttachmentLevel;
            return depth;
        }         

        /// <summary>
        /// Same maximum for pocket depth; callers pass the result to the band tests, so each tooth
        /// is banded by its worst site.
        /// </summary>
        private int DeepestPocketDepth(IPerioTooth tooth)
        {
            SiteIter iter = new SiteIter(tooth);
            int depth = 0;
            foreach (ISite site in iter)
                if (site.PocketDepth > depth)
                    depth = site.PocketDepth;
            return depth;
        }          
        
        /// <summary>
        /// Counts every site SiteIter yields for the whole exam, blank or not, by stepping
        /// MoveNext.
        /// </summary>
        public int TotalSites
        {
            get
            {
                int count = 0;
                SiteIter thisToothIter = new SiteIter(Exam);
                while (thisToothIter.MoveNext())
                    count++;
                return count;
            }
        }

        public int BleedingSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (site.Bleeding)
                        count++;
                return count;
            }
        }

        public int SuppuratingSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (site.Suppuration)
                        count++;
                return count;
            }
        }

        /// <summary>
        /// Counts sites, not teeth, that have a non-zero furcation grade. The HasFurcationGrade
        /// test comes first, so the grade is read only where that flag is true.
        /// </summary>
        public int FurcatingSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (site.HasFurcationGrade)
                    {
                        if (site.FurcationGrade != 0)
                            count++;                     
                    }

                return count;
            }
        }
        

        /// <summary>
        /// These site-level band counts read the raw pocket depth through IsShallowPocket and its
        /// siblings with no Blank test, unlike GetPocketDepthSiteCounts.
        /// </summary>
        public int ShallowPocketsSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (IsShallowPocket(site))
                        count++;
                return count;
            }
        }

        public int MediumPocketsSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (IsMediumPocket(site))
                        count++;
                return count;
            }
        }

        public int DeepPocketsSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (IsDeepPocket(site))
                        count++;
                return count;
            }
        }

        /// <summary>
        /// Same site-level banding, applied to clinical attachment level.
        /// </summary>
        public int ShallowClinicalAttachmentLevelSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (IsShallowCAL(site))
                        count++;
                return count;
            }
        }

        public int MediumClinicalAttachmentLevelSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (IsMediumCAL(site))
                        count++;
                return count;
            }
        }

        public int DeepClinicalAttachmentLevelSites
        {
            get
            {
                int count = 0;
                foreach (ISite site in new SiteIter(Exam))
                    if (IsDeepCAL(site))
                        count++;
                return count;
            }
        }
        #endregion properties

        #region Constructor

        /// <summary>
        /// Only the provider's exam-change event is subscribed here. Tooth-edit notifications start
        /// once the provider raises that event and Provider_CurrentExamChanged attaches to the new
        /// exam.
        /// </summary>
        public PerioExamSummary(ICurrentExamProvider provider)
        {
            _provider = provider;
            _provider.CurrentExamChanged += new ExamChangedEventHandler(Provider_CurrentExamChanged);
        }

        #endregion constructor

        #region More Events
        /// <summary>
        /// Attaches to tooth changes on the provider's current exam, then tells listeners that all
        /// figures may differ. The handler ignores the newExam argument and reads the exam from the
        /// provider instead.
        /// </summary>
        private void Provider_CurrentExamChanged(IPerioExam newExam)
        {
            _provider.CurrentExam.ExamToothChanged += new ToothChangedHandler(CurrentExam_ExamToothChanged);
            OnDataChanged();
        }
        
        /// <summary>
        /// The tooth position is ignored; any tooth edit is reported as a general data change.
        /// </summary>
        private void CurrentExam_ExamToothChanged(byte ToothPosition)
        {
            OnDataChanged();
        }
        
        /// <summary>
        /// The null test is needed because an event with no subscribers is null, and invoking it
        /// would throw NullReferenceException.
        /// </summary>
        public void OnDataChanged()
        {
            if (dataChanged != null)
                dataChanged();
        }
        #endregion
    }
}
