/*
 * Decides whether this machine should see the CDT update notification and, if so, shows it
 * modally. ShouldNotify reads the do-not-notify machine list from the DAO. When that list holds
 * the all-computers token or this machine's name, Launch skips the dialog. Otherwise the same DAO
 * backs the view model of the form, and the result reports whether the user closed it with OK.
 */
using System;
using System.Windows.Forms;
using Rallato.Controls.Dave;
using Rallato.Controls;
using Rallato.Shared.Legacy;
using Rallato.Shared.Forms.CdtUpdateNotifier.DataSource;
using Rallato.Shared.Forms.CdtUpdateNotifier;

namespace Rallato.Shared.Forms
{
    /// <summary>
    /// Notification dialog that will alert user of CDT updates.
    /// </summary>
    public static class CdtUpdateNotificationDialog
    {
        public const string ALL_COMPUTERS_TOKEN = "[ALL]";
        public const string NO_COMPUTERS_TOKEN = "[NONE]";

        public const string CDT_UPDATE_TITLE = "CDT Update";

        public const string UNABLE_TO_RETRIEVE_INFO_FROM_DB_ERROR = "Unable to retrieve information from database";
        public const string UNABLE_TO_LAUNCH_PROC_CODE_SETUP_ERROR = "Unable to launch Procedure Code Setup";
        public const string UNABLE_TO_SHOW_CDT_UPDATE_DIALOG_ERROR = "Unable to show CDT Update dialog";

        public static bool Launch()
        {
            var dataSource = new CdtUpdateNotificationDao();

            if (!ShouldNotify(dataSource))
            {
                // Skipping the dialog counts as success, so the caller gets true without seeing
                // any notification.
                return true;
            }

            var viewModel = new CdtUpdatesNotificationViewModel(dataSource);

            var dialog = new CdtUpdatesNotificationForm(viewModel);

            var dialogResult = dialog.ShowDialog();

            return dialogResult == DialogResult.OK;
        }

        private static bool ShouldNotify(ICdtUpdateNotificationDao data)
        {
            var machinesThatCanRespond = data.DoNotNotifyOnMachinesList();
            
            // An example: a list containing "[ALL]" returns false on every machine, a list naming
            // PC1 returns false only on PC1, and an empty list returns true.
            var isMachineConfiguredForNotification = !machinesThatCanRespond.Contains(ALL_COMPUTERS_TOKEN)
                                                  && !machinesThatCanRespond.Contains(Environment.MachineName);

            return isMachineConfiguredForNotification; 
        }
    }
}
