/*
 * Opens the user's mail client with a mailto link for a patient, an employee or a bare address,
 * and records a contact journal entry for the message. SendEmail shows health-history and patient
 * alerts for patients, picks the address and writes the contact record through CreateContactEntry.
 * It then hands off to LaunchEmailClient, which builds the link with BuildMailToURL and starts it.
 * When no address is known, the user is asked whether to open a message with an empty To field.
 * The module given to the constructor is stored and named in the contact entry text, and
 * subclasses reuse the protected helpers.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Rallato.Common;
using Rallato.Common.Documents;
using Rallato.Common.Helpers;
using Rallato.PORep;
using Rallato.PORep.Referral;
using Rallato.Shared.Legacy;
using Rallato.POAssist;
using HealthHistoryAlerts;

namespace Rallato.Shared.UIPOAssist
{
    public class EmailSender
    {
        private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems, Inc";

        private EPelneroModule EModule { get; set; }

        public EmailSender(EPelneroModule eModule)
        {
            this.EModule = eModule;
        }

        /// <summary>
        /// Virtual so a subclass can replace the popup; the default id of 0 is passed straight to
        /// the legacy alert call.
        /// </summary>
        public virtual bool LaunchPopUpPatientAlerts(int patientId = 0)
        {
            return LegacyFuncs.PopupPatientAlert(EPatientAlertDisplayAreas.PatientEmails, patientId);
        }

        /// <summary>
        /// Fills only the fields shared by every contact entry: the title, the server time for both
        /// date and time of day, and the general contact type. Callers must still set Data, PatId
        /// and ProviderId before Insert.
        /// </summary>
        private ContactRecord GetPartiallyInitializedContactRecord()
        {
            ContactRecord contactRecord = new ContactRecord();
            contactRecord.Title = "Message";
            contactRecord.Date = Persist.Core.Connection.GetTheServerTime();
            contactRecord.TimeOfDay = contactRecord.Date.TimeOfDay;
            contactRecord.ContactType = EOfficeJournalTypes.eGENERALC;

            return contactRecord;
        }

        /// <summary>
        /// Records a referral-only contact entry with no patient and an empty provider. An id of 0
        /// inserts nothing and returns false; otherwise the result of Insert is returned.
        /// </summary>
        protected bool CreateContactEntryForReferral(int referralId)
        {
            if (referralId != 0)
            {
                var contactEntry = GetPartiallyInitializedContactRecord();

                contactEntry.Data = string.Format("Message Sent", this.EModule.StringValue());
                contactEntry.PatId = 0;
                contactEntry.ReferralId = referralId;
                contactEntry.ProviderId = string.Empty;                    

                return contactEntry.Insert();
            }

            return false;
        }

        protected bool CreateContactEntry(IDocumentAttachmentEntity entity)
        {
            bool createdOk = false;

            // Invalid entities, and any attachment type other than patient account or employee,
            // get no entry and return false.
            if (entity.IsValid)
            {
                if (entity.AttachmentKey.Type == EAttachmentEntityType.ePatientAccount ||
                    entity.AttachmentKey.Type == EAttachmentEntityType.eEmployee)
                {
                    var contactEntry = GetPartiallyInitializedContactRecord();
                    contactEntry.Data = string.Format("Email Message sent from {0}", this.EModule.StringValue());

                    if (entity.AttachmentKey.Type == EAttachmentEntityType.ePatientAccount)
                    {
                        contactEntry.PatId = entity.AttachmentKey.ForiegnKey;
                        
                        // When the entity is already a loaded Patient, its provider is used
                        // directly; otherwise the patient is loaded by the foreign key just to
                        // read the primary provider.
                        if ((entity as Patient) != null)
                        {
                            contactEntry.ProviderId = (entity as Patient).PrimaryProviderId;                        
                        }
                        else
                        {
                            var patient = new Patient(contactEntry.PatId);
                            contactEntry.ProviderId = patient.PrimaryProviderId;
                        }
                    }
                    else if (entity.AttachmentKey.Type == EAttachmentEntityType.eEmployee)
                    {
                        contactEntry.PatId = 0;
                        // Employees are looked up in the cached user list by the foreign key and
                        // stored with PatId 0 and their own provider id.
                        var emp = RallatoSysCache.Users.FindById(entity.AttachmentKey.ForiegnKey);
                        contactEntry.ProviderId = emp.ProviderId;
                    }

                    createdOk = contactEntry.Insert();
                }
            }

            return createdOk;
        }

        protected string BuildMailToURL(IDocumentAttachmentEntity sendToMe, string emailAddress, string subject = null, string body = null)
        {
            string sMailTo = string.Empty; 
            
            if (string.IsNullOrEmpty(emailAddress))
            {
                string friendlyErrors;
                // The prompt wording depends on whether a valid recipient exists: no one selected,
                // versus a selected person who has no address.
                if (sendToMe == null || !sendToMe.IsValid)
                    //Nothing is selected in the recipients box of PO Assist
                    friendlyErrors = "Nothing is currently selected.\nLaunch Email with a blank \"To:\" field?";
                else
                    //A patient or employee is selected in the recipients box of PO Assist that doesnt have an email address listed
                    friendlyErrors = "'" + sendToMe.Name_TitleBar + "' does not have a valid email address.\nLaunch email with a blank \"To:\" field?";

                if (MessageBox.Show(
                    friendlyErrors,
                    PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    sMailTo = "MailTo:";                
            }
            else
            {
                sMailTo = "MailTo:";

                if (emailAddress != null)
                    sMailTo += Uri.EscapeUriString(emailAddress);                
            }

            if(!string.IsNullOrWhiteSpace(subject)) sMailTo = sMailTo + "?subject=" + Uri.EscapeDataString(subject);
            // The body joins with & when a subject has already added the ?, otherwise it starts
            // the query itself.
            if (!string.IsNullOrWhiteSpace(body)) sMailTo = sMailTo + (sMailTo.Contains("?") ? "&body=" : "?body=") + Uri.EscapeDataString(body);

            return sMailTo;
        }

        protected void LaunchEmailClient(IDocumentAttachmentEntity sendToMe, string emailAddress,  string subject=null, string body=null)
        {
            string sMailTo = BuildMailToURL(sendToMe, emailAddress, subject, body);

            // A blank link starts nothing; otherwise the link is passed to Process.Start as a
            // command string.
            if (!string.IsNullOrWhiteSpace(sMailTo))
                Process.Start(sMailTo);
        }

        public virtual void SendEmail(IDocumentAttachmentEntity sendToMe, string subject = null, string body = null, string overrideEmailAddress = null)
        {
            try
            {                
                // Only patient accounts yield a patient id; employees and other entities get 0,
                // which skips both alert popups.
                int lPatID = (sendToMe.AttachmentKey.Type == EAttachmentEntityType.ePatientAccount) ? sendToMe.AttachmentKey.ForiegnKey : 0;

                if(lPatID > 0)
                {
                    HealthHistoryAlerts.PopupAlertForm.LaunchAlertDlg(lPatID, HealthHistoryAlerts.HHALERTLOCATION.emailling);
                    LaunchPopUpPatientAlerts(lPatID);
                }

                // A non-blank override takes precedence over the entity's own address.
                string email = string.IsNullOrWhiteSpace(overrideEmailAddress) ? sendToMe.Email_Address : overrideEmailAddress;

                //Do not create a contact entry if there is no contact id
                if (sendToMe.IsValid)
                {
                    if (sendToMe.AttachmentKey.Type == EAttachmentEntityType.ePatientAccount || sendToMe.AttachmentKey.Type == EAttachmentEntityType.eEmployee)
                    {
                        // A failed insert is only logged, and the mail client still opens.
                        if (!this.CreateContactEntry(sendToMe))
                            Console.WriteLine("Unable to create contact entry");                        

                        // fall back to the patient's secondary email address
                        if (string.IsNullOrWhiteSpace(email) && sendToMe is Patient)        
                            email = (sendToMe as Patient).Email_Address2;
                    }
                }

                // Runs for every entity, valid or not; an invalid one without an address reaches
                // the "Nothing is currently selected" prompt.
                this.LaunchEmailClient(sendToMe, email, subject, body);
            }
            catch (Exception Exc)
            {
                Console.WriteLine("There was an error sending email to a " + sendToMe.Name_AttachmentNode + " : " + Exc.Message);
            }
        }

        /// <summary>
        /// Address-only variant with no alerts and no contact entry. A blank address always shows
        /// the nothing-selected prompt, because no entity is passed.
        /// </summary>
        public virtual void SendEmail(string emailAddress, string subject = null, string body = null)
        {
            try
            {
                this.LaunchEmailClient(null, emailAddress, subject, body);
            }
            catch (Exception Exc)
            {
                Console.WriteLine("There was an error sending a generic email : " + Exc.Message);
            }
        }
    }
}
