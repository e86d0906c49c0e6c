/*
 * Maps DefProviderSpec_dat rows, each a short specialty id with its description, and loads one by
 * id through the inherited Load. Setters flag Dirty only on a change; the id setter also sets
 * KeyValueChanged.
 */
namespace Rallato.PORep.Practice
{
	using Rallato.Persist;
	using Rallato.Persist.InterFaces;
	using Rallato.Persist.Core;
	using Rallato.Common;

	/// <summary>
	/// Summary description for ProviderSpecialtyRecord.
	/// </summary>
	[TableMapping("DefProviderSpec_dat")]
	public class ProviderSpecialtyRecord: Persistent
	{
		#region Member variables
		private short m_specialtyId;
		private string m_description;
		#endregion

		public ProviderSpecialtyRecord()
		{
		}

		public ProviderSpecialtyRecord(short specialtyId)
		{
            Load(specialtyId);
		}

        #region "Properties"

        /// <summary>
        /// The property is named SpecialtyId but is bound to the table's DefId column, so filter
        /// text must refer to it as DefId.
        /// </summary>
        [ColumnMapping("DefId"), KeyColumn]
        public short SpecialtyId
		{
			get{return m_specialtyId;}
			set
			{
				if(m_specialtyId != value)
				{
                    KeyValueChanged = true;
                    Dirty = true;
                    m_specialtyId = value;
				}
			}
		}
             
        [ColumnMapping("Description")]
        public string Description
		{
			get{return m_description;}
			set
			{
				if (m_description != value)
				{
                    Dirty = true;
                    m_description = value;
				}
			}
		}
		#endregion
	}
}
