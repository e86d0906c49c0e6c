using System;
using System.Data.SqlTypes;
using System.Drawing;
using Rallato.Common.Patient;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.PORep;

namespace Rallato.POAssist.Appointments
{
    /// <summary>
    /// This record represents an appointment list preview record.
    /// </summary>
    public class ApptListPreviewRecord : Rallato.PORep.ApptListViewRecord, IApptListViewRecord, Rallato.Common.DaveControl.IDavePreviewable
    {
        /// <summary>
        /// Cached note text; null means not loaded yet, so the ApptNote getter fetches it from the
        /// database on first read.
        /// </summary>
        private string _apptNote;
        /// <summary>
        /// Guarantor balance, filled on first read of GetAccountBalance; only meaningful once
        /// _acctBalanceLoaded is true.
        /// </summary>
        private decimal _acctBalance;
        /// <summary>
        /// Separate flag because a balance of zero is a valid loaded value and cannot mark "not
        /// loaded".
        /// </summary>
        private bool _acctBalanceLoaded;

        /// <summary>
        /// Constructor that takes an initial data record and generates a preview record.
        /// </summary>
        /// <param name="baseRecord">The record whose values are copied.</param>
        public ApptListPreviewRecord(Rallato.PORep.ApptListViewRecord baseRecord)
        {
            // Copies every list field from the base record so the preview holds its own values and
            // needs no further query for them.
            AddlProv = baseRecord.AddlProv;
            Amount = baseRecord.Amount;
            AppointId = baseRecord.AppointId;
            ApptDate = baseRecord.ApptDate;
            ApptSchDate = baseRecord.ApptSchDate;
            ApptLength = baseRecord.ApptLength;
            ApptReason = baseRecord.ApptReason;
            BillingType = baseRecord.BillingType;
            Birthdate = baseRecord.Birthdate;
            BrokenDate = baseRecord.BrokenDate;
            CreateDate = baseRecord.CreateDate;
            CreatedByUserId = baseRecord.CreatedByUserId;
            CarrierName = baseRecord.CarrierName;
            ChartNumber = baseRecord.ChartNumber;
            Eligibility = baseRecord.Eligibility;
            EligExpDate = baseRecord.EligExpDate;
            Email = baseRecord.Email;
            GroupName = baseRecord.GroupName;
            GuarName_Last = baseRecord.GuarName_Last;
            GuarNameFirst = baseRecord.GuarNameFirst;
            HasLabCase = baseRecord.HasLabCase;
            Hashealthhistory = baseRecord.Hashealthhistory;
            Hasrecall = baseRecord.Hasrecall;
            IsNewPatient = baseRecord.IsNewPatient;
            HomePhone = baseRecord.HomePhone;
            Hour = baseRecord.Hour;
            IsBroken = baseRecord.IsBroken;
            Minute = baseRecord.Minute;
            MobilePhone = baseRecord.MobilePhone;
            NewApptPatient_Name = baseRecord.NewApptPatient_Name;
            Newpataddrid = baseRecord.Newpataddrid;
            OnPinboard = baseRecord.OnPinboard;
            OperatoryId = baseRecord.OperatoryId;
            OtherPhone = baseRecord.OtherPhone;
            PatientEmail = baseRecord.PatientEmail;
            PatientId = baseRecord.PatientId;
            PatName_First = baseRecord.PatName_First;
            PatName_Last = baseRecord.PatName_Last;
            PatName_Middle = baseRecord.PatName_Middle;
            PatName_Pref = baseRecord.PatName_Pref;
            Phone = baseRecord.Phone;
            ProviderId = baseRecord.ProviderId;
            RefName_First = baseRecord.RefName_First;
            RefName_Last = baseRecord.RefName_Last;
            GuarId = baseRecord.GuarId;
            Schedule = baseRecord.Schedule;
            Gender = baseRecord.Gender;
            // Takes the masked display form, so the preview never holds the full number and GetSSN
            // returns the masked text.
            SSN = baseRecord.DisplayMaskedSSN;
            StaffId = baseRecord.StaffId;
            Status = baseRecord.Status;
            StatusId = baseRecord.StatusId;
            Time = baseRecord.Time;
            WorkPhone = baseRecord.WorkPhone;
            HasPhonePrivacy = baseRecord.HasPhonePrivacy;

            // Reset the note as we will not load it here since the data set may
            // be very large.
            ApptNote = null;
            // Balance starts unloaded; the aging lookup runs only when GetAccountBalance is first
            // read.
            _acctBalance = 0;
            _acctBalanceLoaded = false;
            // Default colour until a caller assigns the appointment colour.
            ApptColor = SystemColors.Control;
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public int GetApptId => AppointId;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public int GetPatId => PatientId;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public int GetGuarId => GuarId;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetPatName => DisplayName;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetPrefName
        {
            get
            {
                return PatName_Pref != null ? PatName_Pref.Trim() : string.Empty;
            }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public Image GetPatPic
        {
            get
            {
                // Without a patient record there is no picture to load, so the placeholder photo
                // is used.
                if (HasPatientRecord)
                {
                    // Builds a patient object and loads the picture on every read; the image is
                    // not cached, so repeated reads repeat the work.
                    Patient pat = new Patient(PatientId);
                    if (pat.IsValid)
                    {
                        // Requests a 100 by 120 picture.
                        var Image = pat.GetPatientPicture(100,120,true);

                        // A valid patient with no stored picture still gets the placeholder, so
                        // callers never receive null.
                        if (Image == null)
                            Image = Rallato.POAssist.Properties.Resources.NoPhoto;

                        return Image;
                    }
                }
                return Rallato.POAssist.Properties.Resources.NoPhoto;
            }
        }

        /// <summary>
        /// Property Bag Member
        /// 
        /// Retrieves whether this appointment was marked as complete or not.
        /// </summary>
        public bool IsApptComplete
        {
            get
            {
                // Status id -106 marks a completed appointment; GetApptStatusAbbreviation tests
                // the same value.
                return StatusId == -106;
            }
        }

        /// <summary>
        /// Property Bag Member
        /// 
        /// Retrieves whether this appointment is for an archived patient.
        /// </summary>
        public bool IsPatientArchived
        {
            get
            {
                // Appointments with no patient record, or whose patient does not load, count as
                // archived.
                if (HasPatientRecord)
                {
                    Patient pat = new Patient(PatientId);
                    return (!pat.IsValid || pat.Status == EPatientStatus.Archived);
                }
                return true;
            }
        }

        /// <summary>
        /// Property Bag Member
        /// 
        /// This is a whole number word.
        /// </summary>
        public int GetAge => base.Age;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetDisplayAge => base.DisplayAge;

        /// <summary>
        /// Property Bag Member
        /// 
        /// This is a datetime record.
        /// </summary>
        public DateTime GetBirthdate => Birthdate;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetDisplayBirthdate => base.DisplayBirthdate;

        /// <summary>
        /// Property Bag Member
        /// 
        /// This is a single character word.
        /// </summary>
        public string GetGender => Gender;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetDisplayGender => base.DisplayGender;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetApptDescription => base.ApptReason;

        /// <summary>
        /// Property Bag Member
        /// 
        /// This is a datetime record.
        /// </summary>
        public DateTime GetApptDate => ApptDate;

        /// <summary>
        /// Property Bag Member
        /// 
        /// This is a datetime record.
        /// </summary>
        public DateTime GetApptSchDate => ApptSchDate;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetOriginalApptDetails => "Created - " + CreateDate.ToShortDateString() + " - " + CreatedByUserId;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetApptTimeRange => DisplayTime;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetFullProvider => ProviderId;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetFullAddlProvider => AddlProv;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetFullStaff => StaffId;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetOperatory => OperatoryId;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public decimal GetAmount => Amount;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetApptType => DisplayType;

        /// <summary>
        /// Property Bag Member Retrieves the social security number
        /// </summary>
        public string GetSSN => SSN;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetApptSchedule
        {
            get
            {
                return ApptBookEnumsExtensionHelper.StringValue(Schedule);
            }
        }

        /// <summary>
        /// Property Bag Member
        /// 
        /// Remove the first character of the appointment status as this is a flag
        /// showing if the confirm option is checked only.
        /// </summary>
        public string GetApptStatus
        {
            get
            {
                // The first character of Status is a confirm flag and is dropped; a null or empty
                // status gives an empty string.
                return !string.IsNullOrEmpty(Status) ? Status.Substring(1) : string.Empty;
            }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetApptStatusAbbreviation
        {
            get
            {
                // Completed appointments return the full status text without abbreviation.
                if (StatusId == -106)
                    return GetApptStatus;

                // Strip off any trailing spaces first
                string Temp = GetApptStatus.TrimEnd(' ');

                // Statuses shorter than three characters after trimming give an empty
                // abbreviation.
                if (Temp.Length >= 3)
                {
                    // The abbreviation is the text before the first double space, e.g. "Seated
                    // Room 2" gives "Seated"; with no double space the whole trimmed text is kept.
                    if (Temp.IndexOf("  ") == -1)
                        return Temp;
                    else
                        return Temp.Substring(0, Temp.IndexOf("  "));
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetHomePhone => DisplayHomePhone;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetWorkPhone => DisplayWorkPhone;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetMobilePhone => DisplayMobilePhone;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetEmail => DisplayEmail;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetChartNum => ChartNumber;

        /// <summary>
        /// Property Bag Member
        /// 
        /// This is a boolean word , 0 for no and 1 for yes.
        /// </summary>
        public bool GetEligibility => Eligibility == 1;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetEligibilityStatus => Eligibility == 1 ? "Yes" : "Other";

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public DateTime GetEligibilityDate => EligExpDate;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetInsurance => CarrierNameAndGroup;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetReferredBy => RefName_LF;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public bool GetHasHealthHistory => Hashealthhistory;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string ApptNote
        {
            get
            {
                // Lazy load: the constructor sets the note to null, so the note is read per
                // appointment only when shown, not for the whole list.
                if (_apptNote == null)
                {
                    _apptNote = Rallato.PORep.FullNotesRecord.GetNoteForAppt(AppointId);
                }
                return _apptNote;
            }
            set { _apptNote = value; }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public bool GetHasLabCase => HasLabCase;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public bool GetHasRecall => Hasrecall;

        /// <summary>
        /// Property Bag Member
        /// 
        /// This is a currency record.
        /// </summary>
        public decimal GetAccountBalance
        {
            get
            {
                // The aging record is built once per preview record; later reads return the cached
                // total.
                if (!_acctBalanceLoaded)
                {
                    // The balance is the guarantor's total, not the patient's own.
                    Rallato.PORep.Finance.AgingRecord aging =
                        new Rallato.PORep.Finance.AgingRecord(GuarId);
                    _acctBalance = aging.TotalBalance;
                    _acctBalanceLoaded = true;
                }
                return _acctBalance;
            }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetTime => DisplayTime;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public Color ApptColor { get; set; }

        /// <summary>
        /// Property Bag Member
        /// Date the appointment was created
        /// </summary>
        public DateTime GetCreateDate => CreateDate;

        /// <summary>
        /// Property Bag Member
        /// User who created the appointment
        /// </summary>
        public string GetCreateUser => CreatedByUserId;

        /// <summary>
        /// The base control property, which represents the full qualified with namespace
        /// control class name, for which the tool tip is allowed to show on.
        /// </summary>
        public string FullyQualifiedControlClassName => @"Rallato.ApptBook.API.Controls.ApptListViewPreview";

        /// <summary>
        /// The base Assembly name that contains the control.
        /// </summary>
        public string AssemblyName => @"ApptBook.API.dll";

        /// <summary>
        /// The path for this assembly.
        /// </summary>
        public string AssemblyPath => RegFuncs.GetPelneroExePath();

        /// <summary>
        /// Adding explicit keyword to match those members in IApptListViewRecord
        /// built based on dev team's major change in Pelnero 15.2 
        /// </summary>
        bool IApptListViewRecord.IsNewPatientAppointment => IsNewPatientAppointment;

        /// <summary>
        /// Adding explicit keyword to match those members in IApptListViewRecord
        /// built based on dev team's major change in Pelnero 15.2 
        /// </summary>
        bool IApptListViewRecord.HasPatientRecord => HasPatientRecord;
    }
}
