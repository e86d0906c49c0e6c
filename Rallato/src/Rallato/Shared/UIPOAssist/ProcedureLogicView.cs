/*
 * Implements IProcedureLogicView with Windows Forms message boxes, the legacy referral recap
 * report and the password rights check, all dialogs titled with the company name. The recap prompt
 * returns true only for a Yes answer.
 */
using System;
using System.Windows.Forms;
using Rallato.Common.Forms;
using Rallato.Common.Security;
using Rallato.Shared.Legacy;

namespace Rallato.Shared.UIPOAssist
{
    public class ProcedureLogicView : IProcedureLogicView
    {
        private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";

        public bool PromptForRecapReport()
        {
            return (MessageBox.Show("One or more procedures were referred to you by another source.\n " +
                                   "Would you like to print a Referral Recap?",
                                   "Print Referral Recap", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question) == DialogResult.Yes);
        }

        /// <summary>
        /// Passes IntPtr.Zero as the first argument of the legacy report call.
        /// </summary>
        public void CreateAndPrintReferralRecapReport(int patientId, DateTime startDate, DateTime endDate)
        {
            LegacyFuncs.CreateAndPrintReferralRecapReport(IntPtr.Zero, patientId, startDate, endDate);
        }

        public void ShowMessage(string message, MessageBoxIcon icon)
        {
            MessageBox.Show(message, PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, icon);
        }

        public bool CheckRights(EPermission ePermission)
        {
            return Password.CheckRights(ePermission);
        }

        /// <summary>
        /// Unlike the OK-only overload, this goes through MessageProvider and returns the button
        /// the user chose.
        /// </summary>
        public DialogResult ShowMessage(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return new MessageProvider().Show(new MessageDetails { Text = message, Title = PELNERO_DENTAL_SYSTEMS, Buttons = buttons, Icon = icon });
        }
    }
}
