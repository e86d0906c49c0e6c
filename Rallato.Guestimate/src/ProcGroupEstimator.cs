using System;
using System.Collections;
using Rallato.PORep.Misc.Guestimate;

namespace Rallato.Guestimate
{
	/// <summary>
	/// This class does a guestimate of the cost of a group of procedures.
	/// </summary>
	public class ProcGroupEstimator
	{
		/// <summary>
		/// Estimates are cached in the two ProcedureEstData fields and recomputed only when m_dirty
		/// is set, so every mutator must set m_dirty.
		/// </summary>
		private InsuranceEstimator m_insEstimator;
		// For procedure array Estimates
		private ArrayList m_procedureIDs;
		private ProcedureEstData m_primaryEstData;
		private ProcedureEstData m_secondaryEstData;
		private bool m_dirty;
	
		public ProcGroupEstimator(InsuranceEstimator insEstimator)
		{
			constructorLogic(insEstimator);
		}

		private void constructorLogic(InsuranceEstimator insEstimator)
		{
			m_insEstimator = insEstimator;
			m_procedureIDs = new ArrayList();
			m_primaryEstData = null;
			m_secondaryEstData = null;
			// Starts dirty so the first query fetches estimates even if no procedure ids are
			// added.
			m_dirty = true;
		}

		public int PatientId
		{
			get { return m_insEstimator == null ? 0 : m_insEstimator.PatientId; }
		}

		public int CaseId
		{
			get { return m_insEstimator == null ? 0 : m_insEstimator.CaseId; }
		}

		public bool UseDentalPlanMaximums
		{
			// Unlike PatientId and CaseId, this has no null guard and throws when constructed with
			// a null estimator.
			get { return m_insEstimator.UseDentalPlanMaximums;}
		}

		public InsuranceEstimator GetInsEstimator
		{
			get { return m_insEstimator; }
		}

		public void ClearArray()
		{
			m_procedureIDs.Clear();
			m_primaryEstData = null;
			m_secondaryEstData = null;
			m_dirty = true;
		}

		public void AddProcId(int procId)
		{
			bool exists = false;
			// Linear scan keeps the list free of duplicates, so a procedure is never estimated
			// twice; the list is not re-marked dirty when the id is already present.
			foreach(int procedureId in m_procedureIDs)
				if( procedureId == procId )
					exists = true;

			if( !exists )
			{
				m_procedureIDs.Add( procId );
				m_dirty = true;
			}
		}

		public void AddProcArray(ArrayList procedureIDs)
		{
			// Takes the caller's list itself rather than a copy, so later changes to it by the
			// caller are not seen until something else marks the data dirty.
			m_procedureIDs = procedureIDs;
			m_dirty = true;
		}

		public Decimal PatientPortion()
		{
			CalculateEstData();

			Decimal procAmount = TotalProcedureAmount();
			
			// When primary reports a procedure amount, the patient share is that amount less the
			// primary estimate, then less the secondary estimate; e.g. 500 - 300 - 150 = 50. A
			// negative result is clamped to 0.
			if( m_primaryEstData != null && m_primaryEstData.ProcedureAmount != 0 )
				procAmount = m_primaryEstData.ProcedureAmount - m_primaryEstData.Estimate;
			if( m_secondaryEstData != null )
				procAmount -= m_secondaryEstData.Estimate;
			if( procAmount < 0 )
				procAmount = 0;
			return procAmount;
		}

		/// <summary>
		/// Calculate the procedure amounts based on the procedure id's array.
		/// </summary>
		/// <returns>Procedure amount</returns>
		public Decimal TotalProcedureAmount()
		{
			//Make sure that the primaryEstData and secondaryEstData are calculated
			CalculateEstData();
			Decimal procAmount = 0;
			if( m_primaryEstData != null )
				procAmount = m_primaryEstData.ProcedureAmount;

            // A zero primary amount, including no primary data, falls back to summing every
            // procedure on the case, not just the ids in this group.
            if (procAmount == 0)
            {
                ArrayList procedureRecords = m_insEstimator.GetCaseProcedures(
                    m_insEstimator.CaseId);
                if (procedureRecords != null)
                {
                    foreach (GuesProcedureRecord procedureRecord in procedureRecords)
                    {
                        procAmount += procedureRecord.Amount;
                    }
                }
                return procAmount;
            }

			return procAmount;
		}
		/// <summary>
		/// Returns the covered amount for procedure arrays.
		/// Takes primary's estimate amount
		/// </summary>
		/// <returns>Estimate amount</returns>
		public Decimal TotalPrimInsAmount()
		{
			//Make sure that the primaryEstData and secondaryEstData are calculated
			CalculateEstData();
			Decimal primAmount = 0;
			if( m_primaryEstData != null )
				primAmount = m_primaryEstData.Estimate;
			return primAmount;
		}
		/// <summary>
		/// Returns the covered amount for procedure arrays.
		/// Takes the secondary estimate amount
		/// </summary>
		/// <returns>Estimate amount</returns>
		public Decimal TotalSecInsAmount()
		{
			//Make sure that the primaryEstData and secondaryEstData are calculated
			CalculateEstData();
			Decimal secAmount = 0;
		
			if( m_secondaryEstData != null )
				secAmount = m_secondaryEstData.Estimate;

			return secAmount;
		}
		
		/// <summary>
		/// Calculate the estimated insurance coverage based on the procedure id's array.
		/// </summary>
		/// <returns>Coverage amount</returns>
		public Decimal TotalInsAmount()
		{
			return TotalPrimInsAmount() + TotalSecInsAmount();
		}
		
		/// <summary>
		/// Primary insurance deductible
		/// </summary>
		/// <returns>Deductible amount</returns>
		public Decimal PrimInsDeductible()
		{
			//Make sure that the primaryEstData and secondaryEstData are calculated
			CalculateEstData();
			Decimal primDeduc = 0;
		
			if( m_primaryEstData != null )
				primDeduc = m_primaryEstData.Deductible;
			return primDeduc;
		}
		
		/// <summary>
		/// Secondary Insurance deductible
		/// </summary>
		/// <returns>Deductible amount</returns>
		public Decimal SecInsDeductible()
		{
			//Make sure that the primaryEstData and secondaryEstData are calculated
			CalculateEstData();
			Decimal secDeduc = 0;
		
			if( m_secondaryEstData != null )
				secDeduc = m_secondaryEstData.Deductible;
			return secDeduc;
		}
		
		/// <summary>
		/// Calculated the deductible for the procedures
		/// </summary>
		/// <returns>Deductible Amount</returns>
		public Decimal TotalDeductible()
		{
			return PrimInsDeductible() + SecInsDeductible();
		}

		private void CalculateEstData()
		{
			// With a null estimator nothing is fetched and all totals stay at zero.
			if( m_dirty && m_insEstimator != null)
			{
				// Primary must be fetched before secondary; the boolean selects which plan is
				// estimated.
				m_primaryEstData = m_insEstimator.GetMultipleProcedureEstimates(m_procedureIDs, true);
				m_secondaryEstData = m_insEstimator.GetMultipleProcedureEstimates(m_procedureIDs, false);
				m_dirty = false;
			}
		}
	}
}
