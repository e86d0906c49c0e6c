/*
 * Maps rows of SpecialAdj_dat to an adjustment entity and offers static loaders that fetch
 * adjustments by patient or by guarantor through the named filters declared on the class. Every
 * plain property setter sets Dirty on each assignment, even when the value is unchanged. Only the
 * AdjustmentId key compares first, and it also raises KeyValueChanged. The loaders take an
 * existing Connection, or open a new one through Manager when given null, so a caller can run the
 * query on a connection it already holds.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Common;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Represents a financial adjustment
	/// </summary>
	[TableMapping("SpecialAdj_dat")]
	[DefineFilter("SelectByPatId", "PatId = ?", "@PatId")]
	[DefineFilter("SelectByGuarId", "GuarId = ?", "@GuarId")]
	public class SpecialAdjRecord : Persistent
	{
		#region Constructor
		public SpecialAdjRecord(){}
		public SpecialAdjRecord(int adjustmentId)
		{
			// Fills the entity from the row keyed by adjustmentId through the base Load.
			base.Load(adjustmentId);
		}
		#endregion		

		#region Public Properties
		[ColumnMapping("PatId")]
		public int PatId
		{
			get {return m_patId;}
			// No equality check here, so assigning the current value still marks the entity dirty;
			// the other non-key columns below behave the same way.
			set {Dirty = true; m_patId = value;}
		}

		[ColumnMapping("AdjustmentId")]
		[AutoNumber()]
		public int AdjustmentId
		{
			get {return m_adjustmentId;}
			set {
				// Only a real change to the key raises KeyValueChanged and Dirty, so reassigning
				// the same id leaves the entity's state untouched.
				if (m_adjustmentId != value) {
					base.KeyValueChanged = true;  // this is a key column so we need to set this so the update wont bomb if there is no such record already in the Db.
					Dirty = true;
					m_adjustmentId = value;
				}
			}
		}

		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get {return m_guarId;}
			set {Dirty = true; m_guarId = value;}
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get {return m_date;}
			set {Dirty = true; m_date = value;}
		}

		[ColumnMapping("PayAdjustPatId")]
		public int PayAdjustPatId
		{
			get {return m_payAdjustPatId;}
			set {Dirty = true; m_payAdjustPatId = value;}
		}

		[ColumnMapping("OrderX")]
		public short OrderX
		{
			get {return m_orderX;}
			set {Dirty = true; m_orderX = value;}
		}

		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get {return m_providerId;}
			set {Dirty = true; m_providerId = value;}
		}

		[ColumnMapping("History")]
		public bool History
		{
			get {return m_history;}
			set {Dirty = true; m_history = value;}
		}

		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get {return m_amount;}
			set {Dirty = true; m_amount = value;}
		}

		[ColumnMapping("CreateDate")]
		public DateTime CreateDate
		{
			get {return m_createDate;}
			set {Dirty = true; m_createDate = value;}
		}

		[ColumnMapping("InvalidFlags")]
		public int InvalidFlags
		{
			get {return m_invalidFlags;}
			set {Dirty = true; m_invalidFlags = value;}
		}

		#region Data Members
		private	int		m_patId;
		private	int		m_adjustmentId;
		private	int		m_guarId;
		private	DateTime	m_date;
		private	int		m_payAdjustPatId;
		private	short		m_orderX;
		private	string		m_providerId;
		private	bool		m_history;
		private	decimal		m_amount;
		private	DateTime	m_createDate;
		private	int		m_invalidFlags;			
		#endregion

		#endregion /// properties

		#region Static (Factory)
		public static EntityCollection LoadByPatId(int patId)
		{
			// Passes a null connection, so LoadByPatIdEx opens a fresh one.
			return LoadByPatIdEx(null, patId);
		}
		/// <summary>The special adjustments of a guarantor's account, through con or a new connection when con is null.</summary>
		public static EntityCollection LoadByGuarId(Connection con, int guarId)
		{
			// The null-coalescing operator uses con when given, otherwise a new connection from a
			// new Manager; SelectByGuarId binds guarId to its @GuarId parameter.
			return (con ?? new Manager().CreateConnection()).GetEntities(typeof(SpecialAdjRecord), "SelectByGuarId", guarId);
		}

		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{        
			// A null con is replaced by a new connection, so one method serves callers with and
			// without a connection of their own.
			if(con == null)
			{
				Manager m = new Manager();
				con = m.CreateConnection();
			}
			// SelectByPatId binds patId to the @PatId parameter of the PatId = ? filter declared
			// on the class.
			return con.GetEntities(typeof (SpecialAdjRecord), "SelectByPatId", patId);
		}
		#endregion
	}
}
