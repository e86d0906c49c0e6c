/*
 * Maps one row of Appt_dat to a persistent appointment record, derives display values from it, and
 * loads all appointments of a patient. Scalar fields back one column each, while the twenty
 * numbered CodeId and CodeType column pairs share two fixed arrays, slot N at index N-1. Every
 * setter stores only a changed value and then sets Dirty. ApptDate joins Date and Time,
 * DateTimeString formats that, and QueryMetaData lists DateTimeString, ProviderId and
 * AppointReason as display columns. Both GetAppointmentsForPatient overloads end in the ForPatient
 * filter declared on the class.
 */
namespace Rallato.PORep
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;

	/// <summary>
	/// An appointment of a patient: its date and time, provider, reason, and up to 20 procedure slots
	/// (CodeIdN with CodeTypeN: 0 a procedure code id, 1 a procedure log id).
	/// </summary>
	[TableMapping("Appt_dat")]
	[DefineFilter("ForPatient", "PatientId = ?", "@PatientId")]
	public class ApptRecord : Persistent, IMetaDataCollection
	{
		/// <summary>
		/// Key value; AppointmentId is the only setter that also raises KeyValueChanged.
		/// </summary>
		private int m_appointmentId;
		private int m_patientId;
		/// <summary>
		/// ApptDate uses only the date part of this value and takes the time of day from m_time
		/// instead.
		/// </summary>
		private DateTime m_date;
		private TimeSpan m_time;
		private string m_providerId = string.Empty;
		private string m_patientName = string.Empty;
		private string m_phone = string.Empty;
		private string m_appointReason = string.Empty;
		/// <summary>
		/// Backing store for CodeId1 to CodeId20 and CodeType1 to CodeType20. Each instance gets
		/// its own zero-filled arrays of length 20, and every accessor uses a constant index from 0
		/// to 19, so they are never resized or indexed out of range; for example CodeId7 and
		/// CodeType7 both use index 6.
		/// </summary>
		private int[] m_codeIds = new int[20];
		private short[] m_codeTypes = new short[20];

		public ApptRecord()
		{
		}

		public ApptRecord(int appointmentId)
		{
			// Loads through the base Load without a connection argument; the next constructor
			// passes an explicit connection to the generic Load instead.
			Load(appointmentId);
		}

		public ApptRecord(int appointmentId, IConnection con)
		{
			Load<ApptRecord>(appointmentId, con);
		}

		[ColumnMapping("AppointmentId"), AutoNumber]
		public int AppointmentId
		{
			get { return m_appointmentId; }
			// Changing the key raises KeyValueChanged as well as Dirty; setting the id already
			// held raises neither.
			set { if (m_appointmentId != value) { KeyValueChanged = true; Dirty = true; m_appointmentId = value; } }
		}

		[ColumnMapping("PatientId")]
		public int PatientId
		{
			get { return m_patientId; }
			// Writing the value already held leaves Dirty untouched, so reassigning identical
			// values does not mark the record changed.
			set { if (m_patientId != value) { Dirty = true; m_patientId = value; } }
		}

		/// <summary>
		/// The day of the appointment; DateTime.MinValue when it is not scheduled.
		/// </summary>
		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
			// Setting DateTime.MinValue here makes ApptDate return MinValue whatever Time holds.
			set { if (m_date != value) { Dirty = true; m_date = value; } }
		}

		[ColumnMapping("Time")]
		public TimeSpan Time
		{
			get { return m_time; }
			set { if (m_time != value) { Dirty = true; m_time = value; } }
		}

		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get { return m_providerId; }
			set { if (m_providerId != value) { Dirty = true; m_providerId = value; } }
		}

		[ColumnMapping("PatientName")]
		public string PatientName
		{
			get { return m_patientName; }
			set { if (m_patientName != value) { Dirty = true; m_patientName = value; } }
		}

		[ColumnMapping("Phone")]
		public string Phone
		{
			get { return m_phone; }
			set { if (m_phone != value) { Dirty = true; m_phone = value; } }
		}

		[ColumnMapping("AppointReason")]
		public string AppointReason
		{
			get { return m_appointReason; }
			set { if (m_appointReason != value) { Dirty = true; m_appointReason = value; } }
		}

		[ColumnMapping("CodeId1")]
		public int CodeId1
		{
			get { return m_codeIds[0]; }
			// CodeId1 and CodeType1 are one slot; setting one of the pair leaves the other as it
			// was, so callers keep them consistent.
			set { if (m_codeIds[0] != value) { Dirty = true; m_codeIds[0] = value; } }
		}

		[ColumnMapping("CodeType1")]
		public short CodeType1
		{
			get { return m_codeTypes[0]; }
			// CodeType1 says how CodeId1 in the same slot is read, so the two are set together.
			set { if (m_codeTypes[0] != value) { Dirty = true; m_codeTypes[0] = value; } }
		}

		[ColumnMapping("CodeId2")]
		public int CodeId2
		{
			get { return m_codeIds[1]; }
			set { if (m_codeIds[1] != value) { Dirty = true; m_codeIds[1] = value; } }
		}

		[ColumnMapping("CodeType2")]
		public short CodeType2
		{
			get { return m_codeTypes[1]; }
			set { if (m_codeTypes[1] != value) { Dirty = true; m_codeTypes[1] = value; } }
		}

		[ColumnMapping("CodeId3")]
		public int CodeId3
		{
			get { return m_codeIds[2]; }
			set { if (m_codeIds[2] != value) { Dirty = true; m_codeIds[2] = value; } }
		}

		[ColumnMapping("CodeType3")]
		public short CodeType3
		{
			get { return m_codeTypes[2]; }
			set { if (m_codeTypes[2] != value) { Dirty = true; m_codeTypes[2] = value; } }
		}

		[ColumnMapping("CodeId4")]
		public int CodeId4
		{
			get { return m_codeIds[3]; }
			set { if (m_codeIds[3] != value) { Dirty = true; m_codeIds[3] = value; } }
		}

		[ColumnMapping("CodeType4")]
		public short CodeType4
		{
			get { return m_codeTypes[3]; }
			set { if (m_codeTypes[3] != value) { Dirty = true; m_codeTypes[3] = value; } }
		}

		[ColumnMapping("CodeId5")]
		public int CodeId5
		{
			get { return m_codeIds[4]; }
			set { if (m_codeIds[4] != value) { Dirty = true; m_codeIds[4] = value; } }
		}

		[ColumnMapping("CodeType5")]
		public short CodeType5
		{
			get { return m_codeTypes[4]; }
			set { if (m_codeTypes[4] != value) { Dirty = true; m_codeTypes[4] = value; } }
		}

		[ColumnMapping("CodeId6")]
		public int CodeId6
		{
			get { return m_codeIds[5]; }
			set { if (m_codeIds[5] != value) { Dirty = true; m_codeIds[5] = value; } }
		}

		[ColumnMapping("CodeType6")]
		public short CodeType6
		{
			get { return m_codeTypes[5]; }
			set { if (m_codeTypes[5] != value) { Dirty = true; m_codeTypes[5] = value; } }
		}

		[ColumnMapping("CodeId7")]
		public int CodeId7
		{
			get { return m_codeIds[6]; }
			set { if (m_codeIds[6] != value) { Dirty = true; m_codeIds[6] = value; } }
		}

		[ColumnMapping("CodeType7")]
		public short CodeType7
		{
			get { return m_codeTypes[6]; }
			set { if (m_codeTypes[6] != value) { Dirty = true; m_codeTypes[6] = value; } }
		}

		[ColumnMapping("CodeId8")]
		public int CodeId8
		{
			get { return m_codeIds[7]; }
			set { if (m_codeIds[7] != value) { Dirty = true; m_codeIds[7] = value; } }
		}

		[ColumnMapping("CodeType8")]
		public short CodeType8
		{
			get { return m_codeTypes[7]; }
			set { if (m_codeTypes[7] != value) { Dirty = true; m_codeTypes[7] = value; } }
		}

		[ColumnMapping("CodeId9")]
		public int CodeId9
		{
			get { return m_codeIds[8]; }
			set { if (m_codeIds[8] != value) { Dirty = true; m_codeIds[8] = value; } }
		}

		[ColumnMapping("CodeType9")]
		public short CodeType9
		{
			get { return m_codeTypes[8]; }
			set { if (m_codeTypes[8] != value) { Dirty = true; m_codeTypes[8] = value; } }
		}

		[ColumnMapping("CodeId10")]
		public int CodeId10
		{
			get { return m_codeIds[9]; }
			set { if (m_codeIds[9] != value) { Dirty = true; m_codeIds[9] = value; } }
		}

		[ColumnMapping("CodeType10")]
		public short CodeType10
		{
			get { return m_codeTypes[9]; }
			set { if (m_codeTypes[9] != value) { Dirty = true; m_codeTypes[9] = value; } }
		}

		[ColumnMapping("CodeId11")]
		public int CodeId11
		{
			get { return m_codeIds[10]; }
			set { if (m_codeIds[10] != value) { Dirty = true; m_codeIds[10] = value; } }
		}

		[ColumnMapping("CodeType11")]
		public short CodeType11
		{
			get { return m_codeTypes[10]; }
			set { if (m_codeTypes[10] != value) { Dirty = true; m_codeTypes[10] = value; } }
		}

		[ColumnMapping("CodeId12")]
		public int CodeId12
		{
			get { return m_codeIds[11]; }
			set { if (m_codeIds[11] != value) { Dirty = true; m_codeIds[11] = value; } }
		}

		[ColumnMapping("CodeType12")]
		public short CodeType12
		{
			get { return m_codeTypes[11]; }
			set { if (m_codeTypes[11] != value) { Dirty = true; m_codeTypes[11] = value; } }
		}

		[ColumnMapping("CodeId13")]
		public int CodeId13
		{
			get { return m_codeIds[12]; }
			set { if (m_codeIds[12] != value) { Dirty = true; m_codeIds[12] = value; } }
		}

		[ColumnMapping("CodeType13")]
		public short CodeType13
		{
			get { return m_codeTypes[12]; }
			set { if (m_codeTypes[12] != value) { Dirty = true; m_codeTypes[12] = value; } }
		}

		[ColumnMapping("CodeId14")]
		public int CodeId14
		{
			get { return m_codeIds[13]; }
			set { if (m_codeIds[13] != value) { Dirty = true; m_codeIds[13] = value; } }
		}

		[ColumnMapping("CodeType14")]
		public short CodeType14
		{
			get { return m_codeTypes[13]; }
			set { if (m_codeTypes[13] != value) { Dirty = true; m_codeTypes[13] = value; } }
		}

		[ColumnMapping("CodeId15")]
		public int CodeId15
		{
			get { return m_codeIds[14]; }
			set { if (m_codeIds[14] != value) { Dirty = true; m_codeIds[14] = value; } }
		}

		[ColumnMapping("CodeType15")]
		public short CodeType15
		{
			get { return m_codeTypes[14]; }
			set { if (m_codeTypes[14] != value) { Dirty = true; m_codeTypes[14] = value; } }
		}

		[ColumnMapping("CodeId16")]
		public int CodeId16
		{
			get { return m_codeIds[15]; }
			set { if (m_codeIds[15] != value) { Dirty = true; m_codeIds[15] = value; } }
		}

		[ColumnMapping("CodeType16")]
		public short CodeType16
		{
			get { return m_codeTypes[15]; }
			set { if (m_codeTypes[15] != value) { Dirty = true; m_codeTypes[15] = value; } }
		}

		[ColumnMapping("CodeId17")]
		public int CodeId17
		{
			get { return m_codeIds[16]; }
			set { if (m_codeIds[16] != value) { Dirty = true; m_codeIds[16] = value; } }
		}

		[ColumnMapping("CodeType17")]
		public short CodeType17
		{
			get { return m_codeTypes[16]; }
			set { if (m_codeTypes[16] != value) { Dirty = true; m_codeTypes[16] = value; } }
		}

		[ColumnMapping("CodeId18")]
		public int CodeId18
		{
			get { return m_codeIds[17]; }
			set { if (m_codeIds[17] != value) { Dirty = true; m_codeIds[17] = value; } }
		}

		[ColumnMapping("CodeType18")]
		public short CodeType18
		{
			get { return m_codeTypes[17]; }
			set { if (m_codeTypes[17] != value) { Dirty = true; m_codeTypes[17] = value; } }
		}

		[ColumnMapping("CodeId19")]
		public int CodeId19
		{
			get { return m_codeIds[18]; }
			set { if (m_codeIds[18] != value) { Dirty = true; m_codeIds[18] = value; } }
		}

		[ColumnMapping("CodeType19")]
		public short CodeType19
		{
			get { return m_codeTypes[18]; }
			set { if (m_codeTypes[18] != value) { Dirty = true; m_codeTypes[18] = value; } }
		}

		[ColumnMapping("CodeId20")]
		public int CodeId20
		{
			get { return m_codeIds[19]; }
			// Index 19 is the last element of both arrays; a further slot would need longer arrays
			// as well as new mapped properties.
			set { if (m_codeIds[19] != value) { Dirty = true; m_codeIds[19] = value; } }
		}

		[ColumnMapping("CodeType20")]
		public short CodeType20
		{
			get { return m_codeTypes[19]; }
			set { if (m_codeTypes[19] != value) { Dirty = true; m_codeTypes[19] = value; } }
		}

		/// <summary>
		/// The day and time of the appointment together.
		/// </summary>
		public DateTime ApptDate
		{
			// When Date is MinValue the result is MinValue itself and Time is ignored, so an
			// unscheduled appointment stays equal to MinValue. Otherwise .Date drops any time part
			// held in Date before Time is added: a Date holding 09:00 and a Time of 14:30 give
			// that day at 14:30, not 23:30.
			get { return m_date == DateTime.MinValue ? m_date : m_date.Date + m_time; }
		}

		public string DateTimeString
		{
			// hh and tt give a 12-hour clock with an AM/PM designator, and the separators and
			// designator follow the current culture; for example 14:30 prints as 02:30 PM under a
			// US culture. An unscheduled appointment prints the formatted MinValue, not an empty
			// string.
			get { return ApptDate.ToString("MM/dd/yyyy, hh:mm tt"); }
		}

		public object QueryMetaData(EMetaDataType type)
		{
			// The type argument is not consulted: each call builds a new metadata object with the
			// same three columns. The first string of each element is a property name of this
			// class, so it has to be kept in step if DateTimeString, ProviderId or AppointReason
			// is renamed.
			DUGMetaData metaData = new DUGMetaData();
			metaData.Add(new DUGMetaDataElement("DateTimeString", "Appointments", EDefaultColumnState.Visible, 0, 130));
			metaData.Add(new DUGMetaDataElement("ProviderId", "Provider", EDefaultColumnState.Visible, 1, 60));
			metaData.Add(new DUGMetaDataElement("AppointReason", "Reason", EDefaultColumnState.Visible, 2, 200));
			return metaData;
		}

		public static EntityCollection<ApptRecord> GetAppointmentsForPatient(int patientId)
		{
			// Passes a null connection to the overload below, leaving the choice of connection to
			// LoadByFilter.
			return GetAppointmentsForPatient(null, patientId);
		}

		public static EntityCollection<ApptRecord> GetAppointmentsForPatient(IConnection con, int patientId)
		{
			// ForPatient must match the filter declared on the class; its single ? takes
			// patientId.
			return EntityCollection<ApptRecord>.LoadByFilter(con, "ForPatient", patientId);
		}
	}
}
