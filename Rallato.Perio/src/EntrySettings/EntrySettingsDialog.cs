/*
 * Wraps a settings view and its data object: the constructor creates the view and hands it the
 * data, and ShowDialog shows the view modally and calls Save on the data only when the dialog
 * closes with OK or Yes.
 */
using System.Windows.Forms;

namespace Rallato.Perio.EntrySettings
{
    public class EntrySettingsDialog
    {
        #region   ***** Member variables *****
        private Common.IEntrySettingsData _data;
        private EntrySettingsView _view;
        #endregion

        /// <summary>
        /// The view is built and given the data here, so View and Data can be read before
        /// ShowDialog is ever called.
        /// </summary>
        public EntrySettingsDialog(Common.IEntrySettingsData data)
        {
            // Initialize data
            _data = data;

            // Create the view
            _view = new EntrySettingsView();
            // Inject the model into the view
            _view.InjectEntrySettingsData(_data);
        }

        #region   ***** Properties *****
        public EntrySettingsView View
        {
            get { return _view; }
        }
        
        public Common.IEntrySettingsData Data
        {
            get { return _data; }
        }
        #endregion
        
        #region   ***** ShowDialog ... OK to save, Cancel to just Close ... *****
        public void ShowDialog()
        {
            DialogResult dr = _view.ShowDialog();
            switch (dr)
            {
                case DialogResult.OK:
                case DialogResult.Yes:
                    // Save Data
                    _data.Save();
                    break;

                // Every other result, including None and any value not listed, leaves the switch
                // without calling Save.
                case DialogResult.Cancel:
                case DialogResult.Abort:
                case DialogResult.Ignore:
                case DialogResult.No:
                case DialogResult.None:
                case DialogResult.Retry:
                default:
                    break;

            }
        }
        #endregion
    }
}
