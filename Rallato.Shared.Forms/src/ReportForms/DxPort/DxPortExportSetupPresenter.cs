/*
 * Presenter for the DXPort export setup dialog. It binds a new view model to the view, fills it
 * from stored options when interaction starts, checks it before finishing, and writes it back only
 * on OK. Validation is an ordered chain of checks, and the first one that fails shows its message
 * and stops the rest. The options service is the only store read or written, and the view model is
 * the only state that loading, checking and saving share.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common;

namespace Rallato.Shared.Forms.ReportForms.DxPort
{
	public class DxPortExportSetupPresenter : Common.MVPCore.Presenter
	{
		#region Private memebers
		private readonly IOptionsProviderService					_options;
		private readonly DxPortExportSetupViewModel					_viewModel;

		#endregion // Private memebers



		/// <summary>
		/// The view is bound to the same object that LoadData later fills and SaveData reads from.
		/// </summary>
		public DxPortExportSetupPresenter(Common.MVPCore.IView view, IOptionsProviderService options) : base(view)
		{
			_options = options;

			_viewModel = new DxPortExportSetupViewModel();
			View.DataContext = _viewModel;
		}



		#region Presenter

		public override void OnInteractionStart()
		{
			base.OnInteractionStart();

			// Each start overwrites all eight settings, so values left from an earlier run do not
			// carry over.
			LoadData();
		}

		/// <summary>
		/// The first failing check wins, so this order decides which message appears. Each
		/// per-total check passes when its Include flag is off, which leaves CanSetupTotal to catch
		/// the case of every flag off. For example, with all three flags false, the first five
		/// checks return true and only the last one fails.
		/// </summary>
		public override bool CanFinish()
		{
			if (!CanSetupCollections())
			{
				View.ShowMessage("DXPort",
					"For the Collections Total to be exported, there must be at least one adjustment type or at least one payment type in a \"For Collections Total\" list." +
								Environment.NewLine + Environment.NewLine + "Please complete the Export Setup.", MessageBoxButtons.OK, MessageBoxIcon.None);
				return false;
			}

			if (!CanSetupCollectionAccount())
			{
				View.ShowMessage("DXPort",
					"For a total to be included in the export, the account information must be entered." +
								Environment.NewLine + Environment.NewLine + "Please enter the account name that should be used.", MessageBoxButtons.OK, MessageBoxIcon.None);
				return false;
			}

			if (!CanSetupOtherCollections())
			{
				View.ShowMessage("DXPort",
					"For the Other Collections Total to be exported, there must be at least one payment type in the \"For Other Collections Total\" list." +
								Environment.NewLine + Environment.NewLine + "Please complete the Export Setup.", MessageBoxButtons.OK, MessageBoxIcon.None);
				return false;
			}

			if (!CanSetupOtherCollectionAccount())
			{
				View.ShowMessage("DXPort",
					"For a total to be included in the export, the account information must be entered." +
								Environment.NewLine + Environment.NewLine + "Please enter the account name that should be used.", MessageBoxButtons.OK, MessageBoxIcon.None);
				return false;
			}

			// The three account checks share one message text; only their place in the chain
			// separates them.
			if (!CanSetupProductionAccount())
			{
				View.ShowMessage("DXPort",
					"For a total to be included in the export, the account information must be entered." +
								Environment.NewLine + Environment.NewLine + "Please enter the account name that should be used.", MessageBoxButtons.OK, MessageBoxIcon.None);
				return false;
			}

			if (!CanSetupTotal())
			{
				View.ShowMessage("DXPort",
					"At least one total must be included to export." +
								Environment.NewLine + Environment.NewLine + "Please complete the Export Setup.", MessageBoxButtons.OK, MessageBoxIcon.None);
				return false;
			}

			return true;
		}

		public override void OnInteractionFinished(DialogResult dialogResult)
		{
			base.OnInteractionFinished(dialogResult);

			// Any result other than OK leaves the stored options untouched.
			if (dialogResult == DialogResult.OK)
				SaveData();
		}

		#endregion // Presenter



		#region Interaction Handling

		/// <summary>
		/// Each read passes a fallback value of the property's type. With these fallbacks, other
		/// collections is the only total left out. The ID lists are not read here.
		/// </summary>
		private void LoadData()
		{
			// set the view model options to be used
			_viewModel.ProductionAccount = _options.GetOptionValue(OptionKey.DxportProductionAccount, "Dental Income");
			_viewModel.IncludeProductionAccount = _options.GetOptionValue(OptionKey.DxportProductionAccount_Include, true);
			_viewModel.CollectionsAccount = _options.GetOptionValue(OptionKey.DxportCollectionsAccount, "Collections");
			_viewModel.IncludeCollectionsAccount = _options.GetOptionValue(OptionKey.DxportCollectionsAccount_Include, true);
			_viewModel.OtherCollectionsAccount = _options.GetOptionValue(OptionKey.DxportOtherCollectionsAccount, "Collections");
			_viewModel.IncludeOtherCollectionsAccount = _options.GetOptionValue(OptionKey.DxportOtherCollectionsAccount_Include, false);
			_viewModel.ARAccount = _options.GetOptionValue(OptionKey.DxportARAccount, "Accounts Receivable");
			_viewModel.CustomerName = _options.GetOptionValue(OptionKey.DxportARCustomerName, "Dental Customers");
		}

		/// <summary>
		/// Writes the same eight keys that LoadData reads. The ID lists are neither read nor
		/// written here.
		/// </summary>
		private void SaveData()
		{
			// save the view model options
			_options.SetOptionValue(OptionKey.DxportProductionAccount, _viewModel.ProductionAccount);
			_options.SetOptionValue(OptionKey.DxportProductionAccount_Include, _viewModel.IncludeProductionAccount);
			_options.SetOptionValue(OptionKey.DxportCollectionsAccount, _viewModel.CollectionsAccount);
			_options.SetOptionValue(OptionKey.DxportCollectionsAccount_Include, _viewModel.IncludeCollectionsAccount);
			_options.SetOptionValue(OptionKey.DxportOtherCollectionsAccount, _viewModel.OtherCollectionsAccount);
			_options.SetOptionValue(OptionKey.DxportOtherCollectionsAccount_Include, _viewModel.IncludeOtherCollectionsAccount);
			_options.SetOptionValue(OptionKey.DxportARAccount, _viewModel.ARAccount);
			_options.SetOptionValue(OptionKey.DxportARCustomerName, _viewModel.CustomerName);
		}

		/// <summary>
		/// True when at least one Include flag is set; ARAccount and CustomerName play no part.
		/// </summary>
		private bool CanSetupTotal()
		{
			return this._viewModel.IncludeCollectionsAccount
				|| this._viewModel.IncludeOtherCollectionsAccount
				|| this._viewModel.IncludeProductionAccount;
		}

		private bool CanSetupCollections()
		{
			if (!this._viewModel.IncludeCollectionsAccount)
				return true;

			// The ?.Any() == true form counts a null list as empty. With the flag on and both
			// lists null, this returns false; a single adjustment ID is enough to pass.
			return this._viewModel.AdjustmentCollectionsIds?.Any() == true
				|| this._viewModel.PaymentCollectionsIds?.Any() == true;
		}

		private bool CanSetupCollectionAccount()
		{
			// IsNullOrWhiteSpace rejects null, empty and blank names; for example, "   " fails
			// while the total is included, and any name passes when it is not.
			return !this._viewModel.IncludeCollectionsAccount
				|| !string.IsNullOrWhiteSpace(this._viewModel.CollectionsAccount);
		}

		private bool CanSetupOtherCollections()
		{
			if (!this._viewModel.IncludeOtherCollectionsAccount)
				return true;

			// Only payment IDs count here; adjustment IDs are not considered for other
			// collections.
			return this._viewModel.PaymentOtherCollectionsIds?.Any() == true;
		}

		private bool CanSetupOtherCollectionAccount()
		{
			return !this._viewModel.IncludeOtherCollectionsAccount
				|| !string.IsNullOrWhiteSpace(this._viewModel.OtherCollectionsAccount);
		}

		private bool CanSetupProductionAccount()
		{
			return !this._viewModel.IncludeProductionAccount
				|| !string.IsNullOrWhiteSpace(this._viewModel.ProductionAccount);
		}

		#endregion // Interaction Handling
	}
}
