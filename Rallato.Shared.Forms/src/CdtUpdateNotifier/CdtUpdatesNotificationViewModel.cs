/*
 * Builds the notification's texts and carries out its actions through an
 * ICdtUpdateNotificationDao, so the form does no data access of its own. The label is fetched from
 * the DAO on each call. The description text and the editor launch both branch on whether
 * deprecated codes are still in use. On close, suppression is recorded either for all machines or
 * by adding this machine to the stored list.
 */
using System.Collections.Generic;
using System.Linq;
using Rallato.Common;
using Rallato.Shared.Forms.CdtUpdateNotifier.DataSource;

namespace Rallato.Shared.Forms.CdtUpdateNotifier
{
    public class CdtUpdatesNotificationViewModel
    {
        public ICdtUpdateNotificationDao Dao { get; }

        public CdtUpdatesNotificationViewModel(ICdtUpdateNotificationDao dao)
        {
            Dao = dao;
        }
        public string GetTitle()
        {

            return Dao.GetCDTLabel() + " Procedure Code Update Completed";
        }

        internal string GetNotificationLabel()
        {
            return Dao.GetCDTLabel() + " " + Dao.GetProcCodeVersion() + " update has been installed.";
        }

        internal string GetButtonText()
        {
            return Dao.GetCDTLabel() + " Code Changes";
        }

        internal string GetDescriptionText()
        {
                // When deprecated codes are in use, the text points the user at fixing them;
                // otherwise it only reports the added codes.
                if (Dao.AreThereDeprecatedCodes())
                {
                    return "This update includes the removal of procedure codes used in Muti-Codes or Initial Appointment Reasons.\n\r\n\rClick 'Review Code Changes' to review the changes and update codes now.\n\r\n\rClick 'Review Later' to review the changes and make updates later.";
                }
                return "New procedure codes are added to Pelnero.\n\r\n\rClick 'Review Code Changes' to open Procedure Code Setup and review the changes now.\n\r\n\rClick 'Review Later' to review the changes later.";
        }

        internal void HandleCheckBox(bool doNotShowAgainChecked)
        {
            if (doNotShowAgainChecked)
            {
                Dao.SetDoNotNotifyOnAllMachines();
            }
            else
            {
                TurnOffNotificationForCurrentMachine();
            }
        }

        /// <summary>
        /// Example: a stored list "PC1" on machine PC2 becomes "PC1,PC2"; a list holding [ALL] is
        /// written back unchanged; an empty list becomes just the machine name.
        /// </summary>
        private void TurnOffNotificationForCurrentMachine()
        {
            IList<string> toBeUpdated = Dao.DoNotNotifyOnMachinesList();

            // if we were already an all, then we don't want to do anything.
            if (!toBeUpdated.Contains("[ALL]"))
            {
                string currentMachine = System.Environment.MachineName;
                if (!toBeUpdated.Contains(currentMachine))
                {
                    toBeUpdated.Add(currentMachine);
                }
            }
            Dao.SetDoNotNotifyOnMachines(toBeUpdated);
        }

        internal bool LaunchProcedureCodeEditor(System.IntPtr hParent)
        {
            bool result = false;

            try
            {
                // With deprecated codes, the update dialog is shown and counted as success.
                // Otherwise, the native editor's integer return counts as true when nonzero. Any
                // exception gives false, which makes the form show its error message.
                if (Dao.AreThereDeprecatedCodes())
                {
                    Dao.ShowCdtUpdateDialog(hParent);
                    result = true;
                }
                else
                {
                    result = System.Convert.ToBoolean(Dao.LaunchProcedureCodeEditor(hParent));
                }
            }
            catch
            {
                System.Console.WriteLine("unable to launch procedure editor");
            }
            return result;
        }

        internal void ShowWhatsNew(System.Windows.Forms.Control parent)
        {
            Dao.ShowWhatsNew(parent);
        }
    }
}
