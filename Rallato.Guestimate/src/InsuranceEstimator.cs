using System;
using System.Collections;
using Rallato.PORep.Misc.Guestimate;

namespace  Rallato.Guestimate
{
	/// <summary>
	///	Class to hold data about estimates for specific procedures.
	/// </summary>
	public class ProcedureEstData
	{
		private int			m_procedureId;
		private int			m_patientId;
		private decimal		m_Estimate;
		private decimal		m_ProcedureAmount;
		private decimal		m_Deductible;
		private bool		m_thisYear;

		public ProcedureEstData(int procId, int patientId, decimal estimate, decimal procedureAmount, decimal deductible, bool thisYear)
		{
			m_procedureId = procId;
			m_patientId = patientId;
			m_Estimate = estimate;
			m_ProcedureAmount = procedureAmount;
			m_Deductible = deductible;
			m_thisYear = thisYear;
		}
		public int ProcedureId	{get{ return this.m_procedureId; }}
		public int PatientId	{get{ return this.m_patientId; }	}
		public decimal Estimate	
		{get{return m_Estimate;}	set{m_Estimate = value;}	}
		public decimal ProcedureAmount	{get{ return this.m_ProcedureAmount;	}}
		public decimal Deductible			{get{ return this.m_Deductible;}	}
		public bool ThisYear		{get{ return this.m_thisYear;	}}
	}

	/// <summary>
	///	Holds information on every individual who uses this insurance.
	/// </summary>
	public class InsuredPatients
	{
        private ArrayList m_patientList;

		public InsuredPatients()
		{
			this.m_patientList = new ArrayList();
		}
		/// <param name="primaryIns">true if the patients primary insurance parameter is the same as the class instance.</param>
		public int AddPatient(PatRecord patRec, bool primaryIns)
		{
			InsuredPatient patient;

			//each slot in the arraylist corresponds to a different patient id.
			//the owner of the insurance estimator needs to take care of collecting
			//the data.
			patient = new InsuredPatient(patRec, primaryIns);

			return this.m_patientList.Add(patient);
		}
		public bool IsPatientInList(int patId)
		{	
			bool patientFound = false;

			if(this.PatientIndex(patId) > -1)
			{	patientFound = true;
			}
			return patientFound;
		}
		/// <summary>
		/// Gets the index into the patient list for a patient id that corresponds 
		///	to the patid param.
		/// </summary>
		/// <param name="patId">the patient id of the patient to search for </param>
		/// <returns>the index into the patient list that corresponds to a patient with a matching 
		///		patient id.</returns>
		public int PatientIndex(int patId)
		{
			InsuredPatient patient;
			int index=-1;

			if(this.m_patientList != null)
			{
				// Setting i to Count ends the loop on the first match, so the lowest index wins
				// among duplicates. Returns -1 when the id is absent.
				for(int i = 0; i<this.m_patientList.Count; i++)
				{
					patient = (InsuredPatient)this.m_patientList[i];

					if(patient.PatId == patId)
					{
						index = i;
						i = this.m_patientList.Count;
					}
				}
			}
			return index;
		}
		public InsuredPatient GetPatient(int index)
		{
			// An out-of-range index, including the -1 from PatientIndex, returns null rather than
			// throwing.
			if(index<0 || index >= this.m_patientList.Count)
			{
				return null;
			}
			return (InsuredPatient)this.m_patientList[index]; 
		}
	}
	/// <summary>
	///	This class holds information on an individual. Deductible information is recorded here.
	///	Family benefit information is recorded in the InsuranceEstimator class, because the SeverInsuranceEstimator object doesn't
	///	have a good way of recording information about individuals only benefit information for
	///	the family. If this weren't the case, the information would have been kept here.
	///	
	///	pelnero has a policy where the patient can change all information about themselves
	///	This object sees a snapshot of the patient and will not change the values recorded here.
	/// </summary>
	public class InsuredPatient
	{
		private PatRecord	m_patient;
		//there's no individual deductible count because a single patients count is unique to
		//their primary and secondary policies. No reason to think that deductibles alone for a single patient
		//need to be defined on both policies. The familiy deductible estimation object is stored
		//in the insuranceEstimator class. 

		//individual benefits, though, restart from zero for both policies.
		//here's where individual benefits get recorded.
		private decimal		m_IndividalBenefitsPaidYTD;
		private decimal		m_IndividalBenefitsUsedLastYr;
		private DeductibleYear	m_deductiblePaidYTD;
		private DeductibleYear	m_deductiblePaidLastYr;

		//these are not written anywhere. There is no way to write this information to the backup file.
		//because the deductibles are updated after the benefits estimate are counted.
		private decimal		m_IndividalPendingBenefitsYTD;
		private decimal		m_IndividalPendingBenefitsLastYr;

		/// <summary>
		/// primaryIns picks the Pr* or the Sc* fields of the record. Pending amounts always start
		/// at 0 for both years and both policies.
		/// </summary>
		public InsuredPatient(PatRecord patient, bool primaryIns)
		{
			this.m_patient = patient;
			m_deductiblePaidLastYr = new DeductibleYear(false);
			m_deductiblePaidYTD = new DeductibleYear(true);

			if(primaryIns)
			{
				m_deductiblePaidYTD.Standard.YTD_Paid	 = patient.PrStdDed;
				m_deductiblePaidYTD.Preventive.YTD_Paid  = patient.PrPrvDed;
				m_deductiblePaidYTD.Other.YTD_Paid		 = patient.PrOthDed;
				m_IndividalBenefitsPaidYTD				 = patient.PrBenefits;

				m_deductiblePaidLastYr.Standard.YTD_Paid	= patient.PrStdDedLastYr;
				m_deductiblePaidLastYr.Preventive.YTD_Paid  = patient.PrPrvDedLastYr;
				m_deductiblePaidLastYr.Other.YTD_Paid		= patient.PrOthDedLastYr;
				m_IndividalBenefitsUsedLastYr				= patient.PrBenefitsLastYr;
			}
			else
			{
				m_deductiblePaidYTD.Standard.YTD_Paid		= patient.ScStdDed;
				m_deductiblePaidYTD.Preventive.YTD_Paid		= patient.ScPrvDed;
				m_deductiblePaidYTD.Other.YTD_Paid			= patient.ScOthDed;
				m_IndividalBenefitsPaidYTD                  = patient.ScBenefits;

				m_deductiblePaidLastYr.Standard.YTD_Paid		= patient.ScStdDedLastYr;
				m_deductiblePaidLastYr.Preventive.YTD_Paid		= patient.ScPrvDedLastYr;
				m_deductiblePaidLastYr.Other.YTD_Paid			= patient.ScOthDedLastYr;
				m_IndividalBenefitsUsedLastYr                   = patient.ScBenefitsLastYr;
			}

			m_deductiblePaidYTD.Standard.YTD_pending				= 0;
			m_deductiblePaidYTD.Preventive.YTD_pending				= 0;
			m_deductiblePaidYTD.Other.YTD_pending					= 0;
			m_deductiblePaidLastYr.Standard.YTD_pending				= 0;
			m_deductiblePaidLastYr.Preventive.YTD_pending			= 0;
			m_deductiblePaidLastYr.Other.YTD_pending				= 0;
			m_IndividalPendingBenefitsYTD							= 0;
			m_IndividalPendingBenefitsLastYr						= 0;
		}
		/// <summary>
		/// Gets patient id.
		/// </summary>
		public int PatId { get{ return this.m_patient.PatId; }}
		public decimal StandardDeductiblePaid(bool thisYear)
		{
			decimal deductible = 0;

			if(thisYear)
			{
				deductible			= m_deductiblePaidYTD.Standard.YTD_Paid;
			}
			else	//last year set
			{
				deductible			= m_deductiblePaidLastYr.Standard.YTD_Paid;
			}
			return deductible;
		}
		public decimal PreventiveDeductiblePaid(bool thisYear)
		{
			decimal deductible = 0;

			if(thisYear)
			{
				deductible			= m_deductiblePaidYTD.Preventive.YTD_Paid;
			}
			else	//last year set
			{
				deductible			= m_deductiblePaidLastYr.Preventive.YTD_Paid;
			}
			return deductible;
		}
		public decimal OtherDeductiblePaid(bool thisYear)
		{
			decimal deductible = 0;

			if(thisYear)
			{
				deductible			= m_deductiblePaidYTD.Other.YTD_Paid;
			}
			else	//last year set
			{
				deductible			= m_deductiblePaidLastYr.Other.YTD_Paid;
			}
			return deductible;
		}
		public decimal IndividalBenefitsPaid(bool thisYear)
		{
			decimal Benefits;
			if(thisYear)
			{
				Benefits				= m_IndividalBenefitsPaidYTD;
			}
			else	//last year set
			{
				Benefits				= m_IndividalBenefitsUsedLastYr;
			}
			// Negative stored benefits read as 0. The stored field keeps its negative value.
			if(Benefits<0)
			{
				Benefits = 0;
			}
			return Benefits;
		}
		public decimal IndividalPendingBenefits(bool thisYear)
		{
			decimal Benefits;
			if(thisYear)
			{
				Benefits				= m_IndividalPendingBenefitsYTD;
			}
			else	//last year set
			{
				Benefits				= m_IndividalPendingBenefitsLastYr;
			}
			if(Benefits<0)
				Benefits = 0;
			return Benefits;			
		}
		public decimal StandardPendingDeductible(bool thisYear)
		{
			decimal pendingDeductible = 0;

			if(thisYear)
			{
				pendingDeductible			= m_deductiblePaidYTD.Standard.YTD_pending;
			}
			else	//last year set
			{
				pendingDeductible			= m_deductiblePaidLastYr.Standard.YTD_pending;
			}
			return pendingDeductible;
		}
		public decimal PreventivePendingDeductible(bool thisYear)
		{
			decimal pendingDeductible = 0;

			if(thisYear)
			{
				pendingDeductible			= m_deductiblePaidYTD.Preventive.YTD_pending;
			}
			else	//last year set
			{
				pendingDeductible			= m_deductiblePaidLastYr.Preventive.YTD_pending;
			}
			return pendingDeductible;
		}
		public decimal OtherPendingDeductible(bool thisYear)
		{
			decimal pendingDeductible = 0;

			if(thisYear)
			{
				pendingDeductible			= m_deductiblePaidYTD.Other.YTD_pending;
			}
			else	//last year set
			{
				pendingDeductible			= m_deductiblePaidLastYr.Other.YTD_pending;
			}
			return pendingDeductible;
		}
		//these functions set the appropriate amounts.
		public void UpdateStandardDeductiblePaid(decimal newAmount, bool thisYear)
		{
			if(thisYear)
			{
				m_deductiblePaidYTD.Standard.YTD_Paid  = newAmount;
			}
			else	//last year set
			{
				m_deductiblePaidLastYr.Standard.YTD_Paid  = newAmount;
			}
		}
		public void UpdatePreventiveDeductiblePaid(decimal newAmount, bool thisYear)
		{
			if(thisYear)
			{
				m_deductiblePaidYTD.Preventive.YTD_Paid  = newAmount;
			}
			else	//last year set
			{
				m_deductiblePaidLastYr.Preventive.YTD_Paid  = newAmount;
			}
		}
		public void UpdateOtherDeductiblePaid(decimal newAmount, bool thisYear)
		{
			if(thisYear)
			{
				m_deductiblePaidYTD.Other.YTD_Paid  = newAmount;
			}
			else	//last year set
			{
				m_deductiblePaidLastYr.Other.YTD_Paid  = newAmount;
			}
		}
		//these functions add to amount paid currently.		
		public void UpdateIndividalPendingBenefits(decimal updateAmount, bool thisYear)
		{
			if(thisYear)
			{
				m_IndividalPendingBenefitsYTD += updateAmount;
			}
			else	//last year set
			{
				m_IndividalPendingBenefitsLastYr += updateAmount;
			}
		}
		/// <summary>
		/// Replaces the pending deductible rather than adding to it.
		/// </summary>
		public void UpdateStandardPendingDeductible(decimal newAmount, bool thisYear)
		{
			if(thisYear)
			{
				m_deductiblePaidYTD.Standard.YTD_pending  = newAmount;
			}
			else	//last year set
			{
				m_deductiblePaidLastYr.Standard.YTD_pending  = newAmount;
			}
		}
		public void UpdatePreventivePendingDeductible(decimal newAmount, bool thisYear)
		{
			if(thisYear)
			{
				m_deductiblePaidYTD.Preventive.YTD_pending  = newAmount;
			}
			else	//last year set
			{
				m_deductiblePaidLastYr.Preventive.YTD_pending  = newAmount;
			}
		}
		public void UpdateOtherPendingDeductible(decimal newAmount, bool thisYear)
		{
			if(thisYear)
			{
				m_deductiblePaidYTD.Other.YTD_pending  = newAmount;
			}
			else	//last year set
			{
				m_deductiblePaidLastYr.Other.YTD_pending  = newAmount;
			}
		}
	}


	/// <summary>
	/// This class' job is to keep track of all insurance estimations for a patient's
	/// primary and secondary insurance, including the patient and family benefits.
	/// </summary>
	public class InsuranceEstimator
	{
		private IDataAccess			m_dataAccess;
		//We need this a times when the estimator is computing family benefits.
		//good architectures. bad implementation. This is done cause the patient
		//is ideally the only one using the primary estimator field.
		private int					m_patId;	//patient id given at instantiation.
		private PatRecord			m_patientRecord;
		//estimators
		private SingleInsuranceEstimator		m_primaryInsEstimator;
		private SingleInsuranceEstimator		m_secondaryInsEstimator;
		//benefit recorders
		private InsuranceBenefits	m_patientPrimInsBenefits;
		private InsuranceBenefits	m_familyPrimInsBenefits;

		private InsuranceBenefits	m_patientSecondaryInsBenefits;
		private InsuranceBenefits	m_familySecondaryInsBenefits;

		//If true then the module computes Estimates according to the current YTD-Annual-Maximums.
		private bool				m_useDentalPlanMaximums;

		// If the following flag is set to false, Insurance estimations will be calculated for 'Procedures' and
		// PlannedProcedures, else the estimations will be calculated for Procedures only. The default is to
		// do both kinds of procedures - true.
		private bool				m_CalculateTxPlanProcedures;

		/// <summary>
		/// Only the two constructors that take a caseId set this. The other constructors
		/// leave it 0.
		/// </summary>
		private int				  m_caseId;	//used when estimates are need for once specific case ie. Waiting Room.

		/// <summary>
		/// The default constructor.
		/// </summary>
		/// <param name="patId"></param>
		public InsuranceEstimator(int patId)
		{
			m_useDentalPlanMaximums = true;
			m_CalculateTxPlanProcedures = true;
			constructorLogic(null, patId);
		}
        /// <summary>
		/// Alternative constructor.
		/// </summary>
		public InsuranceEstimator(int patId, bool useDentalPlanMaximums)
		{
			m_useDentalPlanMaximums = useDentalPlanMaximums;
			m_CalculateTxPlanProcedures = true;
			constructorLogic(null, patId);
		}
		/// <summary>
		/// Another Alternative constructor.
		/// </summary>
		public InsuranceEstimator(IDataAccess dataAccess, int patId)
		{
			m_useDentalPlanMaximums = true;
			m_CalculateTxPlanProcedures = true;
			constructorLogic(dataAccess, patId);
		}

		// New constructor, taking the estimate options.
		public InsuranceEstimator(IDataAccess dataAccess, int patId, int caseId, GuesEnums.GuestimateOptions guesOptions)
		{
			// m_CalculateTxPlanProcedures must be set before constructorLogic, because that call
			// passes it to the SingleInsuranceEstimator constructors.
			bool dontUseDentalPlanMax =
				(guesOptions & GuesEnums.GuestimateOptions.DontUseDentalPlanMaximums) ==
				GuesEnums.GuestimateOptions.DontUseDentalPlanMaximums;
			if ((guesOptions & GuesEnums.GuestimateOptions.DontCalculateTreatmentPlan) ==
				GuesEnums.GuestimateOptions.DontCalculateTreatmentPlan)
				m_CalculateTxPlanProcedures = false;
			else
				m_CalculateTxPlanProcedures = true;
			bool useDentalPlanMax = !dontUseDentalPlanMax;
			constructorLogic(dataAccess, patId, caseId, useDentalPlanMax);
		}

		/// <summary>
		/// Another Alternative constructor.
		/// </summary>
		public InsuranceEstimator(IDataAccess dataAccess, int patId, bool useDentalPlanMaximums)
		{
			m_useDentalPlanMaximums = useDentalPlanMaximums;
			m_CalculateTxPlanProcedures = true;
			constructorLogic(dataAccess, patId);
		}

		/// <summary>
		/// Another Alternative constructor.
		/// </summary>
		public InsuranceEstimator(IDataAccess dataAccess, int patId, int caseId, bool useDentalPlanMaximums)
		{
			m_CalculateTxPlanProcedures = true;
			constructorLogic(dataAccess, patId, caseId, useDentalPlanMaximums);
		}

		/// <summary>
		/// This constructor logic will be needed for all constructors
		/// </summary>
		private void constructorLogic(IDataAccess dataAccess, int patId, int caseId, bool useDentalPlanMaximums)
		{
			m_useDentalPlanMaximums = useDentalPlanMaximums;
			// caseId and the maximums flag must be stored before the shared logic runs, since the
			// estimators read them as they are built.
			m_caseId = caseId;
			constructorLogic(dataAccess, patId);
		}

		/// <summary>
		/// This constructor logic will be needed for all constructors
		/// </summary>
		private void constructorLogic(IDataAccess dataAccess, int patId)
		{
			// With no data access given, a new DataAccess is created.
			if (dataAccess==null)
			{
				m_dataAccess = new DataAccess();
			}
			else
			{
				m_dataAccess = dataAccess;
			}
			m_patId = patId;
			m_patientRecord = m_dataAccess.GetPatRecordByID(patId); // patRec PatientWon'tChange.

			//init the family estimators.
			m_patientPrimInsBenefits = new InsuranceBenefits();
			m_familyPrimInsBenefits = new InsuranceBenefits();
			m_patientSecondaryInsBenefits = new InsuranceBenefits();
			m_familySecondaryInsBenefits = new InsuranceBenefits();

			m_primaryInsEstimator = null;
			m_secondaryInsEstimator = null;

			// A secondary estimator is built only when there is a primary. It receives the primary
			// estimator, so it can work from the primary's results.
			if(m_patientRecord.PrInsuredId != 0)
			{
				m_primaryInsEstimator = new SingleInsuranceEstimator(m_dataAccess, m_patientRecord, //##CELDISC##
								true, m_useDentalPlanMaximums, m_CalculateTxPlanProcedures, m_caseId, null);
				//WinER 7.4.0.25
				//pass simple estimator objects to the benefits objects to get all the benefits information. 
				m_patientPrimInsBenefits = new InsuranceBenefits(this.m_primaryInsEstimator, false, this.m_patId);
				// Family totals pass patId 0, which the family branch of InsuranceBenefits
				// ignores.
				m_familyPrimInsBenefits  = new InsuranceBenefits(this.m_primaryInsEstimator, true, 0);

				if(m_patientRecord.ScInsuredId != 0)
				{
					m_secondaryInsEstimator = new SingleInsuranceEstimator(m_dataAccess, m_patientRecord, false, //PatientWon'tChange.
								m_useDentalPlanMaximums, m_CalculateTxPlanProcedures, m_caseId, m_primaryInsEstimator);
					//WinER 7.4.0.25
					//pass simple estimator objects to the benefits objects to get all the benefits information. 
					m_patientSecondaryInsBenefits = new InsuranceBenefits(this.m_secondaryInsEstimator, false, this.m_patId);
					m_familySecondaryInsBenefits  = new InsuranceBenefits(this.m_secondaryInsEstimator, true, 0);
				}
			}
		}

		/// <summary>
		/// The benefit objects are not rebuilt here; only the procedure estimates are recalculated.
		/// </summary>
		public void RecalculateEstimates (int CaseId, GuesEnums.GuestimateOptions guesOptions)
		{			
			// set the flags accordingly
			bool dontUseDentalPlanMax =
				(guesOptions & GuesEnums.GuestimateOptions.DontUseDentalPlanMaximums) ==
				GuesEnums.GuestimateOptions.DontUseDentalPlanMaximums;
			m_useDentalPlanMaximums = !dontUseDentalPlanMax;
			if ((guesOptions & GuesEnums.GuestimateOptions.DontCalculateTreatmentPlan) ==
				GuesEnums.GuestimateOptions.DontCalculateTreatmentPlan)
				m_CalculateTxPlanProcedures = false;
			else
				m_CalculateTxPlanProcedures = true;
			m_caseId = CaseId;
			
			// recalculate estimates
			if (m_primaryInsEstimator!=null)
				m_primaryInsEstimator.RecalculateProcedureEstimates(m_useDentalPlanMaximums,
				                                                    m_CalculateTxPlanProcedures, null, m_caseId);
			if (m_secondaryInsEstimator!=null)
				m_secondaryInsEstimator.RecalculateProcedureEstimates(m_useDentalPlanMaximums,
																	m_CalculateTxPlanProcedures,
																	m_primaryInsEstimator, m_caseId);
		}

		public int PatientId
		{
			get {return this.m_patId;	}
		}
		public int CaseId
		{
			get { return m_caseId;	}
		}
		public bool UseDentalPlanMaximums		{	get { return m_useDentalPlanMaximums; } }
		//Expose the single insurance estimators to the developer.
		public SingleInsuranceEstimator PrimaryInsEstimator {get{ return m_primaryInsEstimator;  } }
		public SingleInsuranceEstimator SecondaryInsEstimator {get{ return m_secondaryInsEstimator; } }

		//Family Benefit estimation objects exposed to the potential customer.
		public InsuranceBenefits FamilyPrimInsBenefits{get{return m_familyPrimInsBenefits; }}
		public InsuranceBenefits PatientPrimInsBenefits{get{return m_patientPrimInsBenefits; }}
		public InsuranceBenefits PatientSecondaryInsBenefits{get{return m_patientSecondaryInsBenefits; }}
		public InsuranceBenefits FamilySecondaryInsBenefits{get{return m_familySecondaryInsBenefits; }}

		// if false, Insurance estimations will be calculated for 'Procedures' and PlannedProcedures,
		// else the estimations will be calculated for Procedures only. The default is to
		// calculate for both kinds of procedures - true.
		// NOTE. This is a LIMITED ACCESS property, mainly for the use of GetCaseProcedures.
		internal bool CalculateTxPlanProcedures		{	get { return m_CalculateTxPlanProcedures; }	}

		public decimal GetPrimaryInsEstimate(int procedureId)
		{
			decimal Estimate = 0;
			decimal ProcedureAmount = 0;
			ProcedureEstData estimateData = null; 

			if(this.m_primaryInsEstimator!=null)
			{
				bool thisYear;

				estimateData = this.m_primaryInsEstimator.GetProcedureEstimateData(procedureId,out thisYear);
				Estimate = estimateData.Estimate;
				ProcedureAmount = estimateData.ProcedureAmount;
				
				//Obey principle #7 GUE specification. Customer shouldn't recieve estimate > charges
				if(Estimate>ProcedureAmount)
				{
					Estimate = ProcedureAmount;
				}
			}
			return Estimate;
		}
		/// <summary>
		///	Gets the secondary estimate for a given procedure id.
		/// </summary>
		/// <param name="procedureId">The id of the procedure to return a secondary estimate for.</param>
		/// <returns>potential secondary insurance reimbursement for a given procedure id.</returns>
		public decimal GetSecondaryInsEstimate(int procedureId)
		{
			// Returns 0 when there is no secondary insurance.
			decimal Estimate = 0;
			decimal PrimaryEstimate = 0;
			decimal ProcedureAmount = 0;
			decimal TotalAmount = 0;
			ProcedureEstData estimateData = null; 
			
			if(this.m_secondaryInsEstimator!=null)
			{
				bool thisYear;

				decimal SecondaryEstimate;
				decimal SecondaryAmount;

				// Without a primary, the primary estimate and charge stay 0, so only the
				// secondary's own cap applies.
				if(this.m_primaryInsEstimator!=null)
				{
					estimateData = this.m_primaryInsEstimator.GetProcedureEstimateData(procedureId,out thisYear);
					PrimaryEstimate = estimateData.Estimate;
					ProcedureAmount = estimateData.ProcedureAmount;
					
					//Obey principle #7 GUE specification. Customer shouldn't recieve estimate > charges
					if(PrimaryEstimate>ProcedureAmount)
					{
						PrimaryEstimate=ProcedureAmount;
					}
				}

				//WinER 7.4.0.25 bug where the Primary procedure estimate is greater than the charge
				estimateData = this.m_secondaryInsEstimator.GetProcedureEstimateData(procedureId,out thisYear);
				SecondaryEstimate = estimateData.Estimate;
				SecondaryAmount = estimateData.ProcedureAmount;
				//Obey principle #7 GUE specification. Customer shouldn't recieve estimate > charges
				if(SecondaryEstimate>SecondaryAmount)
				{
					SecondaryEstimate = SecondaryAmount;
				}
                //protect from the fact that primary/secondary procedure amounts could be different
				if(ProcedureAmount>SecondaryAmount)
				{
					SecondaryAmount = ProcedureAmount;
				}
				// Primary plus secondary may not exceed the charge. Example: charge 100, primary
				// 80, secondary 50 gives 130, so the secondary pays 20. The primary is capped at a
				// charge no greater than this ceiling, so the result is never negative.
				if((PrimaryEstimate+SecondaryEstimate)>SecondaryAmount)
				{
					Estimate = SecondaryAmount - PrimaryEstimate;
				}
				else
				{
					Estimate = SecondaryEstimate;
				}
			}
			return Estimate;
		}
		/// <summary>
		///	Returns the deductible amount remaining to be paid before the procedure is covered
		///	by this insurance for this year.
		/// </summary>
		public decimal GetPrimaryDeductible(int procedureId)
		{
			decimal Deductible = 0;
			ProcedureEstData estimateData = null; 

			// Returns 0 when there is no primary insurance.
			if(this.m_primaryInsEstimator!=null)
			{
				bool thisYear;

				estimateData = this.m_primaryInsEstimator.GetProcedureEstimateData(procedureId,out thisYear);
				Deductible = estimateData.Deductible;
			}
			return Deductible;
		}
		/// <summary>
		///	Returns the deductible amount remaining to be paid before the procedure is covered
		///	by this insurance for this year.
		/// </summary>
		public decimal GetSecondaryDeductible(int procedureId)
		{
			decimal Deductible = 0;
			ProcedureEstData estimateData = null; 

			if(this.m_secondaryInsEstimator!=null)
			{
				bool thisYear;

				estimateData = this.m_secondaryInsEstimator.GetProcedureEstimateData(procedureId,out thisYear);
				Deductible = estimateData.Deductible;
			}
			return Deductible;
		}
		/// <summary>
		///	This function counts benefits cumulatively for a list of procedure ids. This function is useful
		///	for cases estimation and therefore it returns estimates for this year exclusively.
		///	If a procedure id given to input isn't in the list of procedure ids, there won't be a match
		///	so you would get an erroneous calculation.
		/// </summary>
		public ProcedureEstData GetMultipleProcedureEstimates(ArrayList procedureIDs, bool primaryIns)
		{
			ProcedureEstData multipleProcedureEstData = null;

			decimal Estimate = 0;
			decimal Deductible = 0;
			decimal ProcedureAmount = 0;
			bool thisYear = false;
			int i;
			int procedureId;

			// With no primary insurance, every total stays 0, even for the secondary.
			if(this.m_primaryInsEstimator!=null)
			{	
				for(i=0; i<procedureIDs.Count; i++)
				{
					// Each item must be a boxed int, or the cast throws.
					procedureId = (int) procedureIDs[i];

					multipleProcedureEstData = this.m_primaryInsEstimator.GetProcedureEstimateData(procedureId,out thisYear);
					
					// The charge total always comes from the primary's procedure data, even when
					// secondary estimates are summed.
					ProcedureAmount = ProcedureAmount + multipleProcedureEstData.ProcedureAmount;

					if(primaryIns)
					{
						// Each estimate goes through the capped per-procedure getters, so every
						// procedure is limited to its own charge before summing.
						Estimate = Estimate + this.GetPrimaryInsEstimate((int) procedureIDs[i]);
						Deductible = Deductible + this.GetPrimaryDeductible((int) procedureIDs[i]);
					}
					else
					{
						Estimate = Estimate + this.GetSecondaryInsEstimate((int) procedureIDs[i]);
						Deductible = Deductible + this.GetSecondaryDeductible((int) procedureIDs[i]);
					}
				}
			}

			thisYear = true; //ProcedureEstData needs this so we need to give something to the constructor.
			// Ids 0 mark a combined total rather than a single procedure or patient.
			multipleProcedureEstData = new ProcedureEstData(0,0,Estimate,ProcedureAmount,Deductible,thisYear);
			return multipleProcedureEstData;
		}
		/// <summary>
		///	Returns the procedures of a case as computed by the primary insurance estimator,
		///	or null when there is no primary insurance.
		/// </summary>
		public System.Collections.ArrayList GetCaseProcedures(int CaseId)
		{
			if(this.m_primaryInsEstimator!=null)
			{
				return this.m_primaryInsEstimator.GetCaseProcedures(CaseId);
			}
			return null;
		}
		public bool HasPrimaryInsurance()
		{
			bool hasPrimaryInsurance = false;
			if(this.m_primaryInsEstimator!=null)
			{
				hasPrimaryInsurance = true;
			}	
			return hasPrimaryInsurance;
		}
		public bool HasSecondaryInsurance()
		{
			bool hasSecondaryInsurance = false;
			if(this.m_secondaryInsEstimator!=null)
			{
				hasSecondaryInsurance = true;
			}	
			return hasSecondaryInsurance;
		}
	}//InsuranceEstimator
}//Rallato.Guestimate
