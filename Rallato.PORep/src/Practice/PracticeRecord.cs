/*
 * Maps the practice settings row of RscPrac_dat: title, address, contact, fiscal and statement
 * values, SSN display and security switches. Its string Key is a KeyColumn rather than an
 * AutoNumber, and constructing a record loads the row keyed "-PR-" at once, guarded by a static
 * flag against nested loads. Most setters set Dirty on every assignment, even when the value is
 * unchanged; Key and HideSSN set it only on a real change.
 */
using Rallato.Persist;

namespace Rallato.PORep.Practice
{
	[TableMapping("RscPrac_dat")]
	public class PracticeRecord : Persistent
	{
		private string m_key;
		private string m_title;
		private string m_street;
		private string m_city;
		private string m_country;
		private string m_ext;
		private string m_adminContact;
		private string m_hIPAOfficerId;
		private short m_fiscalMonth;
		private short m_statementInfo;
		#region Added Region
		private string m_state;
		private string m_zip;
		private string m_phone;
		private string m_street2;
		private string m_depositSlip;
		private bool m_biometricsEnabled;
		private bool m_reqSecurePwds;
		#endregion Added Region
        /// <summary>
        /// Shared by every PracticeRecord; it is true while some constructor is inside Load, so any
        /// PracticeRecord created during that load skips loading itself instead of starting another
        /// nested load.
        /// </summary>
        private static bool m_alreadyLoading = false;

		public PracticeRecord()
		{
            if (!m_alreadyLoading)
            {
                m_alreadyLoading = true;
                // The finally block clears the flag even when Load throws, so later constructions
                // still load the row; otherwise every new instance would stay unloaded.
                try
                {
                    Load("-PR-");
                }
                finally
                {
                    m_alreadyLoading = false;
                }
            }
		}

		#region Improved Accessors
		/// <summary>
		/// Setting a different key also sets KeyValueChanged, which no other setter in this class
		/// does.
		/// </summary>
		[KeyColumn, ColumnMapping("Key")]
		public string Key
		{
			get { return m_key; }
			set { if(m_key != value) {KeyValueChanged = true; Dirty = true; m_key = value; } }
		}

		/// <summary>How much of a patient's SSN the practice shows.</summary>
		[ColumnMapping("HideSSN")]
		public Rallato.Common.Patient.EShowSSN HideSSN
		{
			get { return m_hideSSN; }
			set { if (m_hideSSN != value) { Dirty = true; m_hideSSN = value; } }
		}
		private Rallato.Common.Patient.EShowSSN m_hideSSN;

		/// <summary>
		/// From here on the setters set Dirty on every assignment, so storing the same title again
		/// still leaves the record Dirty.
		/// </summary>
		[ColumnMapping("PracTitle")]
		public string Title
		{
			get { return m_title; }
			set {Dirty = true; m_title = value;}
		}

		[ColumnMapping("Street")]
		public string Street
		{
			get { return m_street; }
			set {Dirty = true; m_street = value;}
		}

		[ColumnMapping("City")]
		public string City
		{
			get { return m_city; }
			set {Dirty = true; m_city = value;}
		}

		[ColumnMapping("Country")]
		public string Country
		{
			get { return m_country; }
			set {Dirty = true; m_country = value;}
		}

		[ColumnMapping("Ext")]
		public string Ext
		{
			get { return m_ext; }
			set {Dirty = true; m_ext = value;}
		}

		[ColumnMapping("AdminContact")]
		public string AdminContact
		{
			get { return m_adminContact; }
			set {Dirty = true; m_adminContact = value;}
		}

		[ColumnMapping("HIPAOfficerId")]
		public string HIPAOfficerId
		{
			get { return m_hIPAOfficerId; }
			set {Dirty = true; m_hIPAOfficerId = value;}
		}

		[ColumnMapping("FiscalMonth")]
		public short FiscalMonth
		{
			get { return m_fiscalMonth; }
			set {Dirty = true; m_fiscalMonth = value;}
		}

		[ColumnMapping("StatementInfo")]
		public short StatementInfo
		{
			get { return m_statementInfo; }
			set {Dirty = true; m_statementInfo = value;}
		}
		#endregion improved accessors for existing columns

		#region Added accessors
		[ColumnMapping("State")]
		public string State
		{
			get { return m_state; }
			set {Dirty = true; m_state = value;}
		}

		[ColumnMapping("Zip")]
		public string Zip
		{
			get { return m_zip; }
			set {Dirty = true; m_zip = value;}
		}

		[ColumnMapping("Phone")]
		public string Phone
		{
			get { return m_phone; }
			set {Dirty = true; m_phone = value;}
		}

		[ColumnMapping("Street2")]
		public string Street2
		{
			get { return m_street2; }
			set {Dirty = true; m_street2 = value;}
		}

		[ColumnMapping("DepositSlip")]
		public string DepositSlip
		{
			get { return m_depositSlip; }
			set {Dirty = true; m_depositSlip = value;}
		}

		[ColumnMapping("BiometricsEnabled")]
		public bool BiometricsEnabled
		{
			get { return m_biometricsEnabled; }
			set {Dirty = true; m_biometricsEnabled = value;}
		}

		[ColumnMapping("ReqSecurePwds")]
		public bool ReqSecurePwds
		{
			get { return m_reqSecurePwds; }
			set {Dirty = true; m_reqSecurePwds = value;}
		}
		#endregion Added accessors
	}
}
