#region Using Directives

using System;
using System.Collections;
using Rallato.PORep.Misc.Guestimate;
using Rallato.Persist;


#endregion Using Directives

namespace Rallato.Guestimate
{

	/// <summary>
	/// Sends handshake messages between the benefits and deductibles
	///  so that they can both figure out the best use of deductibles and benefits
	/// </summary>
	public class OtherClaimData
	{
		/// <summary>
		/// A claim is loaded and spread only once. Adding it again later has no effect.
		/// </summary>
		private ArrayList m_claims;//Elements are GuesClaimAndProcedures

		/// <summary>
		/// Constructor
		/// </summary>
		public OtherClaimData()
		{
			m_claims = new ArrayList();
		}

		/// <summary>
		/// Used to add claims to the list
		/// </summary>
		/// <param name="claimId"></param>
		public void AddClaim(int claimId)
		{

			GuesClaimAndProcedures tmpClaim;

			tmpClaim = FindClaim(claimId);
			if (tmpClaim == null)
			{
				tmpClaim = new GuesClaimAndProcedures(claimId);
				// The paid amounts are spread across procedures before the claim is stored, so
				// GetAmtInsPaid always sees the spread values.
				UpdateProcedureValues(tmpClaim);

				m_claims.Add(tmpClaim);
			}
		}

		/// <summary>
		/// Handshake between the DeductibleEstimator and the BenefitEstimator so that DeductibleEstimator knows how much money is being paid on a procedure in a claim.
		/// </summary>
		/// <param name="claimId"></param>
		/// <param name="procId"></param>
		/// <returns></returns>
		public decimal GetAmtInsPaid(int claimId, int procId)
		{

			decimal retVal;
			retVal = 0.0m;


			GuesClaimAndProcedures tmpClaim;

			tmpClaim = FindClaim(claimId);

			if (tmpClaim != null)
			{
				EntityCollection procedures = tmpClaim.GetClaimProcedures();

				if (procedures != null)
				{

					GuesProcedureRecord procedure;
					for (int i = 0; i < procedures.Count; i++)
					{


						procedure = (GuesProcedureRecord)procedures[i];


						// If procedure IDs repeat, the last match wins.
						if (procedure.ProcedureId == procId)
						{
							retVal = procedure.AmtPInsPaid;
						}
					}
				}
			}
			return retVal;
		}

		private GuesClaimAndProcedures FindClaim(int claimId)
		{
			if (m_claims == null)
				return null;

			for (int i = 0; i < m_claims.Count; i++)
			{
				if (((GuesClaimAndProcedures)m_claims[i]).ClaimId == claimId)
				{
					return (GuesClaimAndProcedures)m_claims[i];
				}
			}
			return null;

		}

		private void UpdateProcedureValues(GuesClaimAndProcedures tmpClaim)
		{

			decimal SumPaid;
			decimal sumCharged;
			SumPaid = 0.0m;
			sumCharged = 0.0m;

			if (tmpClaim.TotalReceived <= 0.0m)
				//Nothing was received on this claim - no money to distribute
				return;

			EntityCollection procedures = tmpClaim.GetClaimProcedures();
			GuesProcedureRecord procedure;

			int i;
			if (procedures != null)
			{
				for (i = 0; i < procedures.Count; i++)
				{
					procedure = (GuesProcedureRecord)procedures[i];
					SumPaid += procedure.AmtPInsPaid;
					sumCharged += procedure.Amount;
				}
			}

			if (procedures == null)
				return;

			// The claim was paid in full and the charges add up exactly, or nothing was charged.
			// Either way each procedure is marked paid at its full amount.
			if ((sumCharged == tmpClaim.TotalReceived) && (SumPaid < tmpClaim.TotalReceived)
				|| (sumCharged <= 0.0m))
				for (i = 0; i < procedures.Count; i++)
				{
					GuesProcedureRecord tmpProc;
					tmpProc = (GuesProcedureRecord)procedures[i];
					tmpProc.AmtPInsPaid = tmpProc.Amount;
				}
			else
			{
				//It is possible that what-should-have-been-paid exceeds what-actually-was-paid.
				//In that case, averaging them could cause a procedure to be given credit for higher
				//then it was worth (before total is spread).
				//Consider a 3-procedure claim wherein the average of the parts is a lot higher then 100%
				//But the total paid is 100%
				//So spread the paid amount proportional to that based on  procedures
				decimal amtThatMustBeSpread;
				decimal amt;

				// Only the part not yet given to a procedure is spread. For example, 300 received
				// with 200 already given leaves 100 to spread.
				amtThatMustBeSpread = tmpClaim.TotalReceived - SumPaid;
				amt = 0;
				GuesProcedureRecord procedure1;
				for (int i1 = 0; (i1 < procedures.Count) && (amtThatMustBeSpread > 0); i1++)
				{
					procedure1 = (GuesProcedureRecord)procedures[i1];
					// Each procedure's share is proportional to its charge. For example, 300
					// received times a 100 charge over 400 charged gives 75. The result is then
					// kept between the current paid amount and the charge.
					amt = tmpClaim.TotalReceived * procedure1.Amount / sumCharged;
					if (amt > procedure1.Amount)
						amt = procedure1.Amount;

					//Do not allow decreasing of current value
					if (amt < procedure1.AmtPInsPaid)
						amt = procedure1.AmtPInsPaid;

					if (amt > amtThatMustBeSpread + procedure1.AmtPInsPaid)
						amt = amtThatMustBeSpread + procedure1.AmtPInsPaid;

					// Only the increase over the current paid amount uses up the remaining pool.
					amtThatMustBeSpread -= amt - procedure1.AmtPInsPaid;
					procedure1.AmtPInsPaid = amt;
				}

				//Go through one more time for those procedures that were 'held harmless' because their total
				//Charged amount was insufficient. Conversely, fill those procedures with the value.
				for (int i2 = 0; i2 < procedures.Count && amtThatMustBeSpread > 0; i2++)
				{
					procedure1 = (GuesProcedureRecord)procedures[i2];
					amt = procedure1.Amount - procedure1.AmtPInsPaid;
					if (amt > amtThatMustBeSpread)
						amt = amtThatMustBeSpread;
					procedure1.AmtPInsPaid += amt;
					amtThatMustBeSpread -= amt;
				}
			}
		}



	}
}
