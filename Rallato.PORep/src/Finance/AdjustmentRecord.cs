/*
 * Maps rows of Adjustment_dat to a payment adjustment entity, with AdjustmentId as its
 * auto-numbered key. The property setters flag the record as Dirty. Static loaders return the
 * adjustments of one patient or of one guarantor through named filters. They use a connection the
 * caller passes or, when that is null, a new one.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	///  Payment Adjustment Entity.
	/// </summary>
	[TableMapping("Adjustment_dat")]
    [DefineFilter("SelectByGuarId", "GuarId = ?", "@GuarId")]
    [DefineFilter("SelectByPatId", "PatId = ?", "@PatId")]
	public class AdjustmentRecord : Persistent
	{
		#region Properties

		/// <summary>
		/// Patient ID
		/// </summary>
		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set
			{
				// Unlike AdjustmentId, the plain column setters do not compare values. Any
				// assignment, even of the current value, marks the record Dirty.
				Dirty = true;
				m_patId = value;
			}
		}

		/// <summary>
		/// Adjustment ID
		/// </summary>
		[ColumnMapping("AdjustmentId")]
		[AutoNumber]
		public int AdjustmentId
		{
			get { return m_adjustmentId; }
			set
			{
				// Only the key setter checks for a real change, and only it raises
				// KeyValueChanged.
				if (m_adjustmentId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_adjustmentId = value;
				}
			}
		}

		/// <summary>
		/// Guarantor ID
		/// </summary>
		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set
			{
				Dirty = true;
				m_guarId = value;
			}
		}

		/// <summary>
		/// Adjustment Date
		/// </summary>
		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
			set
			{
				Dirty = true;
				m_date = value;
			}
		}

		/// <summary>
		/// Pay adjustment patient ID
		/// </summary>
		[ColumnMapping("PayAdjustPatId")]
		public int PayAdjustPatId
		{
			get { return m_payAdjustPatId; }
			set
			{
				Dirty = true;
				m_payAdjustPatId = value;
			}
		}

		/// <summary>
		/// Order
		/// </summary>
		[ColumnMapping("OrderX")]
		public short OrderX
		{
			get { return m_orderX; }
			set
			{
				Dirty = true;
				m_orderX = value;
			}
		}

		/// <summary>
		/// Provider Id
		/// </summary>
		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get { return m_providerId; }
			set
			{
				Dirty = true;
				m_providerId = value;
			}
		}

		/// <summary>
		/// History
		/// </summary>
		[ColumnMapping("History")]
		public bool History
		{
			get { return m_history; }
			set
			{
				Dirty = true;
				m_history = value;
			}
		}

		/// <summary>
		/// Adjustment Amount
		/// </summary>
		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get { return m_amount; }
			set
			{
				Dirty = true;
				m_amount = value;
			}
		}

		/// <summary>
		/// Created date
		/// </summary>
		[ColumnMapping("CreateDate")]
		public DateTime CreateDate
		{
			get { return m_createDate; }
			set
			{
				Dirty = true;
				m_createDate = value;
			}
		}

		/// <summary>
		/// Invalid flags
		/// </summary>
		[ColumnMapping("InvalidFlags")]
		public int InvalidFlags
		{
			get { return m_invalidFlags; }
			set
			{
				Dirty = true;
				m_invalidFlags = value;
			}
		}
		#endregion

		#region private properties

		private int m_patId;
		private int m_adjustmentId;
		private int m_guarId;
		private DateTime m_date;
		private int m_payAdjustPatId;
		private short m_orderX;
		private string m_providerId;
		private bool m_history;
		private decimal m_amount;
		private DateTime m_createDate;
		private int m_invalidFlags;

		#endregion

        public static EntityCollection LoadByPatId(int patId)
        {
            // Passing null makes LoadByPatIdEx open its own connection.
            return LoadByPatIdEx(null, patId);
        }

        /// <summary>The same through con, as the newer callers call it.</summary>
        public static EntityCollection LoadByPatId(Connection con, int id)
        {
            return LoadByPatIdEx(con, id);
        }

        public static EntityCollection LoadByPatIdEx(Connection con, int patId)
        {
            // A null con is replaced by a fresh connection from a new Manager. A connection
            // supplied by the caller is used as it is, which lets several queries share it.
            if (con == null)
            {
                Manager mgr = new Manager();
                con = mgr.CreateConnection();
            }
            // The filter name must match the SelectByPatId attribute, which binds patId to the
            // PatId column.
            return con.GetEntities(typeof(AdjustmentRecord),"SelectByPatId", patId);
        }

        public static EntityCollection LoadByGuarId(int guarId)
        {
            // Passing null makes LoadByGuarIdEx open its own connection.
            return LoadByGuarIdEx(null, guarId);
        }

        public static EntityCollection LoadByGuarIdEx(Connection con, int guarId)
        {
            if (con == null)
            {
                Manager mgr = new Manager();
                con = mgr.CreateConnection();
            }
            
            // The filter name must match the SelectByGuarId attribute, which binds guarId to the
            // GuarId column.
            return con.GetEntities(typeof(AdjustmentRecord),"SelectByGuarId", guarId);
        }

		public AdjustmentRecord()
		{
		}
	}
}
