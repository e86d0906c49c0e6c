using System.Collections.Generic;

namespace Rallato.Common.Claims
{
    /// <summary>
    /// A claim as the claim forms and electronic claims read it.
    /// </summary>
    public interface IClaim
    {
        IClaimPatient ClaimPatient { get; }
        IClaimPatient ClaimSubscriber { get; }
        IEnumerable<IClaimProcedureContainer> ClaimProcedures { get; }
    }

    /// <summary>
    /// The patient or subscriber of a claim.
    /// </summary>
    public interface IClaimPatient
    {
        IClaimAddress ClaimAddress { get; }
    }

    /// <summary>
    /// The mailing address printed on a claim.
    /// </summary>
    public interface IClaimAddress
    {
    }

    /// <summary>
    /// A procedure line of a claim.
    /// </summary>
    public interface IClaimProcedureContainer
    {
        IClaimProcedure ClaimProcedure { get; }
    }
}
