/*
 * Presenters for two option screens: one sorts adjustment types into production and collections
 * lists, the other sorts payment types into collections and other-collections lists. Each list is
 * stored as a comma-separated id string in an option key. LoadData reads the records and option
 * strings, and FillView turns the saved ids, or a fallback when none are saved, into
 * DefinitionViewModel lists on the view. SaveData writes the view lists back, and ResetData clears
 * the loaded ids so FillView shows the fallback. Synthetic entries with no database record are
 * added to the lists and recognised by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rallato.Common;
using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;
using Rallato.Common.Commands;
using Rallato.Common.Helpers;
using Rallato.PORep.Misc;
using Rallato.PORep.Finance;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Help command for the screen; Execute runs the base behaviour first and then opens the
	/// patient account setup help topic.
	/// </summary>
	class ShowAssignAdjustmentHelpCommand : CommandBase, Common.MVPCore.Commands.ICommand
	{
		public override void Execute(object parameter)
		{
			base.Execute(parameter);

			ContextSensitiveHelpController.OpenHelp(HelpTopic.PatientAccountSetup);
		}

		/// <summary>
		/// An explicit implementation cannot be called by its bare name, so this call resolves to
		/// the class's other RaiseCanExecuteChanged.
		/// </summary>
		void Common.MVPCore.Commands.ICommand.RaiseCanExecuteChanged()
		{
			RaiseCanExecuteChanged();
		}
	}

	public class AssignAdjustmentPresenter : Presenter<IAssignAdjustmentView>
	{
		readonly IAssignAdjustmentDao _data;
		readonly IOptionsProviderService _options;
		/// <summary>
		/// Assigned in LoadData; LoadData must run before ResetData or FillView, which dereference
		/// these three fields.
		/// </summary>
		IEnumerable<DefAdjustmentRecord> _adjustmentTypeRecords;
		List<string> _productionIds;
		List<string> _collectionsIds;

		/// <summary>
		/// Synthetic production entries with id "0" and no database record; the handlers below
		/// compare against these exact instances.
		/// </summary>
		readonly DefinitionViewModel _financeChargeItem;
		readonly DefinitionViewModel _lateChargeItem;

		public AssignAdjustmentPresenter(IAssignAdjustmentView view, IAssignAdjustmentDao data, IOptionsProviderService options)
			: base(view)
		{
			_data = data;
			_options = options;
			_financeChargeItem = new DefinitionViewModel("+Finance Charge", "0");
			_lateChargeItem = new DefinitionViewModel("+Late Charge", "0");
		}

		public override void OnInteractionStart()
		{
			base.OnInteractionStart();

			View.CanMoveTypeToProduction += OnViewMoveItemToProduction;
			View.CanMoveTypeToCollections += OnViewMoveItemToCollections;
			View.ShowFinanceLateChargeMoveWarning += OnViewShowFinanceLateChargeMoveWarning;
			
			View.LoadDataCommand = new DelegateCommand(LoadData);
			View.SaveDataCommand = new DelegateCommand(SaveData);
			View.ResetDataCommand = new DelegateCommand(ResetData);
		}

		/// <summary>
		/// Setting CanProceed suppresses the warning. Because &amp;&amp; binds tighter than ||, it
		/// is suppressed either when no error reset is pending and some passed item is a charge
		/// item, or when every passed item is a charge item. Example: passing only the late charge
		/// gives 1 == 1, so there is no warning even after an error; an empty set gives 0 == 0 and
		/// also proceeds.
		/// </summary>
		void OnViewShowFinanceLateChargeMoveWarning(object sender, ViewActionRequestEventArgs<Tuple<bool, IEnumerable<DefinitionViewModel>>> e)
		{
			bool resetProductionCollectionDueToError = e.Parameter.Item1;
			IEnumerable<DefinitionViewModel> types = e.Parameter.Item2;

			if (!resetProductionCollectionDueToError && types.Any(i => i.Equals(_financeChargeItem) || i.Equals(_lateChargeItem))
				|| types.Count() == types.Where(i => i.Equals(_financeChargeItem) || i.Equals(_lateChargeItem)).Count())
			{
				// Do not show the warning.
				e.CanProceed = true;
			}
		}

		void OnViewMoveItemToCollections(object sender, ViewActionRequestEventArgs<DefinitionViewModel> e)
		{
			// Reference comparison: only the two instances made in the constructor are kept out of
			// collections.
			e.CanProceed = (e.Parameter != _financeChargeItem && e.Parameter != _lateChargeItem);
		}

		void OnViewMoveItemToProduction(object sender, ViewActionRequestEventArgs<DefinitionViewModel> e)
		{
			e.CanProceed = true;
		}

		public virtual void LoadData()
		{
			_adjustmentTypeRecords = _data.LoadAllAdjustments();

			string prodStr = _options.GetOptionValue(OptionKey.FinProductionAdjustmentTypes, string.Empty);
			// A stored "12,15" becomes ["12","15"]; a blank option becomes an empty list, which
			// makes FillView use the description-prefix fallback.
			_productionIds = string.IsNullOrWhiteSpace(prodStr) ? new List<string>() : prodStr.Split(new char[] {','}).ToList();

			string collStr = _options.GetOptionValue(OptionKey.FinCollectionAdjustmentTypes, string.Empty);
			_collectionsIds = string.IsNullOrWhiteSpace(collStr) ? new List<string>() : collStr.Split(new char[] {','}).ToList();

			FillView();
		}

		public virtual void SaveData()
		{
			StringBuilder sb = new StringBuilder();
			// The charge items carry id "0" and are dropped here, so they are never saved;
			// FillView re-adds them on every fill.
			View.Production.Where(t => !t.Id.Equals("0")).Select(t => t.Id).ToList().ForEach(id => StringBuilderHelpers.AppendNext(sb, id, ","));
			// On reload a saved "0" is a non-empty id list, so FillView filters by it instead of
			// falling back to the "+"/"-" defaults, and a list the user emptied stays empty.
			StringBuilderHelpers.AppendIf(sb, sb.Length == 0, "0"); //in case of an empty string
			_options.SetOptionValue(OptionKey.FinProductionAdjustmentTypes, sb.ToString());

			sb.Clear();
			View.Collections.Where(t => !t.Id.Equals("0")).Select(t => t.Id).ToList().ForEach(id => StringBuilderHelpers.AppendNext(sb, id, ","));
			StringBuilderHelpers.AppendIf(sb, sb.Length == 0, "0"); //in case of an empty string
			_options.SetOptionValue(OptionKey.FinCollectionAdjustmentTypes, sb.ToString());
		}

		/// <summary>
		/// Clearing makes FillView show the description-prefix defaults; nothing reaches the
		/// options until SaveData runs.
		/// </summary>
		public virtual void ResetData()
		{
			_productionIds.Clear();
			_collectionsIds.Clear();

			FillView();
		}

		void FillView()
		{
			//in case of empty Collection or negative adjustment types an empty list is returned
			IEnumerable<DefAdjustmentRecord> colTypes = _collectionsIds.Any() ? _adjustmentTypeRecords.Where(t => _collectionsIds.Contains(t.DefId.ToString()))
				: _adjustmentTypeRecords.Where(r => r.Description.StartsWith("-"));

			// With no saved ids, production defaults to records whose description starts with "+",
			// and collections above to those starting with "-".
			List<DefinitionViewModel> prodList = (_productionIds.Any() ? _adjustmentTypeRecords.Where(t => _productionIds.Contains(t.DefId.ToString()))
				: _adjustmentTypeRecords.Where(r => r.Description.StartsWith("+"))).Select(t => new DefinitionViewModel(t)).ToList();

			prodList.Add(_financeChargeItem);
			prodList.Add(_lateChargeItem);

			View.Production = prodList;

			View.Collections = colTypes.Select(t => new DefinitionViewModel(t)).ToList();
		}
	}

	public class AssignPaymentsPresenter : Presenter<IAssignPaymentsView>
	{
		readonly IAssignPaymentsDao _data;
		readonly IOptionsProviderService _options;

		List<string> _collectionsIds;
		List<string> _otherCollectionsIds;

		IEnumerable<PaymentTypeRecord> _paymentTypeRecords;
		readonly DefinitionViewModel _insurancePaymentItem;

		public AssignPaymentsPresenter(IAssignPaymentsView view, IAssignPaymentsDao data, IOptionsProviderService options)
			: base(view)
		{
			_data = data;
			_options = options;
			// Synthetic "INS" entry with no payment type record; FillView puts it in exactly one
			// of the two lists.
			_insurancePaymentItem = new DefinitionViewModel("Insurance Payment", "INS" );
		}

		public override void OnInteractionStart()
		{
			View.LoadDataCommand = new DelegateCommand(LoadData);
			View.SaveDataCommand = new DelegateCommand(SaveData);
			View.ResetDataCommand = new DelegateCommand(ResetData);

			base.OnInteractionStart();
		}

		public virtual void LoadData()
		{
			_paymentTypeRecords = _data.LoadAllPaymentTypesExcludingSystemPaymentTypes();

			string collStr = _options.GetOptionValue(OptionKey.FinCollectionPaymentTypes, string.Empty);
			_collectionsIds = string.IsNullOrWhiteSpace(collStr) ? new List<string>() : collStr.Split(new char[] {','}).ToList();

			string othCollStr = _options.GetOptionValue(OptionKey.FinOtherCollectionPaymentTypes, string.Empty);
			_otherCollectionsIds = string.IsNullOrWhiteSpace(othCollStr) ? new List<string>() : othCollStr.Split(new char[] {','}).ToList();

			FillView();
		}

		public virtual void SaveData()
		{
			StringBuilder sb = new StringBuilder();
			// No id is filtered out here, so "INS" is saved with whichever list holds it.
			View.Collections.Select(t => t.Id).ToList().ForEach(id => StringBuilderHelpers.AppendNext(sb, id, ","));
			StringBuilderHelpers.AppendIf(sb, sb.Length == 0, "0"); //in case of an empty string
			_options.SetOptionValue(OptionKey.FinCollectionPaymentTypes, sb.ToString());

			sb.Clear();
			View.OtherCollections.Select(t => t.Id).ToList().ForEach(id => StringBuilderHelpers.AppendNext(sb, id, ","));
			StringBuilderHelpers.AppendIf(sb, sb.Length == 0, "0"); //in case of an empty string
			_options.SetOptionValue(OptionKey.FinOtherCollectionPaymentTypes, sb.ToString());
		}

		public virtual void ResetData()
		{
			_collectionsIds.Clear();
			_otherCollectionsIds.Clear();

			FillView();
		}

		void FillView()
		{
			// With no saved ids, collections default to every loaded payment type and other
			// collections to none.
			IEnumerable<PaymentTypeRecord> typesColls = (_collectionsIds.Any() ? _paymentTypeRecords.Where(t => _collectionsIds.Contains(t.Id.ToString()))
				: _paymentTypeRecords);
			IEnumerable<PaymentTypeRecord> typesOthColls = (_otherCollectionsIds.Any() ? _paymentTypeRecords.Where(t => _otherCollectionsIds.Contains(t.Id.ToString()))
				: Enumerable.Empty<PaymentTypeRecord>());

			List<DefinitionViewModel> collList = typesColls.Select(t => new DefinitionViewModel(t)).ToList(),
				otherCollList = typesOthColls.Select(t => new DefinitionViewModel(t)).ToList();

			// Example: an other-collections option of "INS,7" puts record 7 and the insurance item
			// in other collections; without "INS" there, the item goes to collections.
			if (_otherCollectionsIds.Contains(_insurancePaymentItem.Id))
			{
				otherCollList.Add(_insurancePaymentItem);
			}
			else
			{
				collList.Add(_insurancePaymentItem);
			}

			View.Collections = collList;
			View.OtherCollections = otherCollList;
		}
	}

	/// <summary>
	/// List row holding a description and the record id as a string; it does not override Equals,
	/// so the presenters compare instances by reference.
	/// </summary>
	public class DefinitionViewModel
	{
		public DefinitionViewModel(DefAdjustmentRecord record) : this(record.Description, record.DefId.ToString())
		{}

		public DefinitionViewModel(PaymentTypeRecord record) : this(record.Description, record.Id.ToString())
		{ }

		public DefinitionViewModel(string description, string id)
		{
			Description = description;
			Id = id;
		}

		public string Description { get; set; }

		public string Id { get; set; }
	}

}
