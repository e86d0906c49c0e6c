/*
 * Maps rows of DCAttach_dat, each linking a document to another entity given by an attachment type
 * and an id, along with a modified date and a signature id. Two named filters are declared on the
 * class and referred to through the constants: one by document id, one by type and id. The static
 * loaders run a filter or read the whole table on a connection. DocumentAttachmentKey packs
 * AttachedToType and AttachToId into a key object, and LoadForEntity takes that same pair back to
 * the type-and-id filter.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Common.Documents;

namespace Rallato.PORep.Documents
{
    [TableMapping("DCAttach_dat")]
    [DefineFilter("SearchByAttachKey", "EAttachType =  ? AND EAttachId = ?", 
        "@DocId", "@EAttachId")]
    [DefineFilter("SearchByDocumentId", "DocId =  ?", "@DocId")]
    public class DocAttachmentRecord : Persistent
    {
        #region Constants
        /// <summary>
        /// The loaders pass these strings as the filter name, so they must match the names given in
        /// DefineFilter above.
        /// </summary>
        internal const string SEARCH_BY_DOCID_FILTER = "SearchByDocumentId";
        internal const string SEARCH_BY_ATTACHKEY_FILTER = "SearchByAttachKey";
        #endregion

        #region Local Member Data
        private int m_autoIncKey;
        // There is a reason why the name documentId is used instead of the documentTemplateId.
        // This column was a template tpe and has been renamed as a document type.
        private int m_documentId;
        private EAttachmentEntityType m_attachedToType;
        private int m_attachToId;
        private DateTime m_modifiedDate;
        private int m_signatureId;
        #endregion

        #region Local Constructors

        public DocAttachmentRecord() { }

        public DocAttachmentRecord(int autoIncKey)
        {
            Load(autoIncKey);
        }
        #endregion

        #region Local Properties

        /// <summary>
        /// AttachId is the generated key, and this is the only setter here that sets
        /// KeyValueChanged.
        /// </summary>
        [ColumnMapping("AttachId"), AutoNumber()]
        public int AutoIncKey
        {
            get { return m_autoIncKey; }
            set
            {
                // Assigning the value already held leaves Dirty unset, the same as for every other
                // column in this class.
                if (m_autoIncKey != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_autoIncKey = value;
                }
            }
        }

        [ColumnMapping("DocId")]
        public int DocumentId
        {
            get { return m_documentId; }
            set
            {
                if (m_documentId != value)
                {
                    Dirty = true;
                    m_documentId = value;
                }
            }
        }

        [ColumnMapping("EAttachType")]
        public EAttachmentEntityType AttachedToType
        {
            get { return m_attachedToType; }
            set
            {
                if (m_attachedToType != value)
                {
                    Dirty = true;
                    m_attachedToType = value;
                }
            }
        }

        [ColumnMapping("EAttachId")]
        public int AttachToId
        {
            get { return m_attachToId; }
            set
            {
                if (m_attachToId != value)
                {
                    Dirty = true;
                    m_attachToId = value;
                }
            }
        }

        [ColumnMapping("ModifiedDate")]
        public DateTime ModifiedDate
        {
            get { return m_modifiedDate; }
            set
            {
                if (m_modifiedDate != value)
                {
                    Dirty = true;
                    m_modifiedDate = value;
                }
            }
        }

        [ColumnMapping("SignatureId")]
        public int SignatureId
        {
            get { return m_signatureId; }
            set
            {
                if (m_signatureId != value)
                {
                    Dirty = true;
                    m_signatureId = value;
                }
            }
        }

        #endregion

        #region Local 'Static' Methods

        public static EntityCollection LoadAll()
        {
            Manager manager = new Manager();
            Connection con = manager.CreateConnection();
            // A new Manager and connection are built on each call.
            return con.GetEntities(typeof(DocAttachmentRecord));
        }

        /// <summary>
        /// Returns every attachment row for one document, opening a new connection on each call.
        /// </summary>
        /// <summary>Every attachment row for one document, read on the connection (a new one when none is given).</summary>
        public static EntityCollection<DocAttachmentRecord> LoadForDocument(int documentId, Rallato.Persist.Common.IConnection con)
        {
            // When con is given, the query runs on it. Only a null con makes this call create a
            // connection through Manager.GetNewConnection, and nothing here closes either
            // connection.
            return (con ?? Manager.GetNewConnection()).GetEntities<DocAttachmentRecord>(SEARCH_BY_DOCID_FILTER, documentId);
        }

        /// <summary>
        /// This untyped overload always builds a new Manager and connection and returns the untyped
        /// EntityCollection.
        /// </summary>
        public static EntityCollection LoadForDocument(int documentId)
        {
            Manager manager = new Manager();
            Connection con = manager.CreateConnection();
            // The document id fills the single placeholder of the DocId filter.
            return con.GetEntities(typeof(DocAttachmentRecord), SEARCH_BY_DOCID_FILTER, documentId);
        }

        public static EntityCollection LoadForEntity(DocumentAttachmentKey key)
        {
            Manager manager = new Manager();
            Connection con = manager.CreateConnection();
            // The arguments follow the filter's placeholder order, the attachment type first and
            // then the foreign id.
            return con.GetEntities(typeof(DocAttachmentRecord), SEARCH_BY_ATTACHKEY_FILTER, key.Type, key.ForiegnKey);
        }

        public DocumentAttachmentKey DocumentAttachmentKey
        {
            get { 
                // A new key object is built on every read from the two value-typed properties, so
                // changing the returned key does not change this record.
                return new DocumentAttachmentKey(){ 
                    ForiegnKey = this.AttachToId, 
                    Type = this.AttachedToType 
                }; 
            }
        }

        #endregion
    }
}
