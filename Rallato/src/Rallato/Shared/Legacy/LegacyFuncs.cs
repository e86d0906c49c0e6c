using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

namespace Rallato.Shared.Legacy
{
	/// <summary>How the legacy procedure editor was closed.</summary>
	public enum EProcedureEditDialogResult
	{
		Cancel = 0,
		Changed = 1,
		Deleted = 2
	}

	/// <summary>Which station number the legacy reports are written under.</summary>
	public enum EStationIDType
	{
		StationIDDefault = 0
	}

	/// <summary>
	/// The functions of the legacy Pelnero program the .NET modules call: its dialogs, reports
	/// and settings live in Rallato32.dll and are called there; where the answer is in the
	/// database (what a patient has), it is read from there. When the legacy library is not
	/// installed, its dialogs do not open and report that nothing was done.
	/// </summary>
	public static class LegacyFuncs
	{
		private const string RALLATO32 = "Rallato32.dll";

		#region Rallato32.dll
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_UpdateDdePatient(IntPtr hWnd, int patId, string name);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_PopupPatientAlert(IntPtr hWnd, int patId, int displayArea);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_SetupPatientAlert(IntPtr hWnd, int patId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_DisplayMedAlerts(IntPtr hWnd, int patId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_LaunchClinicalRecord(IntPtr hWnd, int patId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_ReferralRecapReport(IntPtr hWnd, int patId, int startDate, int endDate);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_ReferralSlipReport(IntPtr hWnd, int patId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_PrintQuickLabel(IntPtr hWnd, int patId, int module);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_CreateRecallDisplay(IntPtr hWnd, int guarId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_SendPatientEMail(IntPtr hWnd, int patId, string provId, int module, int displayArea);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_ShowOtherAppointmentsList(int patId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_ProcedureEditor(IntPtr hWnd, int procId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_ProcedureDiagnosisCodeEditor(int patId, int guarId, string provId, int[] procIds, int count);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_AutoDial(IntPtr hWnd, string number, string extension);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_GetSerialNumber(StringBuilder buffer, int bufferSize);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_GetLastMonthEndCloseDate();
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_SelectGuarantor();
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_GetStationID(int type);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_RefreshWindow(int module);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_DeleteProcedure(int procId, int quiet);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_DoesPatientHaveRx(int patId);
		[DllImport(RALLATO32, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int RALLATO_DoesPatientHaveDCAttachment(int patId);
		#endregion

		/// <summary>
		/// Runs a call into the legacy library; notDone when the library (or the function) is not
		/// installed.
		/// </summary>
		internal static int Legacy(Func<int> call, int notDone)
		{
			try
			{
				return call();
			}
			catch (DllNotFoundException)
			{
				return notDone;
			}
			catch (EntryPointNotFoundException)
			{
				return notDone;
			}
		}

		private static IntPtr Handle(IWin32Window owner)
		{
			return owner == null ? IntPtr.Zero : owner.Handle;
		}

		#region dialogs and reports of the legacy program
		/// <summary>Tells the other programs (DDE) which patient this one shows.</summary>
		public static void UpdateDdePatient(IWin32Window owner, int patientId, string patientName)
		{
			IntPtr hWnd = Handle(owner);
			Legacy(() => RALLATO_UpdateDdePatient(hWnd, patientId, patientName ?? ""), 0);
		}

		/// <summary>Shows the patient's alert if it is set for this area; true when one was shown.</summary>
		public static bool PopupPatientAlert(IntPtr hWnd, int patientId, EPatientAlertDisplayAreas area)
		{
			return Legacy(() => RALLATO_PopupPatientAlert(hWnd, patientId, (int)area), 0) != 0;
		}

		public static bool PopupPatientAlert(EPatientAlertDisplayAreas area, int patientId)
		{
			return PopupPatientAlert(IntPtr.Zero, patientId, area);
		}

		/// <summary>Edits the patient's alert; true when it was changed.</summary>
		public static bool SetupPatientAlert(IntPtr hWnd, int patientId)
		{
			return Legacy(() => RALLATO_SetupPatientAlert(hWnd, patientId), 0) != 0;
		}

		/// <summary>Shows and edits the patient's medical alerts; true when they were changed.</summary>
		public static bool DisplayMedAlerts(IntPtr hWnd, int patientId)
		{
			return Legacy(() => RALLATO_DisplayMedAlerts(hWnd, patientId), 0) != 0;
		}

		public static void LaunchClinicalRecord(IntPtr hWnd, int patientId)
		{
			Legacy(() => RALLATO_LaunchClinicalRecord(hWnd, patientId), 0);
		}

		public static void ReferralRecapReport(IntPtr hWnd, int patientId)
		{
			Legacy(() => RALLATO_ReferralRecapReport(hWnd, patientId, 0, 0), 0);
		}

		public static void CreateAndPrintReferralRecapReport(IntPtr hWnd, int patientId, DateTime startDate, DateTime endDate)
		{
			int start = RALLATODateConverter.ToRallatoDate(startDate);
			int end = RALLATODateConverter.ToRallatoDate(endDate);
			Legacy(() => RALLATO_ReferralRecapReport(hWnd, patientId, start, end), 0);
		}

		public static void ReferralSlipReport(IntPtr hWnd, int patientId)
		{
			Legacy(() => RALLATO_ReferralSlipReport(hWnd, patientId), 0);
		}

		public static void PrintQuickLabel(IntPtr hWnd, int patientId, EPelneroModule module)
		{
			Legacy(() => RALLATO_PrintQuickLabel(hWnd, patientId, (int)module), 0);
		}

		public static void CreateRecallDisplay(IntPtr hWnd, int guarantorId)
		{
			Legacy(() => RALLATO_CreateRecallDisplay(hWnd, guarantorId), 0);
		}

		public static void SendPatientEMail(IntPtr hWnd, int patientId, string providerId, EPelneroModule module, EPatientAlertDisplayAreas area)
		{
			Legacy(() => RALLATO_SendPatientEMail(hWnd, patientId, providerId ?? "", (int)module, (int)area), 0);
		}

		public static void ShowOtherAppointmentsList(int patientId)
		{
			Legacy(() => RALLATO_ShowOtherAppointmentsList(patientId), 0);
		}

		public static EProcedureEditDialogResult LaunchProcedureEditorDialog(IntPtr hWnd, int procedureId)
		{
			return (EProcedureEditDialogResult)Legacy(() => RALLATO_ProcedureEditor(hWnd, procedureId), (int)EProcedureEditDialogResult.Cancel);
		}

		/// <summary>Edits the diagnosis codes of the procedures; true when they were changed.</summary>
		public static bool ProcedureDiagnosisCodeEditor(int patientId, int guarantorId, string providerId, int[] procedureIds)
		{
			return Legacy(() => RALLATO_ProcedureDiagnosisCodeEditor(patientId, guarantorId, providerId ?? "", procedureIds, procedureIds.Length), 0) != 0;
		}

		/// <summary>Dials the number; true when the call was placed.</summary>
		public static bool LaunchAutoDial(IntPtr hWnd, string number, string extension)
		{
			return Legacy(() => RALLATO_AutoDial(hWnd, number ?? "", extension ?? ""), 0) != 0;
		}

		/// <summary>The guarantor picked in the legacy select dialog, 0 when none.</summary>
		public static int SelectGuarantor()
		{
			return Legacy(() => RALLATO_SelectGuarantor(), 0);
		}

		/// <summary>Asks a legacy module window to reload its data.</summary>
		public static void RefreshLegacyWindow(EPelneroModule module)
		{
			Legacy(() => RALLATO_RefreshWindow((int)module), 0);
		}

		/// <summary>Deletes the procedure the legacy way; true when it was deleted.</summary>
		public static bool DeleteProcedure(int procedureId, bool quiet)
		{
			return Legacy(() => RALLATO_DeleteProcedure(procedureId, quiet ? 1 : 0), 0) != 0;
		}
		#endregion

		#region settings of the legacy program
		/// <summary>The serial number of the installation, empty when it is not known.</summary>
		public static string GetSerialNumber()
		{
			StringBuilder buffer = new StringBuilder(64);
			return Legacy(() => RALLATO_GetSerialNumber(buffer, buffer.Capacity), 0) != 0 ? buffer.ToString() : String.Empty;
		}

		/// <summary>The date of the last month-end close, DateTime.MinValue when there was none.</summary>
		public static DateTime LastMonthEndCloseDate()
		{
			int date = Legacy(() => RALLATO_GetLastMonthEndCloseDate(), 0);
			return date == 0 ? DateTime.MinValue : RALLATODateConverter.ToDateTime(date);
		}

		public static int GetStationID(EStationIDType type)
		{
			return Legacy(() => RALLATO_GetStationID((int)type), 0);
		}

		public static int ConvertToRallatoDate(DateTime date)
		{
			return RALLATODateConverter.ToRallatoDate(date);
		}
		#endregion

		#region what a patient has
		public static bool DoesPatientHaveRx(int patientId)
		{
			return Legacy(() => RALLATO_DoesPatientHaveRx(patientId), 0) != 0;
		}

		public static bool DoesPatientHaveDCAttachment(int patientId)
		{
			return Legacy(() => RALLATO_DoesPatientHaveDCAttachment(patientId), 0) != 0;
		}

		public static bool DoesPatientHaveTreatmentPlan(int patientId)
		{
			return Exists("SELECT COUNT(*) FROM txcase_dat WHERE patientid = ?", patientId);
		}

		public static bool DoesPatientHaveReferral(int patientId)
		{
			return Exists("SELECT COUNT(*) FROM refacts_dat WHERE patid = ?", patientId);
		}

		public static bool DoesPatientHavePerio(int patientId)
		{
			return Exists("SELECT COUNT(*) FROM peromouth_dat WHERE patientid = ?", patientId);
		}

		public static bool DoesPatientHaveQuestionaire(int patientId)
		{
			return Exists("SELECT COUNT(*) FROM pq_responseset_dat WHERE respondentpatientid = ?", patientId);
		}

		public static bool DoesPatientHaveAgreement(int guarantorId)
		{
			return Exists("SELECT COUNT(*) FROM paymentagreementview WHERE guarid = ?", guarantorId);
		}

		/// <summary>The patient's icon flags: 1 prescription, 2 referral, 4 treatment plan,
		/// 8 questionnaire, 0x10 perio, 0x20 Document Center attachment.</summary>
		public static long GetPatientIconsStatus(int patientId)
		{
			long status = 0;
			if (DoesPatientHaveRx(patientId)) status |= 0x01;
			if (DoesPatientHaveReferral(patientId)) status |= 0x02;
			if (DoesPatientHaveTreatmentPlan(patientId)) status |= 0x04;
			if (DoesPatientHaveQuestionaire(patientId)) status |= 0x08;
			if (DoesPatientHavePerio(patientId)) status |= 0x10;
			if (DoesPatientHaveDCAttachment(patientId)) status |= 0x20;
			return status;
		}

		private static bool Exists(string countSql, int id)
		{
			using (Connection con = Manager.GetNewConnection())
			{
				con.Open();
				object count = con.ExecuteSQLScalarQuery(countSql, new SPParamTuple("id", id));
				return count != null && Convert.ToInt32(count) > 0;
			}
		}
		#endregion
	}
}
