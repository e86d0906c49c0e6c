using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Shared.Forms
{
    /// <summary>
    /// A small "please wait" window with a message and a progress bar. Without a known amount of
    /// work the bar runs as a marquee; a Cancel button shows while a Canceled handler is attached.
    /// </summary>
    public class PleaseWaitForm : Form
    {
        private readonly Label _label = new Label();
        private readonly ProgressBar _progressBar = new ProgressBar();
        private readonly Button _cancelButton = new Button();
        private EventHandler<EventArgs> _canceled;

        public PleaseWaitForm(string title, string label) : this(title, label, true)
        {
        }

        public PleaseWaitForm(string title, string label, bool marquee)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 110);

            _label.Text = label;
            _label.SetBounds(12, 12, 336, 34);
            _progressBar.SetBounds(12, 50, 336, 18);
            _progressBar.Style = marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            _cancelButton.Text = "Cancel";
            _cancelButton.SetBounds(273, 76, 75, 26);
            _cancelButton.Visible = false;
            _cancelButton.Click += (s, e) => _canceled?.Invoke(this, EventArgs.Empty);
            Controls.AddRange(new Control[] { _label, _progressBar, _cancelButton });
        }

        /// <summary>Raised when the user presses Cancel.</summary>
        public event EventHandler<EventArgs> Canceled
        {
            add
            {
                _canceled += value;
                _cancelButton.Visible = true;
            }
            remove
            {
                _canceled -= value;
                _cancelButton.Visible = _canceled != null;
            }
        }

        public string Label
        {
            get { return _label.Text; }
            set
            {
                _label.Text = value;
                _label.Refresh();
            }
        }

        /// <summary>Progress in percent (0-100).</summary>
        public int ProgressValue
        {
            get { return _progressBar.Value; }
            set { _progressBar.Value = Math.Max(_progressBar.Minimum, Math.Min(_progressBar.Maximum, value)); }
        }
    }
}
