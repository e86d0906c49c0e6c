using System.Text.RegularExpressions;
using Rallato.PORep.Misc;

namespace Rallato.POAssist.TaxDiscount
{
    /// <summary>
    /// What an adjustment definition does to the account.
    /// </summary>
    public class AdjustmentType
    {
        public AdjustmentType(bool isChargeType)
        {
            IsChargeType = isChargeType;
        }

        /// <summary>
        /// A charge adds to the balance; any other adjustment is a credit.
        /// </summary>
        public bool IsChargeType { get; private set; }
    }

    public static class AdjustmentTypeConverter
    {
        /// <summary>
        /// An adjustment whose description starts with "+" (whitespace ignored) is a charge, as
        /// in "+Finance charge"; every other one is a credit.
        /// </summary>
        public static AdjustmentType Convert(DefAdjustmentRecord adjustment)
        {
            string description = Regex.Replace(adjustment.Description ?? string.Empty, @"\s+", "");
            return new AdjustmentType(description.StartsWith("+"));
        }
    }
}
