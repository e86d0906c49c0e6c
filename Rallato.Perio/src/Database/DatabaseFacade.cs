/*
 * Connects the perio business objects to the persistence layer. It keeps the charted patient and a
 * mouth filter as shared state, and most members read that state, so a patient has to be selected
 * first, normally through SelectInitialPatient. Exams are written by encoding them into a
 * PerioRecordWrapper with ExamToRecord and read back with RecordToExam. Loading a patient clears
 * the injected exam collection and refills it from stored records. Any record that decoding
 * reports as repaired is rewritten, and the user gets one message listing those exams. Providers
 * are looked up in the system cache, falling back to the patient's primary provider or to a
 * placeholder.
 */
using System;
using System.Collections;
using Rallato.Persist;

namespace Rallato.Perio.Database
{
    /// <summary>
    /// Provides all necessary interfaces to the underlying database from the Perio business object(s)
    /// </summary>
    public class DatabaseFacade : Common.IDataBase
    {
        /// <summary>
        /// Every logging call uses ?. so a null logger only skips the log line.
        /// </summary>
        private static readonly Brivino.Logging.ILog log = Brivino.Logging.Logging.MakeLogger(typeof(DatabaseFacade));

        public DatabaseFacade()
        {

        }

        /// <summary>
        /// The charted patient. It is set by SelectInitialPatient or by the select-patient form and
        /// read by PatientId, Progress, the name properties and LoadPatient. It starts null, so
        /// those members throw until a patient has been selected.
        /// </summary>
        private POAssist.Patient _chartPatient = null;

        public object ChartPatient
        {
            get { return _chartPatient; }
        }
        public bool WriteExamToDatabase(Common.IPerioExam exam)
        {
            // The wrapper is built from the exam and then filled by the encoder, and the caller
            // gets back whatever Save returns.
            PerioRecordWrapper record = new PerioRecordWrapper(exam);
            ExamToRecord.EncodePerioRecord(exam, record);

            bool saved = record.Save();
            // Marked clean and saved only when Save succeeds; if it fails (the patient is gone) or
            // throws, the exam stays dirty.
            if (saved)
            {
                exam.Dirty = false;
                exam.HasExamBeenSaved = true;
            }
            return saved;
        }
        public void InitNewExam(Common.IPerioExam exam, DateTime date, Common.ProviderID dentalProvider)
        {
            string outString = string.Empty;
            // PatientId reads _chartPatient, so a patient must already be selected.
            exam.PatientId = this.PatientId;
            // Decoding a brand-new empty record resets the exam to that record's default values
            // before the date and provider are set. The decoder's repair text is ignored here.
            RecordToExam.DecodePerioRecord(new PerioRecordWrapper(new PerioExamRecord()), exam, ref outString);
            exam.DateOfExam = date;

            // Check to see if the provider exists in the DB, if it does not, go ahead and swap in the patient dental provider
            var provider = POAssist.RallatoSysCache.Users.FindById( dentalProvider.Id );
            if ( provider == null || provider.Inactive ) {
                // For example, if the given provider id is missing from the cache or marked
                // inactive, the exam gets the primary provider of the patient loaded by
                // exam.PatientId.
                var pat2 = new POAssist.Patient( exam.PatientId );
                exam.DentalProviderId = new Common.ProviderID( pat2.PrimaryProviderId );
            } else {
                exam.DentalProviderId = dentalProvider;
            }
        }

        public void CopyExam(Common.IPerioExam inExam, Common.IPerioExam outExam)
        {
            // Copies by round trip: inExam is encoded into a blank wrapper and decoded into
            // outExam, so outExam receives exactly what the record format carries. The decoder's
            // repair text is discarded.
            PerioRecordWrapper record = new PerioRecordWrapper();
            string outString = string.Empty;

            ExamToRecord.EncodePerioRecord(inExam, record);
            RecordToExam.DecodePerioRecord(record, outExam, ref outString);
        }

        /// <summary>
        /// Removes the Exam from the current patient.  
        /// </summary>
        /// <param name="exam"></param>
        /// <returns>True if exam deleted succesfully, false if deleting record failed.</returns>
        public bool DeleteExam(Common.IPerioExam exam)
        {
            // The record to delete is identified only by patient id and exam date.
            PORep.Progress.PerioRecord rec = new PORep.Progress.PerioRecord();
            rec.Date = exam.DateOfExam;
            rec.PatientId = exam.PatientId;
            return rec.Delete();
        }
        public void ChangeExamDate(Common.IPerioExam exam, Common.IPerioExam newExam, DateTime newDate, Common.ProviderID dentalProvider)
        {
            // Order matters. InitNewExam sets the patient, defaults, date and provider, and
            // CopyExam then overwrites newExam from the old exam. The date is set again afterwards
            // so newExam keeps newDate whatever the copy wrote.
            InitNewExam(newExam, newDate, dentalProvider);
            CopyExam(exam, newExam);

            newExam.DateOfExam = newDate;
            ((Business.PerioExam)newExam).InjectDatabase(GetToothCodeStates(newDate));

            WriteExamToDatabase(newExam);

        }



        private void LoadAllExamsForPatient(POAssist.Patient patient, Common.IExams loading)
        {
            // The collection is cleared first so that repeated loads do not duplicate exams. Each
            // stored record is decoded into a new empty exam from the collection.
            loading.ClearExams();
            EntityCollection<PerioExamRecord> examList = PerioExamRecord.LoadAllForPatient(patient.PatientId);
            ArrayList branchErrors = new ArrayList();
            foreach (PerioExamRecord examRecord in examList)
            {
                PerioRecordWrapper rec = new PerioRecordWrapper(examRecord);
                Common.IPerioExam exam = loading.CreateEmptyExam();
                string outString = string.Empty;
                Common.IPerioExam deSerialized = RecordToExam.DecodePerioRecord(rec, exam, ref outString);

                // Fix bad branch data if it occurred
                if (outString.Length > 0)
                {
                    ((Business.PerioExam)exam).InjectDatabase(this.GetToothCodeStates(exam.DateOfExam));
                    // A non-empty outString means the decoder replaced bad branch data. The exam
                    // gets tooth states for its own date, and the decoded exam is written back so
                    // the repair is stored.
                    this.WriteExamToDatabase(deSerialized);
                    // The repair texts are gathered so the user sees a single summary dialog.
                    branchErrors.Add(outString);
                }

                // Set after any rewrite, so every loaded exam starts out clean and marked as
                // saved.
                exam.Dirty = false;
                exam.HasExamBeenSaved = true;
                loading.Add(exam);
            }

            // ... and we're done (except to notify some if there was an error)
            if (branchErrors.Count > 0)
            {
                string dateStr = string.Empty;
                foreach (string s in branchErrors)
                {
                    // Joins the texts with ", " and then trims the last separator. For example,
                    // "A, B, " has its final ", " at index 4, and Remove(4) leaves "A, B". The
                    // list is non-empty here, so the index is never -1.
                    dateStr += s + ", ";
                }
                int index = dateStr.LastIndexOf(", ");
                dateStr = dateStr.Remove(index);

                Controls.RallatoMessageBox.Show(string.Format("The selected patient, {0}, has invalid data values entered for perio exams on the following dates: {1}.  " + Environment.NewLine + Environment.NewLine + "The invalid data values have been restored to the appropriate defaults.  Please refer to the Miscellaneous Notes field of these exams for additional information.", patient.Name_FML, dateStr), @"Pelnero Dental Systems");
            }

        }

        /// <summary>
        /// Only adds an unsaved wrapper holding the patient id and date to the caller's list;
        /// nothing is written to the database. A patient id of 0 throws.
        /// </summary>
        public void CreateNewExamForDate(int patientId, DateTime date, ArrayList perioExams)
        {
            PerioRecordWrapper record = new PerioRecordWrapper();

            if (patientId == 0)
            {
                throw new Exception("Initialize _patientID in PerioExamCollection");
            }
            else
            {
                record.PatientId = patientId;
            }
            record.Date = date;

            perioExams.Add(record);
        }

        /// <summary>
        /// Built in SelectInitialPatient from the patient's progress items; null before that.
        /// </summary>
        POAssist.Progress.Mouth.MouthFilter _mouthFilter;

        public Rallato.Common.Mouth.IPerioMouthFilter GetToothCodeStates(DateTime asOfWhen)
        {
            // Changes and returns the one shared filter instance, so a reference returned earlier
            // also moves to the new ToDate.
            this._mouthFilter.ToDate = asOfWhen;
            return _mouthFilter;
        }

        //factored out the major parts of SelectInitialPatient and SelectPatient to make the code more DRY
        //returns true if all succeed
        public bool SelectAndLoadPatient(Common.IPatient patient)
        {
            bool removePrivPat = true;
            int userId = Rallato.Common.Progress.ProviderEnumsExtensionHelper.ConvertProviderIdToInt(Shared.Legacy.Password.GetLoggedUserId());
            // The form can replace _chartPatient through ref. When it succeeds, the non-patient
            // and inactive warnings do not stop loading. _mouthFilter is not rebuilt here, so
            // tooth states still come from the filter set in SelectInitialPatient.
            if (Shared.Forms.SelectPatientForm.Launch(ref _chartPatient, ref removePrivPat, userId,
                Rallato.Common.EPelneroModule.Perio) == Shared.Forms.SelectPatientForm.ReturnValueEnum.Successful)
            {
                if (_chartPatient.PatientStatus == Rallato.PORep.EPatientStatus.NonPatient)
                {
                    Controls.RallatoMessageBox.Show("Selected Patient has a Non-Patient Status", "Warning");
                }
                else if (_chartPatient.PatientStatus == Rallato.PORep.EPatientStatus.Inactive)
                {
                    Controls.RallatoMessageBox.Show("Selected Patient has an Inactive Status", "Warning");
                }

                //load the rest of perio's patient data
                LoadPatient(patient);
                return true;
            }
            // Returned when the form does not report success; nothing is loaded in that case.
            return false;
        }
        private void LoadPatient(Common.IPatient patient)
        {
            // The default provider is assigned before the Exams check, so it is already set even
            // when that check throws.
            patient.DefaultDentalProviderID = new Common.ProviderID(_chartPatient.PrimaryProvider.ProviderId);

            if (patient.Exams == null)
            {
                throw new Exception("Must inject but not fill Exams prior to calling SelectAndLoadPatient.");
            }

            LoadAllExamsForPatient(_chartPatient, patient.Exams);
            // patient.Patient is replaced with a fresh patient object loaded by id, not with the
            // _chartPatient instance itself.
            patient.Patient = new POAssist.Patient(_chartPatient.PatientId);

            //if theres a privacy request disallow modification to this patient
             patient.HasPrivacyRequests = (_chartPatient.PrivacyFlags != Rallato.PORep.EPrivacyFlag.None);
        }

        private void InitProvider(Common.IDentalProvider pProvider, POAssist.Provider cProvider)
        {
            pProvider.ProviderId = new Common.ProviderID(cProvider.ProviderId);
            pProvider.Address.Line1 = cProvider.Street;
            pProvider.Address.Line2 = cProvider.Street2;
            pProvider.Address.City = cProvider.City;
            pProvider.Address.State = cProvider.State;
            pProvider.Address.Zip = cProvider.Zip;
            // The cached provider supplies no e-mail or web address, so both are set to empty, and
            // ShortName reuses the provider id.
            pProvider.EMail = string.Empty;
            pProvider.FullName = cProvider.Name_FMLT;
            pProvider.Phone = cProvider.Phone;
            pProvider.ShortName = cProvider.ProviderId;

            // A provider type other than these three leaves pProvider.Type as it was.
            switch (cProvider.Type)
            {
                case Rallato.PORep.EProviderType.Doctor:
                    pProvider.Type = Common.ProviderType.DentalProvider;
                    break;
                case Rallato.PORep.EProviderType.Hygienist:
                    pProvider.Type = Common.ProviderType.Hygeinist;
                    break;
                case Rallato.PORep.EProviderType.Specialist:
                    pProvider.Type = Common.ProviderType.Specialist;
                    break;

            }
            pProvider.WebAddress = string.Empty;
        }

        public void SelectAndLoadProvider(Common.IDentalProvider dentalProvider)
        {
            //use the provider within the patient record
            POAssist.Provider pvd2 = new POAssist.Provider(dentalProvider.ProviderId.Id);
            if (Shared.Forms.SelectProviderForm.Launch(ref pvd2) == Shared.Forms.SelectProviderForm.EProvSelectResult.Selected)
                InitProvider(dentalProvider, pvd2);
        }

        public void LoadDentalProvider(string providerId, Common.IDentalProvider dentalProvider)
        {
            POAssist.Provider p = POAssist.RallatoSysCache.Users.FindById(providerId);
            // An unknown id falls back to the placeholder provider and logs the id, and
            // dentalProvider is then filled from whichever provider was found.
            if (p == null)
            {
                p = POAssist.Provider.GetEmptyPlaceholderProvider();
                log?.Error("An invalid provider was detected: " + providerId);
            }

            InitProvider(dentalProvider, p);
        }

        public event Common.SomethingChanged PatientChanged;


        #region IDataBase Members

        /// <summary>
        /// Makes the provided patient the default
        /// </summary>
        /// <param name="patientID"></param>
        /// <param name="patient"></param>
        public Common.SelectInitialPatientReturn SelectInitialPatient(int patientID, Common.IPatient patient)
        {
            try
            {

                // Rebuilds the chart patient from the id. An invalid id throws NonExistantPatient,
                // which is turned into PatientNotFound below.
                this._chartPatient = new POAssist.Patient(patientID);
                if (!_chartPatient.IsValid)
                {
                    throw new Common.NonExistantPatient(patientID);
                }

                // The mouth filter is built from the patient's progress at the default perio
                // state. This has to happen before LoadPatient, because repairs during loading
                // call GetToothCodeStates.
                POAssist.Progress.ProgressFilter filter = new POAssist.Progress.ProgressFilter(_chartPatient.Progress.Items);
                filter.SetToDefaultPerioState();
                _mouthFilter = filter.MouthFilter;

                LoadPatient(patient);
                // Selects today's exam using the patient's default provider.
                patient.Exams.SelectExam(DateTime.Today, patient.DefaultDentalProviderID);

                if (patient.Exams == null)
                {
                    throw new Exception("Must inject but not fill Exams prior to calling SelectAndLoadPatient.");
                }

            }
            catch (Common.NonExistantPatient)
            {
                return Common.SelectInitialPatientReturn.PatientNotFound;
            }
            catch (Exception ex)
            {
                // Any other failure, including one from LoadPatient, is logged and reported as
                // GeneralError.
                log?.Error("Error in DatabaseFacade:", ex);
                return Common.SelectInitialPatientReturn.GeneralError;
            }
            return Common.SelectInitialPatientReturn.Success;
        }

        public bool SelectPatient(int patientId, Common.IPatient patient)
        {
            try
            {
                // Reuses the existing chart patient object, repointed by Select, so
                // SelectInitialPatient must have created it. The mouth filter is not rebuilt. Any
                // exception is logged and gives false.
                this._chartPatient.Select(patientId);
                LoadPatient(patient);
                patient.Exams.SelectExam(DateTime.Today, patient.DefaultDentalProviderID);

                if (patient.Exams == null)
                {
                    throw new Exception("Must inject but not fill Exams prior to calling SelectAndLoadPatient.");
                }

            }
            catch (Exception ex)
            {
                log?.Error("Error DatabaseFacade.SelectPatient :", ex);
                return false;
            }

            return true;
        }

        private int PatientId
        {
            get
            {
                return this._chartPatient.PatientId;
            }
        }
        private POAssist.Progress.PatientProgress Progress
        {
            get
            {
                return this._chartPatient.Progress;
            }
        }
        public bool ExamForDateExists(DateTime examDate)
        {
            // An id of 0 is treated as no patient, and a NonExistantPatient is thrown.
            if (this.PatientId == 0)
            {
                throw new Common.NonExistantPatient(this.PatientId);
            }
            return PerioRecordWrapper.ExamForDateExists(this.PatientId, examDate);
        }


        public void CreateNewExam(DateTime examDate)
        {
            // Called so that a missing patient throws before the record is built; the bool result
            // is not used.
            this.ExamForDateExists(examDate);

            PerioRecordWrapper rec = new PerioRecordWrapper(1, DateTime.Today);

            rec.PatientId = this.PatientId;
            rec.Date = examDate;
        }

        public int ExamCount
        {
            get
            {
                // Counted from the patient's progress items, not from the injected exam
                // collection. The setter always throws.
                return _chartPatient.Progress.Items.PerioExams.Length;
            }
            set
            {
                throw new Exception("stupid");
            }
        }

        public string FirstName
        {
            get
            {
                return _chartPatient.FirstName;
            }
        }
        public string LastName
        {
            get
            {
                return _chartPatient.LastName;
            }
        }

        public string MiddleInitial
        {
            get
            {
                // Returns the first character of the middle name, or an empty string when the
                // middle name is empty.
                if (_chartPatient.MiddleName.Length > 0)
                {
                    return _chartPatient.MiddleName.Substring(0, 1);
                }

                return string.Empty;
            }
        }
        #endregion
    }
}
