/*
 * Shows the notice that follows a procedure code update, replacing the designer's placeholder
 * texts with texts from the view model. Both closing buttons go through CloseMe, so the
 * do-not-show-again choice is recorded whichever way the dialog is closed, and the dialog result
 * is always OK.
 */
using System;
using System.Windows.Forms;
using Rallato.PORep;
using Rallato.Shared.Forms.CdtUpdateNotifier.DataSource;

namespace Rallato.Shared.Forms.CdtUpdateNotifier
{
    public partial class CdtUpdatesNotificationForm : Form
    {
        private CdtUpdatesNotificationViewModel _viewModel;

        public CdtUpdatesNotificationForm(CdtUpdatesNotificationViewModel viewModel)
        {
            _viewModel = viewModel;
            // InitializeComponent must run first because it creates the controls and sets the
            // placeholder texts that the next lines overwrite.
            InitializeComponent();
            Text = _viewModel.GetTitle();
            _notificationLabel.Text = _viewModel.GetNotificationLabel();
            _cdtCodeChangesButton.Text = _viewModel.GetButtonText();
            _whatDoTheseButtonsDoLabel.Text = _viewModel.GetDescriptionText();
        }

        private void ReviewCodeChanges_Click(object sender, EventArgs e)
        {
            // Handle is the native window handle, passed on as the parent; a false return shows
            // the error and then still closes the dialog.
            if (!_viewModel.LaunchProcedureCodeEditor(Handle))
            {
                MessageBox.Show("Unable to launch Procedure Code Setup", "CDT Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            CloseMe();
        }

        private void ReviewLaterButton_Click(object sender, EventArgs e)
        {
            CloseMe();
        }

        private void CloseMe()
        {
            _viewModel.HandleCheckBox(_doNotShowAgainCheckBox.Checked);
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void CdtCodeChangesButton_Click(object sender, EventArgs e)
        {
            _viewModel.ShowWhatsNew(this);
        }
    }
}
