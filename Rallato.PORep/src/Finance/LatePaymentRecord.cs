/*
 * Maps one row of LatePayment_dat to a Persistent object whose setters mark the record Dirty, and
 * loads a patient's rows through the SelectByPatId filter. LoadByPatId hands off to LoadByPatIdEx,
 * which opens a new Manager connection when no connection is given and returns the matching rows
 * as a collection.
 */
using System;
using Rallato.Persist.Core;
using Rallato.Persist;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Summary description for LatePaymentRecord.
	/// </summary>
	[TableMappingAttribute("LatePayment_dat")]
	[DefineFilterAttribute("SelectByPatId","PatId = ?","@PatId")]
	public class  LatePaymentRecord : Persistent
	{
	

		private int m_patId;
		private int m_paymentId;
		private int m_guarId;
		private DateTime m_date;
		private int m_familyLink;
		private decimal m_amount;
		private DateTime m_createDate;

		public LatePaymentRecord()
		{

		}

		/// <summary>
		/// Patient id
		/// </summary>
		[ColumnMappingAttribute("PatId")]
		public int PatId
		{
			get 
			{
				return m_patId; 
			}
			set 
			{ 
				// Dirty is raised on every assignment, even when the new value equals the old one,
				// so any set makes the record count as changed.
				Dirty = true;
				m_patId = value; 
			}
		}
	
		/// <summary>
		/// Payment id
		/// </summary>
		[AutoNumberAttribute]
		[ColumnMappingAttribute("PaymentId")]
		public int PaymentId
		{
			get { return m_paymentId; }
			set 
			{ 
				// Only a real change of the auto-numbered id raises KeyValueChanged and Dirty;
				// assigning the current value leaves both flags as they were.
				if(m_paymentId != (value))
				{
					KeyValueChanged = true;
					Dirty = true;
					m_paymentId = value; 
				}
			}
		}

		/// <summary>
		/// Guarantor id
		/// </summary>
		[ColumnMappingAttribute("GuarId")]
		public int GuarId
		{
			get 
			{
				return m_guarId; 
			}
			set 
			{ 
				Dirty = true;
				m_guarId = value; 
			}
		}

		/// <summary>
		/// Date
		/// </summary>
		[ColumnMappingAttribute("Date")]
		public DateTime Date
		{
			get 
			{
				return m_date; 
			}
			set 
			{ 
				Dirty = true;
				m_date = value; 
			}
		}

		/// <summary>
		/// Family link
		/// </summary>
		[ColumnMappingAttribute("FamilyLink")]
		public int FamilyLink
		{
			get 
			{
				return m_familyLink; 
			}
			set 
			{ 
				Dirty = true;
				m_familyLink = value; 
			}
		}

		/// <summary>
		/// Amount
		/// </summary>
		[ColumnMappingAttribute("Amount")]
		public decimal Amount
		{
			get 
			{
				return m_amount; 
			}
			set 
			{ 
				Dirty = true;
				m_amount = value; 
			}
		}


		/// <summary>
		/// CreateDate
		/// </summary>
		[ColumnMappingAttribute("CreateDate")]
		public DateTime CreateDate
		{
			get 
			{
				return m_createDate; 
			}
			set 
			{ 
				Dirty = true;
				m_createDate = value; 
			}
		}
		//================================================================
		public static EntityCollection LoadByPatId(int patId)
		{
			// Passing null makes LoadByPatIdEx open its own connection.
			return LoadByPatIdEx(null, patId);
		}

		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			if (con == null) 
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();	
			}
			// patId fills the single @PatId parameter, so the filter reads PatId = patId and every
			// late payment row for that patient comes back.
			return(con.GetEntities(typeof(LatePaymentRecord),"SelectByPatId", patId));
		}
	}
}
