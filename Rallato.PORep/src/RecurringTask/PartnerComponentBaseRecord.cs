/*
 * Maps rows of the PartnerComp table. Each row names a component by assembly directory, assembly,
 * class, GUID and title, with a type and a state, for one machine or for all machines under
 * GlobalMachineName. Three filters declared on the class select rows by machine and type: active
 * rows including global ones, active rows of the machine only, and inactive rows including global
 * ones. GetComponentList and GetInactiveComponentList each pick a filter and hand it to the
 * private Load. Load reads base records and copies each one into a new instance of the caller's
 * subtype, so a subclass mapped to the same table gets a typed list.
 */
namespace Rallato.PORep.Partners
{
	using System.Collections.Generic;
	using Rallato.Common.PartnerComponents;
	using Rallato.Persist;
	using Rallato.Persist.Common;
	using Rallato.Persist.Core;

	/// <summary>
	/// A partner component registered for a machine (or for every machine, "~GLOBAL~"): its
	/// assembly, class, title and extra XML data. State 0 is active.
	/// </summary>
	[TableMapping("PartnerComp"),
	DefineFilter("LoadActiveByType", "(MachineName = ? OR MachineName = '~GLOBAL~') AND ComponentType = ? AND ComponentState = 0", new string[] { "@machineName", "@componentType" }),
	DefineFilter("LoadActiveForMachineByType", "MachineName = ? AND ComponentType = ? AND ComponentState = 0", new string[] { "@machineName", "@componentType" }),
	DefineFilter("LoadInactiveByType", "(MachineName = ? OR MachineName = '~GLOBAL~') AND ComponentType = ? AND ComponentState <> 0", new string[] { "@machineName", "@componentType" })]
	public class PartnerComponentBaseRecord : Persistent
	{
		// The same text is written literally inside the filter SQL, so a change here must also be
		// made in the three filters.
		public const string GlobalMachineName = "~GLOBAL~";

		private int m_partnerCompId;
		private string m_machineName = string.Empty;
		private string m_assemblyDir = string.Empty;
		private int m_componentType;
		// 0 means active; the filters test ComponentState = 0 and <> 0, so every nonzero value
		// counts as inactive.
		private int m_componentState;
		private string m_guid = string.Empty;
		private string m_assemblyName = string.Empty;
		private string m_className = string.Empty;
		private string m_title = string.Empty;
		private string m_additionalInfo = string.Empty;

		public PartnerComponentBaseRecord()
		{
		}

		// Sets only the GUID field, without raising Dirty; the key and the other fields keep their
		// initial values.
		public PartnerComponentBaseRecord(string guid)
		{
			m_guid = guid;
		}

		[AutoNumber, ColumnMapping("PartnerCompId")]
		public int PartnerCompId
		{
			get { return m_partnerCompId; }
			set { if (m_partnerCompId != value) { KeyValueChanged = true; Dirty = true; m_partnerCompId = value; } }
		}

		[ColumnMapping("MachineName")]
		public string MachineName
		{
			get { return m_machineName; }
			set { if (m_machineName != value) { Dirty = true; m_machineName = value; } }
		}

		[ColumnMapping("AssemblyDir")]
		public string AssemblyDir
		{
			get { return m_assemblyDir; }
			set { if (m_assemblyDir != value) { Dirty = true; m_assemblyDir = value; } }
		}

		[ColumnMapping("ComponentType")]
		public int ComponentType
		{
			get { return m_componentType; }
			set { if (m_componentType != value) { Dirty = true; m_componentType = value; } }
		}

		[ColumnMapping("ComponentState")]
		public int ComponentState
		{
			get { return m_componentState; }
			set { if (m_componentState != value) { Dirty = true; m_componentState = value; } }
		}

		[ColumnMapping("GUID")]
		public string GUID
		{
			get { return m_guid; }
			set { if (m_guid != value) { Dirty = true; m_guid = value; } }
		}

		[ColumnMapping("AssemblyName")]
		public string AssemblyName
		{
			get { return m_assemblyName; }
			set { if (m_assemblyName != value) { Dirty = true; m_assemblyName = value; } }
		}

		[ColumnMapping("ClassName")]
		public string ClassName
		{
			get { return m_className; }
			set { if (m_className != value) { Dirty = true; m_className = value; } }
		}

		[ColumnMapping("Title")]
		public string Title
		{
			get { return m_title; }
			set { if (m_title != value) { Dirty = true; m_title = value; } }
		}

		[ColumnMapping("AdditionalInfo")]
		public string AdditionalInfo
		{
			get { return m_additionalInfo; }
			set { if (m_additionalInfo != value) { Dirty = true; m_additionalInfo = value; } }
		}

		/// <summary>
		/// The active components of the type for the machine, with the global ones when
		/// includeGlobal is set.
		/// </summary>
		public static List<T> GetComponentList<T>(string machineName, EPartnerComponentType type, bool includeGlobal, IConnection con) where T : PartnerComponentBaseRecord, new()
		{
			// The type is passed on to Load, which sends it as an int for the second filter
			// parameter. For machine "A", includeGlobal true returns the rows of "A" and of
			// "~GLOBAL~"; false returns only those of "A".
			return Load<T>(includeGlobal ? "LoadActiveByType" : "LoadActiveForMachineByType", machineName, type, con);
		}

		/// <summary>The inactive components of the type for the machine and the global ones.</summary>
		public static List<T> GetInactiveComponentList<T>(string machineName, EPartnerComponentType type, IConnection con) where T : PartnerComponentBaseRecord, new()
		{
			// There is no machine-only inactive filter, so global rows are always part of this
			// list.
			return Load<T>("LoadInactiveByType", machineName, type, con);
		}

		private static List<T> Load<T>(string filter, string machineName, EPartnerComponentType type, IConnection con) where T : PartnerComponentBaseRecord, new()
		{
			List<T> list = new List<T>();
			// A caller's connection, when one is given, is used as is; only a null con makes Load
			// ask Manager for a new one.
			if (con == null)
				con = Manager.GetNewConnection();
			// The filters are declared on this class, so the rows are read as base records and
			// copied into the asked type.
			foreach (PartnerComponentBaseRecord rec in con.GetEntities<PartnerComponentBaseRecord>(filter, machineName, (int)type))
			{
				// Fields are copied directly rather than through the properties, so the copy marks
				// the new item neither Dirty nor KeyValueChanged. A field added to this class must
				// be added here too, or the typed lists will lose it.
				T item = new T();
				item.m_partnerCompId = rec.m_partnerCompId;
				item.m_machineName = rec.m_machineName;
				item.m_assemblyDir = rec.m_assemblyDir;
				item.m_componentType = rec.m_componentType;
				item.m_componentState = rec.m_componentState;
				item.m_guid = rec.m_guid;
				item.m_assemblyName = rec.m_assemblyName;
				item.m_className = rec.m_className;
				item.m_title = rec.m_title;
				item.m_additionalInfo = rec.m_additionalInfo;
				list.Add(item);
			}
			return list;
		}
	}
}
