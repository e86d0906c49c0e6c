/*
 * Maps rows of InsPayment_dat, one per insurance payment: patient, guarantor, payment type, date,
 * family link, amount, claim, check number and bank number, keyed by an AutoNumber PaymentId. Only
 * the PaymentId setter compares before writing, and every other setter sets Dirty on each
 * assignment, even of the value already held. Two filters select payments by patient or by claim.
 * The static loaders use the connection given, or create one when it is null.
 */
using System;
using Rallato.Common.Finance;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	[TableMapping("InsPayment_dat")]
    [DefineFilter("SelectByPatId", "PatId = ?", "@PatId")]
    [DefineFilter("SelectByClaimId", "ClaimId = ?", "@ClaimId")]
	public class InsPaymentRecord : Persistent
	{
		#region InsPaymentRecord Constructors

		public InsPaymentRecord()
		{
		}

		public InsPaymentRecord(int paymentId)
		{
			Load(paymentId);
		}

		#endregion InsPaymentRecord Constructors

		#region Local Member Data

		private int m_patId;
		private int m_paymentId;
		private int m_guarId;
		private short m_insPayType;
		private DateTime m_date;
		private int m_familyLink;
		private Decimal m_amount;
		private int m_claimId;
		private string m_checkNumber;
		private string m_bankNum;

		#endregion Local Member Data

		#region Local Properties

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { 
					Dirty = true;
					m_patId = value;
			      }
		}

		[ColumnMapping("PaymentId"), AutoNumber()]
		public int PaymentId
		{
			get { return m_paymentId; }
			set {
				if (m_paymentId != value)
				{
					// A key change sets KeyValueChanged as well, and only when the value differs.
					KeyValueChanged = true;
					Dirty = true;
					m_paymentId = value;
				}
			}
		}

		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set { 
					Dirty = true;
					m_guarId = value;
			      }
		}

		[ColumnMapping("InsPayType")]
		public short InsPayType
		{
			get { return m_insPayType; }
			set { 
					Dirty = true;
					m_insPayType = value;
			      }
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
			set { 
					Dirty = true;
					m_date = value;
			      }
		}

		[ColumnMapping("FamilyLink")]
		public int FamilyLink
		{
			get { return m_familyLink; }
			set { 
					Dirty = true;
					m_familyLink = value;
			      }
		}

		[ColumnMapping("Amount")]
		public Decimal Amount
		{
			get { return m_amount; }
			set { 
					// A decimal is assigned as is, with no rounding or sign check.
					Dirty = true;
					m_amount = value;
			      }
		}

		/// <summary>The claim this payment was posted to.</summary>
		[ColumnMapping("ClaimId")]
		public int ClaimId
		{
			get { return m_claimId; }
			set { 
					Dirty = true;
					m_claimId = value;
			      }
		}

		[ColumnMapping("CheckNumber")]
		public string CheckNumber
		{
			get { return m_checkNumber; }
			set { 
					Dirty = true;
					m_checkNumber = value;
			      }
		}

		/// <summary>Bank (branch) number of the check, as on the EOB batch.</summary>
		[ColumnMapping("BankNum")]
		public string BankNum
		{
			get { return m_bankNum; }
			set { 
					Dirty = true;
					m_bankNum = value;
			      }
		}

		/// <summary>
		/// Method form of BankNum that returns the same field and does not touch Dirty.
		/// </summary>
		public string BankNumber()
		{
			return m_bankNum;
		}

		#endregion Local Properties

        #region Local 'Static' Methods

        public static EntityCollection LoadByPatId(int patId)
        {
            // Passes null so that LoadByPatIdEx creates its own connection.
            return LoadByPatIdEx(null, patId);
        }

        /// <summary>The same through con, as the newer callers call it.</summary>
        public static EntityCollection LoadByPatId(Connection con, int id)
        {
            // Runs the same query as the one-argument overload, and a null con still falls back to
            // a new connection inside LoadByPatIdEx.
            return LoadByPatIdEx(con, id);
        }

        public static EntityCollection LoadByPatIdEx(Connection con, int patId)
        {
            // A null con is replaced by a connection made for this call only. A non-null one is
            // used as given and is not closed here.
            if (con == null)
            {
                Manager man = new Manager();
                con = man.CreateConnection();
            }

            // The filter name must match the SelectByPatId DefineFilter on the class, and patId
            // fills its single placeholder.
            return con.GetEntities(typeof(InsPaymentRecord), "SelectByPatId", patId);
        }

        /// <summary>
        /// Every payment posted to the claim; when con is null, a connection is created for this
        /// call only.
        /// </summary>
        public static EntityCollection<InsPaymentRecord> LoadByClaimId(Connection con, int claimId)
        {
            if (con == null)
            {
                Manager man = new Manager();
                con = man.CreateConnection();
            }

            // The filter name must match the SelectByClaimId DefineFilter, and claimId fills its
            // placeholder.
            return con.GetEntities(typeof(InsPaymentRecord), "SelectByClaimId", claimId);
        }

        #endregion Local 'Static' Methods
    }
}
