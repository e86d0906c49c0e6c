namespace Rallato.Common.Claims
{
    /// <summary>
    /// The insurance carrier a claim is sent to.
    /// </summary>
    public interface IInsuranceCarrier
    {
    }

    /// <summary>
    /// How a carrier's deductible applies to a claim's procedure; stored as 0, 1 and 2 in the
    /// carrier's coverage ranges.
    /// </summary>
    public enum EDeductibleType : byte
    {
        PrimaryOnly = 0,
        PrimaryAndSecondary = 1,
        CombinementOfPrimaryAndSecondary = 2,
    }
}
