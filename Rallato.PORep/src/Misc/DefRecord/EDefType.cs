/*
 * Names each kind of definition record by a short code, with Undefined at zero.
 */
using Rallato.Persist;

namespace Rallato.PORep.Misc.DefRecord
{
    public enum EDefType : short
    { 
        Undefined=0,
        BillingType=1,
        MedAlert=2,
        FollowUp=3,
        AltProcName=4,
        ApptCodeType=5,
        AdminCode=6,
        /// <summary>
        /// Payment has the same value as AdminCode, 6, so the two compare equal and a stored 6
        /// cannot tell them apart.
        /// </summary>
        Payment=6,
        RsStatus=7,
        InitReason=8,
        Adjustment=9,
        TableName=10,
        Prescriptions=11,
        RecallStatus=12,
        ClaimFormat=13,
        GlobalError=14,
        /// <summary>
        /// No member takes 15 or 27.
        /// </summary>
        ProcCodeCatagory=16,
        PaintType=17,
        Abnormality=18,
        FeeNames=19,
        InsurancePercent=20,
        Security=21,
        Annotate=22,
        TaxDiscount=23,
        Diagnosis=24,
        ProviderSpeciality=25,
        AttachmentCode=26,
        ReferralSpeciality=28,
        ProviderCodes=29,
    }
}
