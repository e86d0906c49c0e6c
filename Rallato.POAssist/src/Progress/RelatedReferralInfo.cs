using Rallato.Common.Referral;

namespace Rallato.POAssist.Progress
{
    /// <summary>
    /// The referral new procedures of a patient are related to: the referral, its id number and
    /// the kind of referral the procedures carry.
    /// </summary>
    public class RelatedReferralInfo
    {
        public EProviderReferralType ProviderReferralType { get; set; }
        public int ReferralId { get; set; }
        public string ReferralIdNumber { get; set; } = string.Empty;
        public EReferralIdNumberType ReferralNumberType { get; set; }

        /// <summary>
        /// Relates new procedures to no referral.
        /// </summary>
        public void Clear()
        {
            ProviderReferralType = default(EProviderReferralType);
            ReferralId = 0;
            ReferralIdNumber = string.Empty;
            ReferralNumberType = default(EReferralIdNumberType);
        }

        /// <summary>
        /// True when every member equals the other's (a null other is never equal).
        /// </summary>
        public bool CompareMemberwise(RelatedReferralInfo other)
        {
            return other != null
                && other.ProviderReferralType == ProviderReferralType
                && other.ReferralId == ReferralId
                && other.ReferralIdNumber == ReferralIdNumber
                && other.ReferralNumberType == ReferralNumberType;
        }

        /// <summary>
        /// The dialog that relates a referral to the patient's procedures is not part of this
        /// version; the callers tell the user so, and the info is left as it is.
        /// </summary>
        public void LaunchSetRelatedDlg(int patientId)
        {
        }
    }
}
