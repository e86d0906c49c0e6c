/*
 * Declares the lookups the guestimate service makes for patients, insurance, claims and
 * procedures. Callers can be given DataAccess, which runs each lookup against one connection, or
 * another implementation.
 */
using Rallato.PORep.Misc.Guestimate;
using Rallato.Persist;
using System;

namespace Rallato.Guestimate
{
	public interface IDataAccess
	{
		PatRecord GetPatRecordByID(int patId);
		
		EntityCollection PatRecordSelectByInsuredId(int InsuredId);

		InsuredRecord InsuredRecordLoadInsByInsId(int insuredId);

		InsCarrierRecord InsCarrierRecordLoadInsByInsId(int InsPlanId);

		/// <summary>
		/// Returns the claims and hands back two more procedure collections through the out
		/// parameters.
		/// </summary>
		EntityCollection LoadClaimByGuarIdAndInsParty(int guarId, 
			int InsPartyID, 
			DateTime today,
			out EntityCollection guestimateProcedureCollection,
			out EntityCollection todaysProcedureCollection);
		
		EntityCollection Gues_da2RecordSelectByInsId(int InsId);
		
		EntityCollection GetProceduresByGuarAndDate(int GuarId, DateTime Date);

		EntityCollection GetTxProceduresByGuar(int GuarId);

		EntityCollection GetTxProceduresByCase(int PatientId, int CaseId);
		
		EntityCollection LoadInsTab2ByInsTabId(int insTabId);


		/// <summary>
		/// Gets current date
		/// </summary>
		/// <returns>
		/// today's date
		/// </returns>
		DateTime GetCurrentDate();

	}
}
