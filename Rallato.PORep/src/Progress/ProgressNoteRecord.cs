/*
 * Holds three persistent record types. ProcedureRecord maps Procedure_dat, its nested
 * ProgressNoteRecord maps NotesProcProg_dat, and DiagnosticLogRecord maps Diag_Log_dat. Every
 * mapped setter marks the record Dirty only when the value changes, and key setters also set
 * KeyValueChanged. A ProcedureRecord caches its progress note, which has the same id as the
 * procedure. The note is filled lazily by Note, or ahead of time by a constructor, LoadNote or
 * LoadProgressNotes, and is dropped when ProcedureId changes or Load succeeds. The static loaders
 * run the named filters declared on the class and open their own connection when given none.
 */
namespace Rallato.PORep.Progress
{   

	using System;
    using Rallato.Persist;
    using Rallato.Persist.Core;
    using Rallato.Common.Referral;

    /// <summary>
    /// The loaders below look up each filter by this exact name string, and they pass their
    /// arguments in the order of the @ parameters listed after the clause.
    /// </summary>
    [TableMapping("Procedure_dat")]
    [DefineFilter("LoadForSpecificPatient", "PatId = ?", "@patientId")]
    [DefineFilter("LoadByChartSatusForSpecificPatient", "PatId = ? AND ChartStatus = ?", "@patientId", "@chartStatus")]
    [DefineFilter("LoadTXPlansForSpecificPatient", "PatId = ? AND (ChartStatus IN (105, 106, 107, 112))", "@patientId")]
    [DefineFilter("LoadAllByStatus", "ChartStatus = ?", "@chartStatus")]
    [DefineFilter("LoadAllByClaimId", "ClaimId = ?", "@claimId")]
    [DefineFilter("LoadAllByPreAuthId", "PreAuthId = ?", "@preAuthId")]
	public class ProcedureRecord: Persistent , ICloneable, Rallato.Common.Claims.IClaimProcedure
	{		
		private int m_patientId;
		private int m_procedureId;
		private int m_guarantorId;
		private EChartStatus m_chartStatus;
		private EPreAuthStatus m_authStatus;
		private DateTime m_date;
		private int m_procCodeId;
		private int m_preAuthId;
		private int m_claimId;
		/// <summary>
		/// Backs TxCaseVistNumber; the field name differs from the column name.
		/// </summary>
		private short m_orderX;
		private string m_providerId;
		private bool m_history; 
		private EPreAuthStatus m_authStatus2;
		private decimal m_amount;
		private decimal m_prInsPaidAmt;
		private decimal m_scInsPaidAmt;
		private decimal m_prPreAuthAmt;
		private DateTime m_createDate;
		private short m_scPreAuthDollars;
		private bool m_paintFlag;
		private short m_scPreAuthCents;
		private decimal m_materialCost;
		private decimal m_labExpense;
		private Rallato.Common.Claims.ECDAReason m_cDAReason;
        private Rallato.Common.Claims.ECDALabCode m_cDALabCode;
		private ERallatoToothNumber m_rangeStart;
		private ERallatoToothNumber m_rangeEnd;
		private string m_surface;
		private short m_mesial;
		private bool m_occlusal;
		private bool m_distal;
		private bool m_lingual;
		private bool m_facial;
		private bool m_classFive;
		private DateTime m_tpDate;
		private bool m_procHasMedXCode;
		/// <summary>
		/// m_sR keeps only the low byte of SurfaceRestorationFlags, and m_SR_FlagEx (below) keeps
		/// the remaining bits; the two are recombined by that property.
		/// </summary>
		private short m_sR;
		private bool m_donotBillIns;
		private bool m_diagnostic;
		private int m_referralId;
		private int m_SR_FlagEx;
		private EProviderReferralType m_referralType;
		private int m_txCaseId;
		private int m_txCaseColor;
		private short m_txCasePosition;
		/// <summary>
		/// Cached note for this procedure, keyed by ProcedureId. Null means not loaded yet, and the
		/// ProcedureId setter and Load reset it to null.
		/// </summary>
		private ProgressNoteRecord m_procedureNote;

        public ProcedureRecord()
		{
        }

        /// <summary>
        /// Loads through the instance Load without a caller's connection; use the connection
        /// overload to read within a caller's connection.
        /// </summary>
        public ProcedureRecord( int procedureId )
        {
            Load( procedureId );
        }

        /// <summary>
        /// Reads the row on the caller's connection; the note cache stays empty until Note or
        /// LoadNote is used.
        /// </summary>
        public ProcedureRecord( Rallato.Persist.Common.IConnection con, int procedureId )
        {
            Load<ProcedureRecord>( procedureId, con );
        }

        /// <summary>
        /// With loadNote the progress note is read at once, on the same connection.
        /// </summary>
        public ProcedureRecord( Rallato.Persist.Common.IConnection con, int procedureId, bool loadNote ) : this( con, procedureId )
        {
            // A zero ProcedureId after loading skips the note read, so no note query is made for
            // id 0. Otherwise the note is fetched with the same id on the same connection.
            if ( loadNote && ProcedureId != 0 )
            {
                m_procedureNote = new ProgressNoteRecord();
                m_procedureNote.Load<ProgressNoteRecord>( procedureId, con );
            }
        }

		/// <summary>
		/// What kind of ledger entry a procedure-log row is (procedure, insurance payment,
		/// adjustment, finance or late charge).
		/// </summary>
		[ColumnMapping("ProcedureClass")]
		public byte ProcedureClass
		{
			get { return m_procedureClass; }
			set { if ( m_procedureClass != value ) { Dirty = true; m_procedureClass = value; } }
		}
		private byte m_procedureClass;

		[ColumnMapping("PatId")]
		public int PatientId
		{
			get { return m_patientId; }
			set { if ( m_patientId != value ) { Dirty = true;  m_patientId = value; } }
		}

		[AutoNumber()][ColumnMapping("ProcedureId")]
		public int ProcedureId
		{
			get { return m_procedureId; }
			set { 
				// A new id means the cached note belongs to another procedure. Clearing it makes
				// the next Note read fetch the note for the new id.
				if ( m_procedureId != value ) 
				{ 
					if(m_procedureNote != null) 
					{
						m_procedureNote = null;
					}
					KeyValueChanged = true;
					Dirty = true;
					m_procedureId = value; 
				} 
			}
		}

		[ColumnMapping("GuarId")]
		public int GuarantorId
		{
			get { return m_guarantorId; }
			set { if ( m_guarantorId != value ) { Dirty = true;  m_guarantorId = value; } }
		}

		[ColumnMapping("ChartStatus")]
		public EChartStatus ChartStatus
		{
			get { return m_chartStatus; }
			set { if ( m_chartStatus != value ) { Dirty = true; m_chartStatus = value; } }
		}

		[ColumnMapping("AuthStatus")]
		public EPreAuthStatus AuthStatus
		{
			get { return m_authStatus; }
			set { if ( m_authStatus != value ) { Dirty = true; m_authStatus = value; } }
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
			set { if ( m_date != value ) { Dirty = true;  m_date = value; } }
		}

		[ColumnMapping("ProcCodeId")]
		public int ProcCodeId
		{
			get { return m_procCodeId; }
			set { if ( m_procCodeId != value ) { Dirty = true;  m_procCodeId = value; } }
		}

		[ColumnMapping("PreAuthId")]
		public int PreAuthId
		{
			get { return m_preAuthId; }
			set { if ( m_preAuthId != value ) { Dirty = true;  m_preAuthId = value; } }
		}

		[ColumnMapping("ClaimId")]
		public int ClaimId
		{
			get { return m_claimId; }
			set { if ( m_claimId != value ) { Dirty = true;  m_claimId = value; } }
		}

		[ColumnMapping("TxCaseVistNumber")]
		public short TxCaseVistNumber
		{
			get { return m_orderX; }
			set { if ( m_orderX != value ) { Dirty = true;  m_orderX = value; } }
		}

		[ColumnMapping( "ProviderId" )]
		public string ProviderId
		{
			get { return m_providerId; }
			set { if ( m_providerId != value ) { Dirty = true;  m_providerId = value; } }
		}

		[ColumnMapping("History")]
		public bool History
		{
			get { return m_history; }
			set { if ( m_history != value ) { Dirty = true;  m_history = value; } }
		}

		[ColumnMapping("AuthStatus2")]
		public EPreAuthStatus AuthStatus2
		{
			get { return m_authStatus2; }
			set { if ( m_authStatus2 != value ) { Dirty = true; m_authStatus2 = value; } }
		}

		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get { return m_amount; }
			set { if ( m_amount != value ) { Dirty = true; m_amount = value; } }
		}

		/// <summary>
		/// Whether the entry pays down a payment agreement. Only a guarantor's payment does
		/// (TotalsRecord.ShouldAmountApplyToPayAgreement); no procedure-log row (procedure,
		/// insurance payment or write-off) is one, and the table has no column for it.
		/// </summary>
		public bool ApplyToPaymentAgreement
		{
			get { return false; }
		}


		[ColumnMapping("PrInsPaidAmt")]
		public decimal PrInsPaidAmt
		{
			get { return m_prInsPaidAmt; }
			set { if ( m_prInsPaidAmt != value ) { Dirty = true; m_prInsPaidAmt = value; } }
		}

		[ColumnMapping("ScInsPaidAmt")]
		public decimal ScInsPaidAmt
		{
			get { return m_scInsPaidAmt; }
			set { if ( m_scInsPaidAmt != value ) { Dirty = true; m_scInsPaidAmt = value; } }
		}

		[ColumnMapping("PrPreAuthAmt")]
		public decimal PrPreAuthAmt
		{
			get { return m_prPreAuthAmt; }
			set { if ( m_prPreAuthAmt != value ) { Dirty = true; m_prPreAuthAmt = value; } }
		}

		[ColumnMapping("CreateDate")]
		public DateTime CreateDate
		{
			get { return m_createDate; }
			set { if ( m_createDate != value ) { Dirty = true; m_createDate = value; } }
		}

		/// <summary>
		/// Not mapped: the secondary pre-authorization amount is stored in two short columns,
		/// ScPreAuthDollars and ScPreAuthCents, and recombined here.
		/// </summary>
		public decimal ScPreAuthAmount
		{
			get
			{
				decimal retVal = new decimal( ScPreAuthDollars ); 
				// Example: 12 dollars and 34 cents gives 12 + 34/100 = 12.34. Negative cents are
				// added the same way.
				if(ScPreAuthCents != 0)
					retVal += (decimal)ScPreAuthCents / 100;
				return retVal;
			}
			set
			{
				// Convert.ToInt16 rounds to the nearest whole number, with ties going to even, and
				// throws OverflowException outside the short range. So 12.75 stores 13 dollars,
				// and the next line then stores -25 cents; the getter returns 13 - 0.25 = 12.75.
				ScPreAuthDollars = Convert.ToInt16(value);
				// Must run after the dollars are set, because it subtracts the stored dollars.
				// Digits past the cent are rounded away; for example, 12.345 gives 34.5 cents,
				// which becomes 34.
				ScPreAuthCents = Convert.ToInt16((value - ScPreAuthDollars) * 100);
			}
		}

		[ColumnMapping( "ScPreAuthDollars" )]
		public short ScPreAuthDollars
		{
			get { return m_scPreAuthDollars; }
			set { if ( m_scPreAuthDollars != value ) { Dirty = true;  m_scPreAuthDollars = value; } }
		}

		/// <summary>Set on a completed history record that has been invalidated.</summary>
		[ColumnMapping("PaintFlag")]
		public bool PaintFlag
		{
			get { return m_paintFlag; }
			set { if ( m_paintFlag != value ) { Dirty = true;  m_paintFlag = value; } }
		}


		[ColumnMapping("ScPreAuthCents")]
		public short ScPreAuthCents
		{
			get { return m_scPreAuthCents; }
			set { if ( m_scPreAuthCents != value ) { Dirty = true; m_scPreAuthCents = value; } }
		}

		[ColumnMapping("MaterialCost")]
		public decimal MaterialCost
		{
			get { return m_materialCost; }
			set { if ( m_materialCost != value ) { Dirty = true; m_materialCost = value; } }
		}

		[ColumnMapping("LabExpense")]
		public decimal LabExpense
		{
			get { return m_labExpense; }
			set { if ( m_labExpense != value ) { Dirty = true; m_labExpense = value; } }
		}

		[ColumnMapping("CDAReason")]
		public Rallato.Common.Claims.ECDAReason CDAReason
		{
			get { return m_cDAReason; }
			set { if ( m_cDAReason != value ) { Dirty = true;  m_cDAReason = value; } }
		}

        [ColumnMapping("CDALabCode")]
        public Rallato.Common.Claims.ECDALabCode CDALabCode
        {
            get { return m_cDALabCode; }
            set { if (m_cDALabCode != value) { Dirty = true; m_cDALabCode = value; } }
        }

        /// <summary>The second laboratory code and fee a CDA claim line carries.</summary>
        [ColumnMapping("CDALabCode2")]
        public Rallato.Common.Claims.ECDALabCode CDALabCode2
        {
            get { return m_cDALabCode2; }
            set { if (m_cDALabCode2 != value) { Dirty = true; m_cDALabCode2 = value; } }
        }
        /// <summary>
        /// Declared beside its property; Clone copies it together with the other fields.
        /// </summary>
        private Rallato.Common.Claims.ECDALabCode m_cDALabCode2;

        [ColumnMapping("LabFee2")]
        public decimal LabFee2
        {
            get { return m_labFee2; }
            set { if (m_labFee2 != value) { Dirty = true; m_labFee2 = value; } }
        }
        private decimal m_labFee2;

        /// <summary>Completing the procedure leaves the patient's last-visit date alone.</summary>
        [ColumnMapping("DoNotSetLastVisit")]
        public bool DoNotSetLastVisit
        {
            get { return m_doNotSetLastVisit; }
            set { if (m_doNotSetLastVisit != value) { Dirty = true; m_doNotSetLastVisit = value; } }
        }
        private bool m_doNotSetLastVisit;

        /// <summary>1 when the procedure needs the dates its work started and was completed.</summary>
        [ColumnMapping("WorkDatesRequired")]
        public byte WorkStartAndCompleteDatesRequired
        {
            get { return m_workDatesRequired; }
            set { if (m_workDatesRequired != value) { Dirty = true; m_workDatesRequired = value; } }
        }
        private byte m_workDatesRequired;

        [ColumnMapping("WorkStartedDate")]
        public DateTime WorkStartedDate
        {
            get { return m_workStartedDate; }
            set { if (m_workStartedDate != value) { Dirty = true; m_workStartedDate = value; } }
        }
        private DateTime m_workStartedDate;

        [ColumnMapping("WorkCompletedDate")]
        public DateTime WorkCompletedDate
        {
            get { return m_workCompletedDate; }
            set { if (m_workCompletedDate != value) { Dirty = true; m_workCompletedDate = value; } }
        }
        private DateTime m_workCompletedDate;

		[ColumnMapping("RangeStart")]
		public ERallatoToothNumber RangeStart
		{
            get { return m_rangeStart; }
            set { if (m_rangeStart != value) { Dirty = true; m_rangeStart = value; } }
		}

		[ColumnMapping("RangeEnd")]
		public ERallatoToothNumber RangeEnd
		{
            get { return m_rangeEnd; }
            set { if (m_rangeEnd != value) { Dirty = true; m_rangeEnd = value; } }
		}

		[ColumnMapping("Surface")]
		public string Surface
		{
			get { return m_surface; }
			set { if ( m_surface != value ) { Dirty = true;  m_surface = value; } }
		}

		/// <summary>
		/// The characters of Surface as numbers (a range procedure keeps its tooth pairs there),
		/// padded with zeros to an even length of at least two, so a reader of pairs meets a zero.
		/// </summary>
		public int[] SurfaceArray
		{
			get
			{
				// A null Surface is read as empty, so it gives the minimum array of two zeros.
				string s = m_surface ?? string.Empty;
				// The length is rounded up to even with a minimum of 2. Examples: 0 characters
				// gives 2, 3 characters gives 4, and 4 characters gives 4.
				int[] values = new int[Math.Max(2, (s.Length + 1) & ~1)];
				for ( int i = 0; i < s.Length; i++ )
					values[i] = s[i];
				return values;
			}
		}

		[ColumnMapping("Mesial")]
		public short Mesial
		{
			get { return m_mesial; }
			set { if ( m_mesial != value ) { Dirty = true;  m_mesial = value; } }
		}

		[ColumnMapping("Occlusal")]
		public bool Occlusal
		{
			get { return m_occlusal; }
			set { if ( m_occlusal != value ) { Dirty = true; m_occlusal = value; } }
		}

		[ColumnMapping("Distal")]
		public bool Distal
		{
			get { return m_distal; }
			set { if ( m_distal != value ) { Dirty = true; m_distal = value; } }
		}

		[ColumnMapping("Lingual")]
		public bool Lingual
		{
			get { return m_lingual; }
			set { if ( m_lingual != value ) { Dirty = true; m_lingual = value; } }
		}

		[ColumnMapping("Facial")]
		public bool Facial
		{
			get { return m_facial; }
			set { if ( m_facial != value ) { Dirty = true; m_facial = value; } }
		}

		[ColumnMapping("ClassFive")]
		public bool ClassFive
		{
			get { return m_classFive; }
			set { if ( m_classFive != value ) { Dirty = true;  m_classFive = value; } }
		}

		[ColumnMapping("TpDate")]
		public DateTime TpDate
		{
			get { return m_tpDate; }
			set { if ( m_tpDate != value ) { Dirty = true;  m_tpDate = value; } }
		}

		[ColumnMapping("ProcHasMedXCode")]
		public bool ProcHasMedXCode
		{
			get { return m_procHasMedXCode; }
			set { if ( m_procHasMedXCode != value ) { Dirty = true;  m_procHasMedXCode = value; } }
		}

		/// <summary>
		/// Holds the low byte of SurfaceRestorationFlags; read and write those flags through that
		/// property so both columns stay consistent.
		/// </summary>
		[ColumnMapping("SR")]
		public short DO_NOT_USE_THIS_SR
		{
			get { return m_sR; }
			set { if ( m_sR != value ) { Dirty = true; m_sR = value; } }
		}

		[ColumnMapping("DonotBillIns")]
		public bool DonotBillIns
		{
			get { return m_donotBillIns; }
			set { if ( m_donotBillIns != value ) { Dirty = true; m_donotBillIns = value; } }
		}

		[ColumnMapping("Diagnostic")]
		public bool Diagnostic
		{
			get { return m_diagnostic; }
			set { if ( m_diagnostic != value ) { Dirty = true; m_diagnostic = value; } }
		}

		[ColumnMapping("ReferralId")]
		public int ReferralId
		{
			get { return m_referralId; }
			set { if ( m_referralId != value ) { Dirty = true; m_referralId = value; } }
		}

		[ColumnMapping("ReferralType")]
		public EProviderReferralType ReferralType
		{
			get { return m_referralType; }
			set { if ( m_referralType != value ) { Dirty = true; m_referralType = value; } }
		}

		/// <summary>
		/// Holds the bits above the low byte of SurfaceRestorationFlags.
		/// </summary>
		[ColumnMapping("SR_FlagEx")]
		public int DO_NOT_USE_THIS_SR_FlagEx
		{
			get { return m_SR_FlagEx; }
            set { if (m_SR_FlagEx != value) { Dirty = true; m_SR_FlagEx = value; } }
		}

		[ColumnMapping("TxCaseId")]
		public int TxCaseId
		{
			get { return m_txCaseId; }
			set { if ( m_txCaseId != value ) { Dirty = true; m_txCaseId = value; } }

		}

		[ColumnMapping("TxCasePosition")]
		public short TxCasePosition
		{
			get { return m_txCasePosition; }
			set { if ( m_txCasePosition != value ) { Dirty = true; m_txCasePosition = value; } }
		}

		/// <summary>
		/// True only for the Existing and ExistingOther chart statuses.
		/// </summary>
		public bool IsExistingWork
		{
			get {
				if ( ChartStatus == EChartStatus.Existing || ChartStatus == EChartStatus.ExistingOther )
					return true;
				return false;
			}
		}

        /// <summary>
        /// Opens a new connection through a new Manager on each call and reads every row of the
        /// table with no filter.
        /// </summary>
        public static EntityCollection LoadAll()
        {
            Manager man = new Manager();
            Connection con = man.CreateConnection();
            return con.GetEntities(typeof(ProcedureRecord));
        }

		public string Note
		{
			get
			{				
				// Lazy load on first read. It uses ProgressNoteRecord(int), which loads without a
				// caller's connection, and it returns Text as stored, which may be null.
				if(m_procedureNote == null)
				{					
					m_procedureNote = new ProgressNoteRecord(ProcedureId);
				}
				return m_procedureNote.Text;
			}
		}

		public static EntityCollection LoadAllForPatient( int patientId )
		{
			return LoadAllForPatient( null, patientId );
		}

		public static EntityCollection LoadAllForPatient( Connection con, int patientId )
		{
            // A null connection is replaced by a new one from a new Manager, so callers may omit
            // it. The other loaders below follow the same pattern.
            if ( con == null )
            {
                Manager man = new Manager( );
                con = man.CreateConnection( );
            }

            return con.GetEntities( typeof( ProcedureRecord ), "LoadForSpecificPatient", patientId );			
		}

		public static EntityCollection LoadByChartStatusForPatient( Connection con, int patientId, EChartStatus estatus )
		{
			if(con == null)
			{
                Manager man = new Manager( );
                con = man.CreateConnection( );
			}
			
			// The filter name must match the DefineFilter string exactly, including its spelling;
			// the patient id and status fill the two placeholders in that order.
			return con.GetEntities( typeof( ProcedureRecord ), "LoadByChartSatusForSpecificPatient", patientId, estatus );			
		}

		public static EntityCollection LoadAllTxPlansForPatient(Connection con, int patientId)
		{
			if(con == null)
			{
                Manager man = new Manager( );
                con = man.CreateConnection( );
			}

            // The set of chart statuses that count as treatment plans is fixed in the filter
            // clause on the class, not here.
            return con.GetEntities( typeof( ProcedureRecord ), "LoadTXPlansForSpecificPatient", new object[]{patientId} );			
		}

		public static EntityCollection LoadAllByChartStatus(Connection con, EChartStatus chartStatus)
		{
			if(con == null)
			{
                Manager man = new Manager( );
                con = man.CreateConnection( );
			}

			return con.GetEntities( typeof( ProcedureRecord ), "LoadAllByStatus", new object[] { chartStatus });			
		}

		/// <summary>
		/// Fills the note cache of every record in the collection through one connection, so later
		/// Note reads make no extra round trips. Records that already hold a note are left alone.
		/// The connection must not be null, and the method always returns true.
		/// </summary>
		/// <summary>
		/// The procedures billed on a claim.
		/// </summary>
		public static EntityCollection<ProcedureRecord> LoadAllByClaimId( Rallato.Persist.Common.IConnection con, int claimId )
		{
			// The filter name must match the DefineFilter entry on the class; unlike the loaders
			// above, this has no fallback for a null connection.
			return EntityCollection<ProcedureRecord>.LoadByFilter( con, "LoadAllByClaimId", claimId );
		}

		/// <summary>
		/// The procedures of a pre-authorization.
		/// </summary>
		public static EntityCollection<ProcedureRecord> LoadAllByPreAuthId( Rallato.Persist.Common.IConnection con, int preAuthId )
		{
			return EntityCollection<ProcedureRecord>.LoadByFilter( con, "LoadAllByPreAuthId", preAuthId );
		}

		/// <summary>Reads the progress note of each procedure that has none loaded yet.</summary>
		public static bool LoadProgressNotes( Rallato.Persist.Common.IConnection con, EntityCollection<ProcedureRecord> procedureCollection )
		{
			// Makes one note read per record that has no cached note, all on the given connection.
			foreach ( ProcedureRecord rec in procedureCollection )
				rec.LoadNote( con );
			return true;
		}

		/// <summary>Reads the progress note on the connection unless it is loaded already.</summary>
		public void LoadNote( Rallato.Persist.Common.IConnection con )
		{
			// Only an empty cache triggers a read, so calling this repeatedly is cheap after the
			// first time.
			if ( m_procedureNote == null )
			{
				// The note is assigned only after Load returns, so if Load throws, the cache stays
				// null and a later call tries again.
				ProgressNoteRecord note = new ProgressNoteRecord();
				note.Load<ProgressNoteRecord>( ProcedureId, con );
				m_procedureNote = note;
			}
		}

		/// <summary>
		/// Every element is cast to ProcedureRecord, so a collection holding any other type throws
		/// InvalidCastException. Like the generic overload, it returns true whatever it loads.
		/// </summary>
		public static bool LoadProgressNotes( Connection con, EntityCollection procedureCollection )
		{
            foreach ( ProcedureRecord rec in procedureCollection )
			{
				if(rec.m_procedureNote == null)
				{
					// If GetEntity returns null, the cache stays null and the Note getter will
					// attempt its own load later.
					rec.m_procedureNote = (ProgressNoteRecord)con.GetEntity( typeof ( ProgressNoteRecord ), rec.ProcedureId );
				}
			}
            return true;
		}

		/// <summary>
		/// Wraps the base Load so that a successful reload also drops the cached note, which may
		/// belong to the previous contents of the record.
		/// </summary>
		public bool Load( Object key )
		{
            if ( base.Load( key ) )
            {
                // A failed load returns false and keeps the cache as it was.
                m_procedureNote = null;
                return true;
            }
            return false;
		}

        /// <summary>
        /// Not mapped: this joins the SR and SR_FlagEx columns into one flag value.
        /// </summary>
        public SurfaceRestorationFlags SurfaceRestorationFlags
        {
            // Example: m_sR = 0x05 and m_SR_FlagEx = 0x0300 give 0x0305. The getter relies on m_sR
            // holding only low-byte bits, as the setter stores them.
            get { return (SurfaceRestorationFlags)((ushort)m_sR | m_SR_FlagEx); }
            set { 
                // This marks the record Dirty even when the value is unchanged, and it writes the
                // fields directly rather than through the two mapped properties.
                Dirty = true; 
                // For 0x0305, this stores 0x05 here and 0x0300 in the next line.
                m_sR = (short)((int)value & 0x00FF);
                m_SR_FlagEx = (int)value & ~0x00FF;
            }
         }

		#region ICloneable Members

		/// <summary>
		/// Copies fields directly, so the setters never fire; any newly added field needs its own
		/// line here or the copy keeps the default value.
		/// </summary>
		public object Clone()
		{
			ProcedureRecord retVal = new ProcedureRecord();

			retVal.m_patientId = m_patientId;
			retVal.m_procedureId = m_procedureId;
			retVal.m_guarantorId = m_guarantorId;
			retVal.m_chartStatus = m_chartStatus;
			retVal.m_authStatus = m_authStatus;
			retVal.m_date = m_date;
			retVal.m_procCodeId = m_procCodeId;
			retVal.m_preAuthId = m_preAuthId;
			retVal.m_claimId = m_claimId;
			retVal.m_orderX = m_orderX;
			retVal.m_providerId = m_providerId;
			retVal.m_history = m_history;
			retVal.m_authStatus2 = m_authStatus2;
			retVal.m_amount = m_amount;
			retVal.m_prInsPaidAmt = m_prInsPaidAmt;
			retVal.m_scInsPaidAmt = m_scInsPaidAmt;
			retVal.m_prPreAuthAmt = m_prPreAuthAmt;
			retVal.m_createDate = m_createDate;
			retVal.m_scPreAuthDollars = m_scPreAuthDollars;
			retVal.m_paintFlag = m_paintFlag;
			retVal.m_scPreAuthCents = m_scPreAuthCents;
			retVal.m_materialCost = m_materialCost;
			retVal.m_labExpense = m_labExpense;
			retVal.m_cDAReason = m_cDAReason;
			retVal.m_cDALabCode = m_cDALabCode;
			retVal.m_rangeStart = m_rangeStart;
			retVal.m_rangeEnd = m_rangeEnd;
			retVal.m_surface = m_surface;
			retVal.m_mesial = m_mesial;
			retVal.m_occlusal = m_occlusal;
			retVal.m_distal = m_distal;
			retVal.m_lingual = m_lingual;
			retVal.m_facial = m_facial;
			retVal.m_classFive = m_classFive;
			retVal.m_tpDate = m_tpDate;
			retVal.m_procHasMedXCode = m_procHasMedXCode;
			retVal.m_sR = m_sR;
			retVal.m_donotBillIns = m_donotBillIns;
			retVal.m_diagnostic = m_diagnostic;
			retVal.m_referralId = m_referralId;
            retVal.m_SR_FlagEx = m_SR_FlagEx;
			retVal.m_referralType = m_referralType;
			retVal.m_txCaseId = m_txCaseId;
			retVal.m_txCaseColor = m_txCaseColor;
			retVal.m_txCasePosition = m_txCasePosition;
			retVal.m_cDALabCode2 = m_cDALabCode2;
			retVal.m_labFee2 = m_labFee2;
			retVal.m_doNotSetLastVisit = m_doNotSetLastVisit;
			retVal.m_workDatesRequired = m_workDatesRequired;
			retVal.m_workStartedDate = m_workStartedDate;
			retVal.m_workCompletedDate = m_workCompletedDate;
			if(m_procedureNote != null)
				retVal.m_procedureNote = (ProgressNoteRecord)m_procedureNote.Clone();
			// Copied last, after the field copies, so the clone reports the same change state as
			// the source and is saved the same way.
			retVal.Dirty = base.Dirty;
			retVal.KeyValueChanged = base.KeyValueChanged;
			return retVal;
		}

		#endregion

		/// <summary>
		/// Every record of this class carries a constant Type value of 1 through the attribute. Its
		/// NoteID equals the owning procedure's ProcedureId, which is how ProcedureRecord loads it.
		/// </summary>
		[TableMapping("NotesProcProg_dat")]
		[ConstantColumnParameter("Type", (short)1)]
		public class ProgressNoteRecord: Persistent ,ICloneable
		{		
			private int m_noteId;
			private string m_text;

			public ProgressNoteRecord()
			{								
			}

			/// <summary>
			/// Loads the note at once without a caller's connection; ProcedureRecord.Note passes
			/// its ProcedureId here.
			/// </summary>
			public ProgressNoteRecord( int noteId )
			{   
                Load( noteId );
			}

			[ColumnMapping("NoteID")][KeyColumn()]
			public int NoteId
			{
				get{ return m_noteId; }
				set{ if ( m_noteId != value ) { KeyValueChanged = true; Dirty = true;m_noteId = value; } }
			}
			
			[ColumnMapping("Text")]
			public string Text
			{
				get{ return m_text; }
				set{ if ( m_text != value ) { Dirty = true; m_text = value; } }
			}

            public static EntityCollection LoadAll()
            {
                Manager man = new Manager();
                Connection con = man.CreateConnection();
                return con.GetEntities(typeof(ProgressNoteRecord));
            }

			#region ICloneable Members

			/// <summary>
			/// Copies the id and text, then the Dirty and KeyValueChanged flags, so the copy has
			/// the same change state as the source.
			/// </summary>
			public object Clone()
			{
				ProgressNoteRecord retVal = new ProgressNoteRecord();
						
				retVal.m_noteId = m_noteId;
				retVal.m_text = m_text;

				retVal.Dirty = base.Dirty;
				retVal.KeyValueChanged = base.KeyValueChanged;
				return retVal;
			}

			#endregion
		}
	}

	/// <summary>
	/// Maps one Diag_Log_dat row per procedure, keyed by ProcId, with the claim, the patient and
	/// eight code strings.
	/// </summary>
	[TableMapping( "Diag_Log_dat" )]
	public class DiagnosticLogRecord : Persistent
	{		

		private int m_procId;
		private int m_claimId;
		private int m_patId;
		private string m_codes1;
		private string m_codes2;
		private string m_codes3;
		private string m_codes4;
		private string m_codes5;
		private string m_codes6;
		private string m_codes7;
		private string m_codes8;

		public DiagnosticLogRecord()
		{
		}

		/// <summary>
		/// Loads the row whose key is this procedure id.
		/// </summary>
		public DiagnosticLogRecord( int procId )
		{   
            Load( procId );
		}

		[ColumnMapping("ProcId")][KeyColumn()]
		public int ProcId
		{
			get{ return m_procId; }
			set{ if ( m_procId != value ) { KeyValueChanged = true; Dirty = true; m_procId = value; } }
		}

		[ColumnMapping("ClaimId")]
		public int ClaimId
		{
			get{ return m_claimId; }
			set{ if ( m_claimId != value ) { Dirty = true; m_claimId = value; } }
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get{ return m_patId; }
			set{ if ( m_patId != value ) { Dirty = true; m_patId = value; } }
		}

		[ColumnMapping("Codes1")]
		public string Codes1
		{
			get{ return m_codes1; }
			set{ if ( m_codes1 != value ) { Dirty = true; m_codes1 = value; } }
		}

		[ColumnMapping("Codes2")]
		public string Codes2
		{
			get{ return m_codes2; }
			set{ if ( m_codes2 != value ) { Dirty = true; m_codes2 = value; } }
		}

		[ColumnMapping("Codes3")]
		public string Codes3
		{
			get{ return m_codes3; }
			set{ if ( m_codes3 != value ) { Dirty = true; m_codes3 = value; } }
		}

		[ColumnMapping("Codes4")]
		public string Codes4
		{
			get{ return m_codes4; }
			set{ if ( m_codes4 != value ) { Dirty = true; m_codes4 = value; } }
		}

		[ColumnMapping("Codes5")]
		public string Codes5
		{
			get{ return m_codes5; }
			set{ if ( m_codes5 != value ) { Dirty = true; m_codes5 = value; } }
		}

		[ColumnMapping("Codes6")]
		public string Codes6
		{
			get{ return m_codes6; }
			set{ if ( m_codes6 != value ) { Dirty = true; m_codes6 = value; } }
		}

		[ColumnMapping("Codes7")]
		public string Codes7
		{
			get{ return m_codes7; }
			set{ if ( m_codes7 != value ) { Dirty = true; m_codes7 = value; } }
		}

		[ColumnMapping("Codes8")]
		public string Codes8
		{
			get{ return m_codes8; }
			set{ if ( m_codes8 != value ) { Dirty = true; m_codes8 = value; } }
		}

        /// <summary>
        /// Opens a new connection through a new Manager on each call and returns every row
        /// unfiltered.
        /// </summary>
        public static EntityCollection LoadAll()
        {
            Manager man = new Manager();
            Connection con = man.CreateConnection();
            return con.GetEntities(typeof(DiagnosticLogRecord));
        }
	}
}
