using System;
using Rallato.Common.Patient;
using Rallato.Persist;

namespace Rallato.POAssist.Appointments
{
    /// <summary>
    /// Base class for fill appointment list record data
    /// </summary>
    public class FillAppointmentListApptRecordBase : Rallato.Persist.Persistent
    {
        /// <summary>
        /// Setters on the date and time fields set Dirty only when the value really changes, so
        /// assigning the same value leaves the record clean.
        /// </summary>
        private DateTime _date;
        private byte _timeHr;
        private byte _timeMin;
        private string _patientName;
        private string _newPatName;

        /// <summary>
        /// Text shown in place of the mobile number when the patient has phone privacy.
        /// </summary>
        private const string PHONEPRIVACY = "[PRIVATE]";

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("patid")]
        public int PatientId { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("apptid")]
        public int AppointmentId { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("apptdate")]
        public DateTime Date
        {
            get { return _date; }
            set
            {
                if (_date != value)
                {
                    Dirty = true;
                    _date = value;
                }
            }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("notetext")]
        public string AppointmentNote { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("apptreason")]
        public string AppointReason { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("apptlen")]
        public short ApptLen { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("appttype")]
        public byte ApptType { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("provid")]
        public string ProviderId { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("TimeHr")]
        public byte TimeHr_USETIME
        {
            get { return _timeHr; }
            set
            {
                if (_timeHr != value)
                {
                    Dirty = true;
                    _timeHr = value;
                }
            }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("TimeMin")]
        public byte TimeMin_USETIME
        {
            get { return _timeMin; }
            set
            {
                if (_timeMin != value)
                {
                    Dirty = true;
                    _timeMin = value;
                }
            }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("patguid")]
        public string GuidId { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("phone")]
        [FormatAsPhone]
        public string HomePhone { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("mobilephone")]
        [FormatAsPhone]
        public string MobilePhone { get; set; }

        [ColumnMapping("Hasphoneprivacy")]
        public bool HasPhonePrivacy { get; set; }

        /// <summary>
        /// Use this rather than MobilePhone for display so the privacy flag is honoured.
        /// </summary>
        public string MobilePhonePrivacy => HasPhonePrivacy ? PHONEPRIVACY : MobilePhone;

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("lastname")]
        public string LastName { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("firstname")]
        public string FirstName { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("mi")]
        public string MiddleName { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("prefname")]
        public string PreferredName { get; set; }

        /// <summary>
        /// Date and time of appointment
        /// </summary>
        public DateTime ApptDate
        {
            get
            {
                // An unset date is turned into year 9999 (MinValue plus 9998 years) so undated
                // appointments sort after all real ones; the time is not added in that case.
                if (_date == DateTime.MinValue)
                {
                    return _date.AddYears(9998);
                }
                else
                {
                    // Stored date plus the separately stored hour and minute.
                    return _date.Add(Time);
                }
            }
            set
            {
                // Setting the date first and then splitting its time of day into hour and minute
                // keeps both stored parts consistent; seconds are dropped.
                Date = value;
                Time = Date.TimeOfDay;
            }
        }

        /// <summary>
        /// Time of appointment
        /// </summary>
        public TimeSpan Time
        {
            get
            {
                return new TimeSpan(TimeHr_USETIME, TimeMin_USETIME, 0);
            }
            set
            {
                // Only writes when the value differs, so an unchanged time does not mark the
                // record dirty.
                if (value != Time)
                {
                    // Casting to byte assumes hours and minutes within a single day; days in the
                    // span are ignored.
                    TimeHr_USETIME = (byte)value.Hours;
                    TimeMin_USETIME = (byte)value.Minutes;
                }
            }
        }

        /// <summary>
        /// Formatted name of patient
        /// </summary>
        [ColumnMapping("patname")]
        public virtual string PatName
        {
            get
            {
                // With no last name the formatted name is empty even if a first name exists; e.g.
                // "Smith", "Ann", "B" gives "Smith, Ann B".
                if (!string.IsNullOrEmpty(LastName))
                {
                    _patientName = LastName + ", ";

                    _patientName += FirstName;

                    // A null or empty MiddleName adds nothing.
                    if (!string.IsNullOrEmpty(MiddleName))
                        _patientName = _patientName + " " + MiddleName;
                }
                else
                {
                    _patientName = string.Empty;
                }
                return _patientName;
            }
        }

        /// <summary>
        /// Gets email and mobile phone for new Patients
        /// </summary>
        [ColumnMapping("email")]
        public virtual string MobileAndEmailForNewPats { get; set; }

        /// <summary>
        /// Return the mobile phone for a new Patient
        /// </summary>
        public string GetMobilePhoneForNewPat()
        {
            string mobilephone = string.Empty;
            // The combined field is expected to start with a ten-digit phone number followed by
            // the email.
            if (!string.IsNullOrEmpty(MobileAndEmailForNewPats) &&
                MobileAndEmailForNewPats.Length >= 10)
            {
                double result;
                // The first ten characters must parse as a number before they are formatted as a
                // phone; otherwise the result is empty.
                if (double.TryParse(MobileAndEmailForNewPats.Substring(0, 10), out result))
                {
                    mobilephone = MobileAndEmailForNewPats.Substring(0, 10).FormatPhone();
                }
            }
            return mobilephone;
        }

        /// <summary>
        /// Name of new patient in working area
        /// </summary>
        [ColumnMapping("newpatname")]
        public virtual string NewPatName
        {
            get
            {
                // Patient id zero or the new-patient flag marks a new patient, whose name gets the
                // "NP- " prefix once.
                if ((this.PatientId == 0) || (this.IsNewPatient == true))
                {
                    // Prevents a doubled prefix when the stored name already has it; a null stored
                    // name is treated as empty.
                    if (!(_newPatName ?? string.Empty).StartsWith("NP- "))
                    {
                        return "NP- " + _newPatName;
                    }
                }
                return _newPatName;
            }
            set { _newPatName = value; }
        }

        /// <summary>
        /// Is this a New Patient appointment? 
        /// </summary>
        [ColumnMapping("IsNewPatient")]
        public virtual bool IsNewPatient { get; set; }
    }
}
