/*
 * The view side of procedure logic: it checks permissions, prompts for and prints the referral
 * recap report, and shows message boxes.
 */
using System;
using Rallato.Common.Security;
using System.Windows.Forms;

namespace Rallato.Shared.UIPOAssist
{
    public interface IProcedureLogicView
    {
        bool CheckRights(EPermission eSecurityPermission);

        void CreateAndPrintReferralRecapReport(int patientId, DateTime startDate, DateTime endDate);

        bool PromptForRecapReport();

        void ShowMessage(string Message, MessageBoxIcon icon);

        /// <summary>
        /// This overload returns the button the user chose, so the caller can branch on it.
        /// </summary>
        DialogResult ShowMessage(string Message, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
