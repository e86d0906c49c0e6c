/*
 * A medical insurance carrier whose constructors only forward to the matching InsuranceCarrier
 * constructors, adding no behavior of its own.
 */
using Rallato.PORep;

namespace Rallato.POAssist.Insurance
{
    public class MedicalCarrier : InsuranceCarrier
    {
        /// <summary>
        /// Uses the base class's parameterless constructor.
        /// </summary>
        public MedicalCarrier()
        {
        }

        public MedicalCarrier(int planId) : base(planId)
        {
        }

        public MedicalCarrier(InsCarrierRecord rec) : base(rec)
        {
        }

        public MedicalCarrier(Patient pat, int planId) : base(pat, planId)
        {
        }
    }
}
