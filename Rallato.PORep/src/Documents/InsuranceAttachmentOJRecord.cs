/*
 * Maps DCAttach_dat rows attached to insurance companies, adding the company's InsId and InsCoName
 * from INS_DAT through foreign columns. Unlike a fixed-type loader, each static loader takes the
 * attachment type as an argument and passes it to the EAttachType placeholder of the chosen
 * filter. LoadByRange picks a one- or two-bound name filter from which bounds are non-empty, and
 * it falls back to the type-only filter when neither is set. GetAttachmentSubRecord turns a loaded
 * record into a DocAttachmentRecord holding only the attachment table's own values.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Common.Documents;

namespace Rallato.PORep.Documents
{
    [TableMapping("DCAttach_dat")]
    [DefineFilter("NameRangeUpperOnly", "InsCoName <= ? and EAttachType = ?", new string[] { "@LastName", "@EAttachType" })]
    [DefineFilter("NameRangeLowerOnly", "InsCoName >= ? and EAttachType = ?", new string[] { "@LastName", "@EAttachType" })]
    [DefineFilter("NameRangeLower&Upper", "InsCoName >= ? and InsCoName <= ? and EAttachType = ?", new string[] { "@LastNameBegin", "@LastNameEnd", "@EAttachType" })]
    [DefineFilter("OnlyInsuranceTypes", "EAttachType = ?", new string[] { "@EAttachType" })]
    public class InsuranceAttachmentOJRecord : Persistent, IGetAttachmentSubRecord
    {
        // Each constant must equal the first argument of one DefineFilter attribute above, because
        // the loaders select filters by passing these strings to GetEntities.
        internal const string FN_ONLY_INSURANCE_TYPES = "OnlyInsuranceTypes";

        internal const string FN_NAME_RANGE_LU = "NameRangeLower&Upper";
        internal const string FN_NAME_RANGE_LO = "NameRangeLowerOnly";
        internal const string FN_NAME_RANGE_UO = "NameRangeUpperOnly";

        private int m_insuranceId;

        // Read through INS_DAT.InsId rather than stored in DCAttach_dat. A change sets
        // KeyValueChanged along with Dirty.
        [ForeignColumn("INS_DAT", "InsId", "InsId")]
        public Int32 InsuranceId
        {
            get { return m_insuranceId; }
            set
            {
                if (m_insuranceId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_insuranceId = value;
                }
            }
        }

        private string m_name;

        // The company name from INS_DAT.InsCoName, which is the column every name range filter
        // compares against.
        [ForeignColumn("INS_DAT", "InsCoName", "InsId")]
        public String Name
        {
            get { return m_name; }
            set
            {
                if (m_name != value)
                {
                    Dirty = true;
                    m_name = value;
                }
            }
        }

        private int m_autoIncKey;

        // Maps AttachId. Its setter also flags a key change.
        [ColumnMapping("AttachId")]
        public int AutoIncKey
        {
            get { return m_autoIncKey; }
            set
            {
                if (m_autoIncKey != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_autoIncKey = value;
                }
            }
        }

        private int m_documentId;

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

        private EAttachmentEntityType m_attachedToType;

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

        private int m_attachToId;
        // EAttachId is tied to INS_DAT.InsId, so it names the insurance company the document is
        // attached to.
        [ForeignKey("INS_DAT", "InsId")]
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

        private DateTime m_modifiedDate;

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

        private int m_signatureId;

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

        // Copies the six DCAttach_dat-mapped values into a new DocAttachmentRecord and drops
        // InsuranceId and Name, which belong to INS_DAT.
        public DocAttachmentRecord GetAttachmentSubRecord()
        {
            DocAttachmentRecord r = new DocAttachmentRecord();

            r.AttachedToType = this.AttachedToType;
            r.AttachToId = this.AttachToId;
            r.AutoIncKey = this.AutoIncKey;
            r.DocumentId = this.DocumentId;
            r.ModifiedDate = this.ModifiedDate;
            r.SignatureId = this.SignatureId;

            // Copied last, so the dirty and key-change state set by the assignments above on r is
            // replaced by this record's own state.
            r.Dirty = this.Dirty;
            r.KeyValueChanged = this.KeyValueChanged;

            return r;
        }

        public static EntityCollection LoadAll(EAttachmentEntityType attachtype)
        {
            Manager m = new Manager();
            Connection c = m.CreateConnection();
            // attachtype fills the only placeholder of the type filter, so the result holds every
            // attachment of that type with no name limit.
            return c.GetEntities(typeof(InsuranceAttachmentOJRecord), FN_ONLY_INSURANCE_TYPES, attachtype);
        }

        public static EntityCollection LoadByRange(string rs, string re, EAttachmentEntityType attachtype)
        {
            Manager m = new Manager();
            Connection c = m.CreateConnection();

            // Null and empty are treated alike. Example: rs "" with re "M" gives InsCoName <= "M".
            // rs "M" with re "" gives InsCoName >= "M". Both set gives an inclusive range. Neither
            // set defers to LoadAll with the same type.
            if (string.IsNullOrEmpty(rs) && string.IsNullOrEmpty(re))
            {
                return LoadAll(attachtype);
            }
            else if (string.IsNullOrEmpty(rs))
            {
                // Arguments follow the filter's placeholder order: the upper bound first, then the
                // attachment type.
                return c.GetEntities(typeof(InsuranceAttachmentOJRecord), FN_NAME_RANGE_UO, re, attachtype);
            }
            else if (string.IsNullOrEmpty(re))
            {
                return c.GetEntities(typeof(InsuranceAttachmentOJRecord), FN_NAME_RANGE_LO, rs, attachtype);
            }

            // Three placeholders in order: lower bound, upper bound, then type. Swapping rs and re
            // would bound the range backwards.
            return c.GetEntities(typeof(InsuranceAttachmentOJRecord), FN_NAME_RANGE_LU, rs, re, attachtype);
        }
    }

}
