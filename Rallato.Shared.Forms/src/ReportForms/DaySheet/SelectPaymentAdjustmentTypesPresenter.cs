/*
 * Fills the day-sheet type selection view from the DAO and restores the saved selections, then on
 * OK writes them back. Selections are stored through _infOptionsProvider as comma-separated ids,
 * where an empty string means all types are selected, while the check-detail flag goes through
 * _regOptionsProvider.
 */
using Rallato.Common;
using Rallato.Common.Helpers;
using Rallato.Common.MVPCore;
using Rallato.PORep.Misc;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Rallato.Shared.Forms.ReportForms.DaySheet
{
    // This class is marked with 'internal' access modifier because
    // it must only be used in the scope of the containing library.
    internal class SelectPaymentAdjustmentTypesPresenter
        : Presenter<ISelectPaymentAdjustmentTypesView>
    {
        private readonly IOptionsProviderService _infOptionsProvider;
        private readonly IOptionsProviderService _regOptionsProvider;
        private readonly ISelectPaymentAdjustmentTypesDao _selectPaymentAdjustmentTypesDao;


        internal SelectPaymentAdjustmentTypesPresenter(ISelectPaymentAdjustmentTypesView view,
                                                       IOptionsProviderService infOptionsProvider,
                                                       IOptionsProviderService regOptionsProvider,
                                                       ISelectPaymentAdjustmentTypesDao selectPaymentAdjustmentTypesDao)
            : base(view)
        {
            _infOptionsProvider = infOptionsProvider;
            _regOptionsProvider = regOptionsProvider;
            _selectPaymentAdjustmentTypesDao = selectPaymentAdjustmentTypesDao;
        }

        public override void OnInteractionStart()
        {
            base.OnInteractionStart();

            var adjustments = _selectPaymentAdjustmentTypesDao.LoadAllAdjustments();
            var paymentTypes = _selectPaymentAdjustmentTypesDao.LoadAllPaymentTypesIncludingSystemPaymentTypes();

            View.PaymentTypes = paymentTypes.Select(t => new DefinitionViewModel(t)).ToList();
            View.AdjustmentTypes = adjustments.Select(t => new DefinitionViewModel(t)).ToList();

            var selectedAdjustments = GetSelectedTypeIds(OptionKey.SelectedAdjustments);
            // An empty stored value splits into a single empty token, which marks select-all; for
            // example "3,7" splits into "3" and "7" and selects the types whose Id equals either
            // token.
            View.IsSelectAllAdjustments = selectedAdjustments.First() == string.Empty;
            // The filtered selection is a deferred query over AdjustmentTypes, evaluated when the
            // view enumerates it.
            View.SelectedAdjustmentTypes = View.IsSelectAllAdjustments
                                               ? View.AdjustmentTypes
                                               : View.AdjustmentTypes
                                                     .Where(t => selectedAdjustments.Any(a => a.Equals(t.Id)));

            var selectedPayments = GetSelectedTypeIds(OptionKey.SelectedPayments);
            View.IsSelectAllPayments = selectedPayments.First() == string.Empty;
            View.SelectedPaymentTypes = View.IsSelectAllPayments
                                            ? View.PaymentTypes
                                            : View.PaymentTypes.Where(t => selectedPayments.Any(p => p.Equals(t.Id)));

            // Defaults to false when no value has been stored.
            View.IsCheckDetailIncluded = _regOptionsProvider.GetOptionValue(OptionKey.CheckDetailIncludedInDaySheetReport, false);
        }

        public override void OnInteractionFinished(DialogResult dialogResult)
        {
            base.OnInteractionFinished(dialogResult);

            // Any result other than OK discards the edits without saving.
            if (dialogResult == DialogResult.OK)
            {
                SaveSelectedTypes();

                _regOptionsProvider.SetOptionValue(OptionKey.CheckDetailIncludedInDaySheetReport, View.IsCheckDetailIncluded);
            }
        }

        /// <summary>
        /// Split always returns at least one element, so callers can take First without checking
        /// for an empty sequence.
        /// </summary>
        private IEnumerable<string> GetSelectedTypeIds(OptionKey optionKey)
            => _infOptionsProvider.GetOptionValue(optionKey, string.Empty).Split(',');

        private void SaveSelectedTypes()
        {
            var sb = new StringBuilder();
            // Select-all leaves the builder empty, which reads back as select-all on the next
            // start.
            if (!View.IsSelectAllAdjustments)
            {
                View.SelectedAdjustmentTypes.Select(a => a.Id).ToList().ForEach(id => sb.AppendNext(id, ","));
                // When no type is checked, "0" is written so the value is not empty and is not
                // read back as select-all.
                sb.AppendIf(sb.Length == 0, 0.ToString());
            }
            _infOptionsProvider.SetOptionValue(OptionKey.SelectedAdjustments, sb.ToString());

            // Clearing keeps the adjustment ids out of the payments value.
            sb.Clear();
            if (!View.IsSelectAllPayments)
            {
                View.SelectedPaymentTypes.Select(p => p.Id).ToList().ForEach(id => sb.AppendNext(id, ","));
                sb.AppendIf(sb.Length == 0, 0.ToString());
            }
            _infOptionsProvider.SetOptionValue(OptionKey.SelectedPayments, sb.ToString());
        }
    }
}
