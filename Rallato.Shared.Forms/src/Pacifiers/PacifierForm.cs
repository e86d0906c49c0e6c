/*
 * Shows a small fixed dialog with a title, an optional message and a progress bar that animates as
 * a marquee until the first percentage arrives, then shows blocks. The Abort button raises
 * AbortClicked before closing with DialogResult.Abort, and progress updates from other threads are
 * marshalled onto the form's thread.
 */
using System;
using System.Windows.Forms;

namespace Rallato.Shared.Forms.Pacifiers
{
    partial class PacifierForm : Form
    {
            internal event EventHandler AbortClicked;

        /// <summary>
        /// Passing an empty label keeps the designer's default wait message.
        /// </summary>
        internal PacifierForm( string dlgText )
            : this( dlgText, "" )
        {
        }

        internal PacifierForm( string dlgText, string labelText )
        {
            InitializeComponent();
            Text = dlgText;
            if ( !string.IsNullOrEmpty( labelText ) )
            {
                label1.Text = labelText;
            }
            // Percentages map directly to Value; a value outside 0 to 100 makes the ProgressBar
            // throw.
            _progressBar.Maximum = 100;
        }

        private void AbortButton_Click(object sender, EventArgs e)
        {
            // invoke client notification handler
            AbortClicked?.Invoke(sender, e);
            DialogResult = DialogResult.Abort;
            Close();
        }

        internal void ShowHideAbortButton(bool show)
        {
            _abortButton.Visible = _abortButton.Enabled = show;
        }

        private void PacifierForm_Load(object sender, EventArgs e)
        {
            BringToFront();
            _progressBar.Style = ProgressBarStyle.Marquee;
            _progressBar.MarqueeAnimationSpeed = 30;
        }

        internal void AssignProgressPrecent(int currentPercent)
        {
            Action assignProgrssPercentage = () => {
                if (!_progressBar.IsDisposed)
                {
                    _progressBar.Style = ProgressBarStyle.Blocks;
                    _progressBar.Value = currentPercent;
                }
            };

            // Invoke blocks the calling thread until the UI thread applies the value; updates that
            // arrive after the form is disposed are dropped.
            if (_progressBar.InvokeRequired)
            {
                if (!IsDisposed)
                {
                    Invoke(assignProgrssPercentage);
                }
            }
            else if (!IsDisposed)
            {
                assignProgrssPercentage();
            }
        }
    }
}
