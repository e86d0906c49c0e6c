/*
 * Declares a payment agreement's read-only Patient and its PADate, which callers may also set.
 */
using System;
using Rallato.POAssist;
using Rallato.POAssist.Account;
using Rallato.Persist.Common;
using Rallato.PORep.Finance;

namespace Rallato.POAssist.Finance
{
    public interface IPaymentAgreement
    {
        Patient Patient { get; }

        DateTime PADate { get; set;}
    }
}
