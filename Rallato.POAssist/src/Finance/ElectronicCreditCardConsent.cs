/*
 * Builds remote electronic credit-card consent forms around a SignedConsentRecord, either freshly
 * filled from guarantor, card and office details or wrapped from an existing record, and exposes
 * the record's signed consent id.
 */
using Rallato.Common.Progress;
using Rallato.Persist.Core;
using Rallato.PORep.Consents;
using Rallato.POAssist.Progress.TxCases;

namespace Rallato.POAssist.Finance
{
    public class ElectronicCreditCardConsent : ElectronicConsent
    {
        internal ElectronicCreditCardConsent(SignedConsentRecord scr) : base(scr) 
        {
            // Both factory methods go through this constructor, so every instance, new or loaded,
            // hides the practice signature.
            ShowPracticeSignature = false;
        }

        /// <summary>
        /// Create a new ElectronicCreditCardConsent form.
        /// Note: This does not save the record.
        /// </summary>
        public static ElectronicCreditCardConsent CreateNewConsent(string patientName, string creditCardLastFour, int formId, string practiceName)
        {
            SignedConsentRecord scr = new SignedConsentRecord();
            scr.ConsentFormId = formId;
            scr.eConsentType = EConsentType.Remote;
            // Only the last four card digits are stored, after twelve asterisks; for example
            // "1234" gives "Credit Card:************1234".
            scr.AdditionalInfo = "Office Name:" + practiceName + 
                "\r\nGuarantor Name: " + patientName +
                "\r\nCredit Card:************" + creditCardLastFour + "\r\n";
            return new ElectronicCreditCardConsent(scr);
        }

        /// <summary>
        /// Create a signed consent from an existing record
        /// </summary>
        public static ElectronicCreditCardConsent CreateSignedConsent(SignedConsentRecord record)
        {
            // Wraps the record as it is; no fields are filled in here.
            return new ElectronicCreditCardConsent(record);
        }        
        public int ConsentId { get { return SignedConsentId; } }
    }
}
