using System;
using System.Drawing;
using System.Linq;
using Rallato.Common;
using Rallato.Common.Progress;
using Rallato.Common.Referral;
using Rallato.PORep;
using Rallato.POAssist.Progress.Items;
using System.Resources;
using System.Reflection;

namespace Rallato.POAssist.Progress
{
    /// <summary>
    /// This class is used in the Treatment Notes Grid
    /// </summary>
    public class ProgressNotesDisplayItem : IMetaDataCollection, IProgressItemContainer, IPatientRelatedDBAware
    {
        #region Fields

        private IProgressItemContainer _containerClass;
        private DateTime _date;
        private string _toothString, _code, _description, _referral, _providerId, _diagnosis;
        private Image _crossCode;
        private string _status, _surface, _amount, _note;

        #endregion

        #region Constructors

        private ProgressNotesDisplayItem()
        {

        }

        public ProgressNotesDisplayItem(IProgressItemContainer ipic, Patient patient)
        {
            _containerClass = ipic;
            // The images are static and shared across all rows. They are loaded from resources
            // once, when the first row is built.
            if (_medGrey == null)
                LoadStaticImages();
            RefreshMembers(patient);
        }

        private void LoadStaticImages()
        {
            ResourceManager rm = new ResourceManager("Rallato.POAssist.Images", Assembly.GetExecutingAssembly());
            _medGrey = (Image)rm.GetObject("MedXGrey");
            _medBlue = (Image)rm.GetObject("MedXBlue");
            _medFilled = (Image)rm.GetObject("MedXFilled");
            _noteImage = (Image)rm.GetObject("Note");
        }

        #endregion

        #region IProgressItemContainer Members

        /// <summary>
        /// Rebuilds cached data for grid.
        /// </summary>
        /// <param name="patient"></param>
        public void RefreshMembers(Patient patient)
        {
            // All fields are reset so that a row whose container type changed keeps no stale
            // values.
            _date = DateTime.MinValue;
            _toothString = _code = _description = _referral = _providerId = _diagnosis = string.Empty;
            _crossCode = null;
            _status = _surface = _amount = _note = string.Empty;

            if (_containerClass is ProcedureContainer)
            {//Procedure specific section.
                ProcedureContainer pc = (ProcedureContainer)_containerClass;
                _date = pc.Date;
                // This procedure code id marks a missing tooth. Such rows keep an empty tooth,
                // code and description.
                if (pc.ProcedureCodeId != -1234321)//'Missing Tooth' procedure code id from stored procedure.
                {
                    _toothString = pc.ToothString;
                    _code = pc.GetProcedureCode().TruncatedAdaCode;
                    _description = pc.GetProcedureCode().Description;
                    if (pc.IsInvalidated)
                        _description = "*" + _description;
                }
                _surface = pc.Surface;
                // A single digit gets a leading space so that, for example, tooth "5" lines up
                // with two-digit teeth.
                if ((_toothString.Length == 1) && Char.IsDigit(_toothString, 0))
                    _toothString = " " + _toothString;
                if (pc.ReferralId != 0)
                {
                    if (pc.ReferralType == EProviderReferralType.Forward)
                        _referral = "<R";
                    else if (pc.ReferralType == EProviderReferralType.Backward)
                        _referral = "R>";
                }
                _providerId = pc.ProviderId;
                if (pc.Diagnostic)
                    _diagnosis = "D";
                else
                    _diagnosis = string.Empty;
                _crossCode = GetMedicalXImage(patient, pc);
                _status = pc.StatusString;
                switch (pc.ChartStatus)
                {
                    case EChartStatus.Completed:
                    case EChartStatus.TxPresented:
                    case EChartStatus.TxPlan:
                    case EChartStatus.TxRejected:
                        // An amount is shown only for completed and treatment-plan statuses other
                        // than TxCompleted. Elsewhere it stays empty, and AmountDecimal returns
                        // zero.
                        _amount = pc.Amount.ToString("N");
                        break;
                }
                // Procedures return early, while the other container types fall through to the
                // checks below.
                return;
            }
            if (_containerClass is PerioExamContainer)
            {//Perio Exam specific section.
                PerioExamContainer pec = (PerioExamContainer)_containerClass;
                _date = pec.Date;
                _description = "Perio Exam";
                _providerId = pec.ProviderId;
                _note = pec.Note;
            }
            if (_containerClass is ClinicalNoteContainer)
            {//Clinical Note specific section.
                ClinicalNoteContainer cnc = (ClinicalNoteContainer)_containerClass;
                _date = cnc.Date;
                _description = "Clinical Note";
                _providerId = cnc.ProviderId;
            }
            if (_containerClass is ReferralContainer)
            {//Referral specific section.
                ReferralContainer rc = (ReferralContainer)_containerClass;
                _date = rc.Date;
                if (rc.Type == EProviderReferralType.Backward)
                    _description = "Referred To: " + rc.Referred_Name;
                else
                    _description = "Referred By: " + rc.Referred_Name;
            }
        }
        /// <summary>
        /// The container this display item wraps.
        /// </summary>
        public IProgressItemContainer ContainerClass
        {
            get { return _containerClass; }
        }
        /// <summary>
        /// Eliminates duplicate characters in a string...'NNNE' becomes 'NE'.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static string RemoveDuplicates(string input)
        {
            // Commas are removed after de-duplication. For example, "N,N,E" becomes "N,E" and then
            // "NE".
            return new string(input.ToCharArray().Distinct().ToArray()).Replace(",","");
        }

        private Image GetMedicalXImage(Patient pat, ProcedureContainer pc)
        {
            Image img = null;
            // Existing work and missing-tooth rows never get a medical X.
            if (!pc.IsExistingWork)
                //If -1234321, then the procedure is a 'missing tooth, but we don't show a medical X anyway, since it's always missing a cross marking.
                if (pc.ProcedureCodeId != -1234321)
                    //Used to base a lot on the code, however now we'll implement this check:
                    //If claim is not NULL or preauth is not NULL and it is already marked that the MedXCode == 1
                    if ((pc.GetProcedureCode().MedCrossCode != 0) || (pc.ProcHasMedXCode && ((pc.ClaimId != 0) ||  (pc.PreAuthId != 0))))
                    {
                        if ((pat != null) && pat.HasMedicalInsurance)
                        {

                            if (pc.ProcHasMedXCode)

                                img = ProgressNotesDisplayItem._medFilled;

                            else
                                img = ProgressNotesDisplayItem._medBlue;
                        }
                        else
                            img = ProgressNotesDisplayItem._medGrey;
                    }
            return img;
        }
       private static Image _medGrey, _medBlue, _medFilled, _noteImage;
        /// <summary>
        /// Returns an image for a note if there is a note.
        /// </summary>
        public Image NoteIndicator
        {
            get
            {
                if (Note != null && Note.Length > 0)
                    return _noteImage;
                return null;
            }
        }
        /// <summary>
        /// Date associated with the container.
        /// </summary>
        public DateTime Date
        {
            // Only the date part is exposed, so grid sorting and display ignore the time.
            get { return _date.Date; }
        }
        /// <summary>
        /// Tooth String associated with the container.
        /// </summary>
        public string ToothString
        {
            get { return _toothString; }
        }
        /// <summary>
        /// Ada Code associated with the container.
        /// </summary>
        public string AdaCode
        {
            get { return _code; }
        }
        /// <summary>
        /// Description associated with the container.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
        /// <summary>
        /// Return the attached referral in "R>" or "<R" format depending on it's direction/type.
        /// </summary>
        public string AttachedReferral
        {
            get { return _referral; }
        }
        /// <summary>
        /// Attached provider id.
        /// </summary>
        public string ProviderId
        {
            get { return _providerId; }
        }

        /// <summary>
        /// Return the diagnosis as a string: D, [Blank]
        /// </summary>
        public string DiagnosisString
        {
            get { return _diagnosis; }
        }
        /// <summary>
        /// Return the resource image associated with the medical X.
        /// </summary>
        public Image MedicalXImage
        {
            get { return _crossCode; }
        }
        /// <summary>
        /// The procedures surface string.
        /// </summary>
        public string Surface
        {
            get { return _surface; }
        }
        /// <summary>
        /// Full note as a string. May be null.
        /// </summary>
        public string Note
        {
            get
            {
                if (_containerClass is ProcedureContainer)
                    return (_containerClass as ProcedureContainer).Note;
                else if (_containerClass is ClinicalNoteContainer)
                    return (_containerClass as ClinicalNoteContainer).Note;
                else
                    return _note;
            }
        }
        /// <summary>
        /// Amount in string format.
        /// </summary>
        public string Amount
        {
            get { return _amount; }
        }
        /// <summary>
        /// Amount, converted to a decimal for sorting comparisons. Decimal.Zero if no amount.
        /// </summary>
        public decimal AmountDecimal
        {
            get
            {
                if (_amount.Length > 0)
                    return Decimal.Parse(_amount);
                else
                    return Decimal.Zero;
            }
        }
        /// <summary>
        /// Status string associated with the container.
        /// </summary>
        public string StatusString
        {
            get { return _status; }
        }

        #endregion

        #region IMetaDataCollection Members

        public long UniqueIdentifier
        {
            // Display rows have no identity of their own, so reading this always throws.
            get { throw new NotSupportedException(); }
        }

        public static IMetaDataCollection GetStaticMetaData()
        {
            // The parameterless instance exists only to answer metadata queries, and it has no
            // container.
            return new ProgressNotesDisplayItem();
        }
        public object QueryMetaData(EMetaDataType type)
        {
            switch (type)
            {
                case EMetaDataType.DefaultData:
                    DUGMetaData mdata = new DUGMetaData(this.GetType().ToString() + "A");
                    mdata.Add(new DUGMetaDataElement("Date", "Date", EDefaultColumnState.ForceVisiblePrimary, 82, 1, 1, 0, 0));
                    DUGMetaDataElement dymetTooth = new DUGMetaDataElement("ToothString", "Tooth", EDefaultColumnState.ForceVisiblePrimary, 40, 1, 1, 1, 0);
                    //Specific Numeric setting.
                    dymetTooth.ESortComparer = DUGMetaDataElement.ESortCompareColumnOverride.Numeric;
                    mdata.Add(dymetTooth);
                    mdata.Add(new DUGMetaDataElement("Surface", "Surface", EDefaultColumnState.ForceVisiblePrimary, 50, 1, 1, 2, 0));
                    mdata.Add(new DUGMetaDataElement("AdaCode", "Code", EDefaultColumnState.ForceVisiblePrimary, 50, 1, 1, 3, 0));
                    mdata.Add(new DUGMetaDataElement("ProviderId", "Provider", EDefaultColumnState.ForceVisiblePrimary, 52, 1, 1, 4, 0));
                    mdata.Add(new DUGMetaDataElement("Description", "Description", EDefaultColumnState.ForceVisiblePrimary, 160, 1, 1, 5, 0));
                    mdata.Add(new DUGMetaDataElement("NoteIndicator", "N", EDefaultColumnState.ForceVisiblePrimary, 18, 1, 1, 6, 0));
                    mdata.Add(new DUGMetaDataElement("AttachedReferral", "R", EDefaultColumnState.ForceVisiblePrimary, 22, 1, 1, 7, 0));
                    // The diagnosis and medical-X columns are left out for the NAZealand region.
                    if (Rallato.Common.BussinessRegionGetter.BusinessRuleRegion != Rallato.Common.EBusinessRuleRegion.NAZealand)
                    {
                        mdata.Add(new DUGMetaDataElement("DiagnosisString", "D", EDefaultColumnState.ForceVisiblePrimary, 20, 1, 1, 8, 0));
                        mdata.Add(new DUGMetaDataElement("MedicalXImage", "M", EDefaultColumnState.ForceVisiblePrimary, 18, 1, 1, 9, 0));
                    }
                    mdata.Add(new DUGMetaDataElement("StatusString", "Status", EDefaultColumnState.ForceVisiblePrimary, 42, 1, 1, 10, 0));
                    mdata.Add(new DUGMetaDataElement("Amount", "Amount", EDefaultColumnState.ForceVisiblePrimary, 50, 1, 1, 11, 0, EColumnHAlign.Right));
                    // The note column spans the full row width beneath the other columns and is
                    // used for grouping, not sorting.
                    mdata.Add(new DUGMetaDataElement("Note", "Note", EDefaultColumnState.ForceGroupingNonSortable, 624, 12, 1, 0, 1));
                    return mdata;
            }
            return null;
        }

        #endregion

        #region IPatientRelatedDBAware Members

        public DBOpResult DbAdd(Patient patient)
        {
            return _containerClass.DbAdd(patient);
        }

        public DBOpResult DbUpdate(Patient patient)
        {
            return _containerClass.DbUpdate(patient);
        }

        public DBOpResult DbDelete(Patient patient)
        {
            return _containerClass.DbDelete(patient);
        }

        public DBOpResult Validate(EValidationOperation eOperation, Patient patient)
        {
            return _containerClass.Validate(eOperation, patient);
        }

        public DBOpResult Reload(Patient patient)
        {
            return _containerClass.Reload(patient);
        }

        #endregion
    }

}
