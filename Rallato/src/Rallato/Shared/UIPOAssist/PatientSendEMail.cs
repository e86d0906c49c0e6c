using Rallato.Common;
using Rallato.Common.Documents;
using Rallato.PORep.Referral;
using Rallato.POAssist;
using Rallato.Shared.UIPOAssist;

namespace Rallato.Shared.UIPOAssist
{
    /// <summary>
    /// Shared send email code for a patient.
    /// Finds the first valid email address for patient then opens email client with it filled in.
    /// </summary>
    public static class PatientSendEMail
    {
        /// <summary>
        /// A non-zero referralId sends to the referral instead, and the patient argument is not
        /// used.
        /// </summary>
        public static void SendPatientEMail(this Patient patient, EPelneroModule eModule, bool useSecondaryEmailAddress = false, int referralId = 0)
        {
            PatientEmailSender mailer = new PatientEmailSender(eModule);

            if (referralId != 0)
            {
                mailer.SendPatientReferralEmail(referralId, useSecondaryEmailAddress);
            }
            else
            {
                mailer.SendPatientEmail(patient, useSecondaryEmailAddress);
            }
        }
        /// <summary>
        /// Sends to a raw address with no entity, so no journal entry is written.
        /// </summary>
        public static void SendNewPatientEMail(string email, EPelneroModule eModule)
        {
            PatientEmailSender mailer = new PatientEmailSender(eModule);
            mailer.SendNewPatientEmail(email);
        }
    }
}
