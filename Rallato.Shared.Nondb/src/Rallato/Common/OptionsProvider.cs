using System;
using System.ComponentModel;
using System.Globalization;
using Rallato.Shared.Nondb;

namespace Rallato.Common
{
	/// <summary>Options the programs keep; the name is the key the value is stored under.</summary>
	public enum OptionKey
	{
		DxportProductionAccount,
		DxportProductionAccount_Include,
		DxportCollectionsAccount,
		DxportCollectionsAccount_Include,
		DxportOtherCollectionsAccount,
		DxportOtherCollectionsAccount_Include,
		DxportARAccount,
		DxportARCustomerName,
		FinProductionAdjustmentTypes,
		FinCollectionAdjustmentTypes,
		FinCollectionPaymentTypes,
		FinOtherCollectionPaymentTypes,
		FinDefaultProviderForNewPatients,
		CURRENT_CDT_VERSION,
		CDT_UPDATE_NOTIFICATION_SUPPRESSION_LIST,
		SelectedAdjustments,
		SelectedPayments,
		CheckDetailIncludedInDaySheetReport,
		AllocateCreditBalanceEnabled,
		EnableAllocateCreditBalanceOption,
		AutoPrepayAllocation,
		DefaultProviderForPrepayAdjustments,
		PrePaymentAdjustmentCreditID,
		PrePaymentAdjustmentDebitID,
		PrepayAdjItemizeForBillStatements
	}

	/// <summary>Reads and writes options by key.</summary>
	public interface IOptionsProviderService
	{
		T GetOptionValue<T>(OptionKey key, T defaultValue);
		void SetOptionValue<T>(OptionKey key, T value);
	}

	/// <summary>
	/// The option stores: INF keeps practice-wide options in the practice's INF file (section
	/// [Options], shared by every workstation), Registry keeps this user's options in the
	/// settings ([Options]). Default is the practice-wide store.
	/// </summary>
	public abstract class OptionsProvider : IOptionsProviderService
	{
		public const string SECTION = "Options";

		public static readonly IOptionsProviderService INF = new InfOptionsProvider();
		public static readonly IOptionsProviderService Registry = new RegistryOptionsProvider();

		public static IOptionsProviderService Default
		{
			get { return INF; }
		}

		public T GetOptionValue<T>(OptionKey key, T defaultValue)
		{
			string text = Read(key.ToString());
			if (String.IsNullOrEmpty(text))
				return defaultValue;
			try
			{
				if (typeof(T) == typeof(bool) && (text == "1" || text == "0"))
					return (T)(object)(text == "1");
				return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
			}
			catch (Exception)
			{
				// a value that does not read as T counts as not set
				return defaultValue;
			}
		}

		public void SetOptionValue<T>(OptionKey key, T value)
		{
			string text = value is bool ? ((bool)(object)value ? "1" : "0")
				: TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
			Write(key.ToString(), text ?? String.Empty);
		}

		protected abstract string Read(string name);
		protected abstract void Write(string name, string value);

		private sealed class InfOptionsProvider : OptionsProvider
		{
			protected override string Read(string name) { return RegFuncs.GetInfString(SECTION, name, String.Empty); }
			protected override void Write(string name, string value) { RegFuncs.WriteInfString(SECTION, name, value); }
		}

		private sealed class RegistryOptionsProvider : OptionsProvider
		{
			protected override string Read(string name) { return RegFuncs.GetAppSettingsString(SECTION, name, String.Empty); }
			protected override void Write(string name, string value) { RegFuncs.WriteAppSettings(SECTION, name, value); }
		}
	}
}
