namespace Rallato.PORep.Misc.Guestimate
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using Rallato.Common;


	/// <summary>Procedure record used for guestimates.
	/// </summary>
	[
		TableMapping("Procedure_dat"),
		DefineFilter("GetProceduresByGuarAndDate", "GuarId = ? AND Date = ? AND ChartStatus = 102", 
			new string[] {"@GuarId", "@Date"}),
		DefineFilter("GetProceduresByCaseId", "PatId = ? AND TxCaseId = ?",
			new string[] {"@PatId", "@TxCaseId"}),
		DefineFilter("GetTxByGuar", "GuarId = ? AND (ChartStatus = 105 OR ChartStatus = 112 OR ChartStatus = 106 OR ChartStatus = 107)",
			"@GuarId"),
		DefineFilter("GetProceduresByClaimId", "ClaimId = ?", 
			"@ClaimId")
	]
	public class GuesProcedureRecord : Persistent
	{

		#region Instance Variables 

		private int					m_patId;
		private int					m_procedureId;
		private	int					m_guarId;
		private short				m_chartStatus;
		private	EPreAuthStatus		m_authStatus;
		private	DateTime			m_date;
		private int					m_procCodeId;
		private	int					m_claimId;
		private decimal				m_AmtPInsPaid;
		private decimal				m_AmtSInsPaid;
		private	EPreAuthStatus		m_authStatus2;
		private decimal				m_amount;
		private decimal				m_prPreAuthAmt;
		private DateTime			m_createDate;
		private short				m_scPreAuthDollars;
		private short				m_scPreAuthCents;
		private short				m_rangeStart;
		private bool				m_donotBillIns;
		private string				m_adaCode;
		private int					m_txCaseId;
		private short				m_txCaseVistNumber;

		#endregion

		#region Construction

		/// <summary>Default constructor.
		/// </summary>
		public GuesProcedureRecord()
		{
		}

		#endregion
		
		#region Properties 

		#region Column Mapped

		/// <summary>patient Id.
		/// </summary>
		[
			ColumnMapping("PatId")
		]
		public int	PatId
		{
			get { return m_patId; }
			set 
			{ 
				// Unlike the guarded setters, this one marks the record dirty even when the value
				// has not changed. Several setters in this class do the same.
				Dirty = true;
				m_patId = value; 
			}
		}

		/// <summary>procedure Id.
		/// </summary>
		[
			ColumnMapping("ProcedureId"),
			AutoNumber
		]
		public int ProcedureId
		{
			get { return m_procedureId; }
			set 
			{ 
				if (m_procedureId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_procedureId = value;
				}
			}
		}

		/// <summary>guarantor id.
		/// </summary>
		[
			ColumnMapping("GuarId")
		]
		public int	GuarId
		{
			get { return m_guarId; }
			set 
			{ 
				Dirty = true;
				m_guarId = value; 
			}
		}

		/// <summary>chart status.
		/// </summary>
		[
			ColumnMapping("ChartStatus")
		]
		public short	ChartStatus
		{
			get { return m_chartStatus; }
			set 
			{ 
				Dirty = true;
				m_chartStatus = value; 
			}
		}

		/// <summary>preauth status.
		/// </summary>
		[
			ColumnMapping("AuthStatus")
		]
		public EPreAuthStatus	AuthStatus
		{
			get { return m_authStatus; }
			set 
			{
				if(m_authStatus != value)
				{
					Dirty = true;
					m_authStatus = value; 
				}
			}
		}

		/// <summary>procedure date.
		/// </summary>
		[
			ColumnMapping("Date")
		]
		public DateTime	Date
		{
			get { return m_date; }
			set 
			{ 
				Dirty = true;
				m_date = value; 
			}
		}

		/// <summary>procedure code Id.
		/// </summary>
		[
			ColumnMapping("ProcCodeId"),
			ForeignKey("PROC_CO2_DAT", "CodeId")
		]
		public	int	ProcCodeId
		{
			get { return m_procCodeId; }
			set 
			{
				Dirty = true;
				m_procCodeId = value; 
			}
		}

		/// <summary>claim Id.
		/// </summary>
		[
			ColumnMapping("ClaimId")
		]
		public	int ClaimId
		{
			get { return m_claimId; }
			set 
			{ 
				Dirty = true;
				m_claimId = value; 
			}
		}

		/// <summary>ada code.
		/// </summary>
		[
			ForeignColumn("PROC_CO2_DAT","ADACode", "CodeId")
		]
		public	string AdaCode
		{
			// This is filled from the joined procedure-code row through ProcCodeId. Setting it
			// does not mark the record dirty.
			get { return m_adaCode; }
			set { m_adaCode = value; }
		}

		/// <summary>amount paid by primary insurance.
		/// </summary>
		public decimal	AmtPInsPaid
		{
			// Not column-mapped, so this value is never loaded or saved by the persistence layer.
			// It is only carried in memory, for example through smartClone. The same applies to
			// AmtSInsPaid.
			get { return m_AmtPInsPaid; }
			set { m_AmtPInsPaid = value; }
		}

		/// <summary>amount paid by secondary insurance.
		/// </summary>
		public decimal	AmtSInsPaid
		{
			get { return m_AmtSInsPaid; }
			set { m_AmtSInsPaid = value; }
		}

		/// <summary>amount column.
		/// </summary>
		[
			ColumnMapping("Amount")
		]
		public decimal	Amount
		{
			get { return m_amount; }
			set 
			{ 
				Dirty = true;
				m_amount = value; 
			}
		}
		/// <summary>preferred preauth amount.
		/// </summary>
		[
			ColumnMapping("PrPreAuthAmt")
		]
		public decimal PrPreAuthAmt
		{
			get{ return m_prPreAuthAmt; }
			set
			{
				Dirty = true;
				m_prPreAuthAmt = value;
			}
		}

		/// <summary>procedure create date.
		/// </summary>
		[
			ColumnMapping("CreateDate")
		]
		public DateTime CreateDate
		{
			get{ return m_createDate; }
			set
			{
				Dirty = true;
				m_createDate = value;
			}
		}

		/// <summary>secondary preauth amount.
		/// </summary>
		public decimal ScPreAuthAmt
		{
			get
			{ 
				// The secondary pre-authorisation amount is stored as two short columns, whole
				// dollars and cents. For example, 12 dollars and 34 cents reads back as 12.34.
				decimal retVal = new decimal(ScPreAuthDollars);
				if(ScPreAuthCents != 0)
					retVal +=  new decimal(ScPreAuthCents) / new decimal(100);
				return retVal;
			}
			set
			{
				// Convert.ToInt16 rounds to the nearest value, with halves going to even, instead
				// of truncating. So 12.75 stores 13 dollars and then -25 cents, which still reads
				// back as 12.75. Amounts outside the range of a short throw OverflowException, and
				// any fraction finer than a cent is rounded.
				ScPreAuthDollars = Convert.ToInt16(value);
				ScPreAuthCents = Convert.ToInt16((value - ScPreAuthDollars) * new decimal(100));
			}
		}

		/// <summary>secondary preauth amount dollars.
		/// </summary>
		[
			ColumnMapping("ScPreAuthDollars")
		]
		public short ScPreAuthDollars
		{
			get{ return m_scPreAuthDollars; }
			set
			{
				Dirty = true;
				m_scPreAuthDollars = value;
				}
		}

		/// <summary>secondary preauth amount cents.
		/// </summary>
		[
			ColumnMapping("ScPreAuthCents")
		]
		public short ScPreAuthCents
		{
			get{ return m_scPreAuthCents; }
			set
			{
				Dirty = true;
				m_scPreAuthCents = value;
			}
		}

		/// <summary>secondary preauth status.
		/// </summary>
		[
			ColumnMapping("AuthStatus2")
		]
		public EPreAuthStatus AuthStatus2
		{
			get { return m_authStatus2; }
			set 
			{
				if (m_authStatus2 != value)
				{
					Dirty = true;
					m_authStatus2 = value; 
				}
			}
		}

		/// <summary>Fee range start.
		/// </summary>
		[
			ColumnMapping("RangeStart")
		]
		public short RangeStart
		{
			get { return m_rangeStart; }
			set 
			{
				if (m_rangeStart != value)
				{
					Dirty = true;
					m_rangeStart = value; 
				}
			}
		}

		/// <summary>Whether to not bill incurance.
		/// </summary>
		[
			ColumnMapping("DonotBillIns")
		]
		public bool DonotBillIns
		{
			get { return m_donotBillIns; }
			set 
			{ 
				Dirty = true;
				m_donotBillIns = value; 
			}
		}


		/// <summary>Tx case Id.
		/// </summary>
		[
			ColumnMapping("TxCaseId")
		]
		public int TxCaseId
		{
			get { return m_txCaseId; }
			set 
			{
				if (m_txCaseId != value)
				{
					Dirty = true;
					m_txCaseId = value;
				}
			}
		}

		/// <summary>Tx cast visit number.
		/// </summary>
		[
			ColumnMapping("TxCaseVistNumber")
		]
		public short TxCaseVistNumber
		{
			get { return m_txCaseVistNumber; }
			set 
			{
				if (m_txCaseVistNumber != value)
				{
					Dirty = true;
					m_txCaseVistNumber = value;
				}
			}
		}


		#endregion

		#endregion

		#region Public Instance Methods

		/// <summary>Create an GuesProcedureRecord that's a simple copy of the one passed in
		///	but that -only- has the minimum fields set for this to be compatible with
		/// guestimate and smart clones.
		///	the procedure record which would be comming from another db like the Rp or PDP
		///	is a smaller version or an old version than the one found in this application.
		///	to maintain compatibility and allow clones not to be created by this guestimate app
		///	we give them very specific barely acceptable fields.
		/// </summary>
		/// <param name="proc">Guesestimate procedure record.</param>
		/// <returns>Copy of Guesestimating procedure record.</returns>
		public GuesProcedureRecord smartClone(GuesProcedureRecord proc)
		{
			// The copy leaves out AuthStatus, AuthStatus2, RangeStart, TxCaseId and
			// TxCaseVistNumber, so they keep their defaults. The key is copied through the
			// ProcedureId setter, which flags a key change on the new object. The method does not
			// use the instance it is called on.
			GuesProcedureRecord temp = new GuesProcedureRecord();
			temp.PatId = proc.PatId;
			temp.ProcedureId = proc.ProcedureId;
			temp.GuarId = proc.GuarId;
			temp.ChartStatus = proc.ChartStatus;
			temp.Date = proc.Date;
			temp.ProcCodeId = proc.ProcCodeId;
			temp.ClaimId = proc.ClaimId;
			temp.AmtPInsPaid = proc.AmtPInsPaid;
			temp.AmtSInsPaid = proc.AmtSInsPaid;
			temp.Amount = proc.Amount;
			temp.PrPreAuthAmt = proc.PrPreAuthAmt;
			temp.CreateDate = proc.CreateDate;
			temp.ScPreAuthDollars = proc.ScPreAuthDollars;
			temp.ScPreAuthCents = proc.ScPreAuthCents;
			temp.DonotBillIns = proc.DonotBillIns;
			temp.AdaCode = proc.AdaCode;
			return temp;
		}
		#endregion

		#region Public Static Methods

		/// <summary>Loads procedures by claim for a bill.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="ClaimId">an existing claim Id.</param>
		/// <returns>a collection of procedures that relate to the given bill/claim.</returns>
		public static EntityCollection GetProceduresByClaimId(Connection con, int ClaimId)
		{
			// Unlike the other loaders, this one has no fallback for a null connection, so the
			// caller must supply one.
			return  con.GetEntities(typeof(GuesProcedureRecord), "GetProceduresByClaimId",
				ClaimId);
		}

		/// <summary>Loads procedures by guarantor and date.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="GuarId">a guarantor Id.</param>
		/// <param name="Date">the date to filter on.</param>
		/// <returns>a collection of procedures that relate to the given guarantor and date.</returns>
		public static EntityCollection GetProceduresByGuarAndDate(Connection con, int GuarId, DateTime Date)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			// Only procedures whose ChartStatus is 102 are returned, because of the filter
			// definition.
			return con.GetEntities(typeof(GuesProcedureRecord), "GetProceduresByGuarAndDate", GuarId, Date);
		}

		/// <summary>Loads procedures by case.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="PatientId">a patient Id.</param>
		/// <param name="TxCaseId">a treatment case Id.</param>
		/// <returns>a collection of procedures that are tied to the given case.</returns>
		public static EntityCollection GetProceduresByCaseId(Connection con, int PatientId, int TxCaseId)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return con.GetEntities(typeof(GuesProcedureRecord), 
				"GetProceduresByCaseId", PatientId, TxCaseId);
		}

		/// <summary>Loads tx by guar.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="GuarId">a guarantor Id.</param>
		/// <returns>a collection of procedures tied to the given guarantor Id.</returns>
		public static EntityCollection GetTxByGuar(Connection con, int GuarId)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			// Only rows whose ChartStatus is 105, 106, 107 or 112 are returned.
			return con.GetEntities(typeof(GuesProcedureRecord), "GetTxByGuar", GuarId);
		}

		#endregion
	}
}
