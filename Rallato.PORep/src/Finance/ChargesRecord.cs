/*
 * Maps each Charges_dat row to a ChargesRecord object, keyed by the auto-numbered ChargesId, and
 * loads one patient's rows through the SelectByPatId filter. The three static loaders all end in
 * LoadByPatIdEx. It uses the caller's connection or opens its own from a new Manager, so a caller
 * already holding a connection can pass it in and share it.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	#region ChargesRecord
	[TableMapping("Charges_dat"), DefineFilter("SelectByPatId", "PatientId = ?", "@PatientId")]
	public class ChargesRecord : Persistent
	{
		int m_patientId, m_chargesId, m_guaratorId;
		DateTime m_date;
		short m_class;
		string m_providerId;
		bool m_history;
		decimal m_amount;
		DateTime m_createDate;

		public ChargesRecord()
		{
		}

		public ChargesRecord(int chargesId)
		{
			// Loads the stored row through the Persistent base, using chargesId as the key value.
			Load(chargesId);
		}

		[ColumnMapping("PatientId")]
		public int PatientId
		{
			get{ return m_patientId; }
			set{ Dirty = true; m_patientId = value; }
		}
		[AutoNumber, ColumnMapping("ChargesId")]
		public int ChargesId
		{
			get{ return m_chargesId; }
			// Only the key setter compares before assigning, so giving it the same id leaves Dirty
			// and KeyValueChanged untouched. Every other setter in this class marks the record
			// Dirty even when the value is unchanged.
			set{ if (m_chargesId != value) {KeyValueChanged = true; Dirty = true; m_chargesId = value;} }
		}
		[ColumnMapping("GuaratorId")]
		public int GuaratorId
		{
			get{ return m_guaratorId; }
			set{ Dirty = true; m_guaratorId = value; }
		}
		[ColumnMapping("Date")]
		public DateTime Date
		{
			get{ return m_date; }
			set{ Dirty = true; m_date = value; }
		}
		[ColumnMapping("Class")]
		public short Class
		{
			get{ return m_class; }
			set{ Dirty = true; m_class = value; }
		}
		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get{ return m_providerId; }
			set{ Dirty = true; m_providerId = value; }
		}
		[ColumnMapping("History")]
		public bool History
		{
			get{ return m_history; }
			set{ Dirty = true; m_history = value; }
		}
		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get{ return m_amount; }
			set{ Dirty = true; m_amount = value; }
		}
		[ColumnMapping("CreateDate")]
		public DateTime CreateDate
		{
			get{ return m_createDate; }
			set{ Dirty = true; m_createDate = value; }
		}
		public static EntityCollection LoadByPatId(int patId)
		{
			// Passing a null connection makes LoadByPatIdEx open its own.
			return LoadByPatIdEx(null, patId);
		}
		/// <summary>
		/// The finance and late charges of a patient (the rows of Charges_dat are those charges), through
		/// con or a new connection when con is null.
		/// </summary>
		public static EntityCollection LoadFinanceAndLateCharges_ByPatId(Connection con, int patId)
		{
			return LoadByPatIdEx(con, patId);
		}

		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			// With no connection given, each call builds a new Manager and connection. patId fills
			// the single ? of the SelectByPatId filter, which is matched against PatientId.
			if (con == null)
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();
			}
			return con.GetEntities(typeof(ChargesRecord), "SelectByPatId", patId);
		}
	}
	#endregion
}
