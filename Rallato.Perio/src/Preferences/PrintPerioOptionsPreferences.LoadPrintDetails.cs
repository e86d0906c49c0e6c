/*
 * Reads each print option from the application settings under PERIO\Print into a private details
 * object that remembers this store. Each option is one named value with its own default. Calling
 * Update on the returned object hands it to StorePrintDetails, so reading and writing go through
 * the same preferences instance.
 */
using Rallato.Perio.Common;
using Rallato.Shared.Nondb;

namespace Rallato.Perio.Preferences
{
    public partial class PrintPerioOptionsPreferences
    {
        /// <summary>
        /// Reads the print options StorePrintDetails wrote (application settings PERIO\Print);
        /// options never saved read as empty text and unchecked boxes, with the options dialog
        /// shown before printing. Update on the result stores it back.
        /// </summary>
        public IPrintPerioOptionsDetails LoadPrintDetails()
        {
            // Passing this lets the returned details write themselves back without the caller
            // holding the preferences.
            StoredPrintDetails details = new StoredPrintDetails(this);
            details.WebAddress = RegFuncs.GetAppSettingsString("PERIO\\Print", "webAddress", string.Empty);
            details.Email = RegFuncs.GetAppSettingsString("PERIO\\Print", "email", string.Empty);
            details.PrintPreview = RegFuncs.GetAppSettingsBool("PERIO\\Print", "preview", false);
            details.PrintCoverPage = RegFuncs.GetAppSettingsBool("PERIO\\Print", "coverpage", false);
            details.DisplayPrintOptions = RegFuncs.GetAppSettingsBool("PERIO\\Print", "displayPrintOptions", true);
            details.HideSSN = RegFuncs.GetAppSettingsBool("PERIO\\Print", "hideSSN", false);
            details.HideChartNumber = RegFuncs.GetAppSettingsBool("PERIO\\Print", "hideChartNumber", false);
            details.HideBirthday = RegFuncs.GetAppSettingsBool("PERIO\\Print", "hideBirthday", false);
            return details;
        }

        /// <summary>
        /// A plain holder of the eight options; its only behaviour is Update, which relies on the
        /// store captured at construction.
        /// </summary>
        private class StoredPrintDetails : IPrintPerioOptionsDetails
        {
            private readonly PrintPerioOptionsPreferences _store;

            public StoredPrintDetails(PrintPerioOptionsPreferences store)
            {
                _store = store;
            }

            public string WebAddress { get; set; }
            public string Email { get; set; }
            public bool PrintPreview { get; set; }
            public bool PrintCoverPage { get; set; }
            public bool DisplayPrintOptions { get; set; }
            public bool HideSSN { get; set; }
            public bool HideChartNumber { get; set; }
            public bool HideBirthday { get; set; }

            public void Update()
            {
                _store.StorePrintDetails(this);
            }
        }
    }
}
