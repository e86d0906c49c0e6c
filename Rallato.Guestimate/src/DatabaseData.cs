using System;
using Rallato.PORep.Misc.Guestimate;
using Rallato.Persist;

namespace Rallato.Guestimate
{
	public class DatabaseData
	{
		private IDataAccess m_dataAccess;
		private bool m_primaryInsuranceFlag;

		private InsuredRecord m_insuredRec;
		private InsCarrierRecord m_insuranceCarrierRec;
		private EntityCollection m_patientCollection;
		private EntityCollection m_gues_da2Collection;
		private EntityCollection m_CoverageTableCollection;	//Popped by InsTable2  
		private EntityCollection m_TxProcedureCollection;		//Popped by Guar
		private EntityCollection m_TxProcCollectionOneCase;	//Popped by Guar and PatId
		private EntityCollection m_familyClaimAndProcedureCollection;	//Popped by guar and ins_id
		private EntityCollection m_unpaidClaimProcedureCollection;	//Popped by UnpaidClaimProcedures
		private EntityCollection m_todaysProcedureCollection;	//Popped by Guar, date, prov
		private EntityCollection m_todaysFamilyProcedureCollection;	//popped by guar and date
		
		/// <summary>
		/// Automatically load all data concerning this insurance plan
		/// </summary>
		/// <param name="primaryInsuranceFlag">True if Primary</param>
		/// <param name="familyId"></param>
		/// <param name="insuredId"></param>
			public DatabaseData(IDataAccess dataAccess, bool primaryInsuranceFlag, int familyId, int insuredId)
		{
			m_dataAccess = dataAccess;
			m_primaryInsuranceFlag = primaryInsuranceFlag;
			LoadGuestimateData(familyId, insuredId);
		}
				
		private bool LoadGuestimateData(int familyId, int insuredId)
		{
			// An insured ID of 0, a missing record, or a plan of 0 stops loading. The later
			// collections then stay null, and the constructor ignores the result.
			if (insuredId != 0)
			{
				m_insuredRec = m_dataAccess.InsuredRecordLoadInsByInsId(insuredId);
			}
			else
				return false;
			
			if (m_insuredRec == null) 
				return false;

			m_patientCollection = m_dataAccess.PatRecordSelectByInsuredId(insuredId);
			if (m_insuredRec.InsPlanId != 0)
			{
				m_insuranceCarrierRec = m_dataAccess.InsCarrierRecordLoadInsByInsId(m_insuredRec.InsPlanId);
			}
			else
				return false;
			
			if ( m_insuranceCarrierRec == null) return false;

			m_gues_da2Collection = m_dataAccess.Gues_da2RecordSelectByInsId(m_insuredRec.InsPlanId);
			FillProcedureCollections(familyId);
			
			int tmpInsTableId = m_insuranceCarrierRec.InsTableId;

			//Load the coverage table tmporarily
			m_CoverageTableCollection = m_dataAccess.LoadInsTab2ByInsTabId(tmpInsTableId);
					
			return true;
		}
				
		private void FillProcedureCollections(int familyId)
		{
			m_TxProcedureCollection = m_dataAccess.GetTxProceduresByGuar(familyId);
			DateTime todaysDate = m_dataAccess.GetCurrentDate();
			// Every treatment-plan procedure is given today's date, so it counts after the renewal
			// date in the current deductible year.
			foreach (GuesProcedureRecord proc in m_TxProcedureCollection)
			{
				//Set the date to today, so that they will be included in the Guestimate
				proc.CreateDate = todaysDate;
				proc.Date = todaysDate;
			}

			// The same query is used only to get an empty collection of the right type.
			// GetTxProceduresByCase fills it again on each call.
			m_TxProcCollectionOneCase = m_dataAccess.GetTxProceduresByGuar(familyId);
			m_TxProcCollectionOneCase.Clear();

			m_familyClaimAndProcedureCollection = m_dataAccess.LoadClaimByGuarIdAndInsParty(familyId, m_insuredRec.InsPlanId, m_dataAccess.GetCurrentDate(), out m_unpaidClaimProcedureCollection, out m_todaysProcedureCollection);
			
			//These next three relationships are one that are only loaded for efficiency
			//	reasons, so that we pop once then use the results many times later
			GuesProcedureRecord procRec1;
			GuesProcedureRecord procRec2;
			if (m_TxProcedureCollection != null && m_unpaidClaimProcedureCollection != null)
			{
				// Loops go backward so that RemoveAt does not skip the next item.
				for (int i = m_unpaidClaimProcedureCollection.Count - 1; i >= 0; i--)
				{
					bool bProcExists = false;
					procRec1 = (GuesProcedureRecord)m_unpaidClaimProcedureCollection[i];
					for (int j = 0; j < m_TxProcedureCollection.Count; j++)
					{
						procRec2 = (GuesProcedureRecord)m_TxProcedureCollection[j];
						if (procRec1.ProcedureId == procRec2.ProcedureId)
						{
							bProcExists = true;
						}
					}
					// Treatment-plan procedures win over unpaid-claim procedures, so no procedure
					// is counted twice.
					if (bProcExists == true)
					{
						//Procedure was found in both collections, it shouldn't have been in the unpaid, but it was
						m_unpaidClaimProcedureCollection.RemoveAt(i);
					}
				}
			}
			m_todaysFamilyProcedureCollection = m_dataAccess.GetProceduresByGuarAndDate(familyId, m_dataAccess.GetCurrentDate());

			if (m_todaysFamilyProcedureCollection != null && m_unpaidClaimProcedureCollection != null)
			{
				for (int i = m_todaysFamilyProcedureCollection.Count - 1; i >= 0; i--)
				{
					bool bProcExists = false;
					procRec1 = (GuesProcedureRecord)m_todaysFamilyProcedureCollection[i];
					for (int j = 0; j < m_unpaidClaimProcedureCollection.Count; j++)
					{
						procRec2 = (GuesProcedureRecord)m_unpaidClaimProcedureCollection[j];
						if (procRec2.ProcedureId == procRec1.ProcedureId)
						{
							bProcExists = true;
						}
					}
					if (bProcExists == true)
					{
						//Procedure was found in both collections, so drop it from today's family procedures
						m_todaysFamilyProcedureCollection.RemoveAt(i);
					}
				}
			}

			// Today's family procedures that are already in today's claim procedures are dropped,
			// for the same reason.
			if (m_todaysFamilyProcedureCollection != null && m_todaysProcedureCollection != null)
			{
				for (int i = m_todaysFamilyProcedureCollection.Count - 1; i >= 0; i--)
				{
					bool bProcExists = false;
					procRec1 = (GuesProcedureRecord)m_todaysFamilyProcedureCollection[i];
					for (int j = 0; j < m_todaysProcedureCollection.Count; j++)
					{
						procRec2 = (GuesProcedureRecord)m_todaysProcedureCollection[j];
						if (procRec2.ProcedureId == procRec1.ProcedureId)
						{
							bProcExists = true;
						}
					}
					if (bProcExists == true)
					{
						//Procedure was found in both collections, so drop it from today's family procedures
						m_todaysFamilyProcedureCollection.RemoveAt(i);
					}
				}
			}
		}

		public void RemoveAllUninsuredProcedures(InsuredPatients insuredPatients)
		{
			if (insuredPatients != null)
			{
				RemoveUninsuredProcedures(ref m_unpaidClaimProcedureCollection, insuredPatients);
				RemoveUninsuredProcedures(ref m_todaysFamilyProcedureCollection, insuredPatients);
				RemoveUninsuredProcedures(ref m_TxProcedureCollection, insuredPatients);
			}
		}
		
		private  void RemoveUninsuredProcedures(ref EntityCollection procedureCollection, InsuredPatients insuredPatients)
		{
			if (procedureCollection != null && insuredPatients != null)
			{
				for (int i = procedureCollection.Count - 1; i >= 0; i--)
				{
					GuesProcedureRecord procedure = (GuesProcedureRecord)procedureCollection[i];

					if (!insuredPatients.IsPatientInList(procedure.PatId))
					{
						procedureCollection.RemoveAt(i);
					}
				}
			}
		}
		
		
		public EntityCollection GetTxProceduresByCase(int PatientId, int caseId)
		{
			if (m_TxProcedureCollection == null || m_TxProcCollectionOneCase == null) 
				return null;

			// The same collection is reused and returned each time. A caller that holds an earlier
			// result will see it replaced.
			m_TxProcCollectionOneCase.Clear();		//empty the collection

			// A case ID of 0 returns all treatment-plan procedures for the family.
			if (caseId != 0)
			{
				//Add each element of m_TxProcedureCollection that meets the
				// the Guar, patID, and case.
				//At this point, the Guar is already alright, so the only criteria
				// that we have to worry about is PatID and the CaseID.
				//There are actually so few procedures in the case, that it's better to
				//			not index them
				foreach (GuesProcedureRecord p in m_TxProcedureCollection) 
				{
					if (p.TxCaseId == caseId)
					{
						m_TxProcCollectionOneCase.Add(p);
					}
				}
			}
			else
			{
				foreach (GuesProcedureRecord p in m_TxProcedureCollection)
				{
					m_TxProcCollectionOneCase.Add(p);
				}
			}
			return m_TxProcCollectionOneCase;
		}

		public InsuredRecord InsuredRec
		{
			get { return m_insuredRec; }
		}
		public InsCarrierRecord InsuranceCarrierRec
		{
			get { return m_insuranceCarrierRec; }
		}

		public EntityCollection PatientCollection
		{
			get { return m_patientCollection; }
		}

		public EntityCollection Gues_da2Collection
		{
			get { return m_gues_da2Collection; }
		}
		public EntityCollection CoverageTableCollection
		{
			get { return m_CoverageTableCollection; }
		}

		public EntityCollection TxProcCollectionOneCase
		{
			get { return m_TxProcCollectionOneCase; }
		}
		public EntityCollection FamilyClaimAndProcedureCollection
		{
			get { return m_familyClaimAndProcedureCollection; }
		}

		public EntityCollection UnpaidClaimProcedureCollection
		{
			get { return m_unpaidClaimProcedureCollection; }
		}
		public EntityCollection TodaysProcedureCollection
		{
			get { return m_todaysProcedureCollection; }
		}

		public EntityCollection TodaysFamilyProcedureCollection
		{
			get { return m_todaysFamilyProcedureCollection; }
		}
	}
}
