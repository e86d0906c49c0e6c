/*
 * Edits a prompt's default text or its list of responses in one multiline TextBox, under a label
 * whose wording is chosen from the prompt type passed to the constructor. Values turns the box
 * into a string array and back. For TEXT, the whole text is a single element; for the other types,
 * the text is split on CRLF into separate entries.
 */
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls;

internal class OneResponseFromListControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Fixed at construction, this type decides both the label wording and how Values splits or
    /// joins the text.
    /// </summary>
    private readonly EPromptControlTypes _eType;
    private System.Windows.Forms.TextBox valuesTextBox;
    private Infragistics.Win.Misc.UltraLabel ultraLabel4;
    private readonly System.ComponentModel.Container components;

    internal OneResponseFromListControl(EPromptControlTypes eType)
    {
        InitializeComponent();
        _eType = eType;
        switch (eType)
        {
            case EPromptControlTypes.TEXT:

                ultraLabel4.Text = @"&Enter the default text (optional):";
                break;
            case EPromptControlTypes.CHECK_BOX:

                ultraLabel4.Text = @"&Enter the list of checkbox items (one per line):";
                break;
            case EPromptControlTypes.ONE_FROM_LIST:

                ultraLabel4.Text = @"&Enter the list of possible responses (one per line):";
                break;
            // Types without their own wording get an empty label.
            default:
                ultraLabel4.Text = string.Empty;
                break;
        }
    }

    public string[] Values
    {
        get
        {
            // TEXT is returned untrimmed as one element, so embedded line breaks survive.
            if (_eType == EPromptControlTypes.TEXT)
            {
                return new[] { valuesTextBox.Text };
            }

            var valueList = new System.Collections.ArrayList();
            var text = valuesTextBox.Text.Trim();

            // Empty or whitespace-only text yields an empty array.
            if (text.Length > 0)
            {
                do
                {
                    int offset = text.IndexOf("\r\n");
                    if (offset == -1)
                    {
                        valueList.Add(text);
                        text = string.Empty;
                    }
                    else
                    {
                        valueList.Add(text.Substring(0, offset));
                        // Trimming the remainder drops blank lines and leading spaces; for
                        // example, "a\r\n\r\n b" gives ["a","b"]. Trailing spaces before a CRLF
                        // stay in the entry.
                        text = text.Substring(offset + 2);
                        text = text.Trim();
                    }
                }

                while (text.Length > 0);
            }

            return (string[])valueList.ToArray(typeof(string));
        }
        set
        {
            valuesTextBox.Text = string.Empty;

            // TEXT is stored whole, so it is shown as is with no trailing line break.
            if (_eType == EPromptControlTypes.TEXT)
            {
                valuesTextBox.Text = string.Join("\r\n", value);
                return;
            }

            // Each entry is followed by CRLF, leaving a trailing break that the getter's Trim
            // removes, so setting then getting returns the same list.
            foreach (string val in value)
            {
                valuesTextBox.Text += val + "\r\n";
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The label text set here is replaced by the constructor's switch, which runs after this
    /// method.
    /// </summary>
    private void InitializeComponent()
    {
        this.valuesTextBox = new System.Windows.Forms.TextBox();
        this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
        this.SuspendLayout();
        //
        //valuesTextBox
        //
        this.valuesTextBox.AcceptsReturn = true;
        this.valuesTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.valuesTextBox.Location = new System.Drawing.Point(0, 24);
        this.valuesTextBox.MaxLength = 2500;
        this.valuesTextBox.Multiline = true;
        this.valuesTextBox.Name = "valuesTextBox";
        this.valuesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.valuesTextBox.Size = new System.Drawing.Size(256, 120);
        this.valuesTextBox.TabIndex = 9;
        //
        //ultraLabel4
        //
        this.ultraLabel4.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.ultraLabel4.Location = new System.Drawing.Point(0, 0);
        this.ultraLabel4.Name = "ultraLabel4";
        this.ultraLabel4.Size = new System.Drawing.Size(256, 23);
        this.ultraLabel4.TabIndex = 8;
        this.ultraLabel4.Text = "Enter the list of possible responses (one per line):";
        //
        //OneResponseFromListControl
        //
        this.Controls.Add(this.valuesTextBox);
        this.Controls.Add(this.ultraLabel4);
        this.Name = "OneResponseFromListControl";
        this.Size = new System.Drawing.Size(256, 144);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
