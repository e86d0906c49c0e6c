/*
 * Patient-specific email entry points built on EmailSender. A direct patient email passes either
 * the secondary address or nothing as the override, so that the base class picks the address. A
 * referral email records a referral contact entry, loads the referral and chooses its primary or
 * secondary address. For external referrals without an address, it falls back to the addresses of
 * the patient on the referral act before opening the mail client.
 */
using System;
using Rallato.PORep.Referral;
using Rallato.POAssist;
using Rallato.Common;

namespace Rallato.Shared.UIPOAssist
{
    public class PatientEmailSender : EmailSender    
    {
        public PatientEmailSender(EPelneroModule eModule) : base(eModule)
        { }

        public void SendPatientEmail(Patient patient, bool useSecondaryEmail)
        {
            // With useSecondaryEmail false the override is null, so SendEmail uses the primary
            // address and falls back to Email_Address2 only if the primary is blank.
            string emailAddress = useSecondaryEmail == true ? patient.Email_Address2 : null;
            base.SendEmail(patient, null, null, emailAddress);
        }

        /// <summary>
        /// Returns false only when an exception is caught; an id of 0 does nothing and still
        /// returns true. The contact entry is written before the referral is loaded, and its result
        /// is ignored.
        /// </summary>
        public bool SendPatientReferralEmail(int referralId, bool useSecondaryEmailAddress)
        {
            bool bSuccess = true;
            try
            {
                if (referralId != 0)
                {
                    this.CreateContactEntryForReferral(referralId);

                    var referralRecord = new ReferralRecord(referralId);

                    string emailAddress = GetPatientReferralEmailAddress(useSecondaryEmailAddress, referralRecord.EmailAddress, referralRecord.SecondaryEmailAddress);

                    // For external referrals with a blank email, check referral act to see if associated with a patient
                    // PO3-247 : Internal referrals dont have act entries as they are associated with a patient
                    if (emailAddress == string.Empty && referralRecord.Type == Rallato.Common.Referral.EReferralType.External)
                    {
                        var act = ReferralActsRec.LoadByReferralId(referralRecord.ReferralId);

                        if (act != null)
                        {
                            var patient = new Rallato.POAssist.Patient(act.PatId);
                            emailAddress = GetPatientReferralEmailAddress(useSecondaryEmailAddress, patient.Email_Address, patient.Email_Address2);
                        }
                    }                    

                    // No entity is passed, so a blank address brings up the nothing-selected
                    // prompt.
                    this.LaunchEmailClient(null, emailAddress);                    
                }
            }
            catch (Exception exc)
            {
                bSuccess = false;
                Console.WriteLine("There was an error sending email to a patient : " + exc.Message);
            }

            return bSuccess;
        }

        /// <summary>
        /// The primary address wins unless it is blank or the secondary is requested; otherwise a
        /// non-blank secondary is used, else the result is empty, never null, which the caller
        /// compares with string.Empty. Example: (false, "a", "b") gives "a", (true, "a", "b") gives
        /// "b", and (true, "a", "") gives empty rather than "a".
        /// </summary>
        private static string GetPatientReferralEmailAddress(bool useSecondaryEmailAddress, string emailAddress, string secondaryAddress)
        {
            string email = string.Empty;
            
            if (!string.IsNullOrWhiteSpace(emailAddress) && !useSecondaryEmailAddress)
            {
                email = emailAddress;
            }
            else if (!string.IsNullOrWhiteSpace(secondaryAddress))
            {
                email = secondaryAddress;
            }
            return email;
        }

        public void SendNewPatientEmail(string email)
        {
            base.SendEmail(email, null, null);
        }
    }
}
