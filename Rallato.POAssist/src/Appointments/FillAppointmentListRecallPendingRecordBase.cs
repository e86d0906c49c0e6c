using System;
using System.Data.SqlTypes;
using Rallato.Common.Patient;
using Rallato.Persist;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;


namespace Rallato.POAssist.Appointments
{
    /// <summary>
    /// Base class for fill appointment list record data
    /// </summary>
    public class FillAppointmentListRecallPendingRecordBase : Rallato.Persist.Persistent
    {

        private DateTime _date;
        private byte _timeHr;
        private byte _timeMin;
        private string _patientName;

        /// <summary>
        /// Text shown in place of the mobile number when the patient has phone privacy.
        /// </summary>
        private const string PHONEPRIVACY = "[PRIVATE]";

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("recallId")]
        public short RecallPendingId { get; set; }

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
        [ColumnMapping("duedate")]
        public DateTime CcDueDate { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("provtype")]
        public byte ProvType { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("patguid")]
        public string GuidId { get; set; }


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
        /// Property Bag Member
        /// </summary>
        [ColumnMapping("apptdate")]
        public DateTime Date
        {
            get { return _date; }
            set
            {
                // Sets Dirty only on a real change.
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
        /// Date and time of appointment
        /// </summary>
        public DateTime ApptDate
        {
            get
            {
                // An unset date becomes year 9999 so recalls without an appointment date sort
                // last.
                if (_date == DateTime.MinValue)
                {
                    return _date.AddYears(9998);
                }
                else
                {
                    return _date.Add(Time);
                }
            }
            set
            {
                // Date first, then hour and minute from its time of day; seconds are lost.
                Date = value;
                Time = Date.TimeOfDay;
            }
        }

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
                // Only writes on change so the record is not marked dirty needlessly.
                if (value != Time)
                {
                    TimeHr_USETIME = (byte)value.Hours;
                    TimeMin_USETIME = (byte)value.Minutes;
                }
            }
        }

        /// <summary>
        /// Formatted name of patient
        /// </summary>
        public string PatName
        {
            get
            {
                // Unlike the appointment base, there is no empty-last-name check, so a missing
                // last name still yields ", First"; a null or empty MiddleName is skipped.
                _patientName = LastName + ", ";

                _patientName += FirstName;

                if (!string.IsNullOrEmpty(MiddleName))
                    _patientName = _patientName + " " + MiddleName;

                return _patientName;
            }
        }
    }
}
