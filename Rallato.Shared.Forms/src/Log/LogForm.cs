/*
 * A log window and its presenter: the presenter first replays every message the source already
 * holds into the view, then forwards each new message until the interaction finishes. The form
 * appends each message as a line in a read-only, unwrapped text box and moves calls from other
 * threads onto its own thread. It also offers an optional Print command that receives the whole
 * log text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;
using Rallato.Common.MVPCore.Forms;

namespace Rallato.Shared.Forms.Log
{
    /// <summary>Shows log messages as they arrive, under a header line, with Print and Close buttons.</summary>
    public class LogForm : FormView, ILogView
    {
        private readonly Label _headerLabel = new Label();
        private readonly TextBox _logTextBox = new TextBox();
        private readonly Button _printButton = new Button();
        private readonly Button _closeButton = new Button();
        private ICommand _printCommand;

        public LogForm()
        {
            ClientSize = new Size(520, 400);
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            _headerLabel.SetBounds(8, 8, 504, 20);
            _headerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _logTextBox.SetBounds(8, 32, 504, 326);
            _logTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _logTextBox.Multiline = true;
            _logTextBox.ReadOnly = true;
            _logTextBox.ScrollBars = ScrollBars.Both;
            // Word wrap is off so each message stays on one line; the horizontal scroll bar shows
            // long ones.
            _logTextBox.WordWrap = false;
            _printButton.Text = "&Print";
            _printButton.SetBounds(356, 366, 75, 26);
            _printButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _printButton.Visible = false;
            // Print hands the command the full log text, not a selection.
            _printButton.Click += (s, e) => _printCommand?.Execute(_logTextBox.Text);
            _closeButton.Text = "Close";
            _closeButton.SetBounds(437, 366, 75, 26);
            _closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _closeButton.DialogResult = DialogResult.OK;
            // Escape works like Close, and closing returns OK.
            CancelButton = _closeButton;
            Controls.AddRange(new Control[] { _headerLabel, _logTextBox, _printButton, _closeButton });
        }

        public string HeaderText
        {
            get { return _headerLabel.Text; }
            set
            {
                _headerLabel.Text = value;
                // An empty or null header hides the label instead of leaving a blank row.
                _headerLabel.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>The Print button shows while a print command is set.</summary>
        public ICommand PrintCommand
        {
            get { return _printCommand; }
            set
            {
                _printCommand = value;
                _printButton.Visible = value != null;
            }
        }

        /// <summary>Appends a line; messages from other threads are passed to the form's thread.</summary>
        public void LogMessage(string message)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the line appears later on
                // the UI thread; messages posted from one thread keep their order in the queue.
                BeginInvoke((Action<string>)LogMessage, message);
                return;
            }
            _logTextBox.AppendText(message + Environment.NewLine);
            // Print is enabled only when a command is set and accepts the current text, and this
            // is checked again after every appended line.
            _printButton.Enabled = _printCommand != null && _printCommand.CanExecute(_logTextBox.Text);
        }
    }

    /// <summary>Feeds the messages of a log source, those logged so far and those to come, to a log view.</summary>
    public class LogPresenter : Presenter<ILogView>
    {
        private readonly Rallato.Shared.ILogSource _source;

        public LogPresenter(ILogView view, Rallato.Shared.ILogSource source) : base(view)
        {
            _source = source;
        }

        public override void OnInteractionStart()
        {
            base.OnInteractionStart();
            // The messages logged before the window opened are replayed before subscribing, so
            // they come first.
            foreach (string message in _source.Messages)
                View.LogMessage(message);
            _source.NewMessage += OnNewMessage;
        }

        public override void OnInteractionFinished(DialogResult dialogResult)
        {
            // Detaching the handler stops the source from calling into the closed view and from
            // keeping this presenter referenced.
            _source.NewMessage -= OnNewMessage;
            base.OnInteractionFinished(dialogResult);
        }

        private void OnNewMessage(object sender, Rallato.Shared.NewLogMessageEventArgs e)
        {
            View.LogMessage(e.Message);
        }
    }
}
