/*
 * Keeps a patient's periodontal exams in an ArrayList and tracks the current exam and the one
 * before it. The date indexer returns the matching exam; if there is none, it creates one,
 * initialises it through the injected database, blanks it and stores it, so lookups can add exams.
 * Setting CurrentExam recomputes PreviousExam, and CurrentPlusPreviousExam then fills blanks in
 * the current exam from it. The class acts as its own enumerator through one shared field.
 * InjectDatabase must run before any exam is created or deleted.
 */
using Rallato.Perio.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Rallato.Perio.Business
{
    public class Exams : IExams, IEnumerator, ICurrentExamProvider, IEnumerable
    {
        /// <summary>
        /// Set only through CurrentExam and null until an exam is selected. The PreviousExam
        /// setter, DoesCurrentExamContainDataFromPreviousExam and CurrentPlusPreviousExam
        /// dereference it without a null check.
        /// </summary>
        private IPerioExam currentExam;

        private IPerioExam previousExam;

        private ArrayList _perioExams;

        /// <summary>
        /// Shared cursor behind MoveNext, Reset and Current. GetEnumerator replaces it on every
        /// call, so an enumeration started while another runs takes over the same field. These
        /// members throw NullReferenceException until GetEnumerator has been called once.
        /// </summary>
        private IEnumerator enumerator;

        private IDataBase _database;

        private ProviderID patientDefaultProvider;

        /// <summary>
        /// Once CurrentPlusPreviousExam runs, this refers to the same object as currentExam, so the
        /// merge writes into the current exam itself.
        /// </summary>
        private IPerioExam _currentPlusPrevious;

        /// <summary>
        /// Set to true by CurrentPlusPreviousExam whenever it copies a value from the previous
        /// exam, and reset to false at the start of each call.
        /// </summary>
        private bool _currentExamContainsPreviousData;

        private ProviderID currentExamProvider;

        public bool MoveNext()
        {
            return enumerator.MoveNext();
        }

        public void Reset()
        {
            enumerator.Reset();
        }

        public object Current
        {
            get
            {
                return enumerator.Current;
            }
        }

        /// <summary>
        /// Returns the first exam in list order whose DateOfExam equals date exactly, time of day
        /// included. A read with no match has side effects: it creates an exam, has the database
        /// initialise it with CurrentExamProvider, gives it the database, marks it blank and
        /// appends it to the list.
        /// </summary>
        public IPerioExam this[DateTime date]
        {
            get
            {
                foreach (IPerioExam item in _perioExams)
                {
                    if (item.DateOfExam == date)
                    {
                        return item;
                    }
                }
                IPerioExam perioExam = CreateEmptyExam();
                _database.InitNewExam(perioExam, date, CurrentExamProvider);
                perioExam.InjectDatabase(_database);
                // Blanking runs after InitNewExam, so every measurement starts flagged blank
                // whatever the initialisation wrote.
                SetIsBlankFlagsForExam(perioExam);
                _perioExams.Add(perioExam);
                return perioExam;
            }
        }

        /// <summary>
        /// Marks the plaque, mobility and bone loss of teeth 1 to 32 blank. It also blanks every
        /// site measurement for each side from Buccal through Lingual and each laterality from
        /// Distal through Mesial, stepping by enum value. The byte counter stops at 33.
        /// </summary>
        private void SetIsBlankFlagsForExam(IPerioExam exam)
        {
            for (byte b = 1; b < 33; b = (byte)(b + 1))
            {
                exam[b].BoneLossBlank = true;
                exam[b].PlaqueBlank = true;
                exam[b].MobilityBlank = true;
                for (ToothSide toothSide = ToothSide.Buccal; toothSide < ToothSide.Lingual + 1; toothSide = toothSide + 1)
                {
                    for (Laterality laterality = Laterality.Distal; laterality < Laterality.Mesial + 1; laterality = laterality + 1)
                    {
                        ISite site = exam[b].GetSite(toothSide, laterality);
                        site.PocketDepthBlank = true;
                        site.BleedingBlank = true;
                        site.SuppurationBlank = true;
                        site.GingivalMarginBlank = true;
                        site.MucogingivalJunctionBlank = true;
                        site.ClinicalAttachmentLevelBlank = true;
                        site.FurcationGradeBlank = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns exam dates newest first. NoFilter lists every exam. Any other filter drops
        /// unsaved exams dated today; NotLinkedWithInsClaims also drops exams attached to a claim.
        /// Example: an unsaved exam today, a claimed one five days ago and one ten days ago give
        /// all three dates with NoFilter and only the ten-days-ago date with
        /// NotLinkedWithInsClaims.
        /// </summary>
        public ArrayList ExistingExamDates(ESelectExamFilter examFilter)
        {
            ArrayList existingExamDates = new ArrayList();
            ReverseDateComparison reverseDateComparison = new ReverseDateComparison();
            if (examFilter != ESelectExamFilter.NoFilter)
            {
                List<IPerioExam> list = new List<IPerioExam>();
                foreach (IPerioExam item in _perioExams) {
                    // An exam counts as today's only when its DateOfExam equals DateTime.Today
                    // exactly, which is midnight.
                    if (item.DateOfExam == DateTime.Today) {
                        if (item.HasExamBeenSaved)
                            list.Add(item);
                    } else {
                        list.Add(item);
                    }
                }
                if (examFilter == ESelectExamFilter.NotLinkedWithInsClaims && list.Count > 0) {
                    // Walks backwards so that removing an item does not shift the items still to
                    // be visited.
                    for (int i = list.Count - 1; i >= 0; i = i - 1) {
                        IPerioExam exam = list[i];
                        if (exam.AttachedToClaim)
                        {
                            list.Remove(exam);
                        }
                    }
                }
                list.ForEach(delegate (IPerioExam e)
                {
                    existingExamDates.Add(e.DateOfExam);
                });
            }
            else
            {
                foreach (IPerioExam perioExam in _perioExams)
                {
                    existingExamDates.Add(perioExam.DateOfExam);
                }
            }
            // ReverseDateComparison casts every element to DateTime; this holds because only
            // DateOfExam values are added to the list.
            existingExamDates.Sort(reverseDateComparison);
            return existingExamDates;
        }

        public void InjectDatabase(IDataBase db)
        {
            _database = db;
        }

        /// <summary>
        /// Unlike the indexer, this checks for a date without creating an exam, so use it to test
        /// before reading this[date].
        /// </summary>
        public bool HasExamOn(DateTime date)
        {
            foreach (object perioExam in _perioExams)
            {
                if (((IPerioExam)perioExam).DateOfExam == date)
                {
                    return true;
                }
            }
            return false;
        }

        public int Count
        {
            get
            {
                return this._perioExams.Count;
            }
        }

        /// <summary>
        /// The setter throws for an exam not in the collection. PreviousExam is recomputed on every
        /// change; the change event is raised only when a handler is attached.
        /// </summary>
        public IPerioExam CurrentExam
        {
            get
            {
                return currentExam;
            }
            set
            {
                if (_perioExams.Contains(value))
                {
                    currentExam = value;
                    currentExam.MouthState.ToDate = currentExam.DateOfExam;
                    // The assigned null is ignored; the assignment only makes the setter search
                    // again. That search compares against CurrentExam's date, so currentExam must
                    // already hold the new exam at this point.
                    PreviousExam = null;
                    if (CurrentExamChanged != null)
                    {
                        CurrentExamChanged(currentExam);
                        return;
                    }
                }
                else
                {
                    throw new Exception("Can't set current exam to an exam not in _perioExams. Use SelectExam to create a new one instead.");
                }
            }
        }

        /// <summary>
        /// The setter discards the assigned value and picks the exam with the latest date strictly
        /// before CurrentExam's date. If there is none, as with a single exam, it falls back to
        /// CurrentExam itself. Example: with exams on days 1, 10 and 20 and current day 10, it
        /// picks day 1; with current day 1, it picks day 1 itself.
        /// </summary>
        public IPerioExam PreviousExam
        {
            get
            {
                return previousExam;
            }
            set
            {
                DateTime dateTime = DateTime.MinValue;
                if (Count == 1)
                {
                    previousExam = CurrentExam;
                }
                // Enumerating this resets the shared enumerator field, so this setter must not run
                // inside another foreach over the same collection.
                foreach (IPerioExam exam in this)
                {
                    if (exam.DateOfExam < CurrentExam.DateOfExam && exam.DateOfExam > dateTime)
                    {
                        dateTime = exam.DateOfExam;
                    }
                }
                if (dateTime == DateTime.MinValue)
                {
                    previousExam = CurrentExam;
                    return;
                }
                // The indexer finds the exam just matched, so no new exam is created here.
                previousExam = this[dateTime];
            }
        }

        /// <summary>
        /// True only while the current exam is unsaved and differs from PreviousExam. It also needs
        /// a site on teeth 1 to 32 where the current exam has pocket depth, gingival margin,
        /// attachment level or mucogingival junction blank and the previous exam does not, or lacks
        /// a furcation grade the previous one has. It returns at the first such site. Bleeding,
        /// suppuration and tooth-level values are not compared, and both exams must be non-null.
        /// </summary>
        public bool DoesCurrentExamContainDataFromPreviousExam
        {
            get
            {
                if (!CurrentExam.HasExamBeenSaved && CurrentExam != PreviousExam)
                {
                    for (byte b = 1; b < 33; b = (byte)(b + 1))
                    {
                        for (ToothSide toothSide = ToothSide.Buccal; toothSide < ToothSide.Lingual + 1; toothSide = toothSide + 1)
                        {
                            for (Laterality laterality = Laterality.Distal; laterality < Laterality.Mesial + 1; laterality = laterality + 1)
                            {
                                ISite site = CurrentExam[b].GetSite(toothSide, laterality);
                                ISite site2 = PreviousExam[b].GetSite(toothSide, laterality);
                                if (site.MeasurementBlank(Measure.PocketDepth) && !site2.MeasurementBlank(Measure.PocketDepth))
                                {
                                    return true;
                                }
                                if (site.MeasurementBlank(Measure.GingivalMargin) && !site2.MeasurementBlank(Measure.GingivalMargin))
                                {
                                    return true;
                                }
                                if (site.MeasurementBlank(Measure.ClinicalAttachmentLevel) && !site2.MeasurementBlank(Measure.ClinicalAttachmentLevel))
                                {
                                    return true;
                                }
                                if (site.MeasurementBlank(Measure.MucogingivalJunction) && !site2.MeasurementBlank(Measure.MucogingivalJunction))
                                {
                                    return true;
                                }
                                if (!site.HasFurcationGrade && site2.HasFurcationGrade)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Fills the unsaved current exam from PreviousExam and returns it, changing the current
        /// exam in place. Blank plaque, mobility and bone loss are copied without checking the
        /// previous exam's blank flags, then marked not blank. Site measurements keep a current
        /// value when one is present and otherwise take a non-blank previous one. A saved exam, or
        /// one that is its own previous exam, is returned unchanged.
        /// </summary>
        public IPerioExam CurrentPlusPreviousExam
        {
            get
            {
                
                _currentExamContainsPreviousData = false;
                // Copies the reference, not the exam, so _currentPlusPrevious and currentExam are
                // the same object from here on.
                _currentPlusPrevious = currentExam;
                if (!CurrentExam.HasExamBeenSaved && CurrentExam != PreviousExam)
                {
                    for (byte b = 1; b < 33; b = (byte)(b + 1))
                    {
                        IPerioTooth perioTooth = currentExam[b];
                        IPerioTooth perioTooth2 = PreviousExam[b];
                        if (perioTooth.PlaqueBlank)
                        {
                            _currentPlusPrevious[b].Plaque = perioTooth2.Plaque;
                            _currentPlusPrevious[b].PlaqueBlank = false;
                            _currentExamContainsPreviousData = true;
                        }
                        if (perioTooth.MobilityBlank)
                        {
                            _currentPlusPrevious[b].Mobility = perioTooth2.Mobility;
                            _currentPlusPrevious[b].MobilityBlank = false;
                            _currentExamContainsPreviousData = true;
                        }
                        if (perioTooth.BoneLossBlank)
                        {
                            _currentPlusPrevious[b].BoneLoss = perioTooth2.BoneLoss;
                            _currentPlusPrevious[b].BoneLossBlank = false;
                            _currentExamContainsPreviousData = true;
                        }
                        for (ToothSide toothSide = ToothSide.Buccal; toothSide < ToothSide.Lingual + 1; toothSide = toothSide + 1)
                        {
                            for (Laterality laterality = Laterality.Distal; laterality < Laterality.Mesial + 1; laterality = laterality + 1)
                            {
                                ISite site = perioTooth.GetSite(toothSide, laterality);
                                ISite site2 = perioTooth2.GetSite(toothSide, laterality);
                                ISite site3 = _currentPlusPrevious[b].GetSite(toothSide, laterality);
                                // All writes to this site sit between DisableUpdates(true) and
                                // DisableUpdates(false), and nothing between the two calls catches
                                // exceptions.
                                site3.DisableUpdates(true);
                                // Each numeric measure follows the same pattern. A current value
                                // is written back as it is; otherwise a non-blank previous value
                                // is copied and the flag records that previous data was used. When
                                // both are blank, the site is left alone.
                                if (!site.MeasurementBlank(Measure.PocketDepth))
                                {
                                    site3.PocketDepth = GetValueFromTooth(laterality, Measure.PocketDepth, toothSide, perioTooth);
                                }
                                else if (!site2.MeasurementBlank(Measure.PocketDepth))
                                {
                                    site3.PocketDepth = GetValueFromTooth(laterality, Measure.PocketDepth, toothSide, perioTooth2);
                                    _currentExamContainsPreviousData = true;
                                }
                                if (!site.MeasurementBlank(Measure.GingivalMargin))
                                {
                                    site3.GingivalMargin = GetValueFromTooth(laterality, Measure.GingivalMargin, toothSide, perioTooth);
                                }
                                else if (!site2.MeasurementBlank(Measure.GingivalMargin))
                                {
                                    site3.GingivalMargin = GetValueFromTooth(laterality, Measure.GingivalMargin, toothSide, perioTooth2);
                                    _currentExamContainsPreviousData = true;
                                }
                                if (!site.MeasurementBlank(Measure.ClinicalAttachmentLevel))
                                {
                                    site3.ClinicalAttachmentLevel = GetValueFromTooth(laterality, Measure.ClinicalAttachmentLevel, toothSide, perioTooth);
                                }
                                else if (!site2.MeasurementBlank(Measure.ClinicalAttachmentLevel))
                                {
                                    site3.ClinicalAttachmentLevel = GetValueFromTooth(laterality, Measure.ClinicalAttachmentLevel, toothSide, perioTooth2);
                                    _currentExamContainsPreviousData = true;
                                }
                                if (!site.MeasurementBlank(Measure.MucogingivalJunction))
                                {
                                    site3.MucogingivalJunction = GetValueFromTooth(laterality, Measure.MucogingivalJunction, toothSide, perioTooth);
                                }
                                else if (!site2.MeasurementBlank(Measure.MucogingivalJunction))
                                {
                                    site3.MucogingivalJunction = GetValueFromTooth(laterality, Measure.MucogingivalJunction, toothSide, perioTooth2);
                                    _currentExamContainsPreviousData = true;
                                }
                                // Furcation uses different tests. The current grade counts when
                                // the site has a grade and it is not blank, while the previous
                                // grade is copied only when it is greater than zero. Example: with
                                // the current grade blank, a previous grade of 2 copies 2, and a
                                // previous grade of 0 copies nothing.
                                if (site.HasFurcationGrade && !site.FurcationGradeBlank)
                                {
                                    site3.FurcationGrade = GetValueFromTooth(laterality, Measure.FurcationGrade, toothSide, perioTooth);
                                }
                                else if (site2.HasFurcationGrade && site2.FurcationGrade > 0)
                                {
                                    site3.FurcationGrade = GetValueFromTooth(laterality, Measure.FurcationGrade, toothSide, perioTooth2);
                                    _currentExamContainsPreviousData = true;
                                }
                                if (!site.BleedingBlank)
                                {
                                    site.Bleeding = GetBooleanValueFromTooth(laterality, Measure.Bleeding, toothSide, perioTooth);
                                }
                                else if (!site2.BleedingBlank)
                                {
                                    site3.Bleeding = GetBooleanValueFromTooth(laterality, Measure.Bleeding, toothSide, perioTooth2);
                                    _currentExamContainsPreviousData = true;
                                }
                                if (!site3.SuppurationBlank)
                                {
                                    site.Suppuration = GetBooleanValueFromTooth(laterality, Measure.Suppuration, toothSide, perioTooth);
                                }
                                else if (!site2.SuppurationBlank)
                                {
                                    site3.Suppuration = GetBooleanValueFromTooth(laterality, Measure.Suppuration, toothSide, perioTooth2);
                                    _currentExamContainsPreviousData = true;
                                }
                                site3.DisableUpdates(false);
                            }
                        }
                    }
                }
                return _currentPlusPrevious;
            }
        }

        /// <summary>
        /// Returns the site's Suppuration or Bleeding for those two measures, and false for any
        /// other Measure.
        /// </summary>
        private bool GetBooleanValueFromTooth(Laterality lat, Measure measurement, ToothSide side, IPerioTooth tooth)
        {
            ISite site = tooth.GetSite(side, lat);
            switch (measurement)
            {
                case Measure.Suppuration:
                    return site.Suppuration;
                case Measure.Bleeding:
                    return site.Bleeding;
            }
            return false;
        }

        /// <summary>
        /// Maps a Measure to an integer from the site or the tooth. Mobility, Plaque and BoneLoss
        /// come from the tooth, so side and lat do not matter for them, and the two enums are
        /// returned as their underlying int values. Bleeding, Suppuration and the structural
        /// measures throw, FurcationGrade throws when the site has none, and any Measure not listed
        /// returns 0.
        /// </summary>
        private int GetValueFromTooth(Laterality lat, Measure measurement, ToothSide side, IPerioTooth tooth)
        {
            ISite site = tooth.GetSite(side, lat);
            switch (measurement)
            {
                case Measure.PocketDepth:
                    return site.PocketDepth;
                case Measure.Bleeding:
                case Measure.Suppuration:
                    throw new Exception("Use GetBooleanValueFromTooth for boolean values.");
                case Measure.GingivalMargin:
                    return site.GingivalMargin;
                case Measure.ClinicalAttachmentLevel:
                    return site.ClinicalAttachmentLevel;
                case Measure.MucogingivalJunction:
                    return site.MucogingivalJunction;
                case Measure.FurcationGrade:
                    if (site.HasFurcationGrade)
                    {
                        return site.FurcationGrade;
                    }
                    throw new Exception("No Furcation Grade at " + site.ToString());
                case Measure.Mobility:
                    return tooth.Mobility;
                case Measure.Plaque:
                    return (int)tooth.Plaque;
                case Measure.BoneLoss:
                    return (int)tooth.BoneLoss;
                case Measure.ToothPMB:
                    throw new Exception("ToothPMB has no value");
                case Measure.ToothState:
                    throw new Exception("ToothState has no value");
                case Measure.Blank:
                    throw new Exception("Blank has no value");
                case Measure.Label:
                    throw new Exception("Label has no value");
                case Measure.ToothNumber:
                    throw new Exception("ToothNumber has no value");
            }
            return 0;
        }

        /// <summary>
        /// The provider passed to InitNewExam when the indexer creates an exam. SelectExam sets it
        /// through SelectDentalProvider before looking up the date.
        /// </summary>
        public ProviderID CurrentExamProvider
        {
            get
            {
                return currentExamProvider;
            }
            set
            {
                currentExamProvider = value;
            }
        }

        public ProviderID PatientDefaultProvider
        {
            get
            {
                return patientDefaultProvider;
            }
            set
            {
                patientDefaultProvider = value;
            }
        }

        /// <summary>
        /// The provider is chosen first so that, if the indexer has to create an exam for examDate,
        /// the new exam is initialised with that provider. Assigning CurrentExam then recomputes
        /// PreviousExam and raises CurrentExamChanged.
        /// </summary>
        public void SelectExam(DateTime examDate, ProviderID defaultProviderID)
        {
            SelectDentalProvider(defaultProviderID);
            CurrentExam = this[examDate];
        }

        /// <summary>
        /// Gives the exam this collection's database when it has none, then appends it without
        /// checking for another exam on the same date. If there is one, the indexer returns
        /// whichever comes first in the list.
        /// </summary>
        public void Add(IPerioExam exam)
        {
            if (exam.Database == null)
            {
                exam.InjectDatabase(_database);
            }
            _perioExams.Add(exam);
        }

        public IPerioExam CreateEmptyExam()
        {
            return new PerioExam();
        }

        public event ExamChangedEventHandler CurrentExamChanged;

        /// <summary>
        /// Empties the list only; currentExam and previousExam keep their references and the
        /// database is not touched.
        /// </summary>
        public void ClearExams()
        {
            _perioExams.Clear();
        }

        /// <summary>
        /// The lookup goes through the indexer, so a date with no exam first gets a new one, which
        /// is then removed again. The exam leaves the list before the database is asked to delete
        /// it.
        /// </summary>
        public void DeleteExam(DateTime date)
        {
            IPerioExam perioExam = this[date];
            _perioExams.Remove(perioExam);
            _database.DeleteExam(perioExam);
        }

        /// <summary>
        /// The database builds a replacement exam on newDate from the old exam and its provider;
        /// the replacement is added, then the old exam is deleted from the list and the database.
        /// The replacement goes into the list directly, so Add's database injection does not apply
        /// to it.
        /// </summary>
        public void ChangeExamDate(DateTime oldDate, DateTime newDate)
        {
            IPerioExam exam = this[oldDate];
            IPerioExam iPerioExam = new PerioExam();
            _database.ChangeExamDate(exam, iPerioExam, newDate, exam.DentalProviderId);
            _perioExams.Add(iPerioExam);
            DeleteExam(oldDate);
        }

        /// <summary>
        /// Points the shared field at a fresh ArrayList enumerator and returns this object rather
        /// than a separate enumerator, so every enumeration uses that one field.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            enumerator = _perioExams.GetEnumerator();
            return this;
        }

        /// <summary>
        /// Starts with the first exam in list order and moves to any exam later than the current
        /// pick and not after today. It then uses that exam's provider unless it is null or has an
        /// empty Id. Example: exams on days 10, 30 and 20 with today at day 25 pick day 20; if the
        /// first exam is after today and all others are earlier, it stays with the first. With no
        /// exams, the default is used.
        /// </summary>
        private void SelectDentalProvider(ProviderID defaultProvider)
        {
            if (_perioExams.Count <= 0)
            {
                CurrentExamProvider = defaultProvider;
                return;
            }
            IPerioExam perioExam = (IPerioExam)_perioExams[0];
            DateTime today = DateTime.Today;
            foreach (IPerioExam item in _perioExams)
            {
                if (item.DateOfExam > perioExam.DateOfExam && item.DateOfExam <= today)
                {
                    perioExam = item;
                }
            }
            if (perioExam.DentalProviderId == null || (perioExam.DentalProviderId.Id == string.Empty))
            {
                CurrentExamProvider = defaultProvider;
                return;
            }
            CurrentExamProvider = perioExam.DentalProviderId;
        }

        /// <summary>
        /// Starts with an empty list and no current exam. The database must be injected before the
        /// indexer creates exams or DeleteExam runs.
        /// </summary>
        public Exams()
        {
            currentExam = null;
            previousExam = null;
            _perioExams = new ArrayList();
        }
    }
}
