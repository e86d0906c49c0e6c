/*
 * Supplies the notification's data from the options store, a region string helper, record queries
 * and a native library, and writes back the machine suppression list. The CDT version, the
 * suppression string and the deprecated-code flag are cached on the instance after their first
 * read, so the setters here do not refresh the cached suppression string. The list is stored as
 * one comma-separated option value, with [ALL] and [NONE] as marker values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Rallato.Common;
using Rallato.PORep;
using Rallato.PORep.Misc;


namespace Rallato.Shared.Forms.CdtUpdateNotifier.DataSource
{
    public class CdtUpdateNotificationDao : ICdtUpdateNotificationDao
    {
        public const string GENERAL_REGISTRY_SECTION = "GENERAL";
        public const string LAST_NOTIFICATION_DATE_REGISTRY_KEY = "LastCdtUpdateNotificationDate";

        private string _doNotNotifyOnMachines;
        private string _procCodeVersion;
        private bool? _areThereDeprecatedCodes;

        [DllImport("OfficeDLL.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LaunchProcCodeSetup(System.IntPtr hParent);

        [DllImport("OfficeDLL.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void OFFICE_ShowCDTUpdateDialog(System.IntPtr hParent);

        public string GetProcCodeVersion()
        {
            // A blank cached value is read again, so an empty stored version is looked up on every
            // call.
            if (string.IsNullOrWhiteSpace(_procCodeVersion))
            {
                _procCodeVersion = Rallato.Common.OptionsProvider.Default.GetOptionValue(OptionKey.CURRENT_CDT_VERSION, string.Empty);
            }

            return _procCodeVersion;
        }

        public string GetDoNotNotifyOnMachinesString()
        {
            if (string.IsNullOrWhiteSpace(_doNotNotifyOnMachines))
            {
                // When the option is missing, the default [ALL] treats every machine as already
                // suppressed.
                _doNotNotifyOnMachines = Rallato.Common.OptionsProvider.Default.GetOptionValue(OptionKey.CDT_UPDATE_NOTIFICATION_SUPPRESSION_LIST, "[ALL]");
            }

            return _doNotNotifyOnMachines;
        }

        public void SetDoNotNotifyOnAllMachines()
        {
            Rallato.Common.OptionsProvider.Default.SetOptionValue(Rallato.Common.OptionKey.CDT_UPDATE_NOTIFICATION_SUPPRESSION_LIST, "[ALL]");
        }

        public void SetDoNotNotifyOnMachines(IList<string> machines)
        {
            // A null or empty list writes nothing and leaves the stored value as it was.
            if (machines != null && machines.Any())
            {
                Rallato.Common.OptionsProvider.Default.SetOptionValue(Rallato.Common.OptionKey.CDT_UPDATE_NOTIFICATION_SUPPRESSION_LIST, string.Join(",", machines));
            }
        }

        public IList<string> DoNotNotifyOnMachinesList()
        {
            IList<string> result = new List<string>();
            // Example: "PC1,PC2" gives two entries, while a blank value or [NONE] gives an empty
            // list; duplicates and spaces are kept as stored.
            if (!string.IsNullOrWhiteSpace(GetDoNotNotifyOnMachinesString()) && GetDoNotNotifyOnMachinesString() != "[NONE]")
            {
                result = GetDoNotNotifyOnMachinesString().Split(',').ToList();
            }

            return result;
        }

        public bool AreThereDeprecatedCodes()
        {
            if (!_areThereDeprecatedCodes.HasValue)
            {
                // The flag is computed once per instance; appointment reasons are queried only
                // when multi-codes use no deprecated codes.
                _areThereDeprecatedCodes = MultiCodeRecord.AreDeprecatedCodesUsedInMultiCodes() || DefAppointmentReasonRecord.AreDeprecatedCodesUsedInAppointmentReasons();
            }

            return _areThereDeprecatedCodes.Value;
        }

        public string GetCDTLabel()
        {
            return Rallato.Common.RegionSpecificStringGetter.GetCDTLabel();
        }

        public string GetADACDTLabel()
        {
            return Rallato.Common.RegionSpecificStringGetter.GetADACDTLabel();
        }

        public int LaunchProcedureCodeEditor(System.IntPtr hParent)
        {
            return LaunchProcCodeSetup(hParent);
        }

        public void ShowWhatsNew(System.Windows.Forms.Control parent)
        {
            // The Canadian region opens the Canadian help file; every other region opens the US
            // one, and both are given as relative paths.
            if (BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.Canada)
            {
                System.Windows.Forms.Help.ShowHelp(parent, @"canada\CDT.chm");
            }
            else
            {
                System.Windows.Forms.Help.ShowHelp(parent, @"us\CDT.chm");
            }
        }

        public void ShowCdtUpdateDialog(System.IntPtr parentHandle)
        {
            try
            {
                // A failure in the native call is caught and reported here, so the caller still
                // treats the dialog as shown.
                OFFICE_ShowCDTUpdateDialog(parentHandle);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Unable to show CDT Update dialog", "CDT Update", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
