/*
 * Describes a tax or discount tied either to a procedure code or to an adjustment definition. Each
 * constructor stores one backing record and leaves the other null. A procedure is always a charge
 * and uses its ADA code and code id. An adjustment asks AdjustmentTypeConverter whether it is a
 * charge and uses its description and definition id. UseFeeSchedule is true only for the
 * AdjustmentFee and ProcedureFee types. LoadAll gets the full set from LedgerDll.
 */
namespace Rallato.POAssist.TaxDiscount
{
    using System.Collections.Generic;
    using Rallato.POAssist.Account;
    using Rallato.PORep;
    using Rallato.PORep.Misc;

    public class TaxDiscountDefinition : ITaxDiscountDefinition
    {
        private readonly ProcedureCodeRecord _procedure;
        private readonly DefAdjustmentRecord _adjustment;

        public TaxDiscountDefinition(ProcedureCodeRecord procedure)
        {
            this._procedure = procedure;
            this.IsChargeType = true;
            this.CodeDescription = this._procedure.ADACode;
            this.ProcedureAdjustmentId = this._procedure.CodeId;
        }

        public TaxDiscountDefinition(DefAdjustmentRecord adjustment)
        {
            this._adjustment = adjustment;
            this.IsChargeType = AdjustmentTypeConverter.Convert(this._adjustment).IsChargeType;
            this.CodeDescription = this._adjustment.Description;
            this.ProcedureAdjustmentId = this._adjustment.DefId;
        }

        public double AutoModifiedTimeStamp { get; set; }

        public TaxDiscountType Type { get; set; }

        public byte ID { get; set; }

        public byte FeeScheduleType { get; set; }

        public bool UseFeeSchedule
        {
            get
            {
                return this.Type == TaxDiscountType.AdjustmentFee || this.Type == TaxDiscountType.ProcedureFee;
            }
        }

        public bool IsRounded { get; set; }

        public bool IsChargeType { get; private set; }

        public int ProcedureAdjustmentId { get; set; }

        public string Description { get; set; }

        public decimal Percent { get; set; }

        public string CodeDescription { get; private set; }

        public static IEnumerable<TaxDiscountDefinition> LoadAll()
        {
            return LedgerDll.LoadTaxDiscountDefinitions();
        }

        /// <summary>
        /// Returns null for a definition built from an adjustment.
        /// </summary>
        public ProcedureCodeRecord GetProcedureCodeObject()
        {
            return this._procedure;
        }

        public DefAdjustmentRecord GetAdjustmentDefinitionObject()
        {
            // Returns null for a definition built from a procedure code.
            return this._adjustment;
        }
    }
}
