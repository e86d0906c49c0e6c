/*
 * Builds a VisualPreferencesView from a preferences provider and entry settings, then forwards
 * show and close calls to it. Replacing View through its setter makes ShowDialog and Close act on
 * the new view.
 */
using System.Windows.Forms;
using Rallato.Perio.Common;
using Rallato.Perio.Internals;

namespace Rallato.Perio.VisualPreferencesNS
{
    public class VisualPreferencesDialog
    {
        #region Data Members
        VisualPreferencesView _view = null;
        #endregion

        #region Constructor
        public VisualPreferencesDialog(IVisualPreferencesProvider data, IEntrySettingsData esData
            )
        {
            // The view is created here, so View is non-null unless it is later set to null.
            View = new VisualPreferencesView(data, esData);
        }
        #endregion

        #region View Property

        public VisualPreferencesView View
        {
            get{return _view;}
            set{_view = value;}
        }

        #endregion

        #region Dialog Methods
        public void ShowDialog()
        {
            View.ShowDialog();
        }

        public void Close()
        {
            View.Close();
        }
        #endregion
    }
}
