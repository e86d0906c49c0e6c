/*
 * Builds one ordered list of column descriptors for entity type T and uses it to shape an
 * in-memory DataTable, the CREATE TABLE text for SQLite, and the mapping between DataRow columns
 * and properties of T. The constructor takes its columns either from the source database schema
 * (CreateColumnsFromDB) or from T's attributed properties (CreateColumnsFromType). AddEntity
 * stages rows in _dataTable and SaveData writes them through SQLiteHelper's shared connection.
 * LoadData refills _dataTable and turns each row into a new T with CreateEntityFromRow. The static
 * CreateTableFromDB produces the same CREATE statement without an instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Text;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.Shared.DswInfrastructure
{
    /// <summary>
    /// Maps a table's columns to a DataTable and to a SQLite CREATE TABLE statement. Column sources
    /// are either the source database schema or the ColumnMappingAttribute properties of T.
    /// </summary>
    public class SQLiteEntityList<T>
    {
        /// <summary>
        /// Defaults to taking the columns from the source database schema.
        /// </summary>
        public SQLiteEntityList(string tableName)
            : this(tableName, false)
        {
        }

        /// <summary>
        /// Name is the table column, ClassType the .NET type of the DataTable column, LiteType the
        /// declared SQLite type text, and PropName the property of T, which stays null when a
        /// schema column has no attributed property.
        /// </summary>
        private struct DbColumn
        {
            public string Name;

            public Type ClassType;

            public string LiteType;

            public string PropName;
        }

        /// <summary>
        /// Built once by the constructor and sent only by CreateTable.
        /// </summary>
        private StringBuilder _createTableQuery = new StringBuilder();
        private DataTable _dataTable;
        /// <summary>
        /// The list order sets the column order of both the DataTable and the CREATE statement.
        /// </summary>
        private List<DbColumn> _dbColumns = new List<DbColumn>();

        public SQLiteEntityList(string tableName, bool fromType)
        {
            _createTableQuery.AppendFormat("CREATE TABLE if not exists {0} (", tableName);
            _dataTable = new DataTable(tableName);

            // The type path appends to the existing _dbColumns, while the schema path replaces it
            // with a new list.
            if (fromType)
                CreateColumnsFromType();
            else
                _dbColumns = CreateColumnsFromDB(tableName);

            foreach (var column in _dbColumns)
            {
                _dataTable.Columns.Add(column.Name, column.ClassType);

                // Example: an Int32 column named Id appends "Id integer, ".
                _createTableQuery.AppendFormat("{0} {1}, ", column.Name, column.LiteType);
            }

            // Removes the trailing ", ". If there are no columns, this throws because the builder
            // is shorter than the text being removed.
            _createTableQuery.Remove(_createTableQuery.Length - 2, 2);
            _createTableQuery.Append(");");
        }

        /// <summary>
        /// Columns with no matching property are written as null.
        /// </summary>
        public void AddEntity(T entity)
        {
            var type = typeof(T);
            var row = _dataTable.NewRow();

            foreach (var column in _dbColumns)
            {
                object value = null;
                PropertyInfo propInfo = null;

                // The property is looked up again for each entity; a PropName with no public
                // property of that name leaves the value null.
                if (!string.IsNullOrEmpty(column.PropName))
                    propInfo = type.GetProperty(column.PropName);

                if (propInfo != null)
                    value = propInfo.GetValue(entity, null);

                // A null value is stored into the DataRow as DBNull.
                row[column.Name] = value ?? DBNull.Value;
            }

            // The row is only staged here and does not reach the database until SaveData.
            _dataTable.Rows.Add(row);
        }

        /// <summary>
        /// Update issues INSERTs for rows added since the last fill; the command builder must stay
        /// alive while that happens.
        /// </summary>
        public void SaveData()
        {
            SQLiteHelper.Connection.Open();
            try
            {
                var sda = new SQLiteDataAdapter("select * from " + _dataTable.TableName, SQLiteHelper.Connection);
                var builder = new SQLiteCommandBuilder(sda);
                // Added rows are inserted, and Update then accepts the changes by default, so a
                // second SaveData does not insert them again.
                sda.Update(_dataTable);
            }
            finally
            {
                SQLiteHelper.Connection.Close();
            }
        }

        public void ResetData()
        {
            // Only the in-memory rows are removed; the SQLite table is unchanged.
            _dataTable.Rows.Clear();
        }

        public void CreateTable()
        {
            // The statement runs only while SQLiteHelper.TrialMode is set, because ExecuteQuery
            // returns at once otherwise.
            SQLiteHelper.ExecuteQuery(_createTableQuery.ToString(), null, null);
        }

        /// <summary>
        /// The condition is appended to the SQL text unchanged, so callers must pass valid SQL. An
        /// empty condition loads every row.
        /// </summary>
        public IEnumerable<T> LoadData(string condition)
        {
            // Clears old rows first so Fill does not add duplicates.
            ResetData();
            SQLiteHelper.Connection.Open();
            string query = "select * from " + _dataTable.TableName;

            if (!string.IsNullOrEmpty(condition))
                query += " WHERE " + condition;

            var sda = new SQLiteDataAdapter(query, SQLiteHelper.Connection);

            // Fill adds rows to the existing columns and marks them unchanged, so a later SaveData
            // does not re-insert them.
            sda.Fill(_dataTable);
            SQLiteHelper.Connection.Close();

            List<T> list = new List<T>();

            foreach (DataRow row in _dataTable.Rows)
            {
                // Each row becomes a fresh T, and the rows stay in _dataTable until the next
                // ResetData.
                list.Add(CreateEntityFromRow(row));
            }

            return list;
        }

        public IEnumerable<T> LoadData()
        {
            return LoadData(String.Empty);
        }

        /// <summary>
        /// Takes the columns straight from the schema, with property names ignored, so it can run
        /// from a generic context such as SQLiteEntityList&lt;object&gt;.
        /// </summary>
        public static void CreateTableFromDB(string tableName)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("CREATE TABLE if not exists {0} (", tableName);

            foreach (var column in CreateColumnsFromDB(tableName))
                sb.AppendFormat("{0} {1}, ", column.Name, column.LiteType);

            sb.Remove(sb.Length - 2, 2);
            sb.Append(");");
            SQLiteHelper.ExecuteQuery(sb.ToString(), null, null);
        }

        private T CreateEntityFromRow(DataRow row)
        {
            // T needs a public parameterless constructor, or CreateInstance throws.
            var entity = System.Activator.CreateInstance<T>();

            foreach (var column in _dbColumns)
            {
                if (string.IsNullOrEmpty(column.PropName))
                    continue;
                PropertyInfo prop = typeof (T).GetProperty(column.PropName);
                if (prop == null)
                    continue;
                var tmpObj = row[column.Name];
                // Null columns are skipped, so the property keeps the value the constructor gave
                // it.
                if (tmpObj is DBNull)
                    continue;
                // Enum.Parse accepts both member names and numeric text, so a stored 2 becomes the
                // member whose value is 2.
                if (prop.PropertyType.IsEnum)
                    tmpObj = Enum.Parse(prop.PropertyType, tmpObj.ToString());
                // Other values are assigned as read, and SetValue throws when the column's type
                // cannot be assigned to the property.
                prop.SetValue(entity, tmpObj);
            }

            return entity;
        }

        /// <summary>
        /// Formats a value as SQL literal text: null gives NULL, an enum its integer, a bool 1 or
        /// 0, a string the text wrapped in single quotes, and anything else its ToString.
        /// </summary>
        private static string GetSQLValue(object value)
        {
            if (value == null)
                return "NULL";

            var type = value.GetType();

            if (type.IsEnum)
                return ((int)value).ToString();

            if (type == typeof(bool))
                return Convert.ToByte(value).ToString();

            if (type.FullName == "System.String")
                return "'" + value.ToString() + "'";

            return value.ToString();
        }

        /// <summary>
        /// Inherited attributes are searched too; the callers filter properties with IsDefined
        /// first, so a result is found for every property they pass in.
        /// </summary>
        private static ColumnMappingAttribute GetColumnMappingattribute(PropertyInfo prop)
        {
            foreach (Attribute attr in prop.GetCustomAttributes(true))
            {
                var attribute = attr as ColumnMappingAttribute;
                if (attribute != null)
                    return attribute;
            }

            return null;
        }

        private static List<DbColumn> CreateColumnsFromDB(string tableName)
        {
            // The schema is read from the source database through Manager, not from the SQLite
            // file.
            var manager = new Manager();
            Connection conn = manager.CreateConnection();
            var table = conn.GetDataTableSchema(tableName);
            var allProps = from prop in typeof(T).GetProperties()
                           where prop.IsDefined(typeof(ColumnMappingAttribute), false)
                           select prop;
            var attribNames = new Dictionary<string, string>();

            // Two properties mapped to the same column name make Add throw a duplicate key error.
            foreach (var prop in allProps)
            {
                // Keys are lowercased and looked up by the lowercased schema caption.
                attribNames.Add(GetColumnMappingattribute(prop).Name.ToLower(), prop.Name);
            }

            var list = new List<DbColumn>();

            foreach (DataColumn dataColumn in table.Columns)
            {
                var column = new DbColumn();
                // Caption is used as the column name; a DataColumn's Caption equals its ColumnName
                // unless it is set separately.
                column.Name = dataColumn.Caption;
                column.ClassType = dataColumn.DataType;
                // A column type missing from _dataTypes falls back to the type name, as in
                // CreateColumnsFromType.
                column.LiteType = _dataTypes.ContainsKey(dataColumn.DataType.FullName)
                    ? _dataTypes[dataColumn.DataType.FullName]
                    : dataColumn.DataType.Name;

                if (attribNames.ContainsKey(column.Name.ToLower()))
                {
                    column.PropName = attribNames[column.Name.ToLower()];
                }

                // Example: a byte[] column gets "binary[255]".
                if (dataColumn.DataType.IsArray)
                    column.LiteType += "[255]";

                list.Add(column);
            }

            return list;
        }

        private void CreateColumnsFromType()
        {
            // Only attributes declared directly on the property count, because IsDefined is called
            // with inherit set to false.
            var allProps = from prop in typeof(T).GetProperties()
                           where prop.IsDefined(typeof(ColumnMappingAttribute), false)
                           select prop;

            foreach (var prop in allProps)
            {
                var column = new DbColumn();
                var type = prop.PropertyType;
                column.Name = GetColumnMappingattribute(prop).Name;
                column.ClassType = type;
                column.PropName = prop.Name;

                // The lookup uses the full type name; an int? property has the full name of
                // Nullable`1, so it falls back to the type name "Nullable`1".
                if (_dataTypes.ContainsKey(type.FullName))
                {
                    column.LiteType = _dataTypes[type.FullName];
                }
                else
                    column.LiteType = type.Name;

                if (type.IsArray)
                    column.LiteType += "[255]";

                _dbColumns.Add(column);
            }
        }

        /// <summary>
        /// SQLite applies type affinity to these names, so they are kept only as declared type
        /// text.
        /// </summary>
        private static Dictionary<string, string> _dataTypes = new Dictionary<string, string>
                                            {
                                                {"System.DateTime", "timestamp"},
                                                {"System.SByte", "signed tinyint"},
                                                {"System.String", "character"},
                                                {"System.Int16", "smallint"},
                                                {"System.Boolean", "bit"},
                                                {"System.Int32", "integer"},
                                                {"System.Byte[]", "binary"},
                                                {"System.Decimal", "money"}
                                            };
    }
}
