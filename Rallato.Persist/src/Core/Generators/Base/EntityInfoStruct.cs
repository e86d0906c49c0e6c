using System.Collections;

namespace Rallato.Persist.Core.Generators.Base
{
	/// <summary>
	/// Used to hold information about what type of db table/cTree file an entity represents
	/// </summary>
	internal struct EntityInfoStruct
	{
		/// <summary>
		/// Table and column lists describing how an entity maps to a primary table and an optional
		/// linked table.
		/// </summary>
		internal string m_primaryTableName;				// The primary name of the database table (file) ie 'Patient'
		internal string m_foreignTableName;				// The secondary name of the database table (file) ie 'patientUDField' 
		internal ArrayList m_allColumns;		// The list of columns/cTree file fields that the entity contains
		internal ArrayList m_primaryTableColumns;	// The columns that belong to the primary key
		internal ArrayList m_foreignTableColumns;	// The columns that have a linked foreign key

		/// <summary>
		/// Both key lists hold indexes into the entity's member list, not the members themselves.
		/// </summary>
		internal ArrayList m_primaryKeys;		// The primarykey list containing index numbers to MemberInfo in fields
		internal ArrayList m_foriegnKeys;		// The foreignKey list containing index numbers to MemberInfo in fields
	}
}
