using System.Windows.Forms;

namespace Rallato.Chart
{
    /// <summary>
    /// Using an enum means less of a chance for typos than using strings.    
    /// </summary>
    internal enum EAutoStateButtons
    {
        /// <summary>
        /// Zero is the enum default, so an unset value reads as Undefined.
        /// </summary>
        Undefined = 0,
        ExistingOther = 1,
        Existing = 2,
        TreatementPlan = 3,
        Completed = 4
    }
}
