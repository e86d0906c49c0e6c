/*
 * Manages one SQLite file whose path comes from the common folder and the conversion note, through
 * a single shared connection that is created on first use. Each query helper opens that
 * connection, does its work and closes it again. The table helpers pull a table through the
 * persistence Manager, can replace every string cell with an encrypted token, and write the rows
 * into the SQLite table of the same name. CreateInitialTableCopy then renames the result to a _org
 * table and records that name in the Initial table, so the snapshot is taken once. The file
 * helpers rename, copy or release the database file.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.Persist.Core;

namespace Rallato.Shared.DswInfrastructure
{
    public class SQLiteHelper
    {
        public static bool CanCreateDataBase = true;

        private static string _databaseName = null;
        /// <summary>
        /// Built on first read and cached; for example, common folder C:\Common and conversion note
        /// text ABC give C:\Common\ABC.dsw. GlobalData.ConversionNote must be loaded before the
        /// first read, and later changes to it are not picked up.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                if (_databaseName == null)
                {
                    
                    _databaseName = Path.Combine(GlobalData.CommonFolder,
                        string.Format("{0}.dsw", GlobalData.ConversionNote.Notetext));
                }
                return _databaseName;
            }
        }

        private static SQLiteConnection _connection = null;
        /// <summary>
        /// One connection object shared by every method here; it starts closed, and each helper
        /// opens and closes it around its own work.
        /// </summary>
        public static SQLiteConnection Connection
        {
            get
            {
                if (_connection == null)
                {

                    _connection = new SQLiteConnection(string.Format("Data Source={0};", DatabaseName));
                }
                return _connection;
            }
        }

        public static void RenameSQLiteFile()
        {
            // Replace swaps every .dsw in the path, so C:\Common\ABC.dsw becomes
            // C:\Common\ABC.sav. Any old .sav file is deleted first because File.Move fails when
            // the target exists, and a failed move is only written to the console.
            var sqLite = DatabaseName.Replace(".dsw", ".sav");
            if (File.Exists(sqLite))
                File.Delete(sqLite);
            try { File.Move(DatabaseName, sqLite); }
            catch (Exception e)
            { Console.WriteLine("Cannot rename file:" + e.Message); }
        }

        public static void CopySQLiteFile(string path)
        {
            // File.Copy without overwrite throws when the target exists, hence the delete first.
            if (File.Exists(path))
                File.Delete(path);
            File.Copy(DatabaseName, path);    
        }

        public static void CloseQLiteFile()
        {
            // With no connection this does nothing; afterwards the next read of Connection builds
            // a fresh one.
            if (_connection == null)
                return;
            _connection.Close();
            _connection.Dispose();
            _connection = null;
            // Forcing a collection and running pending finalizers lets objects still holding the
            // database file release it before the file is moved, copied or deleted.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// ExecuteQuery does nothing while this is false, and that includes the DELETE, DROP, ALTER
        /// and INSERT steps of the table helpers.
        /// </summary>
        public static bool TrialMode = false;
        public static void ExecuteQuery(string commandText, string[] paramNames, string[] parameters)
        {
            if (!TrialMode)
                return;

            SQLiteHelper.Connection.Open();
            try
            {
                var cmd = new SQLiteCommand(commandText, SQLiteHelper.Connection);

                // Names and values are paired by index up to the shorter array; for example, three
                // names and two values add two parameters, and a null array adds none.
                if (paramNames != null && parameters != null)
                {
                    int paramCount = paramNames.Length;
                    if (paramCount > parameters.Length)
                        paramCount = parameters.Length;
                    for (int i = 0; i < paramCount; i++)
                    {
                        cmd.Parameters.AddWithValue(paramNames[i], parameters[i]);
                    }
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Errors are shown to the user rather than thrown, and the close after the catch
                // still runs.
                MessageBox.Show("Error with SQLite database: " + e.Message);
            }

    

            SQLiteHelper.Connection.Close();
        }

        public static bool IfTableExists(string tableName)
        {
            Connection.Open();            
            SQLiteCommand command = Connection.CreateCommand();
            command.CommandText = "SELECT * FROM sqlite_master WHERE type = 'table' AND name = @tableName";
            command.Parameters.Add("@tableName", DbType.String).Value = tableName;

            // ExecuteScalar returns null when the query yields no row, so any matching row means
            // the table exists.
            bool result = (command.ExecuteScalar() != null);

            Connection.Close();

            return result;
        }

        public static bool IfInitialTableCopyWasCreated(string tableName)
        {
            Connection.Open();
            SQLiteCommand command = Connection.CreateCommand();
            // Relies on an Initial table that lists the names of snapshots already taken.
            command.CommandText = "SELECT* FROM Initial WHERE TableName = @tableName";
            command.Parameters.Add("@tableName", DbType.String).Value = tableName;

            bool result = (command.ExecuteScalar() != null);

            Connection.Close();

            return result;
        }

        public static void MoveTableToSqLite(string tableName)
        {
            MoveTableToSqLite(tableName, string.Empty, false);
        }

        public static void MoveTableToSqLite(string tableName, string filter)
        {
            MoveTableToSqLite(tableName, filter, false);
        }

        public static void MoveTableToSqLite(string tableName, bool encrypt)
        {
            MoveTableToSqLite(tableName, string.Empty, encrypt);
        }

        /// <summary>
        /// The steps run in order: the CreateTableFromDB call, clearing the SQLite rows (only when
        /// TrialMode allows), fetching the source rows with the optional filter, encrypting string
        /// cells if asked, then saving. This order removes rows left by an earlier copy before the
        /// new ones are written.
        /// </summary>
        private static void MoveTableToSqLite(string tableName, string filter, bool encrypt)
        {
            var manager = new Manager();
            Connection connection = manager.CreateConnection();

            SQLiteEntityList<object>.CreateTableFromDB(tableName);
            ExecuteQuery("DELETE FROM " + tableName, null, null);

            DataTable DT = connection.GetDataTable(tableName, filter);
            if (encrypt)        
                EncryptDataTable(DT);
            SaveDataTable(DT);

        }
        
        public static void CreateInitialTableCopy(string tableName)
        {
            CreateInitialTableCopy(tableName, string.Empty, false);
        }

        public static void CreateInitialTableCopy(string tableName, string filter)
        {
            CreateInitialTableCopy(tableName, filter, false);
        }

        public static void CreateInitialTableCopy(string tableName, bool encrypt)
        {
            CreateInitialTableCopy(tableName, string.Empty, encrypt);
        }

        private static void CreateInitialTableCopy(string tableName, string filter, bool encrypt)
        {
            // For a table named Orders the snapshot is Orders_org.
            string newTableName = String.Format("{0}_{1}", tableName, "org");

            //Flag on create initial table -do that only once, if table re-converted
            if (!IfInitialTableCopyWasCreated(newTableName))
            {
                // An _org table that is not listed in Initial is treated as leftover and dropped
                // before rebuilding.
                if (IfTableExists(newTableName))

                    ExecuteQuery("DROP TABLE " + newTableName, null, null);

                var manager = new Manager();
                Connection connection = manager.CreateConnection();

                SQLiteEntityList<object>.CreateTableFromDB(tableName);
                ExecuteQuery("DELETE FROM " + tableName, null, null);

                var DT = connection.GetDataTable(tableName, filter);
                if (encrypt)
                    EncryptDataTable(DT);
                SaveDataTable(DT);

                // The freshly filled table is renamed, so from here on the data lives under the
                // _org name, and the Initial row stops a second snapshot.
                ExecuteQuery("ALTER TABLE " + tableName + " RENAME TO " + newTableName, null, null);
                ExecuteQuery("INSERT INTO Initial VALUES (@param1)", new[] { "@param1" }, new[] { newTableName });
            }            
        }
        
        /// <summary>
        /// Only string-typed columns change. Each cell gets its own salt and IV, and a DBNull cell
        /// becomes the token for an empty string, because its ToString is empty.
        /// </summary>
        private static void EncryptDataTable(DataTable DT)
        {
            // The passphrase is the conversion note text with every run of non-alphanumeric
            // characters removed; for example, AB-12 C becomes AB12C.
            var listEncryptColumns = new System.Collections.Generic.List<string>();                        
            var passPhrase = Regex.Replace(GlobalData.ConversionNote.Notetext, @"[^0-9a-zA-Z]+", string.Empty); //if there are symbols - encryption doesn't work in SQLiteBrowser
            //register columns with strings
            foreach (DataColumn dc in DT.Columns)
                if (dc.DataType == typeof(string))
                    listEncryptColumns.Add(dc.ColumnName);

            //encrypt
            foreach (DataRow dr in DT.Rows)
                 foreach (string colToEncript in listEncryptColumns )                    
                    dr[colToEncript] = EncryptionHelper.Encrypt(dr[colToEncript].ToString(), passPhrase);
        }

        /// <summary>
        /// The command builder attached to the adapter generates the write commands from the
        /// select, and Update then writes the table's pending row changes. Failures go only to the
        /// console, and the connection is closed in every case.
        /// </summary>
        private static void SaveDataTable(DataTable DT)
        {
            try
            {
                Connection.Open();

                var sda = new SQLiteDataAdapter("select * from " + DT.TableName, Connection);
                var builder = new SQLiteCommandBuilder(sda);
                sda.Update(DT);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                Connection.Close();
            }
        }
    }
}
