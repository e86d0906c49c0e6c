/*
 * Carries the display strings, visibility flags and row lists that ShowHeadOfHouseChangePresenter
 * builds for the view; it has no logic of its own.
 */
using System.Collections.Generic;

namespace Rallato.Controls.HeadOfHouseChange
{
    public class ShowHeadOfHouseChangeViewModel
    {
        public bool ShowSavedCards { get; set; }
        public bool ShowPaymentAgreement { get; set;}
        public string Title { get; set;}
        public string WarningText { get; set; }
        public string ReviewText { get; set;}
        public IList<ShowHeadOfHouseChangePresenter.PaymentAgreementChanged> PaymentAgreement { get; set;}
        public IList<ShowHeadOfHouseChangePresenter.SavedCreditCardChanged> SavedCreditCards { get; set; }
    }
}
