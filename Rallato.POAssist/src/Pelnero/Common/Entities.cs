using System;

namespace Pelnero.Common.Entities
{
    /// <summary>
    /// A guarantor's payment agreement with the figures the account screens show.
    /// </summary>
    public interface IPaymentAgreementWithData
    {
        string Firstname { get; set; }
        string Mi { get; set; }
        string Lastname { get; set; }
        DateTime Agreementdate { get; set; }
        decimal RemainingBalance { get; }
        decimal AmountDue { get; }
        DateTime NextPaymentDate { get; }
    }
}
