/*
 * Decides whether the head-of-household change notice needs to be shown and feeds the presenter.
 * Execute loads the payment agreements and active saved cards of the new guarantor only. When at
 * least one of either exists, it loads both patients' data, builds a ShowHeadOfHouseChangeModel
 * and hands it to the presenter; otherwise it does nothing.
 */
using System.Collections.Generic;
using Pelnero.Common.Entities;
using Rallato.Common;
using Brivino.Pos.Core.Patient;
using Brivino.Pos.Core.TokenizeCreditCard;
using Brivino.Pos.Entities;

namespace Rallato.Controls.HeadOfHouseChange
{
    public class ShowHeadOfHouseChangeUseCase
    {
        private readonly IPaymentAgreementDao paymentAgreementDao;
        private readonly ICreditCardTokenDao creditCardTokenDao;
        private readonly ShowHeadOfHouseChangePresenter showHeadOfHouseChangePresenter;
        private readonly IPatientDao patientDao;

        public ShowHeadOfHouseChangeUseCase(
            IPaymentAgreementDao paymentAgreementDao,
            ICreditCardTokenDao creditCardTokenDao,
            ShowHeadOfHouseChangePresenter showHeadOfHouseChangePresenter,
            IPatientDao patientDao)
        {
            this.paymentAgreementDao = paymentAgreementDao;
            this.creditCardTokenDao = creditCardTokenDao;
            this.showHeadOfHouseChangePresenter = showHeadOfHouseChangePresenter;
            this.patientDao = patientDao;
        }

        /// <summary>
        /// oldGuarId is used only to look up the previous guarantor's name for the text, and
        /// patient data is fetched only when there is something to show.
        /// </summary>
        public void Execute( int oldGuarId,  int newGuarId)
        {
            IList<IPaymentAgreementWithData> paymentAgreemntsForGuarantor = GetPaymentAgreement(newGuarId);

            // Cards are looked up by the new guarantor's id, passed as PatientId.
            PelneroPayDataId dataId = new PelneroPayDataId(false){PatientId = newGuarId};
            List<CreditCardTokenData> cards = creditCardTokenDao.LoadActiveCards(dataId);

            // Both lists are read through Count here and again in the presenter, so the DAOs must
            // return lists, possibly empty, but not null.
            if (paymentAgreemntsForGuarantor.Count > 0 || cards.Count > 0)
            {
                showHeadOfHouseChangePresenter.View(BuildModel(oldGuarId, newGuarId, paymentAgreemntsForGuarantor, cards));
            }
        }

        private ShowHeadOfHouseChangeModel BuildModel(int oldGuarId, int newGuarId, IList<IPaymentAgreementWithData> paymentAgreement, IList<CreditCardTokenData> creditCardTokens)
        {
            return new ShowHeadOfHouseChangeModel()
            {
                OldGuar = GetPatientData(oldGuarId),
                NewGuar = GetPatientData(newGuarId),
                PaymentAgreement = paymentAgreement,
                CreditCardTokens = creditCardTokens
            };
        }

        private PatientData GetPatientData(int patientId)
        {
            PelneroPayDataId dataId = new PelneroPayDataId(false) { PatientId = patientId };
            return patientDao.GetPatientData(dataId);
        }

        private IList<IPaymentAgreementWithData> GetPaymentAgreement(int guarId)
        {
            return paymentAgreementDao.Load(guarId);
        }
    }
}
