using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using Rallato.Common;
using Rallato.Common.Progress;
using Rallato.Common.Mouth;
using Rallato.Common.Claims;
using Rallato.Common.Referral;
using Rallato.POAssist.DTOObjects;
using System.Reflection;
using Rallato.Common.Helpers;
using Rallato.PORep;
using ESurfaceRestorationFlags = Rallato.PORep.Progress.SurfaceRestorationFlags;
namespace Rallato.POAssist.Progress.Items
{
	public class ProcedureContainer : IProgressItemContainer, IPatientRelatedDBAware, Rallato.PORep.Finance.IFinanceData, Account.ILedgerTransaction, IClaimProcedureContainer
	{

		private Rallato.PORep.Progress.ProcedureRecord _procedure;
		private Rallato.PORep.ProcedureCodeRecord _procedureCode;
		private Rallato.PORep.Progress.MedicalLogRecord _medicalLog;
		private EClaimInsType _insType;

		public ProcedureContainer(Rallato.PORep.Progress.ProcedureRecord proc, EClaimInsType claimType = EClaimInsType.Dental)
		{
			_procedure = proc;
			_insType = claimType;
		}

		[Obsolete("Included for XML serialization Do not use")]
		public ProcedureContainer()
		{
			_procedure = new Rallato.PORep.Progress.ProcedureRecord();
		}

		public int PatientId
		{
			get { return _procedure.PatientId; }
			set { _procedure.PatientId = value; }
		}

		public int ProcedureId
		{
			get { return _procedure.ProcedureId; }
			set { _procedure.ProcedureId = value; }
		}

		public int GuarantorId
		{
			get { return _procedure.GuarantorId; }
			set { _procedure.GuarantorId = value; }
		}

		public enum EInvalidateConditionResult
		{
			Sucess,
			UndefinedError,
			NotACondition,
			InvalidDate,
			AlreadyInvalidated,
			OperationCanceled,
			// The change-history procedure could not be written.
			ChangeHistoryProcFail,

			// The names the progress notes use.
			Success = Sucess,
			Unknown = UndefinedError,
			DateBeforeCondDate = InvalidDate
		}

		/// <summary>
		/// This function corrects conflicting calls to change the status, and is the
		/// preferred way to change status.
		/// THIS WILL NOT UPDATE THE DB AUTOMATICALLY.
		/// </summary>
		/// <param name="status">Status to change to.</param>
		/// <returns>Result of operation. Result is failure if there is an unexpected value.</returns>
		public DBOpResult UpdateChartStatus(Persist.Common.IConnection con, EChartStatus status,  Patient patient, bool fromAppointment)
		{
			DBOpResult result = new DBOpResult(EDBResult.Success);
			if (status != _procedure.ChartStatus)
			{
				switch (status)
				{
					// Conditions are not billed, so the amount is forced to 0 before saving.
					case EChartStatus.ChartStatusConditionComplete:
					case EChartStatus.ChartStatusConditionExisting:
						// not billable to the person, so set amount to 0
						_procedure.Amount = 0;
						_procedure.ChartStatus = status;
						result = DbUpdate(con, patient, false);
						break;
					case EChartStatus.ChartStatusTreatmentComplete:
						// A completed procedure is priced only when it has no amount and is not
						// coming from a treatment-plan status, so a planned fee is kept.
						if (0 == _procedure.Amount && !IsTreatementPlanned)
						{
							CalculateAmount(patient);
						}
						result = SetStatusToComplete(con, patient, fromAppointment);
						break;
					case EChartStatus.ChartStatusTreatmentCurrentNew:
					case EChartStatus.ChartStatusTreatmentNewAlternative:
					case EChartStatus.ChartStatusTreatmentRejected:
					case EChartStatus.ChartStatusTreatmentCisNotls:
						// Only zero amounts are priced, and a procedure leaving complete keeps the
						// amount it was charged.
						if (0 == _procedure.Amount && _procedure.ChartStatus != EChartStatus.ChartStatusTreatmentComplete)
						{
							CalculateAmount(patient);
						}

						_procedure.ChartStatus = status;
						// Must run before DbUpdate so that the case id and position are saved
						// together with the new status.
						AssignProcToDefaultTxCase(con,patient);
						result = DbUpdate(con, patient);
						break;
					case EChartStatus.ChartStatusCondition:
					case EChartStatus.ChartStatusLegacyCondition:
					case EChartStatus.ChartStatusDiagCase:
						_procedure.Amount = 0;
						_procedure.ChartStatus = status;
						result = DbUpdate(con, patient);
						break;
					default:
						result.Result = EDBResult.GenericOperationFailure;
						Console.WriteLine("Unexpected type encountered in ProcedureContianer.UpdateChartStatus");
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// returns or sets Chartstatus for procedures
		/// </summary>
		public EChartStatus ChartStatus { get { return _procedure.ChartStatus; } internal set { _procedure.ChartStatus = value; } }
        
		public EPreAuthStatus PreAuthStatus
		{
			get
			{
				// Dental and dental-all claims read the procedure record. Every other claim type
				// reads the medical log, which may trigger a database load.
				if(this.isDental())
					return _procedure.AuthStatus;
				else
					return MedicalLog.AuthStatus;
			}
			set
			{
				if (this.isDental())
					_procedure.AuthStatus = value;
				else
					MedicalLog.AuthStatus = value;
			}
		}

		/// <summary>
		/// Gets or sets the Date
		/// </summary>
		public DateTime Date { get { return _procedure.Date; } set { _procedure.Date = value; } }

		/// <summary>
		/// Gets or sets the procedure code id
		/// </summary>
		public int ProcedureCodeId { get { return _procedure.ProcCodeId; } set { _procedure.ProcCodeId = value; } }

		/// <summary>
		/// Consultant lab Fee
		/// </summary>
		public decimal LabFee2 { get { return _procedure.LabFee2; } set { _procedure.LabFee2 = value; } }

		/// <summary>
		/// Changes the ADA code for tax codes
		/// </summary>
		/// <param name="newAdaCode">The ADA Code</param>
		public void ChangeProcAdaCodeForTaxCodes(string newAdaCode)
		{
			this.ProcedureCode.ADACode = newAdaCode; //this is so when updated the correct ADA code adheres 
		}

		/// <summary>
		/// Gets or sets the CDALabCode2
		/// </summary>
		public ECDALabCode CDALabCode2 { get { return _procedure.CDALabCode2; } set { _procedure.CDALabCode2 = value; } }

		/// <summary>
		/// Gets or sets the PreAuthId
		/// </summary>
		public int PreAuthId
		{
			get
			{
				if (this.isDental())
					return _procedure.PreAuthId;
				else
					return MedicalLog.PreAuthId;
			}
			set
			{
				if (this.isDental())
					_procedure.PreAuthId = value;
				else
					MedicalLog.PreAuthId = value;
			}
		}

		/// <summary>
		/// Gets if procedure is associated with a claim.  Dependent objects (secondary claim) should
		/// never be attached.  
		/// </summary>
		public bool IsAttachedToClaim { get { return this.ClaimId != 0; } }

		/// <summary>
		/// Gets or sets the ClaimId for this procedure
		/// </summary>
		public int ClaimId { get { return _procedure.ClaimId; } set { _procedure.ClaimId = value; } }

		/// <summary>
		/// Gets or sets TxCaseVistNumber
		/// </summary>
		public short TxCaseVistNumber { get { return _procedure.TxCaseVistNumber; } set { _procedure.TxCaseVistNumber = (byte)value; } }

		/// <summary>
		/// Gets ProviderId
		/// </summary>
		public string ProviderId { get { return _procedure.ProviderId; } internal set { _procedure.ProviderId = value; } }

		/// <summary>
		/// Sets ProviderId or NewProcedure
		/// </summary>
		public bool SetProviderIdForNewProcedure(string providerId)
		{
			bool result = false;
			// A provider can be assigned this way only before the first insert, when ProcedureId
			// is still 0.
			if (this._procedure.ProcedureId == 0)
			{
				this._procedure.ProviderId = providerId;
				result = true;
			}

			return result;
		}


		/// <summary>
		/// Gets or sets whether this is an archived record
		/// </summary>
		public bool History { get { return _procedure.History; } set { _procedure.History = value; } }

		/// <summary>
		/// Gets or sets the SecAuthStatus.
		/// </summary>
		public EPreAuthStatus SecPreAuthStatus
		{
			get
			{
				if (this.isDental())
					return _procedure.AuthStatus2;
				else
					return MedicalLog.AuthStatus2;
			}
			set
			{
				if (this.isDental())
					_procedure.AuthStatus2 = value;
				else
					MedicalLog.AuthStatus2 = value;
			}
		}

		/// <summary>
		/// Gets or sets total amount for procedure.
		/// </summary>
		public decimal Amount { get { return _procedure.Amount; } set { _procedure.Amount = value; } }

		/// <summary>
		/// Gets or sets the Primary insurance paid amount
		/// </summary>
		public decimal PrimInsurancePaidAmount 
		{ 
			get
			{
				if(this.isDental())
					return _procedure.PrInsPaidAmt;
				else
					return MedicalLog.PrInsPaidAmt;
			} 
			set
			{
				if (this.isDental())
					_procedure.PrInsPaidAmt = value;
				else
					MedicalLog.PrInsPaidAmt = value;
			}
		}

		/// <summary>
		/// Gets or sets the SecInsPaidAmount.
		/// </summary>
		public decimal SecInsPaidAmount 
		{
			get
			{
				if(this.isDental())
					return _procedure.ScInsPaidAmt;
				else
					return MedicalLog.ScInsPaidAmt;
			} 
			set
			{
				if (this.isDental())
					_procedure.ScInsPaidAmt = value;
				else
					MedicalLog.ScInsPaidAmt = value;
			}
		}

		/// <summary>
		/// Gets or sets the PrimPreAuthAmount.
		/// </summary>
		public decimal PrimPreAuthAmount 
		{ 
			get
			{
				if(this.isDental())
					return _procedure.PrPreAuthAmt;
				else
					return MedicalLog.PrPreAuthAmt;
			} 
			set
			{
				if (this.isDental())
					_procedure.PrPreAuthAmt = value;
				else
					MedicalLog.PrPreAuthAmt = value;
			}
		}

		/// <summary>
		/// Gets or sets the date the record was created
		/// </summary>
		public DateTime CreateDate { get { return _procedure.CreateDate; } set { _procedure.CreateDate = value; } }

		/// <summary>
		/// Gets or sets the ScPreAuthAmount.
		/// </summary>
		public decimal ScPreAuthAmount 
		{
			get
			{
				if(this.isDental())
					return _procedure.ScPreAuthAmount;
				else
					return MedicalLog.ScPreAuthAmount;
			} 
			set
			{
				if (this.isDental())
					_procedure.ScPreAuthAmount = value;
				else
					MedicalLog.ScPreAuthAmount = value;
			}
		}

		/// <summary>
		/// Gets if a procedure has been invalidated.
		/// </summary>
		public bool IsInvalidated
		{
			get
			{
				// A procedure counts as invalidated in two ways: a condition with a TpDate set, or
				// a completed history record with PaintFlag set.
				if (_procedure.ChartStatus == EChartStatus.ChartStatusCondition
					&& _procedure.TpDate != DateTime.MinValue)
				{
					return true;
				}
				else if (_procedure.ChartStatus == EChartStatus.ChartStatusTreatmentComplete
					&& _procedure.History
					&& _procedure.PaintFlag)
				{
					return true;
				}
				else
					return false;
			}
		}

		/// <summary>
		/// Gets or sets the MaterialCost.
		/// </summary>
		public decimal MaterialCost { get { return _procedure.MaterialCost; } set { _procedure.MaterialCost = value; } }

		/// <summary>
		/// Gets or sets the LabExpense.
		/// </summary>
		public decimal LabExpense { get { return _procedure.LabExpense; } set { _procedure.LabExpense = value; } }

		/// <summary>
		/// Gets or sets the CDA Reason code for this procedure
		/// </summary>
		public ECDAReason CDAReason { get { return _procedure.CDAReason; } set { _procedure.CDAReason = value; } }

		/// <summary>
		/// Gets or sets the CDA Lab Code for this procedure
		/// </summary>
		public ECDALabCode CDALabCode { get { return _procedure.CDALabCode; } set { _procedure.CDALabCode = value; } }

		/// <summary>
		/// Gets or sets the range start
		/// </summary>
		public ERallatoToothNumber RangeStart { get { return _procedure.RangeStart; } set { _procedure.RangeStart = value; } }

		/// <summary>
		/// Gets or sets the range ending
		/// </summary>
		public ERallatoToothNumber RangeEnd { get { return _procedure.RangeEnd; } set { _procedure.RangeEnd = value; } }

		/// <summary>
		/// Puts every tooth from starting to ending into addToMe, in ascending order. The ends are
		/// swapped first when they arrive reversed. A tooth already in the list is skipped, so
		/// overlapping ranges add each tooth only once.
		/// </summary>
		private void AddTeethInRange(ref ArrayList addToMe, ERallatoToothNumber starting, ERallatoToothNumber ending)
		{
			ERallatoToothNumber temp;
			if (starting > ending )
			{
				temp = starting;
				starting = ending;
				ending = temp;
			}

			// Steps one tooth-number value at a time, so a start of 3 and an end of 6 adds 3, 4, 5
			// and 6.
			for (temp = starting; temp <= ending; temp+= ((short)1))
			{
				if (!addToMe.Contains(temp))
					addToMe.Add(temp);
			}
		}
		/// <summary>
		/// Returns all the affected teeth based on ManuallySelectedSurface  or
		/// RangeStart and RangeEnd properties of the ProcedureRecord
		/// </summary>
		public ERallatoToothNumber[] AffectedTeeth
		{
			get
			{
				ArrayList addToMe = new ArrayList();
				try
				{
					ERallatoToothNumber currentStartTooth = RangeStart;
					ERallatoToothNumber currentEndTooth = RangeEnd;
					// in case of BITEWING FULL MOUTH we have separate toothnumbers in multiple clusters in surface property.
					if (this.ProcedureCode.TreatmentArea == EProcedureTreatmentArea.FullMouth && this.ProcedureCode.AdditionalCodesFlag == EAdditionalCodesFlag.Bitewings
						&& this._procedure.Surface != null && this._procedure.Surface.Length > 0)
					{
						// Surface holds the bitewing ranges as pairs of characters, each character
						// cast to a tooth number (start, end, start, end...). When the length is
						// odd, the last start is paired with RangeEnd.
						int surfaceIndex = 0;
						char[] arrSurfaces = this._procedure.Surface.ToCharArray();

						if (this._procedure.Surface != null && this._procedure.Surface.Length > 0)
						{
							for (; surfaceIndex < this._procedure.Surface.Length; surfaceIndex += 2)
							{
								currentStartTooth = (ERallatoToothNumber)arrSurfaces[surfaceIndex];

								if ((surfaceIndex + 1) < this._procedure.Surface.Length)
									currentEndTooth = (ERallatoToothNumber)arrSurfaces[surfaceIndex + 1];
								else
									currentEndTooth = RangeEnd;

								AddTeethInRange(ref addToMe, currentStartTooth, currentEndTooth);

							}
						}
					}
					else // for normal cases sequential addition in loop is performed
					{
						AddTeethInRange(ref addToMe, currentStartTooth, currentEndTooth);
					}

				}
				catch (Exception E)
				{
					Console.WriteLine("Error getting AffectedTeeth in ProcedureContainer: " + E.Message);
					// Do not return NULL or Array.Empty cause client code will NRE!!!!
				}

				// Any exception leaves addToMe partly filled or empty, but a real array is still
				// returned, so callers never get null.
				return (ERallatoToothNumber[])addToMe.ToArray(typeof(ERallatoToothNumber));
			}
			set
			{
				// save in surface...
				ArrayList updThis = new ArrayList(value);
				// Sorting is needed because the run grouping below only joins neighbours that are
				// already in ascending order.
				updThis.Sort();

				if (this.ProcedureCode.TreatmentArea == EProcedureTreatmentArea.FullMouth && this.ProcedureCode.AdditionalCodesFlag == EAdditionalCodesFlag.Bitewings)
				{
					int idx = 0; // this is the index from the original list 'updThis'

					if (updThis.Count >= 1)
					{
						this._procedure.Surface = String.Empty;
						string tempStr;

						while (idx < updThis.Count)
						{
							ERallatoToothNumber start, end;
							start = end = (ERallatoToothNumber)updThis[idx++];
							// line below increments both "end" and "idx" in the correct parallel
							for (; idx < updThis.Count && ((short)((ERallatoToothNumber)updThis[idx]) == ((short)end) + 1); end = (ERallatoToothNumber)updThis[idx], idx++);

							tempStr = ((char)start).ToString();
							this._procedure.Surface += tempStr;
							tempStr = ((char)end).ToString();
							this._procedure.Surface += tempStr;
						}

					}
				}
				else
				{
					// For other procedures only the lowest and highest teeth are kept, so any gaps
					// in the selection are lost. An empty selection leaves the range unchanged.
					if (updThis.Count > 0)
					{
						_procedure.RangeStart = (ERallatoToothNumber)updThis[0];
						_procedure.RangeEnd = (ERallatoToothNumber)updThis[updThis.Count - 1];
					}
				}
			}
		}

		/// <summary>
		/// Keeps the first occurrence of each character in order, so "MMOD" becomes "MOD".
		/// </summary>
		private string RemoveDuplicateChars(string text)
		{
			string tempText = string.Empty;
			foreach (char value in text)
			{
				if (tempText.IndexOf(value) == -1)
				{
					tempText = string.Format("{0}{1}", tempText, value);
				}
			}
			return tempText;
		}

		/// <summary>
		/// Returns the surfaces as an OMDBLF string. If the string only contains 'M' or 'D'
		/// they will appear as part of the array.
		/// </summary>
		public string SurfaceActualData
		{
			get
			{
                if (this.ProcedureCode.TreatmentArea == EProcedureTreatmentArea.FullMouth)
                    return string.Empty;

                return this._procedure.Surface;
            }
			set
			{
				string surface;
				// Occlusal and buccal letters depend on the tooth of RangeStart. Incisors use
				// I/F and the other teeth O/B, so "MOB" on an incisor is stored as "MIF".
				if (MouthEnumExtensionHelper.MouthPosition(MouthEnumExtensionHelper.ToothPosition(this._procedure.RangeStart)) == EMouthPosition.Maxilla)
				{
					surface = value.Replace('O', 'I').Replace('B', 'F');
				}
				else
				{
					surface = value.Replace('I', 'O').Replace('F', 'B');
				}

                // Each comma-separated group is de-duplicated on its own, and empty groups are
                // dropped. For example "MMO,,DD" becomes "MO,D".
                if (surface.Length != 0)
				{
					string[] surfaceArray = surface.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					string correctlyFormated = string.Empty;
					for (int index = 0; index < surfaceArray.Length; index++)
					{
						surfaceArray[index] = this.RemoveDuplicateChars(surfaceArray[index]);
						if (index != 0)
						{
							correctlyFormated += ",";
						}
						correctlyFormated += surfaceArray[index];
					}
					surface = correctlyFormated;
				}

				this._procedure.Surface = surface;
			}
		}

		/// <summary>
		/// Returns the surfaces as an OMDBLF string. If the string only contains 'M' or 'D'
		/// they will appear as part of the array.
		/// </summary>
		public string Surface
		{
			get
			{
                if (this.ProcedureCode.TreatmentArea == EProcedureTreatmentArea.ToothBased)
                    return this.SurfaceActualData;

                return string.Empty;
            }
		}

		/// <summary>
		/// Gets or sets the Whether the procedure involves the Mesial surface of the tooth.
		/// </summary>
		public short Mesial { get { return _procedure.Mesial; } set { _procedure.Mesial = (byte)value; } }

		/// <summary>
		/// Gets or sets the Whether the procedure involves the Occlusal surface of the tooth.
		/// </summary>
		public bool Occlusal { get { return _procedure.Occlusal; } set { _procedure.Occlusal = value; } }

		/// <summary>
		/// Gets or sets the Whether the procedure involves the Distal surface of the tooth.
		/// </summary>
		public bool Distal { get { return _procedure.Distal; } set { _procedure.Distal = value; } }

		/// <summary>
		/// Gets or sets the Whether the procedure involves the Lingual surface of the tooth.
		/// </summary>
		public bool Lingual { get { return _procedure.Lingual; } set { _procedure.Lingual = value; } }

		/// <summary>
		/// Gets or sets the Whether the procedure involves the Facial surface of the tooth.
		/// </summary>
		public bool Facial { get { return _procedure.Facial; } set { _procedure.Facial = value; } }

		/// <summary>
		/// Gets whether this is existing work
		/// </summary>
		public bool IsExistingWork { get { return _procedure.IsExistingWork; } }

		/// <summary>
		/// Gets or sets wether the procedure involves Class five of the tooth.
		/// </summary>
		public bool ClassFive { get { return _procedure.ClassFive; } set { _procedure.ClassFive = value; } }

		/// <summary>
		/// Gets or sets the treatment plan date.
		/// </summary>
		public DateTime TpDate { get { return _procedure.TpDate.Date; } set { _procedure.TpDate = value; } }

		/// <summary>
		/// Returns if this ProcedureContainer object contains an associated M/E Code.  TRUE means
		/// it is in fact a M/E code. False otherwise.
		/// </summary>
		public bool ProcHasMedXCode
		{
			get
			{
				return (!this.IsExistingWork && _procedure.ProcHasMedXCode);
			}
			set
			{
				_procedure.ProcHasMedXCode = value;
			}
		}

		/// <summary>
		/// Gets or sets the surface restoration customization flags
		/// </summary>
		/// <remarks>
		/// This property will simply be blown off for any procedure that has an
		/// incisor in the range start...
		/// </remarks>
		public ESurfaceRestorationFlags SurfaceRestorationCustomizationFlags
		{
			get { return this._procedure.SurfaceRestorationFlags; }
			set
			{
				// For incisors, the bits in the fixed mask are removed before storing. All other
				// teeth keep every flag.
				if (MouthEnumExtensionHelper.IsIncisor(RangeStart))
				{
					// incisors - nerve/abutment whatever will not be remembered...
					this._procedure.SurfaceRestorationFlags = value & (~((ESurfaceRestorationFlags)963));
				}
				else
				{
					this._procedure.SurfaceRestorationFlags = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets if the procedure should be billed to the insurance
		/// </summary>
		public bool DonotBillToInsurance { get { return _procedure.DonotBillIns; } set { _procedure.DonotBillIns = value; } }

		/// <summary>
		/// Gets or sets whether the last visit date should not be set
		/// </summary>
		public bool DoNotSetLastVisit { get { return _procedure.DoNotSetLastVisit; } set { _procedure.DoNotSetLastVisit = value; } }

		/// <summary>
		/// Returns true if this object should have it's financial records inserted with the Diagnostic bit set.
		/// False favors the non-diagnostic financial records
		/// </summary>
		public bool Diagnostic { get { return _procedure.Diagnostic; } set { _procedure.Diagnostic = value; } }

		/// <summary>
		/// Gets or sets the ReferralId required for referrals
		/// </summary>
		public int ReferralId { get { return (_procedure.ReferralId); } set { _procedure.ReferralId = value; } }

		/// <summary>
		/// gets or sets the provider referral type required for referrals
		/// </summary>
		public EProviderReferralType ReferralType { get { return _procedure.ReferralType; } set { _procedure.ReferralType = value; } }

		/// <summary>
		/// Gets or sets the TxCaseId for a procedure being assigned to a TxCase
		/// </summary>
		public int TxCaseId
		{
			get { return _procedure.TxCaseId; }
			set
			{
				if (_procedure.TxCaseId != value)
					_procedure.TxCaseId = value;
			}
		}

		/// <summary>
		/// Returns the color of the box for the procedures visit number
		/// </summary>
		public System.Drawing.Color TxCaseVisitColor
		{
			get { return Progress.TxCases.Helpers.GetCaseVisitColor(this.TxCaseVistNumber); }
		}

		/// <summary>
		/// Gets or sets the case position of a visit
		/// </summary>
		public short TxCasePosition
		{
			get { return _procedure.TxCasePosition; }
			set { _procedure.TxCasePosition = value; }
		}

		/// <summary>
		/// Gets or sets the WorkStartAndCompleteDatesRequired flag, indicating whether the user should enter the work start and completed dates for this procedure.
		/// </summary>
		public bool WorkStartAndCompleteDatesRequired
		{
			get { return (_procedure.WorkStartAndCompleteDatesRequired == 1); }
			set { _procedure.WorkStartAndCompleteDatesRequired = (byte)(value ? 1 : 0); }
		}

		/// <summary>
		/// Gets or sets the WorkStartedDate.
		/// </summary>
		public System.DateTime WorkStartedDate
		{
			get
			{
				return _procedure.WorkStartedDate;
			}
			set
			{
				_procedure.WorkStartedDate = value;
			}
		}

		/// <summary>
		/// Gets or sets the WorkCompletedDate.
		/// </summary>
		public System.DateTime WorkCompletedDate
		{
			get
			{
				return _procedure.WorkCompletedDate;
			}
			set
			{
				_procedure.WorkCompletedDate = value;
			}
		}

		/// <summary>
		/// Gets the procedur record. DO NOT USE, made publicily without careful review
		/// </summary>
		public Rallato.PORep.Progress.ProcedureRecord Procedure { get { return _procedure; } }
		public IClaimProcedure ClaimProcedure { get { return _procedure; } }

		#region Pat relational aware
		public DBOpResult DbAdd(Patient patient)
		{
			return DbAdd(null, patient, patient.PrimaryProviderId);
		}

		/// <summary>Adds the procedure under the given provider (the chart's treating provider).</summary>
		public DBOpResult DbAdd(Patient patient, string providerId)
		{
			return DbAdd(null, patient, providerId);
		}

		public DBOpResult DbAdd(Persist.Common.IConnection con, Patient patient, string providerId, bool updateAmount = true)
		{
			DBOpResult returnValue = Validate(EValidationOperation.AddRecord, patient);

			if  (returnValue.Result == EDBResult.Success)
			{
				// Stops the add when the patient record has changed elsewhere since it was loaded.
				var validPatient = patient.IsPatientStillValid(con);
				if ( validPatient != Patient.EPatientValidStatus.IsStillValidPatient)
				{
					returnValue.Result = EDBResult.ValidationFailedWithInfo;
					returnValue.AdditionalInformation = EDBAdditionalInformation.InvalidPatient;
					returnValue.AdditionalInfoText = "The patient has been changed on another machine, the procedure may not be updated.";
				}
				else
				{
					// When no connection is passed in, this method opens one, commits on Success
					// or SuccessWithInfo, rolls back otherwise, and closes it. A connection passed
					// in by the caller is left open and uncommitted.
					Persist.Common.IConnection useCon = (con != null) ? con : Persist.Core.Manager.GetNewConnection();

					if (con == null) useCon.Open(true);

					returnValue = this.InsertNewProcedure(useCon, patient, providerId, updateAmount);

					if (con == null)
					{
						if (returnValue.Result == EDBResult.Success || returnValue.Result == EDBResult.SuccessWithInfo) useCon.Commit(); 
						else useCon.Rollback();
						useCon.Close();
					}
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Adds to the database using the stored procedure call.
		/// </summary>
		/// <param name="con"></param>
		/// <param name="XML"></param>
		/// <returns></returns>
		public static DBOpResult AddUsingXML(Persist.Common.IConnection con,  Patient patient, String XML)
		{
			var returnValue = new DBOpResult(EDBResult.GenericOperationFailure);

			try
			{
				var useCon = (con == null) ? Persist.Core.Manager.GetNewConnection() : con;

				var param = new Persist.Common.SPParamTuple[] 
				   {
					 new Persist.Common.SPParamTuple("@ProcXML", XML),
					 new Persist.Common.SPParamTuple("@Note", ""),
					 new Persist.Common.SPParamTuple("@InternationalTooth", RallatoSysCache.Practice.ToothNumberingSystem)
				   };

				// The stored procedure returns the new procedure id. A result of 0 leaves the
				// result as GenericOperationFailure.
				var procId = (int)useCon.ExecuteSQLScalarQuery("call admin.p_sp_addpatientprocedure(?,?,?)", param);

				if (procId != 0)
				{
					// Runs on the same connection so that the note is written in the same
					// transaction as the insert.
					CreateClinicalNoteIfNeeded(useCon, procId, patient, true);
					
					returnValue.Result = EDBResult.SuccessWithInfo;
					returnValue.AdditionalInformation = EDBAdditionalInformation.ReturnIDIncluded;
					returnValue.ReturnId = procId;
				}
			}
			catch (Exception E)
			{
				// Database exceptions that expose ErrorNumber have that number added to the
				// message. Other exceptions report only their message.
				PropertyInfo err = E.GetType().GetProperty("ErrorNumber");
				if (err != null)
				{
					// CONVERSION TO TRAP THE MESSAGE BEING GENERATED STORED PROCEDURE
					returnValue.AdditionalInfoText = ("Error " + err.GetValue(E, null).ToString() + ": " + E.Message);
				}
				else
					returnValue.AdditionalInfoText = E.Message;

				Console.WriteLine("Error adding procedure : " + returnValue.AdditionalInfoText + " ");
			}

			return returnValue;
		}

		private static ProcedureContainer CreateClinicalNoteIfNeeded(Persist.Common.IConnection useCon, int procedureId, Patient patient, bool isAdd)
		{
			var pc = new ProcedureContainer(new Rallato.PORep.Progress.ProcedureRecord(useCon, procedureId, true), EClaimInsType.Dental);

			// Uses the caller's patient when the ids match. Otherwise a separate Patient is built
			// for the owner of the procedure.
			var backingPatient = pc.PatientId == patient.PatientId ? patient : new Patient(pc.PatientId);

			// A clinical note is written only for completed procedures whose code copies its note
			// to the clinical note, and only when the code's note text is not blank.
			if (pc.ChartStatus == EChartStatus.ChartStatusTreatmentComplete
				&& pc.ProcedureCode.CopyNoteTo == ECopyProcedureCodeNoteTo.ProcedureNoteToClinicalNote)
			{
				// if a clinical note text exists, then append this as a new clinical note and save to db
				var noteRecord = new Rallato.PORep.FullNotesRecord((byte)4, pc.ProcedureCodeId);
				if (!string.IsNullOrWhiteSpace(noteRecord.Notetext))
				{
					string clinicalNoteText = BuildClinicalNoteTextFromContainer(pc, noteRecord.Notetext);
					
					// use the current open connection
					var result = backingPatient.Progress.Items.AppendToTodaysClinicalNote((Persist.Core.Connection)useCon, pc.ProviderId, clinicalNoteText);
					if (result.Result != EDBResult.Success && result.Result != EDBResult.SuccessWithInfo)
						Console.WriteLine("There was an issue creating/saving the auto-clinical note when a procedure was posted.");
				}
			}

			// add it to the progress item collection without calls to DB
			if (isAdd)
				backingPatient.Progress.Items.Add(pc);
			
			return pc;
		}

		/// <summary>
		/// Builds the clinical note text from the tooth, surface or area of the procedure
		/// followed by the procedure code note.
		/// </summary>
		/// <param name="notetext">clinical notetext that we need to modify based on procedure note</param>
		/// <returns>replacement clinical notetext string</returns>
		private static string BuildClinicalNoteTextFromContainer(ProcedureContainer proc, string notetext)
		{
			var sb = new StringBuilder();

			// Areas not listed here add no prefix; only the code note is written.
			switch (proc._procedureCode.TreatmentArea)
			{ 
				case EProcedureTreatmentArea.ToothBased:
					sb.Append("Tooth: " + proc.ToothStringActualData + " " + "Surface: " + proc.Surface + " ");
					break;
				case EProcedureTreatmentArea.Tooth:
				case EProcedureTreatmentArea.Root:
					sb.Append("Tooth: " + proc.ToothStringActualData + " ");
					break;
				case EProcedureTreatmentArea.Sextant:
					sb.Append("Sextant: " + proc.SurfaceActualData + " ");
					break;
                case EProcedureTreatmentArea.Quadrant:
                    sb.Append("Quadrant: " + proc.SurfaceActualData + " ");
                    break; 
				case EProcedureTreatmentArea.Arch:
					sb.Append("Arch: " + proc.SurfaceActualData + " ");
					break; 
			}

			sb.Append(notetext);
			return sb.ToString();
		}

		/// <summary>
		/// Updates using XML.
		/// </summary>
		/// <param name="XML"></param>
		/// <returns></returns>
		public static DBOpResult UpdateUsingXML(Persist.Common.IConnection con, Patient patient, String XML, String note)
		{
			DBOpResult returnValue = new DBOpResult(EDBResult.GenericOperationFailure);
			try
			{
                var useCon = (con == null) ? Persist.Core.Manager.GetNewConnection() : con;

                var procDTO = Rallato.POAssist.DTOObjects.BasePOAssistDTO<ProcedureContainer>.FromXML<ProcedureContainerDTO>(XML);
                // Loaded before the edit call so that proc still holds the old status for the
                // comparison below.
                var proc = new ProcedureContainer(new Rallato.PORep.Progress.ProcedureRecord(useCon, procDTO.ProcedureId), EClaimInsType.Dental);

                var param = new Persist.Common.SPParamTuple[] 
				   {
				 new Persist.Common.SPParamTuple("@ProcXML",XML),
				 new Persist.Common.SPParamTuple("@Note",note ?? string.Empty),
				 new Persist.Common.SPParamTuple("@InternationalTooth",  RallatoSysCache.Practice.ToothNumberingSystem)};

                useCon.ExecuteSQLScalarQuery("call admin.p_sp_editpatientprocedure(?,?,?)", param);

                // An auto note is written only when this edit moves the procedure into complete,
                // so re-saving a completed procedure adds no second note.
                if ((proc.ChartStatus != EChartStatus.ChartStatusTreatmentComplete) && (procDTO.ProcedureType == (int)EChartStatus.ChartStatusTreatmentComplete))
                {
                    CreateClinicalNoteIfNeeded(useCon, proc.ProcedureId, patient, false);
                }

                returnValue.Result = EDBResult.Success;
                proc.TriggerEventAndReloadOnsuccessfullUpdate(useCon, patient, returnValue);
            }
			catch (Exception E)
			{
				PropertyInfo err = E.GetType().GetProperty("ErrorNumber");
				if (err != null)
				{
					// CONVERSION TO TRAP THE MESSAGE BEING GENERATED BY STORED PROCEDURE
					returnValue.AdditionalInfoText = "Error " + Rallato.Common.Helpers.ExceptionHelper.GetFriendlyExceptionMessageWithCode(err.GetValue(E, null).ToString());
				}
				else
					returnValue.AdditionalInfoText = E.Message;

				Console.WriteLine("Error adding procedure : " + returnValue.AdditionalInfoText + " ");
			}
			return returnValue;
		}

		private static void UpdateAmountFieldBasedOnLabExpenses(ProcedureContainer pc)
		{
			// Takes the lab charges out of the gross amount before saving. For example, 500 - 80 -
			// 20 = 400. Every path that calls UpdateUsingXML applies this once, immediately before
			// building the DTO.
			pc.Amount = pc.Amount - pc.LabExpense - pc.LabFee2;
		}

        public DBOpResult DbUpdate(Patient patient, bool overrideProcFlag)
        {
            OverrideProcedureFlag = overrideProcFlag;
            return DbUpdate(null, patient, false, OverrideProcedureFlag);
        }

        public DBOpResult DbUpdate(Patient patient)
        {
            return DbUpdate(null, patient);
        }

		public DBOpResult DbUpdate(Persist.Common.IConnection con, Patient patient, bool ingnoreStoredProc = false, bool overrideProcFlag = false)
		{
			DBOpResult returnValue = Validate(EValidationOperation.UpdateRecord, patient);

			// Every update resets the override flag from the argument, so it does not carry over
			// to the next save.
			OverrideProcedureFlag = overrideProcFlag;

			if (returnValue.Result == EDBResult.Success)
			{
				var validPatient = patient.IsPatientStillValid(con);
				if (validPatient != Patient.EPatientValidStatus.IsStillValidPatient)
				{
					returnValue.Result = EDBResult.ValidationFailedWithInfo;
					returnValue.AdditionalInformation = EDBAdditionalInformation.InvalidPatient;
					returnValue.AdditionalInfoText = "The patient has been changed on another machine, the procedure may not be updated.";
				}
				else if (DoesSomeoneWantToPreventThis(patient, EPOAEventSpecifics.ExistingItemModified))
					returnValue.Result = EDBResult.OperationCanceled;
				else
				{
					// When ingnoreStoredProc is true, only the raw record is written. No lab
					// deduction, audit DTO or note is involved.
					if (!ingnoreStoredProc)
					{
						try
						{
							UpdateAmountFieldBasedOnLabExpenses(this);

							// conversion to using stored procedure update
							var procDTO = new ProcedureContainerAuditDTO(this, patient.PatientIdentifier);

                            procDTO.OverrideProcedureFlag = OverrideProcedureFlag;
                            procDTO.ExecutingUser = Shared.Legacy.Password.GetLoggedUserId();

							returnValue = ProcedureContainer.UpdateUsingXML(con, patient, procDTO.ToXML(), this.Note);
							if (returnValue.OperationSuccessful)
							{
								// Reloaded without an event, because the event is raised below.
								Reload(con, patient, false);
							}
						}
						catch (Exception E)
						{
							Console.WriteLine("Error adding procedure : " + E.Message + " ");
						}
					}
					else if (!this._procedure.Update(con))  // this only updates _procedure
					{
						returnValue.Result = EDBResult.GenericOperationFailure;
					}

					this.TriggerEventAndReloadOnsuccessfullUpdate(con, patient, returnValue);
				}
			}
			return returnValue;
		}

		private void TriggerEventAndReloadOnsuccessfullUpdate(Persist.Common.IConnection con, Patient patient, DBOpResult returnValue)
		{
			if (returnValue.Result == EDBResult.Success || returnValue.Result == EDBResult.SuccessWithInfo)
			{
				// only fire event - if the reloaded item is a copy of the original item
				if (!patient.Progress.Items.ReloadIfUpdatedContainerIsCopy(con, this))
				{
					POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
					e.ModifiedObjects = new object[] { this };
					patient.Progress.Items.OnInfoChanged(e);
				}

				// Saved only when the medical log was ever loaded.
				if (_medicalLog != null)
				{
					_medicalLog.Update(con);
				}
			}
		}

		public DBOpResult DbDelete(Patient patient)
		{
			return DbDelete(null, patient);
		}

		public DBOpResult DbDelete(Persist.Core.Connection con, Patient patient)
		{
			DBOpResult returnValue = Validate(EValidationOperation.DeleteRecord, patient);

			if (returnValue.Result == EDBResult.Success)
			{
				if (this.DoesSomeoneWantToPreventThis(patient, EPOAEventSpecifics.ExistingItemRemoved))
				{
					returnValue.Result = EDBResult.OperationCanceled;
				}
				else
				{
					// Totals feature is enabled, call the stored procedure to delete the procedure.
					if (FeatuerFlipperHelper.FeatureFlipperHelper.IsFeatureEnabled("Totals"))
					{
						if (!DeleteProcedure(con))
						{
							returnValue.Result = EDBResult.GenericOperationFailure;
						}
						else
						{
							patient.Progress.Items.Remove(this);
						}
					}
					// Totals feature is disabled, use the legacy delete
					else if (!Shared.Legacy.LegacyFuncs.DeleteProcedure(this.ProcedureId, false))
					{
						returnValue.Result = EDBResult.GenericOperationFailure;
					}
					else
					{
						patient.Progress.Items.Remove(this);
					}
				}
			}

			return returnValue;
		}

		public bool DeleteProcedure(Persist.Common.IConnection con)
		{
			Console.WriteLine("[T] Stored Procedure used to delete procedure.");
			var status = true;
			bool createConnection = false;

			// A connection opened here is closed here. A connection passed in is left open.
			if (con == null)
			{
				con = Persist.Core.Manager.GetNewConnection();
				createConnection = true;
				con.Open();
			}
			var param = new Persist.Common.SPParamTuple[] 
				   {
				 new Persist.Common.SPParamTuple("procedureId", this.ProcedureId),
				 new Persist.Common.SPParamTuple("executingUser", Shared.Legacy.Password.GetLoggedUserId()),
			 };

			try
			{
				con.ExecuteStoredProc("admin.p_sp_deletepatientprocedure", param);
			}
			catch (Exception ex)
			{
				Console.WriteLine("An error occurred deleting this procedure: " + ex.Message);
				status = false;
			}

			if (createConnection)
				con.Close();

			return status;
		}

		public DBOpResult Reload(Patient patient)
		{
			return Reload(null, patient);
		}

		public DBOpResult Reload(Persist.Common.IConnection con, Patient patient)
		{
			return Reload(con, patient, true);
		}

		public DBOpResult Reload(Persist.Common.IConnection con, Patient patient, bool fireEvent)
		{
			DBOpResult retVal = Validate(EValidationOperation.ReloadRecord, patient);
			if (retVal.Result == EDBResult.Success)
			{

				try
				{
					PORep.Progress.ProcedureRecord newProc = new PORep.Progress.ProcedureRecord();
					if (newProc.Load<PORep.Progress.ProcedureRecord>(this._procedure.ProcedureId, con))
					{
						this._procedure = newProc;
						if (_medicalLog != null)
						{
							_medicalLog = new PORep.Progress.MedicalLogRecord(this._procedure.ProcedureId);
						}

						if (fireEvent)
						{
							POAEventArgs e = new POAEventArgs(EInfoChangedReason.ObjectRefreshed, EPOAEventSpecifics.ExistingItemModified);
							e.ModifiedObjects = new object[] { this };
							patient.Progress.Items.OnInfoChanged(e);
						}
					}
					else
					{
						// A procedure that can no longer be loaded is removed from the patient's
						// collection.
						patient.Progress.Items.Remove(this);
						retVal.Result = EDBResult.GenericOperationFailure;
						Console.WriteLine("Unable to reload procedure #" + this._procedure.ProcedureId.ToString());
					}
				}
				catch (Exception E)
				{
					retVal.Result = EDBResult.GenericOperationFailure;
					retVal.AdditionalInfoText = E.Message;
					Console.WriteLine("Error Refreshing object : " + E.Message);
				}
			}

			return retVal;
		}
		#endregion

		/// <summary>
		/// Validates Operations against procedure data.
		/// </summary>
		/// <param name="eOperation">value representing the operation being validated.</param>
		/// <returns>A result with EDBResult.Success if the procedure is valid for the operation, EDBResult.ValidationFailed otherwise.</returns>
		public DBOpResult Validate(EValidationOperation eOperation, Patient patient)
		{
			DBOpResult dbResult = new DBOpResult(EDBResult.Success);
			switch (eOperation)
			{
				case EValidationOperation.UpdateRecord:
					{
						// A RemoveTooth value of 2 means the change belongs to the dentition
						// class, so the update is rejected.
						if (ProcedureCode.RemoveTooth == 2)
						{
							dbResult.Result = EDBResult.ValidationFailed;
							dbResult.AdditionalInfoText = "Dentition changes must occur with the dentition class.";
						}
					}
					break;
				case EValidationOperation.DeleteRecord:
					{
						// Checks the saved copy, so unsaved in-memory edits cannot bypass the
						// history and claim rules. A procedure that is not found (id 0) falls back
						// to this object.
						var procFromDB = new ProcedureContainer(new PORep.Progress.ProcedureRecord(this.ProcedureId), _insType);
						if (procFromDB.ProcedureId == 0)
						{
							procFromDB = this;
						}

						if (procFromDB.History)
						{
							dbResult.Result = EDBResult.OperationNotValidForArchivedRecord;
							dbResult.AdditionalInfoText = "History Procedures may not be deleted";
						}
						else if (procFromDB.IsAttachedToClaim)
						{
							dbResult.Result = EDBResult.NotInValidStateForDeletion;
							dbResult.AdditionalInfoText = "Procedure is attached to a claim and may not be deleted.";
						}
						else if (this.Amount != 0m && RallatoSysCache.Practice.IsAutoPrepayAllocationEnabled
							&& (String.Compare(RallatoSysCache.Practice.DefaultPrepayProviderId, this.ProviderId, true) != 0)
							&& (procFromDB.ChartStatus != EChartStatus.ChartStatusTreatmentCurrentNew)
							&& (procFromDB.ChartStatus != EChartStatus.ChartStatusTreatmentNewAlternative)
							&& (procFromDB.ChartStatus == EChartStatus.ChartStatusTreatmentComplete))
						{
							dbResult.Result = EDBResult.NotInValidStateForDeletion;
							dbResult.AdditionalInformation = EDBAdditionalInformation.AutopaymentProviderDiffers;
							dbResult.AdditionalInfoText = "Auto-Prepayment provider is not the provider of the procedure.";
						}
					}
					break;
				default:
					// we don't do anything here..
					break;
			}

			return dbResult;
		}
		#region IPOAObject
		/// <summary>
		/// A Long number that can be used to uniquley identify the object in memory, built from the
		/// item type and the procedure id.
		/// </summary>
		public long UniqueIdentifier { get { return (2L << 32) + this.ProcedureId; } }

		public string Note { get { return _procedure.Note; } }
		public void LoadNote(Persist.Common.IConnection conn) { _procedure.LoadNote(conn); }
		public string AdaCode { get { return ProcedureCode.ADACode; } } 
		internal void SetProcedureCode(Rallato.PORep.ProcedureCodeRecord code)
		{
			_procedureCode = code;
		}

		public string Code
		{
			get
			{
				if (this.isDental())
					return ProcedureCode.ADACode;
				else
					return MedicalLog.AMACode;
			}
		}

		public string Description { get { return ProcedureCode.Description; } }
		private string ToothStringActualData
		{
			get
			{
				string toothString = string.Empty;
				if (this.ProcedureCodeId != 0)
				{
					Rallato.PORep.ProcedureCodeRecord procCode = this.ProcedureCode;
					if (procCode != null)
					{
						toothString = GetToothString(_procedure.RangeStart, _procedure.RangeEnd,
                                                    procCode.TreatmentArea, procCode.AdditionalCodesFlag, RallatoSysCache.Practice.ToothNumberingSystem);
					}
				}
				return toothString;
			}
		}

		public string ToothString
		{
			get
			{
                // Codes with this id produce no tooth text. This matches the id that
                // GetProcedureCode does not look up again.
                if (this.ProcedureCode.CodeId != -1234321)
                {
                    switch (this.ProcedureCode.TreatmentArea)
					{
						case EProcedureTreatmentArea.Quadrant:
						case EProcedureTreatmentArea.Sextant:
						case EProcedureTreatmentArea.Arch:
							return this.SurfaceActualData;
						default:
							return this.ToothStringActualData;
					}
                }

                return string.Empty;
            }
		}
		public string TxCaseNodeLabel
		{
			get
			{
				string toothSurf = string.Empty;
				try
				{
					string objectType = null;
					string description = Rallato.Common.Reports.ReportUtilities.GetFullDescription(this.ReferralType, this.ReferralId, this.ProcedureCode.Description);
					if (ToothString.Length > 0)
					{
						objectType = "#" + ToothString;
						objectType += " " + Surface;
					}
					else
						objectType = Surface;

					if (objectType.Length > 0)
						toothSurf = string.Format("{0}: {1} [{2}]", this.ProcedureCode.TruncatedAdaCode, description, objectType);
					else
						toothSurf = string.Format("{0}: {1}", this.ProcedureCode.TruncatedAdaCode, description);
				}
				catch { }
				return toothSurf;
			}
		}
		#endregion
		#region Client Data convinience properties

		public string StatusString
		{
			get
			{
				string retVal = string.Empty;
				switch (_procedure.ChartStatus)
				{
					case EChartStatus.ChartStatusConditionComplete:
						retVal = "EO";
						break;
					case EChartStatus.ChartStatusConditionExisting:
						retVal = "E";
						break;
					case EChartStatus.ChartStatusTreatmentCurrentNew:
					case EChartStatus.ChartStatusTreatmentNewAlternative:
					case EChartStatus.ChartStatusTreatmentRejected:
					case EChartStatus.ChartStatusTreatmentCisNotls:
						retVal = "TP";
						break;
					case EChartStatus.ChartStatusCondition:
						retVal = "CON";
						break;
					default:
						retVal = "C";
						break;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Gets Whether the Procedure is a treatement plan.
		/// </summary>
		public bool IsTreatementPlanned
		{
			get
			{
				bool retVal = false;
				switch (_procedure.ChartStatus)
				{
					case EChartStatus.ChartStatusTreatmentCurrentNew:
					case EChartStatus.ChartStatusTreatmentNewAlternative:
					case EChartStatus.ChartStatusTreatmentRejected:
					case EChartStatus.ChartStatusTreatmentCisNotls:
						retVal = true;
						break;
				}

				return retVal;
			}
		}
		public Rallato.PORep.ProcedureCodeRecord ProcedureCode
		{
			get
			{
				return this.GetProcedureCode();
			}
		}

		public Rallato.PORep.ProcedureCodeRecord GetProcedureCode()
		{
			// The cached code is fetched again when it no longer matches ProcCodeId. The one
			// excepted id keeps whatever code is cached.
			if (_procedureCode == null || (_procedureCode.CodeId != ProcedureCodeId && ProcedureCodeId != -1234321))
			{
				SetProcedureCode(RallatoSysCache.ProcedureCodes.LookUpById(_procedure.ProcCodeId));
			}
			return _procedureCode;
		}

		public EPaintType PaintType
		{
			get { return this.ProcedureCode.PaintId; }
		}

		public Rallato.PORep.Progress.MedicalLogRecord MedicalLog
		{
			get
			{
				// Loaded lazily, and loaded again whenever the procedure id has changed, for
				// example after an insert.
				if (this._medicalLog == null || this._medicalLog.ProcedureId != this.Procedure.ProcedureId)
				{
                    this._medicalLog = new Rallato.PORep.Progress.MedicalLogRecord(this.Procedure.ProcedureId);
				}
				return this._medicalLog;
			}
		}

        public bool OverrideProcedureFlag { get; set; }

		public bool isDental()
		{
			return (_insType == EClaimInsType.Dental || _insType == EClaimInsType.DentalAll);
		}
		#endregion
		public static string GetToothString(ERallatoToothNumber toothRangeStart, ERallatoToothNumber toothRangeEnd, EProcedureTreatmentArea etreatmentArea, EAdditionalCodesFlag additionalCF, EToothNumberingSystem toothSystem)
		{
			string toothResult = string.Empty;
			switch (etreatmentArea)
			{
				case EProcedureTreatmentArea.Arch:
					// The additional-codes flag is cast through byte to select the arch, quadrant
					// or sextant.
					toothResult = Rallato.POAssist.Progress.Mouth.MouthFilter.GetArchString((Rallato.Common.Mouth.EMouthArch)(byte)additionalCF);
					break;
				case EProcedureTreatmentArea.Quadrant:
					toothResult = Rallato.POAssist.Progress.Mouth.MouthFilter.GetQuadrantString((EMouthQuadrant)(byte)additionalCF);
					break;
				case EProcedureTreatmentArea.Sextant:
					toothResult = Rallato.POAssist.Progress.Mouth.MouthFilter.GetSextantString((EMouthSextant)(byte)additionalCF);
					break;
				default:
					// A range start of zero gives an empty tooth string.
					if (toothRangeStart != (short)0)
					{
						toothResult = Rallato.POAssist.Progress.Mouth.MouthFilter.GetToothString(toothRangeStart);
						if (toothRangeStart != toothRangeEnd)
						{
							// Bitewing ranges are joined with "*" and other ranges with "-". For
							// example, start 3 and end 5 give "3-5", using the display text that
							// MouthFilter returns for each tooth.
							if (etreatmentArea == EProcedureTreatmentArea.ToothBased && additionalCF == EAdditionalCodesFlag.Bitewings)
								toothResult += "*";
							else
								toothResult += "-";

							toothResult += Rallato.POAssist.Progress.Mouth.MouthFilter.GetToothString(toothRangeEnd);
						}
					}
					break;
			}
			return toothResult;
		}

		public static ProcedureContainer SetupCreateContainer(Patient patient, int procedureCodeId, EChartStatus echartStatus, ERallatoToothNumber erangeStart, ERallatoToothNumber erangeEnd, EClaimInsType insType = EClaimInsType.Dental)
		{
			PORep.Progress.ProcedureRecord pr = new PORep.Progress.ProcedureRecord();
			Rallato.PORep.ProcedureCodeRecord pcr = RallatoSysCache.ProcedureCodes.LookUpById(procedureCodeId);
			ProcedureContainer proc = new ProcedureContainer(pr, insType);
			// A code flagged as a condition always becomes a condition, whatever status was
			// requested.
			if (pcr.Condition == 1)
				pr.ChartStatus = EChartStatus.ChartStatusCondition;
			else
				pr.ChartStatus = echartStatus;

			proc.WorkStartAndCompleteDatesRequired = pcr.StartDateRequired != 0;
			pr.PatientId = patient.PatientId;
			pr.GuarantorId = patient.GuarantorId;
			pr.ProviderId = patient.PrimaryProviderId;
			pr.ProcCodeId = procedureCodeId;
			pr.CreateDate = Persist.Core.ServerTime.Now;
			pr.Date = Persist.Core.ServerTime.Now;
			pr.RangeStart = erangeStart;
			pr.RangeEnd = erangeEnd;
			pr.MaterialCost = pcr.MatExpense;
			pr.LabExpense = pcr.LabExpense;

			proc.GenerateSurfaceString();
			proc.InitDonotSetLastVisitFlag();
			proc.FigureDBIState(patient);
			// Must come after ChartStatus is set, because conditions are priced at 0.
			proc.CalculateAmount(patient); //we set proper chart status before this call only
			return proc;
		}

		public static ProcedureContainer SetupCreateContainer(Patient patient, int procedureCodeId, DateTime apptDate, EChartStatus echartStatus, ERallatoToothNumber erangeStart, ERallatoToothNumber erangeEnd, string treatmentArea, EClaimInsType insType = EClaimInsType.Dental)
		{
			ProcedureContainer proc = ProcedureContainer.SetupCreateContainer(patient, procedureCodeId, echartStatus, erangeStart, erangeEnd, insType);
			proc.Date = apptDate;
			proc.Mesial = Rallato.POAssist.Progress.Mouth.MouthFilter.GetPositionFromString(treatmentArea);
			// Runs again after Mesial has been set from treatmentArea, so area-based codes pick up
			// the new selector. Tooth-based surfaces that are already filled are not touched.
			proc.GenerateSurfaceString();
			return proc;
		}

		public void SetSurfaces(short mesial, bool occlusal, bool distal, bool lingual, bool facial, bool classFive)
		{

			this._procedure.Mesial = (byte)mesial;
			this._procedure.Occlusal = occlusal;
			this._procedure.Distal = distal;
			this._procedure.Lingual = lingual;
			this._procedure.Facial = facial;
			this._procedure.ClassFive = classFive;
			GenerateSurfaceString();
		}

		public void SetSurfaces()
		{
			string occlusalString = "OI";
			string facialString = "BF";

			this._procedure.Mesial = (byte)(this._procedure.Surface.IndexOf('M', 0) != -1 ? 1 : 0);
			this._procedure.Occlusal = this._procedure.Surface.IndexOfAny(occlusalString.ToCharArray(), 0) != -1 ? true : false;
			this._procedure.Distal = this._procedure.Surface.IndexOf('D', 0) != -1 ? true : false;
			this._procedure.Lingual = this._procedure.Surface.IndexOf('L', 0) != -1 ? true : false;
			this._procedure.Facial = this._procedure.Surface.IndexOfAny(facialString.ToCharArray(), 0) != -1 ? true : false;
			this._procedure.ClassFive = this._procedure.Surface.IndexOf('5', 0) != -1 ? true : false;
		}

		/// <summary>
		/// Sets the surfacestring
		/// </summary>
		/// <param name="SurfaceString">the sufacestring to use</param>
		public void SetSurfaces(string SurfaceString)
		{
			this.SurfaceActualData = SurfaceString;
			SetSurfaces();
		}


		public EInvalidateConditionResult InvalidateCondition(Patient patient, DateTime invaliateTime)
		{
			EInvalidateConditionResult retVal = EInvalidateConditionResult.UndefinedError;

			// check for conditions
			if (_procedure.ChartStatus != EChartStatus.ChartStatusCondition
				&& (_procedure.ChartStatus != EChartStatus.ChartStatusTreatmentComplete
				|| !_procedure.History))
			{
				retVal = EInvalidateConditionResult.NotACondition;
			}
			else if (_procedure.ChartStatus == EChartStatus.ChartStatusCondition)
			{
				// A condition can only be invalidated on or after its own date. An earlier date
				// returns UndefinedError without saving.
				if (invaliateTime.Date >= this.Date.Date)
				{
					_procedure.TpDate = invaliateTime;
					retVal = EInvalidateConditionResult.Sucess;
				}
			}
			else if (!this.IsInvalidated)
			{
				_procedure.PaintFlag = true;
				retVal = EInvalidateConditionResult.Sucess;
			}
			else
			{
				retVal = EInvalidateConditionResult.AlreadyInvalidated;
			}

			if (retVal == EInvalidateConditionResult.Sucess)
			{
				// Saved as a raw record without the stored procedure. On failure, the in-memory
				// change is discarded by a reload.
				if (!DbUpdate(null, patient, true).OperationSuccessful)
				{
					Reload(patient);
					retVal = EInvalidateConditionResult.UndefinedError;
				}
			}

			return retVal;
		}

		internal ProcedureContainer CreateTxClone(ProgressItems itemCollection, EChartStatus chartStatus, int caseId)
		{
			try
			{


				ProcedureContainer retVal = new ProcedureContainer();
				// The clone gets id 0 so that Insert creates a new row. The note is copied under
				// the new id that Insert assigned.
				var newProc = (Rallato.PORep.Progress.ProcedureRecord)this._procedure.Clone();
				newProc.ChartStatus = chartStatus;
				newProc.TxCaseId = caseId;
				newProc.ProcedureId = 0;
                newProc.KeyValueChanged = false;
                if (newProc.Insert())
				{
                    if (Note != null && Note.Length > 0)
                    {
                        var notes = new Rallato.PORep.Progress.ProcedureRecord.ProgressNoteRecord();
                        notes.Text = Note;
                        notes.NoteId = newProc.ProcedureId;
                        notes.KeyValueChanged = false;
                        notes.Insert();
                    }
                        
					retVal._procedure = newProc;
					retVal._insType = this._insType;
					itemCollection.Add(retVal);
				}
				// When the insert fails, a blank container that is not in the collection is
				// returned. Only an exception returns null.
				return retVal;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error creating procedure clone." + ex.Message);
			}

			return null;
		}

		private bool DoesSomeoneWantToPreventThis(Patient pat, EPOAEventSpecifics reason)
		{
			bool retVal = false;
			if (pat != null)
			{
				POAssistCancelEventArgs e = new POAssistCancelEventArgs(this, reason);
				pat.Progress.OnInfoChanging(e);
				if (e.Cancel) retVal = true;
			}
			return retVal;
		}

		private DBOpResult InsertNewProcedure(Persist.Common.IConnection con, Patient patient, string providerId, bool updateAmount = true)
		{
			DBOpResult dbResult = new DBOpResult() { Result = EDBResult.GenericOperationFailure };
			_procedure.ProviderId = providerId;
			if (updateAmount)
			{
				CalculateAmount(patient);
			}

			//if the patient has a default ref-by(or referral id) and the procedure is not a condition add procedure to the default referral received on if one exists
			if (patient.Progress.ReferralInfo.ReferralId != 0 && _procedure.ChartStatus != EChartStatus.ChartStatusCondition)
			{
				_procedure.ReferralId = patient.Progress.ReferralInfo.ReferralId;
				_procedure.ReferralType = patient.Progress.ReferralInfo.ProviderReferralType;
			}

			if (this.DoesSomeoneWantToPreventThis(patient, EPOAEventSpecifics.NewItemsAdded))
			{
				dbResult.Result = EDBResult.OperationCanceled;
			}
			else
			{
				try
				{
					var procRecDTO = new ProcedureContainerDTO(this, patient.PatientIdentifier);
					// Personal referrals also carry the referral number and its type into the
					// inserted record.
					if (patient.Progress.ReferralInfo.ProviderReferralType == EProviderReferralType.Personal)
					{
						procRecDTO.RefIdNumType = (int)patient.Progress.ReferralInfo.ReferralNumberType;
						procRecDTO.RefIdNumber = patient.Progress.ReferralInfo.ReferralIdNumber;
					}
					dbResult = ProcedureContainer.AddUsingXML(con, patient, procRecDTO.ToXML());
					// Reloads the record from the id returned by the stored procedure. When the
					// insert failed, ReturnId is 0.
					_procedure.Load<PORep.Progress.ProcedureRecord>(dbResult.ReturnId, con);
				}
				catch (Exception e)
				{
					Console.WriteLine("Error adding procedure : " + e.Message + " ");
				}
			}

			return dbResult;
		}

        /// <summary>
        /// Updates Aging and Totals for for this procedure.
        /// </summary>
        /// <remarks>
        /// Converted to using MySQL Trigger, keeping code debugging can still be done.
        /// </remarks>
        /// <returns>True if successful.</returns>
        [Obsolete("should be deleted at the end of the iron man feature")]
		private bool UpdateProcedureFinancialRecords(Persist.Common.IConnection con, bool createNewProcedure = false)
		{
			bool retVal = false;
			// An audit is written for every update. For a new procedure it is written only when
			// its date differs from its create date.
			if (!createNewProcedure || this.CreateDate != this.Date)
			{
				var audit = new ProcedureAudit();
				audit.CreateUpdateProcedureAudit(con, this);
			}

			//Add it to finances
			var tempAge = new PORep.Finance.AgingRecord(GuarantorId, con);
			// Totals are updated only when the guarantor has an aging record and the aging step
			// succeeded.
			if (tempAge.GuarantorId != 0)
			{
				retVal = PORep.Finance.AgingRecord.ApplyTransactionAmountToAgingAndTotals(this, false, con);
			}

			if (retVal)
			{
				decimal payAgreeAmount = PORep.Finance.TotalsRecord.ShouldAmountApplyToPayAgreement(this);
				PORep.Finance.TotalsRecord.ETotalsFTransType tType = PORep.Finance.TotalsRecord.TotalTransType(this);
				retVal = PORep.Finance.TotalsRecord.Total_Update(con, 0, 0, 0, ProviderId, tType,
					Amount, payAgreeAmount);
			}

			if (ProcedureCode.AutoRecall > 0)
				retVal = RecallContainer.AutoRecall(con, _procedure, ProcedureCode, Procedure.Date, DateTime.Today);

			return retVal;
		}

        /// <summary>
        /// Assigns the procedure to the patient's default treatment case.
        /// </summary>
        /// <param name="patient"></param>
        [Obsolete("should be deleted at the end of the iron man feature")]
		internal void AssignProcToDefaultTxCase(Patient patient)
		{
			this.AssignProcToDefaultTxCase(null, patient);
		}

        /// <summary>
        /// Assigns the procedure to the patient's default treatment case, creating the default case if needed.
        /// </summary>
        [Obsolete("should be deleted at the end of the iron man feature")]
		internal void AssignProcToDefaultTxCase(Persist.Common.IConnection con,  Patient patient)
		{
			//assign it to default case if has any
			var defaultCase = patient.Progress.TreatmentCases.DefaultCase;

			if (defaultCase == null)
			{
                // The expiry comes from the "DEFCASEEXPDATEINDEX" option. When no date can be
                // worked out, it is one year from now.
                var ExpDateIdx = (EFutureDateRange)(short)PORep.Misc.OptionsRecord.GetOptionsValue("TxPlanner", "DEFCASEEXPDATEINDEX", 0);
				DateTime expDate;
				if (!Progress.TxCases.TxCase.GetFutureDate(DateTime.Now, out expDate, ExpDateIdx, patient))
				{
					expDate = DateTime.Now.AddYears(1);
				}

				//create default case
				patient.Progress.TreatmentCases.CreateNewDefaultCase("Case created as a result of newly added procedure", expDate, null);
				defaultCase = patient.Progress.TreatmentCases.DefaultCase;
			}

			if (defaultCase != null)
			{
				// A case id that is already valid is kept. Zero, or an id for a case that no
				// longer exists, is moved to the default case at position 0.
				if (this.TxCaseId == 0 || patient.Progress.TreatmentCases.FindCaseById(this.TxCaseId) == null)
				{
					this.TxCaseId = defaultCase.CaseId;
					this.TxCasePosition = 0;
				}

			}
			else
			{
				this.TxCaseId = 0;
				this.TxCasePosition = 0;

				System.Console.WriteLine("Error default case not created");
			}
		}

        /// <summary>
        /// Updates the referral information of the procedure.
        /// </summary>
        /// <param name="patient">Patient</param>
        [Obsolete("should be deleted at the end of the iron man feature")]
        private void UpdateReferralInfo(Patient patient)
		{
			if (_procedure.ChartStatus != EChartStatus.ChartStatusCondition)
			{
				_procedure.ReferralId = patient.Progress.ReferralInfo.ReferralId;
				if (patient.Progress.ReferralInfo.ProviderReferralType == EProviderReferralType.Referral)
				{
					_procedure.Amount = 0;	//nada if marked as referral from to provider
				}

				_procedure.ReferralType = patient.Progress.ReferralInfo.ProviderReferralType;

                ReferralContainer recallConainer = new ReferralContainer(this._procedure.ReferralId, this._procedure.PatientId, this._procedure.Date);
                EReferralType recType;
	
				if (this._procedure.ReferralType == EProviderReferralType.Referral)
					recType = EReferralType.RefByReceived;
				else
					recType = EReferralType.RefToCompleted;

				// The referral activity is updated only when the patient's most recent referral of
				// that direction differs from this one.
				if (this._procedure.ReferralType == EProviderReferralType.Personal
					&& patient.ByReferralMostRecent != null
					&& patient.ByReferralMostRecent.ReferralId != this._procedure.ReferralId)
				{
					recallConainer.UpdateReferralActRec(this._procedure.ReferralId, this._procedure.PatientId, this._procedure.ReferralType, this._procedure.Date, recType);
				}
				else if (this._procedure.ReferralType == EProviderReferralType.Referral
					&& patient.ToReferralMostRecent != null
					&& patient.ToReferralMostRecent.ReferralId != this._procedure.ReferralId)
				{
					recallConainer.UpdateReferralActRec(this._procedure.ReferralId, this._procedure.PatientId, this._procedure.ReferralType, this._procedure.Date, recType);
				}
			}
		}

        /// <summary>
        /// Gets the fee schedule amount of the procedure for the patient.
        /// </summary>
        /// <param name="patient"></param>
        /// <returns></returns>
        [Obsolete("should be deleted at the end of the iron man feature")]
		private decimal GetFeeScheduleAmount(Patient patient)
		{
			//get the amount the patient will be charged
			int feeSched = patient.FeeSchedule;
			// The fee schedule is chosen in this order: patient, then primary dental insurance,
			// then the procedure's provider, then schedule 1.
			if (feeSched == 0 && patient.HasPrimaryDentalIns) //get the fee schedule from insurance else from provider and then default
				feeSched = patient.PrimaryDentalInsurance.FeeSchedule;

			if (feeSched == 0) //if no assigned fee schedule in above two steps fetch fee schedule from provider
			{
				Provider provider = RallatoSysCache.Users.FindById(this._procedure.ProviderId);
				if (provider.ProviderId != string.Empty)
					feeSched = provider.FeeScheduleId;
			}

			//by default it will be default fee schedule
			if (feeSched == 0) feeSched = 1;

			return GetFeeRecord(feeSched).Amount;
		}

		private PORep.Finance.FeeschedRecord GetFeeRecord(int feeSchedule)
		{
			PORep.Finance.FeeschedRecord feeRec = new PORep.Finance.FeeschedRecord(this.ProcedureCodeId, (short)feeSchedule);

			//if the fee is 0 get the fee for the office fee schedule
			int retVal;
			// When the schedule is flagged to use the office fee, the office default schedule is
			// read instead, with a default of "1". If that schedule is flagged as well, the amount
			// is 0.
			if (feeRec.UseOfficeFee && int.TryParse(new Rallato.PORep.Misc.OptionsRecord("FeeSchedule", "OfficeDefault", "1").Optionvalue, out retVal))
			{
				feeRec = new PORep.Finance.FeeschedRecord(this.ProcedureCodeId, (short)retVal);
				if (feeRec.UseOfficeFee)
					feeRec.Amount = 0;
			}

			return feeRec;

		}

		/// <summary>
		/// Calculates the amount for the procedure
		/// </summary>
		public void CalculateAmount(Patient patient, bool ignoreStoredProcedure = false)
		{
			decimal tempAmount = 0;
			// no charge if a condition
			if (_procedure.ChartStatus != EChartStatus.ChartStatusCondition)
			{
				// A procedure marked as a referral to another provider is charged nothing.
				if (_procedure.ReferralId == 0 || _procedure.ReferralType != EProviderReferralType.Referral)
				{
					tempAmount += this.GetFeeScheduleAmount(patient);
					if (RallatoSysCache.Practice.BusinessRegion == EBusinessRuleRegion.CA && ignoreStoredProcedure)
					{
						// In the CA region, and only when ignoreStoredProcedure is set, the lab
						// expense is added on top of the fee. This is the same amount that
						// UpdateAmountFieldBasedOnLabExpenses later subtracts.
						tempAmount += this.LabExpense;
					}
				}
			}

			_procedure.Amount = tempAmount;
		}

		public EDBResult ReassignProvider(Persist.Common.IConnection con, string providerId, Patient patient)
		{
			EDBResult retVal = EDBResult.Undefined;
			// Events stay suspended while the procedure is refreshed and saved. They are resumed
			// after the try, even when it throws.
			patient.Progress.Items.SuspendEvents();
			try
			{
				// Refreshed first, so that history, claim and provider checks use the database
				// state.
				Refresh(patient);
				if (this.History)
					retVal = EDBResult.OperationNotValidForArchivedRecord;
				else if (_procedure.ProviderId == providerId)
					retVal = EDBResult.Success;
				else if (this.IsAttachedToClaim)
					retVal = EDBResult.ValidationFailed;
				else if (this.DoesSomeoneWantToPreventThis(patient, EPOAEventSpecifics.ExistingItemModified))
				{
					retVal = EDBResult.OperationCanceled;
				}
				else
				{
					this.ProviderId = providerId;
					UpdateAmountFieldBasedOnLabExpenses(this);

					var procRecDTO = new ProcedureContainerDTO(this, patient.PatientIdentifier);

					retVal = ProcedureContainer.UpdateUsingXML(con, patient, procRecDTO.ToXML(), this.Note).Result;
				}

			}
			catch (Exception e)
			{
				Console.WriteLine("[E]Unexpected exception occurred in Reassign Provider: " + e.Message);
	
			}
			patient.Progress.Items.ResumeEvents();
			return retVal;
		}

		public void Refresh(Patient patient)
		{
			if (this._procedure.Load<Rallato.PORep.Progress.ProcedureRecord>(this._procedure.ProcedureId))
			{
				POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
				e.ModifiedObjects = new object[] { this._procedure };
				patient.Progress.Items.OnInfoChanged(e);
			}
		}

		private void GenerateSurfaceString()
		{
			switch (this.ProcedureCode.TreatmentArea)
			{
				case EProcedureTreatmentArea.Quadrant:
					// For area-based codes, Mesial holds the selected quadrant, sextant or arch
					// value instead of a surface flag.
					_procedure.Surface = Rallato.POAssist.Progress.Mouth.MouthFilter.GetQuadrantString((EMouthQuadrant)this._procedure.Mesial);
					break;
				case EProcedureTreatmentArea.Sextant:
					_procedure.Surface = Rallato.POAssist.Progress.Mouth.MouthFilter.GetSextantString((EMouthSextant)this._procedure.Mesial);
					break;
				case EProcedureTreatmentArea.ToothBased:
					// A tooth-based surface string that is already filled is kept as it is, so
					// flags changed afterwards do not rebuild it. Clear Surface first to
					// regenerate it.
					if (_procedure.Surface == null || _procedure.Surface.Length == 0)
					{
						string surface = string.Empty;

						// A range start of zero leaves the surface empty.
						if (this._procedure.RangeStart != (short)0)
						{
							EMouthPosition position = MouthEnumExtensionHelper.MouthPosition(MouthEnumExtensionHelper.ToothPosition(this._procedure.RangeStart));

							if (this._procedure.Mesial != 0)
								surface = "M";

							if (this._procedure.Occlusal)
							{
								if (position == EMouthPosition.Maxilla)
									surface += "I";
								else
									surface += "O";
							}
							if (this._procedure.Distal)
								surface += "D";
							if (this._procedure.Lingual)
								surface += "L";
							if (this._procedure.Facial)
							{
								if (position == EMouthPosition.Maxilla)
									surface += "F";
								else
									surface += "B";
							}
							if (this._procedure.ClassFive)
								surface += "5";

							// added comma to separate the two surfaces
							if ((surface.Length == 2) &&
								((surface == "MD") || (surface == "LF") || (surface == "LB")))
							{
                                switch (surface)
                                {
                                    case "MD":
                                        surface = "M,D";
                                        break;
                                    case "LF":
                                        surface = "L,F";
                                        break;
                                    case "LB":
                                        surface = "L,B";
                                        break;
                                }
							}
						}

						this._procedure.Surface = surface;
					}
					break;
				case EProcedureTreatmentArea.Arch:
					this._procedure.Surface = Rallato.POAssist.Progress.Mouth.MouthFilter.GetArchString((EMouthArch)this._procedure.Mesial);
					break;
				default:	// other treatment areas don't use surfaces.
					break;
			}
		}

		private void FigureDBIState(Patient patient)
		{
			_procedure.DonotBillIns = ProcedureCode.DoNotBill;
			// Do-not-bill is set when either the code or the patient's primary dental plan says
			// so.
			if (!_procedure.DonotBillIns && patient.HasPrimaryDentalIns)
			{
				_procedure.DonotBillIns = patient.PrimaryDentalInsurance.DoNotBill;
			}
		}

		private void InitDonotSetLastVisitFlag()
		{
			_procedure.DoNotSetLastVisit = ProcedureCode.DoNotSetLastVisit;
		}

		private DBOpResult SetStatusToComplete(Persist.Common.IConnection con, Patient patient, bool fromAppointment)
		{
			var retVal = new DBOpResult(EDBResult.Success);
			patient.Progress.Items.SuspendEvents();
			try
			{
				// Reloads first when the patient's guarantor has changed.
				if (patient.IsStillValidPatient == Patient.EPatientValidStatus.HasDifferentGuarantor)
					this.Refresh(patient);

				if (this.ContinueWithComplete())
				{
					bool shouldQueryReferralRecapReport = false;

					//If Work start and work complete dates are required, set the start date and complete dates to today by default.
					UpdateWorkStartAndCompleteDatesRequiredFlagBasedOnProcedureCode();
					// A required start date and completion date both default to today.
					if (this.WorkStartAndCompleteDatesRequired)
					{
						this.WorkStartedDate = DateTime.Today;
						this.WorkCompletedDate = DateTime.Today;
					}

					// if the procedure is "referred by" somebody, .. then possibly give user option to print a referral recap
					if ((0 != _procedure.ReferralId) &&
						(_procedure.ReferralType == EProviderReferralType.Personal) &&
						(false == Rallato.Shared.Nondb.RegFuncs.GetAppSettingsBool("GENERAL", "RefPrintRemind", false)))
					{
					  shouldQueryReferralRecapReport = true;
					}

					if (this.DoesSomeoneWantToPreventThis(patient, EPOAEventSpecifics.ExistingItemModified))
					{
						retVal.Result = EDBResult.OperationCanceled;
						patient.Progress.Items.ResumeEvents();
						return retVal;
					}

					try
					{
                        //Set date to server time, only if we are accepting this treatment
                        if (!fromAppointment && (this.Date == this.TpDate))
						{
							this.Date = con.GetServerTime();
						}

						ChartStatus = EChartStatus.ChartStatusTreatmentComplete;
						UpdateAmountFieldBasedOnLabExpenses(this);
                        var procRecDTO = new ProcedureContainerDTO(this, patient.PatientIdentifier);
                        retVal = ProcedureContainer.UpdateUsingXML(con, patient, procRecDTO.ToXML(), this.Note);
					}
					catch (Exception E)
					{
						retVal.Result = EDBResult.GenericOperationFailure;
						Console.WriteLine(string.Format("Error setting procedure[{0}] status to complete : {1} ", this.Procedure.ProcedureId, E.Message));
                    }

					// A successful completion that qualifies for the recap prompt is reported as
					// SuccessWithInfo, so the caller can offer the report.
					if (retVal.OperationSuccessful && shouldQueryReferralRecapReport)
					{
						retVal.Result = EDBResult.SuccessWithInfo;
						retVal.AdditionalInfoText = "The procedure was referred by another provider, application settings indicate that the user may wish to print a referral recap report.";
						retVal.AdditionalInformation = EDBAdditionalInformation.ShouldQueryReferralRecapReport;
					}
				}
			}
			catch (Exception E)
			{
				Console.WriteLine("SetStatusToComplete failed:" + E.Message);
			}
			patient.Progress.Items.ResumeEvents();
			return retVal;
		}

		/// <summary>
		/// Sets the WorkStartAndCompleteDatesRequired flag based on state of procedureCode.
		/// </summary>
		void UpdateWorkStartAndCompleteDatesRequiredFlagBasedOnProcedureCode()
		{
			if (ProcedureCode.StartDateRequired != 0)
			{
				this.WorkStartAndCompleteDatesRequired = true;
			}
		}

		private bool ContinueWithComplete()
		{
			bool retVal = false;

			// With "Totals" on, existing conditions can also be completed. Without it, only
			// non-condition, not-yet-complete procedures can.
			if (FeatureFlipper.Controllers.FeatureFlipperController.Make().IsDatabaseFeatureEnabled("Totals"))
			{
				// totals controlled complete amounts .. need to aggregate to completed amts only
				if (_procedure.ChartStatus != EChartStatus.ChartStatusTreatmentComplete
					&& _procedure.ChartStatus != EChartStatus.ChartStatusCondition)
				{
					retVal = true;
				}
			}
			else if ((_procedure.ChartStatus != EChartStatus.ChartStatusTreatmentComplete)
				&& (_procedure.ChartStatus != EChartStatus.ChartStatusConditionComplete)
				&& (_procedure.ChartStatus != EChartStatus.ChartStatusConditionExisting)
				&& (_procedure.ChartStatus != EChartStatus.ChartStatusCondition))
			{
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Returns the pre-auth data packet.  The format of the packet is defined by
		/// the manager class (not the container) ... it handles the return so that
		/// claims & pre-auths may both use the container
		/// </summary>
		/// <param name="patientGUID">the BasePatient.GUID used to refer to the patient</param>
		/// <returns>the nitty gritty packet information for this one prce</returns>
		public string ConvertToXML(string patientGUID=null)
		{
            ProcedureContainerDTO procRecDTO = new ProcedureContainerDTO(this, patientGUID);
            return procRecDTO.ToXML();
		}
		public Rallato.PORep.Finance.EFinanceType FinanceType { get { return Rallato.PORep.Finance.EFinanceType.Procedure; } }

		public bool ApplyToPaymentAgreement
		{
			get { return false; }
		}

		#region OBSOLETE
		[Obsolete("Use Chart Status instead")]
		public EChartStatus Chart_Status
		{
			get
			{
				return this.ChartStatus;
			}
		}
		[Obsolete("Will always be ZERO")]
		public EProcLogClass ChargeClass
		{
			get
			{
				return EProcLogClass.ChargeClassNotSpecified;
			}
		}
		[Obsolete("Will always be 0")]
		public int Order
		{
			get
			{
				return 0;
			}
		}
		#endregion
	}
}
