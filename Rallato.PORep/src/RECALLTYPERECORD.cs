/*
 * Maps RecType_dat rows, each naming a recall type with its time frame, period type, closed flag,
 * anchor date and procedure, letter setting and other fields. RecallId and PatId together form the
 * key, and the constructor loads by both. RecallPendingRecord.LoadRecallType first asks for the
 * patient's own row, then falls back to the row with PatId 0 for the same RecallId. A PatId of 0
 * therefore marks the generic row for that recall type.
 */
namespace Rallato.PORep
{
	using Persist;
	using Persist.InterFaces;
	using Persist.Core;
	using Common;

	/// <summary>
	/// Summary description for RecallTypeRecord.
	/// </summary>
	[TableMapping("RecType_dat")]
	[DefineFilter(FilterName="LoadByPatientId", Filter="PatId = ?", FilterParameterNames="@patientId")]
	public class RecallTypeRecord : Persistent
	{
		private int m_recallId;
		/// <summary>
		/// Backs the PatId property; the field and the property are named differently.
		/// </summary>
		private int m_patientId;
		private string m_name;
		private string m_mRUHistoryField;
		private short m_timeFrame;
		private short m_periodType;
		private short m_closed;
		private short m_pReOut;
		private string m_anchorDate;
		private string m_anchorProc;
		private short m_sendOutLetter;

		#region RecallType ctor(s)
		public RecallTypeRecord()
		{
		}
	
		/// <summary>
		/// Passes the recall id first and the patient id second, the same order in which the two
		/// KeyColumn properties are declared.
		/// </summary>
		public RecallTypeRecord(int nRecallId, int nPatId)
		{
			this.Load(nRecallId, nPatId);
		}
		#endregion //RecallType ctor(s)

		#region Columns
		[KeyColumn()]
		[ColumnMapping("RecallId")]
		public int RecallId
		{
			get{return m_recallId;}
			set
			{
				if(m_recallId != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_recallId = value;
				}
			}
		}

		[KeyColumn()]
		[ColumnMapping("PatId")]
		public int PatId
		{
			get{return m_patientId;}
			set
			{
				if(m_patientId != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_patientId = value;
				}
			}
		}

		/// <summary>
		/// From here on, setters set Dirty on every assignment, even when the value is unchanged;
		/// only the two key setters compare first.
		/// </summary>
		[ColumnMapping("Name")]
		public string Name
		{
			get{return m_name;}
			set
			{
				this.Dirty = true;
				m_name = value;
			}
		}

		[ColumnMapping("MRUHistoryField")]
		public string MRUHistoryField
		{
			get{return m_mRUHistoryField;}
			set
			{
				this.Dirty = true;
				m_mRUHistoryField = value;
			}
		}

		[ColumnMapping("TimeFrame")]
		public short TimeFrame
		{
			get{return m_timeFrame;}
			set
			{
				this.Dirty = true;
				m_timeFrame = value;
			}
		}
		[ColumnMapping("PeriodType")]
		public short PeriodType
		{
			get{return m_periodType;}
			set
			{
				this.Dirty = true;
				m_periodType = value;
			}
		}

		[ColumnMapping("Closed")]
		public short Closed
		{
			get{return m_closed;}
			set
			{
				this.Dirty = true;
				m_closed = value;
			}
		}

		[ColumnMapping("PReOut")]
		public short PReOut
		{
			get{return m_pReOut;}
			set
			{
				this.Dirty = true;
				m_pReOut = value;
			}
		}
		[ColumnMapping("AnchorDate")]
		public string AnchorDate
		{
			get{return m_anchorDate;}
			set
			{
				this.Dirty = true;
				m_anchorDate = value;
			}
		}
		[ColumnMapping("AnchorProc")]
		public string AnchorProc
		{
			get{return m_anchorProc;}
			set
			{
				this.Dirty = true;
				m_anchorProc = value;
			}
		}
		[ColumnMapping("SendOutLetter")]
		public short SendOutLetter
		{
			get{return m_sendOutLetter; }
			set
			{
				this.Dirty = true;
				m_sendOutLetter = value;
			}
		}

		#endregion //Columns

	}
}
