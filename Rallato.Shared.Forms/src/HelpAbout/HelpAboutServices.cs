using System;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Forms.HelpAbout
{
	/// <summary>
	/// The practice's customer id, asked of the customer-information web service by the serial
	/// number (Help About shows it).
	/// </summary>
	public static class CustomerInfo
	{
		/// <summary>The customer id, or an empty string when the service does not know the serial number or cannot be reached.</summary>
		public static string GetCustomerID(string serialNumber)
		{
			try
			{
				using (Rallato.Shared.CustomerInfoService.CustomerInfo service = new Rallato.Shared.CustomerInfoService.CustomerInfo())
				{
					Rallato.Shared.CustomerInfoService.returnTuple result = service.getCustomerID(serialNumber);
					return result != null && result.succeeded ? result.data : string.Empty;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("[E]CustomerInfo.GetCustomerID: " + ex.Message);
				return string.Empty;
			}
		}
	}

	/// <summary>Whether this installation is the learning edition ([General] LearnEdition setting).</summary>
	public static class LearningEditionService
	{
		public static bool IsLearnEdition()
		{
			return RegFuncs.GetAppSettingsBool("General", "LearnEdition", false);
		}
	}
}
