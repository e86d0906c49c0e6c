/*
 * Builds and caches the SQL text commands that load, insert, update and delete entity objects,
 * reading table, column, key and filter metadata from attributes through EntityFactory. Each
 * Generate method first asks the manager's CommandPool for a command stored under the entity type
 * and a key. On a miss it creates a provider command, fills in its text and typed parameters, and
 * usually stores it. Select paths share one base SELECT and one WHERE builder, which folds in
 * every ConstantColumnParameterAttribute of the type. Placeholder spelling, table quoting and the
 * outer-join form are virtual, so subclasses can adapt them to a database. No parameter values are
 * assigned here.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using Rallato.Persist;

namespace Rallato.Persist.Core.Generators.Base {
    /// <summary>
    /// Keeps no per-call state beyond constant cache keys, so one instance can generate commands
    /// for many types; the commands it builds live in the manager's CommandPool.
    /// </summary>
    public class CommandGeneratorBase {
        /// <summary>
        /// These keys, paired with the entity type, name each generated statement in CommandPool;
        /// filter selects use the filter name as the key instead.
        /// </summary>
        private readonly string UPDATEKEY = "Update";
        private readonly string INSERTKEY = "Insert";
        private readonly string DELETEKEY = "Delete";
        private readonly string SELECTBYKEYKEY = "SelectByKey";
        private readonly string SELECTALLKEY = "SelectAll";


        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create or derive
        /// generators.
        /// </summary>
        internal CommandGeneratorBase() 
		{
		}

        /// <summary>
        /// Selects every row of the type; the WHERE clause comes only from constant columns, or is
        /// empty when the type has none.
        /// </summary>
        public virtual IDbCommand GenerateSelect(Type t, Manager manager) {
            IDbCommand command = manager.CommandPool.GetCommand(t, SELECTALLKEY);
            if (command == null)
            {
                command = manager.Provider.CreateCommandObject();
                string strCommand = GenerateSelectBaseStatement(t);
                strCommand += GenerateWhereClause(t, null, "");
                command.CommandText = strCommand;
                command.CommandType = CommandType.Text;
                manager.CommandPool.AddCommand(t, SELECTALLKEY, command);
            }
            return command;
        }
        /// <summary>
        /// Finds the DefineFilterAttribute whose Name equals procedureName and appends its Filter
        /// text as the WHERE condition, adding one String-typed parameter per listed name in the
        /// order given. When no attribute matches, the command selects with constant-column
        /// conditions only, has no parameters, and is still cached under that name.
        /// </summary>
        public virtual IDbCommand GenerateFilterSelect(Type t, string procedureName, Manager manager) {
            IDbCommand command = manager.CommandPool.GetCommand(t, procedureName);
            if (command == null)
            {
                command = manager.Provider.CreateCommandObject();
                string strCommand = GenerateSelectBaseStatement(t);
                string filter = "";
                
                foreach (DefineFilterAttribute filterAttribute in t.GetCustomAttributes(typeof(DefineFilterAttribute), false)) {
                    if (filterAttribute.Name == procedureName) {
                        filter = filterAttribute.Filter;
                        // Every filter parameter is typed String whatever the column type, and its
                        // name has to match a placeholder written in the Filter text.
                        foreach (string paramName in filterAttribute.ParameterNames) {
                            IDataParameter p = command.CreateParameter();
                            p.DbType = DbType.String;
                            p.ParameterName = paramName;
                            command.Parameters.Add(p);
                        }
                        // Only the first matching attribute is used.
                        break;
                    }
                }
                strCommand += GenerateWhereClause(t, null, filter);
                command.CommandType = CommandType.Text;
                command.CommandText = strCommand;
                manager.CommandPool.AddCommand(t, procedureName, command);
            }
            return command;
        }
        /// <summary>
        /// Works like GenerateFilterSelect but takes the filter attribute directly; the cache key
        /// is prefixed with "adHoc." so an ad hoc filter and a named filter with the same name are
        /// stored apart.
        /// </summary>
        public virtual IDbCommand GenerateAdHockFilterSelect(Type t, AdHocFilterAttribute adHocFilter, Manager manager) {
            IDbCommand command = manager.CommandPool.GetCommand(t, "adHoc." + adHocFilter.Name);
            if (command == null) {
                command = manager.Provider.CreateCommandObject();
                string strCommand = GenerateSelectBaseStatement(t);
                string filter = adHocFilter.Filter;
                foreach (string paramName in adHocFilter.ParameterNames) {
                    IDataParameter p = command.CreateParameter();
                    p.DbType = DbType.String;
                    p.ParameterName = paramName;
                    command.Parameters.Add(p);
                }
                strCommand += GenerateWhereClause(t, null, filter);
                command.CommandType = CommandType.Text;
                command.CommandText = strCommand;
                manager.CommandPool.AddCommand(t, "adHoc." + adHocFilter.Name, command);
            }
            return command;
        }



        public virtual IDbCommand GenerateKeySelect(Type t, Manager manager) {
            IDbCommand command = manager.CommandPool.GetCommand(t, SELECTBYKEYKEY);
            if (command == null)
            {
                command = manager.Provider.CreateCommandObject();
                string strCommand = GenerateSelectBaseStatement(t);
                EntityInfoStruct struction = EntityFactory.GenerateInfoStruct(t);
                int count = 0;
                string filter = "";
                foreach (MemberInfo memberInfo in struction.m_primaryKeys) {
                    if (count++ > 0) {
                        filter += " AND ";
                    }
                    // When the type joins a foreign table, key columns are prefixed with p, the
                    // alias the outer-join SELECT gives the primary table, so they refer to that
                    // table.
                    if (struction.m_foreignTableColumns.Count == 0)
					{
                        filter = filter + "(" + EntityFactory.GetColumnName(memberInfo, false) + " = " + GetParameterName(memberInfo) + " ) ";
					}
					else 
					{
						filter = filter + "( p." + EntityFactory.GetColumnName(memberInfo, false) + " = " + GetParameterName(memberInfo) + " ) ";
					}
                    command.Parameters.Add(CreateParameter(command, memberInfo));
                }
                // The same alias is passed on, so constant-column conditions are also qualified
                // with p.
                if (struction.m_foreignTableColumns.Count == 0)
				{
					strCommand += GenerateWhereClause(t, null, filter);
				}
				else 
				{
					strCommand += GenerateWhereClause(t, "p", filter);
				}
                command.CommandType = CommandType.Text;
                command.CommandText = strCommand;
                manager.CommandPool.AddCommand(t, SELECTBYKEYKEY, command);
            }
            return command;
        }

        /// <summary>
        /// Types without foreign columns get a plain SELECT of all mapped columns from
        /// GetTableName, which subclasses may quote. Types with foreign columns get the subclass's
        /// outer-join form, which the base class refuses.
        /// </summary>
        private string GenerateSelectBaseStatement(Type t) {
            string strCommand = null;
            EntityInfoStruct infoStruct = EntityFactory.GenerateInfoStruct(t);
            if (infoStruct.m_foreignTableColumns.Count == 0) {
                strCommand = "SELECT " +  GetColumnNames(infoStruct.m_allColumns, null) + " FROM " + GetTableName(t);
            }
            else {
                strCommand = GenerateOuterJoinSelect(t, infoStruct);
            }
            return strCommand;
        }
        /// <summary>
        /// Deletes by all key columns joined with AND, with one parameter per key in the same order
        /// as the placeholders; GenerateWhereClause puts any constant-column conditions in front.
        /// </summary>
        public virtual IDbCommand GenerateDelete(Type t, Manager manager) {
            IDbCommand command = manager.CommandPool.GetCommand(t, DELETEKEY);
            if (command == null)
            {
                command = manager.Provider.CreateCommandObject();
                EntityInfoStruct infoStruct = EntityFactory.GenerateInfoStruct(t);
                // With no key columns no condition names the one row, so the DELETE would remove
                // every row of the table (or every row sharing its constant columns); such types are
                // refused.
                if (infoStruct.m_primaryKeys.Count == 0)
                {
                    throw new NotSupportedException("Deletes on tables without key columns is not supported in the persist framework");
                }
				string filter = "";
				foreach(MemberInfo memberInfo in infoStruct.m_primaryKeys)
				{
					if (filter != "") 
					{
						filter += " AND ";
					}
					filter += EntityFactory.GetColumnName(memberInfo,false) + " = " + GetParameterName(memberInfo) + " ";
					command.Parameters.Add(this.CreateParameter(command,memberInfo));
				}
                // The table name here is the info struct's primary table name, not the
                // GetTableName override.
                string strCommand = "DELETE FROM " + infoStruct.m_primaryTableName + GenerateWhereClause(t, null, filter);
				command.CommandText = strCommand;
				command.CommandType = CommandType.Text;
                manager.CommandPool.AddCommand(t, DELETEKEY, command);
            }
            return command;
        }

        /// <summary>
        /// The object's values shape the text, not just its type. A DateTime property equal to
        /// DateTime.MinValue is left out so the column gets whatever the database supplies, and
        /// AutoNumber columns are always left out. Because IsFieldDbNull clears addToCommandPool
        /// for every DateTime property, a type with any DateTime column rebuilds its INSERT on each
        /// call. Other types build it once and reuse it from the pool.
        /// </summary>
        public virtual IDbCommand GenerateInsert(object o, Manager manager) {
            Type t = o.GetType();
            IDbCommand command  = manager.CommandPool.GetCommand(t, INSERTKEY);
            if (command == null)
            {
                command = manager.Provider.CreateCommandObject();
                bool addToCommandPool = true;
                string InsertValuesClause = "";
                string ColumnClause = "";
                EntityInfoStruct infoStruct = EntityFactory.GenerateInfoStruct(t);
                // A joined type maps to two tables while an INSERT names one, so such types are
                // refused.
                if (infoStruct.m_foreignTableColumns.Count != 0) {
                    throw new NotSupportedException("Inserts on joined tables is not supported in the persist framework");
                }
                foreach (MemberInfo memberInfo in EntityFactory.GetPrimaryTableColumns(t)) {
                    // Add logic to remove fields that SHOULD be nulls (Like autonumber fields, 
                    // and datetime ones that are not set...)
                    if (IsFieldDbNull(o, (PropertyInfo)memberInfo, ref addToCommandPool)) 
                    {
                        addToCommandPool = false;
                    }
                    else if (!memberInfo.IsDefined(typeof(AutoNumberAttribute), true)) 
                    {
                        if (InsertValuesClause != "") 
                        {
                            InsertValuesClause += ", ";
                        }
                        InsertValuesClause += GetParameterName(memberInfo);
                        if (ColumnClause != "") 
                        {
                            ColumnClause += ", ";
                        }
                        ColumnClause += EntityFactory.GetColumnName(memberInfo,false);
                        command.Parameters.Add(this.CreateParameter(command, memberInfo));
                    }
                }
                // Constant columns go last in both lists. For a type with Name and a constant Kind
                // the text is INSERT INTO T (Name, Kind) VALUES (@Name, @Kind), give or take
                // spaces.
                AddConstantColumnsToInsert(t, ref InsertValuesClause, ref ColumnClause);
                string strCommand = "INSERT INTO " + EntityFactory.GetTableName(t) + " (" + ColumnClause + ") VALUES (" + InsertValuesClause + ")";
                command.CommandText = strCommand;
                command.CommandType = CommandType.Text;
                if (addToCommandPool) 
                {
                    manager.CommandPool.AddCommand(t,INSERTKEY,command);
                }
            }
            return command;
        }


        protected virtual string GenerateWhereClause(Type t, string tableAlias, string alreadlyGeneratedClause ) {
            string constantColumnClause = "";
            string resultantClause = "";
            if (t.IsDefined(typeof(ConstantColumnParameterAttribute), true))
            {
                // Reading with inherit set to true means constants declared on a base entity class
                // also apply to derived types.
                ConstantColumnParameterAttribute[] cpa = (ConstantColumnParameterAttribute[])t.GetCustomAttributes(typeof(ConstantColumnParameterAttribute), true);
                foreach (ConstantColumnParameterAttribute a in cpa)
                {
                    if (constantColumnClause.Length != 0) 
                    {
                        constantColumnClause += " AND ";
                    }
                    if (tableAlias != null && tableAlias.Length > 0)
                    {
                        constantColumnClause += String.Format(" {0}.{1} = {2} ", tableAlias, a.ConstantColumnName, GetSqlLiteralValue(a.ConstantColumnValue));
                    }
                    else {
                        constantColumnClause += String.Format(" {0} = {1} ", a.ConstantColumnName, GetSqlLiteralValue(a.ConstantColumnValue));
                    }
                }
            }
            if (alreadlyGeneratedClause.Trim().Length > 0 || constantColumnClause.Length > 0)
            {
                resultantClause = " WHERE ";
                if (constantColumnClause.Length > 0) {
                    resultantClause += String.Format(" ({0}) ",constantColumnClause);
                }
                if (alreadlyGeneratedClause.Trim().Length > 0)
                {
                    if (constantColumnClause.Length > 0) {
                        resultantClause += " AND ";
                    }
                    resultantClause += alreadlyGeneratedClause;
                }
            }
            return resultantClause;
        }
        /// <summary>
        /// Only strings and the listed small integer types are rendered; any other value, including
        /// long or null, throws NotSupportedException. Example: O'Brien becomes 'O''Brien'.
        /// </summary>
        protected virtual string GetSqlLiteralValue(object objectValue) {
            if (objectValue is string) {
                // Strings are quoted, with embedded single quotes doubled.
                return String.Format("'{0}'", ((string)objectValue).Replace("'", "''"));
            }
            else if (objectValue is Int32 || objectValue is Int16 || objectValue is UInt32 || objectValue is UInt16 || objectValue is byte) {
                return objectValue.ToString();
            }
            throw new NotSupportedException("Unsupported object type encountered in function GetSqlLiteralValue.");
        }
 
        /// <summary>
        /// Appends each constant column's placeholder and name to the value and column lists in
        /// step, so both lists keep the same order; a comma is added only after a non-empty list.
        /// </summary>
        private void AddConstantColumnsToInsert(Type t, ref string values, ref string columns) {
            if (t.IsDefined(typeof(ConstantColumnParameterAttribute), true))
            {
                ConstantColumnParameterAttribute[] cpa = (ConstantColumnParameterAttribute[])t.GetCustomAttributes(typeof(ConstantColumnParameterAttribute), true);
                foreach (ConstantColumnParameterAttribute a in cpa)
                {
                    if (values != "") 
                    {
                        values = values + ", ";
                    }
                    values = values + GetConstantParameterName(a.ConstantColumnName);
                    if (columns != "") 
                    {
                        columns = columns + ", ";
                    }
                    columns = columns + a.ConstantColumnName;
                }
            }
        }

        public virtual IDbCommand GenerateUpdate(object o, Manager manager) {
            Type t = o.GetType();
            ArrayList primaryKeyColumns = new ArrayList();
            IDbCommand command = manager.CommandPool.GetCommand(t, UPDATEKEY);
            if (command == null)
            {
                bool addToCommandPool = true;
                command = manager.Provider.CreateCommandObject();
                string setClause = "";
                string args = "";
                EntityInfoStruct infoStruct = EntityFactory.GenerateInfoStruct(t);
                foreach(MemberInfo memberInfo in infoStruct.m_allColumns)
				{
                    // A DateTime at MinValue is left out of both clauses, and any DateTime
                    // property keeps the command out of the pool, as in GenerateInsert.
                    if (IsFieldDbNull(o, (PropertyInfo)memberInfo, ref addToCommandPool))
                    {
                        addToCommandPool = false;
                    }
                    else if (!memberInfo.IsDefined(typeof(ForeignColumnAttribute), true)) 
                    {
                        bool add = false;
                        // AutoNumber columns are treated like keys: they identify the row and are
                        // never set.
                        if (memberInfo.IsDefined(typeof(KeyColumnAttribute), true) || memberInfo.IsDefined(typeof(AutoNumberAttribute), true)) 
                        {
                            if (args != "") 
                            {
                                args += " AND ";
                            }
                            args = args + EntityFactory.GetColumnName(memberInfo,false) + " = " + GetParameterName(memberInfo);
                            primaryKeyColumns.Add(memberInfo);
                            add = true;
                        }
                        if (!memberInfo.IsDefined(typeof(KeyColumnAttribute), true) && !memberInfo.IsDefined(typeof(AutoNumberAttribute), true)) 
                        {
                            if (setClause != "") 
                            {
                                setClause += ", ";
                            }
                            setClause = setClause + EntityFactory.GetColumnName(memberInfo,false) + " = " + GetParameterName(memberInfo);
                        }
                        if (!add)
                        {
                           
                            command.Parameters.Add(CreateParameter(command, memberInfo));
                        }
                    }
				}
				foreach(MemberInfo memberInfo in primaryKeyColumns)
				{
					command.Parameters.Add(CreateParameter(command,memberInfo));
				}
                string strCommand = "UPDATE "  + EntityFactory.GetTableName(t) + " SET " + setClause + " WHERE " + args;
                command.CommandText = strCommand;
                command.CommandType = CommandType.Text;
                if (addToCommandPool) {
                    manager.CommandPool.AddCommand(t, UPDATEKEY, command);
                }
            }
            return command;
        }

        /// <summary>
        /// Types with foreign columns need a database-specific outer join; the base throws, so a
        /// generator serving such types has to override this.
        /// </summary>
        internal virtual string GenerateOuterJoinSelect(Type t, EntityInfoStruct eis) {
            throw new NotSupportedException("OuterJoin Generation must be implemented in a base class");
         }

         /// <summary>
         /// Joins the members' column names with commas, prefixing each with tableAlias and a dot
         /// when an alias is given. When the alias is non-empty and the member has a
         /// ColumnAliasAttribute, AS and that alias follow the name. Example: alias p with members
         /// Id and Name, where Name is aliased N, gives p.Id, p.Name AS N.
         /// </summary>
         internal string GetColumnNames(ArrayList memberInfoArray, string tableAlias) {
            string columns = "";
            int i=0;
            foreach (MemberInfo memberInfo in memberInfoArray) {
                if (i++ > 0)
				{
                    columns += ", ";
				}
                if (tableAlias != null) {
                    columns = columns + tableAlias + ".";
                }
				columns += EntityFactory.GetColumnName(memberInfo, false);
                if (tableAlias != null && tableAlias.Length > 0 && memberInfo.GetCustomAttributes(typeof(ColumnAliasAttribute), true).Length > 0) {
                    columns = columns + " AS " + ((ColumnAliasAttribute)memberInfo.GetCustomAttributes(typeof(ColumnAliasAttribute), true)[0]).Alias;
                }
            }
            return columns;
        }

        protected virtual string GetTableName(Type t) {
            return EntityFactory.GetTableName(t);
        }

        /// <summary>
        /// Placeholder text is padded with spaces so it can be concatenated straight into SQL;
        /// CreateParameter uses the same name without the spaces.
        /// </summary>
        protected virtual string GetParameterName(MemberInfo memberInfo) {
            return " @" + memberInfo.Name + " ";
        }

        protected virtual string GetConstantParameterName(string columnName) {
            return " @" + columnName + " ";
        }

        /// <summary>
        /// Creates an input parameter named @ plus the member name, typed from the property's type
        /// through ConvertSystemTypeToDbType; no value is set. Only properties are accepted, and
        /// any other member kind throws NotImplementedException.
        /// </summary>
        private IDataParameter CreateParameter(IDbCommand cmd, MemberInfo memberInfo) {
            IDataParameter param = cmd.CreateParameter();
            param.ParameterName = "@" + memberInfo.Name;
            param.Direction = ParameterDirection.Input;
			PropertyInfo pi;
            switch(memberInfo.MemberType)
            {
                case MemberTypes.Property:
                    // This would generally be stupid, but I don't want to pass it another param
                    pi = memberInfo.DeclaringType.GetProperty(memberInfo.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                    param.DbType = ConvertSystemTypeToDbType(pi.PropertyType);
                    break;
                default:
                    throw new NotImplementedException("Can only select keys on field members");
            }
            return param;
        }

        /// <summary>
        /// Maps a CLR type to a DbType by its full name. Enums use their underlying type, so an
        /// enum based on short maps to Int16. Unlisted types such as long or decimal fall to
        /// String.
        /// </summary>
        internal static DbType ConvertSystemTypeToDbType(Type t) {
            DbType retType;
            Type baseType = t;
            if (t.IsEnum) {
                baseType = Enum.GetUnderlyingType(t);
            }
            // string.IsInterned returns the interned instance or null; null matches no case and
            // falls to the default.
            switch(string.IsInterned(baseType.ToString())) 
            {
                case "System.String"  :
                    retType = DbType.String;
                    break;
                case "System.Char"    :
                    retType = DbType.Byte;
                    break;
                case "System.Int16"    :
                    retType = DbType.Int16;
                    break;
                case "System.Int32"    :
                    retType = DbType.Int32;
                    break;
                case "System.DateTime" :
                    retType = DbType.DateTime;
                    break;
                case "System.Boolean"  :
                    retType = DbType.Boolean;
                    break;
                case "System.Byte[]" :
                    retType = DbType.Binary;
                    break;
                case "System.TimeSpan" :
                    retType = DbType.Time;
                    break;
                default     :
                    retType = DbType.String;
                    break;
            }
            return retType;
        }
    
        /// <summary>
        /// Returns true only for a DateTime property whose value on o is DateTime.MinValue; other
        /// property types return false and leave addToCommandPool unchanged.
        /// </summary>
        private bool IsFieldDbNull(object o, PropertyInfo field, ref bool addToCommandPool) {
            bool returnValue = false;
            if (field.PropertyType == typeof(DateTime)) {
                // Prevents these individual generated commands from being added to the persist
                // command pool if their values is DateTime.MinValue  (basically null, but DateTime cannot
                // be null in a value type.
                addToCommandPool = false;
                if (((DateTime)field.GetValue(o, null)) == DateTime.MinValue)
                {
                    returnValue = true;
                }

            }
            return returnValue;
        }
    }
}
