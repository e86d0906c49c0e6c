using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Signature
{
    /// <summary>
    /// This is a persistent class which describes the signature table
    /// </summary>
    [TableMapping("Signature_dat")]
    public class SignatureRecord : Persistent
    {
        /// <summary>
        /// The "zZero-arg constructor for this class.
        /// </summary>
        public SignatureRecord() : base()
        {
        }

        /// <summary>
        /// The constructor that takes a signature ID key.
        /// </summary>
        public SignatureRecord(int signatureId)
            : base()
        {
            // Load the data (implicitly sets the key property)
            this.Load(signatureId);
        }

        // ------------------------------------------------
        // Private data
        // ------------------------------------------------

        private int m_signatureId = 0;
        private string m_signerName = null;
        private System.DateTime m_signedDate;
        private int m_width;
        private int m_height;
        private int m_dataType;
      	private byte[] m_data;

        // ------------------------------------------------
        // Persistence access methods
        // ------------------------------------------------

        /// <summary>
        /// This property is the SignatureId.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("SignatureId")]
		[AutoNumber()]
        public int SignatureId
        {
            get { return m_signatureId; }
            set
            {
                // SignatureId is an AutoNumber column assigned on insert. Consent records refer to
                // it through their patient and practice signature ids.
                if (m_signatureId != value)
                {
                    this.KeyValueChanged = true;
                    this.Dirty = true;
                    m_signatureId = value;
                }
            }
        }

        /// <summary>
        /// This property is the SignerName.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("SignerName")]
        public string SignerName
        {
            get { return m_signerName; }
            set
            {
                if (m_signerName != value)
                {
                    this.Dirty = true;
                    m_signerName = value;
                }
            }
        }

        [ColumnMapping("SignedDate")]
        public System.DateTime SignedDate
        {
            get { return m_signedDate; }
            set
            {
                if (m_signedDate != value)
                {
                    this.Dirty = true;
                    m_signedDate = value;
                }
            }
        }
        
        [ColumnMapping("Width")]
        public int Width
        {
            get { return m_width; }
            set
            {
                if ( m_width != value )
                {
                    this.Dirty = true;
                    m_width = value;
                }
            }
        }

        [ColumnMapping("Height")]
        public int Height
        {
            get { return m_height; }
            set
            {
                if ( m_height != value )
                {
                    this.Dirty = true;
                    m_height = value;
                }
            }
        }

        [ColumnMapping("DataType")]
        public ESignatureDataType DataType
        {
            // Stored as an int. Values read back that have no ESignatureDataType member are still
            // cast without any check.
            get { return((ESignatureDataType)m_dataType); }
            set
            {
                if ( m_dataType != (int)value )
                {
                    this.Dirty = true;
                    m_dataType = (int)value;
                }
            }
        }

        [ColumnMapping("DataSize")]
        private int DataSize
        {
            // The value is always derived from the Data length, so DataSize cannot disagree with
            // the stored bytes. It is 0 when Data is null.
            get { return (m_data == null) ? 0 : m_data.Length;}
            // The setter is empty so that the column can be mapped. Values written to it are
            // discarded.
            set {} // A little hack that will never get called
        }

        [ColumnMapping("Data")]
        public byte[] Data
        {
            get { return( m_data ); }
            set
            {
                // This compares array references, not contents. Assigning a different array with
                // the same bytes still marks the record dirty, while changing bytes inside the
                // current array does not.
                if ( m_data != value )
                {
                    this.Dirty = true;
                    m_data = value;
                }
            }
        }
    }
}
