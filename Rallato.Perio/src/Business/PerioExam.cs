/*
 * Represents one periodontal exam: 32 tooth objects addressed by position 1–32, clinical notes,
 * status and factor bit arrays, diagnosis selections, and a plain-text report built from them.
 * Most constructors call InitializeExam, which allocates the teeth, subscribes to each tooth's
 * change event so it can be re-raised as ExamToothChanged, and builds the notes and named bit
 * arrays. MouthState and Skip load lazily and in that order: Skip is built from MouthState, which
 * needs an injected database or mouth state, and then takes its conditions from the static
 * preferences. MakeStringCopy joins the header, notes, periodontal report, summary and
 * miscellaneous notes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Rallato.Common.Mouth;
using Rallato.Perio.Business;
using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Common.Perio.Business;
using Rallato.Perio.Preferences;
using Rallato.PORep.Claims;
using Notes = Rallato.Perio.Preferences.Notes;

namespace Rallato.Perio.Business
{
    /// <summary>
    /// This class is a representation of the perio exam.
    /// </summary>
    public class PerioExam : IPerioExam
    {
        #region Fields

        /// <summary>
        /// Set by InitializeExam; stays null after the tooth-array constructor until ExamNotes is
        /// assigned, and the ExamNotes getter throws while it is null.
        /// </summary>
        private INotes                         _examNotes;
        /// <summary>
        /// Holds 33 slots so a tooth position indexes the array directly; slot 0 is never filled
        /// and stays null, which is why the loops over it skip null entries.
        /// </summary>
        private IPerioTooth[]                  _teeth;
        /// <summary>
        /// Null means the claim lookup has not run yet; AttachedToClaim fills it on first read and
        /// never refreshes it afterwards.
        /// </summary>
        private bool?                          _attachedToClaim;
        public  String                         ProviderID;
        /// <summary>
        /// Cached mouth state, filled either by the MouthState getter from the database or directly
        /// by the InjectDatabase(IPerioMouthFilter) overload.
        /// </summary>
        private IPerioMouthFilter              _mouthState;
        /// <summary>
        /// Built on first read of Skip; InitializeExam resets it to null so the next read rebuilds
        /// it.
        /// </summary>
        private Skip                           _skip;

        #region Supporting Info Fields

        /// <summary>
        /// Backing fields for the diagnosis properties below; PeriodontalReport prints the primary
        /// selections, and its helpers print a secondary field only when the matching primary
        /// selection chooses it.
        /// </summary>
        private Rallato.Perio.Common.Enums.EHealthDiseasesAndConditions _eDiseaseOrCondition;
        private Rallato.Perio.Common.Enums.EGingivitisCause             _eGCause;
        private Rallato.Perio.Common.Enums.EGingivalDiseases            _eGingivalDisease;
        private Rallato.Perio.Common.Enums.EAffectedArea                _eDiseaseArea;
        private string                                              _diseaseAreaDetails;
        private Rallato.Perio.Common.Enums.EPerioStage                  _eStg;
        private Rallato.Perio.Common.Enums.EPerioGrade                  _eGrd;
        private Rallato.Perio.Common.Enums.EPeriodontitis               _ePerio;
        private Rallato.Perio.Common.Enums.EAffectedArea    _eMjrPerioArea;
        private string                                  _MjrPerioAreaDetails;
        private Rallato.Perio.Common.Enums.EPerioOtherConditions _eOtherCondition;
        private Rallato.Perio.Common.Enums.EDeformitiesAndConditions _eMucogigivCnd;
        private Rallato.Perio.Common.Enums.EOcclusalForces           _eOcclusalForce;
        private Rallato.Perio.Common.Enums.EPerioFactors             _eToothOrProsF;
        private Rallato.Perio.Common.Enums.EImplantDiseases          _eImplantDiseases;
        /// <summary>
        /// Free text printed after "Implants Affected:"; a null value concatenates as an empty
        /// string.
        /// </summary>
        public  string                                           AffectedImplants { get; set; }

        /// <summary>
        /// Storage of special risk factors to be reported
        /// </summary>
        private NamedBitArray _eRiskFactors;
        /// <summary>
        /// Bit names are the Format strings of each EPerioHealth value, matching how
        /// SelectedHealthFactors reads them back.
        /// </summary>
        private NamedBitArray _eHealthFactors;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor for the exam.
        /// </summary>
        public PerioExam()
        {
            // Patient 0 marks an exam not tied to a named patient.
            PatientId    = 0;
            DateOfExam   = DateTime.Today;
            InitializeExam();
        }

        /// <summary>
        /// Constructor to be used only after loading (serializing) the exam.
        /// </summary>
        /// <param name="teeth">Array of all PerioTeeth.</param>
        public PerioExam(IPerioTooth[] teeth)
        {
            // Does not call InitializeExam, so no tooth change events are hooked and ExamNotes,
            // PatientStatus, PerioStatus, RiskFactors and HealthFactors stay null until assigned;
            // HasExamBeenSaved keeps its initializer value of true.
            PatientId  = 0;
            DateOfExam = DateTime.Today;
            _teeth     = teeth;
        }

        /// <summary>
        /// A Constructor that creates notes.
        /// </summary>
        /// <param name="patientId">Can pass in 0 for unnamed exam.</param>
        public PerioExam(int patientId)
        {
            PatientId  = patientId;
            DateOfExam = DateTime.Today;
            // Explicitly leaves the exam without a dentist; the four-argument constructor is the
            // one that sets a provider.
            DentalProviderId = null;
            InitializeExam();
        }
        public PerioExam(int patientId, DateTime date, ProviderID provider)
        {
            PatientId  = patientId;
            DateOfExam = date;
            DentalProviderId = provider;
            InitializeExam();
        }

        #region Native API methods
        /// <summary>
        /// Kept separate from DentalProviderId; neither is derived from the other in this class.
        /// </summary>
        public IDentalProvider DentalProvider { get; set; }
        #endregion

        /// <summary>
        /// Allocates the array of PerioTeeth when it does not exist yet.
        /// </summary>
        private void AllocateTeeth()
        {
            // Allocates only when no array exists, so an array passed to the tooth-array
            // constructor is kept as is.
            if (_teeth == null)
            {
                // Size 33 so positions 1 through 32 map straight to indices, leaving index 0
                // unused.
                _teeth = new PerioTooth[33];
                for (byte i = 1; i <= 32; i++)
                {
                    if (_teeth[i] == null) _teeth[i] = new PerioTooth(i);
                }
            }
        }

        /// <summary>
        /// Stops at the first tooth with any bleeding site and returns true; false only when no
        /// tooth in positions 1–32 has one.
        /// </summary>
        public bool HasBleedingTeeth()
        {
            foreach (var tooth in _teeth)
            {
                if (tooth == null) continue;
                if (IsBleedingTooth(tooth)) return true;
            }

            return false;
        }

        /// <summary>
        /// Walks every SiteLocationDentistPOV value; sites the tooth does not return are ignored
        /// rather than treated as non-bleeding errors.
        /// </summary>
        private bool IsBleedingTooth(IPerioTooth tooth)
        {
            foreach (SiteLocationDentistPOV pov in Enum.GetValues(typeof(SiteLocationDentistPOV)))
            {
                var site = tooth.GetSite(pov);
                if (site != null && site.Bleeding) return site.Bleeding;
            }
            return false;
        }



        /// <summary>
        /// Resets every non-null tooth, clearing both the Bleeding flag and the BleedingBlank flag
        /// on each of its sites.
        /// </summary>
        public void ClearAllBleedingTeeth()
        {
            foreach (var tooth in _teeth)
            {
                if (tooth != null) ClearBleedingTooth(tooth);
            }
        }

        private void ClearBleedingTooth(IPerioTooth tooth)
        {
            foreach (SiteLocationDentistPOV pov in Enum.GetValues(typeof(SiteLocationDentistPOV)))
            {
                var site = tooth.GetSite(pov);
                if (site != null)
                {
                    site.Bleeding = false;
                    site.BleedingBlank = false;
                }
            }
        }
        /// <summary>
        /// Must run before MouthState or Skip is read, unless a mouth state was injected with the
        /// other overload.
        /// </summary>
        public void InjectDatabase(IDataBase db)
        {
            Database = db; 
        }
        public IDataBase Database { get; private set; }
        #region enum lists
        /// <summary>
        /// Builds a new list on each read, in Enum.GetValues order; each value's Format string is
        /// used as a bit name in RiskFactors, so SelectedRiskFactors can only find a bit when that
        /// string is unchanged.
        /// </summary>
        public List<EPerioRiskFactors> AllRiskFactors => ((EPerioRiskFactors[])Enum.GetValues(typeof(EPerioRiskFactors))).Cast<EPerioRiskFactors>().ToList();
        public List<EPerioHealth>      AllHealthFactors => ((EPerioHealth[])Enum.GetValues(typeof(EPerioHealth))).Cast<EPerioHealth>().ToList();
        #endregion
        /// <summary>
        /// Initialize the members and start the postback chain.
        /// </summary>
        private void InitializeExam()
        {
            // Teeth must exist before InitCallbacksOnTeeth, which dereferences slots 1 through 32.
            AllocateTeeth();
            InitCallbacksOnTeeth();
            _examNotes                = new Notes();
            // Bit names come from the preference lists at creation time; SummaryReport later looks
            // each bit up by the same strings.
            PatientStatus             = new NamedBitArray(AllPreferences.PatientStatusStrings());
            PerioStatus               = new NamedBitArray(AllPreferences.PerioStatusStrings());
            // Names each risk bit with its enum value's Format text, e.g. a factor formatted as
            // "Smoker" becomes the bit named "Smoker".
            RiskFactors               = new NamedBitArray(AllRiskFactors.Select(factor => factor.Format()).ToArray());
            HealthFactors             = new NamedBitArray(AllHealthFactors.Select(factor => factor.Format()).ToArray());
            // Null forces the Skip getter to rebuild from MouthState and the preferences on its
            // next read.
            _skip                     = null; // lazy load only when needed
            // A newly initialized exam is unsaved, overriding the property initializer value of
            // true.
            HasExamBeenSaved          = false;
        }

        /// <summary>
        /// This method will allow the exam to be notified when any teeth are changed.
        /// </summary>
        private void InitCallbacksOnTeeth()
        {
            // Starts at 1 because slot 0 holds no tooth; each tooth's change is forwarded through
            // PerioExam_ToothChanged.
            for (byte i = 1; i <= 32 ; i++)
            {
                _teeth[i].ToothChanged += PerioExam_ToothChanged;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Will only store notes when available otherwise will throw an exception
        /// </summary>
        /// <exception cref="Exception">Not created using Preferences.Notes class.</exception>
        public INotes ExamNotes
        {
            get
            {
                // Throws a plain Exception rather than returning null, e.g. after the tooth-array
                // constructor when no notes were assigned.
                if (_examNotes == null) throw new Exception("Notes Should be created only inside of Rallato.Perio.Preferences, pass an INotes in to be initialized.");
                return _examNotes;
            }
            set
            {
                _examNotes = value;
            }
        }

        /// <summary>
        /// Indexer for teeth, 1-based ordinal, based off of the RALLATO teeth indices not
        /// the zero-based perio indices, if you wish for zero-based, use (index - 1).
        /// </summary>
        /// <param name="toothPosition">1-32 based on RALLATO position, 1-based</param>
        /// <returns>The tooth at the specified 1-based index.</returns>
        /// <exception cref="OutOfBoundsTooth">Exception indicating tooth was out of bounds</exception>
        /// <exception cref="MismatchedTooth">Exception indicating tooth was mismatched when injected in</exception>
        public IPerioTooth this[int toothPosition]
        {
            get
            {
                // The range check runs before any allocation, so an out-of-range position never
                // allocates the teeth.
                if (toothPosition < 1 || toothPosition > 32) throw new OutOfBoundsTooth(toothPosition);
                // Teeth allocated here are not subscribed to ToothChanged, since only
                // InitCallbacksOnTeeth adds that handler.
                if (_teeth == null) AllocateTeeth();
                return _teeth[toothPosition];
            }
            set
            {
                if (toothPosition < 1 || toothPosition > 32) throw new OutOfBoundsTooth(toothPosition);
                // The tooth's own position must equal the slot; putting tooth 5 at position 7
                // throws MismatchedTooth with 7 and 5. A tooth stored here is not subscribed to
                // ToothChanged by this setter.
                if (value.ToothPosition != toothPosition) throw new MismatchedTooth(toothPosition, value.ToothPosition); 
                // Unlike the getter, the setter does not allocate the array.
                if (_teeth == null) throw new TeethUninitialized();
                _teeth[toothPosition] = value;
            }
        }
        /// <summary>
        /// Direct array access without the indexer's checks: position 0 returns the empty slot's
        /// null, and positions past 32 throw IndexOutOfRangeException.
        /// </summary>
        public IPerioTooth GetTooth(int toothPosition)
        {
            return _teeth[toothPosition];
        }
        /// <summary>
        /// Date of the Exam.
        /// </summary>
        public DateTime DateOfExam { get; set; }

        /// <summary>
        /// String representation of this.DateOfExam
        /// </summary>
        public String   ShortDate => DateOfExam.ToShortDateString();


        /// <summary>
        /// PatientID of the patient associated.
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Case Type associated with this scenario, the integer index into the preferences
        /// </summary>
        public int CaseType { get; set; }

        /// <summary>
        /// Is this a history exam or current exam.
        /// </summary>
        public bool History { get; set; }
        /// <summary>
        /// The first read looks up an electronic attachment record for this exam and caches the
        /// answer, so later reads never query again.
        /// </summary>
        public bool AttachedToClaim {
            get {
                if (!_attachedToClaim.HasValue)
                {
                    // Set to false before the lookup, so if loading throws, later reads return
                    // false without retrying.
                    _attachedToClaim = false;
                    // Looks up by a fixed attachment source identifier and the string form of this
                    // exam's Key; any record found counts as attached.
                    var record = ElectronicAttachmentRecord.LoadByAttachmentSourceAndKey("E3C896A8-9F5D-4D58-99F1-34D3E73F558E", Key.ToString());
                    if (record != null) _attachedToClaim = true;
                }

                return _attachedToClaim.Value;
            }
        }
        /// <summary>
        /// True is the value only the tooth-array constructor keeps; the other constructors set it
        /// to false through InitializeExam.
        /// </summary>
        public bool HasExamBeenSaved { get; set; } = true;
        /// <summary>
        /// A new key is built on every read from the exam date and patient, so changing either
        /// changes the key, while a cached AttachedToClaim result does not follow that change.
        /// </summary>
        public IPerioExamKey Key => new Rallato.Perio.PerioClasses.ExamKey(DateOfExam, PatientId);

        public bool Dirty { get; set; }

        /// <summary>
        /// The obsolete status members below only forward to the PatientStatus and PerioStatus bit
        /// arrays.
        /// </summary>
        [Obsolete("use PatientStatus")]
        public void SetPatientStatus(string statusIndex, bool newValue)
        {
            PatientStatus.SetValue(statusIndex, newValue);
        }
        [Obsolete("use PatientStatus")]
        public NamedBitArray GetPatientStatus(string statusIndex)
        {
            return PatientStatus;
        }

        [Obsolete("use PatientStatus")]
        public void SetAllPatientStatus(int status)
        {
            // Assigning Bits replaces every flag at once with the bits of the integer.
            PatientStatus.Bits = status;
        }
        [Obsolete("use PatientStatus")]
        public int GetAllPatientStatus()
        {
            return PatientStatus.Bits;
        }

        public NamedBitArray PatientStatus { get; set; }
        [Obsolete("Use NamedBitArray directly")]
        public void SetPerioStatus(string statusIndex, bool newValue)
        {
            PerioStatus.SetValue(statusIndex, newValue);
        }
        [Obsolete("Use NamedBitArray directly")]
        public string[] GetPerioStatusStrings()
        {
            return PerioStatus.Strings;
        }
        [Obsolete("Use NamedBitArray directly")]
        public string[] GetPatientStatusStrings()
        {
            return PatientStatus.Strings;
        }

        [Obsolete("Use NamedBitArray directly")]
        public void SetAllPerioStatus(int status)
        {
            PerioStatus.Bits = status;
        }
        [Obsolete("Use NamedBitArray directly")]
        public int GetAllPerioStatus()
        {
            return PerioStatus.Bits;
        }

        public NamedBitArray PerioStatus { get; set; }
        #endregion

        #region clinical notes
        /// <summary>
        /// Stores the note under its own Type, replacing any note already held for that type.
        /// </summary>
        public void SetNote(INote note)
        {
            ExamNotes[note.Type] = note;
        }
        public void SetNote(NoteType type, int value)
        {
            // Changes the value of the existing note in place; it goes through ExamNotes, so it
            // throws when no notes exist.
            ExamNotes[type].Value = value; 
        }
        public INote GetNote(NoteType type)
        {
            // Reads the field directly, bypassing the ExamNotes guard, so missing notes raise
            // NullReferenceException instead of the guard's message.
            return _examNotes[type];
        }
        public INotes GetNotesList()
        {
            return _examNotes;
        }
        #endregion

        #region Callbacks
        /// <summary>
        /// A callback for notifying other objects of object events.
        /// </summary>
        public event ToothChangedHandler ExamToothChanged;

        /// <summary>
        /// Re-raises a tooth's change with its position to exam subscribers; with no subscribers
        /// nothing happens.
        /// </summary>
        private void PerioExam_ToothChanged(byte toothPosition)
        {
            if (ExamToothChanged != null) ExamToothChanged(toothPosition);
        }
        #endregion

        /// <summary>
        /// The dentist doing the exam.
        /// </summary>
        public ProviderID DentalProviderId { get; set; }

        /// <summary>
        /// boolean to determine if the exam is for today.
        /// </summary>
        public bool IsTodaysExam => DateTime.Today == DateOfExam;

        /// <summary>
        /// Returns the state of that an exam is in. This is retrieved
        /// and <b>assumed</b>to not be updated if this exam iteself
        /// were to change the tooth states.
        /// </summary>
        /// <exception cref="Exception">Database used that doesn't know state of teeth, no MouthState</exception>
        public IPerioMouthFilter MouthState
        {
            // Loaded once for DateOfExam; a later change of DateOfExam does not reload it.
            get
            {
                if (_mouthState == null)
                {
                    // Throws when neither a database nor a mouth state has been injected.
                    if (Database == null) throw new Exception("Database not initialized.");
                    _mouthState = Database.GetToothCodeStates(DateOfExam);
                }

                return _mouthState;
            }
        }
        /// <summary>
        /// Sets the mouth state directly, so MouthState never consults the database.
        /// </summary>
        public void InjectDatabase(IPerioMouthFilter mouthState)
        {
            _mouthState = mouthState; 
        }

        #region Supporting Information Properties

        public Rallato.Perio.Common.Enums.EHealthDiseasesAndConditions DiseaseOrCondition
        {
            get => _eDiseaseOrCondition;
            set => _eDiseaseOrCondition = value;
        }
        /// <summary>
        /// Printed only when DiseaseOrCondition is PerioGingivalHealth.
        /// </summary>
        public Common.Enums.EGingivalHealth GingivalHealth { get; set; }

        public Rallato.Perio.Common.Enums.EGingivitisCause GingivitisCause
        {
            get => _eGCause;
            set => _eGCause = value;
        }

        public Rallato.Perio.Common.Enums.EGingivalDiseases GingivalDisease
        {
            get => _eGingivalDisease;
            set => _eGingivalDisease = value;
        }

        public Rallato.Perio.Common.Enums.EAffectedArea DiseaseArea
        {
            get => _eDiseaseArea;
            set => _eDiseaseArea = value;
        }

        /// <summary>
        /// Appended right after the formatted area, which ends with ", " when an area is set.
        /// </summary>
        public string DiseaseAreaDetails
        {
            get => _diseaseAreaDetails;
            set => _diseaseAreaDetails = value;
        }

        public Rallato.Perio.Common.Enums.EPeriodontitis PeriodontitisType
        {
            get => _ePerio;
            set => _ePerio = value;
        }

        public Rallato.Perio.Common.Enums.EPerioStage PeriodontitisStage {
            get => _eStg;
            set => _eStg = value;
        }

        public Rallato.Perio.Common.Enums.EPerioGrade PeriodontitisGrade
        {
            get => _eGrd;
            set => _eGrd = value;
        }

        public Rallato.Perio.Common.Enums.EAffectedArea PeriodontitisArea
        {
            get => _eMjrPerioArea;
            set => _eMjrPerioArea = value;
        }

        public string PeriodontitisAreaDetails
        {
            get => _MjrPerioAreaDetails;
            set => _MjrPerioAreaDetails = value;
        }

        public Common.Enums.EPerioOtherConditions OtherCondition
        {
            get => _eOtherCondition;
            set => _eOtherCondition = value;
        }

        public Rallato.Perio.Common.Enums.EDeformitiesAndConditions MucogingivalConditions
        {
            get => _eMucogigivCnd;
            set => _eMucogigivCnd = value;
        }

        public Rallato.Perio.Common.Enums.EOcclusalForces OcclusalForce
        {
            get => _eOcclusalForce;
            set => _eOcclusalForce = value;
        }

        public Rallato.Perio.Common.Enums.EPerioFactors ToothOrProsthesisFactors
        {
            get => _eToothOrProsF;
            set => _eToothOrProsF = value;
        }

        public Rallato.Perio.Common.Enums.EImplantDiseases ImplantDiseases
        {
            get => _eImplantDiseases;
            set => _eImplantDiseases = value;
        }

        public NamedBitArray RiskFactors
        {
            get { return _eRiskFactors; }
            set { _eRiskFactors = value; }
        }

        public NamedBitArray HealthFactors
        {
            get { return _eHealthFactors; }
            set { _eHealthFactors = value; }
        }

        #region Other stuff
        public string             MiscellaneousNotes { get; set; }
        #endregion

        #endregion

        #region SkipTooth

        public ISkip Skip
        {
            get
            {
                // Reading Skip also reads MouthState, so a database or mouth state must be
                // injected first.
                if (_skip == null)
                {
                    _skip = new Skip(MouthState);
                    // Loads skip conditions only when preferences were injected; without them the
                    // Skip keeps only what its constructor sets up.
                    _preferences?.SkipPreferences.LoadSkipConditions(_skip);
                }
                return _skip;
            }
            set
            {
                // The cast means only the concrete Skip type can be assigned; any other ISkip
                // throws InvalidCastException.
                _skip = (Skip)value; 
            }
        }

        #endregion

        /// <summary>
        /// Static, so one preferences object is shared by every exam and must be injected before an
        /// exam first reads Skip.
        /// </summary>
        private static IPreferences _preferences;
        public static void InjectPreferences(IPreferences preferences)
        {
            _preferences = preferences; 
        }


        #region To String methods

        /// <summary>
        /// Section order is header, clinical notes, periodontal report, case summary, then
        /// miscellaneous notes; patient may be null.
        /// </summary>
        public  string MakeStringCopy(IPatientDetails patient) 
        {
            StringBuilder buffer = new StringBuilder();

            buffer.Append(PerioExamHeader(patient));
            buffer.Append(ListOfNotesAndValues());
            buffer.Append(PeriodontalReport());
            buffer.Append(SummaryReport());

            buffer.Append("\r\n\r\nMISCELLANEOUS NOTES:\r\n");
            // With no notes the heading ends the text.
            if (MiscellaneousNotes != null) buffer.Append(MiscellaneousNotes.ToString());

            return buffer.ToString();
        }

        private string PerioExamHeader(IPatientDetails patient)
        {
            string patientName = string.Empty;
            // Adds the name only when a patient is given, e.g. "Perio Exam, <short date> for
            // <name>".
            if (patient != null) patientName = " for " + patient.Name_LFMP;

            return "Perio Exam, " + DateOfExam.ToShortDateString() + patientName;
        }

        public string ClinicalNoteString(NoteType type)
        {
            INote note = GetNote(type);
            // Produces "<type>: <display value>"; the type part comes from the note's Type, not
            // from the argument.
            return note.Type + ": " + note.ValueDisplayString;
        }

        private string ListOfNotesAndValues()
        {
            var messageBuffer = new StringBuilder();

            messageBuffer.Append("\r\n\r\nGINGIVA");
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Color));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Texture));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Margins));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Attachment));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Papillae));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Sulcus));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Contour));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Bleeding));
            messageBuffer.Append("\r\n  ");    
            messageBuffer.Append(ClinicalNoteString(NoteType.Suppuration));

            messageBuffer.Append("\r\n\r\nORAL HYGIENE");
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Plaque));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Calculus));
            messageBuffer.Append("\r\n  ");
            messageBuffer.Append(ClinicalNoteString(NoteType.Stain));

            messageBuffer.Append("\r\n\r\nX-RAYS");
            messageBuffer.Append("\r\n  ");
            string displayString = ClinicalNoteString(NoteType.BoneDefects);   
            // Inserts a space before the first 'D', so a type rendered as "BoneDefects" prints as
            // "Bone Defects".
            displayString = displayString.Insert(displayString.IndexOf('D'), " ");
            messageBuffer.Append(displayString);
            messageBuffer.Append("\r\n  ");
            displayString = ClinicalNoteString(NoteType.BoneLoss);
            // Same spacing with the first 'L', turning "BoneLoss" into "Bone Loss".
            displayString = displayString.Insert(displayString.IndexOf('L'), " ");
            messageBuffer.Append(displayString);

            return messageBuffer.ToString();
        }

        /// <summary>
        /// Supporting information addition.
        /// </summary>
        public List<EPerioRiskFactors> SelectedRiskFactors => AllRiskFactors.Where(factor => RiskFactors.GetValue(factor.Format())).ToList();

        /// <summary>
        /// Supporting information addition.
        /// </summary>
        public List<EPerioHealth> SelectedHealthFactors => AllHealthFactors.Where(factor => HealthFactors.GetValue(factor.Format())).ToList();

        /// <summary>
        /// Prints each primary diagnosis followed by its secondary detail, which the helper methods
        /// choose from the primary selection.
        /// </summary>
        public string PeriodontalReport()
        {
            StringBuilder messageBuffer = new StringBuilder();
            
            // Periodontal Health
            messageBuffer.Append("\r\n\r\nPeriodontal Health: " + this.DiseaseOrCondition.Format());
            messageBuffer.Append("\r\n  Supporting Information: " + PerioHealthInformation());
            // When the area is None nothing is printed before the details; otherwise the area is
            // followed by ", " and then the details.
            messageBuffer.Append("\r\n  Area Affected: " + FormatAffectedArea(DiseaseArea) + DiseaseAreaDetails);

            // Periodontitis
            messageBuffer.Append("\r\n\r\nPeriodontitis: " + this.PeriodontitisType.Format());
            messageBuffer.Append("\r\nStage: " + this.PeriodontitisStage.Format());
            messageBuffer.Append("\r\nGrade: " + this.PeriodontitisGrade.Format());
            messageBuffer.Append("\r\n  Area Affected: " + FormatAffectedArea(PeriodontitisArea) + PeriodontitisAreaDetails);

            // Other Conditions
            messageBuffer.Append("\r\n\r\nOther Conditions: " + this.OtherCondition.Format());
            messageBuffer.Append("\r\n  Supporting Information: " + OtherConditionInformation());

            // Implant Conditions 
            messageBuffer.Append("\r\n\r\nPeri-Implant: " + this.ImplantDiseases.Format());
            messageBuffer.Append("\r\n  Implants Affected: " + AffectedImplants);

            // Risk Factors / Health
            messageBuffer.Append("\r\n\r\nRisk Factors: " + string.Join(", ", SelectedRiskFactors.Select(factor => factor.Format())));
            messageBuffer.Append("\r\nHealth: " + string.Join(", ", SelectedHealthFactors.Select(factor => factor.Format())));
            
            return messageBuffer.ToString();
        }

        private string FormatAffectedArea(Common.Enums.EAffectedArea area)
        {
            // None yields an empty string so no stray separator appears.
            if (area == Common.Enums.EAffectedArea.None) return string.Empty;
            return area.Format() + ", ";
        }

        /// <summary>
        /// Only the detail matching the current condition is printed; details set for other
        /// conditions are ignored.
        /// </summary>
        private string PerioHealthInformation()
        {
            switch (this.DiseaseOrCondition)
            {
                case Common.Enums.EHealthDiseasesAndConditions.None:
                    return string.Empty;
                case Common.Enums.EHealthDiseasesAndConditions.PerioGingivalHealth:
                    return this.GingivalHealth.Format();
                case Common.Enums.EHealthDiseasesAndConditions.Gingivitis:
                    return this.GingivitisCause.Format();
                case Common.Enums.EHealthDiseasesAndConditions.GingivalDiseases:
                    return this.GingivalDisease.Format();
                default:    
                    return string.Empty;
            }
        }

        private string OtherConditionInformation()
        {
            switch (this.OtherCondition)
            {
                // Systemic and Other have no detail field, so they print nothing after the label.
                case Common.Enums.EPerioOtherConditions.Systemic:
                    return string.Empty;
                case Common.Enums.EPerioOtherConditions.Other:
                    return string.Empty;
                case Common.Enums.EPerioOtherConditions.Mucogingival:
                    return this.MucogingivalConditions.Format();
                case Common.Enums.EPerioOtherConditions.TraumaticOcclusalForces:
                    return this.OcclusalForce.Format();
                case Common.Enums.EPerioOtherConditions.ToothAndProsthesis:
                    return this.ToothOrProsthesisFactors.Format();
                default:
                    return string.Empty;
            }
        }

        // For summary, if user selects a preference of say Gingivitis, but then makes 
        // the assessment to be Weeks or OMS without Gingivitis, then it does NOT report
        // the new selection. It should be on the basis of Assessment only.

        public string SummaryReport()
        {
            StringBuilder messageBuffer = new StringBuilder();

            //Case Type
            messageBuffer.Append("\r\n\r\nPeriodontal Case Type: ");
            // CaseType is an index into the preference case types and is resolved to its display
            // text here.
            string caseTypeString = AllPreferences.CaseType(CaseType);
            messageBuffer.Append(caseTypeString);

            //Patient Status
            messageBuffer.Append("\r\nPatient Status:");
            string[] patientStatusStrings = AllPreferences.PatientStatusStrings();
            // The first selected status is preceded by one space and later ones by ", "; with A
            // and C set this gives " A, C", and with none set only the heading is printed.
            bool isFirst = true;
            for (int i = 0; i < patientStatusStrings.Length; i++)
            {
                if (PatientStatus.GetValue(patientStatusStrings[i]))
                {
                    if (isFirst)
                    {
                        messageBuffer.Append(" ");
                        isFirst = false;
                    }
                    else messageBuffer.Append(", ");
                    messageBuffer.Append(patientStatusStrings[i]);
                }
            }
            
            //Perio Status
            isFirst = true;
            messageBuffer.Append("\r\nPerio Status:");
            // Same listing rule as patient status, with isFirst reset before this heading so the
            // first perio status again gets one space.
            string[] perioStatusStrings = AllPreferences.PerioStatusStrings();
            for (int i = 0; i < perioStatusStrings.Length; i++)
            {
                if (PerioStatus.GetValue(perioStatusStrings[i]))
                {
                    if (isFirst)
                    {
                        messageBuffer.Append(" ");
                        isFirst = false;
                    }
                    else messageBuffer.Append(", ");
                    messageBuffer.Append(perioStatusStrings[i]);
                }
            }

            return messageBuffer.ToString();
        }
        #endregion

    }
}
