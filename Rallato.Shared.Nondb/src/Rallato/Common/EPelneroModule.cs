using System;
using Rallato.Shared.Nondb;

namespace Rallato.Common
{
	/// <summary>
	/// The Pelnero programs and modules. The name of a member is used in the instance mutex names
	/// (RallatoInstanceEnforcementFunctions), so a module keeps one value; the other names callers
	/// use for the same module are aliases of it.
	/// </summary>
	public enum EPelneroModule
	{
		Undefined = 0,
		Chart = 1,
		ChartModule = Chart,
		Perio = 2,
		MODULE_PERIO = Perio,
		TreatmentPlanner = 3,
		TreatmentPlanning = TreatmentPlanner,
		TreatmentPlan = TreatmentPlanner,
		TxPlan = TreatmentPlanner,
		Presenter = 4,
		TxPlanPresenter = 5,
		TXPlanRecall = TreatmentPlanner,
		PerioSixMonth = 7,
		Appointments = 8,
		FamFile = 9,
		MoreInformation = 10,
		PaymentPlans = 11,
		Append = 12,
		Reports = 13,
		PatientPicture = 14,
		WinFuse = PatientPicture
	}

	/// <summary>
	/// The program file each module is started from (in the ExePath folder).
	/// </summary>
	public static class PelneroModuleExtensionHelper
	{
		public static string GetApplicationString(this EPelneroModule module)
		{
			switch (module)
			{
				case EPelneroModule.Chart: return "Chart.exe";
				case EPelneroModule.Perio:
				case EPelneroModule.PerioSixMonth: return "Perio.exe";
				case EPelneroModule.TreatmentPlanner: return "TxPlanner.exe";
				case EPelneroModule.Presenter:
				case EPelneroModule.TxPlanPresenter: return "Presenter.exe";
				case EPelneroModule.Appointments: return "Appt.exe";
				case EPelneroModule.FamFile:
				case EPelneroModule.MoreInformation: return "FamFile.exe";
				case EPelneroModule.PaymentPlans:
				case EPelneroModule.Append: return "Ledger.exe";
				case EPelneroModule.Reports: return "office.exe";
				case EPelneroModule.PatientPicture: return "PatPict.exe";
			}
			return String.Empty;
		}
	}
}
