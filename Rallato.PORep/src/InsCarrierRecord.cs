/*
 * Maps one row of the Ins_dat carrier table onto properties, each backed by a private field and
 * tied to its column by ColumnMapping. Each setter sets Dirty; CarrierId, the auto-numbered key,
 * also sets KeyValueChanged and acts only when the value changes. A private nested record reads
 * the carrier's note from NotesInsuranceTable_dat on the first read of CarrierNote, keyed by
 * CarrierId, and keeps it. The static loaders open their own connection from a new Manager and
 * return either every carrier or those of one kind in a company-name range.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
	using AdhocFilterAttribute = Rallato.Persist.AdHocFilterAttribute;
	

	[TableMapping("Ins_dat")]
	[DefineFilter("ByType", "InsType = ?", "@InsType")]
	[AdhocFilterAttribute]
 	public class InsCarrierRecord : Persistent
	{
		private const string BYTYPE = "ByType";
	
		private int		m_insId;						// PK, autoincrement 
		private int		m_empId;
		private string	m_companyName;
		private string	m_groupName;
		private string	m_street;
		private string	m_city;
		private string	m_country;
		private string	m_ext;
		private string	m_contact;
		private string	m_initialADACodeChar;
		private string	m_groupNum;
		private string	m_unionNum;
		private short	m_renewMonth;
		private short	m_claimFormat;
		private short	m_electronicFormat;
		private short	m_altProcCodeId;
		private short	m_feeSchType;
		private DateTime m_lastUpdate;
		private decimal m_maxCovPerson;
		private decimal m_maxCovFamily;
		private int		m_insTableId;
		private short	m_timeLimit;
		private string	m_sourceOfPayment;
		private short	m_xRay;
		private short	m_insuranceCov;
		private short	m_secInsuranceCov;
		private string	m_state;
		private string	m_zip;
		private string	m_phone;
		private string	m_street2;
		private int		m_feeSchedule;
		private short	m_insuranceType;
		private string	m_carrierIdNum;
		private string	m_secNum;
		private short	m_uCR;
		private string	m_trojanNum;
		private string	m_payerId;
		private Rallato.Common.Insurance.EInsCarrierFlag	m_insuranceFlag;
		private decimal m_stdDedPerson;
		private decimal m_prvDedPerson;
		private decimal m_othDedPerson;
		private decimal m_stdDedPersonLT;
		private decimal m_prvDedPersonLT;
		private decimal m_othDedLT;
		private decimal m_stdDedFamily;
		private decimal m_prvDedFamily;
		private decimal m_othDedFamily;
		private short  m_claimType;
		private string m_hMOCode;
		private bool m_doNotBill;
		private short m_diagPrint;
        private string m_nationalPlanId;
        
        /// <summary>
        /// Backing field of DNIGPN, which DoNotIncludeGroupPlanName also reads and writes.
        /// </summary>
        private short m_dNIGPN;

        /// <summary>
        /// Stays null until CarrierNote is first read; after that the loaded note is kept for the
        /// life of this object and never reloaded.
        /// </summary>
        private InsCarrierNoteRecord m_carrierNote = null;

        // Constructors
		public InsCarrierRecord()
		{
		}

		/// <summary>
		/// Fills the record from the row whose key is insId through the inherited Load; the
		/// parameterless constructor instead leaves every field at its default, for a new carrier.
		/// </summary>
		public InsCarrierRecord(int insId) 
		{
			this.Load(insId);
		}

		/// <summary>
		/// Loads the carrier row whose key is insId through connection.
		/// </summary>
		public InsCarrierRecord(int insId, Rallato.Persist.Common.IConnection connection)
		{
			Load<InsCarrierRecord>(insId, connection);
		}

		[ColumnMapping("InsId"), AutoNumber]
		public int CarrierId 
		{
			get	{ return m_insId; }
			// Acts only on a real change: assigning the same id leaves Dirty and KeyValueChanged
			// as they were, while a new id sets both.
			set {
				if( m_insId != value ) {
					KeyValueChanged = true;
					this.Dirty = true;
					m_insId = value; 
				}
			}
		}
		[ColumnMapping("EmpId")]
		public int EmployerId 
		{
			get	{ return m_empId; }
			// From here on the setters set Dirty on every assignment, even when the new value
			// equals the old one, so writing back an unchanged value still marks the record dirty.
			set { this.Dirty = true; m_empId = value; }
		}
		/// <summary>
		/// InsCoName is the one column of this class marked EAdhocRangeColumn.Yes.
		/// </summary>
		[ColumnMapping("InsCoName", EAdhocRangeColumn.Yes)]
		public string CompanyName 
		{
			get	{ return m_companyName; }
			set { this.Dirty = true; m_companyName = value; }
		}
		[ColumnMapping("GroupName")]
		public string GroupName 
		{
			get	{ return m_groupName; }
			set { this.Dirty = true; m_groupName = value; }
		}
		[ColumnMapping("Street")]
		public string Street 
		{
			get	{ return m_street; }
			set { this.Dirty = true; m_street = value; }
		}
		[ColumnMapping("City")]
		public string City 
		{
			get	{ return m_city; }
			set { this.Dirty = true; m_city = value; }
		}
		[ColumnMapping("Country")]
		public string Country 
		{
			get	{ return m_country; }
			set { this.Dirty = true; m_country = value; }
		}
		[ColumnMapping("Ext")]
		public string Extension 
		{
			get	{ return m_ext; }
			set { this.Dirty = true; m_ext = value; }
		}
		[ColumnMapping("Contact")]
		public string Contact 
		{
			get	{ return m_contact; }
			set { this.Dirty = true; m_contact = value; }
		}
		[ColumnMapping("InitialADACodeChar")]
		public string InitialADACodeChar 
		{
			get	{ return m_initialADACodeChar; }
			set { this.Dirty = true; m_initialADACodeChar = value; }
		}
		[ColumnMapping("GroupNum")]
		public string GroupNum 
		{
			get	{ return m_groupNum; }
			set { this.Dirty = true; m_groupNum = value; }
		}
		[ColumnMapping("UnionNum")]
		public string UnionNum 
		{
			get	{ return m_unionNum; }
			set { this.Dirty = true; m_unionNum = value; }
		}
		[ColumnMapping("RenewMonth")]
		public short RenewMonth 
		{
			get	{ return m_renewMonth; }
			// Any short is accepted; neither this setter nor the class checks that it names a
			// month.
			set { this.Dirty = true; m_renewMonth = value; }
		}
		[ColumnMapping("ClaimFormat")]
		public short ClaimFormat 
		{
			get	{ return m_claimFormat; }
			set { this.Dirty = true; m_claimFormat = value; }
		}
		[ColumnMapping("ElecFormat")]
		public short ElectronicFormat 
		{
			get	{ return m_electronicFormat; }
			set { this.Dirty = true; m_electronicFormat = value; }
		}
		[ColumnMapping("AltProcCodeId")]
		public short AltProcedureCodeId 
		{
			get	{ return m_altProcCodeId; }
			set { this.Dirty = true; m_altProcCodeId = value; }
		}
		[ColumnMapping("FeeSchType")]
		public short FeeScheduleType 
		{
			get	{ return m_feeSchType; }
			set { this.Dirty = true; m_feeSchType = value; }
		}
		/// <summary>
		/// Nothing in this class stamps the date; it holds whatever the row or a caller last set.
		/// </summary>
		[ColumnMapping("LastUpdate")]
		public DateTime LastUpdate 
		{
			get	{ return m_lastUpdate; }
			set { this.Dirty = true; m_lastUpdate = value; }
		}
		[ColumnMapping("MaxCovPerson")]
		public decimal MaxCoveragePerson 
		{
			get	{ return m_maxCovPerson; }
			set { this.Dirty = true; m_maxCovPerson = value; }
		}
		[ColumnMapping("MaxCovFamily")]
		public decimal MaxCoverageFamily 
		{
			get	{ return m_maxCovFamily; }
			set { this.Dirty = true; m_maxCovFamily = value; }
		}
		[ColumnMapping("InsTableId")]
		public int InsuranceTableId 
		{
			get	{ return m_insTableId; }
			set { this.Dirty = true; m_insTableId = value; }
		}
		[ColumnMapping("TimeLimit")]
		public short TimeLimit 
		{
			get	{ return m_timeLimit; }
			set { this.Dirty = true; m_timeLimit = value; }
		}
		[ColumnMapping("SourceOfPayment")]
		public string SourceOfPayment 
		{
			get	{ return m_sourceOfPayment; }
			set { this.Dirty = true; m_sourceOfPayment = value; }
		}
		[ColumnMapping("XRay")]
		public short XRay 
		{
			get	{ return m_xRay; }
			set { this.Dirty = true; m_xRay = value; }
		}
		[ColumnMapping("InsCov")]
		public short InsuranceCoverage 
		{
			get	{ return m_insuranceCov; }
			set { this.Dirty = true; m_insuranceCov = value; }
		}
		[ColumnMapping("SecInsCov")]
		public short SecInsuranceCoverage 
		{
			get	{ return m_secInsuranceCov; }
			set { this.Dirty = true; m_secInsuranceCov = value; }
		}
		[ColumnMapping("State")]
		public string State 
		{
			get	{ return m_state; }
			set { this.Dirty = true; m_state = value; }
		}
		[ColumnMapping("Zip")]
		public string Zip 
		{
			get	{ return m_zip; }
			set { this.Dirty = true; m_zip = value; }
		}
		[ColumnMapping("Phone")]
		public string Phone 
		{
			get	{ return m_phone; }
			set { this.Dirty = true; m_phone = value; }
		}
		[ColumnMapping("Street2")]
		public string Street2 
		{
			get	{ return m_street2; }
			set { this.Dirty = true; m_street2 = value; }
		}
		[ColumnMapping("FeeSchedule")]
		public int FeeSchedule 
		{
			get	{ return m_feeSchedule; }
			set { this.Dirty = true; m_feeSchedule = value; }
		}
		[ColumnMapping("InsType")]
		public short InsuranceType 
		{
			get	{ return m_insuranceType; }
			set { this.Dirty = true; m_insuranceType = value; }
		}
		[ColumnMapping("CarrierIdNum")]
		public string CarrierIdNumber 
		{
			get	{ return m_carrierIdNum;}
			set { this.Dirty = true; m_carrierIdNum = value; }
		}
		[ColumnMapping("SecNum")]
		public string SecondaryNumber 
		{
			get	{ return m_secNum; }
			set { this.Dirty = true; m_secNum = value; }
		}
		[ColumnMapping("UCR")]
		public short UCR 
		{
			get	{ return m_uCR; }
			set { this.Dirty = true; m_uCR = value; }
		}
		[ColumnMapping("TrojanNum")]
		public string TrojanNumber 
		{
			get	{ return m_trojanNum; }
			set { this.Dirty = true; m_trojanNum = value; }
		}
		[ColumnMapping("PayerId")]
		public string PayerId 
		{
			get	{ return m_payerId; }
			set { this.Dirty = true; m_payerId = value; }
		}
		/// <summary>
		/// LoadByCarrierNameAndType reads InsFlag 0 as dental and 1 as medical, so a carrier saved
		/// with another value is returned by neither of its two choices.
		/// </summary>
		[ColumnMapping("InsFlag")]
		public Rallato.Common.Insurance.EInsCarrierFlag InsuranceFlag 
		{
			get	{ return m_insuranceFlag; }
			set { this.Dirty = true; m_insuranceFlag = value; }
		}
		[ColumnMapping("StdDedPerson")]
		public decimal StdDeductPerson 
		{
			get	{ return m_stdDedPerson; }
			set { this.Dirty = true; m_stdDedPerson = value; }
		}
		[ColumnMapping("PrvDedPerson")]
		public decimal PrevDeductPerson 
		{
			get	{ return m_prvDedPerson; }
			set { this.Dirty = true; m_prvDedPerson = value; }
		}
		[ColumnMapping("OthDedPerson")]
		public decimal OtherDeductPerson 
		{
			get	{ return m_othDedPerson; }
			set { this.Dirty = true; m_othDedPerson = value; }
		}
		[ColumnMapping("StdDedPersonLT")]
		public decimal StdDeductPersonLT 
		{
			get	{ return m_stdDedPersonLT; }
			set { this.Dirty = true; m_stdDedPersonLT = value; }
		}
		[ColumnMapping("PrvDedPersonLT")]
		public decimal PrevDeductPersonLT 
		{
			get	{ return m_prvDedPersonLT; }
			set { this.Dirty = true; m_prvDedPersonLT = value; }
		}
		[ColumnMapping("OthDedLT")]
		public decimal OtherDeductLT 
		{
			get	{ return m_othDedLT; }
			set { this.Dirty = true; m_othDedLT = value; }
		}
		[ColumnMapping("StdDedFamily")]
		public decimal StdDeductFamily 
		{
			get	{ return m_stdDedFamily; }
			set { this.Dirty = true; m_stdDedFamily = value; }
		}
		[ColumnMapping("PrvDedFamily")]
		public decimal PrevDeductFamily 
		{
			get	{ return m_prvDedFamily; }
			set { this.Dirty = true; m_prvDedFamily = value; }
		}
		[ColumnMapping("OthDedFamily")]
		public decimal OtherDeductFamily 
		{
			get	{ return m_othDedFamily; }
			set { this.Dirty = true; m_othDedFamily = value; }
		}
		[ColumnMapping("ClaimType")]
		public short ClaimType 
		{
			get	{ return m_claimType; }
			set { this.Dirty = true; m_claimType = value; }
		}
		[ColumnMapping("HMOCode")]
		public string HMOCode 
		{
			get	{ return m_hMOCode; }
			set { this.Dirty = true; m_hMOCode = value; }
		}
		/// <summary>
		/// The DBI column is read and written as a bool.
		/// </summary>
		[ColumnMapping("DBI")]
		public bool DoNotBill
		{
			get	{ return m_doNotBill; }
			set { this.Dirty = true; m_doNotBill = value; }
		}
		[ColumnMapping("DiagPrint")]
		public short DiagPrint
		{
			get	{ return m_diagPrint; }
			set { this.Dirty = true; m_diagPrint = value; }
		}
		[ColumnMapping("NationalPlanId")]
		public string NationalPlanId
		{
			get	{ return m_nationalPlanId; }
			set { this.Dirty = true; m_nationalPlanId = value; }
		}
		/// <summary>The zip code (the Zip column).</summary>
		public string Zipcode
		{
			// Zipcode has no column of its own; it reads and writes Zip, so a write marks the
			// record dirty just as Zip does.
			get { return Zip; }
			set { Zip = value; }
		}

		/// <summary>Do not include the group plan name on claims (the DNIGPN column).</summary>
		public short DoNotIncludeGroupPlanName
		{
			// Only another name for DNIGPN; the value is stored once, in the DNIGPN column, and a
			// write sets Dirty through that setter.
			get { return DNIGPN; }
			set { DNIGPN = value; }
		}

		/// <summary>
		/// Its backing field is declared just below; an int starts at 0, so a new record holds 0
		/// here unless set.
		/// </summary>
		[ColumnMapping("ClaimOptions")]
		public int ClaimOptions
		{
			get { return m_claimOptions; }
			set { this.Dirty = true; m_claimOptions = value; }
		}
		private int m_claimOptions;

		[ColumnMapping("WebURL")]
		public string WebURL
		{
			get { return m_webURL; }
			set { this.Dirty = true; m_webURL = value; }
		}
		/// <summary>
		/// WebURL, StaffId and InsuranceRepresentative start as empty strings, while the string
		/// fields declared at the top start as null, so a new record reports the two cases
		/// differently.
		/// </summary>
		private string m_webURL = string.Empty;

		[ColumnMapping("StaffId")]
		public string StaffId
		{
			get { return m_staffId; }
			set { this.Dirty = true; m_staffId = value; }
		}
		private string m_staffId = string.Empty;

		[ColumnMapping("InsRep")]
		public string InsuranceRepresentative
		{
			get { return m_insuranceRepresentative; }
			set { this.Dirty = true; m_insuranceRepresentative = value; }
		}
		private string m_insuranceRepresentative = string.Empty;

		[ColumnMapping("EligCovLevel")]
		public byte EligibilityCoverageLevel
		{
			get { return m_eligibilityCoverageLevel; }
			set { this.Dirty = true; m_eligibilityCoverageLevel = value; }
		}
		private byte m_eligibilityCoverageLevel;

		[ColumnMapping("PlanType")]
		public Rallato.Common.Insurance.PlanType InsurancePlanType
		{
			get { return m_insurancePlanType; }
			set { this.Dirty = true; m_insurancePlanType = value; }
		}
		private Rallato.Common.Insurance.PlanType m_insurancePlanType;

		[ColumnMapping("OONBenefits")]
		public Rallato.Common.Insurance.BlankYesNo OONBenefits
		{
			get { return m_oonBenefits; }
			set { this.Dirty = true; m_oonBenefits = value; }
		}
		private Rallato.Common.Insurance.BlankYesNo m_oonBenefits;

		[ColumnMapping("COBType")]
		public Rallato.Common.Insurance.CoordinationOfBenefits CoordinationOfBenefitsType
		{
			get { return m_cobType; }
			set { this.Dirty = true; m_cobType = value; }
		}
		private Rallato.Common.Insurance.CoordinationOfBenefits m_cobType;

		/// <summary>
		/// A byte holds 0 to 255, so waiting periods longer than 255 months cannot be represented.
		/// </summary>
		[ColumnMapping("WaitingPeriodMonths")]
		public byte WaitingPeriodMonths
		{
			get { return m_waitingPeriodMonths; }
			set { this.Dirty = true; m_waitingPeriodMonths = value; }
		}
		private byte m_waitingPeriodMonths;

		[ColumnMapping("DependentMaxAge")]
		public byte DependentMaxAge
		{
			get { return m_dependentMaxAge; }
			set { this.Dirty = true; m_dependentMaxAge = value; }
		}
		private byte m_dependentMaxAge;

		[ColumnMapping("MissingToothClause")]
		public Rallato.Common.Insurance.BlankYesNo MissingToothClause
		{
			get { return m_missingToothClause; }
			set { this.Dirty = true; m_missingToothClause = value; }
		}
		private Rallato.Common.Insurance.BlankYesNo m_missingToothClause;

		[ColumnMapping("CrownsBridgesPaidOn")]
		public Rallato.Common.Insurance.PaidOn CrownsBridgesPaidOn
		{
			get { return m_crownsBridgesPaidOn; }
			set { this.Dirty = true; m_crownsBridgesPaidOn = value; }
		}
		private Rallato.Common.Insurance.PaidOn m_crownsBridgesPaidOn;

		[ColumnMapping("DNIGPN")]
		public short DNIGPN
		{
			get	{ return m_dNIGPN; }
			set { this.Dirty = true; m_dNIGPN = value; }
		}

		/// <summary>
		/// Read-only: the note is loaded by NoteId equal to CarrierId, so carrier 42 shows the text
		/// of note row 42. Because the note is kept after the first read, changing CarrierId later
		/// still returns the first carrier's note.
		/// </summary>
		public string CarrierNote
		{
			get
			{
				// The lazy load means a carrier whose note is never shown never queries the note
				// table.
				if( m_carrierNote == null )
				{
					// The note is built with CarrierId as read at this moment; a new carrier whose
					// CarrierId is still 0 looks up note 0.
					m_carrierNote = new InsCarrierNoteRecord( CarrierId );
				}

				return m_carrierNote.Text;
			}
		}

		/// <summary>
		/// Private, so the rest of the program reaches a note only through CarrierNote, and only to
		/// read it.
		/// </summary>
		[TableMapping("NotesInsuranceTable_dat")]
		private class InsCarrierNoteRecord : Persistent
		{
			private int		m_noteId;			// PK
			private string	m_text;

			// Constructors
			public InsCarrierNoteRecord()
			{
			}

			public InsCarrierNoteRecord( int noteId )
			{
				this.Load( noteId );
			}

			/// <summary>
			/// CarrierNote loads with CarrierId as this key, so the note row shares its key value
			/// with the carrier's InsId.
			/// </summary>
			[ColumnMapping("NoteId"), KeyColumn]
			public int NoteId 
			{
				get	{ return m_noteId; }
				set {
					// Like CarrierId, the key setter changes nothing for an equal value and sets
					// KeyValueChanged on a real change.
					if( m_noteId != value ) {
						KeyValueChanged = true;
						this.Dirty = true;
						m_noteId = value; 
					}
				}
			}

			[ColumnMapping("Text")]
			public string Text 
			{
				get	{ return m_text; }
				set {
					// Unlike most carrier setters, Text sets Dirty only when the string differs;
					// the comparison is by value, since C# string inequality compares contents.
					if (m_text != value )
					{
						this.Dirty = true; m_text = value;
					}
				}
			}

			// Meta Data
            // -------------------------------------------------------------------
            public static EntityCollection LoadAll()
            {
                // Returns every note row through a fresh connection; private like its class, it is
                // only reachable from inside InsCarrierRecord.
                Connection con = new Manager().CreateConnection();
                return con.GetEntities(typeof(InsCarrierNoteRecord));
            }
			// -------------------------------------------------------------------
		}

		/// <summary>
		/// Gets all persistent Insurance objects filtered by type/flavour (dental or medical)
		/// and by a company name range [rangeStart, rangeEnd] (e.g. "ABC", "CDE")
		/// </summary>
		/// <param name="rangeStart">Name to start from (e.g. "ABC")</param>
		/// <param name="rangeEnd">Name to end wit (e.g. "CDE")</param>
		/// <param name="dentalInsurance">true: Return dental insurance, false: return medical insruance</param>
		public static EntityCollection<InsCarrierRecord> LoadByCarrierNameAndType( string rangeStart, string rangeEnd, bool dentalInsurance ) 
		{
			EntityCollection insuranceCollection = null;

			// Each call opens its own connection from a new Manager; nothing is shared between
			// calls.
			Manager mycon    = new Manager();
			Connection conn = mycon.CreateConnection();

			// Starts from the filter the generator builds for this type from rangeStart and
			// rangeEnd, e.g. "ABC" and "CDE"; the kind clause is then appended to its text.
			AddhocFilterItems filter = AdhocFilterGenerator.GenerateAdhocFilter_CompleteName(typeof(InsCarrierRecord),rangeStart,rangeEnd);
			if( dentalInsurance ) 
			{
				// The appended text begins with And, so it joins onto the condition the generator
				// produced; with dentalInsurance true the query also requires InsFlag = 0.
				filter.AddHocFilter += " And InsFlag = 0";
			}
			else
			{
				// A false argument selects medical carriers, InsFlag = 1; there is no way to ask
				// for both kinds in one call.
				filter.AddHocFilter += " And InsFlag = 1";
			}

			// Runs the combined filter, returning an untyped EntityCollection.
			insuranceCollection = conn.GetEntitiesAdHoc(typeof(InsCarrierRecord), filter);
			// Enumerable.Cast converts each element to InsCarrierRecord, so the caller gets a
			// typed collection of the same carriers.
			return new EntityCollection<InsCarrierRecord>(System.Linq.Enumerable.Cast<InsCarrierRecord>(insuranceCollection));
		}

        /// <summary>
        /// Every carrier row with no filter, returned untyped, unlike the typed result of
        /// LoadByCarrierNameAndType.
        /// </summary>
        public static EntityCollection LoadAll()
        {
            Manager mycon     = new Manager();
            Connection conn  = mycon.CreateConnection();
            return conn.GetEntities(typeof(InsCarrierRecord));
        }
	}
}
