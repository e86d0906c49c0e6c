/*
 * Holds the data for one head-of-house change: the old and new guarantor patient records and lists
 * of payment agreements and credit-card tokens. It has settable properties and no logic.
 */
using System.Collections.Generic;
using Dentrix.Common.Entities;
using Brivino.Pos.Entities;

namespace Rallato.Controls.HeadOfHouseChange
{
    public class ShowHeadOfHouseChangeModel
    {
        public PatientData OldGuar { get; set; }
        public PatientData NewGuar { get; set; }
        public IList<IPaymentAgreementWithData> PaymentAgreement { get; set; }
        public IList<CreditCardTokenData> CreditCardTokens { get; set; }        
    }
}
