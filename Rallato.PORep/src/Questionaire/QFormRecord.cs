/*
 * Maps rows of PQ_FORM_DAT to questionnaire form records and supplies the column layout a grid
 * uses to list them. Every setter marks the record Dirty only when the value really changes; five
 * option bits share one FormFlagsType field, read and written through boolean properties and
 * stored as the FormFlags column. Text properties turn the active state, respondent type and
 * category into display strings, and QueryMetaData lists them with FormName, VersionDate and
 * FormID; MetaData builds that layout once and caches it. Static loaders run the filters declared
 * on the class, and Save inserts a new form and then sets its FormID from the generated
 * FormUniqueID.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep.Misc;
using Rallato.PORep.Security;

namespace  Rallato.PORep.Questionaire
{
	/// <summary>
	/// QFormRecord mapped to database 
	/// </summary>
	[TableMappingAttribute("PQ_FORM_DAT")]
		[DefineFilterAttribute("LoadByCategory","CategoryID = ?","@CategoryID")]
		[DefineFilterAttribute("LoadByIsActive","IsActive = ?","@IsActive")]
		[DefineFilterAttribute("LoadByRespondentType","FormRespondentType = ?","@RespondentType")]
		[DefineFilterAttribute("LoadByFormId","FormID = ?","@FormID")]
		[DefineFilterAttribute("LoadByRespondentTypeAndIsActive","FormRespondentType = ? AND IsActive = 1","@RespondentType")]
		
		public class QFormRecord: Persistent, IMetaDataCollection
	{
		private int						m_formUniqueID;
		private int						m_formID;
		private int						m_formVersion; 
		private DateTime				m_versionDate; 
		private short					m_isActive; 
		private short					m_formRespondentType; 
		private short					m_categoryID;
		/// <summary>
		/// Holds all five option bits; the FormFlags column and the boolean option properties read
		/// and write this same field.
		/// </summary>
		private FormFlagsType			m_formFlags;
		private string					m_formName; 
		private string					m_formGUID;
		/// <summary>
		/// Cached grid layout; null means the MetaData getter builds it on its next read.
		/// </summary>
		private	DUGMetaData				m_DUGMetaData;

		/// <summary>
		/// When picking up metadata, should call this property.
		/// It'll query the metadata using IMetaDataCollection if 
		/// it's not already loaded.
		/// </summary>
		public DUGMetaData MetaData  
		{
			get 
			{
				if (m_DUGMetaData == null)
				{
					// Built only on the first read; QueryMetaData returns a DUGMetaData for
					// RallatoUtlraGrid, so the cast holds, and later reads reuse the same object.
					m_DUGMetaData = (DUGMetaData)this.QueryMetaData(EMetaDataType.RallatoUtlraGrid);
				}
				return m_DUGMetaData; 
			}
			set
			{
				// Assigning null discards the cache so the next read rebuilds it; this setter does
				// not raise Dirty.
				m_DUGMetaData = value;
			}
		}

		/// <summary>
		/// Values combine bitwise in m_formFlags. Example: INCLUDES_PRACTICE_INFO |
		/// ALLOWS_WITNESS_SIGNATURE gives 0x9, and Cleared (0) means no option is on.
		/// </summary>
		[System.Flags]
		public enum FormFlagsType: int
		{
			Cleared										= 0,
			INCLUDES_PRACTICE_INFO						= 0x00000001,
			ALLOWS_PAT_SIGNATURE						= 0x00000002,
			ALLOWS_PROV_SIGNATURE						= 0x00000004,
			ALLOWS_WITNESS_SIGNATURE					= 0x00000008,
			FORM_UPLOADED								= 0x00000010,

		}
		
		/// <summary>
		/// default constructor
		/// </summary>
		public QFormRecord()
		{
			
		}
		
		/// <summary>
		/// initialized form FormUniqueID
		/// </summary>
		/// <param name="formUniqueID"></param>
		public QFormRecord(int formUniqueID)
		{
			Load(formUniqueID);
		}

		/// <summary>
		/// Fields are written directly from the named entries, bypassing the setters, so nothing
		/// here raises Dirty or KeyValueChanged; GetValue throws when an entry is missing, so every
		/// name must be present in info.
		/// </summary>
		public QFormRecord(System.Runtime.Serialization.SerializationInfo	 info, 
			System.Runtime.Serialization.StreamingContext  context )
		{
			// get the simple types
			this.m_formUniqueID			= (int)info.GetValue("formUniqueID",		typeof(int) );
			this.m_formID				= (int)info.GetValue("formID",				typeof(int) );
			this.m_formVersion			= (int)info.GetValue("formVersion",			typeof(int) );
			this.m_versionDate			= (DateTime)info.GetValue("versionDate",		typeof(DateTime) );
			this.m_isActive				= (short)info.GetValue("isActive",			typeof(short) );
			this.m_formRespondentType	= (short)info.GetValue("formRespondentType",typeof(short) );
			this.m_categoryID			= (short)info.GetValue("categoryID",		typeof(short) );
			this.m_formFlags			= (FormFlagsType)info.GetValue("formFlags",			typeof(FormFlagsType) );					
			this.m_formName				= (string)info.GetValue("formName",			typeof(string) );					
			this.m_formGUID				= (string)info.GetValue("formGuid",			typeof(string) );					
			// The cached layout is restored too, so a non-null value spares the MetaData getter a
			// rebuild.
			this.m_DUGMetaData			= (DUGMetaData)info.GetValue("metadata",	typeof(DUGMetaData) );					
		}
		
		//------------------------------------------------------------
		// properties
		//------------------------------------------------------------
		/// <summary>
		/// unique integer id associated with a row in the database 
		/// </summary>
		[AutoNumberAttribute]
		[ColumnMappingAttribute("FormUniqueID")]
		public int FormUniqueID
		{
			get { return m_formUniqueID; }
			set 
			{ 
				// Save reads this AutoNumber value after the insert to set FormID; a real change
				// raises KeyValueChanged as well as Dirty.
				if(m_formUniqueID != (value))
				{
					KeyValueChanged = true;
					Dirty = true;
					m_formUniqueID = value; 
				}
			}
		}
		/// <summary>
		/// Form identification number
		/// </summary>
		[ColumnMappingAttribute("FormID")]
		public int FormID
		{
			get 
			{
				return m_formID; 
			}
			set 
			{ 
				// Equal values leave Dirty untouched, so reassigning loaded data does not by
				// itself force an update.
				if( m_formID != value )
				{
					Dirty = true;
					m_formID = value; 
				}
			}
		}
		/// <summary>
		/// Form version
		/// </summary>
		[ColumnMappingAttribute("FormVersion")]
		public int FormVersion
		{
			get 
			{
				return m_formVersion; 
			}
			set 
			{ 
				if( m_formVersion != value )
				{
					Dirty = true;
					m_formVersion = value; 
				}
			}
		}

		/// <summary>
		/// Date of the version change 
		/// </summary>
		[ColumnMappingAttribute("VersionDate")]
		public System.DateTime VersionDate
		{
			get 
			{
				return m_versionDate; 
			}
			set 
			{ 
				if( m_versionDate != value )
				{
					Dirty = true;
					m_versionDate = value; 
				}
			}
		}

		/// <summary>
		/// If true, the form is active
		/// </summary>
		[ColumnMappingAttribute("IsActive")]
		public short IsActive
		{
			get 
			{
				return m_isActive; 
			}
			set 
			{ 
				if( m_isActive != value )
				{
					Dirty = true;
					m_isActive = value; 
				}
			}
		}

		/// <summary>
		/// Form type
		/// </summary>
		[ColumnMappingAttribute("FormRespondentType")]
		public short FormRespondentType
		{
			get 
			{
				return m_formRespondentType; 
			}
			set 
			{ 
				if( m_formRespondentType != value )
				{
					Dirty = true;
					m_formRespondentType = value; 
				}
			}
		}

		/// <summary>
		/// Category deffinition ID - foreign key
		/// </summary>
		[ColumnMappingAttribute("CategoryID")]
		public short CategoryID
		{
			get 
			{
				return m_categoryID; 
			}
			set 
			{ 
				if( m_categoryID != value )
				{
					Dirty = true;
					m_categoryID = value; 
				}
			}
		}

		/// <summary>
		/// FormFlags
		/// </summary>
		[ColumnMappingAttribute("FormFlags")]
		public FormFlagsType FormFlags_DO_NOT_USE
		{
			// Raw access to the whole bit set: a value assigned here replaces all five options at
			// once.
			get 
			{
				return m_formFlags; 
			}
			set 
			{ 
				if( m_formFlags != value )
				{
					Dirty = true;
					m_formFlags = value; 
				}
			}
		}

		public bool IncludePracticeInfo
		{
			get 
			{
				// Masks out one bit; any nonzero result means the option is on.
				if((m_formFlags & (FormFlagsType.INCLUDES_PRACTICE_INFO)) == 0)
					return false; 
				else 
					return true;
			}
			set 
			{
				// The old value is kept so Dirty is raised only when the bit flips. Example: flags
				// 0x3 set to false gives 0x2 and Dirty; flags 0x1 set to true stays 0x1 and Dirty
				// is left as it was.
				FormFlagsType old = m_formFlags;
		        if( value )
				{
					m_formFlags = m_formFlags | FormFlagsType.INCLUDES_PRACTICE_INFO;
				}
				else
				{
					// Clearing ANDs with the complement of one bit, so the other four options are
					// kept.
					m_formFlags = m_formFlags & ( ~ FormFlagsType.INCLUDES_PRACTICE_INFO );
				}
				if(m_formFlags != old)
					Dirty = true;
			}
		}

		public bool AllowPatientSignature
		{
			get 
			{
				if((m_formFlags & (FormFlagsType.ALLOWS_PAT_SIGNATURE)) == 0)
					return false; 
				else 
					return true;
			}
			set 
			{
				FormFlagsType old = m_formFlags;
		        // Same set-or-clear logic as IncludePracticeInfo, applied to the
		        // ALLOWS_PAT_SIGNATURE bit.
		        if( value )
				{
					m_formFlags = m_formFlags | FormFlagsType.ALLOWS_PAT_SIGNATURE;
				}
				else
				{
					m_formFlags = m_formFlags & ( ~ FormFlagsType.ALLOWS_PAT_SIGNATURE );
				}
				if(m_formFlags != old)
					Dirty = true;
			}
		}

		public bool AllowProviderSignature
		{
			get 
			{
				if((m_formFlags & (FormFlagsType.ALLOWS_PROV_SIGNATURE)) == 0)
					return false; 
				else 
					return true;
			}
			set 
			{
				FormFlagsType old = m_formFlags;
		        if( value )
				{
					m_formFlags = m_formFlags | FormFlagsType.ALLOWS_PROV_SIGNATURE;
				}
				else
				{
					m_formFlags = m_formFlags & ( ~ FormFlagsType.ALLOWS_PROV_SIGNATURE );
				}
				if(m_formFlags != old)
					Dirty = true;
			}
		}

		public bool AllowWitnessSignature
		{
			get 
			{
				if((m_formFlags & (FormFlagsType.ALLOWS_WITNESS_SIGNATURE)) == 0)
					return false; 
				else 
					return true;
			}
			set 
			{
				FormFlagsType old = m_formFlags;
		        if( value )
				{
					m_formFlags = m_formFlags | FormFlagsType.ALLOWS_WITNESS_SIGNATURE;
				}
				else
				{
					m_formFlags = m_formFlags & ( ~ FormFlagsType.ALLOWS_WITNESS_SIGNATURE );
				}
				if(m_formFlags != old)
					Dirty = true;
			}
		}

		public bool FormHasBeenUploaded
		{
			get 
			{
				if((m_formFlags & (FormFlagsType.FORM_UPLOADED)) == 0)
					return false; 
				else 
					return true;
			}
			set 
			{
				// Like the other option setters, Dirty is raised only when the bit actually flips.
				FormFlagsType old = m_formFlags;
				if (value)
				{
					m_formFlags = m_formFlags | FormFlagsType.FORM_UPLOADED;
				}
				else
				{
					m_formFlags = m_formFlags & ( ~ FormFlagsType.FORM_UPLOADED );
				}
				if(m_formFlags != old)
					Dirty = true;
					
			}
				
		}

		/// <summary>
		/// Display text: 0 gives "N", 1 gives "Y", and any other IsActive value gives an empty
		/// string.
		/// </summary>
		public string ActiveString
		{
			get
			{
				string retVal = "";
				switch(m_isActive)
				{
					case 0:
						retVal = "N";
						break;
					case 1:
						retVal = "Y";
						break;
				}

				return retVal;
			}
		}

		public string RespondentTypeString
		{
			get
			{
				string retVal = "";
				// Only 1 and 2 get their own labels; every other value, 0 included, shows as
				// "Any".
				switch(m_formRespondentType)
				{
					case 1:
						retVal = "Patient";
						break;
					case 2:
						retVal = "Provider/Staff";
						break;
					default:
						retVal = "Any";
						break;
				}
				return retVal;
			}
		}
		public string CategoryString
		{
			get
			{
				string retVal = "";
				// Each read of this property runs a category load. If several records come back
				// the last description wins; an empty collection leaves the empty string.
				EntityCollection cat = DefQuestCatRecord.LoadByDefId(null,m_categoryID);
				foreach(DefQuestCatRecord catRecord in cat)
				{
					retVal = catRecord.Description;
				}
				return retVal;
			}
		}

		/// <summary>
		/// FormName
		/// </summary>
		[ColumnMappingAttribute("FormName")]
		public string FormName
		{
			get 
			{
				return m_formName; 
			}
			set 
			{ 
				if( m_formName != value )
				{
					Dirty = true;
					m_formName = value; 
				}
			}
		}

		/// <summary>
		/// FormGUID
		/// </summary>
		[ColumnMappingAttribute("FormGUID")]
		public string FormGUID 
		{
			get 
			{
				return m_formGUID; 
			}
			set 
			{ 
				if( m_formGUID != value )
				{
					Dirty = true;
					m_formGUID = value; 
				}
			}
		}	

		/// <summary>
		/// Loads every row of the table with no filter, always on a new connection.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Manager mgr = new Manager();
			Connection con = mgr.CreateConnection();
			return (con.GetEntities(typeof(QFormRecord)));
		}

		public static EntityCollection LoadByFormId(Connection con, int FormId)
		{
			// Each loader below follows this pattern: a null con is replaced by a new Manager
			// connection, otherwise the caller's connection is used.
			if (con == null) 
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();	
			}
			// Filters on FormID rather than the key FormUniqueID, and returns a collection rather
			// than a single record.
			return (con.GetEntities(typeof(QFormRecord), "LoadByFormId", FormId));
		}

		public static EntityCollection LoadByCategoryId(Connection con, int CategoryId)
		{
			if (con == null) 
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();	
			}
			return (con.GetEntities(typeof(QFormRecord), "LoadByCategory", CategoryId));
		}

		public static EntityCollection LoadActiveForms(Connection con)
		{
			if (con == null) 
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();	
			}
			// Passes 1 for @IsActive, so only rows with IsActive = 1 come back.
			return (con.GetEntities(typeof(QFormRecord), "LoadByIsActive", 1));
		}

		/// <summary>
		/// Loads the forms for a respondent type
		/// </summary>
		/// <param name="con"></param>
		/// <param name="Type">type of form required: 0 - all, 1 - patient only, 2 - provider/staff only</param>
		/// <returns></returns>
		public static EntityCollection LoadByRespondentType(Connection con, int Type)
		{
			if (con == null) 
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();	
			}
			// Type fills @RespondentType of the FormRespondentType = ? filter.
			return (con.GetEntities(typeof(QFormRecord), "LoadByRespondentType", Type));
		}

		public static EntityCollection LoadByRespondentTypeAndActive(Connection con, int Type)
		{
			if (con == null) 
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();	
			}
			// The active condition is fixed in the filter text as IsActive = 1, so Type is the
			// only parameter.
			return (con.GetEntities(typeof(QFormRecord), "LoadByRespondentTypeAndIsActive", Type));
		}

		public bool Save()
		{
			// A form counts as new when FormID is still 0, whatever FormUniqueID holds.
			bool fNew = (FormID == 0);
			// A null or empty FormGUID gets a new Guid string before any write; it stays set even
			// if the save below fails, and an existing GUID is never replaced.
			if (FormGUID == null || FormGUID ==""  )			
			{
				FormGUID = System.Guid.NewGuid().ToString();
			}
			if (fNew)
			{
				// A new form is first inserted with FormID 2000000000 instead of 0.
				FormID =  2000000000;			
			}
			if(base.Save())
			{
				if(fNew)
				{
					// FormUniqueID is only known after the insert, so a new form needs a second
					// write. Example: insert gives FormUniqueID 57, then FormID becomes 57 and is
					// updated. If the insert fails, FormID goes back to 0 so a later save is new again.
					FormID   =  FormUniqueID;
					// Save then returns the update's result, so true for a new form needs both the
					// insert and the update to succeed.
					return base.Update();
				}
				else
					return true;
			}
			else
			{
				if (fNew)
					FormID = 0;
				return false;
			}
		}
		/// <summary>
		/// Only RallatoUtlraGrid is answered; any other metadata type gets null.
		/// </summary>
		public object QueryMetaData(EMetaDataType type)
		{
			object retVal = null;
			if(type == EMetaDataType.RallatoUtlraGrid)
			{
				// The layout key is the runtime type name plus "A", e.g.
				// Rallato.PORep.Questionaire.QFormRecordA for this class; a subclass gets its own
				// type name.
				DUGMetaData md = new DUGMetaData(this.GetType().ToString() + "A");
				// Six columns, each named after a property of this class and each starting as
				// EDefaultColumnState.Hide; ActiveString, RespondentTypeString and CategoryString
				// are computed on read, so the Category column costs a load per record shown.
				md.Add(new DUGMetaDataElement("ActiveString","Active",  EDefaultColumnState.Hide, 37, 1, 1, 0,0,EColumnHAlign.Left));
				md.Add(new DUGMetaDataElement("FormName","Form Name",  EDefaultColumnState.Hide, 260, 1, 1, 1,0,EColumnHAlign.Left));
				md.Add(new DUGMetaDataElement("VersionDate","Date",  EDefaultColumnState.Hide, 64, 1, 1, 2,0,EColumnHAlign.Right));
				md.Add(new DUGMetaDataElement("FormID","Form ID",  EDefaultColumnState.Hide, 66, 1, 1, 3,0,EColumnHAlign.Right));
				md.Add(new DUGMetaDataElement("RespondentTypeString","Type",  EDefaultColumnState.Hide, 78, 1, 1, 4,0,EColumnHAlign.Left));
				md.Add(new DUGMetaDataElement("CategoryString","Category",  EDefaultColumnState.Hide, 196, 1, 1, 5,0,EColumnHAlign.Left));
				retVal = md;
			}
			return retVal;
		}
	}
}
