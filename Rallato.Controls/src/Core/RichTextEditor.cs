/*
 * Wraps a RichTextBox with a caption label and a tool strip whose buttons cut, copy, paste, insert
 * a date/time stamp and raise the spell-check events. The editor passes its Text, selection,
 * length limit, drag and drop, and focus through to the inner box, and it raises the inner box's
 * text change both as its own TextChanged and as NoteTextChanged. ReadOnly also disables the
 * buttons that would change the text. RichTextLabel is a separate read-only rich text box styled
 * to look like a label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Controls.Core.Text
{
    /// <summary>
    /// A rich-text note editor: a caption label, a tool strip (cut, copy, paste, date/time stamp,
    /// spell check) and the text box itself.
    /// </summary>
    public class RichTextEditor : UserControl
    {
        private readonly Label _label = new Label();
        private readonly ToolStrip _toolStrip = new ToolStrip();
        private readonly RichTextBox _rtb = new RichTextBox();
        private readonly ToolStripButton _cutButton = new ToolStripButton("Cut");
        private readonly ToolStripButton _copyButton = new ToolStripButton("Copy");
        private readonly ToolStripButton _pasteButton = new ToolStripButton("Paste");
        private readonly ToolStripButton _dateTimeButton = new ToolStripButton("Date/Time");
        private readonly ToolStripButton _spellCheckButton = new ToolStripButton("Spelling");

        public RichTextEditor()
        {
            _label.AutoSize = true;
            _label.Dock = DockStyle.Top;
            _toolStrip.Dock = DockStyle.Top;
            _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            _toolStrip.Items.AddRange(new ToolStripItem[] { _cutButton, _copyButton, _pasteButton, _dateTimeButton, _spellCheckButton });
            _rtb.Dock = DockStyle.Fill;
            _rtb.AcceptsTab = true;

            // Cut, Copy and Paste act directly on the inner box and its clipboard operations.
            _cutButton.Click += (s, e) => _rtb.Cut();
            _copyButton.Click += (s, e) => _rtb.Copy();
            _pasteButton.Click += (s, e) => _rtb.Paste();
            _dateTimeButton.Click += (s, e) => InsertTimeStamp();
            _spellCheckButton.Click += (s, e) => CheckSpelling();
            // Both events carry the inner box's event args, so a handler on either one sees the
            // same change.
            _rtb.TextChanged += (s, e) =>
            {
                OnTextChanged(e);
                NoteTextChanged?.Invoke(this, e);
            };
            // Drag and leave events of the inner box are raised again on the editor, so handlers
            // attached to the editor receive them.
            _rtb.DragEnter += (s, e) => OnDragEnter(e);
            _rtb.DragDrop += (s, e) => OnDragDrop(e);
            _rtb.Leave += (s, e) => OnLeave(e);

            // The Fill box is added first and the label last. WinForms docks the last-added
            // control first, so the label sits on top, the tool strip below it, and the box fills
            // the rest.
            Controls.Add(_rtb);
            Controls.Add(_toolStrip);
            Controls.Add(_label);
            Size = new Size(300, 150);
            // The spell-check button starts hidden, while every other button starts visible.
            ShowSpellCheckButton = false;
        }

        /// <summary>Raised when the text of the note changes.</summary>
        public event EventHandler NoteTextChanged;
        public event EventHandler BeforeSpellingCheck;
        public event EventHandler AfterSpellingCheck;

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _rtb.Text; }
            // A null value is stored as an empty string, so the getter never returns null.
            set { _rtb.Text = value ?? string.Empty; }
        }

        public string LabelText
        {
            get { return _label.Text; }
            set
            {
                _label.Text = value;
                // An empty caption also hides the label, so no blank strip is left above the tool
                // strip.
                _label.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public int SelectionStart
        {
            get { return _rtb.SelectionStart; }
            set { _rtb.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return _rtb.SelectionLength; }
            set { _rtb.SelectionLength = value; }
        }

        public int MaxLength
        {
            get { return _rtb.MaxLength; }
            set { _rtb.MaxLength = value; }
        }

        public bool ReadOnly
        {
            get { return _rtb.ReadOnly; }
            set
            {
                _rtb.ReadOnly = value;
                // Copy stays enabled, since copying does not change read-only text.
                _cutButton.Enabled = _pasteButton.Enabled = _dateTimeButton.Enabled = _spellCheckButton.Enabled = !value;
            }
        }

        public override bool AllowDrop
        {
            get { return _rtb.AllowDrop; }
            set { _rtb.AllowDrop = value; }
        }

        public bool ShowCutBtn { get { return _cutButton.Visible; } set { _cutButton.Visible = value; } }
        public bool ShowCopyBtn { get { return _copyButton.Visible; } set { _copyButton.Visible = value; } }
        public bool ShowPasteBtn { get { return _pasteButton.Visible; } set { _pasteButton.Visible = value; } }
        public bool ShowDateTimeButton { get { return _dateTimeButton.Visible; } set { _dateTimeButton.Visible = value; } }
        public bool ShowSpellCheckButton { get { return _spellCheckButton.Visible; } set { _spellCheckButton.Visible = value; } }

        /// <summary>When on, text the spell check must not change (prompt labels) is left alone.</summary>
        public bool SpellCheckerProtectorEnabled { get; set; }

        public RichTextBox GetRtbControl()
        {
            return _rtb;
        }

        public void AppendText(string text)
        {
            _rtb.AppendText(text);
        }

        /// <summary>Replaces the selection with the text and puts the caret after it.</summary>
        public void InsertString(string text)
        {
            // A null string or a read-only box leaves the text and the selection unchanged.
            if (_rtb.ReadOnly || text == null)
                return;
            // Setting SelectedText replaces the selection, or inserts at the caret when nothing is
            // selected, and leaves the caret after the new text.
            _rtb.SelectedText = text;
            _rtb.Focus();
        }

        /// <summary>Inserts the current date and time at the caret.</summary>
        public void InsertTimeStamp()
        {
            // The "g" format gives the current culture's short date and short time. The trailing
            // space keeps the next typed word apart from the stamp.
            InsertString(DateTime.Now.ToString("g") + " ");
        }

        public void ScrollToCaret()
        {
            _rtb.ScrollToCaret();
        }

        /// <summary>Raises the spell-check events around a check; no spelling engine is installed here.</summary>
        public void CheckSpelling()
        {
            // The two events run back to back; no check takes place between them.
            BeforeSpellingCheck?.Invoke(this, EventArgs.Empty);
            AfterSpellingCheck?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the editor is passed on to the text box, so typing goes straight into
            // the note.
            _rtb.Focus();
        }
    }

    /// <summary>A read-only rich text box used as a multi-line label.</summary>
    public class RichTextLabel : RichTextBox
    {
        /// <summary>
        /// Read-only, borderless, painted in the control colour and skipped by Tab, so it looks and
        /// behaves like a label while still showing rich text.
        /// </summary>
        public RichTextLabel()
        {
            ReadOnly = true;
            BorderStyle = BorderStyle.None;
            BackColor = SystemColors.Control;
            TabStop = false;
        }

        /// <summary>Line spacing in twentieths of a point (as the rich-text \sl control word).</summary>
        [DefaultValue(0)]
        public int LineSpacing { get; set; }
    }
}
