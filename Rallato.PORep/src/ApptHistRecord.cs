/*
 * Maps one row of ApptHist_dat to a persistent record and loads all rows filed under one parent
 * appointment. Each setter writes its field only when the value differs and then sets Dirty; the
 * ApptHistId setter also sets KeyValueChanged. GetAppointmentsForParentApptid runs the
 * ForParentAppt filter declared on the class and copies each result into an ApptHistRecordList.
 */
namespace Rallato.PORep
{
	using System;
	using System.Collections.Generic;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// An earlier state of an appointment (moved, broken or rescheduled), kept under the id of the
	/// appointment it belongs to.
	/// </summary>
	[TableMapping("ApptHist_dat")]
	[DefineFilter("ForParentAppt", "ParentApptId = ?", "@ParentApptId")]
	public class ApptHistRecord : Persistent
	{
		/// <summary>
		/// The history of one appointment.
		/// </summary>
		public class ApptHistRecordList : List<ApptHistRecord>
		{
		}

		private int m_apptHistId;
		private int m_parentApptId;
		private int m_patientId;
		private DateTime m_date;
		private TimeSpan m_time;
		/// <summary>
		/// Strings start as string.Empty, so a new record reads empty rather than null; a setter
		/// can still store null.
		/// </summary>
		private string m_providerId = string.Empty;
		private short m_status;
		private string m_appointReason = string.Empty;

		public ApptHistRecord()
		{
		}

		/// <summary>
		/// A copy of other.
		/// </summary>
		public ApptHistRecord(ApptHistRecord other)
		{
			// Fields are copied directly, not through the setters, so this constructor sets
			// neither Dirty nor KeyValueChanged, and nothing held by the base class is copied.
			m_apptHistId = other.m_apptHistId;
			m_parentApptId = other.m_parentApptId;
			m_patientId = other.m_patientId;
			m_date = other.m_date;
			m_time = other.m_time;
			m_providerId = other.m_providerId;
			m_status = other.m_status;
			m_appointReason = other.m_appointReason;
		}

		[ColumnMapping("ApptHistId"), AutoNumber]
		public int ApptHistId
		{
			get { return m_apptHistId; }
			// Only the key setter raises KeyValueChanged as well as Dirty; assigning the id
			// already held raises neither.
			set { if (m_apptHistId != value) { KeyValueChanged = true; Dirty = true; m_apptHistId = value; } }
		}

		[ColumnMapping("ParentApptId")]
		public int ParentApptId
		{
			get { return m_parentApptId; }
			set { if (m_parentApptId != value) { Dirty = true; m_parentApptId = value; } }
		}

		[ColumnMapping("PatientId")]
		public int PatientId
		{
			get { return m_patientId; }
			set { if (m_patientId != value) { Dirty = true; m_patientId = value; } }
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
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

		[ColumnMapping("Status")]
		public short Status
		{
			get { return m_status; }
			set { if (m_status != value) { Dirty = true; m_status = value; } }
		}

		[ColumnMapping("AppointReason")]
		public string AppointReason
		{
			get { return m_appointReason; }
			set { if (m_appointReason != value) { Dirty = true; m_appointReason = value; } }
		}

		public static ApptHistRecordList GetAppointmentsForParentApptid(Connection con, int parentApptId)
		{
			ApptHistRecordList list = new ApptHistRecordList();
			// The filter name must match the DefineFilter attribute on the class, whose single ?
			// takes parentApptId. A null con is replaced by a connection from
			// Manager.GetNewConnection.
			foreach (ApptHistRecord rec in (con ?? Manager.GetNewConnection()).GetEntities(typeof(ApptHistRecord), "ForParentAppt", parentApptId))
				list.Add(rec);
			return list;
		}
	}
}
