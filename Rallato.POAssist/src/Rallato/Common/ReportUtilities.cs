using Rallato.Common.Referral;
using Rallato.PORep.Referral;

namespace Rallato.Common.Reports
{
    /// <summary>
    /// Texts the reports and the case views print for procedures.
    /// </summary>
    public static class ReportUtilities
    {
        /// <summary>
        /// The procedure's description; a procedure referred to another provider adds whom it is
        /// referred to, e.g. "Root canal - Referred to John Smith".
        /// </summary>
        public static string GetFullDescription(EProviderReferralType referralType, int referralId, string description)
        {
            if (referralType != EProviderReferralType.ReferredTo || referralId == 0)
                return description;
            ReferralRecord referral = new ReferralRecord(referralId);
            string name = ((referral.FirstName ?? string.Empty).Trim() + " " + (referral.LastName ?? string.Empty).Trim()).Trim();
            return name.Length == 0 ? description : description + " - Referred to " + name;
        }
    }
}
