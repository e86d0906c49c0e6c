/*
 * Presents rows fetched through RallatoDbApi as an IDataReader. Each Read or NextResult asks the
 * API for the next record using the marshal info and keeps it as a DataRow, and every getter reads
 * that buffered row. Most typed getters convert with System.Convert, so a value stored as a string
 * or another numeric type is accepted when it converts. The reader owns its own API instance:
 * Close ends the session and Dispose disposes the API.
 */
using System;
using System.Data;

namespace Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect
{
    /// <summary>
    /// The CTreeDataReader Acts as a Data Reader Equivalant implementation to the 
    /// Rallato Casscade Communications API.  This Class is used in the Core Providers
    /// class to read/write Data to the underlying Data Store.
    /// <seealso cref="System.Data.IDataReader">IDataReader class</seealso>
    /// </summary>
	internal class CTreeDirectDataReader : System.Data.IDataReader
	{
        /// <summary>
        /// Passed to the API on every record fetch.
        /// </summary>
        private CTreeMarshalStuff m_marshallInfo;
        /// <summary>
        /// Counts rows returned so far rather than rows changed; Close resets it to zero.
        /// </summary>
        private int m_recordsAffected = 0;
        private RallatoDbApi          m_dtxapiThunker = new RallatoDbApi();
        /// <summary>
        /// Null until the first Read that returns true and again after the last row, so the getters
        /// need a successful Read first.
        /// </summary>
        private DataRow           m_readBuffer = null;

		public CTreeDirectDataReader(CTreeMarshalStuff marshallInfo)
		{
            m_marshallInfo = marshallInfo;
		}
        public int RecordsAffected
        {
            get {
                return m_recordsAffected;
            }
        }
        public bool IsClosed
        {
            get {
                return m_dtxapiThunker.IsClosed();
            }
        }
        /// <summary>
        /// Advances one row, exactly like Read, rather than moving to another result set.
        /// </summary>
        public bool NextResult()
        {
            m_readBuffer = m_dtxapiThunker.ReadRecord(m_marshallInfo);
            if (m_readBuffer != null) {
                m_recordsAffected++;
            }
            return null != m_readBuffer;
        }


        /// <summary>
        /// Ends the API session but leaves the API object itself for Dispose.
        /// </summary>
        public void Close()
        {
            m_recordsAffected = 0;
            m_dtxapiThunker.EndSession();
        }

        public bool Read()
        {
            m_readBuffer = m_dtxapiThunker.ReadRecord(m_marshallInfo);
            if (m_readBuffer != null) {
                m_recordsAffected++;
            }
            return null != m_readBuffer;
        }

        public int Depth
        {
            get { return 1; }
        }

        public DataTable GetSchemaTable()
        {
            return null;
        }

        public void Dispose()
        {
            m_dtxapiThunker.Dispose();
        }

        /// <summary>
        /// Convert accepts any convertible value, so a stored "42" gives 42; a DBNull value throws,
        /// so check IsDBNull first.
        /// </summary>
        public int GetInt32(int i)
        {
            object o = m_readBuffer[i];
            int retVal = System.Convert.ToInt32(o);
            return retVal;
        }
       
        public object this[ string name ]
        {
            get {
                object o = m_readBuffer[name];
                return o;
            }
        }
        object System.Data.IDataRecord.this[int i]
        {
            get {
                object o = m_readBuffer[i];
                return o;
            }
        }

        public object GetValue(int i)
        {
            object o = m_readBuffer[i];
            return o;
        }

        public bool IsDBNull(int i)
        {
            bool retVal = m_readBuffer.IsNull(i);
            return retVal;
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException("Get Bytes functionatilty not supported in the CTreeDataReader!");
        }

        public byte GetByte(int i)
        {
            throw new NotSupportedException("Get Bytes functionatilty not supported in the CTreeDataReader!");
        }

        /// <summary>
        /// Reports the runtime type of the current value, so a null column reports DBNull and the
        /// answer can differ from row to row.
        /// </summary>
        public Type GetFieldType(int i)
        {
            object o = m_readBuffer[i];
            return o.GetType();
        }

        public decimal GetDecimal(int i)
        {
            object o = m_readBuffer[i];
            decimal retVal = System.Convert.ToDecimal(o);
            return retVal;
        }

        public int GetValues(object[] values)
        {
            return 0;
        }

        /// <summary>
        /// Names come from the buffered row's DataTable, so a row must have been read.
        /// </summary>
        public string GetName(int i)
        {
            string ColumnName = m_readBuffer.Table.Columns[i].ColumnName;
            return ColumnName;
        }

        /// <summary>
        /// Counted from the current row's values.
        /// </summary>
        public int FieldCount
        {
            get { return m_readBuffer.ItemArray.Length; }
        }

        public long GetInt64(int i)
        {
            object o = m_readBuffer[i];
            long retVal = System.Convert.ToInt64(o);
            return retVal;
        }

        public double GetDouble(int i)
        {
            object o = m_readBuffer[i];
            double retVal = System.Convert.ToDouble(o);
            return retVal;
        }

        public bool GetBoolean(int i)
        {
            object o = m_readBuffer[i];
            bool retVal = System.Convert.ToBoolean(o);
            return retVal;
        }

        public Guid GetGuid(int i)
        {
            throw new NotSupportedException("GetGuid function not supported by CTreeDataReader!");
        }

        public DateTime GetDateTime(int i)
        {
            object o = m_readBuffer[i];
            DateTime retVal = System.Convert.ToDateTime(o);
            return retVal;
        }

        /// <summary>
        /// DataColumnCollection.IndexOf returns -1 for an unknown name instead of throwing.
        /// </summary>
        public int GetOrdinal(string name)
        {
            int retVal = m_readBuffer.Table.Columns.IndexOf(name);
            return retVal;
        }

        public string GetDataTypeName(int i)
        {
            object o = m_readBuffer[i];
            string retVal = o.GetType().ToString();
            return retVal;
        }

        /// <summary>
        /// This getter unboxes directly instead of converting, so it succeeds only when the value
        /// is stored as float; a boxed double throws InvalidCastException.
        /// </summary>
        public float GetFloat(int i)
        {
            object o = m_readBuffer[i];
            float retVal = (float) o;
            return retVal;
        }

        public IDataReader GetData(int i)
        {
            return null;
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException("Get chars not supported by CTreeDataReader");
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string, so null columns read as empty here.
        /// </summary>
        public string GetString(int i)
        {
            object o = m_readBuffer[i];
            string retVal = System.Convert.ToString(o);
            return retVal;
        }

        public char GetChar(int i)
        {
            object o = m_readBuffer[i];
            char retVal = System.Convert.ToChar(o);
            return retVal;
        }

        public short GetInt16(int i)
        {
            object o = m_readBuffer[i];
            short retVal = System.Convert.ToInt16(o);
            return retVal;
        }
    }


    /// <summary>
    /// <p>The lengths here should match CTREE_len.H</p>
    /// </summary>
    internal class CTreeLen
    {
        internal const int CODELEN   = 10;			// code length string
        internal const int DESCRIPLEN = 100;		// description length string
        internal const int PATTERNLEN = 6;
        internal const int LAYMAN_DESCRIPT_LEN = 151;
        internal const int NOTE_LEN = 26;

        internal const int RSCIDLEN  = 4;			// resource id length string
        internal const int SIGNATURE_NAME_LENGTH = 61;	// length of signature holder's name
        internal const int CONSENT_FORM_NAME_LENGTH = 30;
        internal const int STATIC_CLINICALSUPPORT_NOTELEN = 350;
        internal const int CNS_DESCRIPTION_LENGTH = 31;
        internal const int SURFSTRLEN = 20; /* string length for cgi & javascript surf filters */
    }
}
