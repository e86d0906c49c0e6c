/*
 * Maps rows of Consent_dat to consent form objects and offers static lookups by active flag, by
 * name, and by name with version. Each lookup builds a new Manager and connection, then asks for
 * entities through one of the filters declared on the class, binding the method arguments to that
 * filter's placeholders. Setters mark the record Dirty only when the value really changes. A
 * change to the auto-numbered ConsentFormId also raises KeyValueChanged.
 */
using System;
using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Forms;
using Core = Rallato.Persist.Core;

namespace Rallato.PORep.Consents
{
	/// <summary>
	/// Each filter pairs a name with a condition that has one ? per listed parameter, and the
	/// lookup methods below pick a filter by that name.
	/// </summary>
	[DefineFilter("LoadByName","Name =  ?","@ConsentName")]	
	[DefineFilter("LoadByActive","Active =  ?","@Active")]	
	[DefineFilter("LoadByNameAndVersion","Name =  ? AND Version = ?", 
		 "@eConsentName",
		"@ConsentVersion")]	

	[TableMapping("Consent_dat")]
	public class ConsentFormRecord : Persistent
	{
		public ConsentFormRecord()
		{
		}
		
		public ConsentFormRecord(int consentFormId)
		{
			Load(consentFormId);
		}

		private int m_consentFormId;
		[ColumnMapping("ConsentFormId"), AutoNumber]
		public int ConsentFormId
		{
			get 
			{
				return m_consentFormId;
			}
			set
			{
				if(m_consentFormId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
				}

				m_consentFormId = value;
			}
		}

		private bool m_active;
		[ColumnMapping("Active")]
		public bool Active
		{
			get 
			{
				return m_active;
			}
			set
			{
				if(m_active != value)
				{
					Dirty = true;
				}

				m_active = value;
			}
		}

		private string m_name;
		[ColumnMapping("Name")]
		public string Name
		{
			get 
			{
				return m_name;
			}
			set
			{
				if(m_name != value)
				{
					Dirty = true;
				}

				m_name = value;
			}
		}

		private int m_version;
		[ColumnMapping("Version")]
		public int Version
		{
			get 
			{
				return m_version;
			}
			set
			{
				if(m_version != value)
				{
					Dirty = true;
				}

				m_version = value;
			}
		}

		/// <summary>The consent text leaves out the procedure codes.</summary>
		[ColumnMapping("ExcludeProcCode")]
		public bool ExcludeProcCode
		{
			get { return m_excludeProcCode; }
			// The field is assigned only inside the check, so setting the same value leaves both
			// the field and Dirty untouched.
			set { if (m_excludeProcCode != value) { Dirty = true; m_excludeProcCode = value; } }
		}
		private bool m_excludeProcCode;

		private string m_text;
		[ColumnMapping("Text")]
		public string Text
		{
			get 
			{
				return m_text;
			}
			set
			{
				if(m_text != value)
				{
					Dirty = true;
				}

				m_text = value;
			}
		}

		public static EntityCollection LoadAll()
		{
			Core.Manager mgr = new Core.Manager();
			Core.Connection cnct = mgr.CreateConnection();
			
			return cnct.GetEntities(typeof(ConsentFormRecord));
		}

		public static EntityCollection LoadActiveForms()
		{
			Core.Manager mgr = new Core.Manager();
			Core.Connection cnct = mgr.CreateConnection();
			
			// The active flag is passed as the short 1, not a bool, for the single ? in the
			// LoadByActive condition.
			return cnct.GetEntities(typeof(ConsentFormRecord), "LoadByActive", (short) 1);
		}

		public static EntityCollection LoadFormByNameAndVersion(string FormName, int Version)
		{
			Core.Manager mgr = new Core.Manager();
			Core.Connection cnct = mgr.CreateConnection();
			
			// FormName comes before Version to match the order of the two ? placeholders in the
			// LoadByNameAndVersion condition.
			object[] parms = new object[]{FormName, Version};

			return cnct.GetEntities(typeof(ConsentFormRecord), "LoadByNameAndVersion", parms);
		}

		public static EntityCollection LoadFormByName(string FormName)
		{
			Core.Manager mgr = new Core.Manager();
			Core.Connection cnct = mgr.CreateConnection();
			
			return cnct.GetEntities(typeof(ConsentFormRecord), "LoadByName", FormName);
		}
	}
}
