namespace Rallato.POAssist.Insurance
{
    using Rallato.Persist.Core.Compare;
    using Rallato.Persist.Core.Query;
    using Rallato.PORep;
    using Rallato.PORep.Scheduling;
    using Rallato.Persist.Core;


    /// <summary>
    /// A dental insurance
    /// </summary>
    public class DentalCarrier : InsuranceCarrier
    {

        #region Ctor
        /// <summary>
        /// Creates a new blank instance of an dentalCarrier
        /// </summary>
        public DentalCarrier() : base ()
        {
            
        }

        /// <summary>
        /// Create an DentalCarrier with the given planID.
        /// </summary>
        public DentalCarrier(int planId) : base(planId)
        {
            
        }

        /// <summary>
        /// Wraps an already loaded carrier record.
        /// </summary>
        public DentalCarrier(InsCarrierRecord rec) : base(rec)
        {
        }

        /// <summary>
        /// Ties the carrier to a patient as well as a plan; the base class handles both.
        /// </summary>
        public DentalCarrier(POAssist.Patient pat, int planId) : base(pat, planId)
        {

        }
        #endregion
    }
}
