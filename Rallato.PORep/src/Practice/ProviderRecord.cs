/*
 * Maps one row of the RscProv_dat provider table onto a Persistent object and adds display helpers
 * on top of it. Each mapped property writes its backing field and sets Dirty, and the key property
 * ProviderId also sets KeyValueChanged when its value differs. Name_LFM, Name_FML and Name_FMLT
 * build display names from the name fields. ProviderType folds Type and Class into an
 * EProviderType, which StatusString turns into a label. QueryMetaData describes grid columns for a
 * provider list, and the static loaders open a new Manager connection on every call to fetch all
 * providers or those in an id range.
 */
using System;
using System.Collections.Generic;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Practice
{
	/// <summary>The kind of a provider resource (RscProv_dat.Type): a doctor (1) or staff (2).</summary>
	public enum EResourceType : short
	{
		/// <summary>
		/// Undefined is 0, so a record whose type was never set or loaded maps to
		/// EProviderType.Undefined in ProviderType.
		/// </summary>
		Undefined = 0,
		Doctor = 1,
		Staff = 2
	}

	/// <summary>
	/// This class represents a single provider record.
	/// </summary>
	[
		AdHocFilter,
		TableMapping("RscProv_dat")
	]
	public class ProviderRecord : Persistent, IMetaDataCollection
	{
		#region member variables
		/// <summary>
		/// Backing fields for the column-mapped properties. The string fields stay null until they
		/// are set or loaded, unlike m_otherId and m_rxPrescriberNum below, which start as empty
		/// strings.
		/// </summary>
		private EResourceType m_type;
		private string m_providerId;
		private short m_feeSchedule;
		private string m_last;
		private string m_first;
		private string m_initial;
		private string m_title;
		private string m_street;
		private string m_city;
		private string m_country;
		private string m_ext;
		private string m_sSN;
		private string m_stateId;
		private string m_adaId;
		private string m_medicaidId;
		private string m_drugId;
		private short m_class;
		private byte m_claimSignature;
		private short m_statementInfo;
		private string m_state;
		private string m_zip;
		private string m_phone;
		private string m_street2;
		private string m_depositSlip;
		private string m_nationalInsurancePlanId;
		private string m_blueCrossId;
		private short m_specialty;
		private bool m_nonPerson;
		private short m_blueCrossState;
		private bool m_inactive;
		private string m_providerNumber;
		private string m_officeNumber;
		private string m_medicareNumber;
		#endregion

		#region object maintenance
		/// <summary>Default empty constructor.</summary>
		public ProviderRecord()
		{}

		/// <summary>
		/// This constructor will create the class and load its data from
		/// the database using the key supplied.
		/// </summary>
		/// <param name="providerId"></param>
		public ProviderRecord( string providerId)
		{
			// make sure that the key is limited to four characters.
			String id = providerId.Trim();
			
			// providers can have ids shorter than four characters
			if( id.Length > 4)
				id = id.Substring(0, 4);
			
			// The key is trimmed and then cut to at most four characters before loading, so "
			// ABCDE " loads "ABCD" and "AB" loads as is. A null providerId throws at Trim before
			// any load happens.
			Load( id);
		}
		#endregion

		#region properties
		[ColumnMapping("Type")]
		public EResourceType Type
		{
			get{return m_type;}
			// Like most setters in this class, this one sets Dirty on every assignment, even when
			// the new value equals the old one.
			set{Dirty = true; m_type = value;}
		}

		[ColumnMapping("RscId", EAdhocRangeColumn.Primary), KeyColumn]
		public string ProviderId
		{
			get{return m_providerId;}
			// Only a real change of value sets KeyValueChanged and Dirty. Assigning the same id
			// leaves both flags as they were, though the field is written either way.
			set{ if( m_providerId != value) { KeyValueChanged = true; Dirty = true;} m_providerId = value;}
		}

		[ColumnMapping("FeeSchedule")]
		public short FeeSchedule
		{
			get{return m_feeSchedule;}
			set{Dirty = true; m_feeSchedule = value;}
		}

		[ColumnMapping("Last")]
		public string Last
		{
			get{return m_last;}
			set{Dirty = true; m_last = value;}
		}

		[ColumnMapping("First")]
		public string First
		{
			get{return m_first;}
			set{Dirty = true; m_first = value;}
		}

		[ColumnMapping("Initial")]
		public string Initial
		{
			get{return m_initial;}
			set{Dirty = true; m_initial = value;}
		}

		[ColumnMapping("Title")]
		public string Title
		{
			get{return m_title;}
			set{Dirty = true; m_title = value;}
		}

		[ColumnMapping("Street")]
		public string Street
		{
			get{return m_street;}
			set{Dirty = true; m_street = value;}
		}

		[ColumnMapping("City")]
		public string City
		{
			get{return m_city;}
			set{Dirty = true; m_city = value;}
		}

		[ColumnMapping("Country")]
		public string Country
		{
			get{return m_country;}
			set{Dirty = true; m_country = value;}
		}

		[ColumnMapping("Ext")]
		public string Ext
		{
			get{return m_ext;}
			set{Dirty = true; m_ext = value;}
		}

		[ColumnMapping("SSN")]
		public string SSN
		{
			get{return m_sSN;}
			set{Dirty = true; m_sSN = value;}
		}

		[ColumnMapping("StateId")]
		public string StateId
		{
			get{return m_stateId;}
			set{Dirty = true; m_stateId = value;}
		}

		[ColumnMapping("ADAId")]
		public string AdaId
		{
			get{return m_adaId;}
			set{Dirty = true; m_adaId = value;}
		}

		[ColumnMapping("MedicaidId")]
		public string MedicaidId
		{
			get{return m_medicaidId;}
			set{Dirty = true; m_medicaidId = value;}
		}

		[ColumnMapping("DrugId")]
		public string DrugId
		{
			get{return m_drugId;}
			set{Dirty = true; m_drugId = value;}
		}

		[ColumnMapping("Class")]
		public short Class
		{
			get{return m_class;}
			set{Dirty = true; m_class = value;}
		}

		/// <summary>Other identification number of the provider, printed on claims.</summary>
		[ColumnMapping("OtherId")]
		public string OtherId
		{
			get { return m_otherId; }
			// Unlike the older setters, OtherId and RxPrescriberNum mark the record dirty only
			// when the value actually changes.
			set { if (m_otherId != value) { Dirty = true; m_otherId = value; } }
		}
		private string m_otherId = string.Empty;

		/// <summary>The provider's prescriber number for prescriptions.</summary>
		[ColumnMapping("RxPrescriberNum")]
		public string RxPrescriberNum
		{
			get { return m_rxPrescriberNum; }
			set { if (m_rxPrescriberNum != value) { Dirty = true; m_rxPrescriberNum = value; } }
		}
		private string m_rxPrescriberNum = string.Empty;

		[ColumnMapping("ClaimSig")]
		public byte ClaimSignature
		{
			get{return m_claimSignature;}
			set{Dirty = true; m_claimSignature = value;}
		}

		[ColumnMapping("StatementInfo")]
		public short StatementInfo
		{
			get{return m_statementInfo;}
			set{Dirty = true; m_statementInfo = value;}
		}

		[ColumnMapping("State")]
		public string State
		{
			get{return m_state;}
			set{Dirty = true; m_state = value;}
		}

		[ColumnMapping("Zip")]
		public string Zip
		{
			get{return m_zip;}
			set{Dirty = true; m_zip = value;}
		}

		[ColumnMapping("Phone")]
		public string Phone
		{
			get{return m_phone;}
			set{Dirty = true; m_phone = value;}
		}

		[ColumnMapping("Street2")]
		public string Street2
		{
			get{return m_street2;}
			set{Dirty = true; m_street2 = value;}
		}

		[ColumnMapping("DepositSlip")]
		public string DepositSlip
		{
			get{return m_depositSlip;}
			set{Dirty = true; m_depositSlip = value;}
		}

		[ColumnMapping("NatInsPlanId")]
		public string NationalInsurancePlanId
		{
			get{return m_nationalInsurancePlanId;}
			set{Dirty = true; m_nationalInsurancePlanId = value;}
		}

		[ColumnMapping("BlueCrossId")]
		public string BlueCrossId
		{
			get{return m_blueCrossId;}
			set{Dirty = true; m_blueCrossId = value;}
		}

		[ColumnMapping("Specialty")]
		public short Specialty
		{
			get{return m_specialty;}
			set{Dirty = true; m_specialty = value;}
		}

		[ColumnMapping("NonPerson")]
		public bool NonPerson
		{
			get{return m_nonPerson;}
			set{Dirty = true; m_nonPerson = value;}
		}

		[ColumnMapping("BlueCrossState")]
		public short BlueCrossState
		{
			get{return m_blueCrossState;}
			set{Dirty = true; m_blueCrossState = value;}
		}

		[ColumnMapping("Inactive")]
		public bool Inactive
		{
			get{return m_inactive;}
			set{Dirty = true; m_inactive = value;}
		}

		[ColumnMapping("ProviderNumber")]
		public string ProviderNumber
		{
			get{return m_providerNumber;}
			set{Dirty = true; m_providerNumber = value;}
		}

		[ColumnMapping("OfficeNumber")]
		public string OfficeNumber
		{
			get{return m_officeNumber;}
			set{Dirty = true; m_officeNumber = value;}
		}

		[ColumnMapping("MedicareNumber")]
		public string MedicareNumber
		{
			get{return m_medicareNumber;}
			set{Dirty = true; m_medicareNumber = value;}
		}

		public string Name_LFM
		{

			get
			{
				// Starts as "Last, First " with a trailing space, then appends the initial and a
				// period when there is one. Last "L", First "F" and Initial "M" yield "L, F M.",
				// while an empty Initial leaves "L, F ". Initial must not be null, since its
				// Length is read.
				string lcl_Name = string.Format( @"{0}, {1} ", Last, First);
				if( this.Initial.Length > 0)
					lcl_Name +=  this.Initial + ".";
				return lcl_Name;
			}
		}

		public string Name_FMLT
		{
			get
			{
				// Appends a comma and the title to Name_FML, so "F M. L" with Title "T" gives "F
				// M. L, T". An empty Title leaves a trailing ", ".
				return Name_FML + ", " + this.Title;
			}
		}

		public string Name_FML
		{
			get
			{
				// Builds "First Initial. Last" with single spaces, or "First Last" when Initial is
				// empty. As in Name_LFM, Initial must not be null.
				string name = this.First;
				if( this.Initial.Length > 0)
				{
					name = name + " ";
					name = name + this.Initial + ".";
				}
				name = name + " " + this.Last;
				return name;
			}
		}

		public EProviderType ProviderType
		{
			get
			{
				EProviderType providerType = EProviderType.Undefined;

				// Only doctors are split by Class: Class 0 gives PrimaryProvider, Class 1 gives
				// SecondaryProvider, and any other Class leaves Undefined. Staff maps to Staff
				// whatever its Class, and any other Type stays Undefined.
				if( this.Type == EResourceType.Doctor)
				{
					//valid provier type = 1
					if( this.Class == 0)
						//primary provider type = 0;
						providerType = EProviderType.PrimaryProvider;
					else if( this.Class == 1)
						//secondary provider type = 1;
						providerType = EProviderType.SecondaryProvider;
				}
				else if( this.Type == EResourceType.Staff)
				{
					//staff provider type = 2;
					providerType = EProviderType.Staff;
				}
				return providerType;

			}
		}

		public string StatusString
		{
			get
			{
				EProviderType lcl_type = this.ProviderType;

				// Inactive is checked first, so an inactive primary provider shows "Inactive"
				// rather than "Primary". An active record whose ProviderType is Undefined shows an
				// empty string.
				if( this.Inactive == true)
					return "Inactive";
				switch( lcl_type)
				{
					case EProviderType.PrimaryProvider:
						return "Primary";
					case EProviderType.SecondaryProvider:
						return "Secondary";
					case EProviderType.Staff:
						return "Staff";
					default:
						return "";
				}
			}
		}


		#endregion

		#region static load methods
		/// <summary>Loads all the providers.</summary>
		/// <returns>List of ProviderRecord records.</returns>
		public static EntityCollection LoadAll()
		{
			// Each call creates its own Manager and connection and returns every mapped row as
			// ProviderRecord entities.
			Manager lcl_Manager = new Manager();
			Connection lcl_Connection = lcl_Manager.CreateConnection();
			return lcl_Connection.GetEntities( typeof( ProviderRecord));
		}

		#endregion
		#region IMetaDataCollection Members

		public object QueryMetaData( EMetaDataType type)
		{
			object metaData = null;

			// Only the grid metadata type is answered. Any other EMetaDataType returns null, so
			// callers must handle a null result.
			if( type == EMetaDataType.RallatoUtlraGrid)
			{
				// The metadata is named after the record's Type, such as "Doctor" or "Staff". The
				// first argument of each element below is the name of a property of this class.
				// ID, Name and Status start visible, while Title starts hidden.
				DUGMetaData dugMetaData = new DUGMetaData( this.Type.ToString());
				dugMetaData.Add( new DUGMetaDataElement( "ProviderId", "ID", EDefaultColumnState.Visible, 0, 50));
				dugMetaData.Add( new DUGMetaDataElement( "Name_LFM", "Name", EDefaultColumnState.Visible, 1, 130));
				dugMetaData.Add( new DUGMetaDataElement( "StatusString", "Status", EDefaultColumnState.Visible, 2, 60));
				dugMetaData.Add( new DUGMetaDataElement( "Title", "Title", EDefaultColumnState.Hidden, 0, 100));
				metaData = dugMetaData;
			}
			
			return metaData;
		}

		#endregion

		#region static load methods

		/// <summary>Loads all provider records within the specified range of Id (inclusive)</summary>
		/// <param name="rangeStart">Start of id range</param>
		/// <param name="rangeEnd">End of id range</param>
		/// <returns>List of ProviderRecord objects.</returns>
		public static EntityCollection LoadByProviderIDRange( string rangeStart, string rangeEnd)
		{
			Manager lcl_Manager = new Manager();
			Connection lcl_Connection = lcl_Manager.CreateConnection();
			// The generator builds a filter for ProviderRecord from rangeStart and rangeEnd, and
			// rows are fetched through the ad hoc query path rather than through a named filter
			// like those ProcedureCodeRecord declares.
			return lcl_Connection.GetEntitiesAdHoc( typeof( ProviderRecord), AdhocFilterGenerator.GenerateAdhocFilter_CompleteName( typeof( ProviderRecord), rangeStart, rangeEnd));
		}
		#endregion
	}
}
