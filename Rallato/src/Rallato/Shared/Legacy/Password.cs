using System;
using System.Collections.Generic;
using Rallato.Persist.Core;
using Rallato.Persist.Common;
using Rallato.Shared.Nondb;
using Permission = Rallato.Common.Security.EPermission;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The security of the logged-in user. A right is held when the user's row for it is in the
	/// rights table (userrights_dat: userid, permission = the EPermission number); nothing else
	/// grants one.
	/// </summary>
	public static class Password
	{
		internal const string RIGHTS_SQL = "SELECT COUNT(*) FROM userrights_dat WHERE userid = ? AND permission = ?";

		/// <summary>
		/// The rights as the programs name them through Password; each is the right of
		/// Rallato.Common.Security.EPermission with the same number.
		/// </summary>
		public enum EPermission
		{
			Chart = Permission.Chart,
			TreatmentPlannerOpen = Permission.TreatmentPlannerOpen,
			TxPlanner = Permission.TxPlanner,
			ClinicalCaseStudyAndPatientEducation = Permission.ClinicalCaseStudyAndPatientEducation,
			ePerm_Ch_Imaging = Permission.ePerm_Ch_Imaging,
			ePerm_Ch_EditChartNotations = Permission.ePerm_Ch_EditChartNotations,
			ePerm_Ch_EditProgressNotes = Permission.ePerm_Ch_EditProgressNotes,
			ePerm_Ch_MoreInformation = Permission.ePerm_Ch_MoreInformation,
			MoreInformation = Permission.MoreInformation,
			ePerm_AppCustomization = Permission.ePerm_AppCustomization,
			ePerm_Dxw_ProfessionalCommunications = Permission.ePerm_Dxw_ProfessionalCommunications,
			ePerm_ClinicalNotes = Permission.ePerm_ClinicalNotes,
			ViewProgressNotes = Permission.ViewProgressNotes,
			EntProcTreatSelRepair = Permission.EntProcTreatSelRepair,
			EntProcExistSelRepair = Permission.EntProcExistSelRepair,
			EntProcCompltSelRepair = Permission.EntProcCompltSelRepair,
			EditExistingProcedures = Permission.EditExistingProcedures,
			EditCompletedProcedures = Permission.EditCompletedProcedures,
			EditConditions = Permission.EditConditions,
			EditTreatmentPlan = Permission.EditTreatmentPlan,
			CreateNewTxCase = Permission.CreateNewTxCase,
			EditTxCase = Permission.EditTxCase,
			DeleteTxCase = Permission.DeleteTxCase,
			CaseEditStatus = Permission.CaseEditStatus,
			TX__CASE_LINKS = Permission.TX__CASE_LINKS,
			TxProgress = Permission.TxProgress,
			GenerateTxCaseReports = Permission.GenerateTxCaseReports,
			PrintTreatmentPlannerCaseDetails = Permission.PrintTreatmentPlannerCaseDetails,
			TxPlannerWritePermission = Permission.TxPlannerWritePermission,
			TxPlanner_DTR = Permission.TxPlanner_DTR,
			EditPatientDef = Permission.EditPatientDef,
			RunChartingReport = Permission.RunChartingReport
		}

		public static bool CheckRights(EPermission permission)
		{
			return CheckRights((Permission)permission, 1);
		}

		public static bool CheckRights(EPermission permission, short accessLevel)
		{
			return CheckRights((Permission)permission, accessLevel);
		}

		public static bool CheckRights(Permission permission)
		{
			return CheckRights(permission, 1);
		}

		/// <summary>
		/// True when the logged-in user holds the right. The rights table keeps one level per
		/// right (use, level 1), so a higher level is never held. No user, no database: refused.
		/// </summary>
		public static bool CheckRights(Permission permission, short accessLevel)
		{
			string userId = GetLoggedUserId();
			if (String.IsNullOrEmpty(userId) || accessLevel > 1)
				return false;
			try
			{
				using (Connection con = Manager.GetNewConnection())
				{
					con.Open();
					return HoldsRight(con, userId, permission);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Rights of " + userId + " could not be read: " + ex.Message);
				return false;
			}
		}

		internal static bool HoldsRight(IConnection con, string userId, Permission permission)
		{
			object count = con.ExecuteSQLScalarQuery(RIGHTS_SQL,
				new SPParamTuple("userid", userId), new SPParamTuple("permission", (int)permission));
			return count != null && Convert.ToInt32(count) > 0;
		}

		/// <summary>
		/// The id of the logged-in user: the user of the open session, else the user the settings
		/// name ([General] LogonUser); null when there is none.
		/// </summary>
		public static string GetLoggedUserId()
		{
			string userId = OpenDummySession.CurrentUserId;
			if (userId == null)
				userId = RegFuncs.GetAppSettingsString("General", OpenDummySession.LOGON_USER_KEY, "").Trim();
			return userId.Length == 0 ? null : userId;
		}

		/// <summary>True when the practice works with passwords (and so with logged-in users).</summary>
		public static bool Enabled()
		{
			try
			{
				using (Connection con = Manager.GetNewConnection())
				{
					con.Open();
					object secure = con.ExecuteSQLScalarQuery("SELECT reqsecurepwds FROM rscprac_dat");
					return secure != null && secure != DBNull.Value && Convert.ToBoolean(secure);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Practice password setting could not be read: " + ex.Message);
				return false;
			}
		}
	}

	/// <summary>
	/// Checks several rights of the logged-in user over one connection, asking the database once
	/// per right.
	/// </summary>
	public class BatchPasswordChecker
	{
		private readonly Dictionary<Permission, bool> m_checked = new Dictionary<Permission, bool>();

		public bool CheckPermission(Permission permission)
		{
			bool held;
			if (!m_checked.TryGetValue(permission, out held))
			{
				held = Password.CheckRights(permission);
				m_checked[permission] = held;
			}
			return held;
		}
	}
}
