/*
 * Turns a ShowHeadOfHouseChangeModel into display-ready text: View builds a
 * ShowHeadOfHouseChangeViewModel and passes it to the view given at construction. The title,
 * warning text and review text each pick one of three variants by the same test: both payment
 * agreements and saved cards present, agreements only, or otherwise cards only. Agreement records
 * and card tokens are projected into the nested PaymentAgreementChanged and SavedCreditCardChanged
 * rows, whose fields are all preformatted strings.
 */
using System.Collections.Generic;
using System.Linq;
using Pelnero.Common.Entities;
using Brivino.Pos.Entities;

namespace Rallato.Controls.HeadOfHouseChange
{
    public class ShowHeadOfHouseChangePresenter
    {
        private readonly IShowHeadOfHouseChangeView showHeadOfHouseChangeView;

        public ShowHeadOfHouseChangePresenter(IShowHeadOfHouseChangeView showHeadOfHouseChangeView)
        {
            this.showHeadOfHouseChangeView = showHeadOfHouseChangeView;
        }

        public void View(ShowHeadOfHouseChangeModel model)
        {
            showHeadOfHouseChangeView.View(BuildViewModel(model));
        }


        private ShowHeadOfHouseChangeViewModel BuildViewModel(ShowHeadOfHouseChangeModel model)
        {
            // Every field is computed, both lists included, even when a Show flag is false; an
            // empty source list gives an empty row list.
            return new ShowHeadOfHouseChangeViewModel()
            {
                Title = BuildTitle(model),
                ShowPaymentAgreement = HasPaymentAgreement(model),
                ShowSavedCards = HasSavedCreditCards(model),
                WarningText = BuildWarningText(model),
                ReviewText = BuildReviewText(model),
                PaymentAgreement = BuildPaymentAgreement(model.PaymentAgreement),
                SavedCreditCards = BuildSavedCreditCards(model)
            };
        }

        private IList<PaymentAgreementChanged> BuildPaymentAgreement(IList<IPaymentAgreementWithData> modelPaymentAgreement)
        {
            // The HofH name of each row comes from the agreement record's own name fields.
            return modelPaymentAgreement.Select(paymentAgreementWithData => new PaymentAgreementChanged()
            {
                HofH = FormatName(paymentAgreementWithData.Firstname, paymentAgreementWithData.Mi, paymentAgreementWithData.Lastname),
                AgreementDate = FormatDate(paymentAgreementWithData.Agreementdate),
                BalanceRemaining = FormatMoney(paymentAgreementWithData.RemainingBalance),
                PaymentDue = FormatMoney(paymentAgreementWithData.AmountDue),
                DueDate = FormatDate(paymentAgreementWithData.NextPaymentDate)
            }).ToList();
        }

        private IList<SavedCreditCardChanged> BuildSavedCreditCards(ShowHeadOfHouseChangeModel model)
        {
            // Every card row gets the new guarantor's GuarantorName as HofH. ConsentDate is the
            // card's CreateDate, shown as month and year only.
            return model.CreditCardTokens.Select(creditCardTokenData => new SavedCreditCardChanged()
            {
                HofH = model.NewGuar.GuarantorName,
                CardNumber = FormatCardNumber(creditCardTokenData.CardType, creditCardTokenData.LastFour),
                CardType = FormatCardType(creditCardTokenData.CardType),
                ConsentDate = FormatExpirationDate(creditCardTokenData.CreateDate),
                ExpirationDate = FormatExpirationDate(creditCardTokenData.ExpirationDate)
            }).ToList();
        }
        /// <summary>
        /// Maestro is shown as "Debit". Undefined, or any value not listed, throws
        /// ArgumentOutOfRangeException, which stops the whole view model from being built.
        /// </summary>
        private string FormatCardType(CreditCardType cardType)
        {
            switch (cardType)
            {
                case CreditCardType.Amex:
                    return "American Express";
                case CreditCardType.Diners:
                    return "Diners";
                case CreditCardType.Discover:
                    return "Discover";
                case CreditCardType.Jcb:
                    return "JCB";
                case CreditCardType.Mc:
                    return "MasterCard";
                case CreditCardType.Maestro:
                    return "Debit";
                case CreditCardType.Visa:
                    return "VISA";
                case CreditCardType.Undefined:
                default:
                    throw new System.ArgumentOutOfRangeException("cardType", cardType, null);
            }
        }

        /// <summary>
        /// Builds a full-length masked number: 11 stars plus the last four digits (15 characters)
        /// for Amex, and 12 stars plus four (16 characters) for every other type. lastFour is
        /// appended as given.
        /// </summary>
        private string FormatCardNumber(CreditCardType cardType, string lastFour)
        {
            if (cardType == CreditCardType.Amex)
            {
                return "***********" + lastFour;
            }
            return "************" + lastFour;
        }

        /// <summary>
        /// Produces "Last, First M". An empty middle initial leaves a trailing space, and a null
        /// part is appended as empty text.
        /// </summary>
        private string FormatName(string firstname, string mi, string lastname)
        {
            return lastname + ", " + firstname + " " + mi;
        }

        /// <summary>
        /// Month and year only; in custom format strings '/' becomes the current culture's date
        /// separator.
        /// </summary>
        private string FormatExpirationDate(System.DateTime expirationDate)
        {
            return expirationDate.ToString("MM/yyyy");
        }
        private string FormatDate(System.DateTime date)
        {
            return date.ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// Two decimal places, so 12.5 becomes "12.50"; the decimal separator follows the current
        /// culture.
        /// </summary>
        private string FormatMoney(decimal money)
        {
            return money.ToString("F2");
        }

        /// <summary>
        /// With neither agreements nor cards, this method falls through to the saved-cards text,
        /// and so do BuildWarningText and BuildTitle.
        /// </summary>
        private string BuildReviewText(ShowHeadOfHouseChangeModel model)
        {
            if (HasPaymentAgreement(model) && HasSavedCreditCards(model))
            {
                return "To review and/or make changes to the payment agreement for this account, open the Ledger and select " + System.Environment.NewLine + "File | Billing/Payment Agreement. " + System.Environment.NewLine + System.Environment.NewLine  +  "To review and/or make changes to the saved cards for this account, open the Ledger and select " + System.Environment.NewLine + "Transaction | Saved Credit Cards.";
            }
            if (HasPaymentAgreement(model))
            {
                return "To review and/or make changes to the payment agreement for this account, open the Ledger and select " + System.Environment.NewLine + "File | Billing/Payment Agreement.";
            }
            return "To review and/or make changes to the saved cards for this account, open the Ledger and select " +
                   System.Environment.NewLine + "Transaction | Saved Credit Cards.";

        }
        /// <summary>
        /// The names come from PatientName of the old and new guarantor records, not from the
        /// GuarantorName used for card rows.
        /// </summary>
        private string BuildWarningText(ShowHeadOfHouseChangeModel model)
        {
            if (HasPaymentAgreement(model) && HasSavedCreditCards(model))
            {
                return "The payment agreement and one or more active saved credit cards listed for this account were associated with the previous Head-of-Household (" + model.OldGuar.PatientName + ") and have been changed to be associated with the new Head-of-Household (" + model.NewGuar.PatientName + ")";
            }
            if (HasPaymentAgreement(model))
            {
                return "The payment agreement for this account was associated with the previous Head-of-Household (" + model.OldGuar.PatientName + ") and has been changed to be associated with the new Head-of-Household (" + model.NewGuar.PatientName + ") as shown below.";
            }
            return "One or more saved credit cards below for this account were associated with the previous Head-of-Household (" + model.OldGuar.PatientName + ") and have been changed to be associated with the new Head-of-Household (" + model.NewGuar.PatientName + ") as shown below.";
        }

        private string BuildTitle(ShowHeadOfHouseChangeModel model)
        {
            if(HasPaymentAgreement(model) && HasSavedCreditCards(model))
            {
                return "Payment Agreement and Saved Credit Cards";
            }
            if(HasPaymentAgreement(model))
            {
                return "Payment Agreement";
            }
            return "Saved Credit Cards";
        }

        /// <summary>
        /// Both tests read Count, so the lists must not be null; an empty list counts as absent.
        /// </summary>
        private bool HasSavedCreditCards(ShowHeadOfHouseChangeModel model)
        {
            return model.CreditCardTokens.Count > 0;
        }

        private bool HasPaymentAgreement(ShowHeadOfHouseChangeModel model)
        {
            return model.PaymentAgreement.Count > 0;
        }

        /// <summary>
        /// The row for one payment agreement; all its values are display strings built by
        /// BuildPaymentAgreement.
        /// </summary>
        public class PaymentAgreementChanged
        {
            public string HofH { get; set; }
            public string AgreementDate { get; set; }
            public string BalanceRemaining { get; set; }
            public string PaymentDue { get; set; }
            public string DueDate { get; set; }
        }
        /// <summary>
        /// The row for one saved card, filled by BuildSavedCreditCards.
        /// </summary>
        public class SavedCreditCardChanged
        {
            public string HofH { get; set; }
            public string CardType { get; set; }
            public string CardNumber { get; set; }
            public string ConsentDate { get; set; }
            public string ExpirationDate { get; set; }

        }
    }
}
