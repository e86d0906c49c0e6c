/*
 * Maps DCAttach_dat rows attached to referrals, joining in the referral's ReferralId and LastName
 * from REFERRAL_DAT through foreign columns. The caller supplies the attachment type to every
 * loader, and that type is bound to the EAttachType placeholder of whichever filter runs.
 * LoadByRange limits rows by last name, using one bound, both bounds, or none.
 * GetAttachmentSubRecord hands the attachment-table values on as a DocAttachmentRecord.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Common.Documents;

namespace Rallato.PORep.Documents
{
    [TableMapping("DCAttach_dat")]
    [DefineFilter("NameRangeLower&Upper", "LastName >= ? and LastName <= ? and EAttachType = ?", new string[] { "@LastNameBegin", "@LastNameEnd", "@EAttachType" })]
    [DefineFilter("NameRangeLowerOnly", "LastName >= ? and EAttachType = ?", new string[] { "@LastName", "@EAttachType" })]
    [DefineFilter("NameRangeUpperOnly", "LastName <= ? and EAttachType = ?", new string[] { "@LastName", "@EAttachType" })]
    
    [DefineFilter("OnlyReferralTypes", "EAttachType = ?", new string[] { "@Type" })]
    public class ReferralAttachmentOJRecord : Persistent, IGetAttachmentSubRecord
    {
        // Passed to GetEntities as filter names, so each has to match a DefineFilter name above
        // exactly.
        internal const string FN_ONLY_REFERRAL_TYPES = "OnlyReferralTypes";

        internal const string FN_NAME_RANGE_LU = "NameRangeLower&Upper";
        internal const string FN_NAME_RANGE_LO = "NameRangeLowerOnly";
        internal const string FN_NAME_RANGE_UO = "NameRangeUpperOnly";

        private int m_referralId;

        // Taken from REFERRAL_DAT.ReferralId instead of an attachment column. Setting a new value
        // marks both a key change and Dirty.
        [ForeignColumn("REFERRAL_DAT", "ReferralId", "ReferralId")]
        public Int32 ReferralId
        {
            get { return m_referralId; }
            set
            {
                if (m_referralId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_referralId = value;
                }
            }
        }

        private string m_name;

        // The referral's LastName from REFERRAL_DAT. The name range filters compare this column.
        [ForeignColumn("REFERRAL_DAT", "LastName", "ReferralId")]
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

        // AttachId of the attachment row. A change also sets KeyValueChanged.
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
        // EAttachId is linked to REFERRAL_DAT.ReferralId, so it identifies the referral that owns
        // the attachment.
        [ForeignKey("REFERRAL_DAT", "ReferralId")]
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

        

        // Returns a DocAttachmentRecord filled from the six columns of DCAttach_dat. ReferralId
        // and Name are left out because they are read from REFERRAL_DAT.
        public DocAttachmentRecord GetAttachmentSubRecord()
        {
            DocAttachmentRecord r = new DocAttachmentRecord();

            r.AttachedToType = this.AttachedToType;
            r.AttachToId = this.AttachToId;
            r.AutoIncKey = this.AutoIncKey;
            r.DocumentId = this.DocumentId;
            r.ModifiedDate = this.ModifiedDate;
            r.SignatureId = this.SignatureId;

            // Set after the property copies, so the new record ends up with exactly this record's
            // Dirty and KeyValueChanged values whatever the setters above did to them.
            r.Dirty = this.Dirty;
            r.KeyValueChanged = this.KeyValueChanged;

            return r;
        }

        public static EntityCollection LoadAll(EAttachmentEntityType attachtype)
        {
            Manager m = new Manager();
            Connection c = m.CreateConnection();
            // Only the attachment type limits this query. Every referral attachment of that type
            // is returned.
            return c.GetEntities(typeof(ReferralAttachmentOJRecord), FN_ONLY_REFERRAL_TYPES, attachtype);
        }

        public static EntityCollection LoadByRange(string rs, string re, EAttachmentEntityType attachtype)
        {
            Manager m = new Manager();
            Connection c = m.CreateConnection();

            // Null and empty count the same. Example: rs "Ca" with re "" returns last names >=
            // "Ca". rs "" with re "Ca" returns names <= "Ca". Both set returns the inclusive span
            // between them. Neither set runs LoadAll(attachtype).
            if (string.IsNullOrEmpty(rs) && string.IsNullOrEmpty(re))
            {
                return LoadAll(attachtype);
            }
            else if (string.IsNullOrEmpty(rs))
            {
                // The upper-only filter takes the bound first and the type second, matching its
                // placeholders.
                return c.GetEntities(typeof(ReferralAttachmentOJRecord), FN_NAME_RANGE_UO, re, attachtype);
            }
            else if (string.IsNullOrEmpty(re))
            {
                return c.GetEntities(typeof(ReferralAttachmentOJRecord), FN_NAME_RANGE_LO, rs, attachtype);
            }

            // Order matters here: begin bound, end bound, then attachment type, as the two-bound
            // filter declares them.
            return c.GetEntities(typeof(ReferralAttachmentOJRecord), FN_NAME_RANGE_LU, rs, re, attachtype);
        }
    }
}
