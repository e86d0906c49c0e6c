/*
 * Exposes a ProcedureContainer as an XML "Procedure" element for XmlSerializer. Each public
 * property reads or writes straight through to the wrapped BOInstance, and the matching
 * ShouldSerializeX method decides whether that element is written. Most of those decisions depend
 * on the treatment area of the procedure code currently set on the container, so the code must be
 * known before tooth, range, surface and area fields can be interpreted. XML elements may arrive
 * before ADACode, so the ToothRange setter keeps its text when no code is set yet, and the ADACode
 * setter applies it once the code is known. PatientGUID, OverrideProcedureFlag, RefIdNumType and
 * RefIdNumber live only on this object and are not pushed into the container.
 */
using System;
using System.Xml.Serialization;
using Rallato.Common;
using Rallato.Common.Claims;
using Rallato.Common.Mouth;
using Rallato.Common.Progress;
using Rallato.Common.Referral;
using Rallato.POAssist.DTOObjects;
using Rallato.Persist.Common;
using Rallato.Persist.Debug;
using Rallato.PORep;
using Rallato.PORep.Patient;
using Rallato.PORep.Production;
using Rallato.PORep.Progress;
using System.Collections.Generic;
using Rallato.PORep.Practice;
using Rallato.Persist;
using ESurfaceRestorationFlags = Rallato.PORep.Progress.SurfaceRestorationFlags;

namespace Rallato.POAssist.Progress.Items
{
    [XmlRoot("Procedure")]
    public class ProcedureContainerDTO : BasePOAssistDTO<ProcedureContainer>
    {
        // Alot of time we dont know how we are supposed to get the rangestart range end until after we know the procedure code (which could come after the rangestart assignment)
        private string _applyRangeLaterString = null;

        /// <summary>
        /// Wraps an existing container. RefIdNumType starts at 0 so its element is omitted.
        /// OverrideProcedureFlag is copied once as a bool value, so later changes on one side are
        /// not seen on the other.
        /// </summary>
        public ProcedureContainerDTO(ProcedureContainer container, string patGuid) : base(container)
        {
            PatientGUID = patGuid;
            RefIdNumType = 0;
            OverrideProcedureFlag = container.OverrideProcedureFlag;
        }
        /// <summary>
        /// Loads the procedure with the given id through the connection and wraps it with the
        /// primary insurance type. PatientGUID stays null here, so its element is not written.
        /// </summary>
        public ProcedureContainerDTO(IConnection con, int procedureId) : base()
        {
            BOInstance = new ProcedureContainer(new Rallato.PORep.Progress.ProcedureRecord(con, procedureId), EClaimInsType.Primary);
        }

        /// <summary>
        /// An EMPTY constructor.  ONLY used AFTER deserialization to set all of the values.
        /// </summary>
        [Obsolete("Included for XML serialization Do not use")]
        public ProcedureContainerDTO()
        {
            // Starts from an empty record with RangeStart and RangeEnd set to Invalid, which keeps
            // ShouldSerializeToothRange false until a range is actually assigned.
            BOInstance = new ProcedureContainer(new Rallato.PORep.Progress.ProcedureRecord(), EClaimInsType.Primary);
            BOInstance.RangeStart = BOInstance.RangeEnd = ERallatoToothNumber.Invalid;
            RefIdNumType = 0;
        }

        /// <summary>
        /// Returns the wrapped container itself, so changes made through it show up in this DTO's
        /// properties and in what gets serialized.
        /// </summary>
        public ProcedureContainer GetContainerClass()
        {
            return BOInstance;
        }
        [XmlElement("PatId")]
        public int PatientId
        {
            get { return BOInstance.PatientId; }
            set { BOInstance.PatientId = value; }
        }
        [XmlElement("PatGuid")]
        public string PatientGUID {get; set;}
        /// <summary>
        /// XmlSerializer calls this by naming convention and omits PatGuid when the GUID is null,
        /// empty or whitespace.
        /// </summary>
        public bool ShouldSerializePatientGUID()
        {
            return !string.IsNullOrWhiteSpace(PatientGUID);
        }
        [XmlElement("ADACode")]
        public string ADACode
        {
            get { return BOInstance.AdaCode; }
            set
            {
               // An unknown code makes the lookup return null, and the assignment is dropped
               // without error, leaving the container's code as it was.
               ProcedureCodeRecord procCodeRec = RallatoSysCache.ProcedureCodes.LookUpByADACode(value);
               if(procCodeRec != null)
               {
                   BOInstance.ProcedureCodeId = procCodeRec.CodeId;
                   BOInstance.SetProcedureCode(procCodeRec);
                   // A ToothRange that came in before the code was set is applied now, because how
                   // it is parsed depends on the code's treatment area and additional-codes flag.
                   if(!string.IsNullOrWhiteSpace(_applyRangeLaterString))
                   {
                       ToothRange = _applyRangeLaterString;
                   }
               }
            }
        }
        [XmlElement("OverrideProcedureFlag")]
        public bool OverrideProcedureFlag { get; set; }
        [XmlElement("Tooth")]
        public string ToothNumber
        {
                // Reads only the first affected tooth, formatted in the practice's tooth numbering
                // system. The setter replaces the whole array with the single parsed tooth.
                get { return BOInstance.AffectedTeeth[0].StringValue(RallatoSysCache.Practice.ToothNumberingSystem); }
                set
                {
                    BOInstance.AffectedTeeth = new[] { value.ParseToothNumberString(RallatoSysCache.Practice.ToothNumberingSystem) };
                }
        }
        public bool ShouldSerializeToothNumber()
        {
            // A single Tooth element is written only for tooth, surface and root treatment areas.
            // ShouldSerializeToothRange checks this first, so a procedure never emits both Tooth
            // and ToothRange.
            return BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Tooth ||
                   BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Surface ||
                   BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Root;
        }

        [XmlElement("ToothRange")]
        public string ToothRange
        {
            get
            {
                string retValue = "";
                // For range codes flagged ShotCodeRangeStartEnd, the teeth are stored in
                // SurfaceArray as start/end pairs. The loop reads them two at a time until it
                // reaches a zero start or the end of the array, and a pair with equal ends prints
                // as one tooth. For example, pairs (a,b), (c,c), (0,…) give "A-B,C", where each
                // letter is that tooth's text in the practice numbering system.
                if (BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Range && BOInstance.GetProcedureCode().AdditionalCodesFlag == EAdditionalCodesFlag.ShotCodeRangeStartEnd)
                {
                    int i = 0;
                    do
                    {
                        int single = BOInstance.Procedure.SurfaceArray[i++];
                        int double2 = BOInstance.Procedure.SurfaceArray[i++];
                        if (single == 0)
                            break;
                        if (retValue.Length > 0)
                            retValue += ",";

                        if (single == double2)
                            retValue += ((ERallatoToothNumber)single).StringValue(RallatoSysCache.Practice.ToothNumberingSystem);
                        else
                            retValue +=
                                ((ERallatoToothNumber)single).StringValue(RallatoSysCache.Practice.ToothNumberingSystem) +
                                "-" + ((ERallatoToothNumber)double2).StringValue(RallatoSysCache.Practice.ToothNumberingSystem);
                    } while (i < BOInstance.Procedure.SurfaceArray.Length);
                }
                else if (BOInstance.RangeStart == BOInstance.RangeEnd)
                    retValue = BOInstance.RangeStart.StringValue(RallatoSysCache.Practice.ToothNumberingSystem) ?? "";
                else
                    retValue = BOInstance.RangeStart.StringValue(RallatoSysCache.Practice.ToothNumberingSystem) + "-" +
                        BOInstance.RangeEnd.StringValue(RallatoSysCache.Practice.ToothNumberingSystem);
                return retValue;
            }
            set
            {
                // Null, empty or whitespace input leaves the stored teeth and range untouched.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    ProcedureCodeRecord pc = BOInstance.GetProcedureCode();
                    // Without a procedure code the text format can't be chosen, so the text is
                    // stored for the ADACode setter to apply later.
                    if(pc == null)
                    {
                        _applyRangeLaterString = value;
                        return;
                    }
                    // Each comma-separated item adds one tooth, or two teeth for a "start-end"
                    // item, to a flat list that becomes AffectedTeeth. For example, "3-5,8" yields
                    // the list 3, 5, 8, each parsed in the practice numbering system.
                    if (pc.TreatmentArea == EProcedureTreatmentArea.Range && pc.AdditionalCodesFlag == EAdditionalCodesFlag.ShotCodeRangeStartEnd)
                    {
                        List<ERallatoToothNumber> teeth = new List<ERallatoToothNumber>();
                        string[] pairs = value.Split(',');
                        foreach (string pair in pairs)
                        {
                            string[] one_pair = pair.Split('-');
                            if (one_pair.Length == 1)
                                teeth.Add(pair.ParseToothNumberString(RallatoSysCache.Practice.ToothNumberingSystem));
                            else
                            {
                                teeth.Add(one_pair[0].ParseToothNumberString(RallatoSysCache.Practice.ToothNumberingSystem));
                                teeth.Add(one_pair[1].ParseToothNumberString(RallatoSysCache.Practice.ToothNumberingSystem));
                            }
                        }
                        BOInstance.AffectedTeeth = teeth.ToArray();
                    }
                    else
                    {
                        // Any other code takes a single "start-end" span. "4-7" sets RangeStart to
                        // 4 and RangeEnd to 7, "4" sets both to 4, and any text after a second
                        // dash is ignored.
                        string[] range = value.Split('-');
                        BOInstance.RangeStart = range[0].ParseToothNumberString(RallatoSysCache.Practice.ToothNumberingSystem);

						if (range.Length == 1)
						{
							BOInstance.RangeEnd = BOInstance.RangeStart;
						}
						else
						{
							BOInstance.RangeEnd = range[1].ParseToothNumberString(RallatoSysCache.Practice.ToothNumberingSystem);
						}
                    }
                }
            }
        }
        public bool ShouldSerializeToothRange()
        {
            // Omitted when a Tooth element is written or no range start is known. Otherwise the
            // range is written only for arch and range treatment areas.
            if (ShouldSerializeToothNumber() || BOInstance.RangeStart == ERallatoToothNumber.Invalid)
                return false;

            return BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Arch ||
                   BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Range;
        }
        [XmlElement("Surface")]
        public string Surface
        {
            // Writes go through the container's SetSurfaces method rather than a plain field
            // assignment. The Surface element is written only for surface treatment areas.
            get { return BOInstance.Surface; }
            set { BOInstance.SetSurfaces(value); }
        }
        public bool ShouldSerializeSurface()
        {
            return BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Surface;
        }
        [XmlElement("Quadrant")]
        public string Quadrant
        {
            // Quadrant, Sextant and Arch all read ToothString and write SurfaceActualData. Only
            // their ShouldSerialize methods differ, and they pick the single element name that
            // matches the code's treatment area.
            get { return BOInstance.ToothString; }
            set { BOInstance.SurfaceActualData = value; }
        }
        public bool ShouldSerializeQuadrant()
        {
            return BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Quadrant;
        }
        [XmlElement("Sextant")]
        public string Sextant
        {
            get { return BOInstance.ToothString; }
            set { BOInstance.SurfaceActualData = value; }
        }
        public bool ShouldSerializeSextant()
        {
            return BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Sextant;
        }
        [XmlElement("Arch")]
        public string Arch
        {
            get { return BOInstance.ToothString; }
            set { BOInstance.SurfaceActualData = value; }
        }
        public bool ShouldSerializeArch()
        {
            // The Arch element is tied to the Smile treatment area.
            return BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Smile;
        }

        [XmlElement("pitstring")]
        // this will return what the user has sent in PitString
        public string PitString
        {
            // Built only for surface procedures that have at least one restoration flag set. The
            // six pit and fissure flags are listed in a fixed order, comma separated, using each
            // flag's short text.
            get
            {
                string str = string.Empty;

                if (BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Surface &&
                    BOInstance.Procedure.SurfaceRestorationFlags != ESurfaceRestorationFlags.None)
                {
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.PitFissureOcclusalLeft);
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.PitFissureOcclusalRight);
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.PitFissureOcclusalCenter);
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.PitFissureLingual);
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.PitFissureButtal);
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.PitFissureFacil);
                }
                return str;
            }
            set
            {
                // The parsed flags are ORed into the existing ones, so assigning PitString or
                // CuspString adds flags and never removes any already stored in
                // SurfaceRestorationFlags.
                BOInstance.Procedure.SurfaceRestorationFlags |= ParseRestorationString(value, true);
            }
        }

        [XmlElement("cuspstring")]
        public string CuspString
        {
            get
            {
                string str = string.Empty;

                // Uses the same scheme as PitString for the four cusp flags, in the order mesial,
                // distal, facial, lingual. Pit and cusp flags share one flag field, and each
                // string shows only its own group.
                if (BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Surface &&
                    BOInstance.Procedure.SurfaceRestorationFlags != ESurfaceRestorationFlags.None)
                {
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.CuspMesial);
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.CuspDistal);
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.CuspFacial);
                    str = CreateRestorationString(str, BOInstance.Procedure.SurfaceRestorationFlags, ESurfaceRestorationFlags.CuspLingual);
                }
                return str;
            }
            set
            {
                BOInstance.Procedure.SurfaceRestorationFlags |= ParseRestorationString(value, false);
            }
        }

        /// <summary>
        /// Trims the text, splits it on commas and spaces, and ORs together the flag each token
        /// parses to. Null or whitespace input gives None. The isPit argument is passed unchanged
        /// to the token parser.
        /// </summary>
        private ESurfaceRestorationFlags ParseRestorationString(string parseMe, bool isPit)
        {
            var parsedValue = ESurfaceRestorationFlags.None;
            if (!string.IsNullOrWhiteSpace(parseMe))
            {
                foreach (string s in parseMe.Trim().Split(new[] { ',', ' ' }))
                {
                    parsedValue |= s.ParseShortRestorationFlagString(isPit);
                }
            }

            return parsedValue;
        }

        /// <summary>
        /// Appends eTestFlag's short text when the procedure's restoration flags contain that flag,
        /// with a comma in front if text is already present. A flag whose short text is empty adds
        /// nothing. For example, "OL" followed by a matching flag with text "OC" gives "OL,OC".
        /// </summary>
        private string CreateRestorationString(string existingString, ESurfaceRestorationFlags eProcedureMask, ESurfaceRestorationFlags eTestFlag)
        {
            String outputString = existingString;
            if (BOInstance.Procedure.SurfaceRestorationFlags.HasFlag(eTestFlag))
            {
                String textFlag = eTestFlag.ShortStringValue();
                if (textFlag != String.Empty)
                {
                    if (outputString != String.Empty)
                    {
                        outputString += ",";
                    }
                    outputString += textFlag;
                }
            }

            return outputString;
        }

        /// <summary>
        /// Pit and cusp strings are written for every surface procedure, even when the getter
        /// returns an empty string.
        /// </summary>
        public bool ShouldSerializePitString()
        {
            return BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Surface;
        }

        public bool ShouldSerializeCuspString()
        {
            return BOInstance.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Surface;
        }

        [XmlElement("proceduretype")]
        public int ProcedureType
        {
            // proceduretype carries the chart status as its integer value, and the setter casts
            // any incoming integer back to EChartStatus as is.
            get { return (int)BOInstance.ChartStatus; }
            set { BOInstance.ChartStatus = (EChartStatus)value; }
        }
        [XmlElement("ClaimId")]
        public int ClaimId
        {
            get { return BOInstance.ClaimId; }
            set { BOInstance.ClaimId = value; }
        }
        [XmlElement("TxCaseId")]
        public int TxCaseId
        {
            get
            {
                return BOInstance.TxCaseId;
            }
            set
            {
                BOInstance.TxCaseId = value;
            }
        }
        public bool ShouldSerializeTxCaseId()

        {
            // Treatment case id and position are written only for treatment-case statuses and
            // future-phase procedures. TxCasePosition uses this same check.
            return BOInstance.ChartStatus.IsTxCase() || BOInstance.ChartStatus == EChartStatus.FuturePhase;
        }
        [XmlElement("TxCaseIndex")]
        public short TxCasePosition
        {
            get { return BOInstance.TxCasePosition; }
            set { BOInstance.TxCasePosition = value; }
        }

        public bool ShouldSerializeTxCasePosition()
        {
            return ShouldSerializeTxCaseId();
        }
        [XmlElement("ProvId")]
        public string ProviderId
        {
            get { return BOInstance.ProviderId; }
            set { BOInstance.ProviderId = value; }
        }
        [XmlElement("RefBy")]
        public int ReferredById
        {
            // RefBy and RefTo share the single ReferralId, and ReferralType records which kind it
            // is. Each ShouldSerialize method writes only the element that matches the type. A
            // nonzero value also sets the type, while zero changes only the id, so when both
            // elements are read the later one decides.
            get { return BOInstance.ReferralId; }
            set
            {
                BOInstance.ReferralId = value;
                if (value != 0)
                    BOInstance.ReferralType = EProviderReferralType.UndefinedValue;
            }
        }
        public bool ShouldSerializeReferredById()
        {
            return BOInstance.ReferralId != 0 && BOInstance.ReferralType == EProviderReferralType.UndefinedValue;
        }

        [XmlElement("RefTo")]
        public int ReferredToId
        {
            get { return BOInstance.ReferralId; }
            set
            {
                // Mirrors ReferredById but marks the referral type as PrimaryCareDentist, which is
                // what ShouldSerializeReferredToId checks for.
                BOInstance.ReferralId = value;
                if(value != 0)
                    BOInstance.ReferralType = EProviderReferralType.PrimaryCareDentist;
            }
        }
        public bool ShouldSerializeReferredToId()
        {
            return BOInstance.ReferralId != 0 && BOInstance.ReferralType == EProviderReferralType.PrimaryCareDentist;
        }
        [XmlElement("RefIdnumType")]
        public int RefIdNumType { get; set; }
        /// <summary>
        /// RefIdnumType is held only on this DTO and is written only when nonzero.
        /// </summary>
        public bool ShouldSerializeRefIdNumType()
        {
            return RefIdNumType != 0;
        }
        [XmlElement("RefIdNumber")]
        public string RefIdNumber {get; set; }
        /// <summary>
        /// RefIdNumber is written whenever it is non-null, including when it is an empty string.
        /// </summary>
        public bool ShouldSerializeRefIdNumber()
        {
            return RefIdNumber != null;
        }
        [XmlElement("Amount")]
        public decimal Amount
        {
            get { return BOInstance.Amount; }
            set { BOInstance.Amount = value; }
        }

        [XmlElement("DoNotBillInsurance")]
        public bool DoNotBillToInsurance
        {
            get { return BOInstance.DonotBillToInsurance; }
            set { BOInstance.DonotBillToInsurance = value; }
        }
        [XmlElement("DoNotSetLastVisit")]
        public bool DoNotSetLastVisit
        {
            get { return BOInstance.DoNotSetLastVisit; }
            set { BOInstance.DoNotSetLastVisit = value; }
        }

        [XmlElement("StartCompleteRequired")]
        public bool WorkStartAndCompleteDatesRequired
        {
            get { return BOInstance.WorkStartAndCompleteDatesRequired; }
            set { BOInstance.WorkStartAndCompleteDatesRequired = value; }
        }
        [XmlElement("StartDate")]
        public DateTime WorkStartedDate
        {
            get { return BOInstance.WorkStartedDate; }
            set { BOInstance.WorkStartedDate = value; }
        }
        [XmlElement("CompletedDate")]
        public DateTime WorkCompletedDate
        {
            get { return BOInstance.WorkCompletedDate; }
            set { BOInstance.WorkCompletedDate = value; }
        }
        
        [XmlElement("ProcDate")]
        public DateTime ProcDate
        {
            get { return BOInstance.Date; }
            set { BOInstance.Date = value; }
        }
        
        [XmlElement("LabFee")]
        public decimal LabFee
        {
            get { return BOInstance.LabExpense; }
            set { BOInstance.LabExpense = value; }
        }
        /// <summary>
        /// LabFee, LabFee2, MaterialCost and both lab codes all defer to the Canada region check in
        /// ShouldSerializeCDAReason.
        /// </summary>
        public bool ShouldSerializeLabFee()
        {
            return ShouldSerializeCDAReason();
        }

        public bool ShouldSerializeLabFee2()
        {
            return ShouldSerializeCDAReason();
        }

        [XmlElement("MaterialCost")]
        public decimal MaterialCost
        {
            get { return BOInstance.MaterialCost; }
            set { BOInstance.MaterialCost = value; }
        }
        public bool ShouldSerializeMaterialCost()
        {
            return ShouldSerializeCDAReason();
        }

        [XmlElement("CDAReason")]
        public int CDAReason
        {
            // The CDA reason and lab codes travel as integers. They go through a byte cast on read
            // and a plain enum cast on write.
            get { return (byte)BOInstance.CDAReason; }
            set { BOInstance.CDAReason = (ECDAReason)value; }
        }

        public bool ShouldSerializeCDAReason()
        {
            // Every Canadian claim field is written only when the business rule region is Canada.
            // Outside Canada these elements disappear from the XML entirely.
            return BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.Canada;
        }

        [XmlElement("CDALabCode")]
        public int CDALabCode
        {
            get { return (byte)BOInstance.CDALabCode; }
            set { BOInstance.CDALabCode = (ECDALabCode)value; }
        }
        public bool ShouldSerializeCDALabCode()
        {
            return ShouldSerializeCDAReason();
        }

        [XmlElement("CDALabCode2")]
        public int CDALabCode2
        {
            get { return (byte)BOInstance.CDALabCode2; }
            set { BOInstance.CDALabCode2 = (ECDALabCode)value; }
        }
        public bool ShouldSerializeCDALabCode2()
        {
            return ShouldSerializeCDAReason();
        }

        [XmlElement("LabFee2")]
        public decimal LabFee2
        {
            get { return BOInstance.LabFee2; }
            set { BOInstance.LabFee2 = value; }
        }
        
        [XmlElement("PrimAuthStatus")]
        public int AuthStatus
        {
            get { return (byte)BOInstance.PreAuthStatus; }
            set { BOInstance.PreAuthStatus = (EPreAuthStatus)value; }
        }
        [XmlElement("PrimPreauthAmt")]
        public decimal PrimaryPreauthAmount
        {
            get { return BOInstance.PrimPreAuthAmount; }
            set { BOInstance.PrimPreAuthAmount = value; }
        }
        [XmlElement("SecAuthStatus")]
        public int SecondaryPreAuthStatus
        {
            get { return (byte)BOInstance.SecPreAuthStatus; }
            set { BOInstance.SecPreAuthStatus = (EPreAuthStatus)value; }
        }
        [XmlElement("SecPreAuthAmt")]
        public decimal SecondaryPreAuthAmount
        {
            get { return BOInstance.ScPreAuthAmount; }
            set { BOInstance.ScPreAuthAmount = value; }
        }
        [XmlElement("AmtPrimInsPaid")]
        public decimal PrimInsurancePaidAmount
        {
            get { return BOInstance.PrimInsurancePaidAmount; }
            set { BOInstance.PrimInsurancePaidAmount = value; }
        }
        [XmlElement("AmtSecInsPaid")]
        public decimal SecondaryInsPaidAmount
        {
            get { return BOInstance.SecInsPaidAmount; }
            set { BOInstance.SecInsPaidAmount = value; }
        }       
        
        [XmlElement("InHistory")]
        public bool InHistory 
        { 
            get { return BOInstance.History; } 
            set { BOInstance.History = value; }     
        }
        [XmlElement("ProcId")]
        public int ProcedureId
        {
            get { return BOInstance.ProcedureId; }
            set { BOInstance.ProcedureId = value; }
        }

        public bool ShouldSerializeProcedureId()
        {
            // The procedure id is omitted while it is 0.
            return BOInstance.ProcedureId != 0;
        }


        [XmlElement("TxVisit")]
        public short TxVisitNumber
        {
            get { return BOInstance.TxCaseVistNumber; }
            set { BOInstance.TxCaseVistNumber = value; }
        }

        public bool ShouldSerializeTxVisitNumber()
        {
            // A visit number is written for treatment-case procedures (the case's visits) and for
            // scheduled, broken, specific-time or completed procedures.
            return
               BOInstance.ChartStatus.IsTxCase() ||
               BOInstance.ChartStatus == EChartStatus.Scheduled ||
               BOInstance.ChartStatus == EChartStatus.BrokenScheduled ||
               BOInstance.ChartStatus == EChartStatus.SpecificTime ||
               BOInstance.ChartStatus == EChartStatus.Completed;
        }
    }


}
