/*
 * Wraps one patient database record and exposes its fields, display names, flags and related
 * records (address, employer, insurance, referrals, appointments, family, health history) as
 * properties, most of which load on first access and are cached in private fields. Select, Clear
 * and Refresh replace or reload the underlying record and drop or reset those caches. Select and
 * Clear(true) first raise the cancelable InfoChanging event, and afterwards InfoChanged tells
 * listeners why the data moved. Saving runs Validate, then SaveRelatedData to write changed child
 * objects and copy their ids into the record, and only then inserts or updates the patient row
 * itself. The class also locates picture files by an id-derived name, decodes a 64-bit medical
 * alert mask into ids and descriptions, and generates chart numbers from counters kept in note
 * records.
 */
using Rallato.POAssist;
using System;
using System.Collections.Generic;
using System.Linq;
using Rallato.PORep.FamilyFile;
using Rallato.Persist;
using Rallato.Common.Patient;
using Rallato.POAssist.Estimate;
using Rallato.PORep;

namespace Rallato.POAssist
{
    /// <summary>
    /// Every property reads or writes through the _patient record, so an instance is only as
    /// current as that record; callers needing fresh data use Refresh, Reload or Select, which also
    /// reset the caches that hang off it.
    /// </summary>
    public class Patient : IPOAssist, IPOAssistInfoChanged,
                                   IPOAssistInfoChanging, Common.Documents.IDocumentAttachmentEntity,
                                   IDBAware,
                                   PORep.IMetaDataCollection,
                                   Account.ITransactionPatient,
                                   Repository.IPersistentWrapper<PORep.FamilyFile.PatientRecord>,
                                   IPatientToolbarSettings,
                                   Common.Claims.IClaimPatient
    {
        /// <summary>
        /// Both marks are placed by Name_LFMP_Chart_WithStatusMarks: the archive tag goes in front
        /// of the name for archived patients, the star after it for guarantors.
        /// </summary>
        public const string GuarantorMark = "*";
        public const string ArchivedMark = "<A>";
        /// <summary>
        /// LoadPatientsByRange treats this text, like a null or empty start, as a request for every
        /// patient, but only when the range end equals the range start.
        /// </summary>
        public const string ALL_PLACE_HOLDER = "<ALL>";

        #region private properties
        /// <summary>
        /// Set by the internal constructor or built lazily by FamilyMembers, ActiveFamilyMembers or
        /// FamilyList; Clear and Refresh set it back to null so the next family read rebuilds it.
        /// </summary>
        private POACollection.Family _family;
        /// <summary>
        /// The record every property reads and writes. Clear puts a new empty record here and
        /// Select or Refresh put in another one, so anything taken from the earlier record no
        /// longer follows this object.
        /// </summary>
        private PORep.FamilyFile.PatientRecord _patient;
        private Progress.PatientProgress _progress;

        /// <summary>
        /// These four insured records back only the PrimInsured, SecInsured, PrimMedInsured and
        /// SecMedInsured getters. They are cached apart from the _primary... and
        /// _secondary...InsuredRecord fields below, so an edit made through one of them is not seen
        /// through the other.
        /// </summary>
        private PORep.Misc.Guestimate.InsuredRecord _primInsured;
        private PORep.Misc.Guestimate.InsuredRecord _secInsured;
        private PORep.Misc.Guestimate.InsuredRecord _primMedInsured;
        private PORep.Misc.Guestimate.InsuredRecord _secMedInsured;
        private Estimator _insEstimator;
        /// <summary>
        /// Carrier records read through the obsolete PrimInsured and SecInsured caches, not through
        /// the insurance carrier objects below.
        /// </summary>
        private PORep.InsCarrierRecord _primInsCarrier;
        private PORep.InsCarrierRecord _secInsCarrier;
        private PORep.Claims.ClmInfoRecord _claimInfoRec;
        private Employer _employer;
        /// <summary>
        /// Each carrier object pairs with the insured record next to it: the getter builds the
        /// carrier from that record's carrier id, and SaveRelatedData saves the carrier and writes
        /// its id back into the same record.
        /// </summary>
        private POAssist.Insurance.InsuranceCarrier _primaryDentalInsurance;
        private PORep.Misc.Guestimate.InsuredRecord _primaryDentalInsuredRecord;
        private POAssist.Insurance.InsuranceCarrier _secondaryDentalInsurance;
        private PORep.Misc.Guestimate.InsuredRecord _secondaryDentalInsuredRecord;
        private POAssist.Insurance.InsuranceCarrier _primaryMedicalInsurance;
        private PORep.Misc.Guestimate.InsuredRecord _primaryMedicalInsuredRecord;
        private POAssist.Insurance.InsuranceCarrier _secondaryMedicalInsurance;
        private PORep.Misc.Guestimate.InsuredRecord _secondaryMedicalInsuredRecord;
        private POAssist.Referral.PatientReferrals _toReferrals;
        private POAssist.Referral.PatientReferrals _byReferrals;
        /// <summary>
        /// Most-recent referral caches. A null result is not remembered, so a patient with no such
        /// referral is queried again on every read.
        /// </summary>
        private ReferredByEntity _byReferralMostRecent;
        private ReferredByPatientEntity _byReferralPatientMostRecent;
        private ReferredByOtherEntity _byReferralDrOtherMostRecent;
        private ReferredEntityBase _toReferralMostRecent;
        /// <summary>
        /// Filled by Load or EnsureAddressLoaded; when the record has AddressId 0 an empty Address
        /// stands in, so the phone and address getters always have an object to read.
        /// </summary>
        private Address _address;
        private PORep.Misc.MorePatientInfoAdditionalRecord _MorePatientInfoAdditional;
        private POAssist.Appointments.PatientAppointments _appointments;
        private PORep.FamilyFile.MedAlertNoteRecord _medAlertNote;

        /***************************************************************************/
        public const int HOVER_WINDOW_X = 100;
        /// <summary>
        /// Together these bound the picture size that counts as a thumbnail in GetPatientPicture:
        /// width up to X and height up to Y. X is also passed as the Status column's width in
        /// QueryMetaData.
        /// </summary>
        public const int HOVER_WINDOW_Y = 120;

        /// <summary>
        /// The wording of these three texts corresponds to the outcomes of IsStillValidPatient: a
        /// stale record, a patient or family that was deleted, and a head of house that changed.
        /// </summary>
        public const string PATIENT_NOT_VALID_REFRESH = "The current patient information is no longer valid.\n" +
                                            "A Family Edit may have taken place at another workstation.\n\n" +
                                            "Please click Cancel from any dialog boxes that are displayed,\n" +
                                            "perform a Refresh from the File menu, and try again.";
        public const string PATIENT_NOT_VALID_CLEAR = "The current patient information is no longer valid. The patient or family may have been deleted at another workstation.\n\n" +
                                        "The patient will be cleared and the module may be closed.";
        public const string PATIENT_GUAR_HAS_CHANGED = "The current patient's head-of-house is no longer valid. A Family Edit may have taken place at another workstation.\n\n" +
                                     "A Refresh will be performed. Please try again.";

        /// <summary>
        /// Tri-state caches filled together by SetHealthHistoryInfo: null means not yet queried, so
        /// the first read of either Has...HealthHistoryItems property runs the query once and sets
        /// both.
        /// </summary>
        private bool? _hasHealthHistory;
        private bool? _hasCriticalHealthHistory;


        /// <summary>
        /// Lazily built views of MedicalAlertMask; the mask setter nulls both so they are rebuilt
        /// from the new bits on their next read.
        /// </summary>
        private string[] _medicalAlertStrings;
        private int[] _medicalAlertIDList;

        /*------------------------------------------------
         * Constructors
         *------------------------------------------------*/

        public Patient()
        {
            // Starts with an empty record; use Select or Load to point the object at a real
            // patient.
            _patient = new PatientRecord();
        }

        public Patient(Rallato.PORep.Misc.SelectPatient.SelectPatientRecord baseRecord)
        {
            this._patient = new PatientRecord(baseRecord.PatientId);
        }

        public Patient(PatientRecord baseRecord)
        {
            this._patient = baseRecord;
        }

        public Patient(int patientId)
        {
            _patient = new PatientRecord(patientId);
        }

        /// <summary>
        /// Lets a Family pass itself in, so FamilyList and the other family getters reuse it
        /// instead of building a new collection.
        /// </summary>
        internal Patient(PatientRecord baseRecord, POACollection.Family family)
        {
            this._patient = baseRecord;
            this._family = family;
        }

        /// <summary>
        /// Looks the record up by its GUID text, the same value PatientIdentifier exposes and DbAdd
        /// assigns on insert.
        /// </summary>
        public Patient(string GUID)
        {
            _patient = PatientRecord.GetByPatientGUID(GUID);
        }

        /// <summary>
        /// Kept only by the constructor below and by Load; EnsureAddressLoaded passes it when
        /// loading the address, and every other constructor leaves it null.
        /// </summary>
        Rallato.Persist.Common.IConnection connection;
        public Patient(Rallato.Persist.Core.Connection connection, int patientId)
        {
            this.connection = connection;
            _patient = new PatientRecord(patientId, connection);
        }
        /// <summary>
        /// Unlike the constructor above, this one does not keep the connection, so a later lazy
        /// address load uses a null connection.
        /// </summary>
        public Patient(int patientId, Rallato.Persist.Common.IConnection connection)
        {
            _patient = new PatientRecord(patientId, connection);
        }
        /// <summary>
        /// Replaces the record and loads the address at once on the given connection, without
        /// raising events or clearing the other caches; the result reports whether a patient with
        /// that id was found, that is PatientId is non-zero.
        /// </summary>
        public bool Load(int patientId, Rallato.Persist.Common.IConnection connection)
        {
            this.connection = connection;
            _patient = new PatientRecord(patientId, connection);
            _address = new Address(this, _patient.AddressId, connection);
            return IsValid;
        }


        /// <summary>
        /// Returns the picture of the patient at its original size.
        /// </summary>
        /// <returns>Image of patient found in the picture folder or NULL</returns>
        public System.Drawing.Image GetPatientPicture()
        {
            return GetPatientPicture(0, 0, true);
        }
        /// <summary>
        /// Friendly Get accessor to return the Image of the patient.
        /// </summary>
        /// <param name="ResizeWidth">Width of the desired thumbnail</param>
        /// <param name="ResizeHeight">Height of the desired thumbnail</param>
        /// <param name="preserveAspectRatio">If you want to force the dimesnions, set to false, otherwise, height/width will be recalculated on the fly to preserve aspect ratio</param>
        /// <returns>Image of patient found in the picture folder or NULL</returns>
        /// <remarks> The <paramref name="preserveAspectRatio"/> is ignored, if width or height are 0</remarks>
        public System.Drawing.Image GetPatientPicture(Int32 ResizeWidth, Int32 ResizeHeight, bool preserveAspectRatio = false)
        {
            // Get the Path to the Patient Picture from the Registry.
            bool useThumbNail = ((ResizeWidth > 0) && (ResizeWidth <= Patient.HOVER_WINDOW_X)
                                 && (ResizeHeight > 0) && (ResizeHeight <= Patient.HOVER_WINDOW_Y));
            // A thumbnail is read only when both sizes are positive and within the hover window:
            // 80 by 100 reads from the thumbnail folder, while 0 by 0 or 200 by 150 reads the
            // full-size picture.
            String imageFileName = GetPatientImageFileName(this.PatientId, useThumbNail);
            System.Drawing.Image rv = null;
            // An empty name means no file matched in either folder, and the method returns null
            // without touching the file system further.
            if (imageFileName.Length > 0)
            {
                // use fileStream to open file 
                // and clone the image so the file is not
                // blocked while using picture
                System.IO.FileStream stream = new System.IO.FileStream(imageFileName,
                     System.IO.FileMode.Open, System.IO.FileAccess.Read);
                try
                {
                    System.Drawing.Image imageFile = System.Drawing.Image.FromStream(stream);
                    if (imageFile != null)
                    {
                        rv = (System.Drawing.Image)imageFile.Clone();
                        // With either size zero the clone is returned unchanged; otherwise a
                        // thumbnail is built at the requested size, or at the aspect-adjusted size
                        // when preserveAspectRatio is true.
                        if (ResizeWidth == 0 || ResizeHeight == 0)   // if either is zero, no need to resize, just return the image
                        {
                            rv = (System.Drawing.Image)imageFile.Clone();
                        }
                        else
                        {
                            if (preserveAspectRatio == true)
                            {
                                // AspectRatio receives the requested box first and the source size
                                // second, each as height then width, and yields the scaled width
                                // and height that GetThumbnailImage then uses.
                                var arObj = new Imaging.AspectRatio(ResizeHeight, ResizeWidth, imageFile.Height, imageFile.Width);
                                ResizeWidth = arObj.NewWidth;
                                ResizeHeight = arObj.NewHeight;
                            }

                            // GetThumbnailImage is given no abort callback and a zero data
                            // pointer, which is what the API expects when no callback is used.
                            rv = imageFile.GetThumbnailImage(ResizeWidth, ResizeHeight, null, new IntPtr());
                        }
                        imageFile.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // A decode failure is only written to the console; the stream is still closed
                    // below and rv is returned as it stood when the exception occurred.
                    Console.WriteLine(ex.Message);
                }
                stream.Close();
                stream.Dispose();
            }
            return rv;
        }

        /// <summary>
        /// Return a boolean to indicate whether the patient has a file with a valid name
        /// </summary>
        /// <returns>bool</returns>
        public bool HasPatientPicture
        {
            get {
                // An invalid patient never reports a picture. Otherwise only the full-size folder
                // is checked; an empty name from GetPatientImageFileName makes File.Exists return
                // false.
                if (!IsValid) { return false; }
                if (System.IO.File.Exists(this.GetPatientImageFileName(this.PatientId, false))) { return true; }
                return false;
            }
        }

        /// <summary>
        /// Gets the file name base for the patient image for the given patId.
        /// </summary>
        /// <remarks>
        /// It does not contain the extension. patId must be an int, and its absolute value should be
        /// below 36.pow(8)
        /// </remarks>
        /// <param name="patientId"></param>
        /// <returns></returns>
        /// 
        public string GetPatientImageBaseFileName(int patientId)
        {
            // The name is 'P', then 'P' for a positive id or '-' for zero or a negative one, then
            // the helper's base-36 text of the id's absolute value. For -7 the prefix is 'P-'
            // followed by the text for 7. The caller adds the extension wildcard.
            char patType;
            if (patientId > 0)
            {
                patType = 'P';
            }
            else
            {
                patType = '-';
                patientId = -(patientId);
            }
            return string.Format("P{0}{1}", patType,
                    Rallato.Common.Patient.PatientEnumExtensionHelper.ConvertToRadixString(patientId, 36));
        }

        private string GetPatientImageFileName(int patientId, bool getThumbnailName = false)
        {
            string rv;
            // The folder comes from RegFuncs: the thumbnail folder when a thumbnail is asked for,
            // else the full-size picture folder.
            string sourcePath = getThumbnailName ?
                                    Rallato.Shared.Nondb.RegFuncs.GetPatientPictureThumbPath() :
                                    Rallato.Shared.Nondb.RegFuncs.GetPatientPicturePath();
            // A missing thumbnail folder falls back to the full-size search; for the full-size
            // folder there is no such fallback and the search below runs as is.
            if (!System.IO.Directory.Exists(sourcePath))
            {
                //thumbnails are optional, so if the path doesn't exist, default to full picture
                if (getThumbnailName)
                    return GetPatientImageFileName(patientId, false);
            }

            //Base File Name
            string baseFileName = this.GetPatientImageBaseFileName(patientId);
            string patientFileName = string.Empty;
            // Any extension on the base name matches. With several matches the first entry
            // GetFiles returns is used, and that API does not define the order of its results.
            string[] fileList = System.IO.Directory.GetFiles(sourcePath, baseFileName + ".*");
            if (fileList.Length > 0)
            {
                patientFileName = fileList[0];
            }
            else
            {
                // if no thumbnail was found, fall back to the full picture
                // (There is no file: The patient has no picture at all! )
                if (getThumbnailName)
                    patientFileName = GetPatientImageFileName(patientId, false);
            }
            rv = patientFileName;

            return rv;
        }
        #endregion [Patient-Picture Logic]

        #region InfoChanging, InfoChanged
        /******************************************************************************
         * InfoChanging, Infochanged Related
         ******************************************************************************/

        public event CancelablePOAssistEventHandler InfoChangingEvent;
        /// <summary>
        /// Raised before the record is replaced or cleared; a handler that sets Cancel stops
        /// Select, and Clear(true), with nothing changed.
        /// </summary>
        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null) { InfoChangingEvent(this, e); }
        }

        public event InfoChanged InfoChangedEvent;
        /// <summary>
        /// Raised after clear, refresh, select, a successful save and the explicit refresh helpers,
        /// with the reason in the event args.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null) { InfoChangedEvent(this, e); }
        }

        #endregion

        #region IPOASsist
        /// <summary>
        /// With FireClearEvent false no event is raised at all; Select and Refresh use that form to
        /// reset state without sending a second notification.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            if (FireClearEvent)
            {
                POAssistCancelEventArgs e = new POAssistCancelEventArgs();
                OnInfoChanging(e);
                if (e.Cancel) { return; }
            }

            // Progress, estimator, employer, the referral collections and appointments are told to
            // clear themselves and kept, while plain cached records are set to null so their
            // getters reload them on the next access.
            _patient = new PatientRecord();
            if (_family != null) { _family = null; }
            if (_progress != null) { _progress.Clear(FireClearEvent); }
            if (_insEstimator != null) { _insEstimator.Clear(FireClearEvent); }
            if (_employer != null) { _employer.Clear(FireClearEvent); }
            if (_primaryDentalInsurance != null) { _primaryDentalInsurance = null; }
            if (_secondaryDentalInsurance != null) { _secondaryDentalInsurance = null; }
            if (_primaryMedicalInsurance != null) { _primaryMedicalInsurance = null; }
            if (_secondaryMedicalInsurance != null) { _secondaryMedicalInsurance = null; }
            if (_byReferrals != null) { _byReferrals.Clear(FireClearEvent); }
            if (_byReferralMostRecent != null) { _byReferralMostRecent = null; }
            if (_byReferralPatientMostRecent != null) { _byReferralPatientMostRecent = null; }
            if (_byReferralDrOtherMostRecent != null) { _byReferralDrOtherMostRecent = null; }
            if (_toReferrals != null) { _toReferrals.Clear(FireClearEvent); }
            _toReferralMostRecent = null;
            if (_address != null) { _address = null; }
            if (_appointments != null) { _appointments.Clear(FireClearEvent); }
            if (_medAlertNote != null) { _medAlertNote = null; }


            _primInsured = null;
            _secInsured = null;
            _primMedInsured = null;
            _secMedInsured = null;
            _primInsCarrier = null;
            _secInsCarrier = null;
            _claimInfoRec = null;
            _primaryDentalInsuredRecord = null;
            _secondaryDentalInsuredRecord = null;
            _primaryMedicalInsuredRecord = null;
            _secondaryMedicalInsuredRecord = null;
            _MorePatientInfoAdditional = null;
            // MEDICAL ALERT 
            _medicalAlertIDList = null;
            _medicalAlertStrings = null;
            _hasCriticalHealthHistory = null;
            _hasHealthHistory = null;


            if (FireClearEvent)
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
        }

        /// <summary>
        /// Checks to see if this patient has a medical insurance plan
        /// </summary>
        public bool HasMedicalInsurance
        {
            get
            {
                // True when either a primary or a secondary medical insured id is set; the insured
                // records themselves are not loaded.
                if (_patient.PrimMedInsuredId != 0 || _patient.SecMedInsuredId != 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsValid
        {
            // A zero PatientId marks an empty or unfound record. Refresh, HasPatientPicture,
            // DefaultClaimInfo and the still-valid checks all test this first.
            get { return _patient.PatientId != 0; }
        }

        /// <summary>
        /// The name the programs use for IsValid.
        /// </summary>
        public bool IsValidPatient
        {
            get { return IsValid; }
        }

        public int AddressId
        {
            get { return _patient.AddressId; }
        }

        /// <summary>
        /// The two alias members share values with IsValid and IsDeleted, so a comparison against
        /// either name of a pair gives the same result.
        /// </summary>
        public enum EPatientValidStatus
        {
            IsValid = 0,
            IsDeleted = 1,
            HasDifferentGuarantor = 2,
            // The name the procedure logic compares with.
            IsStillValidPatient = IsValid,
            // The name perio compares with: the patient was deleted meanwhile.
            NOT_VALID = IsDeleted
        }

        public EPatientValidStatus IsStillValidPatient
        {
            get
            {
                // Re-reads a small copy of the row by id: id 0 back means the row is gone, and a
                // different guarantor means the family was edited elsewhere. An object that is not
                // itself valid reports IsValid without querying.
                EPatientValidStatus rv = EPatientValidStatus.IsValid;

                if (IsValid)
                {
                    PORep.FamilyFile.SmallPatientRecord refreshedPatRec = new PORep.FamilyFile.SmallPatientRecord(this.PatientId);
                    if (refreshedPatRec.PatientId == 0)
                    {
                        rv = EPatientValidStatus.IsDeleted;
                    }
                    else if (refreshedPatRec.GuarantorId != this.GuarantorId)
                    {
                        rv = EPatientValidStatus.HasDifferentGuarantor;
                    }
                }

                return rv;
            }

        }

        /// <summary>
        /// Same check as IsStillValidPatient, but the small record is read on the caller's
        /// connection.
        /// </summary>
        public EPatientValidStatus IsPatientStillValid(Rallato.Persist.Common.IConnection con)
        {
            EPatientValidStatus rv = EPatientValidStatus.IsValid;

            if (IsValid)
            {
                PORep.FamilyFile.SmallPatientRecord refreshedPatRec = new PORep.FamilyFile.SmallPatientRecord(this.PatientId, con);
                if (refreshedPatRec.PatientId == 0)
                {
                    rv = EPatientValidStatus.IsDeleted;
                }
                else if (refreshedPatRec.GuarantorId != this.GuarantorId)
                {
                    rv = EPatientValidStatus.HasDifferentGuarantor;
                }
            }

            return rv;
        }

        public void Refresh() { Refresh(null); }
        /// <summary>
        /// This function reloads the data from the original connection
        /// </summary>
        public void Refresh(Rallato.Persist.Core.Connection con)
        {
            // An invalid patient is cleared quietly and no ObjectRefreshed event is raised.
            if (!IsValid)
            { 
                Clear(false);
                return; 
            }

            // Reload from PatientRecord
            PORep.FamilyFile.PatientRecord newPat = new PatientRecord();
            // A new record is loaded and then put in place of the old one, rather than the
            // existing record being reloaded in place; a caller that kept the old record from
            // GetPersistent still sees the old values.
            newPat.Load<PatientRecord>(_patient.PatientId, con);

            _patient = newPat;

            // Refresh appointments
            if (_appointments != null) { _appointments.Refresh(con); }

            // Reload MedAlertNote
            if (_medAlertNote != null) { _medAlertNote = null; }

            // Refresh the estimator & progress objects
            if (_insEstimator != null) { _insEstimator.Refresh(con); }
            if (_progress != null) { _progress.Refresh(con); }

            // Reload Referral information
            // If a Collection is null, or refreshed previously
            // it will not get reloaded.
            _byReferrals = null;
            _byReferralMostRecent = null;
            _byReferralPatientMostRecent = null;
            _byReferralDrOtherMostRecent = null;
            _toReferrals = null;
            _toReferralMostRecent = null;

            // The address, employer, family, insurance, claim info and medical alert caches are
            // dropped so each getter reloads from the new record on its next read; the referral
            // collections above are rebuilt the same way.
            _address = null;
            _employer = null;
            _family = null;

            _primInsured = null;
            _secInsured = null;
            _primMedInsured = null;
            _secMedInsured = null;
            _primInsCarrier = null;
            _secInsCarrier = null;
            _claimInfoRec = null;

            _primaryDentalInsurance = null;
            _secondaryDentalInsurance = null;
            _primaryMedicalInsurance = null;
            _secondaryMedicalInsurance = null;

            _primaryDentalInsuredRecord = null;
            _secondaryDentalInsuredRecord = null;
            _primaryMedicalInsuredRecord = null;
            _secondaryMedicalInsuredRecord = null;
            _MorePatientInfoAdditional = null;

            _medicalAlertIDList = null;
            _medicalAlertStrings = null;
            _hasHealthHistory = null;

            // Raised whether or not anything changed, and only after every cache has been reset,
            // so listeners read fresh values.
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }

        /// <summary>
        /// Loads the record for the specified patient
        /// </summary>
        /// <param name="patientId"></param>
        public void Select(int patientId)
        {
            Select(new PatientRecord(patientId));
        }

        public void Select(PatientRecord pr)
        {
            // Listeners are asked first; a cancel leaves the current patient and all caches
            // untouched.
            POAssistCancelEventArgs e = new POAssistCancelEventArgs();
            OnInfoChanging(e);
            if (e.Cancel) { return; }

            // Clear must run before the assignment, because Clear puts a new empty record into
            // _patient.
            Clear(false);
            _patient = pr;

            // Console Status
            System.Console.WriteLine("New Patient Selected : " + this.PatientId.ToString());

            // Refresh the progress object
            if (_progress != null) { _progress.Select(); }
            // The estimator and employer kept through Clear are reloaded for the new patient, as
            // the progress object was just above; the referral collections and appointments follow
            // below.
            if (_insEstimator != null) { _insEstimator.Refresh(); }
            if (_employer != null) { _employer.Refresh(); }

            // Refresh the Referrals
            if (_byReferrals != null) { _byReferrals.Select(); }
            if (_byReferralMostRecent != null) { _byReferralMostRecent = null; }
            if (_byReferralPatientMostRecent != null) { _byReferralPatientMostRecent = null; }
            if (_byReferralDrOtherMostRecent != null) { _byReferralDrOtherMostRecent = null; }
            if (_toReferrals != null) { _toReferrals.Select(); }

            // Refresh appointments
            if (_appointments != null) { _appointments.Refresh(); }
            
            // Reload MedAlertNote
            if (_medAlertNote != null) { _medAlertNote = null; }

            // MEDICAL ALERT
            if (_medicalAlertIDList != null) { _medicalAlertIDList = null; }
            if (_medicalAlertStrings != null) { _medicalAlertStrings = null; }

            // NewObjectSelected goes out only after the new record and all dependent objects are
            // in place.
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
        }
        public void Select(Rallato.PORep.Misc.SelectPatient.SelectPatientRecord sp)
        {
            Select(new PatientRecord(sp.PatientId));
        }

        /// <summary>
        /// Loads list of patients within LFM Name range.
        /// </summary>
        /// <param name="rangeStart"></param>
        /// <param name="rangeEnd"></param>
        /// <returns></returns>
        public static List<Patient> LoadPatientsByRange(string rangeStart,
                                                              string rangeEnd)
        {
            List<Patient> lstPatRecs = new List<Patient>();

            // Every patient is loaded for ('', ''), (null, null) or ('<ALL>', '<ALL>'); pairs such
            // as ('<ALL>', 'M') or ('A', 'M') go through the last-first-middle name range query
            // instead.
            if ((string.IsNullOrEmpty(rangeStart) || rangeStart == Patient.ALL_PLACE_HOLDER)
                 && rangeEnd == rangeStart)
            {
                foreach (PatientRecord pr in EntityCollection<PatientRecord>.LoadAll())
                {
                    lstPatRecs.Add(new Patient(pr));
                }
            }
            else
            {
                foreach (PatientRecord pr in PatientRecord.LoadByLFMNameRange(rangeStart, rangeEnd))
                {
                    lstPatRecs.Add(new Patient(pr));
                }
            }

            return lstPatRecs;
        }
        public static List<Patient> LoadPatientsByFamily(int guarantorId)
        {
                List<Patient> lstPatRecs = new List<Patient>();
            // Each member gets its own new Patient, unrelated to any Family object or to the
            // caller's instance.
            foreach (PatientRecord pr in PatientRecord.LoadFamily(guarantorId))
            {
                lstPatRecs.Add(new Patient(pr));
            }
            return lstPatRecs;
        }

        #endregion

        #region properties
        /// <summary>
        /// Gets/Sets the Patient's Primary Key
        /// </summary>
        public int PatientId
        {
            get { return _patient.PatientId; }
            internal set { _patient.PatientId = value; }
        }

        public int FamilyId
        {
            // The GuarantorId setter also writes this field, so the two stay equal whenever the
            // guarantor is set that way.
            get { return _patient.FamilyId; }
            set { _patient.FamilyId = value; }
        }

        public int ClaimInfId
        {
            get { return _patient.ClaimInfoId; }
        }
        /// <summary>
        /// Calculates a person's age
        /// </summary>
        public int Age
        {
            get
            {
                // Counts whole years and subtracts one when this year's birthday has not come yet.
                // Someone born on the 15th of a month and checked on the 10th of that month 24
                // years later is 23; checked on the 15th, 24. A missing birth date (MinValue)
                // gives 0.
                int years = 0;
                if (BirthDate == DateTime.MinValue) { return 0; }    //no birthdate
                if (BirthDate.Month < DateTime.Now.Month ||          //birthdate earlier into year
                    (BirthDate.Month == DateTime.Now.Month &&        //current month and day on/after
                    BirthDate.Day <= DateTime.Now.Day))              //birth month and day
                {
                    years = (DateTime.Today.Year - BirthDate.Year);
                }
                else                                                 //birthdate later into year
                {
                    years = (DateTime.Today.Year - BirthDate.Year) - 1;
                }
                return years;
            }

        }

        /// <summary>
        /// Gets a bit mask indicating whether patient has privacy flags
        /// set
        /// </summary>
        public EPrivacyFlag PrivacyFlags { get { return _patient.PrivacyFlags; } }
        public string PatientIdentifier
        {
            // The same GUID text that DbAdd assigns before inserting and that the GUID constructor
            // looks up.
            get { return _patient.GuidId; }
            set { _patient.GuidId = value; }
        }

        public DateTime ConsentDate
        {
            get { return _patient.ConsentDate; }
            set { _patient.ConsentDate = value; }
        }

        public short FeeSchedule { get { return _patient.FeeSchedule; } }
        public bool HasGuarantorNote { get { return _patient.GuarantorNote.Length > 0; } }
        public bool HasBillingStatementNote { get { return _patient.BillingStatementNote.Length > 0; } }

        /// <summary>
        /// Reads the largest critical value and the largest status among the patient's health
        /// history links with status 1; with no such rows both columns come back null. The ?
        /// placeholder is bound to the patient id.
        /// </summary>
        private const string SP_HHPATTABLE_EXISTS = "select coalesce (max(critical), null), max(status) from admin.hhlinkpat_item where patid = ? and status = 1";
        /// <summary>
        /// At least 1 health history has actually been set for the patient.
        /// </summary>
        public bool HasHealthHistoryItems
        {
            get
            {
                if (!_hasHealthHistory.HasValue)
                {
                    SetHealthHistoryInfo(_patient.PatientId);
                }

                return _hasHealthHistory.Value;
            }
        }

        /// <summary>
        /// Has critical items in the health history adhered to the patient.
        /// </summary>
        public bool HasCriticalHealthHistoryItems
        {
            get
            {
                if (!_hasCriticalHealthHistory.HasValue)
                {
                    SetHealthHistoryInfo(_patient.PatientId);
                }

                return _hasCriticalHealthHistory.Value;
            }
        }

        private void SetHealthHistoryInfo(int patID)
        {
            // Both flags start false, so a zero id or an unexpected result shape leaves them false
            // rather than null, and the getters' .Value reads cannot fail after this call.
            _hasCriticalHealthHistory = false;
            _hasHealthHistory = false;

            if (patID != 0)
            {
                // Opens its own connection, independent of any connection this object holds.
                using (Rallato.Persist.Core.Connection connection = new Rallato.Persist.Core.Manager().CreateConnection())
                {
                    // [0] - whether a critical medical alert exists 
                    List<object> sqlQuerySelect = connection.ExecuteSQLQuerySelect(SP_HHPATTABLE_EXISTS, new Rallato.Persist.Common.SPParamTuple("Patid", patID));

                    // One row is expected from the aggregate query; the row arrives as a list of
                    // column values, critical first and status second.
                    if (sqlQuerySelect.Count == 1 && sqlQuerySelect[0] != null)   //existing flag
                    {

                        // [0] - whether a critical medical alert exists  [1] - whether a medical alert exists
                        List<object> innerList = (List<object>)sqlQuerySelect[0];

                        if (innerList[0] != DBNull.Value)
                        {
                            // Any critical value above zero sets the critical flag; DBNull keeps
                            // it false.
                            _hasCriticalHealthHistory = Convert.ToByte(innerList[0]) > 0 ? true : false;
                        }

                        if (innerList[1] != DBNull.Value)
                        {
                            // Status is converted straight to bool; the query only looks at rows
                            // with status 1, so any non-null value here reads as true.
                            _hasHealthHistory = Convert.ToBoolean(innerList[1]);
                        }
                    }


                    // check health history note text as well
                    if (_hasHealthHistory.HasValue && !_hasHealthHistory.Value
                        && !string.IsNullOrEmpty(new MedAlertNoteRecord(patID).NoteText))
                    {
                        // A non-empty medical alert note counts as health history even without
                        // link rows; the note is read fresh here, not through the _medAlertNote
                        // cache.
                        _hasHealthHistory = true;
                    }
                }
            }
        }

        /// <summary>
        /// Update data related to the additional medical alert information. Important alert 
        /// flags and patient alert condition and number alert file.
        /// </summary>
        /// <param name="conn"> </param>
        public bool UpdateMedicalAlertFlags(Rallato.Persist.Core.Connection conn)
        {
            // Delegates to the record on the caller's connection; the cached alert ids and strings
            // here are not reset.
            return _patient.UpdateMedicalAlertFlags(conn);
        }

        public bool HasRx
        {
            // This property and the other LegacyFuncs-backed Has... properties below query on
            // every read and keep nothing, so repeated reads repeat the lookup.
            get { return Rallato.Shared.Legacy.LegacyFuncs.DoesPatientHaveRx(_patient.PatientId); }
        }

        public bool HasReferral
        {
            get { return Rallato.Shared.Legacy.LegacyFuncs.DoesPatientHaveReferral(_patient.PatientId); }
        }

        public bool HasTreatmentPlan
        {
            get { return Rallato.Shared.Legacy.LegacyFuncs.DoesPatientHaveTreatmentPlan(_patient.PatientId); }
        }

        public bool HasQuestionnaire
        {
            get { return Rallato.Shared.Legacy.LegacyFuncs.DoesPatientHaveQuestionaire(_patient.PatientId); }
        }

        /// <summary>The name the chart and planner forms use for HasQuestionnaire.</summary>
        public bool HasQuestionaire
        {
            get { return HasQuestionnaire; }
        }

        /// <summary>
        /// Whether the medical alert icon shows: a medical alert is set in the mask or a health
        /// history item (or note) is recorded.
        /// </summary>
        public bool HasMedicalAlerts
        {
            // Reading this may run the health history query when the mask is zero and the flags
            // have not been loaded yet.
            get { return MedicalAlertMask != 0 || HasHealthHistoryItems; }
        }

        public bool HasPerio
        {
            get { return Rallato.Shared.Legacy.LegacyFuncs.DoesPatientHavePerio(_patient.PatientId); }
        }

        public bool HasBillingAgreement
        {
            // Keyed by the guarantor id rather than the patient id, so members sharing a guarantor
            // get the same answer.
            get { return Rallato.Shared.Legacy.LegacyFuncs.DoesPatientHaveAgreement(_patient.GuarantorId); }
        }

        public bool HasPatientAlert
        {
            get { return PatientAlert != EPatientAlert.Undefined; }
        }

        public bool HasDocumentCenterAttachments
        {
            get { return Rallato.Shared.Legacy.LegacyFuncs.DoesPatientHaveDCAttachment(_patient.PatientId); }
        }

        public long GetPatientIconsStatus
        {
            get { return Rallato.Shared.Legacy.LegacyFuncs.GetPatientIconsStatus(_patient.PatientId); }
        }

        /// <summary>
        /// Returns enumerated list. Patient alert condition status
        /// </summary>
        public EPatientAlert PatientAlert
        {
            get { return _patient.PatientAlert; }
        }

        
        /// <summary>
        /// Returns enumerated list.
        /// </summary>
        public EPatientStatus PatientStatus
        {
            get { return _patient.Status; }
            set { _patient.Status = value; }
        }

        /// <summary>
        /// Returns the bool field
        /// </summary>
        public bool GuarFlag
        {
            get { return _patient.IsGuarantor; }
            set { _patient.IsGuarantor = value; }
        }


        /// <summary>
        /// Returns the bool field
        /// </summary>
        public bool HeadHFlag
        {
            get { return _patient.IsHeadOfHouse; }
            set { _patient.IsHeadOfHouse = value; }
        }


        /// <summary>
        /// Returns an Enum
        /// </summary>
        ///
        public EPatientStatus Status
        {
            get { return _patient.Status; }
            set { _patient.Status = value; }
        }

        /// <summary>
        /// Returns a String describing the PatientStatus instead of the number
        /// </summary>
        public string PatientStatusString
        {
            get
            {
                string rv;
                // Any value outside the four named statuses, including an unset one, shows as
                // 'Undefined'.
                switch (PatientStatus)
                {
                    case EPatientStatus.Archived:
                        rv = "Archived";
                        break;
                    case EPatientStatus.Inactive:
                        rv = "Inactive";
                        break;
                    case EPatientStatus.NonPatient:
                        rv = "Non-Patient";
                        break;
                    case EPatientStatus.Patient:
                        rv = "Patient";
                        break;
                    default:
                        rv = "Undefined";
                        break;
                }
                return rv;
            }
        }

        /// <summary>
        /// SSN is masked if based on the multi-pane settings
        /// </summary>
        public string SSN
        {
            // Masking depends on the practice-wide HideSSN setting, while the setter stores
            // whatever it is given; copy the number through ActualSSN, because a read through this
            // property may already be masked.
            get { return PatientEnumExtensionHelper.MaskSSN(RallatoSysCache.Practice.HideSSN, _patient.SSN); }
            set { _patient.SSN = value; }
        }

        /// <summary>
        /// SSN returned as stored
        /// </summary>
        public string ActualSSN
        {
            get { if (!string.IsNullOrEmpty(_patient.SSN)) { return _patient.SSN; } return ""; }
            set { _patient.SSN = value; }
        }

        public string OtherID
        {
            get { return _patient.Id2 == null ? "" : _patient.Id2; }
            set { _patient.Id2 = value; }
        }

        public string DriversLicense
        {
            get { return _patient.DriversLicense == null ? "" : _patient.DriversLicense; }
            set { _patient.DriversLicense = value; }
        }

        public EPrescriptionType CanadaRxIdType
        {
            get { return _patient.CanadaRxIdType; }
            set { _patient.CanadaRxIdType = value; }
        }

        public string CanadaRxId
        {
            get { return _patient.CanadaRxId == null ? "" : _patient.CanadaRxId; }
            set { _patient.CanadaRxId = value; }
        }

        public string ChartNumber
        {
            get { return _patient.ChartNum == null ? "" : _patient.ChartNum; }
            set { _patient.ChartNum = value; }
        }
        /// <summary>
        /// Returns binary mask, where a bit repesents fields from the Patient record.
        /// </summary>
        public long MedicalAlertMask
        {
            // Bit n-1 set means alert definition id n is on: a mask of 5 (binary 101) means ids 1
            // and 3.
            get { return _patient.MedicalAlertMask; }
            set
            {
                _patient.MedicalAlertMask = value;

                // Null arrays so the build is done lazily
                _medicalAlertIDList = null;
                _medicalAlertStrings = null;
            }
        }

        // only fill with alert descriptions if the patient has any health history items
        public string[] MedicalAlertStrings
        {
            get
            {
                // Built once per mask. Without health history items the cached result is an empty
                // array, and it stays cached until the mask setter, Clear, Select or Refresh sets
                // it back to null.
                if (_medicalAlertStrings == null)
                {
                    List<string> medAlertDescriptions = new List<string>();

                    if (HasHealthHistoryItems)
                    {
                        foreach (PORep.Misc.DefMedAlertRecord med in PORep.Misc.DefMedAlertRecord.LoadAll())
                        {
                            // Definition ids start at 1, so id 3 tests bit 2, value 4; the long
                            // cast lets ids above 32 reach the upper half of the mask.
                            if ((this.MedicalAlertMask & ((long)1 << (med.DefId - 1))) != 0)
                            {
                                medAlertDescriptions.Add(med.Description);
                            }
                        }

                        // Descriptions are sorted with the default string comparer, not by
                        // definition id.
                        medAlertDescriptions.Sort();
                    }

                    _medicalAlertStrings = medAlertDescriptions.ToArray();
                }

                return _medicalAlertStrings;
            }
        }

        // only fill the array private member if the patient has health history items
        // so that the bool is only calculated once and not also by the "string" list
        //  which has already checked it.
        public int[] MedicalAlertIDList
        {
            get
            {
                // Unlike the strings, no health history means null rather than an empty array, and
                // the cache is reset on each such read.
                if (this.HasHealthHistoryItems)
                {
                    if (_medicalAlertIDList == null)
                    {
                        List<int> medAlert = new List<int>();
                        //64bit int for patients with more than 32 alerts enabled.  The 1 must be a 64-bit notation
                        long alertPowerOfTwo = 1;

                        // FOR WHATEVER SILLY REASON, STARTING SQL TABLE PK AT ONE WAS MIND NUMBING
                        for (int alertFlagID = 1; alertFlagID < 65; alertFlagID++)
                        {
                            // All 64 bits are scanned from the lowest, so ids come out ascending:
                            // mask 5 yields [1, 3]. At id 64 the power of two is the sign bit, and
                            // the equality test still matches it.
                            if ((this.MedicalAlertMask & alertPowerOfTwo) == alertPowerOfTwo)
                            {
                                medAlert.Add(alertFlagID);
                            }

                            alertPowerOfTwo <<= 1;
                        }

                        _medicalAlertIDList = medAlert.ToArray();
                    }
                }
                else
                {
                    _medicalAlertIDList = null;
                }

                return _medicalAlertIDList;
            }
            set
            {
                // Zeroing through the property also nulls both caches. Each id then sets bit id-1,
                // so [1, 3] gives 5; duplicate ids change nothing, and null or an empty array
                // leaves the mask at 0.
                MedicalAlertMask = 0;

                if (value == null) { return; }

                foreach (int medAlertFlag in value)
                {
                    //64bit int for patients with more than 32 alerts enabled.  The 1 must be a 64-bit notation
                    long alertPowerOfTwo = ((long)1 << medAlertFlag - 1); // substract 1 because FlagID's start with 1 not 0
                    MedicalAlertMask = MedicalAlertMask | alertPowerOfTwo;                  
                }
            }
        }

        // Loads the address, if any, when it is needed.
        private void EnsureAddressLoaded()
        {
            // Uses the connection kept by Load or the connection-taking constructor, which is null
            // for every other constructor.
            if (this._address == null)
            {
                if (this._patient.AddressId != 0)
                {
                    this._address = new Address(this, this._patient.AddressId, this.connection);
                }
                else
                {
                    this._address = new Address();
                }
            }
        }

        /// <summary>
        /// A convenience property with code to check if there is an address first.
        /// </summary>
        public string HomePhone
        {
            get
            {
                this.EnsureAddressLoaded();
                return this._address.Phone == null ? string.Empty : this._address.Phone;
            }
            set
            {
                this.EnsureAddressLoaded();
                this._address.Phone = value;
            }
        }

        public Address Address
        {
            get
            {
                EnsureAddressLoaded();
                return _address;
            }
            // Assigning keeps the record's AddressId in step: the new address's id, or 0 for null.
            // An address with AddressId 0 is added by SaveRelatedData, which then copies the new
            // id back.
            set { _address = value; if (value != null) { _patient.AddressId = _address.AddressId; } else { _patient.AddressId = 0; } }
        }

        public Common.Claims.IClaimAddress ClaimAddress
        {
            get
            {
                // The same Address object that Address returns, seen through the claim interface.
                return this.Address;
            }
        }

        /// <summary>
        /// Returns an Progress object for this patient
        /// </summary>
        public Progress.PatientProgress Progress
        {
            get
            {
                // Created on first read and then kept; Clear and Select reset it in place instead
                // of replacing it.
                if (_progress == null) { _progress = new Progress.PatientProgress(this); }
                return _progress;
            }
        }

        public PORep.Claims.ClmInfoRecord DefaultClaimInfo
        {
            get
            {
                // Loaded only for a valid patient whose claim info id is non-zero; otherwise the
                // result is null, unless UpdateClaimInfoRec has already cached a record.
                if (this._claimInfoRec == null && this.IsValid && _patient.ClaimInfoId != 0)
                {
                    this._claimInfoRec = new PORep.Claims.ClmInfoRecord(_patient.ClaimInfoId, null);
                }
                return this._claimInfoRec;
            }
        }

        /// <summary>
        /// returns the Posible Estimate object for this patient
        /// </summary>
        public Estimate.Estimator Estimator
        {
            get
            {
                if (_insEstimator == null) { _insEstimator = new Estimate.Estimator(this); }
                return _insEstimator;
            }
        }

        /// <summary>
        /// Amount of Benefit AVAILABLE if Primary is used first
        /// </summary>
        public decimal PrimaryBenefits
        {
            get
            {
                return _patient.PrimBenefits;
            }
        }

        /// <summary>
        /// Amount of secondary Benefit AVAILABLE
        /// </summary>
        public decimal SecondaryBenefits
        {
            get
            {
                return _patient.SecBenefits;
            }
        }

        /// <summary>
        /// updates the per-patient claim Information Record 
        /// </summary>
        /// <param name="referralId"></param>
        /// <param name="refIdNumber"></param>
        /// <param name="refIdNumberType"></param>
        public bool UpdateClaimInfoRec(int referralId, string refIdNumber, Common.Referral.EReferralIdNumberType refIdNumberType)
        {
            bool retVal = false;
            bool insertRecord = false;
            // A missing default record is created here and inserted below, while an existing one
            // is updated; both use the default connection (null).
            if (DefaultClaimInfo == null)
            {
                _claimInfoRec = new PORep.Claims.ClmInfoRecord();
                insertRecord = true;
            }

            if (this._claimInfoRec != null)
            {
                _claimInfoRec.ReferralId = referralId;
                _claimInfoRec.RefIdNumber = refIdNumber;
                _claimInfoRec.RefIdNumberType = refIdNumberType;

                if (insertRecord)
                {
                    retVal = _claimInfoRec.Insert(null);
                }
                else
                {
                    retVal = _claimInfoRec.Update(null);
                }

                // After an insert the new record's id differs from the patient's, so the patient
                // row is saved at once to point at it; the return value reflects only the claim
                // record's insert or update.
                if (_patient.ClaimInfoId != _claimInfoRec.ClaimInfId)
                {
                    _patient.ClaimInfoId = _claimInfoRec.ClaimInfId;
                    _patient.Update();
                }
            }
            return retVal;
        }


        /// <summary>
        /// Reloads the medical alert mask and raises InfoChanged if it has changed
        /// </summary>
        public void Klugde_RefreshMedicalAlerts()
        {
            // Reads the stored mask through a freshly loaded Patient and, on a difference, assigns
            // it through the property so the alert caches are reset before listeners are told.
            var klugedPatient = new Rallato.POAssist.Patient(PatientId);
            if (klugedPatient.MedicalAlertMask != this.MedicalAlertMask)
            {
                this.MedicalAlertMask = klugedPatient.MedicalAlertMask;
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
            }
        }

        /// <summary>
        /// Raises InfoChanged so that referral information is reloaded
        /// </summary>
        public void Kludge_RefreshPatientReferral()
        {
            // Only the event is raised; none of the referral caches in this object are dropped.
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
        }

        /// <summary>
        /// Reloads the patient alert flag after the alert was edited, and raises InfoChanged if it
        /// has changed.
        /// </summary>
        public void Klugde_RefreshPatientAlerts()
        {
            RefreshPatientAlertFlag(true);
        }

        // Kludged method to refresh alert flag if it is needed.
        public void RefreshPatientAlertFlag(bool fireEvent = false)
        {
            // Compares against a freshly loaded copy; only a changed value is copied into the
            // record, and the event fires only then and only when fireEvent is true.
            Patient klugedPatient = new Patient(this.PatientId);
            if (klugedPatient.PatientAlert != this.PatientAlert)
            {
                _patient.PatientAlert = klugedPatient.PatientAlert;
                if (fireEvent)
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
            }
        }

        public void RefreshHealthHistoryForPatient(bool fireEvent = false)
        {
            // Re-runs the health history query at once, overwriting both cached flags, instead of
            // waiting for a null cache.
            SetHealthHistoryInfo(PatientId);

            if (fireEvent)
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
        }

        #region Providers
        /// <summary>
        /// string version of the DoctorId
        /// </summary>
        public string PrimaryProviderId
        {
            get { return _patient.PrimProviderId == null ? string.Empty : _patient.PrimProviderId; }
            set { _patient.PrimProviderId = value; }
        }

        /// <summary>
        /// string version of the DoctorId
        /// </summary>
        public string SecondaryProviderId
        {
            get { return _patient.SecProviderId == null ? string.Empty : _patient.SecProviderId; }
            set { _patient.SecProviderId = value; }
        }

        public Provider PrimaryProvider
        {
            // Looked up in the system cache by the stored id string on every read; no copy is kept
            // here.
            get { return RallatoSysCache.Users.FindById(this._patient.PrimProviderId); }
        }
        public Provider SecondaryProvider
        {
            get { return RallatoSysCache.Users.FindById(this._patient.SecProviderId); }
        }
        #endregion

        /// <summary>
        /// Gets or sets the Primary Employer as an object
        /// </summary>
        public Employer PatientEmployer
        {
            get
            {
                // An employer id of 0 yields an empty Employer rather than null, so callers can
                // fill it in; SaveRelatedData adds it if it is modified and still has id 0.
                if (_employer == null)
                {
                    if (EmployerId != 0)
                    {
                        _employer = new Employer(this);
                    }
                    else
                    {
                        _employer = new Employer();
                    }
                }
                return _employer;
            }
            set
            {
                // Setting keeps the record's EmployerId in step, 0 for null.
                _employer = value;
                if (_employer != null)
                {
                    _patient.EmployerId = _employer.EmployerId;
                }
                else
                {
                    _patient.EmployerId = 0;
                }
            }
        }

        public int GetEmployerId()
        {
            return EmployerId;
        }

        internal int EmployerId { get { return _patient.EmployerId; } }

        /// <summary>
        /// Gets/Sets the primary insurance carrier record
        /// THIS DOES NOT CALCULATE BENEFITS or TABLE DATA
        /// </summary>
        public POAssist.Insurance.InsuranceCarrier PrimaryDentalInsurance
        {
            get
            {
                // No primary insured id means no carrier; otherwise a DentalCarrier is built once
                // from the insured record's carrier id and cached.
                if (!this.HasPrimaryDentalIns) { return null; }

                if (this._primaryDentalInsurance == null)
                {
                    PORep.Misc.Guestimate.InsuredRecord insRec = this.PrimaryDentalInsuranceRecord;
                    this._primaryDentalInsurance = new Insurance.DentalCarrier(this, insRec.CarrierId);
                }
                return this._primaryDentalInsurance;
            }
            set
            {
                // Setting requires a primary insured id, because the carrier id is written into
                // the insured record, which exists only then.
                this._primaryDentalInsurance = value;
                if (value != null) { PrimaryDentalInsuranceRecord.CarrierId = _primaryDentalInsurance.CarrierId; }
                else { PrimaryDentalInsuranceRecord.CarrierId = 0; }
            }
        }

        public Patient PrimaryDentalInsuranceSubscriber
        {
            get
            {
                if (!this.HasPrimaryDentalIns) return null;                 // no primary, no pseronalId

                // The insured record's party id names the subscriber: this object when it is the
                // patient, or another Patient loaded anew on each read.
                PORep.Misc.Guestimate.InsuredRecord primIns = this.PrimaryDentalInsuranceRecord;

                if (primIns.InsPartyId == this._patient.PatientId) { return this; }  // already cached, use that saved objecty
                return new Patient(primIns.InsPartyId);                             // load another pateint to ref insVal this patId
            }
        }

        /// <summary>
        /// ID Number for the patients Primary dental insurance plan
        /// </summary>
        public string PrimaryDentalInsuranceIDNum
        {
            get
            {
                if (!this.HasPrimaryDentalIns) { return null; }
                return this.PrimaryDentalInsuranceRecord.IdNum;
            }
            // Writes are dropped without notice when there is no primary dental plan, and reads
            // then return null.
            set { if (this.HasPrimaryDentalIns) { this.PrimaryDentalInsuranceRecord.IdNum = value; } }
        }

        internal PORep.Misc.Guestimate.InsuredRecord PrimaryDentalInsuranceRecord
        {
            get
            {
                // The cache is filled only once a primary insured id exists; a null cache is
                // retried on each read, so an id set later is still picked up.
                if (_primaryDentalInsuredRecord == null && HasPrimaryDentalIns)
                {
                    _primaryDentalInsuredRecord = new PORep.Misc.Guestimate.InsuredRecord(_patient.PrimInsuredId);
                }
                return _primaryDentalInsuredRecord;
            }
        }


        /// <summary>
        /// Confusing but correct way to check subscribers status for primary dental plan.
        /// </summary>
        public ERelationToPatient PriInsRelationship 
        {
            get { return this._patient.PrimInsRelation; }
            set { this._patient.PrimInsRelation = value; }
        }
        /// <summary>
        /// Confusing but correct way to check subscribers status for secondary dental plan.
        /// </summary>
        public ERelationToPatient SecInsRelationship
        {
            get { return this._patient.SecInsRelation; }
            set { this._patient.SecInsRelation = value; }
        }
        
        /// <summary>
        /// Confusing but correct way to check subscribers status for primary medical plan.
        /// </summary>
        public ERelationToPatient PriMedInsRelationship 
        {
            get { return this._patient.PrimMedInsRelation; }
            set { this._patient.PrimMedInsRelation = value; }
        }

        /// <summary>
        /// Confusing but correct way to check subscribers status for secondary medical plan.
        /// </summary>
        public ERelationToPatient SecMedInsRelationship
        {
            get { return this._patient.SecMedInsRelation; }
            set { this._patient.SecMedInsRelation = value; }
        }

        /// <summary>
        /// PatientId for the subscriber for the patients primary dental insurance plan
        /// </summary>
        ///  
        public int PrimInsuredId { get { return _patient.PrimInsuredId; } }

        /// <summary>
        /// PatientId for the subscriber for the patients secondardy dental insurance plan
        /// </summary>
        ///  
        public int SecInsuredId { get { return _patient.SecInsuredId; } }

        /// <summary>
        /// PatientId for the subscriber for patient's primary medical insurance plan.
        /// </summary>
        ///  
        public int PrimMedInsuredId { get { return _patient.PrimMedInsuredId; } }


        /// <summary>
        /// PatientId for the subscriber for patient's secondary medical insurance plan.
        /// </summary>
        ///  
        public int SecMedInsuredId { get { return _patient.SecMedInsuredId; } }


        /// <summary>
        /// Gets/Sets the Secondary Insurance Carrier record
        /// </summary>
        public POAssist.Insurance.InsuranceCarrier SecondaryDentalInsurance
        {
            get
            {
                // Same pattern as the primary dental plan, driven by the secondary insured id.
                if (!this.HasSecondaryDentalIns) { return null; }

                if (this._secondaryDentalInsurance == null)
                {
                    PORep.Misc.Guestimate.InsuredRecord insRec = this.SecondaryDentalInsuranceRecord;
                    this._secondaryDentalInsurance = new Insurance.DentalCarrier(this, insRec.CarrierId);
                }
                return this._secondaryDentalInsurance;
            }
            set
            {
                this._secondaryDentalInsurance = value;
                if (value != null) { SecondaryDentalInsuranceRecord.CarrierId = _secondaryDentalInsurance.CarrierId; }
                else { SecondaryDentalInsuranceRecord.CarrierId = 0; }
            }
        }

        /// <summary>
        /// Return the subscriber associated with the secondary dental insurRecord.
        /// </summary>
        public Patient SecondaryDentalInsuranceSubscriber
        {
            get
            {
                if (!this.HasSecondaryDentalIns) return null;                 // no primary, no pseronalId

                PORep.Misc.Guestimate.InsuredRecord secondaryIns = this.SecondaryDentalInsuranceRecord;

                if (secondaryIns.InsPartyId == this._patient.PatientId) { return this; }  // already cached, use that saved objecty
                return new Patient(secondaryIns.InsPartyId);                                // load another pateint to ref insVal this patId               
            }
        }

        public string SecondaryDentalInsuranceIDNum
        {
            get
            {
                if (!this.HasSecondaryDentalIns) { return null; }
                return this.SecondaryDentalInsuranceRecord.IdNum;
            }
            set
            {
                if (this.HasSecondaryDentalIns) { this.SecondaryDentalInsuranceRecord.IdNum = value; }
            }
        }

        internal PORep.Misc.Guestimate.InsuredRecord SecondaryDentalInsuranceRecord
        {
            get
            {
                // Cached only once a secondary insured id exists, the same way as the primary
                // dental record.
                if (_secondaryDentalInsuredRecord == null && HasSecondaryDentalIns)
                {
                    _secondaryDentalInsuredRecord = new PORep.Misc.Guestimate.InsuredRecord(_patient.SecInsuredId);
                }
                return _secondaryDentalInsuredRecord;
            }
        }

        /// <summary>
        /// Gets/Sets the primary medical insurance carrier record
        /// THIS DOES NOT CALCULATE BENEFITS or TABLE DATA
        /// </summary>
        public Insurance.InsuranceCarrier PrimaryMedicalInsurance
        {
            get
            {
                if (!this.HasPrimaryMedicalInsurance) { return null; }

                if (this._primaryMedicalInsurance == null)
                {
                    // This getter reads its own insured record instead of
                    // PrimaryMedicalInsuranceRecord; the carrier is still cached after the first
                    // read.
                    PORep.Misc.Guestimate.InsuredRecord insRec = new PORep.Misc.Guestimate.InsuredRecord(_patient.PrimMedInsuredId);
                    this._primaryMedicalInsurance = new Insurance.MedicalCarrier(this, insRec.CarrierId);
                }
                return this._primaryMedicalInsurance;
            }
            set
            {
                this._primaryMedicalInsurance = value;
                // As with the dental carriers, setting requires a primary medical insured id so
                // the insured record exists to take the carrier id.
                if (value != null) { PrimaryMedicalInsuranceRecord.CarrierId = _primaryMedicalInsurance.CarrierId; }
                else { PrimaryMedicalInsuranceRecord.CarrierId = 0; }
            }
        }

        /// <summary>
        /// Gets the insured for the primary medical insurance
        /// </summary>
        public Patient PrimaryMedicalInsuranceSubscriber
        {
            get
            {
                if (!this.HasPrimaryMedicalInsurance) { return null; }

                // Reads a new insured record on every call, apart from the cached
                // PrimaryMedicalInsuranceRecord.
                PORep.Misc.Guestimate.InsuredRecord primMedIns = new PORep.Misc.Guestimate.InsuredRecord(_patient.PrimMedInsuredId);

                if (primMedIns.InsPartyId == this._patient.PatientId) { return this; }  // already cached, use that saved objecty
                return new Patient(primMedIns.InsPartyId);                              // load another patient to ref insVal this patId
            }
        }

        /// <summary>
        /// Medical Insurance ID number
        /// </summary>
        public string PrimaryMedicalInsuranceIDNum
        {
            get
            {
                if (!this.HasPrimaryMedicalInsurance) { return null; }
                return this.PrimaryMedicalInsuranceRecord.IdNum;
            }
            set { if (this.HasPrimaryMedicalInsurance) { this.PrimaryMedicalInsuranceRecord.IdNum = value; } }
        }

        /// <summary>
        /// Gets the Medical PrimaryCarrier Record
        /// </summary>
        internal PORep.Misc.Guestimate.InsuredRecord PrimaryMedicalInsuranceRecord
        {
            get
            {
                if (_primaryMedicalInsuredRecord == null && HasPrimaryMedicalInsurance)
                {
                    _primaryMedicalInsuredRecord = new PORep.Misc.Guestimate.InsuredRecord(_patient.PrimMedInsuredId);
                }
                return _primaryMedicalInsuredRecord;
            }
        }

        /// <summary>
        /// Gets/Sets the secondary medical insurance carrier record
        /// THIS DOES NOT CALCULATE BENEFITS or TABLE DATA
        /// </summary>
        public POAssist.Insurance.InsuranceCarrier SecondaryMedicalInsurance
        {
            get
            {
                if (!this.HasSecondaryMedicalInsurance) { return null; }

                if (this._secondaryMedicalInsurance == null)
                {
                    PORep.Misc.Guestimate.InsuredRecord insRec = this.SecondaryMedicalInsuranceRecord;
                    this._secondaryMedicalInsurance = new Insurance.MedicalCarrier(this, insRec.CarrierId);
                }
                return this._secondaryMedicalInsurance;
            }
            set
            {
                this._secondaryMedicalInsurance = value;
                if (value != null) { SecondaryMedicalInsuranceRecord.CarrierId = _secondaryMedicalInsurance.CarrierId; }
                else { SecondaryMedicalInsuranceRecord.CarrierId = 0; }
            }
        }
        /// <summary>
        /// Get the subscriber for the secondary medical plan.
        /// </summary>
        public Patient SecondaryMedicalInsuranceSubscriber
        {
            get
            {
                if (!this.HasSecondaryMedicalInsurance) return null;                 // no primary, no personalId

                PORep.Misc.Guestimate.InsuredRecord secondaryMedIns = this.SecondaryMedicalInsuranceRecord;

                if (secondaryMedIns.InsPartyId == this._patient.PatientId) { return this; }  // already cached, use that saved objecty
                return new Patient(secondaryMedIns.InsPartyId);                                // load another pateint to ref insVal this patId               
            }
        }


        /// <summary>
        /// Medical Insurance ID number
        /// </summary>
        public string SecondaryMedicalInsuranceIDNum
        {
            get
            {
                if (!this.HasSecondaryMedicalInsurance) { return null; }
                return this.SecondaryMedicalInsuranceRecord.IdNum;
            }
            set { if (this.HasSecondaryMedicalInsurance) { this.SecondaryMedicalInsuranceRecord.IdNum = value; } }
        }

        internal PORep.Misc.Guestimate.InsuredRecord SecondaryMedicalInsuranceRecord
        {
            get
            {
                if (_secondaryMedicalInsuredRecord == null && HasSecondaryMedicalInsurance)
                {
                    _secondaryMedicalInsuredRecord = new PORep.Misc.Guestimate.InsuredRecord(_patient.SecMedInsuredId);
                }
                return _secondaryMedicalInsuredRecord;
            }
        }



        /// <summary>
        /// Gets the Referral to for this patient
        /// </summary>
        public Referral.PatientReferrals ToReferrals
        {
            get
            {
                // Built once for the to-provider direction; Refresh drops it, while Clear and
                // Select keep it and have it clear or re-select itself.
                if (_toReferrals == null) { _toReferrals = new Referral.PatientReferrals(this, Rallato.Common.Referral.EProviderReferralType.ToProvider); }
                return _toReferrals;
            }
        }

        /// <summary>
        /// Gets the Referral by for this patient
        /// </summary>
        public Referral.PatientReferrals ByReferrals
        {
            get
            {
                // Same lifecycle as ToReferrals, for the by-provider direction.
                if (_byReferrals == null) { _byReferrals = new Referral.PatientReferrals(this, Rallato.Common.Referral.EProviderReferralType.ByProvider); }
                return _byReferrals;
            }
        }

        /// <summary>
        /// Returns the referrals of this patient by others
        /// </summary>
        public List<ReferredByOtherEntity> ByOtherReferrals
        {
            get
            {
                // Builds a new list on each read by filtering ByReferrals on runtime type; the
                // result is not cached, so changes to the collection show up on the next read.
                List<ReferredByOtherEntity> rv = new List<ReferredByOtherEntity>();
                foreach (ReferredEntityBase r in this.ByReferrals.Referrals)
                {
                    if (r is ReferredByOtherEntity)
                    {
                        rv.Add((ReferredByOtherEntity)r);
                    }
                }

                return rv;
            }
        }
        public List<ReferredByPatientEntity> ByPatientReferrals
        {
            get
            {
                List<ReferredByPatientEntity> rv = new List<ReferredByPatientEntity>();
                foreach (ReferredEntityBase r in this.ByReferrals.Referrals)
                {
                    if (r is ReferredByPatientEntity)
                    {
                        rv.Add((ReferredByPatientEntity)r);
                    }
                }

                return rv;
            }
        }
        public List<ReferredToEntity> ToDoctorReferrals
        {
            get
            {
                List<ReferredToEntity> rv = new List<ReferredToEntity>();
                // Keeps only ReferredToEntity items from the to-list; other kinds in that list are
                // skipped.
                foreach (ReferredEntityBase r in this.ToReferrals.Referrals)
                {
                    if (r is ReferredToEntity)
                    {
                        rv.Add((ReferredToEntity)r);
                    }
                }

                return rv;
            }
        }

        public ReferredByEntity ByReferralMostRecent
        {
            get
            {
                if (_byReferralMostRecent == null)
                {
                    // Each most-recent getter asks ReferredEntityBase on first read and keeps a
                    // non-null answer until Clear, Select or Refresh drops it.
                    _byReferralMostRecent = ReferredEntityBase.PatientMostRecentReferredBy(this);
                }
                return _byReferralMostRecent;
            }
        }
        public ReferredByPatientEntity ByReferralPatientMostRecent
        {
            get
            {
                if (_byReferralPatientMostRecent == null)
                {
                    _byReferralPatientMostRecent = ReferredEntityBase.PatientMostRecentReferredByPatient(this);
                }
                return _byReferralPatientMostRecent;
            }
        }

        public ReferredByOtherEntity ByReferralDrOtherMostRecent
        {
            get
            {
                if (_byReferralDrOtherMostRecent == null)
                {
                    _byReferralDrOtherMostRecent = ReferredEntityBase.PatientMostRecentReferredByDrOther(this);
                }
                return _byReferralDrOtherMostRecent;
            }
        }

        public ReferredEntityBase ToReferralMostRecent
        {
            get
            {
                if (_toReferralMostRecent == null)
                {
                    _toReferralMostRecent = ReferredEntityBase.PatientMostRecentReferredTo(this);
                }
                return _toReferralMostRecent;
            }
        }
        /// <summary>
        /// Checks to see if this patient has a dental insurance plan.
        /// </summary>
        public bool HasPrimaryDentalIns { get { return _patient.PrimInsuredId != 0; } }

        /// <summary>
        /// Checks to see if this patient has a secondary dental insurance plan.
        /// </summary>
        public bool HasSecondaryDentalIns { get { return _patient.SecInsuredId != 0; } }

        /// <summary>
        /// Checks to see if this patient has a primary medical insurance plan.
        /// </summary>
        public bool HasPrimaryMedicalInsurance
        {
            get
            {
                if (_patient.PrimMedInsuredId != 0) { return true; }

                return false;
            }
        }

        /// <summary>
        /// Checks to see if this patient has a secondary medical insurance plan.
        /// </summary>
        public bool HasSecondaryMedicalInsurance
        {
            get
            {
                if (_patient.SecMedInsuredId != 0) { return true; }

                return false;
            }
        }

        /// <summary>
        /// MISLEADING! -  MAPPED TO PATIENT_CS'S PRIMARY DENTAL INSURED RECORD 
        /// </summary>
        /// 
        [Obsolete(" this should be internally used only, see InsuredPrimaryDental")]
        public PORep.Misc.Guestimate.InsuredRecord PrimInsured
        {
            get
            {
                if (_primInsured == null)
                {
                    // Loads even when the primary insured id is 0, unlike
                    // PrimaryDentalInsuranceRecord, and is cached separately from it.
                    _primInsured = new PORep.Misc.Guestimate.InsuredRecord(_patient.PrimInsuredId);
                }
                return _primInsured;
            }
        }

        /// <summary>
        /// Primary Medical InsuredRecord
        /// </summary>
        public PORep.Misc.Guestimate.InsuredRecord PrimMedInsured
        {
            get
            {
                if (_primMedInsured == null)
                {
                    _primMedInsured = new PORep.Misc.Guestimate.InsuredRecord(_patient.PrimMedInsuredId);
                }
                return _primMedInsured;
            }
        }

        /// <summary>
        /// MISLEADING! - THIS IS APPARENTLY MAPPED TO THE PATIENT_CS Secondary Dental Insured RECORD!! 
        /// </summary>
        [Obsolete]
        public PORep.Misc.Guestimate.InsuredRecord SecInsured
        {
            get
            {
                if (_secInsured == null)
                {
                    _secInsured = new PORep.Misc.Guestimate.InsuredRecord(_patient.SecInsuredId);
                }
                return _secInsured;
            }
        }


        /// <summary>
        /// Secondary Medical InsuredRecord
        /// </summary>
        public PORep.Misc.Guestimate.InsuredRecord SecMedInsured
        {
            get
            {
                if (_secMedInsured == null)
                {
                    _secMedInsured = new PORep.Misc.Guestimate.InsuredRecord(_patient.SecMedInsuredId);
                }
                return _secMedInsured;
            }
        }

        [Obsolete("Use PrimaryDentalInsurance property instead")]
        public PORep.InsCarrierRecord PrimaryInsuranceCarrier
        {
            get
            {
                if (_primInsCarrier == null)
                {
                    // Built from PrimInsured's carrier id, so it follows the obsolete insured
                    // cache rather than PrimaryDentalInsurance.
                    _primInsCarrier = new PORep.InsCarrierRecord(this.PrimInsured.CarrierId);
                }
                return _primInsCarrier;
            }
        }

        [Obsolete("Use SecondardyDentalInsurance property instead")]
        public PORep.InsCarrierRecord SecondaryInsuranceCarrier
        {
            get
            {
                if (_secInsCarrier == null)
                {
                    // Built from SecInsured's carrier id, following that cache rather than
                    // SecondaryDentalInsurance.
                    _secInsCarrier = new PORep.InsCarrierRecord(this.SecInsured.CarrierId);
                }
                return _secInsCarrier;
            }
        }
        #endregion



        #region IAttachable

        /// <summary>
        /// Returns an attachment filter key for this record.
        /// DO NOT CHANGE THE BODY of this accessor. All of its connections with saving and loading many
        /// images are already working with the above return statement.
        /// </summary>
        public Common.Documents.DocumentAttachmentKey AttachmentKey
        { get { return new Common.Documents.DocumentAttachmentKey() { ForiegnKey = this.PatientId, Type = Common.Documents.EAttachmentEntityType.Patient }; } }

        #endregion

        /// <summary>
        /// Fullname FML
        /// </summary>
        public string Name_FML
        {
            get
            {
                // A middle name gets a period after it: first 'First', middle 'M', last 'Last'
                // gives 'First M. Last'; with no middle name, 'First Last'.
                string rv = FirstName + " ";
                if (MiddleName.Length > 0) { rv += MiddleName + ". "; }
                rv += LastName;

                return rv;
            }
        }
        public string Name_LFM
        {
            get
            {
                // Gives 'Last, First M', or 'Last, First' when there is no middle name; the other
                // LFM variants build on this string.
                string rv = LastName + ", ";
                rv += FirstName;
                if (MiddleName.Length > 0) { rv += " " + MiddleName; }

                return rv;
            }
        }

        public string FamilyPositionString
        {
            get
            {
                string rv = string.Empty;

                // The guarantor shows as 'Guar' whatever FamPos holds; others map Single, Spouse
                // and Child, and any other position shows as 'Other'.
                if (this.PatientId == this.GuarantorId)
                {
                    rv = "Guar";
                }
                else
                {
                    switch (this.FamPos)
                    {
                        case EFamilyPosition.Single:
                            rv = "Single";
                            break;
                        case EFamilyPosition.Spouse:
                            rv = " Spouse";
                            break;
                        case EFamilyPosition.Child:
                            rv = "Child";
                            break;
                        default:
                            rv = "Other";
                            break;
                    }
                }


                return rv;
            }
        }

        public string Name_TLFM
        {
            get
            {
                // A null or empty title gives the plain LFM name; otherwise the title leads, as in
                // 'Dr Last, First M'.
                if (Title != null && Title.Length > 0)
                {
                    return string.Format("{0} {1}", Title, Name_LFM);
                }
                return Name_LFM;
            }
        }

        public string Name_LFMP
        {
            get
            {
                // A preferred name is appended in parentheses: 'Last, First M (Pref)'.
                if (PreferredName.Length > 0) { return string.Format("{0} ({1})", this.Name_LFM, this.PreferredName); }
                return Name_LFM;
            }
        }

        public string Name_LFMP_Chart
        {
            get
            {
                // A chart number is appended in brackets after the preferred-name form: 'Last,
                // First M (Pref) [123]'.
                if (!string.IsNullOrEmpty(ChartNum)) { return string.Format("{0} [{1}]", this.Name_LFMP, this._patient.ChartNum); }
                return this.Name_LFMP;
            }
        }

        public string Name_LFMP_Chart_WithStatusMarks
        {
            get
            {
                // Empty parts keep their separating spaces: a non-archived guarantor with no
                // preferred name or chart number gives 'Last, First *' followed by two spaces, and
                // an archived one gets '<A>' directly in front of the last name.
                string underlineCharacter = this.Status == EPatientStatus.Archived ? ArchivedMark : string.Empty;
                string star = this.IsGuarantor ? GuarantorMark : string.Empty;

                string preferedName = string.IsNullOrWhiteSpace(this.PreferredName) ? string.Empty : string.Format("({0})", this.PreferredName);
                string chartNumber = string.IsNullOrWhiteSpace(this.ChartNum) ? string.Empty : string.Format("[{0}]", this.ChartNum);

                return string.Format("{0}{1} {2} {3} {4}", underlineCharacter,  this.Name_LFM, star, preferedName, chartNumber);
            }
        }

        public string Name_LFMP_Chart_PRIVACY
        {
            get
            {
                string rv = this.Name_LFMP_Chart;
                // Any privacy flag at all appends the same suffix; which flags are set is not
                // shown.
                if (this.PrivacyFlags != EPrivacyFlag.None) { rv += " - PRIVACY REQUESTS"; }
                return rv;
            }
        }


        public string Name_FMLT
        {
            get
            {
                // A null title gives the plain name; otherwise Name_FMLT puts the title after the
                // name and Name_TFML below puts it in front.
                if (_patient.Title == null)
                { return Name_FML; }

                return Name_FML + " " + _patient.Title;
            }
        }
        public string Name_TFML
        {
            get
            {
                if (_patient.Title == null)
                {
                    return Name_FML;
                }

                return _patient.Title + " " + Name_FML;
            }
        }

        public string Name_LFMP_PRIVACY
        {
            get
            {
                string rv = this.Name_LFMP;
                if (this.PrivacyFlags != EPrivacyFlag.None) { rv += " - PRIVACY REQUESTS"; }
                return rv;
            }
        }
        public string Name_AttachmentNode
        {
            get
            {
                return Name_LFMP_Chart;
            }
        }
        public string Name_TitleBar
        {
            // The title bar shows the chart-number form plus the privacy suffix.
            get { return Name_LFMP_Chart_PRIVACY; }
        }

        public string FirstName
        {
            // Null name parts read as empty strings, so the name builders above can test Length
            // without a null check.
            get { return _patient.FirstName == null ? string.Empty : _patient.FirstName; }
            set { _patient.FirstName = value; }
        }
        public string LastName
        {
            get { return _patient.LastName == null ? string.Empty : _patient.LastName; }
            set { _patient.LastName = value; }
        }
        public string MiddleName
        {
            get { return _patient.MiddleName == null ? string.Empty : _patient.MiddleName; }
            set { _patient.MiddleName = value; }
        }
        public string PreferredName
        {
            get { return _patient.PreferredName == null ? string.Empty : _patient.PreferredName; }
            set { _patient.PreferredName = value; }
        }

        public bool UpdatedPatientClaimInfoId(int newId)
        {
            bool updated = false;
            // Writes and saves only when the id differs; true means a change was saved, while
            // false covers both an equal id and a failed save.
            if (this._patient.ClaimInfoId != newId)
            {
                _patient.ClaimInfoId = newId;
                if (_patient.Update())
                { updated = true; }
            }
            return updated;
        }

        public int DefaultClaimInfoId
        {
            get { return _patient.ClaimInfoId; }
        }


        public int GuarantorId
        {
            get { return _patient.GuarantorId; }
            set
            {
                // Setting the guarantor also sets FamilyId to the same value; a cached _family is
                // left as it is until Clear, Select or Refresh drops it.
                _patient.GuarantorId = value;
                _patient.FamilyId = value;
            }
        }

        [Obsolete("Use FamilyList property if possible.")]
        public Patient[] FamilyMembers
        {
            get
            {
                // Shares the _family cache with FamilyList and ActiveFamilyMembers, so whichever
                // getter runs first decides which Family constructor built it.
                if (_family == null)
                {
                    _family = new POACollection.Family(this);
                    _family.UpdateMemberReference(this);
                }
                return _family.Members;
            }
        }

        public IEnumerable<Patient> FamilyList
        {
            get
            {
                if (this._family == null)
                {
                    // Built with the extra true argument and without UpdateMemberReference, unlike
                    // the two array getters.
                    this._family = new POACollection.Family(this, true);
                }
                return this._family.Members;
            }
        }

        IEnumerable<Account.ITransactionPatient> Account.ITransactionPatient.FamilyList
        {
            get
            {
                return this.FamilyList;
            }
        }


        /// <summary>
        /// Returns an array of the current family members
        /// </summary>
        public Patient[] ActiveFamilyMembers
        {
            get
            {
                if (_family == null)
                {
                    _family = new POACollection.Family(this);
                    _family.UpdateMemberReference(this);
                }
                return _family.ActiveMembers;
            }
        }


        /// <summary>
        /// Returns a Patient object representing the spouse of the patient.
        /// </summary>
        public Patient Spouse
        {
            get
            {
                // Only a patient whose own position is Spouse looks for one: the first other
                // family member marked Spouse, or null if there is none.
                if (FamPos == EFamilyPosition.Spouse)
                {
                    foreach (Patient mem in this.FamilyList)
                    {
                        if (mem.FamPos == EFamilyPosition.Spouse && mem.PatientId != this.PatientId)
                        {
                            return mem;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns a Patient object representing the guarantor of the patient.
        /// If the patient is the guarantor it returns itself.
        /// </summary>
        public Patient Guarantor
        {
            get
            {
                // Returns itself when it is the guarantor; otherwise the family member with that
                // id from FamilyList, or null when the list lacks it.
                if (PatientId == GuarantorId)
                {
                    return this;
                }
                else
                {
                    foreach (Patient mem in FamilyList)
                    {
                        if (mem.PatientId == GuarantorId)
                        {
                            return mem;
                        }
                    }
                }
                return null;
            }
        }

        Account.ITransactionPatient Account.ITransactionPatient.Guarantor
        {
            get
            {
                return this.Guarantor;
            }
        }

        /// <summary>
        /// Gets the email address of the patient, or NULL if not set
        /// </summary>
        public string Email_Address
        {
            get { return _patient.Email; }
            set { _patient.Email = value; }
        }

        public string Email_Address2
        {
            get
            {
                // Loaded on first read; Clear (and so Select) and Refresh drop it so the next read
                // reloads.
                if (_MorePatientInfoAdditional == null) { _MorePatientInfoAdditional = new PORep.Misc.MorePatientInfoAdditionalRecord(this.PatientId); }
                return _MorePatientInfoAdditional.EMail2;
            }
        }

        public string Title
        {
            get { return _patient.Title; }
            set { _patient.Title = value; }
        }
        public string Salutation
        {
            get { return _patient.Salutation; }
            set { _patient.Salutation = value; }
        }
        public string WorkPhone
        {
            get { return _patient.WorkPhone; }
            set { _patient.WorkPhone = value; }
        }
        public string WorkExt
        {
            get { return _patient.WorkExt; }
            set { _patient.WorkExt = value; }
        }
        public string BestTime
        {
            get { return _patient.BestTime; }
            set { _patient.BestTime = value; }
        }
        public string Fax
        {
            get { return _patient.Fax; }
            set { _patient.Fax = value; }
        }
        public string OtherPhone
        {
            get { return _patient.OtherPhone; }
            set { _patient.OtherPhone = value; }
        }
        public string MobilePhone
        {
            // MobilePhone reads and writes the record's Pager field.
            get { return _patient.Pager; }
            set { _patient.Pager = value; }
        }
        public string ChartNum
        {
            get { return _patient.ChartNum; }
            set { _patient.ChartNum = value; }
        }
        public bool IsGuarantor
        {
            get { return _patient.IsGuarantor; }
            set { _patient.IsGuarantor = value; }
        }

        public bool IsInsSubcriber
        {
            get { return this._patient.IsInsSubcriber; }
            set { this._patient.IsInsSubcriber = value; }
        }

        public bool IsHeadOfHouse
        {
            get { return _patient.IsHeadOfHouse; }
            set { _patient.IsHeadOfHouse = value; }
        }

        public ESex Gender
        {
            get { return _patient.Sex; }
            set { _patient.Sex = value; }
        }

        /// <summary>
        /// Position of the patient within the family.
        /// </summary>
        public EFamilyPosition FamPos
        {
            get { return _patient.FamPos; }
            set { _patient.FamPos = value; }
        }


        public short PrimInsCDADepCode
        {
            get { return _patient.PrimInsCDADepCode; }
            set { _patient.PrimInsCDADepCode = value; }
        }

        public short SecInsCDADepCode
        {
            get { return _patient.SecInsCDADepCode; }
            set { _patient.SecInsCDADepCode = value; }
        }

        public DateTime BirthDate
        {
            get { return _patient.BirthDate; }
            set { _patient.BirthDate = value; }
        }

        /// <summary>
        /// The name the reports use for BirthDate.
        /// </summary>
        public DateTime BirthDay
        {
            get { return BirthDate; }
        }
        public DateTime FirstVisit
        {
            get { return _patient.FirstVisit; }
            set { _patient.FirstVisit = value; }
        }
        public DateTime LastVisit
        {
            get { return _patient.LastVisit; }
            set { _patient.LastVisit = value; }
        }

        #region modifiers

        /// <summary>
        /// Saves child objects in a fixed order: address, employer, each dental then medical
        /// carrier followed by its insured record, then to- and by-referrals. Every step after the
        /// address runs only while the last result is Success or SuccessWithInfo, so the first
        /// failing add or update skips the rest and is returned.
        /// </summary>
        private DBOpResult SaveRelatedData(Rallato.Persist.Core.Connection con)
        {
            DBOpResult rv = new DBOpResult(EDBResult.Success);


            if (_address != null)
            {
                if (_address.IsModified)
                {
                    if (_address.AddressId == 0)
                    {
                        rv = _address.DbAdd(con);
                    }
                    else
                    {
                        rv = _address.DbUpdate(con);
                    }
                }
                // The id is copied even when nothing changed, so the record points at the address
                // held here; a just-added address contributes its new id.
                _patient.AddressId = _address.AddressId;
            }

            if (_employer != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    if (_employer.IsModified)
                    {
                        if (_employer.EmployerId == 0)
                        {
                            rv = _employer.DbAdd(con);
                        }
                        else
                        {
                            rv = _employer.DbUpdate(con);
                        }
                    }
                    _patient.EmployerId = _employer.EmployerId;
                }
            }

            if (_primaryDentalInsurance != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    if (_primaryDentalInsurance.IsModified)
                    {
                        if (_primaryDentalInsurance.CarrierId == 0)
                        {
                            rv = _primaryDentalInsurance.DbAdd(con);
                        }
                        else
                        {
                            rv = _primaryDentalInsurance.DbUpdate(con);
                        }
                    }
                    // The carrier's id, new or existing, is written into the matching insured
                    // record before that record is updated just below, which is why the carrier
                    // step comes first.
                    this.PrimaryDentalInsuranceRecord.CarrierId = _primaryDentalInsurance.CarrierId;
                }
            }

            if (_primaryDentalInsuredRecord != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    _primaryDentalInsuredRecord.Update(con);    //update will only run IF something HAS changed on the record
                }
            }


            if (_secondaryDentalInsurance != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    if (_secondaryDentalInsurance.IsModified)
                    {
                        if (_secondaryDentalInsurance.CarrierId == 0)
                        {
                            rv = _secondaryDentalInsurance.DbAdd(con);
                        }
                        else
                        {
                            rv = _secondaryDentalInsurance.DbUpdate(con);
                        }
                    }
                    this.SecondaryDentalInsuranceRecord.CarrierId = _secondaryDentalInsurance.CarrierId;
                }
            }

            if (_secondaryDentalInsuredRecord != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    _secondaryDentalInsuredRecord.Update(con);    //update will only run IF something HAS changed on the record
                }
            }


            if (_primaryMedicalInsurance != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    if (_primaryMedicalInsurance.IsModified)
                    {
                        if (_primaryMedicalInsurance.CarrierId == 0)
                        {
                            rv = _primaryMedicalInsurance.DbAdd(con);
                        }
                        else
                        {
                            rv = _primaryMedicalInsurance.DbUpdate(con);
                        }
                    }
                    this.PrimaryMedicalInsuranceRecord.CarrierId = _primaryMedicalInsurance.CarrierId;
                }
            }

            if (_primaryMedicalInsuredRecord != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    _primaryMedicalInsuredRecord.Update(con);    //update will only run IF something HAS changed on the record
                }
            }


            if (_secondaryMedicalInsurance != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    if (_secondaryMedicalInsurance.IsModified)
                    {
                        if (_secondaryMedicalInsurance.CarrierId == 0)
                        {
                            rv = _secondaryMedicalInsurance.DbAdd(con);
                        }
                        else
                        {
                            rv = _secondaryMedicalInsurance.DbUpdate(con);
                        }
                    }
                    this.SecondaryMedicalInsuranceRecord.CarrierId = _secondaryMedicalInsurance.CarrierId;
                }
            }

            if (_secondaryMedicalInsuredRecord != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    _secondaryMedicalInsuredRecord.Update(con);    //update will only run IF something HAS changed on the record
                }
            }


            if (_toReferrals != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    // Referral saves stop at the first failing item; later items in the collection
                    // are not attempted, and the by-referral step is then skipped.
                    foreach (ReferredEntityBase re in this._toReferrals.Referrals)
                    {
                        if (re.IsModified)
                        {
                            if (re.ReferralId == 0)
                            {
                                rv = re.DbAdd(con);
                            }
                            else
                            {
                                rv = re.DbUpdate(con);
                            }
                        }

                        if (rv.Result != EDBResult.Success && rv.Result != EDBResult.SuccessWithInfo) { break; }
                    }
                }
            }
            if (_byReferrals != null)
            {
                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    foreach (ReferredEntityBase re in this._byReferrals.Referrals)
                    {
                        if (re.IsModified)
                        {
                            if (re.ReferralId == 0)
                            {
                                rv = re.DbAdd(con);
                            }
                            else
                            {
                                rv = re.DbUpdate(con);
                            }
                        }

                        if (rv.Result != EDBResult.Success && rv.Result != EDBResult.SuccessWithInfo) { break; }
                    }
                }
            }
            return rv;
        }
        #endregion

        public POAssist.Appointments.PatientAppointments Appointments
        {
            get
            {
                if (this._appointments == null)
                {
                    _appointments = new POAssist.Appointments.PatientAppointments(this);
                }
                return _appointments;
            }
        }

        // Patient Med Alert Note
        public String MedAlertNote
        {
            get
            {
                // Loaded on first read; a null note text reads as an empty string.
                if (this._medAlertNote == null)
                {
                    this._medAlertNote = new PORep.FamilyFile.MedAlertNoteRecord(this._patient.PatientId);
                }
                return (this._medAlertNote.NoteText != null) ? (this._medAlertNote.NoteText) : string.Empty;
            }
            set
            {
                // Changes only the cached note; WriteMedAlertNote stores it.
                if (this._medAlertNote == null)
                {
                    this._medAlertNote = new PORep.FamilyFile.MedAlertNoteRecord(this._patient.PatientId);
                }
                this._medAlertNote.NoteText = value;
            }
        }

        /// <summary>
        /// Adds Patient record to datasource
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }
        public DBOpResult DbAdd(Rallato.Persist.Core.Connection con)
        {
            // Related rows are saved first so the address, employer and carrier ids are on the
            // record before it is inserted; a validation or related-data failure returns without
            // inserting.
            DBOpResult rv = Validate(EValidationOperation.AddRecord);
            if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
            {
                rv = SaveRelatedData(con);
                if (rv.Result != EDBResult.Success && rv.Result != EDBResult.SuccessWithInfo)
                {
                    return rv;
                }

                // Every insert gets a new GUID here, replacing any PatientIdentifier set before.
                _patient.GuidId = Guid.NewGuid().ToString();

                if (!_patient.Insert(con))
                {
                    rv.Result = EDBResult.GenericOperationFailure;
                    rv.AdditionalInfoText = "Validation OK. Save Patient failed.";
                }
                else
                {
                    POAEventArgs POAe = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
                    // ModifiedObjects names this patient so listeners can tell which object
                    // changed.
                    POAe.ModifiedObjects = new object[] { this };
                    OnInfoChanged(POAe);
                }

            }
            return rv;
        }


        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }


        /// <summary>
        /// Updates Patient record
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbUpdate(Rallato.Persist.Core.Connection con)
        {
            DBOpResult rv = Validate(EValidationOperation.UpdateRecord);
            if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
            {

                rv = SaveRelatedData(con);
                // The health history flag is reset whether or not the related data saved, so the
                // next read queries again.
                this._hasHealthHistory = null;

                if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
                {
                    if (!_patient.Update(con))
                    {
                        rv.Result = EDBResult.GenericOperationFailure;
                        rv.AdditionalInfoText = "Validation OK. Update failed.";
                    }
                    else
                    {
                        POAEventArgs POAe = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
                        POAe.ModifiedObjects = new object[] { this };
                        OnInfoChanged(POAe);
                    }

                }
            }

            return rv;
        }

        /// <summary>
        /// Deletes patient record (and all relevent POA items) from the datasource
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }
        /// <summary>
        /// Deletes patient record (and all relevent POA items) from the datasource
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbDelete(Rallato.Persist.Core.Connection con)// throws System.Exception
        { throw (new Exception("The method or operation is not implemented.")); }

        /// <summary>
        /// Returns an object specifying if the data is valid for a given database operation
        /// </summary>
        /// <param name="eOperation"></param>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            // Only AddRecord, UpdateRecord and ReloadRecord can succeed. Any other operation
            // returns ValidationFailed.
            DBOpResult rv = new DBOpResult(EDBResult.ValidationFailed);

            // Dates are checked first and their failure returned as is; then last name, first name
            // and primary provider are checked in that order, and the first missing one is
            // reported in AdditionalInfoText.
            if (eOperation == EValidationOperation.AddRecord || eOperation == EValidationOperation.UpdateRecord)
            {
                rv = this.ValidatePatientDates();
                if (rv.Result != EDBResult.Success && rv.Result != EDBResult.SuccessWithInfo)
                {
                    return rv;
                }

                // Reset to failed so that only a complete set of names and provider reaches
                // Success.
                rv.Result = EDBResult.ValidationFailed;

                if (_patient.LastName != string.Empty)
                {
                    if (_patient.FirstName != string.Empty)
                    {
                        if (_patient.PrimProviderId != string.Empty)
                        {
                            rv.Result = EDBResult.Success;
                        }
                        else
                        {
                            rv.AdditionalInfoText = "Patient doesn't have a primary provider";
                        }
                    }
                    else
                    {
                        rv.AdditionalInfoText = "Patient doesn't have first name";
                    }
                }
                else
                {
                    rv.AdditionalInfoText = "Patient doesn't have last name";
                }
            }
            else if (eOperation == EValidationOperation.ReloadRecord)
            {
                rv.Result = EDBResult.Success;
            }

            return rv;
        }

        private DBOpResult ValidatePatientDates()
        {
            DBOpResult rv = new DBOpResult(EDBResult.Success);
            DateTime oOutDate;


            // TryParse will return false if the date is '1/1/02 2:30 am'
            if (DateTime.TryParse(_patient.BirthDate.ToShortDateString(), out oOutDate))
            {
                // Year 1 is the year of DateTime.MinValue, the unset value, and is accepted; any
                // other birth date must be no later than today and no earlier than 1900, so one in
                // 1899 fails.
                if (oOutDate.Year != 1)
                {
                    if (oOutDate.Date > DateTime.Now.Date || oOutDate.Year < 1900)
                    {
                        rv.Result = EDBResult.ValidationFailedWithInfo;
                        rv.AdditionalInfoText = "\nInvalid date for Birth Date was entered.";
                        return rv;
                    }
                }
            }
            else
            {
                rv.Result = EDBResult.ValidationFailedWithInfo;
                rv.AdditionalInfoText = "\nInvalid date for Birth Date was entered.";
                return rv;
            }

            // The remaining dates are only round-tripped through their short-date text with no
            // range applied; each failure returns at once with its own message.
            if (DateTime.TryParse(_patient.FirstVisit.ToShortDateString(), out oOutDate))
            {
                // pass
            }
            else
            {
                rv.Result = EDBResult.ValidationFailedWithInfo;
                rv.AdditionalInfoText = "\nInvalid date for First Visit was entered.";
                return rv;
            }

            if (DateTime.TryParse(_patient.LastVisit.ToShortDateString(), out oOutDate))
            {
                // pass
            }
            else
            {
                rv.Result = EDBResult.ValidationFailedWithInfo;
                rv.AdditionalInfoText = "\nInvalid date for Last Visit was entered.";
                return rv;
            }

            if (DateTime.TryParse(_patient.ConsentDate.ToShortDateString(), out oOutDate))
            {
                // pass
            }
            else
            {
                rv.Result = EDBResult.ValidationFailedWithInfo;
                rv.AdditionalInfoText = "\nInvalid date for Consent Date was entered.";
                return rv;
            }

            if (DateTime.TryParse(_patient.LastMissedAppt.ToShortDateString(), out oOutDate))
            {
                // pass
            }
            else
            {
                rv.Result = EDBResult.ValidationFailedWithInfo;
                rv.AdditionalInfoText = "\nInvalid date for Last Missed Appointment was entered.";
                return rv;
            }
            return rv;
        }

        /// <summary>
        /// Reloads the Patient record from the datasource to reapply changes made outside this interface
        /// </summary>
        public DBOpResult Reload()
        {
            return Reload(null);
        }

        /// <summary>
        /// Reloads the Patient record from the datasource to reapply changes made outside this interface
        /// </summary>
        public DBOpResult Reload(Rallato.Persist.Core.Connection con)
        {
            // Validate always succeeds for ReloadRecord, so this always refreshes and returns
            // Success.
            DBOpResult rv = Validate(EValidationOperation.ReloadRecord);
            if (rv.Result == EDBResult.Success || rv.Result == EDBResult.SuccessWithInfo)
            {
                Refresh(con);
            }

            return rv;
        }

        public bool WriteMedAlertNote()
        {
            bool rv = true;
            // Nothing is written unless the note was loaded and changed, and the result is then
            // true; an update that reports failure is retried as an insert, for a note not yet
            // stored.
            if (this._medAlertNote != null && this._medAlertNote.Dirty)
            {
                rv = this._medAlertNote.Update();
                if (!rv)
                {
                    rv = this._medAlertNote.Insert();
                }
            }
            return rv;
        }

        public string CreateChartNumber(string newPatientLastName)
        {
            string placeHolderStr = string.Empty;
            string alphaToUse = string.Empty;
            string numToUse = string.Empty;
            EAutoChartNumberingStyle numberingType = EAutoChartNumberingStyle.Undefined;
            PORep.NotesAutoChartNumberRecord noteRecord = null;

            try
            {
                // get infromation about setup and what type of date we need to grab to build the number.
                foreach (PORep.NotesAutoChartNumberRecord note in Persist.EntityCollection<PORep.NotesAutoChartNumberRecord>.LoadAll())
                {
                    noteRecord = note;

                    // Only the first note record is examined, since every branch breaks. Its first
                    // character '1' selects numeric numbering, else a second character '1' selects
                    // alphanumeric, else no number is made; with no records the style stays
                    // Undefined and an empty string is returned.
                    if (note.Text[0] == '1')
                    {
                        numberingType = EAutoChartNumberingStyle.Numeric;
                        break;
                    }
                    else
                    {
                        if (note.Text[1] == '1')
                        {
                            numberingType = EAutoChartNumberingStyle.AlphaNumeric;
                            break;
                        }
                        else
                        {
                            numberingType = EAutoChartNumberingStyle.Undefined;
                            break;
                        }
                    }
                }

                // build number
                switch (numberingType)
                {
                    case EAutoChartNumberingStyle.Undefined:
                        {
                            placeHolderStr = string.Empty;
                            break;
                        }
                    # region Numeric
                    case EAutoChartNumberingStyle.Numeric:
                        {
                            // NOTES AUTO_CHART_NUMBER SHOULD ONLY HAVE ONE COLUMN FILLED
                            numToUse = StripOutLastUsedNumber(noteRecord.Text, null, EAutoChartNumberingStyle.Numeric);
                            // Example: text '100000041' strips to 41 (from the third character
                            // on), increments to 42, yields chart number '000042' and is saved
                            // back as '100000042'.
                            numToUse = GetNextNumberToUse(numToUse, numberingType);
                            this.BuildNumericChartNum(out placeHolderStr, ref numToUse, 6);

                            // save number 
                            noteRecord.Text = noteRecord.Text.Substring(0, 3) + this.BuildPaddedNumber(numToUse, 6);
                            noteRecord.Update();
                            break;
                        }
                    #endregion
                    # region AlphaNumeric
                    case EAutoChartNumberingStyle.AlphaNumeric:
                        {
                            // NOTES AUTO_CHART_NUMBER HOLDS ONE RECORD PER FIRST LETTER, WITH 4 CHARACTERS PER SECOND LETTER

                            // STEP 1 - grab the first two letters of the last name and Uppercase it!
                            alphaToUse = newPatientLastName.Substring(0, 2).ToUpperInvariant();

                            // STEP 2 - grab the matching note for this string, if DNE, we auto create a positition for this string.
                            PORep.NotesAutoChartNumberRecord noteToUse = new PORep.NotesAutoChartNumberRecord(alphaToUse[0]);
                            if (string.IsNullOrWhiteSpace(noteToUse.Text))
                            {
                                // A letter seen for the first time gets a record of 105 zeros
                                // keyed by the letter's character code, so every second-letter
                                // slot starts at 0.
                                Char[] zeroChar = new Char[105];
                                // the note for a letter is keyed by its character code
                                noteToUse.NoteId = (int)alphaToUse[0];
                                for (int i = 0; i < 105; i++) { zeroChar[i] = '0'; }
                                noteToUse.Text = new string(zeroChar);
                                noteToUse.Insert();
                            }

                            // STEP 3 - we need to strip out the 4 digits that we can use as our number.
                            numToUse = StripOutLastUsedNumber(noteToUse.Text, alphaToUse, EAutoChartNumberingStyle.AlphaNumeric);
                            // Example: last name 'Moss' gives 'MO'; 'O' is 79, so the slot starts
                            // at (79-65)*4 = 56. Slot '0007' strips to 7, increments to 8 and
                            // yields 'MO0008', and '0008' is written back into the same four
                            // characters.
                            numToUse = GetNextNumberToUse(numToUse, EAutoChartNumberingStyle.AlphaNumeric);
                            this.BuildAlphaNumericChartNum(out placeHolderStr, ref alphaToUse, ref numToUse, 6);

                            // save number in the 4 character slot of the second letter
                            noteToUse.Text = noteToUse.Text.Remove(((int)alphaToUse[1] - 65) * 4, 4);
                            noteToUse.Text = noteToUse.Text.Insert(((int)alphaToUse[1] - 65) * 4, this.BuildPaddedNumber(numToUse, 4));
                            noteToUse.Update();
                            break;
                        }
                    # endregion
                }

                this.ChartNumberExists(placeHolderStr);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // Whatever was built before an exception is returned; if the failure came before
            // building, the result is the empty string.
            return placeHolderStr;
        }

        /// <summary>
        /// Returns a number in a string.
        /// The value is ready to be incremented and used for a Patient's Chart Number.
        /// </summary>
        /// <param name="holdingNumber">Holding number under consideration</param>
        private string StripOutLastUsedNumber(string holdingNumber, string stringToKeyOff, EAutoChartNumberingStyle style)
        {
            string rv = string.Empty;

            // basic string validation
            if (!string.IsNullOrWhiteSpace(holdingNumber))
            {
                // Numeric skips the first two characters; alphanumeric reads the four-character
                // slot of the key's second letter. Leading zeros are then trimmed, and an all-zero
                // or empty input becomes '0', so the next number is 1.
                switch (style)
                {
                    // open and close substring function calls for readibility
                    case (EAutoChartNumberingStyle.Numeric):
                        {
                            // 2 is the the size of the alphanumerics for a numeric insert in the au-notes table
                            rv = holdingNumber.Substring(2, holdingNumber.Length - 2);
                            break;
                        }
                    case (EAutoChartNumberingStyle.AlphaNumeric):
                        {
                            // 65('A')-65 = 0 .. 90('Z') - 65 = 25
                            int of = ((int)stringToKeyOff[1] - 65) * 4;
                            rv = holdingNumber.Substring(of, 4);
                            break;
                        }
                }

                // Remove Padded Zeros
                rv = rv.TrimStart(char.Parse("0"));
            }

            // sanity catch if not cought above
            if (rv.Length <= 0) { rv = "0"; }

            return rv;
        }
        /// <summary>
        /// Returns the incremented version of the number passed in,
        /// starting again at 1 after the largest number of the style.
        /// </summary>
        private string GetNextNumberToUse(string sOldNumber, EAutoChartNumberingStyle style)
        {
            string rv = string.Empty;
            int x = 0;

            switch (style)
            {
                case EAutoChartNumberingStyle.Numeric:
                    {
                        x = Convert.ToInt32(sOldNumber, 10);
                        x++;
                        // Numeric counters run from 1 to 999999 and wrap to 1, never 0;
                        // alphanumeric ones do the same at 9999. Non-digit text makes
                        // Convert.ToInt32 throw, which CreateChartNumber catches.
                        if (x > 999999) { x = 1; }
                        rv = x.ToString();
                        break;
                    }
                case EAutoChartNumberingStyle.AlphaNumeric:
                    {
                        x = Convert.ToInt32(sOldNumber, 10);
                        x++;
                        if (x > 9999) { x = 1; }
                        rv = x.ToString();
                        break;
                    }
            }

            return rv;
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        private bool ChartNumberExists(string newChartNumber)
        {
            return true;
        }

        /// <summary>
        /// Build a compontent, a new partial Chart Number.
        /// </summary>
        private void BuildNumericChartNum(out string builtChartNum, ref string numToUse, int strSize)
        {
            builtChartNum = string.Empty;
            // PadLeft on an empty string yields just the padding zeros: '42' at size 6 becomes
            // '0000' + '42'.
            builtChartNum = builtChartNum.PadLeft(strSize - numToUse.Length, '0') + numToUse;
        }

        /// <summary>
        /// Build a compontent, a new partial Chart Number.
        /// </summary>

        private void BuildAlphaNumericChartNum(out string builtChartNum, ref string alphaToUse, ref string numToUse, int strSize)
        {
            string placeHolderStr = string.Empty;
            builtChartNum = string.Empty;
            BuildNumericChartNum(out builtChartNum, ref numToUse, strSize - alphaToUse.Length);
            // The alpha prefix counts toward the total size: 'MO' and '8' at size 6 give 'MO' +
            // '000' + '8'.
            builtChartNum = alphaToUse + placeHolderStr.PadLeft(strSize - (alphaToUse.Length) - numToUse.Length, '0') + numToUse;
        }

        /// <summary>
        /// Build a compontent, a new partial Chart Number.
        /// </summary>
        private string BuildPaddedNumber(string sNumber, int strSize)
        {
            // Same padding as the numeric build, used to write counters back into note text: '8'
            // at size 4 becomes '0008'.
            return string.Empty.PadLeft(strSize - sNumber.Length, '0') + sNumber;
        }

        #region IChartNumber

        private enum EAutoChartNumberingStyle
        {
            Undefined = 0,
            Numeric = 1,
            AlphaNumeric = 2,
        }

        #endregion


        #region IMetaData
        public object QueryMetaData(PORep.EMetaDataType type)
        {
            object rv = null;
            // Only a DataServiceController request gets an answer; any other type yields null.
            // Each element pairs a property of this class with a caption, a default state and two
            // numbers, and the Status column's second number is HOVER_WINDOW_X.
            if (type == PORep.EMetaDataType.DataServiceController)
            {
                PORep.DUGMetaData metadata = new PORep.DUGMetaData("monkey");
                metadata.Add(new PORep.DUGMetaDataElement("FamilyPositionString", "Status", PORep.EDefaultColumnState.Required, 0, HOVER_WINDOW_X));
                metadata.Add(new PORep.DUGMetaDataElement("Name_LFM", "Name", PORep.EDefaultColumnState.Required, 1, 380));
                metadata.Add(new PORep.DUGMetaDataElement("Age", "Age", PORep.EDefaultColumnState.Required, 3, 30));
                rv = metadata;
            }
            return rv;
        }

        #endregion


        #region IPersistentWrapper

        PatientRecord Repository.IPersistentWrapper<PatientRecord>.GetPersistent()
        {
            // Returns the current _patient; Select, Clear and Refresh each put a different record
            // into that field, so fetch it again after any of them.
            return _patient;        
        }

        #endregion
    }
}
