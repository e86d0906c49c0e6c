using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// This is a stripped down version of ClaimRecord
	/// </summary>
	[TableMappingAttribute("Claim_dat")]
	[DefineFilterAttribute("SelectByGuarId","GuarId = ? AND InsId = ?",new string[]{"@GaurId","@InsId"})]
	public class GuesClaimAndProcedures : Persistent
	{
		private EntityCollection	m_procedures;

		private short				m_type;

		private short				m_status;

		private int					m_claimId;

		private int					m_patId;

		private int					m_guarId;

		private int					m_insId;

		private int					m_claimInfId;

		private DateTime			m_dateOfClaim;

		private decimal				m_totalBilled;

		private decimal				m_totalReceived;

		private short	    	    m_insType;

		private short				m_benDeduct;
		
		private int					m_paidId;

		private int					m_primClaimId;

		private int					m_oInsPartyId;

		private decimal				m_stdDeduct;

		private decimal				m_prvDeduct;

		private decimal				m_othDeduct;

		private int					m_prOtherInsId;

		private int					m_scOtherInsId;

		//----------------------------------------------------------------------
		/// <summary>
		/// default constructor
		/// 
		/// </summary>
		public GuesClaimAndProcedures()
		{
		}
		/// <summary>
		/// contructor + extra stuff
		/// </summary>
		/// <param name="ClaimId"></param>
		public GuesClaimAndProcedures(int ClaimId)
		{
			// Procedures are loaded for this claim's own id, even when the claim is secondary;
			// only the bulk loader switches to PrimClaimId.
			Load(ClaimId);	

			Manager mgr = new Manager();
			Connection con = mgr.CreateConnection();
			m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con,ClaimId);
		}
		//------------------------------------------------------------
		// properties
		//------------------------------------------------------------
		/// <summary>
		/// Type
		/// </summary>
		[ColumnMappingAttribute("Type")]
		public short Type
		{
			get 
			{
				return m_type; 
			}
			set 
			{ 
				Dirty = true;
				m_type = value; 
			}
		}

		/// <summary>
		/// Status
		/// </summary>
		[ColumnMappingAttribute("Status")]
		public short Status
		{
			get 
			{
				return m_status; 
			}
			set 
			{ 
				Dirty = true;
				m_status = value; 
			}
		}

		/// <summary>
		/// claim id
		/// </summary>
		[ColumnMappingAttribute("ClaimId")]
		[KeyColumnAttribute()] 
		public int ClaimId
		{
			get { return m_claimId; }
			set 
			{ 
				if(m_claimId != (value))
				{
					KeyValueChanged = true;
					Dirty = true;
					m_claimId = value; 
				}
			}
		}

		/// <summary>
		/// patid
		/// </summary>
		[ColumnMappingAttribute("PatId")]
		public int PatId
		{
			get 
			{
				return m_patId; 
			}
			set 
			{ 
				Dirty = true;
				m_patId = value; 
			}
		}

		/// <summary>
		/// guarantor id
		/// </summary>
		[ColumnMappingAttribute("GuarId")]
		public int GuarId
		{
			get 
			{
				return m_guarId; 
			}
			set 
			{ 
				Dirty = true;
				m_guarId = value; 
			}
		}

		/// <summary>
		///insurance plan id
		/// </summary>
		[ColumnMappingAttribute("InsId")]
		public int InsId
		{
			get 
			{
				return m_insId; 
			}
			set 
			{ 
				Dirty = true;
				m_insId = value; 
			}
		}

		/// <summary>
		/// claim insurance id
		/// </summary>
		[ColumnMappingAttribute("ClaimInfId")]
		public int ClaimInfId
		{
			get 
			{
				return m_claimInfId; 
			}
			set 
			{ 
				Dirty = true;
				m_claimInfId = value; 
			}
		}

		/// <summary>
		/// DateOfClaim
		/// </summary>
		[ColumnMappingAttribute("DateOfClaim")]
		public DateTime DateOfClaim
		{
			get 
			{
				return m_dateOfClaim; 
			}
			set 
			{ 
				Dirty = true;
				m_dateOfClaim = value; 
			}
		}

		/// <summary>
		/// TotalBilled
		/// </summary>
		[ColumnMappingAttribute("TotalBilled")]
		public decimal TotalBilled
		{
			get 
			{
				return m_totalBilled; 
			}
			set 
			{ 
				Dirty = true;
				m_totalBilled = value; 
			}
		}

		/// <summary>
		/// TotalReceived
		/// </summary>
		[ColumnMappingAttribute("TotalReceived")]
		public decimal TotalReceived
		{
			get 
			{
				return m_totalReceived; 
			}
			set 
			{ 
				Dirty = true;
				m_totalReceived = value; 
			}
		}

		/// <summary>
		/// InsType
		/// </summary>
		[ColumnMappingAttribute("InsType")]
		public short InsType
		{
			get 
			{
				return m_insType; 
			}
			set 
			{ 
				Dirty = true;
				m_insType = value; 
			}
		}

		/// <summary>
		/// BenDeduct
		/// </summary>
		[ColumnMappingAttribute("BenDeduct")]
		public short BenDeduct
		{
			get 
			{
				return m_benDeduct; 
			}
			set 
			{ 
				Dirty = true;
				m_benDeduct = value; 
			}
		}

		/// <summary>
		/// PaidId
		/// </summary>
		[ColumnMappingAttribute("PaidId")]
		public int PaidId
		{
			get 
			{
				return m_paidId; 
			}
			set 
			{ 
				Dirty = true;
				m_paidId = value; 
			}
		}

		/// <summary>
		/// PrimClaimId  (secondary claimid)
		/// </summary>
		[ColumnMappingAttribute("PrimClaimId")]
		public int PrimClaimId
		{
			get 
			{
				return m_primClaimId; 
			}
			set 
			{ 
				Dirty = true;
				m_primClaimId = value; 
			}
		}
		
		/// <summary>
		/// apparently if insured is others, then this is person who is insured
		/// </summary>
		[ColumnMappingAttribute("OInsPartyId")]
		public int OInsPartyId
		{
			get 
			{
				return m_oInsPartyId; 
			}
			set 
			{ 
				Dirty = true;
				m_oInsPartyId = value; 
			}
		}

		/// <summary>
		/// StdDeduct
		/// </summary>
		[ColumnMappingAttribute("StdDeduct")]
		public decimal StdDeduct
		{
			get 
			{
				return m_stdDeduct; 
			}
			set 
			{ 
				Dirty = true;
				m_stdDeduct = value; 
			}
		}

		/// <summary>
		/// PrvDeduct
		/// </summary>
		[ColumnMappingAttribute("PrvDeduct")]
		public decimal PrvDeduct
		{
			get 
			{
				return m_prvDeduct; 
			}
			set 
			{ 
				Dirty = true;
				m_prvDeduct = value; 
			}
		}

		/// <summary>
		/// OthDeduct
		/// </summary>
		[ColumnMappingAttribute("OthDeduct")]
		public decimal OthDeduct
		{
			get 
			{
				return m_othDeduct; 
			}
			set 
			{ 
				Dirty = true;
				m_othDeduct = value; 
			}
		}
		/// <summary>
		/// PrOtherInsId
		/// </summary>
		[ColumnMappingAttribute("PrOtherInsId")]
		public int PrOtherInsId
		{
			get 
			{
				return m_prOtherInsId; 
			}
			set 
			{ 
				Dirty = true;
				m_prOtherInsId = value; 
			}
		}

		/// <summary>
		/// ScOtherInsId
		/// </summary>
		[ColumnMappingAttribute("ScOtherInsId")]
		public int ScOtherInsId
		{
			get 
			{
				return m_scOtherInsId; 
			}
			set 
			{ 
				Dirty = true;
				m_scOtherInsId = value; 
			}
		}


		//=============================================================
		// SQL
		/// <summary>
		/// Get claims information for a guarid and insurance
		/// basically stripped down version with only needed info
		/// Claims that are not in status 2 or 3 give their procedures to the guestimate collection.
		/// Claims in status 2 or 3 dated within the last year give only the procedures
		/// performed on the given day to the today collection, so that today's procedures
		/// can be told apart from previous procedures
		/// </summary>
		/// <param name="con"></param>
		/// <param name="guarId"></param>
		/// <param name="InsPartyID"></param>
		/// <param name="today"></param>
		/// <param name="guestimateProcedureCollection"></param>
		/// <param name="todaysProcedureCollection"></param>
		/// <returns></returns>
		public static EntityCollection LoadClaimByGuarIdAndInsParty(Connection con, int guarId, int InsPartyID, DateTime today, out EntityCollection guestimateProcedureCollection, out EntityCollection todaysProcedureCollection)
		{
			EntityCollection retVal = null;
			int year = today.Year;
			int month = today.Month;
			// The cutoff is the first of the same month one year earlier. Example: a today of
			// March 20 gives a cutoff of March 1 of the previous year, so the window is slightly
			// over a year.
			DateTime back = new DateTime(year-1,month,1); //1 year back 

			// Both outputs start as null and stay null when no claim feeds them, so callers must
			// check for null as well as for empty.
			guestimateProcedureCollection = null;
			todaysProcedureCollection = null;

			try
			{
				//ONLY load if no con. if a connection was passed, use the connection
				if (con == null) 
				{
					Manager mgr = new Manager();
					con = mgr.CreateConnection();	
				}

				// The insurance value passed is an InsPartyID, and it is compared against the
				// InsId column.
				retVal = con.GetEntities(typeof(GuesClaimAndProcedures), "SelectByGuarId", guarId, InsPartyID);
				foreach(GuesClaimAndProcedures claimrec in retVal)
				{
					if (claimrec.Status != 2 && claimrec.Status != 3)
					{
						// InsType 1 takes its procedures from the primary claim, so primary and
						// secondary claims both return the same procedure rows.
						if (claimrec.InsType==1)
						{
							//this is the secondary. need to get PrimClaimId procedures
							claimrec.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con,claimrec.PrimClaimId);
						}
						else
						{
							//primary
							claimrec.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con,claimrec.ClaimId);
						}
						if (guestimateProcedureCollection == null)
						{
							// The first claim's own collection becomes the output, so later claims
							// are appended into the collection held by that claim object.
							guestimateProcedureCollection = claimrec.m_procedures;
						}
						else
						{
							foreach(GuesProcedureRecord record in claimrec.m_procedures)
							{
								guestimateProcedureCollection.Add(record );
							}

						} // !=null 
					}
					else
					{
						// determines if the claim date is within the last year
						if (claimrec.DateOfClaim > back)
						{
							if (claimrec.InsType==1)
							{
								//this is the secondary. need to get PrimClaimId procedures
								claimrec.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con,claimrec.PrimClaimId);
							}
							else
							{
								//primary
								claimrec.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con,claimrec.ClaimId);
							}

							//keep only today's procedures
							if (todaysProcedureCollection == null && claimrec.m_procedures != null)
							{
								// The removal loop runs backward so that removing an item does not
								// shift the indexes still to be checked.
								todaysProcedureCollection = claimrec.m_procedures;
								for(int i =  todaysProcedureCollection.Count-1 ; i >= 0 ; i--)
								{
									// This is an exact DateTime match, so a procedure date that
									// includes a time of day never equals a midnight today.
									if(((GuesProcedureRecord)todaysProcedureCollection[i]).Date != today)
									{
										todaysProcedureCollection.RemoveAt(i);
									}
								}

							}  
							else if (claimrec.m_procedures != null)
							{
								foreach(GuesProcedureRecord record in claimrec.m_procedures)
								{
									if(record.Date == today)
									{
										todaysProcedureCollection.Add(record );
									}
								}
							}
						}
					}//!=2 else
				}
			}
			catch
			{
				// Any failure, including a failure part way through the loop, returns null. The
				// out collections may already be partly filled at that point.
				return null;
			}
			return retVal;
		}

		public EntityCollection GetClaimProcedures()
		{
			return m_procedures;
		}

	}
}
