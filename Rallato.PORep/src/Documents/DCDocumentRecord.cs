/*
 * Maps a row of the DCDoc_dat table to an editable document entity, and pairs it with an optional
 * note row in NotesDocument_dat that has the same id. The property setters record changes through
 * the Dirty and KeyValueChanged flags. The note is loaded only when Note is first read or written.
 * After that, Save, Update and Delete carry the note along, but only once the document's own base
 * operation has succeeded. These methods never write a note whose text is null or empty, and
 * Update removes a stored note whose text has been cleared. Static loaders open a new connection
 * on each call and return all documents or those of one category.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Common.Documents;

namespace Rallato.PORep.Documents
{
    /// <summary>
    /// Entity for doc center doc.
    /// </summary>
    [TableMapping("DCDoc_dat")]
    [DefineFilter("LoadByCategory", "DocTypeId = ?", "@DocTypeId")]
    public class DCDocumentRecord : Persistent
    {
        #region Constants
        /// <summary>
        /// LoadAllForCategory passes this filter name to GetEntities. It must match the name in the
        /// DefineFilter attribute above, which selects on the DocTypeId column.
        /// </summary>
        internal const String LOAD_BY_CATEGORY = "LoadByCategory";
        #endregion

        #region Private members

        private Int32 m_docId;
        private Int32 m_docTypeId;
        private String m_description;
        private Int32 m_pages;
        private DateTime m_createDate;
        private DateTime m_modifiedDate;
        private DateTime m_lockedDate;
        private Int32 m_annotationId;
        /// <summary>
        /// Holds EDocumentFormat.None until the property is set or the base Load fills it.
        /// </summary>
        private EDocumentFormat m_documentFormat = EDocumentFormat.None;
        /// <summary>
        /// Stays null until Note is first used. While it is null, Save, Update and Delete skip all
        /// note handling, so they never load or write an untouched note.
        /// </summary>
        private NotesDocumentRecord m_noteRecord;

        #endregion

        public DCDocumentRecord()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="docId">Document ID to load</param>
        public DCDocumentRecord(Int32 docId)
        {
            // Hands the id to the base Load. The note is not touched here; it waits for the first
            // use of Note.
            Load(docId);
        }

        /// <summary>
        /// Document Id
        /// </summary>
        [AutoNumber]
        [ColumnMapping("DocId")]
        public Int32 DocId
        {
            get { return m_docId; }
            set
            {
                // Each setter compares before it assigns, so writing back the current value leaves
                // Dirty as it was. DocId also raises KeyValueChanged because it is the
                // auto-numbered key of the row.
                if (m_docId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_docId = value;
                }
            }
        }

        /// <summary>
        /// Category Id
        /// </summary>
        [ColumnMapping("DocTypeId")]
        public Int32 CategoryId
        {
            get { return m_docTypeId; }
            set
            {
                if (m_docTypeId != value)
                {
                    Dirty = true;
                    m_docTypeId = value;
                }
            }
        }

        /// <summary>
        /// Document description
        /// </summary>
        [ColumnMapping("Description")]
        public String Description
        {
            get { return m_description; }
            set
            {
                // String != compares contents, so assigning an equal string from another source is
                // not a change. Null and the empty string still count as different values.
                if (m_description != value)
                {
                    Dirty = true;
                    m_description = value;
                }
            }
        }

        /// <summary>
        /// Pages
        /// </summary>
        [ColumnMapping("Pages")]
        public Int32 Pages
        {
            get { return m_pages; }
            set
            {
                if (m_pages != value)
                {
                    Dirty = true;
                    m_pages = value;
                }
            }
        }

        /// <summary>
        /// Create date
        /// </summary>
        [ColumnMapping("CreateDate")]
        public DateTime CreateDate
        {
            get { return m_createDate; }
            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in Kind
                // does not mark the record dirty.
                if (m_createDate != value)
                {
                    Dirty = true;
                    m_createDate = value;
                }
            }
        }

        /// <summary>
        /// Modified Date
        /// </summary>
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

        /// <summary>
        /// Lock date
        /// </summary>
        [ColumnMapping("LockedDate")]
        public DateTime LockedDate
        {
            get { return m_lockedDate; }
            set
            {
                if (m_lockedDate != value)
                {
                    Dirty = true;
                    m_lockedDate = value;
                }
            }
        }

        /// <summary>
        /// Annotation ID
        /// </summary>
        [ColumnMapping("AnnotationId")]
        public Int32 AnnotationId
        {
            get { return m_annotationId; }
            set
            {
                if (m_annotationId != value)
                {
                    Dirty = true;
                    m_annotationId = value;
                }
            }
        }

        /// <summary>
        /// Document format
        /// </summary>
        [ColumnMapping("DocumentFormat")]
        public EDocumentFormat DocumentFormat
        {
            get { return m_documentFormat; }
            set
            {
                if (m_documentFormat != value)
                {
                    Dirty = true;
                    m_documentFormat = value;
                }
            }
        }

        /// <summary>
        /// Note associated with document
        /// </summary>
        public String Note
        {
            get
            {
                if (m_noteRecord == null)
                {
                    // The note row is keyed by the document id, so it is looked up with DocId as
                    // it is at this moment. If Note is read before DocId is set, the lookup uses
                    // 0. The cached record then keeps that key until Save, or an Update of a note
                    // whose NoteId is 0, sets NoteId to DocId.
                    m_noteRecord = new NotesDocumentRecord(this.DocId);
                }

                return m_noteRecord.Text;
            }
            set
            {
                if (m_noteRecord == null)
                {
                    m_noteRecord = new NotesDocumentRecord(this.DocId);
                }

                // Only a real change touches the note. The document itself is also marked Dirty,
                // so an edit to the note alone still shows as a pending change on the document.
                if (m_noteRecord.Text != value)
                {
                    m_noteRecord.Text = value;
                    Dirty = true;
                }
            }
        }

        /// <summary>
        /// Document deletion
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // The note is removed only after the document row has been deleted. It is removed only
            // if a note record was loaded and holds a nonzero NoteId, which this class treats as a
            // stored note. The result of the note's own Delete does not change the return value.
            if (base.Delete())
            {
                if (m_noteRecord != null &&
                    m_noteRecord.NoteId != 0)
                {
                    m_noteRecord.Delete();
                }
                return true;
            }
            return false;
        }

        public new bool Update()
        {
            // The document is updated first; a false result stops here and leaves the note
            // untouched. Otherwise the note follows one of four cases. A stored note (nonzero
            // NoteId) with text is updated. A stored note with null or empty text is deleted and
            // its NoteId reset to 0. An unstored note (NoteId 0) with text is inserted under
            // DocId. An unstored note without text is left alone. A failure on the note never
            // changes the true result.
            if (base.Update())
            {
                if (m_noteRecord != null)
                {
                    if (m_noteRecord.NoteId != 0)
                    {
                        if (m_noteRecord.Text != null &&
                            m_noteRecord.Text.Length != 0)
                        {
                            m_noteRecord.Update();
                        }
                        else
                        {
                            if (m_noteRecord.Delete())
                            {
                                // Resetting to 0 marks the note as no longer stored, so a later
                                // Update with new text inserts it again. Example: document 42's
                                // note is cleared, deleted here, and NoteId becomes 0. Text
                                // entered afterwards is saved with NoteId 42 on the next Update.
                                m_noteRecord.NoteId = 0;
                            }
                        }
                    }
                    else
                    {
                        if (m_noteRecord.Text != null &&
                             m_noteRecord.Text.Length != 0)
                        {
                            // The note takes the document's id as its key before it is saved.
                            m_noteRecord.NoteId = DocId;
                            if (m_noteRecord.Save() == false)
                            {
                                // A failed insert puts NoteId back to 0, so the next Update tries
                                // the insert again instead of treating the note as stored.
                                m_noteRecord.NoteId = 0;
                            }
                        }
                    }
                }

                return true;
            }
            return false;
        }

        public new bool Save()
        {
            // DocId is read only after base.Save has run, so the note is keyed by whatever id the
            // document holds at that point. The note is saved only when its text is non-empty, and
            // the result of its Save is ignored.
            if (base.Save())
            {
                if (m_noteRecord != null &&
                     m_noteRecord.Text != null &&
                     m_noteRecord.Text.Length != 0)
                {
                    m_noteRecord.NoteId = DocId;
                    m_noteRecord.Save();
                }
                return true;
            }
            return false;
        }

        public static EntityCollection LoadAll()
        {
            // Each call builds a new Manager and connection, and no filter is applied.
            Manager mgr = new Manager();
            Connection con = mgr.CreateConnection(); ;
            return con.GetEntities(typeof(DCDocumentRecord));
        }

        public static EntityCollection<DCDocumentRecord> LoadAllForCategory(Int32 Key)
        {
            Manager mgr = new Manager();
            Connection con = mgr.CreateConnection();
            // Key is matched against DocTypeId, the column behind the CategoryId property.
            return con.GetEntities<DCDocumentRecord>(LOAD_BY_CATEGORY, Key);
        }

        /// <summary>The X12 attachment definition the document is sent as.</summary>
        [ColumnMapping("X12DefId")]
        public byte X12DefId
        {
            get { return m_x12DefId; }
            // Follows the same change check as the other column setters and does not touch
            // KeyValueChanged.
            set { if (m_x12DefId != value) { Dirty = true; m_x12DefId = value; } }
        }
        private byte m_x12DefId;

        /// <summary>
        /// Notes entity.
        /// </summary>
        [TableMapping("NotesDocument_dat")]
        public class NotesDocumentRecord : Persistent
        {
            /// <summary>
            /// Key of the note row. DCDocumentRecord sets it to the owning DocId and uses 0 to mean
            /// that no note is stored.
            /// </summary>
            private Int32 m_noteId;
            private String m_text;

            public NotesDocumentRecord()
            {
            }

            public NotesDocumentRecord(Int32 noteId)
            {
                // Hands noteId to the base Load. DCDocumentRecord passes its own DocId here.
                Load(noteId);
            }

            /// <summary>
            /// Note Id
            /// </summary>
            [KeyColumn]
            [ColumnMapping("NoteID")]
            public Int32 NoteId
            {
                get { return m_noteId; }
                set
                {
                    // NoteId is a KeyColumn without AutoNumber, so DCDocumentRecord supplies the
                    // key from DocId. Changing it raises KeyValueChanged as well as Dirty.
                    if (m_noteId != value)
                    {
                        KeyValueChanged = true;
                        Dirty = true;
                        m_noteId = value;
                    }
                }
            }

            /// <summary>
            /// Note text
            /// </summary>
            [ColumnMapping("Text")]
            public String Text
            {
                get { return m_text; }
                set
                {
                    if (m_text != value)
                    {
                        Dirty = true;
                        m_text = value;
                    }
                }
            }

            /// <summary>
            /// Opens its own connection and returns note rows with no filter, whether or not their
            /// documents are loaded.
            /// </summary>
            public static new EntityCollection LoadAll()
            {
                Manager mgr = new Manager();
                Connection con = mgr.CreateConnection(); ;
                return con.GetEntities(typeof(NotesDocumentRecord));
            }
        }
    }
}
