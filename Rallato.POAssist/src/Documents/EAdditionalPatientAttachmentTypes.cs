using System;

namespace Rallato.POAssist.Documents
{
#pragma warning disable 1591
    /// <summary>
    /// Needed only for Non-Db based documents!
    /// 
    /// IMPORTANT -- !!!! Those definitions are used in XML repository, make sure
    /// you write an XSL to update XML docs IF YOU MANIPULATE THOSE VALUES.
    /// </summary>
    [Flags]
    public enum EAdditionalPatientAttachmentTypes
    {
        /// <summary>
        /// Flags: each member is a distinct bit, so attachments combine, e.g. Provider|Employer =
        /// 0x03.
        /// </summary>
        None            = 0x00,
        Provider        = 0x01,
        Employer        = 0x02,
        ReferredTo      = 0x04,
        ReferredBy      = 0x08,
        DentalCarrier   = 0x10,
        MedicalCarrier  = 0x20
    }
#pragma warning restore 1591
}
