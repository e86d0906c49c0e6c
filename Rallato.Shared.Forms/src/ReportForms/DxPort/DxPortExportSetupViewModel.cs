/*
 * Holds the DXPort export settings that the presenter loads, checks and saves. These are five
 * account or name strings and three Include flags, all set through the base class's Set helper,
 * plus four ID sequences kept as plain auto-properties.
 */
using System.Collections.Generic;
using Rallato.Common.MVPCore;

namespace Rallato.Shared.Forms.ReportForms.DxPort
{
	internal class DxPortExportSetupViewModel : NotifyPropertyChangedBase
	{
		private string _productionAccount;
		private string _collectionsAccount;
		private string _otherCollectionsAccount;
		private string _arAccount;
		private string _customerName;
		private bool _includeProductionAccount;
		private bool _includeCollectionsAccount;
		private bool _includeOtherCollectionsAccount;


		/// <summary>
		/// These setters do not go through Set. The presenter's checks treat a null list as empty.
		/// </summary>
		public IEnumerable<string> AdjustmentProductionIds { get; set; }
		public IEnumerable<string> AdjustmentCollectionsIds { get; set; }

		public IEnumerable<string> PaymentCollectionsIds { get; set; }
		public IEnumerable<string> PaymentOtherCollectionsIds { get; set; }

		public string ProductionAccount
		{
			get { return _productionAccount; }
			set { Set(ref _productionAccount, value); }
		}
		public string CollectionsAccount
		{
			get { return _collectionsAccount; }
			set { Set(ref _collectionsAccount, value); }
		}
		public string OtherCollectionsAccount
		{
			get { return _otherCollectionsAccount; }
			set { Set(ref _otherCollectionsAccount, value); }
		}
		public string ARAccount
		{
			get { return _arAccount; }
			set { Set(ref _arAccount, value); }
		}
		public string CustomerName
		{
			get { return _customerName; }
			set { Set(ref _customerName, value); }
		}
		/// <summary>
		/// The Include flags start false here, but the presenter's LoadData overwrites them before
		/// any check runs.
		/// </summary>
		public bool IncludeProductionAccount
		{
			get { return _includeProductionAccount; }
			set { Set(ref _includeProductionAccount, value); }
		}
		public bool IncludeCollectionsAccount
		{
			get { return _includeCollectionsAccount; }
			set { Set(ref _includeCollectionsAccount, value); }
		}
		public bool IncludeOtherCollectionsAccount
		{
			get { return _includeOtherCollectionsAccount; }
			set { Set(ref _includeOtherCollectionsAccount, value); }
		}
	}
}
