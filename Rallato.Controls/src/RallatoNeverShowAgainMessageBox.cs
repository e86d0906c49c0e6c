using System.Drawing;
using System.Windows.Forms;
using Rallato.Controls;
using RegFuncs = Rallato.Shared.Nondb.RegFuncs;

namespace Rallato.Controls
{
    /// <summary>
    /// Replacement for the .NET MessageBox class that adds the ability to specify a registry setting
    /// and bypass the dialog for those that select the "Don't show..." option.
    /// </summary>
    public class RallatoNeverShowAgainMessageBox : RallatoMessageBox
    {
        #region Constructors/Destructors

        private RallatoNeverShowAgainMessageBox(IWin32Window parent, string Text, string Title,
                MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton, long Timeout)
            : base(parent, Text, Title, Buttons, Icon, DefaultButton, Timeout)
        {
            // Insert additional controls
            _neverShowAgain = new CheckBox();
            _neverShowAgain.Width = 210;
            // The ampersand makes N the access key.
            _neverShowAgain.Text = "Do &not display this message again";
            _neverShowAgain.Location = new Point(10, 12);
            // The checkbox sits in the base's button panel, so its location is relative to that
            // panel.
            _buttonPanel.Controls.Add(_neverShowAgain);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Messages that share one RegistryKeyName share one opt-out. Once that setting is true
        /// under General, every message using the key is skipped.
        /// </summary>
        public static DialogResult Show(string RegistryKeyName,
                string Text, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon) {

            // Stays None when the user has already opted out, so callers get None, not OK or Yes,
            // for a skipped dialog.
            DialogResult rc = DialogResult.None;
            RallatoNeverShowAgainMessageBox dlg;

            // Display it if we have to...
            if (!RegFuncs.GetAppSettingsBool("General", RegistryKeyName, false)) {

                // Create the message box
                dlg = new RallatoNeverShowAgainMessageBox(null, Text, Title, Buttons, Icon, MessageBoxDefaultButton.Button1, 0);
                rc = dlg.ShowRallatoDlg(null);
                // The opt-out is saved only on OK or Yes; ticking the box and then answering No or
                // Cancel saves nothing, and the dialog shows again next time.
                if (rc == DialogResult.OK || rc == DialogResult.Yes) {
                    // Check for the "never show this again" option
                    if (dlg._neverShowAgain.Checked) {
                        RegFuncs.WriteAppSettings("General", RegistryKeyName, true);
                    }
                }
            }

            // Return the rc
            return rc;
        }

        #region Not used - Placed here to prevent calls to the base's Show methods

        /// <summary>
        /// These hide the base overloads only for calls made through this class name. Each returns
        /// None and shows nothing, while a call through RallatoMessageBox still reaches the base.
        /// </summary>
        public new static DialogResult Show(string Text, string Title,
                MessageBoxButtons Buttons, MessageBoxIcon Icon) {

            return DialogResult.None;
        }

        public new static DialogResult Show(IWin32Window Owner,
                string Text, string Title, MessageBoxButtons Buttons) {

            return DialogResult.None;
        }

        public new static DialogResult Show(string Text, string Title,
                MessageBoxButtons Buttons) {

            return DialogResult.None;
        }

        public new static DialogResult Show(IWin32Window Owner,
                string Text, string Title) {

            return DialogResult.None;
        }

        public new static DialogResult Show(string Text, string Title) {

            return DialogResult.None;
        }

        public new static DialogResult Show(IWin32Window Owner,
                string Text) {

            return DialogResult.None;
        }

        public new static DialogResult Show(string Text) {

            return DialogResult.None;
        }

        public new static DialogResult Show(IWin32Window Owner,
                string Text, string Title, MessageBoxButtons Buttons,
                MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton) {

            return DialogResult.None;
        }

        public new static DialogResult Show(string Text,
                string Title, MessageBoxButtons buttons, MessageBoxIcon icon,
                MessageBoxDefaultButton DefaultButton) {

            return DialogResult.None;
        }

        #endregion

        #endregion

        #region Private Members

        private CheckBox _neverShowAgain;   // NeverShowAgain control

        #endregion
    }
}
