/*
 * Adapts the base generator to the CTree provider. With question-mark placeholders, the order in
 * which the base methods add parameters is the only link between values and placeholders. It also
 * supplies the identity query and the outer-join SELECT for types with foreign columns, written in
 * the ODBC {oj ...} escape form.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using Rallato.Persist;
using Rallato.Persist.Core.Generators.Base;

namespace Rallato.Persist.Core.Generators {
	public class CTreeCommandGenerator : CommandGeneratorBase, ICommandGenerator {
		internal CTreeCommandGenerator() 
		{
		}

        // THunkable Getparameter name and Get constant parameter name functions do not use named
        // parameters.  They use positional.
        protected override string GetParameterName(MemberInfo memberInfo) {
            return " ? " ;
        }
        protected override string GetConstantParameterName(string ColumnName) {
            return " ? ";
        }	
        /// <summary>
        /// The command is built fresh on each call and bound to the given connection rather than
        /// taken from the pool.
        /// </summary>
        public IDbCommand GenerateSelectIdentity(Manager manager, IDbConnection con) {
            IDbCommand command;
            command = manager.Provider.CreateCommandObject();
            command.CommandText = "SELECT IDENTITY FROM AAFred_dat";
            command.CommandType = CommandType.Text;
            command.Connection = con;
            return command;
        }
        /// <summary>
        /// Selects primary columns and keys under alias p and foreign columns under alias f, then
        /// adds one join equality per foreign-key column. For each column name a foreign column
        /// lists, the first foreign-key member whose ForeignKeyAttribute names it supplies the
        /// primary-side mapped name. addedForeignKeys stops a column shared by several foreign
        /// columns from adding the same condition twice. Example: two foreign columns keyed on
        /// CustId, with the key member mapped as CustomerId, give one condition ( p.CustomerId =
        /// f.CustId ).
        /// </summary>
        internal override string GenerateOuterJoinSelect(Type t, EntityInfoStruct eis) {
            ArrayList addedForeignKeys = new ArrayList();
            string sql = "SELECT ";
            string columns = GetColumnNames(eis.m_primaryTableColumns, "p");
            if (eis.m_primaryTableColumns.Count > 0) {
                columns += ", ";
            }
            columns += GetColumnNames(eis.m_primaryKeys, "p");
            if (eis.m_primaryKeys.Count > 0) {
                columns += ", ";
            }
            columns += GetColumnNames(eis.m_foreignTableColumns, "f");
            sql += columns;
            sql = sql + " FROM {oj " + eis.m_primaryTableName + " p LEFT OUTER JOIN " + eis.m_foreignTableName + " f ON ";
            int i = 0;
            foreach (MemberInfo memberInfo in eis.m_foreignTableColumns) {
                ForeignColumnAttribute attr = ((ForeignColumnAttribute[])memberInfo.GetCustomAttributes(typeof(ForeignColumnAttribute), true))[0];
                string[] keys = attr.ForeignKeyColumnNames;
                for (int j = 0; j < keys.Length; j++) {
                    string columnName = keys[j];
                    foreach (MemberInfo mi in eis.m_foriegnKeys) {
                        ForeignKeyAttribute foreignKeyAttr = ((ForeignKeyAttribute[])mi.GetCustomAttributes(typeof(ForeignKeyAttribute), true))[0];
                        string foreignColumn = foreignKeyAttr.ForeignColumnName;
                        if (foreignColumn == columnName) {
                            if (addedForeignKeys.Contains(foreignColumn)) {
                                break;
                            }
                            ColumnMappingAttribute attr2 = ((ColumnMappingAttribute[])mi.GetCustomAttributes(typeof(ColumnMappingAttribute), true))[0];
                            if (i++ > 0) {
                                sql += " AND ";
                            }
                            sql = sql + "( p." + attr2.Name + " = f." + columnName + " ) ";
                            addedForeignKeys.Add(foreignColumn);
                            break;
                        }
                    }
                }
            }
            sql += " } ";
            return sql;
        }
	}
}
