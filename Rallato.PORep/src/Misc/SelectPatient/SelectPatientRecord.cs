/*
 * Supplies the rows for the patient selection dialog: a persisted record mapped to PAT_DAT, with
 * static loaders that either pick one of the named filters declared on the class or build an ad
 * hoc filter, then run it on a fresh connection from the persistence Manager. Each loader turns
 * the user's text into a prefix LIKE pattern by appending '%', and several of them load every
 * patient when the input is blank. Phone searches use the nested record mapped to ADDRESS_DAT:
 * they find matching addresses first, then load and merge the patients living at each one. The
 * record also provides display strings and grid column metadata for the dialog, and it serializes
 * its fields under fixed keys that the serialization constructor reads back.
 */
using System;
using System.Collections;
using Rallato.Persist;
using System.Runtime.Serialization;
using System.Globalization;

namespace Rallato.PORep.Misc.SelectPatient
{
	/// <summary>
	/// A class used for the SelectPatient (patient selection) dialog.
	/// </summary>
	[
		Serializable,
		DefineFilter("SearchPatients", "FirstName LIKE ? AND LastName LIKE ? AND PrefName LIKE ? AND ChartNum LIKE ? AND SSN LIKE ?", 
				     new string[] {"@fnameFilter", "@lnameFilter", "@prefNameFilter", "@chartNumFilter", "@ssnFilter"}),
		DefineFilter("SearchPatientsWithBirthDate", "FirstName LIKE ? AND LastName LIKE ? AND PrefName LIKE ? AND ChartNum LIKE ? AND SSN LIKE ? AND BirthDate = ?", 
				     new string[] {"@fnameFilter", "@lnameFilter", "@prefNameFilter", "@chartNumFilter", "@ssnFilter", "@birthDate"}),
		DefineFilter("SearchPatientsAddress", "p.AddressId = ?", "@addressIDFilter"),
		DefineFilter("SearchPatientsChartNumber", "ChartNum LIKE ?", "@chartNumFilter"),
		DefineFilter("SearchPatientsFirstName", "FirstName LIKE ?", "@firstName"),
		DefineFilter("SearchPatientsLastName", "LastName LIKE ?", "@lastName"),
		DefineFilter("SearchPatientsName", "FirstName LIKE ? AND LastName LIKE ?", new string[] {"@fnameFilter","@lnameFilter"}),
		DefineFilter("SearchGuarantorsName", "FirstName LIKE ? AND LastName LIKE ? AND PatID = GuarID", new string[] {"@fnameFilter","@lnameFilter"}),
		DefineFilter("SearchPatientsPrefName", "PrefName LIKE ?", "@prefName"),
		DefineFilter("SearchPatientsSSN", "ssn LIKE ?", "@SSNFilter"),
		DefineFilter("SearchPatientsFamilyMembers", "GuarID =  ?", "@guarID"),
		DefineFilter("SearchPatientByPatientID", "PatID =  ?", "@patID"),
		AdHocFilter,
		TableMapping("PAT_DAT")
	]
	public class SelectPatientRecord : Persistent, IMetaDataCollection, ISerializable
	{
		// Backing fields for the mapped columns below; they are also written and read by
		// GetObjectData and the serialization constructor.
		private string m_firstName;
		private string m_lastName;
		private string m_middleName;
		private string m_preferredName;
		private  EPatientStatus m_status;
		private  int m_addressId;
		private  string m_charNumber;
		private  DateTime m_birthDate;
		private  string m_ssn;
		// Holds the GuarID column and is shared by two properties: FamilyId reads and writes it,
		// and GuarantorId only reads it.
		private  int m_guarId = 0;
		private  string m_homePhone;
		private  string m_provider;
		private  int m_patId;
		private  bool m_isHeadOfHouse;
		/// <summary>
		/// Returns a collection of patients based on an advanced filter. The property later in the class
		/// as well as properties from IMetaDataCollection define the fields that are included in the
		/// filter. 
		/// </summary>
		/// <param name="firstName"></param>
		/// <param name="lastName"></param>
		/// <param name="preferredName"></param>
		/// <param name="chartNumber"></param>
		/// <param name="ssn"></param>
		/// <returns></returns>
		public static EntityCollection LoadByAdvancedFilter(string firstName, string lastName, string preferredName, string chartNumber, string ssn)
		{
			// DateTime.MinValue acts as the "no birth date" marker in the overload below, so it
			// leaves the birth date out of the search.
			return LoadByAdvancedFilter(firstName, lastName, preferredName, chartNumber, ssn, DateTime.MinValue);
		}
		public static EntityCollection LoadByAdvancedFilter(string firstName, string lastName, string preferredName, string chartNumber, string ssn, DateTime birthDate)
		{
			// Each loader opens its own connection; no connection is kept between calls.
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			// Converts the user's wildcards to SQL LIKE wildcards ('*' to '%', '?' to '_'), so
			// "Sm?th*" becomes "Sm_th%". Trim is called on every argument, so none of them may be
			// null.
			firstName = firstName.Trim().Replace("*", "%").Replace("?", "_");
			lastName = lastName.Trim().Replace("*", "%").Replace("?", "_");
			preferredName = preferredName.Trim().Replace("*", "%").Replace("?", "_");
			chartNumber = chartNumber.Trim().Replace("*", "%").Replace("?", "_");
			// For the SSN, only '*' is translated.
			ssn = ssn.Trim().Replace("*", "%");
 
			// When every criterion is blank, no filter is applied and the whole patient table is
			// returned.
			if(firstName.Length   == 0 && 
			   lastName.Length    == 0 && 
			   preferredName.Length == 0 &&
			   chartNumber.Length == 0 &&
			   ssn.Length         == 0 &&
			   birthDate == DateTime.MinValue)
			{
				return conn.GetEntities(typeof(SelectPatientRecord));
			}
			else if(firstName.Length != 0 &&
					lastName.Length != 0 &&
					preferredName.Length != 0 &&
					chartNumber.Length != 0 &&
					ssn.Length != 0)
			{
				string filterName;
				object[] filterParameters;
				if(birthDate != DateTime.MinValue)
				{
					filterName = "SearchPatientsWithBirthDate";
					// A trailing '%' turns each value into a prefix match, so "Jo" matches "John"
					// and "Joan". The values must stay in the same order as the '?' placeholders
					// in the DefineFilter text on the class.
					filterParameters = new object[]{firstName+"%", lastName+"%", preferredName+"%", chartNumber+"%", ssn+"%", birthDate};
				}
				else
				{
					filterName = "SearchPatients";
					filterParameters = new object[]{firstName+"%", lastName+"%", preferredName+"%", chartNumber+"%", ssn+"%"};
				}
				return conn.GetEntities(typeof(SelectPatientRecord), filterName, filterParameters);
			}
			else
			{
				//build an adhoc filter...
				string filter = "";
				// parameters and parameterNames grow together, so index i of each list describes
				// the same '?' in the filter text. Any new criterion has to add to both lists in
				// the same order as its placeholder.
				ArrayList parameters = new ArrayList();
				ArrayList parameterNames = new ArrayList();
				if(firstName.Length != 0)
				{
					// Example: firstName "Ann" and lastName "Sm?th" produce " FirstName LIKE ? AND
					// LastName LIKE ? " with the parameters "Ann%" and "Sm_th%". The spaces around
					// each fragment keep the joining "AND" separated from its neighbours.
					filter += " FirstName LIKE ? ";
					parameters.Add(firstName+"%");
					parameterNames.Add("@FirstName");
				}
				if(lastName.Length != 0)
				{
					// "AND" is added only when an earlier criterion has already written into the
					// filter, so the text never starts with AND.
					if(filter.Length > 0)
					{
						filter += "AND";
					}
					filter += " LastName LIKE ? ";
					parameters.Add(lastName+"%");
					parameterNames.Add("@LastName");
				}
				if(preferredName.Length  != 0)
				{
					if(filter.Length > 0)
					{
						filter += "AND";
					}
					filter += " PrefName LIKE ? ";
					parameters.Add(preferredName+"%");
					parameterNames.Add("@PrefName");
				}
				if(chartNumber.Length  != 0)
				{
					if(filter.Length > 0)
					{
						filter += "AND";
					}
					filter += " ChartNum LIKE ? ";
					parameters.Add(chartNumber+"%");
					parameterNames.Add("@ChartNum");
				}
				if(ssn.Length != 0)
				{
					if(filter.Length > 0)
					{
						filter += "AND";
					}

					filter += " SSN LIKE ? ";
					parameters.Add(ssn+"%");
					parameterNames.Add("@SSN");
				}
				if(birthDate != DateTime.MinValue)
				{
					if(filter.Length > 0)
					{
						filter += "AND";
					}
					filter += " BirthDate = ? ";
					// The birth date is compared for equality and gets no '%', unlike the text
					// criteria.
					parameters.Add(birthDate);
					parameterNames.Add("@BirthDate");
				}

				// The names and values are converted to arrays in the order they were added, which
				// matches the order of the placeholders.
				return conn.GetEntitiesAdHoc(typeof(SelectPatientRecord), filter, (string[]) parameterNames.ToArray(typeof(string)), parameters.ToArray());
			}
		}


		/// <summary>
		/// Loads a list of patient info by phone number.
		/// </summary>
		/// <param name="phoneNumber"></param>
		/// <returns></returns>
		public static EntityCollection LoadByPhoneNumber(string phoneNumber)
		{
			// The lookup is handed to the nested ADDRESS_DAT record, because phone numbers are
			// stored on addresses and not on patients.
			return SearchPatientPhoneRecord.LoadPatientsByPhoneNumber(phoneNumber);
		}
		/// <summary>
		/// Loads a list of patient info by chart number.
		/// </summary>
		/// <param name="chartNumber"></param>
		/// <returns></returns>
		public static EntityCollection LoadByChartNumber(string chartNumber)
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			// A chart number that is empty after trimming returns all patients and does not search
			// for "%".
			chartNumber = chartNumber.Trim();
			if(chartNumber.Length > 0)
			{
				string chartNumberFilter = chartNumber + "%";
				return conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsChartNumber", chartNumberFilter);
			}
			else
			{
				return conn.GetEntities(typeof(SelectPatientRecord));
			}
		}
		/// <summary>
		/// Loads a list of patient info by social security number.
		/// </summary>
		/// <param name="ssn"></param>
		/// <returns></returns>
		public static EntityCollection LoadBySSN(string ssn)
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			// Works the same way as LoadByChartNumber: blank input returns every patient, and
			// anything else becomes a prefix match on the SSN.
			ssn = ssn.Trim();
			if(ssn.Length > 0)
			{
				string ssnFilter = ssn + "%";
				return conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsSSN", ssnFilter);
			}
			else
			{
				return conn.GetEntities(typeof(SelectPatientRecord));
			}

		}
		
		/// <summary>
		/// Loads a list of patient info by first and last names.
		/// </summary>
		/// <param name="firstName"></param>
		/// <param name="lastName"></param>
		/// <returns></returns>
		public static EntityCollection LoadByName(string firstName, string lastName)
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			// The names are not trimmed. An empty name becomes "%", which puts no restriction on
			// that column.
			string[] filters = {firstName + "%", lastName + "%"};
			return conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsName", filters);
		}


		/// <summary>
		/// Loads a list of guarantors (patients who are their own guarantor) by first and last names.
		/// </summary>
		public static EntityCollection LoadByGuarantorName(string firstName, string lastName)
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			string[] filters = {firstName + "%", lastName + "%"};
			// The SearchGuarantorsName filter adds PatID = GuarID, so only patients who are their
			// own guarantor are returned.
			return conn.GetEntities(typeof(SelectPatientRecord), "SearchGuarantorsName", filters);
		}

		/// <summary>
		/// Loads a list of patient info by last name.
		/// </summary>
		/// <param name="lastName"></param>
		/// <returns></returns>
		public static EntityCollection LoadByLastName(string lastName)
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			// The name is used as given, with only a '%' added, so "Smi" matches "Smith".
			return conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsLastName", lastName + "%");
		}


		/// <summary>
		/// Loads a list of patient info by first name.
		/// </summary>
		/// <param name="firstName"></param>
		/// <returns></returns>
		public static EntityCollection LoadByFirstName(string firstName)
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			// Prefix match on the first name, with the same untrimmed handling as LoadByLastName.
			return conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsFirstName", firstName + "%");
		}

		public static EntityCollection LoadByPrefName(string prefName)
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			// Prefix match on PrefName through the SearchPatientsPrefName filter.
			return conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsPrefName", prefName + "%");
		}


		public static EntityCollection LoadByFamily(int familyID)
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();

			// The family id is compared exactly against GuarID, so this returns every patient
			// whose guarantor is familyID.
			return conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsFamilyMembers", familyID);
		}


		public SelectPatientRecord(int patientId)
		{
			// Fills the record from the database through the inherited Load, using the given
			// patient id as the key.
			Load(patientId);
		}


		public SelectPatientRecord()
		{
		}
		
		#region IMetaDataCollection Members
		private  DUGMetaData m_DUGMetaData;
		// Grid metadata attached to the record; it is serialized under the "metadata" key.
		public DUGMetaData MetaData
		{
			get
			{
				return m_DUGMetaData;
			}
			set
			{
				m_DUGMetaData = value;
			}
		}

		#endregion
		private ArrayList m_metaData = new ArrayList();

		/// <summary>
		/// Serialization Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public SelectPatientRecord(SerializationInfo info, StreamingContext context)
		{
			// Each key read here must match a key written in GetObjectData. A renamed or missing
			// key makes GetValue throw during deserialization.
			m_firstName = (string) info.GetValue("firstname", typeof(string));
			m_lastName = (string) info.GetValue("lastname", typeof(string));
			m_middleName = (string) info.GetValue("middlename", typeof(string));
			m_preferredName = (string) info.GetValue("preferredname", typeof(string));
			m_status      = (EPatientStatus) info.GetValue("status", typeof(EPatientStatus));
			m_addressId   = (int) info.GetValue("addressid", typeof(int));       
			m_charNumber  = (string) info.GetValue("chartnumber", typeof(string));
			m_birthDate   = (DateTime) info.GetValue("birthdate", typeof(DateTime));
			m_ssn         = (string) info.GetValue("ssn", typeof(string));
			m_guarId      = (int) info.GetValue("guarid", typeof(int));
			m_homePhone   = (string) info.GetValue("homephone", typeof(string));
			m_provider    = (string) info.GetValue("provider", typeof(string));
			m_patId       = (int) info.GetValue("patid", typeof(int));
			m_isHeadOfHouse = (bool) info.GetValue("headofhouse", typeof(bool));
			m_DUGMetaData = (DUGMetaData) info.GetValue("metadata", typeof(DUGMetaData));
		}
		#region Database Mappings

		/// <summary>The patient's id (Patientid).</summary>
		public int PatientId
		{
			// A read-only alias of Patientid.
			get { return Patientid; }
		}

		// AutoNumber marks the key as generated by the database.
		[ColumnMapping("PatId"), AutoNumber]
		public int Patientid
		{
			get {return m_patId;}
			set 
			{
				// KeyValueChanged and Dirty are set only when the id actually changes, so
				// assigning the same value does not mark the record for saving.
				if(m_patId != value)
				{
					KeyValueChanged		= true;
					this.Dirty				= true;
					m_patId						= value;
				}
			}
		}

		[ColumnMapping("FirstName")]
		public string FirstName
		{
			get {return m_firstName;}
			set {m_firstName = value;}
		}

		[ColumnMapping("LastName")]
		public string LastName
		{
			get {return m_lastName;}
			set {m_lastName = value;}
		}

		[ColumnMapping("MI")]
		public string MiddleName
		{
			get {return m_middleName;}
			set {m_middleName = value;}
		}

		[ColumnMapping("PrefName")]
		public string PreferredName
		{
			get {return m_preferredName;}
			set {m_preferredName = value;}
		}

		[ColumnMapping("Status")]
		public EPatientStatus PatientStatus
		{
			get {return m_status;}
			set {m_status = value;}
		}

		[ColumnMapping("AddressId")]
		[ForeignKey("ADDRESS_DAT", "AddressId")]
		public int AddressId
		{
			get {return m_addressId;}
			set {m_addressId = value;}
		}

		// Maps GuarID. GuarantorId below exposes the same field without a setter.
		[ColumnMapping("GuarID")]
		public int FamilyId
		{
			get{return m_guarId;}
			set{m_guarId=value;}
		}

		/// <summary>The patient's guarantor id (the GuarID column).</summary>
		public int GuarantorId
		{
			get { return m_guarId; }
		}

		// The phone is not stored on PAT_DAT. It is read from ADDRESS_DAT.Phone through this
		// record's AddressId.
		[ForeignColumn("ADDRESS_DAT", "Phone", "AddressId") ]
		public string HomePhone
		{
			get {return m_homePhone;}
			set 
			{ 
				// Dirty is raised only for a different value, but the field is assigned in either
				// case.
				if(value != m_homePhone)
				{
					Dirty = true; 
				}
				m_homePhone = value;
			}
		}

		[ColumnMapping("ChartNum")]
		public string ChartNumber
		{
			get {return m_charNumber;}
			set {m_charNumber = value;}
		}

		[ColumnMapping("BirthDate")]
		public DateTime BirthDate
		{
			get {return m_birthDate;}
			set {m_birthDate = value;}
		}

		[ColumnMapping("SSN")]
		public string SSN
		{
			get {return m_ssn;}
			set {m_ssn = value;}
		}

		[ColumnMapping("ProvID1")]
		public string Provider
		{
			get {return m_provider;}
			set 
			{ 
				// Unlike HomePhone and IsHeadOfHouse, this setter marks the record dirty on every
				// assignment, even when the value is the same.
				Dirty = true; 
				m_provider = value; 
			}
		}

		[ColumnMapping("IsHeadOfHouse")]
		public bool IsHeadOfHouse
		{
			get {return m_isHeadOfHouse;}
			set 
			{ 
				if(m_isHeadOfHouse != value)
				{
					Dirty = true;
					m_isHeadOfHouse = value;
				}
			} 
		}
		#endregion

		#region ReportStuff
		public string StatusString
		{
			get
			{
				string retVal = "";
				// Turns the status into grid text. Any value outside the three listed cases shows
				// as an empty string.
				switch(m_status)
				{
					case EPatientStatus.Inactive:
						retVal = "Inactive";
						break;
					case EPatientStatus.NonPatient:
						retVal = "Non-Patient";
						break;
					case EPatientStatus.Patient:
						retVal = "Patient";
						break;
					default:
						break;
				}
				return retVal;
			}
		}


		public string HeadOfHouseString
		{
			get
			{
				string retVal = "";
				// Head-of-house patients show "*" in the narrow HoH grid column; everyone else
				// shows an empty string.
				if(IsHeadOfHouse)
				{
					retVal = "*";
				}
				return retVal;
			}
		}
		// Example: "Smith", "John", "Q" gives "Smith, John Q. ", and with an empty middle name it
		// gives "Smith, John ". The middle name must not be null, because its Length is read.
		public static string Name_LFM(SelectPatientRecord patRecord)
		{
			string retVal = patRecord.LastName + ", ";
			retVal = retVal + patRecord.FirstName + " ";
			if(patRecord.MiddleName.Length > 0)
			{
				retVal = retVal + patRecord.MiddleName + ". ";
			}
			return retVal;
		}
		// Example: "John", "Q", "Smith" gives "John Q. Smith", and with no middle name it gives
		// "John Smith".
		public static string Name_FML(SelectPatientRecord patRecord)
		{
			string retVal = patRecord.FirstName + " ";
			if(patRecord.MiddleName.Length > 0)
			{
				retVal = retVal + patRecord.MiddleName + ". ";
			}
			retVal += patRecord.LastName;
			return retVal;
		}

		public static EntityCollection LoadAllPatients()
		{
			Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection conn = man.CreateConnection();
			// Uses no filter, so it returns every row of PAT_DAT.
			return conn.GetEntities(typeof(SelectPatientRecord));
		}
		#endregion

        #region IMetaDataCollection Members

        public object QueryMetaData(EMetaDataType type)
        {
            // Metadata is built only for the RallatoUtlraGrid type; for any other type the method
            // returns null.
            object retVal = null;
            if(type == EMetaDataType.RallatoUtlraGrid)
            {
                // The grid layout is keyed by the runtime type name with "A" appended.
                DUGMetaData dm = new DUGMetaData(this.GetType().ToString()+"A");
                // Each element lists the property it binds to, the column caption, its visibility,
                // a position and a width.
                dm.Add(new DUGMetaDataElement("HeadOfHouseString",  "HoH", EDefaultColumnState.Visible, 0, 15));
                dm.Add(new DUGMetaDataElement("LastName",           "Last Name", EDefaultColumnState.Visible, 1, 90));
                dm.Add(new DUGMetaDataElement("FirstName",          "First Name", EDefaultColumnState.Visible,  2, 90));
                dm.Add(new DUGMetaDataElement("MiddleName",         "MI", EDefaultColumnState.Visible,  3, 25));
                dm.Add(new DUGMetaDataElement("PreferredName",      "Preferred Name", EDefaultColumnState.Visible,  4, 93));            
                dm.Add(new DUGMetaDataElement("HomePhone",          "Home Phone", EDefaultColumnState.Visible, 5, 80));            
                dm.Add(new DUGMetaDataElement("ChartNumber",        "Chart #", EDefaultColumnState.Visible, 6, 65));
                // The SSN column's caption depends on the machine's current region: "SIN" for
                // Canada, "Vet #" for New Zealand and Australia, and "SS #" for anywhere else.
                if(RegionInfo.CurrentRegion.ThreeLetterISORegionName == "CAN")
                {
                    dm.Add(new DUGMetaDataElement("SSN",                "SIN", EDefaultColumnState.Visible, 6, 80));
                }
                else if (RegionInfo.CurrentRegion.ThreeLetterISORegionName == "NZL")
                {
                    dm.Add(new DUGMetaDataElement("SSN",                "Vet #", EDefaultColumnState.Visible, 6, 80));
                }
                else if (RegionInfo.CurrentRegion.ThreeLetterISORegionName =="AUS")
                {
                    dm.Add(new DUGMetaDataElement("SSN",                "Vet #", EDefaultColumnState.Visible, 6, 80));
                }
                else
                {
                    dm.Add(new DUGMetaDataElement("SSN",                "SS #", EDefaultColumnState.Visible, 6, 80));
                }
                dm.Add(new DUGMetaDataElement("BirthDate",          "Birthday", EDefaultColumnState.Visible,  8, 79));            
                dm.Add(new DUGMetaDataElement("StatusString",       "Status", EDefaultColumnState.Visible,  9, 74));            
                dm.Add(new DUGMetaDataElement("Provider",           "Provider", EDefaultColumnState.Visible, 10, 55));   

                retVal = dm;
            }
            return retVal;
        }

        #endregion

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The keys written here are the ones the serialization constructor reads, so the two
			// lists must change together.
			info.AddValue("firstname", m_firstName);
			info.AddValue("lastname", m_lastName);
			info.AddValue("middlename", m_middleName);
			info.AddValue("preferredname", m_preferredName);
			info.AddValue("status", m_status);
			info.AddValue("addressid", m_addressId);
			info.AddValue("chartnumber", m_charNumber);
			info.AddValue("birthdate", m_birthDate);
			info.AddValue("ssn", m_ssn);
			info.AddValue("guarid", m_guarId);
			info.AddValue("homephone", m_homePhone);
			info.AddValue("provider", m_provider);
			info.AddValue("patid", m_patId);
			info.AddValue("headofhouse", m_isHeadOfHouse);
			info.AddValue("metadata", m_DUGMetaData);
		}

		#endregion

		#region Searching related stuff

		/// <summary>
		/// This class is for getting the patient number by the search on the phone number which
		/// may or may not have the area code and the patient number. This should really be a function
		/// inside the patient object but we need to keep all the queries in one module. 
		/// </summary>
		[
			TableMapping("ADDRESS_DAT"),
			DefineFilter("SearchPatientsByPhone", "Phone LIKE ?", "@homePhoneFilter"),
			DefineFilter("SearchPatientsByPhoneWithOrWithoutAreaCode", "Phone LIKE ? OR Phone Like ?", 
				new string[] {"@homePhoneFilter1", "@homePhoneFilter2"})
		]
		public class SearchPatientPhoneRecord
		{
			// The AddressId of the matched address row. It is the key used to look up the patients
			// who live there.
			private  int m_keyId;
			private  string m_phone;
			public SearchPatientPhoneRecord()
			{
			}
			[KeyColumn, ColumnMapping("AddressId")]
			public int KeyId
			{
				get{return m_keyId;}
				set{m_keyId = value;}
			}

			[ColumnMapping("Phone")]
			public string HomePhone
			{
				get{return m_phone;}
				set{m_phone = value;}
			}

			/// <summary>
			/// This is to allow an optional area code.
			/// </summary>
			/// <param name="phoneNumber"></param>
			/// <returns></returns>
			static internal EntityCollection LoadPatientsByPhoneNumber(string phoneNumber)
			{
				Rallato.Persist.Core.Manager man = new Rallato.Persist.Core.Manager();
				Rallato.Persist.Core.Connection conn = man.CreateConnection();
				EntityCollection addresses;
				// Removes trailing input-mask filler, so "(___)555-12__" becomes "(___)555-12".
				phoneNumber = phoneNumber.TrimEnd('_', '-');
				//first we check if the filter bank on the area code
				if(phoneNumber[1] == '_' && 
				   phoneNumber[2] == '_' &&
				   phoneNumber[3] == '_')
				{
					string[] phoneNumberFilters = {phoneNumber+"%", phoneNumber.Substring(5)+"%"};
					 addresses = conn.GetEntities(typeof(SearchPatientPhoneRecord), "SearchPatientsByPhoneWithOrWithoutAreaCode", phoneNumberFilters);
				}	
				else
				{
					// When an area code was entered, only the full prefix "(613)555-12%" is
					// searched.
					string[] phoneNumberFilters = {phoneNumber+"%"};
					addresses = conn.GetEntities(typeof(SearchPatientPhoneRecord), "SearchPatientsByPhone", phoneNumberFilters);
				}
				
				// With no matching address, the empty address collection is returned as the
				// result.
				if(addresses.Count == 0)
				{
					return addresses;
				}
				EntityCollection retVal = null;
				foreach( SearchPatientPhoneRecord spr in addresses)
				{
					// Loads the patients at each matched address and adds them to the first
					// collection found, so patients from all matching addresses come back in a
					// single collection.
					EntityCollection patients = conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsAddress", spr.KeyId);
					if(retVal == null)
						retVal = patients;
					else
						retVal.Append(patients);
				}
				if(retVal != null)
				{
					return retVal;
				}
				else
				{
					return addresses;
				}
			}
		}
		#endregion
	}
}
