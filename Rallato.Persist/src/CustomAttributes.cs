using System;

namespace Rallato.Persist {
    /// <summary>
    /// <p>Attribute that marks a column as the Auit Number column</p> 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class AutoNumberAttribute : Attribute 
    {
        public AutoNumberAttribute() 
		{
		}
    }

    /// <summary>
    /// <p>Attribute that specifies an alias for a Select column in mapped Column attribute.</p>
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ColumnAliasAttribute : Attribute 
    {
        private string m_alias;
        public ColumnAliasAttribute(string alias) 
		{
            this.m_alias = alias;
		}

        public string Alias {
            get {
                return m_alias;
            }
        }
    }

    /// <summary>
    /// <p>Attribute to mark this property as belonging to the underlying table for the represented object.</p>
    /// <p>A specific property of an entity object that references a column in the database mapped from the 
    /// specific Column name.  This column is also used as a lookup criteria in database queries of this object type.</p> 
    /// </summary>
    /// <remarks>
    /// If the column is a string column, then a maxSize of the corresponding database column must be specified for persist 
    /// framework to be able to Insert/Update properly.  This is necessary because C# and VB.Net strings have implicit lengths,
    /// while strings in SQL have defined sizes, which can differ.  This actually does not extend to <c>DbType.String</c>, or
    /// Unicode Strong in SQLServer.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ColumnMappingAttribute : Attribute 
    {
        private string m_name;
        private int m_maxSize = 0;

        public ColumnMappingAttribute(string name) 
		{
			m_name = name;
		}
        public ColumnMappingAttribute(string name, int maxSize) 
		{
			m_name = name;
            m_maxSize = maxSize;
		}
        /// <summary>
        /// Marks the column as one the ad hoc range filters (AdhocFilterGenerator) compare.
        /// </summary>
        public ColumnMappingAttribute(string name, EAdhocRangeColumn adhocRange) 
		{
			m_name = name;
            m_adhocRange = adhocRange;
		}
        private EAdhocRangeColumn m_adhocRange = EAdhocRangeColumn.None;
        public EAdhocRangeColumn AdhocRange {
            get {
                return m_adhocRange;
            }
        }

        public string Name {
            get {
                return m_name;
            }
        }
        public int MaxSize {
            get {
                return m_maxSize;
            }
        }
	}

    /// <summary>
    /// <p>Attribute that specifies a Field/Property that is aggregated in Multiple columns on
    /// one table, specified by ForeignKeyColumnNames.</p> 
    /// <example>
    /// If a certain database object was mapped to an Entity, and that database object consisted of 
    /// 3 normal columns, and 3 ForeignKey columns in order to relate to another table, this attribute
    /// would be used instead of declared 6 Column Mapping attributes so that it could be specified 
    /// to read the data from the foreign table.
    /// </example>
	/// </summary>
    [AttributeUsageAttribute(AttributeTargets.Property, AllowMultiple = false)]
    public class ForeignColumnAttribute : Attribute {
        private string m_tableName = null;
        private string m_name = null;
        private string[] m_columnNames = null;


        /// <summary>
        /// The array is kept as passed, so a null array here leaves ForeignKeyColumnNames null and
        /// the C-tree outer join fails when it walks the key names.
        /// </summary>
        public ForeignColumnAttribute(string foreignTableName, string columnName, string[] foreignKeyColumnNames) {
            m_tableName = foreignTableName;
            m_name = columnName;
            m_columnNames = foreignKeyColumnNames;
        }

        /// <summary>
        /// The single column is wrapped in a one-element array so callers can always treat
        /// ForeignKeyColumnNames as a list.
        /// </summary>
        public ForeignColumnAttribute(string foreignTableName, string columnName, string foreignKeyColumnName) {
            m_tableName = foreignTableName;
            m_name = columnName;
            m_columnNames = new string[] { foreignKeyColumnName };
        }

        public string TableName {
            get {
                return m_tableName;
            }
        }
        public string[] ForeignKeyColumnNames {
            get {
                return m_columnNames;
            }
        }
        public string Name {
            get {
                return m_name;
            }
        }

    }

    /// <summary>
    /// <p>Attribute that marks a property of an Entity Object to the foreign key column name of a column associated with the 
    /// underlying database table of the Entity Object mapped to this Entity Object. </p>
    /// </summary>
    /// <remarks>
    /// <p><b>Note:</b> only one ForeignKeyAttribute can be associated with each Entity property.</p>
    /// This Attribute is used in cases where a table (foreign table) contains a pointer to the primary table with
    /// the name of the foreign key column in the primary table, passed as a parameter.  A Single 
    /// foreign table can specify multiple foreign keys in different tables.  This will have the effect of adding
    /// left outer joins to the resulting query to resolve the join.  <span class="v7ONLY">Mutli-column foreign keys are 
    /// not currently supported because this is generally considered poor database design. (If there is a multi-column
    /// foreign key, normalization could be done to create a new table to handle a many to many relationship).</span><span class="V8ONLY">Mutli-column foreign keys can be supported with the
    /// use of the ForeignColumnAttribute.</span><br />
    /// In all cases, each ForeignKeyAttribute mapped to an Entity Object with at least one KeyColumnAttribute, and the
    /// number of ForeignKeyAttributes must be the same as the number of KeyColumnAttributes.  When applied to Entity Objects
    /// in an Outer Join SqlStatement.  All criteria are used to resolve lock the criteria specified by queries to match all 
    /// ForeignKey/ForeignKeyColumnName pairs.</p> 
    /// <example>
    /// Given two tables which are mapped to Entity Objects, where the primary table of Entity A specifies Column1 to be it's
    /// KeyColumnAttribute, and TableB which has a foreign Key column with the name Col1 which is also the pointer which references
    /// ColumnA so that these two Entity Objects can be used to represent a one-to-many relationship in the target database.
    /// <source>
    /// [TableMapping("TableA")]
    /// public class EntityA {
    ///  private string m_column1;
    /// // Other Properties, Methods, Events, Constructors go here.
    /// [KeyColumn][ColumnMapping("Column1", 256)]
    /// public string Column1 {
    ///   get{
    ///      return m_column1;
    ///   }
    ///   set {
    ///     m_column 1 = value;
    ///   }
    /// }
    ///  
    /// [TableMapping("TableB")]
    /// public class EntityB {
    ///  private string m_column1;
    ///  private string m_foreignKeyColumn;
    /// // Other Properties, Methods, Events, Constructors go here.
    /// [KeyColumn][ColumnMapping("ForeignKeyColumn", 256)][ForeignKeyColumnAttribute("TableA", "Column1")]
    /// public string Column1 {
    ///   get{
    ///      return m_column1;
    ///   }
    ///   set {
    ///     m_column 1 = value;
    ///   }
    /// }
	/// </source>
    /// </example>
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ForeignKeyAttribute : Attribute {
        private string m_tableName = null;
        private string m_columnName = null;

        /// <summary>
        /// The foreign column name is matched by plain string equality against
        /// ForeignColumnAttribute key names when the C-tree join is built, so the two spellings
        /// must agree exactly.
        /// </summary>
        public ForeignKeyAttribute(string foreignTableName, string foreignColumName) {
            m_tableName = foreignTableName;
            m_columnName = foreignColumName;
        }

        public string ForeignTableName {
            get {
                return m_tableName;
            }
        }
        public string ForeignColumnName {
            get {
                return m_columnName;
            }
        }
    }

    /// <summary>
    /// <p>Attribute that marks a property of an entity object to a key column, typically the Primary Key of the column.</p>
    ///</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class KeyColumnAttribute : Attribute 
    {
        public KeyColumnAttribute() 
		{
		}
    }
    
    /// <summary>
    /// <p>Attribute that specifies a Stored Procedure, SQL Statement, View or TableName, a filter expression, and the 
    /// parameters it should consume.  All three invocation types support filter expression and parameter lists, one says procedure because 
    /// it can only be a stored procedure.  The other two support any kind of invocation that can be in a FROM Clause.  In the case of
    /// views and table names, an empty or null string for the Expression represents a simple SELECT * on a table or view (and an empty
    /// string or empty array for the parameters.</p>
    ///</summary> 
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DefineFilterAttribute : Attribute
    {
        private string m_filter;
        private string m_procedure;
        private string[] m_paramnames;

        /// <summary>
        /// Name doubles as the command pool key in GenerateFilterSelect, so two filters on one
        /// class with the same name share one cached command and only the first declared is ever
        /// built.
        /// </summary>
        public DefineFilterAttribute(string procedure, string filter, params string[] parameterNames) {
            m_procedure = procedure;
            m_filter = filter;
            m_paramnames = parameterNames;
        }

        /// <summary>
        /// Passing an empty string still yields one parameter name, so the select gets one
        /// empty-named string parameter rather than none.
        /// </summary>
        public DefineFilterAttribute(string procedure, string filter, string parameterName) {
            m_procedure = procedure;
            m_filter = filter;
            m_paramnames = new string[] { parameterName };
        }
 
        /// <summary>
        /// For the named form: FilterName, Filter and FilterParameterNames are set by name.
        /// </summary>
        public DefineFilterAttribute() {
            m_paramnames = new string[0];
        }

        public string Name {
            get {
                return m_procedure;
            }
        }
        public string FilterName {
            get {
                return m_procedure;
            }
            set {
                m_procedure = value;
            }
        }
        /// <summary>
        /// The parameter names as one comma-separated string; an empty string gives none.
        /// </summary>
        public string FilterParameterNames {
            get {
                return string.Join(",", m_paramnames);
            }
            set {
                m_paramnames = (value ?? string.Empty).Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        public string Filter {
            get {
                return m_filter;
            }
            // Filter and ParameterNames are settable after construction, but a command already
            // cached under this Name keeps the text and parameters it was built with.
            set {
                m_filter = value;
            }
        }
        public string[] ParameterNames {
            get {
                return m_paramnames;
            }
            set {
                m_paramnames = value;
            }
        }
    }
    /// <summary>
    /// Allows for the definition of a filter which uses a generic AdHoc stored procedure lookup 
    /// method in persist for stored procedures that take no parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class AdHocFilterAttribute : DefineFilterAttribute
    {
        /// <summary>
        /// This is the name of the stored procedure we call in persist when base line persist has to be
        /// subverted with a command text that is not Stored Procedure or view but actually a table-function 
        /// or parameterless stored procedure
        /// </summary>
        public const string AD_HOC_FILTER_NAME = "Reserved AdHoc Filter Name";
        /// <summary>
        /// Filter and the single parameter name are empty strings, so the ad hoc select has no
        /// filter text and gets one empty-named parameter unless they are set first.
        /// </summary>
        public AdHocFilterAttribute() : base(AdHocFilterAttribute.AD_HOC_FILTER_NAME, string.Empty, string.Empty) {
        }
    }
    /// <summary>
    /// This adds column name/value pairs or criteria to all queries of this type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ConstantColumnParameterAttribute : Attribute
    {
        private string m_constantColumnName;
        private object m_constantColumnValue;

        /// <summary>
        /// The value is written into generated SQL as a literal, so it must be a string, Int32,
        /// Int16, UInt32, UInt16 or byte; any other type throws NotSupportedException when a select
        /// is built.
        /// </summary>
        public ConstantColumnParameterAttribute(string constantColumnName, object constantColumnValue) {
            m_constantColumnName = constantColumnName;
            m_constantColumnValue = constantColumnValue;
        }

        public string ConstantColumnName {
            get { return m_constantColumnName; }
        }

        /// <summary>
        /// On insert the value is not written into the SQL text; only a placeholder is added for
        /// the column.
        /// </summary>
        public object ConstantColumnValue {
            get { return m_constantColumnValue; }
        }
    }


    /// <summary>
    /// Designates a Persist SQL Generated entity object to be thunked to the Janus/CTree platform. 
    /// Since this is implemented as an attribute, it is incorporated by reflection.
    /// Please be careful when instantiating persist entities, and be sure to get the thunk assembly into
    /// the application domain.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class RallatoThunkedAttribute : Attribute
    {
        public RallatoThunkedAttribute() 
		{
		}
    }

    /// <summary>
    /// Marks a class as being mapped to a database table - which is specified in the Name property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TableMappingAttribute : Attribute 
    {
        private string m_name;

        public TableMappingAttribute(string name) 
		{
			m_name = name;
		}

        public string Name {
            get {
                return m_name;
            }
        }
    }
}
