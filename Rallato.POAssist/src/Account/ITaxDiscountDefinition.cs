/*
 * Defines the four kinds of tax or discount definition and the interface that describes one: its
 * descriptions, percent, rounding and fee-schedule settings, plus methods that return its
 * procedure code record or adjustment definition record.
 */
using Rallato.Common.Progress;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.PORep.Repository;

namespace Rallato.POAssist.Account
{
    /// <summary>
    /// Stored as a byte and numbered from 1, so a default value of 0 matches no member.
    /// </summary>
    public enum TaxDiscountType : byte
    {
        Procedure = 1,
        Adjustment = 2,
        ProcedureFee = 3,
        AdjustmentFee = 4,
    }

    public interface ITaxDiscountDefinition
    {
        string CodeDescription { get; }
        string Description { get; set; }
        byte ID { get; set; }
        byte FeeScheduleType { get; set; }
        bool IsRounded { get; set; }
        decimal Percent { get; set; }
        int ProcedureAdjustmentId { get; set; }
        bool IsChargeType { get; }

        ProcedureCodeRecord GetProcedureCodeObject();
        DefAdjustmentRecord GetAdjustmentDefinitionObject();
        TaxDiscountType Type { get; set; }
        bool UseFeeSchedule { get; }
    }
}
