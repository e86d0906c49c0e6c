namespace Rallato.Common.Referral
{
    /// <summary>
    /// The kind of identifier a claim's referring-provider number is (stored as a byte with the
    /// claim information).
    /// </summary>
    public enum EReferralIdNumberType : byte
    {
    }
}
