namespace Rallato.PORep.Questionaire
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using System.Reflection;
	using System.Drawing;
	using Rallato.PORep.Misc;
	using Rallato.PORep.FamilyFile;

	/// <summary>Review response set record.
    /// </summary>
    [
        TableMapping("PQ_ResponseSet_dat"),
        DefineFilter("LoadByFormUID", "FormUniqueID = ?", "@FormUniqueID"),
        DefineFilter("LoadByPatient", "RespondentPatientId = ?", "@RespondentPatientId"),
        DefineFilter("LoadByNewPatGUID", "NewPatientGUID = ?", "@NewPatGUID"),
        DefineFilter("LoadByProvider", "RespondentProviderId = ? AND RespondentType = 1", "@RespondentProviderId"),
        DefineFilter("LoadByProviderAndRecentResponseDate", "RespondentProviderId = ? AND ResponseDate >= ?", new string[] {"@RespondentProviderId","@ResponseDate"}),
        DefineFilter("LoadMostRecentForPatients", "ResponseDate >= ? AND RespondentType = 0", "@ResponseDate"),
        DefineFilter("LoadSignedProviderRSRecordsByDate", "ResponseSetProviderID LIKE ? AND ResponseDate >= ?", new string[] {"@ProviderID","@ResponseDate"})
    ]
	public class QResponseSetRecord : Persistent
	{
		#region Enumerations 

		/// <summary>Review respondent type.
		/// </summary>
		public enum PQ_ResondentType : short
		{
			/// <summary>Review patient.
			/// </summary>
			Patient = 0,
			/// <summary>Review provider.
			/// </summary>
			Provider = 1
		}

		/// <summary>Review source types.
		/// </summary>
		public enum PQ_SourceType : short
		{
			/// <summary>Review desktop.
			/// </summary>
			Desktop = 0,
			/// <summary>Review of a Web form.
			/// </summary>
			Web = 1
		}

		/// <summary>New patient info types.
		/// </summary>
		public enum eNewPatientInfoTypes	: short
		{
			/// <summary>New patient last name type.
			/// </summary>
			last	=	32000,
			/// <summary>New patient first name type.
			/// </summary>
			first	=	32001,
			/// <summary>New patient MI name type.
			/// </summary>
			mi		=	32002
		}

		#endregion

		#region Constants

		private	const string LOAD_SIGNED_BY_MRDATE =	"LoadSignedProviderRSRecordsByDate";
        private const string LOAD_BY_NEWPAT_GUID = "LoadByNewPatGUID";

        // Bit flags packed into the ResponseSetFlags column. Each convenience property below tests
        // or sets exactly one bit and leaves the others untouched. For example, 0x0001 | 0x0008 =
        // 9 means the form has patient info and the response is for a new patient.
        private	const int	PQ_RESPONSE_SET_FLAG_FORM_HAS_PATIENT_INFO	=	0x0001;
		private	const int	PQ_RESPONSE_SET_FLAG_UPDATE_DONE			=	0x0002;
		private	const int	PQ_RESPONSE_SET_FLAG_HAS_RESPONSES			=	0x0004;
		private	const int	PQ_RESPONSE_SET_FLAG_IS_NEW_PATIENT			=	0x0008;
		private	const int	PQ_RESPONSE_SET_FLAG_IS_WEB_RESPONSE		=	0x0010;

		#endregion

		#region Instance Variables 
		
		private	int						m_responseSetUniqueID;
		private	PQ_ResondentType		m_respondentType;
		private	int						m_respondentPatientId;
		private	string					m_respondentProviderId;
		private	int						m_formUniqueID;
		private	DateTime				m_responseDate;
		private	PQ_SourceType			m_source;
		private	int						m_responseSetFlags;
		private	int						m_patientSignatureID;
		private	string					m_responseSetProviderId;
		private	int						m_providerSignatureID;
		private	string					m_signRelationToPatient;
		private	int						m_witnessSignatureID;
		private	DateTime				m_entryDate;
		private	DateTime				m_modifiedDate;
		private	DateTime				m_apptDate;
		private	string					m_newPatGUID;
		private	string					m_formName;
		private	int						m_formID;
		private	DateTime				m_formDate;
		private string					m_categoryDesc;
		private	string					m_PatientName;
		private	string					m_LastName;
		private	string					m_FirstName;
		private	string					m_MiddleInitial;
		private	bool					m_web;

		#endregion

		#region Static Variables 

		static	Image					m_PI_Done;
		static	Image					m_PI_Needed;
		static	Image					m_PI_NA;
		static	Image					m_All_Signed;
		static	Image					m_Part_Signed;
		static	Image					m_No_Signing;

		static	private System.Resources.ResourceManager	m_ResMgrI = null;

		#endregion

		#region Associations 

		private	QFormRecord				m_formRecord;
		private	DefQuestCatRecord		m_categoryRecord;
		private	SmallPatientRecord		m_smallPatientRecord;

		#endregion

		#region Construction
		/// <summary>Default constructor.
		/// </summary>
        public QResponseSetRecord()
		{

			#region Get our Image Resources

			// The images are loaded once per process, the first time any instance is built with
			// this constructor, and are then shared by every record. If loading throws, the
			// manager field has already been set, so no later instance retries and the image
			// fields that were not reached stay null.
			if (m_ResMgrI == null)
			{
				try
				{
					// m_PI_Needed is never assigned here, so PI returns null when the form has
					// patient info that has not yet been updated.
					m_ResMgrI = new System.Resources.ResourceManager("Rallato.PORep.Images", System.Reflection.Assembly.GetExecutingAssembly());
					m_PI_Done	= (Image)m_ResMgrI.GetObject("checkMark");
					m_PI_NA		= (Image)m_ResMgrI.GetObject("dash_black");
					m_All_Signed= (Image)m_ResMgrI.GetObject("allSigned");
					m_Part_Signed=(Image)m_ResMgrI.GetObject("someSigned");
					// The "no signing" indicator reuses the same resource as the "not applicable"
					// patient-info indicator, so both columns show the same mark.
					m_No_Signing=(Image)m_ResMgrI.GetObject("dash_black");
				}
				catch (Exception e)
				{
					Console.WriteLine("Error in getting images from resource file.",e.Message);
				}
			}

			#endregion

		}

		/// <summary>Constructor that takes a pp responset set uniqueid.
		/// </summary>
		/// <param name="responseSetUniqueID">the response set uniqueID to instantiate from.</param>
		public QResponseSetRecord(int responseSetUniqueID)
		{
			// This constructor does not run the image-loading block, so icons are only available
			// if a default-constructed instance has already been created.
			Load(responseSetUniqueID);
			m_formRecord = new QFormRecord(m_formUniqueID);
			// A freshly constructed object is never null, so the category record is always loaded,
			// even when FormUniqueID is zero.
			if (m_formRecord != null)
			{
				m_categoryRecord = new DefQuestCatRecord(m_formRecord.CategoryID);
			}
		}

		#endregion
		
		#region Public Members

		#region Public Instance Fields

		#region ResponseSetUniqueID

		/// <summary>PK; AUTO Dental Production database value;  Identity for real time synch.
		/// </summary>
		[
			ColumnMapping("ResponseSetUniqueID"),
			AutoNumber
		]
		public int ResponseSetUniqueID
		{
			get { return m_responseSetUniqueID; }
			set 
			{ 
				if (m_responseSetUniqueID != value)
				{
					// Changing the identity marks the key as changed, as well as dirty, so the
					// persistence layer can tell a key change apart from an ordinary field edit.
					KeyValueChanged = true;
					Dirty = true;
					m_responseSetUniqueID = value;
				}
			}
		}

		#endregion

		#region RespondentType

		/// <summary>Whether the respondent is the patient or provider.
		/// </summary>
		[
			ColumnMapping("RespondentType")
		]
		public PQ_ResondentType RespondentType
		{
			get { return m_respondentType; }
			set 
			{ 
				if (m_respondentType != value)
				{
					Dirty = true;
					m_respondentType = value;
				}
			}
		}

		#endregion

		#region RespondentPatientId

		/// <summary>The review respondent patient Id.
		/// </summary>
		[
			ColumnMapping("RespondentPatientId")
		]
		public int RespondentPatientId
		{
			get { return m_respondentPatientId; }
			set 
			{ 
				if (m_respondentPatientId != value)
				{
					Dirty = true;
					m_respondentPatientId = value;
				}
			}
		}

		#endregion

		#region RespondentProviderId

		/// <summary>The review respondent provider Id
		/// </summary>
		[
			ColumnMapping("RespondentProviderId")
		]
		public string RespondentProviderId
		{
			get { return m_respondentProviderId; }
			set 
			{ 
				if (m_respondentProviderId != value)
				{
					Dirty = true;
					m_respondentProviderId = value;
				}
			}
		}

		#endregion

		#region FormUniqueID

		/// <summary>The form the review response set was based on.
		/// </summary>
		[
			ColumnMapping("FormUniqueID")
		]
		public int FormUniqueID
		{
			get { return m_formUniqueID; }
			set 
			{ 
				if (m_formUniqueID != value)
				{
					Dirty = true;
					m_formUniqueID = value;
				}
			}
		}

		#endregion

		#region ResponseDate

		/// <summary>The date of the response.
		/// </summary>
		[
			ColumnMapping("ResponseDate")
		]
		public DateTime ResponseDate
		{
			get { return m_responseDate; }
			set 
			{ 
				if (m_responseDate != value)
				{
					Dirty = true;
					m_responseDate = value;
				}
			}
		}

		#endregion

		#region ResponseSetFlags

		/// <summary>Review set flags. Do not use directly.
		/// Instead, use at provided convenience accessors.
		/// </summary>
		[
			ColumnMapping("ResponseSetFlags")
		]
		public int ResponseSetFlags_DO_NOT_USE
		{
			get { return m_responseSetFlags; }
			set 
			{ 
				if (m_responseSetFlags != value)
				{
					Dirty = true;
					m_responseSetFlags = value;
				}
			}
		}

		/// <summary>Whether the form has patient info.
		/// </summary>
		public bool FormHasPatientInfo
		{
			get 
			{
				if ((m_responseSetFlags & PQ_RESPONSE_SET_FLAG_FORM_HAS_PATIENT_INFO) != 0)
					return true;
				else
					return false;		
			}
			// The flag setters change m_responseSetFlags directly and set Dirty, so toggling only a
			// flag on an otherwise unchanged record marks it for saving.
			set
			{
				Dirty = true;
				if (value == true)
					m_responseSetFlags |= PQ_RESPONSE_SET_FLAG_FORM_HAS_PATIENT_INFO;
				else
					m_responseSetFlags &= ~PQ_RESPONSE_SET_FLAG_FORM_HAS_PATIENT_INFO;
			}
		}

		/// <summary>Whether the form patient info has been updated.
		/// </summary>
		public bool PatientInfoHasUpdated
		{
			get 
			{
				if ((m_responseSetFlags & PQ_RESPONSE_SET_FLAG_UPDATE_DONE) != 0)
					return true;
				else
					return false;		
			}
			set
			{
				Dirty = true;
				if (value == true)
					m_responseSetFlags |= PQ_RESPONSE_SET_FLAG_UPDATE_DONE;
				else
					m_responseSetFlags &= ~PQ_RESPONSE_SET_FLAG_UPDATE_DONE;
			}
		}

		/// <summary>Whether this form has any responses.
		/// </summary>
		public bool HasResponses
		{
			get 
			{
				if ((m_responseSetFlags & PQ_RESPONSE_SET_FLAG_HAS_RESPONSES) != 0)
					return true;
				else
					return false;		
			}
			set
			{
				Dirty = true;
				if (value == true)
					m_responseSetFlags |= PQ_RESPONSE_SET_FLAG_HAS_RESPONSES;
				else
					m_responseSetFlags &= ~PQ_RESPONSE_SET_FLAG_HAS_RESPONSES;
			}
		}

		/// <summary>Whether this form refers to a brand new patient.
		/// </summary>
		public bool NewPatient
		{
			get 
			{
				if ((m_responseSetFlags & PQ_RESPONSE_SET_FLAG_IS_NEW_PATIENT) != 0)
					return true;
				else
					return false;		
			}
			set
			{
				Dirty = true;
				if (value == true)
					m_responseSetFlags |= PQ_RESPONSE_SET_FLAG_IS_NEW_PATIENT;
				else
					m_responseSetFlags &= ~PQ_RESPONSE_SET_FLAG_IS_NEW_PATIENT;
			}
		}

		/// <summary>Whether the patient is new.
		/// </summary>
		public string IsNewPatient
		{
			// "Y" or an empty string, for display in text columns.
			get	
			{
				if (NewPatient)
					return "Y";
				else
					return "";
			}
		}

		/// <summary>Whether this is a web response.
		/// </summary>
		public bool WebResponse
		{
			get 
			{
				if ((m_responseSetFlags & PQ_RESPONSE_SET_FLAG_IS_WEB_RESPONSE) != 0)
					return true;
				else
					return false;		
			}
			set
			{
				Dirty = true;
				if (value == true)
					m_responseSetFlags |= PQ_RESPONSE_SET_FLAG_IS_WEB_RESPONSE;
				else
					m_responseSetFlags &= ~PQ_RESPONSE_SET_FLAG_IS_WEB_RESPONSE;
			}
		}

		/// <summary>It this is a web response.
		/// </summary>
		public string IsWebResponse
		{
			get	
			{
				if (WebResponse)
					return "W";
				else
					return "";
			}
		}

		/// <summary>Signature indicator.
		/// </summary>
		public Image IsSigned
		{
			get
			{
				// -1 means a signature slot that does not apply, 0 means one that applies but is
				// unsigned, and a positive value is a stored signature. If all three slots are -1,
				// nothing needs signing.
				if ((	PatientSignatureID == -1) &&
						(	ProviderSignatureID == -1) &&
						(	WitnessSignatureID == -1))
				{ 
					return m_No_Signing;
				}

				// If no slot holds a signature, an empty 8x8 bitmap is returned, so the grid cell
				// shows blank rather than null. A new bitmap is allocated on every read.
				if (((PatientSignatureID == 0) || (PatientSignatureID == -1)) &&
					((ProviderSignatureID == 0) || (ProviderSignatureID == -1)) &&
					((WitnessSignatureID == 0) || (WitnessSignatureID == -1)))
				{ 
					return new Bitmap(8, 8);
				}

				// Slots marked -1 are ignored. For example, patient 12, provider 0 and witness -1
				// falls through to the partly signed icon, while patient 12, provider 7 and
				// witness -1 counts as all signed.
				if (((PatientSignatureID > 0) || (PatientSignatureID == -1)) &&
					((ProviderSignatureID > 0) || (ProviderSignatureID == -1)) &&
					((WitnessSignatureID > 0) || (WitnessSignatureID == -1)))
				{ 
					return m_All_Signed;
				}

				return m_Part_Signed;
			}
		}

		#endregion

		#region PatientSignatureID

		/// <summary>Patient signature PK in PQ_Signatures_dat.
		/// </summary>
		[
			ColumnMapping("PatientSignatureID")
		]
		public int PatientSignatureID
		{
			get { return m_patientSignatureID; }
			set 
			{ 
				if (m_patientSignatureID != value)
				{
					Dirty = true;
					m_patientSignatureID = value;
				}
			}
		}
		
		#endregion

		#region ResponseSetProviderId

		/// <summary>Actual review provider Id.
		/// </summary>
		[
			ColumnMapping("ResponseSetProviderId")
		]
		public string ResponseSetProviderId
		{
			get { return m_responseSetProviderId; }
			set 
			{ 
				if (m_responseSetProviderId != value)
				{
					Dirty = true;
					m_responseSetProviderId = value;
				}
			}
		}

		#endregion

		#region ProviderSignatureID

		/// <summary>Provider signature Id PK into PQ_Signatures_dat.
		/// </summary>
		[
			ColumnMapping("ProviderSignatureID")
		]
		public int ProviderSignatureID
		{
			get { return m_providerSignatureID; }
			set 
			{ 
				if (m_providerSignatureID != value)
				{
					Dirty = true;
					m_providerSignatureID = value;
				}
			}
		}
		
		#endregion

		#region SignRelationToPatient

		/// <summary>Provider signature relationship to the patient.
		/// </summary>
		[
			ColumnMapping("SignRelationToPatient")
		]
		public string SignRelationToPatient
		{
			get { return m_signRelationToPatient; }
			set 
			{ 
				if (m_signRelationToPatient != value)
				{
					Dirty = true;
					m_signRelationToPatient = value;
				}
			}
		}

		#endregion

		#region WitnessSignatureID

		/// <summary>Review witness signature Id pK into PQ_Signatures_dat.
		/// </summary>
		[
			ColumnMapping("WitnessSignatureID")
		]
		public int WitnessSignatureID
		{
			get { return m_witnessSignatureID; }
			set 
			{ 
				if (m_witnessSignatureID != value)
				{
					Dirty = true;
					m_witnessSignatureID = value;
				}
			}
		}

		#endregion

		#region EntryDate

		/// <summary>Review response entry date.
		/// </summary>
		[
			ColumnMapping("EntryDate")
		]
		public DateTime EntryDate
		{
			get { return m_entryDate; }
			set 
			{ 
				if (m_entryDate != value)
				{
					Dirty = true;
					m_entryDate = value;
				}
			}
		}

		#endregion

		#region ModifiedDate

		/// <summary>Review response last mods date.
		/// </summary>
		[
			ColumnMapping("ModifiedDate")
		]
		public DateTime ModifiedDate
		{
			get { return m_modifiedDate; }
			set 
			{ 
				if (m_modifiedDate != value)
				{
					Dirty = true;
					m_modifiedDate = value;
				}
			}
		}

		#endregion

		#region ApptDate

		/// <summary>Review response appointment date.
		/// </summary>
		[
			ColumnMapping("ApptDate")
		]
		public DateTime ApptDate
		{
			get { return m_apptDate; }
			set 
			{ 
				if (m_apptDate != value)
				{
					Dirty = true;
					m_apptDate = value;
				}
			}
		}

		#endregion

		#region NewPatientGUID

		/// <summary>Review response new patient Id.  This is needed when a new
		/// patient is saved to link back to the response when a response set is
		/// not attached to the patient.  The guid is stored in the PatientRecord
		/// and looked up later.
		/// </summary>
		[
			ColumnMapping("NewPatientGUID")
		]
		public string NewPatientGUID
		{
			get { return m_newPatGUID; }
			set 
			{ 
				if (m_newPatGUID != value)
				{
					Dirty = true;
					m_newPatGUID = value;
				}
			}
		}

		#endregion

		#endregion

		#region Public Instance Convenience Properties

		/// <summary>Patient information needed convenience property.
		/// </summary>
		public Image PI
		{
			get
			{
				// The order matters: a form without patient info is "not applicable" whatever the
				// update bit says.
				if (FormHasPatientInfo == false)
					return m_PI_NA;   // nothing to do
				
				if (PatientInfoHasUpdated == true)
					return m_PI_Done; // they're updated
				
				return m_PI_Needed;   // need to be updated.
			}
		}

		/// <summary>Provider Id convenience accessor.
		/// </summary>
		public string Provider
		{
			get { return ResponseSetProviderId; }
		}

		/// <summary>Form name associated with the response set.
		/// </summary>
		public string FormName
		{
			get
			{
				// While the form id is set, every read refreshes the cached value from the form
				// record, which is loaded lazily once. A value assigned through the setter only
				// survives when FormUniqueID is zero.
				if (m_formUniqueID != 0)
				{
					if(m_formRecord == null)
					{
						m_formRecord = new QFormRecord(m_formUniqueID);
					}
					m_formName = m_formRecord.FormName;
				}
				return m_formName;
			}
			set
			{
				m_formName = value;
			}
		}

		/// <summary>Form Id associated with the response set.
		/// </summary>
		public int FormID
		{
			get
			{
				if (m_formUniqueID != 0)
				{
					if(m_formRecord == null)
					{
						m_formRecord = new QFormRecord(m_formUniqueID);
					}
					m_formID = m_formRecord.FormID;
				}
				return m_formID;
			}
			set
			{
				m_formID = value;
			}
		}

		/// <summary>
		/// Form version date associated with the response set.
		/// </summary>
		public DateTime FormDate
		{
			get
			{
				if (m_formUniqueID != 0)
				{
					if(m_formRecord == null)
					{
						m_formRecord = new QFormRecord(m_formUniqueID);
					}
					m_formDate = m_formRecord.VersionDate;
				}
				return m_formDate;
			}
			set
			{
				m_formDate = value;
			}
		}
		
		/// <summary>Gets the category of the form that the response set was based on.
		/// </summary>
		public string Category
		{
			get
			{
				if (m_formUniqueID != 0)
				{
					if (m_formRecord == null)
					{
						m_formRecord = new QFormRecord(m_formUniqueID);
					}
					m_categoryDesc = m_formRecord.CategoryString;
				}
				return m_categoryDesc;
			}
			set { m_categoryDesc = value; }
		}
		
		/// <summary>Last name of patient whom this Review response set refers to.
		/// </summary>
		public string PatientLastName
		{
			// A null name means it has not been looked up yet. After one lookup for a new patient
			// each part is at least an empty string, so the lookup is not repeated.
			get
			{
				if (m_LastName == null)
				{
					// try to get patient name
					UpdatePatientName();
				}
				return m_LastName;
			}
		}

		/// <summary>First name of patient whom this Review response set refers to.
		/// </summary>
		public string PatientFirstName
		{
			get
			{
				if (m_FirstName == null)
				{
					// try to get patient name
					UpdatePatientName();
				}
				return m_FirstName;
			}
		}

		/// <summary>MI name of patient whom this Review response set refers to.
		/// </summary>
		public string PatientMiddleInitial
		{
			get
			{	
				if (m_MiddleInitial == null)
				{
					// try to get patient name
					UpdatePatientName();
				}
				return m_MiddleInitial;
			}
		}

		/// <summary>The "Last, First MI" name of the respondent patient.  Uppon
		/// request, it calls for the latest name info from RP DB, otherwise no
        /// info is availble.
		/// </summary>
		public string PatientName
		{
			get
			{	
				// The composed name is cached on first read and is not rebuilt if the underlying
				// name parts change later. Example: "Smith, Ann" becomes "Smith, Ann R" when the
				// middle initial is "R".
				if (m_PatientName == null) 
				{
					m_PatientName = String.Format("{0}, {1}", PatientLastName, PatientFirstName);
					// This relies on UpdatePatientName leaving a non-null middle initial. For an
					// existing patient, that depends on what the patient record returns for
					// MiddleName.
					if (PatientMiddleInitial.Length > 0)
					{
						m_PatientName += " " + PatientMiddleInitial;
					}
				}
				return m_PatientName;
			}
		}

		/// <summary>Updates the patient's name for New patient records and
		/// existing patients.
		/// </summary>
		private void UpdatePatientName()
		{
			// the patient name is only temporarily stored
			//	in the RC table.  Once a pat is saved (when imported)
			//	it gets cleared.  Get the latest name info from RP DB
			//	if we know the PatId.			  
			if (m_respondentPatientId != 0)
			{
				if (m_smallPatientRecord == null)
				{
					m_smallPatientRecord = new SmallPatientRecord(m_respondentPatientId);
				}

				m_LastName = m_smallPatientRecord.LastName;
				m_FirstName = m_smallPatientRecord.FirstName;
				m_MiddleInitial = m_smallPatientRecord.MiddleName; 
			}
			else
			{
				// This data exists only in the response set
				// and must be pulled from the Response word
				// list in PQ_DAT.
				Manager man = new Manager();
				Connection con = man.CreateConnection();
				// The name parts are stored as ordinary response rows, tagged with the reserved
				// response types 32000 to 32002 from eNewPatientInfoTypes.
				EntityCollection resCol = QResponseRecord.LoadAllForSet(con, m_responseSetUniqueID);

				if (resCol != null)
				{
					foreach(QResponseRecord resRec in resCol)
					{
						if (resRec.ResponseType == (short)eNewPatientInfoTypes.last)
						{
							m_LastName = resRec.ResponseInfo;							
						}
						else if (resRec.ResponseType == (short)eNewPatientInfoTypes.first)
						{
							m_FirstName = resRec.ResponseInfo;							
						}
						else if (resRec.ResponseType == (short)eNewPatientInfoTypes.mi)
						{
							m_MiddleInitial = resRec.ResponseInfo;							
						}

						// Scanning stops early once all three parts are found. If a type appears
						// twice before then, the later row wins.
						if (m_LastName != null &&
							m_FirstName != null &&
							m_MiddleInitial != null)
						{
							break;
						}
					}
				}

				// Missing parts become empty strings, which also stops the getters from repeating
				// the query.
				if (m_LastName == null)
					m_LastName = "";
				if (m_FirstName == null)
					m_FirstName = "";
				if (m_MiddleInitial == null)
					m_MiddleInitial = "";

			}
		}

		/// <summary>Save the patient info for new patients.
		/// </summary>
		/// <param name="last">the last name of the new patient being saved.</param>
		/// <param name="first">the first name of the new patient being saved.</param>
		/// <param name="mi">the middle initial of the new patient being saved.</param>
		/// <returns>true when all given name parts are saved.</returns>
		public bool SavePatientInfo(string last, string first, string mi)
		{
			// The response rows point at this set's id, so the set must be saved first. An unsaved
			// set returns false and writes nothing.
			if (ResponseSetUniqueID == 0)
			{
				return false;
			}

			// Null or empty parts are skipped rather than saved. Saving stops at the first
			// failure, so the parts before it may already be stored when false is returned.
			if (last != null && last.Length > 0 && !SaveResponseRecord(last, eNewPatientInfoTypes.last))
			{
				return false;
			}

			if (first != null && first.Length > 0 && !SaveResponseRecord(first, eNewPatientInfoTypes.first))
			{
				return false;
			}

			if (mi != null && mi.Length > 0 && !SaveResponseRecord(mi, eNewPatientInfoTypes.mi))
			{
				return false;
			}

			return true;
		}

		/// <summary>Save a review response for the new patient.
		/// </summary>
		/// <param name="value">the name of the new patient.</param>
		/// <param name="type">new patient info type.</param>
		/// <returns>true on success of patient save.</returns>
		private bool SaveResponseRecord(string value, eNewPatientInfoTypes type)
		{
			// Each call inserts a new response row. Calling SavePatientInfo again adds duplicate
			// rows instead of replacing the old ones.
			QResponseRecord resRec = new QResponseRecord();
			resRec.ResponseSetUniqueID = this.ResponseSetUniqueID;
			resRec.ResponseType = (short)type;
			resRec.ResponseInfo = value;
	
			return resRec.Save();
		}


		#endregion

		#region Public Static Methods

		/// <summary>Load all Review response sets.
		/// </summary>
		/// <returns>a collection of all Review response sets.</returns>
		public static EntityCollection LoadAll()
		{
			Manager man = new Manager();
			Connection con = man.CreateConnection();
			return con.GetEntities(typeof(QResponseSetRecord));
		}

		/// <summary>Loads Review response sets by Review form Unique Id.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="FormUID">the form UID to filter on.</param>
		/// <returns>a collectio of Review response sets that have a relation to the given Review form Unique Id.</returns>
		public static EntityCollection LoadByFormUID(Connection con, int FormUID)
		{
			// When no connection is passed, a new one is created from a fresh Manager. The same
			// fallback is used by the loaders below.
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return con.GetEntities(typeof(QResponseSetRecord), "LoadByFormUID", FormUID);
		}

		/// <summary>Loads Review response records by patient.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="PatID">an existing patient Id.</param>
		/// <returns>a collection of Review response records related to the given patient Id/</returns>
		public static EntityCollection LoadByPatient(Connection con, int PatID)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return con.GetEntities(typeof(QResponseSetRecord), "LoadByPatient", PatID);
		}

		/// <summary>Loads Review response set records by provider.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="ProvID">an existing provider Id.</param>
		/// <returns>a collection of Review response set records that are related to the given provider.</returns>
		public static EntityCollection LoadByProvider(Connection con, string ProvID)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return con.GetEntities(typeof(QResponseSetRecord), "LoadByProvider", ProvID);
		}

		/// <summary>Loads Review response set records by provider and recent response date.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="ProvID">an existing provider Id.</param>
		/// <param name="Date">a date.</param>
		/// <returns>a collection of Review response set records related to the given provider Id within the given Review date.</returns>
		public static EntityCollection LoadByProviderAndRecentResponseDate(Connection con, string ProvID, DateTime Date)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			object[] pars = new object[2];
			// The provider id is matched exactly and the date is passed as a DateTime to the
			// ">=" filter.
			pars[0] = ProvID;
			pars[1] = Date;
			return con.GetEntities(typeof(QResponseSetRecord), "LoadByProviderAndRecentResponseDate", pars);
		}

		/// <summary>Loads Review response set records by a New patient GUID.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="strGUID">new patient GUID as returned by Guid.NewGuid().ToString().ToUpper();</param>
		/// <returns>The review response set records of the given guid.  Can only be
		/// one response set record.</returns>
		public static EntityCollection LoadByNewPatGUID(Connection con, string strGUID)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return con.GetEntities(typeof(QResponseSetRecord), LOAD_BY_NEWPAT_GUID, strGUID);
		}

		/// <summary>Loads Review response set records of a provider by a signed date.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="ProvID">an existing provider Id.</param>
		/// <param name="Date">the signed date.</param>
		/// <returns>a collection of Review response set records that have a relation
		/// to the given Review provider Id within the a signed date.
		/// </returns>
		public static EntityCollection LoadSignedProviderRSRecordsByDate(Connection con, string ProvID, DateTime Date)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			object[] pars = new object[2];
			// The provider id is matched with LIKE and a trailing "%", so it also matches every id
			// that starts with the given text. The date is passed as a DateTime.
			pars[0] = ProvID + "%";
			pars[1] = Date;
			return con.GetEntities(typeof(QResponseSetRecord), LOAD_SIGNED_BY_MRDATE, pars);
		}

		/// <summary>Loads Review response records by for the most recent patients.
		/// </summary>
		/// <param name="con">an open connection.</param>
		/// <param name="Date">a date.</param>
		/// <returns>a collection of Review response records for the most recent records.</returns>
		public static EntityCollection LoadMostRecentForPatients(Connection con, DateTime Date)
		{
			if (con == null)
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return con.GetEntities(typeof(QResponseSetRecord), "LoadMostRecentForPatients", Date);
		}

		#endregion

		#region Public Instance Methods

		/// <summary>Store this record to the review file.
		/// </summary>
		/// <returns>true if this record is saved successfully.</returns>
		public new bool Save()
		{
			// On Save, the entry date is reset to the moment of saving, the same as ModifiedDate,
			// whatever it held before.
			ModifiedDate = DateTime.Now;
			EntryDate = ModifiedDate;
			return base.Save ();
		}

		/// <summary>Update this record to the review file.
		/// </summary>
		/// <returns>true if this record is saved successfully.</returns>
		public new bool Update()
		{
			// Update refreshes only ModifiedDate and keeps the original entry date.
			ModifiedDate = DateTime.Now;
			return base.Update();
		}

		#endregion

		#endregion

	}
}
