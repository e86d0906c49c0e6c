/*
 * Reads patient attachment rows, each carrying its patient's last name, and hands them out as
 * DocAttachmentRecord copies. LoadAll and LoadByRange each pick one of the class's declared
 * filters and run it on a fresh connection from a new Manager. The three name-range filters fix
 * the attachment type in their own SQL, while LoadAll passes EAttachmentEntityType.Patient to the
 * one filter that takes the type as a parameter. GetAttachmentSubRecord then turns a loaded row
 * into a record of the attachment columns alone and carries over its change flags.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

using Rallato.Common.Documents;

namespace Rallato.PORep.Documents
{
    /// <summary>
    /// Rows in DCAttach_dat of patients (EAttachType 1) joined to Pat_dat for the patient's last
    /// name, so the attachments of a range of patients are read in one query.
    /// </summary>
    [TableMapping("DCAttach_dat")]
    [DefineFilter("NameRangeUpperOnly", "LastName <= ? and EAttachType = 1", new string[] { "@LastName" })]
    [DefineFilter("NameRangeLowerOnly", "LastName >= ? and EAttachType = 1", new string[] { "@LastName" })]
    [DefineFilter("NameRangeLower&Upper", "LastName >= ? and LastName <= ? and EAttachType = 1", new string[] { "@LastNameBegin", "@LastNameEnd" })]
    [DefineFilter("OnlyPatientTypes", "EAttachType = ?", new string[] { "@EAttachType" })]
    public class PatientAttachmentOJRecord : Persistent, IGetAttachmentSubRecord
    {
        private int m_patientId;
        private string m_lastName;
        private int m_autoIncKey;
        private int m_documentId;
        private EAttachmentEntityType m_attachedToType;
        private int m_attachToId;
        private DateTime m_modifiedDate;
        private int m_signatureId;

        // PatientId and LastName are read from Pat_dat through PatId rather than from
        // DCAttach_dat, and GetAttachmentSubRecord does not copy them.
        [ForeignColumn("Pat_dat", "PatId", "PatId")]
        public Int32 PatientId
        {
            get { return m_patientId; }
            // Each setter in this class follows one rule: assigning the value already held leaves
            // the flags untouched. Only PatientId and AutoIncKey also raise KeyValueChanged.
            set { if (m_patientId != value) { KeyValueChanged = true; Dirty = true; m_patientId = value; } }
        }

        [ForeignColumn("Pat_dat", "LastName", "PatId")]
        public String LastName
        {
            get { return m_lastName; }
            set { if (m_lastName != value) { Dirty = true; m_lastName = value; } }
        }

        [ColumnMapping("AttachId")]
        public int AutoIncKey
        {
            get { return m_autoIncKey; }
            set { if (m_autoIncKey != value) { KeyValueChanged = true; Dirty = true; m_autoIncKey = value; } }
        }

        [ColumnMapping("DocId")]
        public int DocumentId
        {
            get { return m_documentId; }
            set { if (m_documentId != value) { Dirty = true; m_documentId = value; } }
        }

        [ColumnMapping("EAttachType")]
        public EAttachmentEntityType AttachedToType
        {
            get { return m_attachedToType; }
            set { if (m_attachedToType != value) { Dirty = true; m_attachedToType = value; } }
        }

        // EAttachId is declared as the foreign key to Pat_dat's PatId, so it holds the id of the
        // patient the attachment belongs to.
        [ForeignKey("Pat_dat", "PatId")]
        [ColumnMapping("EAttachId")]
        public int AttachToId
        {
            get { return m_attachToId; }
            set { if (m_attachToId != value) { Dirty = true; m_attachToId = value; } }
        }

        [ColumnMapping("ModifiedDate")]
        public DateTime ModifiedDate
        {
            get { return m_modifiedDate; }
            set { if (m_modifiedDate != value) { Dirty = true; m_modifiedDate = value; } }
        }

        [ColumnMapping("SignatureId")]
        public int SignatureId
        {
            get { return m_signatureId; }
            set { if (m_signatureId != value) { Dirty = true; m_signatureId = value; } }
        }

        /// <summary>The attachment columns as a plain DocAttachmentRecord, with this record's pending state.</summary>
        public DocAttachmentRecord GetAttachmentSubRecord()
        {
            DocAttachmentRecord r = new DocAttachmentRecord();
            r.AttachedToType = this.AttachedToType;
            r.AttachToId = this.AttachToId;
            r.AutoIncKey = this.AutoIncKey;
            r.DocumentId = this.DocumentId;
            r.ModifiedDate = this.ModifiedDate;
            r.SignatureId = this.SignatureId;
            // The two flags are copied after the six fields on purpose. Each field setter on the
            // new record raises Dirty when its value differs from the default, so a clean loaded
            // row with DocumentId 7 would come out Dirty unless these two lines reset the flags.
            r.Dirty = this.Dirty;
            r.KeyValueChanged = this.KeyValueChanged;
            return r;
        }

        public static EntityCollection LoadAll()
        {
            Connection c = new Manager().CreateConnection();
            return c.GetEntities(typeof(PatientAttachmentOJRecord), "OnlyPatientTypes", EAttachmentEntityType.Patient);
        }

        /// <summary>
        /// The attachments of the patients whose last names fall in the range; an empty bound is
        /// open, and both empty gives every patient attachment.
        /// </summary>
        public static EntityCollection LoadByRange(string rs, string re)
        {
            // Null and empty count alike as an open bound, so rs = null with re = "" falls back to
            // LoadAll.
            if (string.IsNullOrEmpty(rs) && string.IsNullOrEmpty(re))
                return LoadAll();
            Connection c = new Manager().CreateConnection();
            // The bounds are compared as whole strings in SQL, not as prefixes. With re = "Smith",
            // the name "Smith" is included, but "Smithers" sorts after it and is left out.
            if (string.IsNullOrEmpty(rs))
                return c.GetEntities(typeof(PatientAttachmentOJRecord), "NameRangeUpperOnly", re);
            if (string.IsNullOrEmpty(re))
                return c.GetEntities(typeof(PatientAttachmentOJRecord), "NameRangeLowerOnly", rs);
            // With both bounds given, rs = "A" and re = "C" return last names from "A" up to
            // exactly "C", so "Carter" is excluded. If rs sorts after re, no row matches.
            return c.GetEntities(typeof(PatientAttachmentOJRecord), "NameRangeLower&Upper", rs, re);
        }
    }
}
