using System;
using System.Runtime.InteropServices;

namespace Rallato.Shared.Legacy
{
	/// <summary>The referral dialogs of the legacy program (Rallato32.dll).</summary>
	public static class ReferralFuncs
	{
		private const string RALLATO32 = "Rallato32.dll";

		/// <summary>How the referral finder opens: as usual, or with its "none" choice disabled.</summary>
		public enum ReferralFindOption
		{
			Default = 0,
			Disable = 1
		}

		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_LaunchPatientNameReferralDlg(int patId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_LaunchRefFind(int referralType, string searchString, int option);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_LaunchCreateReferralActs(int patId, int actType, int referralId, int date);

		/// <summary>Edits the patient's referrals.</summary>
		public static void LaunchPatientNameReferralDlg(int patientId)
		{
			LegacyFuncs.Legacy(() => RALLATO_LaunchPatientNameReferralDlg(patientId), 0);
		}

		/// <summary>
		/// Lets the user find a referral of the given kind (a referral-type enum value); the id of
		/// the referral picked, -1 when none was.
		/// </summary>
		public static int LaunchRefFind(Enum referralType)
		{
			return LaunchRefFind(referralType, String.Empty, ReferralFindOption.Default);
		}

		public static int LaunchRefFind(Enum referralType, string searchString, ReferralFindOption option)
		{
			int type = Convert.ToInt32(referralType);
			return LegacyFuncs.Legacy(() => RALLATO_LaunchRefFind(type, searchString ?? "", (int)option), -1);
		}

		/// <summary>Records referral acts of the patient (date in the stored YYYYMMDD form).</summary>
		public static void LaunchCreateReferralActs(int patientId, int actType, int referralId, int rallatoDate)
		{
			LegacyFuncs.Legacy(() => RALLATO_LaunchCreateReferralActs(patientId, actType, referralId, rallatoDate), 0);
		}
	}

	/// <summary>Sending mail to a patient through the legacy program.</summary>
	public static class EmailFuncs
	{
		public static void SendPatientEMail(IntPtr hWnd, Rallato.PORep.Misc.SelectPatient.SelectPatientRecord patient,
			Rallato.Common.EPelneroModule module, Rallato.Common.EPatientAlertDisplayAreas area)
		{
			LegacyFuncs.SendPatientEMail(hWnd, patient.Patientid, patient.Provider, module, area);
		}
	}

	/// <summary>The DXWeb (professional communications) dialogs of the legacy program.</summary>
	public static class DxWebFuncs
	{
		[DllImport("Rallato32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_SendReferralViaDxWeb(IntPtr hWnd, int patId);

		public static void LaunchSendReferralViaDxWebDlg(IntPtr hWnd, int patientId)
		{
			LegacyFuncs.Legacy(() => RALLATO_SendReferralViaDxWeb(hWnd, patientId), 0);
		}
	}

	/// <summary>Asks before a module closes, when the settings say so ([General] VerifyClose).</summary>
	public static class VerifyClose
	{
		public static System.Windows.Forms.DialogResult Show(Rallato.Common.EPelneroModule module)
		{
			if (!Rallato.Shared.Nondb.RegFuncs.GetAppSettingsBool("General", "VerifyClose", false))
				return System.Windows.Forms.DialogResult.Yes;
			return System.Windows.Forms.MessageBox.Show("Are you sure you want to close " + module + "?",
				"Pelnero Dental Systems, Inc.", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
		}
	}
}
