using System;

using Rallato.Persist.Core;
using Rallato.Persist;
using Rallato.PORep.Misc.Guestimate;

using Rallato.PORep;
using InsCarrierRecord = Rallato.PORep.Misc.Guestimate.InsCarrierRecord;

namespace Rallato.Guestimate
{
	/// <summary>
	/// Data access class used by the guestimate service
	/// </summary>
	public class DataAccess : IDataAccess
	{
		/// <summary>
		/// One connection is created per instance and shared by every query method below, so calls
		/// on the same instance share its state.
		/// </summary>
		private Connection m_con;
		
		public DataAccess()
		{
			// The Manager is used only to open the connection and is not kept.
			Manager m = new Manager();
			m_con = m.CreateConnection();
		}

		
		/// <summary>
		/// creates a PatRecord for the given patId
		/// </summary>
		/// <param name="patId">
		/// PatientID
		/// </param>
		/// <returns>
		/// PatRecord with requested data
		/// </returns>
		public PatRecord GetPatRecordByID( int patId)
		{
			// Built from the id alone without m_con, so this record does not go through the
			// connection held here.
			return new PatRecord(patId);
			
		}

		public EntityCollection PatRecordSelectByInsuredId(int InsuredId)
		{
			return PatRecord.SelectByInsuredId(m_con, InsuredId);
		}
		
		/// <summary>
		/// creates an InsuredRecord for the given insuredId
		/// </summary>
		/// <param name="insuredId">
		/// TableInsurance.InsuredID
		/// </param>
		/// <returns>
		/// InsuredRecord with requested data
		/// </returns>
		public InsuredRecord InsuredRecordLoadInsByInsId(int insuredId)
		{
			return new InsuredRecord(insuredId);
		}

		/// <summary>
		/// creates an InsCarrierRecord for the given InsPlanId
		/// </summary>
		/// <param name="InsPlanId">
		/// insurance plan id
		/// </param>
		/// <returns>
		/// InsCarrierRecord with requested data
		/// </returns>
		public InsCarrierRecord InsCarrierRecordLoadInsByInsId(int InsPlanId)
		{
			return new InsCarrierRecord(InsPlanId);
		}

		/// <summary>
		///  loads a GuesClaimAndProcedures EntityCollection 
		///  for a guarantor and insurance party
		/// </summary>
		/// <param name="guarId">
		/// PatRecord.GuarantorID
		/// </param>
		/// <returns>
		/// an EntityCollection of GuesClaimAndProcedures with requested data 
		/// </returns>
		public EntityCollection LoadClaimByGuarIdAndInsParty(int guarId, int InsPartyID, DateTime today,
			out EntityCollection guestimateProcedureCollection,
			out EntityCollection todaysProcedureCollection)
		{
			// Returns the claim collection; the two out collections are filled by the same call,
			// so both are assigned whenever this returns.
			return GuesClaimAndProcedures.LoadClaimByGuarIdAndInsParty(m_con,
				guarId,
				InsPartyID,
				today,
				out guestimateProcedureCollection,
				out todaysProcedureCollection);
			
		}

		public EntityCollection Gues_da2RecordSelectByInsId(int InsId)
		{
			return Gues_da2Record.SelectByInsId(m_con, InsId);
		}

		public EntityCollection GetProceduresByGuarAndDate(int GuarId, DateTime Date)
		{
			return GuesProcedureRecord.GetProceduresByGuarAndDate(m_con, GuarId, Date);
		
		}
		/// <summary>
		///  loads a GuesProcedureRecord EntityCollection 
		///  of treatment procedures for a guarantor
		/// </summary>
		/// <param name="GuarId">
		/// PatRecord.GuarantorID
		/// </param>
		/// <returns>
		/// EntityCollection an EntityCollection of GuesProcedureRecord with requested data 
		/// </returns>
		public EntityCollection GetTxProceduresByGuar(int GuarId)
		{
			return GuesProcedureRecord.GetTxByGuar(m_con, GuarId);
	
		}
		/// <summary>
		///  loads a GuesProcedureRecord EntityCollection 
		///  for a patient and case
		/// </summary>
		/// <param name="PatientId">
		/// PatientID
		/// </param>
		/// <param name="CaseId">
		/// case id
		/// </param>
		/// <returns>
		/// EntityCollection an EntityCollection of GuesProcedureRecord with requested data, or null on error
		/// </returns>
		public EntityCollection GetTxProceduresByCase(int PatientId, int CaseId)
		{
			EntityCollection Ec=null;
			try
			{
				// Only this lookup catches errors: a failure is written to the console and the
				// caller gets null rather than an exception.
				Ec= GuesProcedureRecord.GetProceduresByCaseId(m_con,PatientId, CaseId);

			}catch(Exception e)
			{
				Console.WriteLine("Data Access error:" + e.Message);
				// A null return here means a data access error, not an empty result, so callers
				// must check for null before use.
				return null;
			}
			return Ec;
	
		}
		/// <summary>
		/// gets the benefit percentage per procedure
		/// </summary>
		/// <param name="insTabId">
		/// </param>
		/// <returns>
		/// EntityCollection an EntityCollection of InsTab2Record with requested data 
		/// </returns>
		public EntityCollection LoadInsTab2ByInsTabId(int insTabId)
		{
			return InsTab2Record.LoadInsTab2ByInsTabId(m_con, insTabId);
		}

		/// <summary>
		/// Gets current date
		/// </summary>
		/// <returns>
		/// today's date
		/// </returns>
		public DateTime GetCurrentDate()
		{
			// Date part only, time set to midnight, so callers comparing against today see a
			// stable value through the day.
			return DateTime.Today;
		}
	}
}
