/*
 * Saves an IPrintPerioOptionsDetails object as named values in the "PERIO\Print" application
 * settings section through RegFuncs.WriteAppSettings. The constructor keeps no state, so every
 * instance writes to the same shared settings and none of them holds the values itself.
 */
using Rallato.Perio.Common;
using Rallato.Shared.Nondb;

namespace Rallato.Perio.Preferences
{
    public partial class PrintPerioOptionsPreferences : IPrintPerioOptionsPreferences
    {
        public PrintPerioOptionsPreferences() {}

        /// <summary>
        /// Writes each field on its own, so a failure partway leaves the earlier values already
        /// saved; LoadPrintDetails reads them back.
        /// </summary>
        public void StorePrintDetails(IPrintPerioOptionsDetails details)
        {
            // details must not be null: the first property read would throw before any value is
            // written.
            RegFuncs.WriteAppSettings("PERIO\\Print", "webAddress", details.WebAddress);
            RegFuncs.WriteAppSettings("PERIO\\Print", "email", details.Email);
            RegFuncs.WriteAppSettings("PERIO\\Print", "preview", details.PrintPreview);
            RegFuncs.WriteAppSettings("PERIO\\Print", "coverpage", details.PrintCoverPage);
            RegFuncs.WriteAppSettings("PERIO\\Print", "displayPrintOptions", details.DisplayPrintOptions);
            RegFuncs.WriteAppSettings("PERIO\\Print", "hideSSN", details.HideSSN);
            RegFuncs.WriteAppSettings("PERIO\\Print", "hideChartNumber", details.HideChartNumber);
            RegFuncs.WriteAppSettings("PERIO\\Print", "hideBirthday", details.HideBirthday);
        }
    }
}
