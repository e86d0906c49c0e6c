/*
 * Shows a modal dialog with one input control built at run time for a clinical-note template
 * prompt, and returns the user's answer as text. Launch creates the form and seeds the OK and
 * Cancel voice commands. Setup then sets the prompt caption, builds the control and voice
 * vocabulary that match the prompt's control type, sizes the form, and centres it on the mouse.
 * When OK is pressed, the control's value is turned into a string, with lists joined by commas and
 * a final "and", and stored in returnString, which Launch reads after ShowDialog returns.
 * InitializeVoice runs in the constructor, so the international-numbering flags are set before
 * AddControls reads them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Chart.Engine2D;
using Rallato.Common;
using Rallato.Common.Mouth;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared.Forms;
using Rallato.Shared.Nondb;
using BRIVINO.Interfaces.Voice;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms;

public class PromptForm : Form
{
    /// <summary>
    /// Caption for the message boxes shown by the OK and Cancel handlers.
    /// </summary>
    private const string PELNERO_DENTAL_SYSTEMS = "Example Practice Suite";
    /// <summary>
    /// The single input control built by AddControls. It stays null for group-box and text-button
    /// prompts and for list prompts with no values, and GetReturnString then reports "None".
    /// </summary>
    internal Control _runTimeControl;
    private UltraGroupBox _promptGroupBox;
    private Button _okayButton;
    private Button _cancelButton;
    private readonly Container components;
    /// <summary>
    /// Set by InitializeVoice from the practice's tooth numbering system. Only the tooth-selection
    /// branch of AddControls reads it.
    /// </summary>
    private bool bDoInternational;
    /// <summary>
    /// True only when bDoInternational is true and digit recognition is on. It selects the
    /// spaced-digit phrasing ("1 1") over the two-digit phrasing ("11") for international tooth
    /// commands.
    /// </summary>
    private bool bSayDigits;
    /// <summary>
    /// Stays empty unless the OK handler runs, so a cancelled dialog gives Launch an empty result.
    /// </summary>
    private string returnString = string.Empty;
    /// <summary>
    /// Created only when the voice provider reports it is initialized, and null otherwise.
    /// </summary>
    private PromptFormVoice spv;
    /// <summary>
    /// Vocabulary for this dialog. Launch clears it and adds OK and Cancel, then AddControls
    /// appends the commands for the chosen control type, all before the form is shown and
    /// activated.
    /// </summary>
    internal CommandList _voiceCmdLst = new CommandList();

    /// <summary>
    /// Private so that instances come only from Launch. InitializeVoice must follow
    /// InitializeComponent and come before Setup, because AddControls depends on the numbering
    /// flags it sets.
    /// </summary>
    private PromptForm()
    {
        InitializeComponent();
        InitializeVoice();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Returns the ShowDialog result and puts the answer in result. For example, a cancelled list
    /// prompt returns Cancel with result "", and a confirmed two-item check list returns OK with
    /// result "A and B".
    /// </summary>
    public static DialogResult Launch(CNPrompt tp, Patient patient, Point mousePos, out string result)
    {
        var promptForm = new PromptForm();
        // Clears the list so it holds exactly the two base commands before AddControls appends the
        // type-specific ones.
        promptForm._voiceCmdLst.Clear();
        promptForm._voiceCmdLst.Add(new Command(new VocabItem(100L, "OK"), "Voice_OK"));
        promptForm._voiceCmdLst.Add(new Command(new VocabItem(101L, "Cancel"), "Voice_Cancel"));
        // Must run before ShowDialog, because both the control and the form size are fixed here.
        promptForm.Setup(tp, mousePos, patient);
        var result2 = promptForm.ShowDialog();
        result = promptForm.returnString;
        if (result == null) result = string.Empty;
        // Text-button prompts collect no value, so the answer is emptied even when the user
        // pressed OK.
        if (tp.PromptControl.Type == EPromptControlTypes.PromptTextButton) result = string.Empty;
        return result2;
    }

    /// <summary>
    /// The order matters. The caption is set first because AddControls calls AutoSizeForm, which
    /// measures the group box text. Repositioning comes last because it centres on the final Width
    /// and Height.
    /// </summary>
    private void Setup(CNPrompt tp, Point mousePos, Patient patient)
    {
        SetFormPrompt(tp);
        AddControls(tp, patient);
        RepositionForm(mousePos);
        // The window title shows Description, while the group box shows DisplayText.
        Text = tp.Description;
    }

    private void SetFormPrompt(CNPrompt tp)
    {
        _promptGroupBox.Text = tp.DisplayText;
    }

    /// <summary>
    /// Centres the form on the mouse point, then clamps it to the primary screen's working-area
    /// size. For example, with Height 200 and mouse Y 50, the top would be -50 and is clamped to 0.
    /// With a 1000-high working area and mouse Y 950, the top 850 would overrun, so it becomes 1000
    /// - 200 - 1 = 799.
    /// </summary>
    private void RepositionForm(Point mousePos)
    {
        var location = Location;
        location.Y = mousePos.Y - Height / 2;
        if (location.Y < 0) location.Y = 0;
        else if (location.Y + Height > Screen.PrimaryScreen.WorkingArea.Height)
            location.Y = Screen.PrimaryScreen.WorkingArea.Height - Height - 1;
        location.X = mousePos.X - Width / 2;
        if (location.X < 0) location.X = 0;
        else if (location.X + Width > Screen.PrimaryScreen.WorkingArea.Width)
            location.X = Screen.PrimaryScreen.WorkingArea.Width - Width - 1;
        Location = location;
    }

    /// <summary>
    /// Grows the form to fit the run-time control and the wrapped prompt text. The group box is
    /// anchored on all four sides, so it stretches as Width and Height change, and later
    /// measurements see its new size.
    /// </summary>
    private void AutoSizeForm()
    {
        if (_runTimeControl != null)
        {
            // Widens only when the control is wider than the group box, with 15 pixels of margin.
            // For example, a 260-wide control in a 172-wide box adds 260 - 172 + 15 = 103 to
            // Width.
            if (_runTimeControl.Width > _promptGroupBox.Width)
                Width += _runTimeControl.Width - _promptGroupBox.Width + 15;
            Height += _runTimeControl.Height + 16;
            AutoSizeForPromptDescription();
            // Runs after the text growth so that the group box height is final. The control is
            // centred horizontally and bottom-aligned, which leaves the prompt text above it.
            _runTimeControl.Location = new Point((_promptGroupBox.Width - _runTimeControl.Width) / 2,
                _promptGroupBox.Height - _runTimeControl.Height);
        }
        else
        {
            AutoSizeForPromptDescription();
        }
    }

    /// <summary>
    /// Long prompts of more than 250 characters are first widened to 400. The text is then measured
    /// wrapped to the group box width less one "W" of margin, and the form grows by the measured
    /// height.
    /// </summary>
    private void AutoSizeForPromptDescription()
    {
        if (_promptGroupBox.Text.Length > 250 && Width < 400) Width = 400;
        var graphics = _promptGroupBox.CreateGraphics();
        var size = graphics.MeasureString("W", _promptGroupBox.Font, _promptGroupBox.Width);
        var marginWidth = size.ToSize().Width;
        var textSize = graphics.MeasureString(_promptGroupBox.Text, _promptGroupBox.Font, _promptGroupBox.Width - marginWidth);
        Height += textSize.ToSize().Height;
    }

    /// <summary>
    /// Sizes a list to show at most 10 rows, each as tall as "Wp" plus 2 pixels. Width starts at 90
    /// and grows to the widest item, capped at 810.
    /// </summary>
    private void AutoSizeListControl(string[] values, ListBox control)
    {
        var width = 90;
        var height = 24;
        var graphics = control.CreateGraphics();
        // Row count is capped at 10. For example, 3 values with a 13-pixel line give 3 * (13 + 2)
        // = 45 pixels of height.
        height = values.Length <= 10 ? values.Length : 10;
        var size = graphics.MeasureString("Wp", control.Font);
        height *= size.ToSize().Height + 2;
        foreach (var value in values)
        {
            size = graphics.MeasureString(value, control.Font);
            // Adds one pixel per character as padding on top of the measured text width.
            var itemWidth = size.ToSize().Width + value.Length;
            if (width >= itemWidth) continue;
            // The first item that reaches 810 pixels fixes the width at 810, turns on the
            // horizontal scrollbar, adds two line heights so that the bar does not cover the rows,
            // and stops the scan.
            if (itemWidth < 810)
            {
                width = itemWidth;
            }
            else
            {
                width = 810;
                height += size.ToSize().Height * 2;
                control.HorizontalScrollbar = true;
                break;
            }
        }

        graphics.Dispose();
        // Adds room for the check boxes of a CheckedListBox, unless the width is already capped
        // with a scrollbar.
        if (!control.HorizontalScrollbar && control is CheckedListBox)
            width += 30;
        control.Size = new Size(width, height);
    }

    /// <summary>
    /// Builds the control and voice commands for the prompt's control type, then sizes the form and
    /// places the control inside the group box. Each case sets its control's size before
    /// AutoSizeForm reads it.
    /// </summary>
    private void AddControls(CNPrompt tp, Patient patient)
    {
        var values = tp.PromptControl.Values;
        switch (tp.PromptControl.Type)
        {
            case EPromptControlTypes.PromptCheckBoxList:
            {
                // An empty value list creates no control, so the dialog shows only the prompt
                // text.
                if (values.Length == 0) break;
                _runTimeControl = new CheckedListBox();
                (_runTimeControl as CheckedListBox).Items.AddRange(values);
                (_runTimeControl as CheckedListBox).SelectedIndex = 0;
                (_runTimeControl as CheckedListBox).CheckOnClick = true;
                (_runTimeControl as CheckedListBox).BackColor = SystemColors.Control;
                (_runTimeControl as CheckedListBox).BorderStyle = BorderStyle.None;
                // Sized before the form is sized, because AutoSizeForm reads this control's Width
                // and Height.
                AutoSizeListControl(values, (ListBox)_runTimeControl);
                _voiceCmdLst.Add(new Command(new VocabItem(400L, "Select"), "Voice_MultiSelectionSelect"));
                _voiceCmdLst.Add(new Command(new VocabItem(402L, "Top"), "Voice_SingleSelectionTop"));
                _voiceCmdLst.Add(new Command(new VocabItem(403L, "Bottom"), "Voice_SingleSelectionBottom"));
                _voiceCmdLst.Add(new Command(new VocabItem(404L, "Move Up <1-9>", "Move Up <[opt]1-9>"),
                    "Voice_SingleSelectionMoveUpCnt"));
                _voiceCmdLst.Add(new Command(new VocabItem(405L, "Move Down <1-9>", "Move Down <[opt]1-9>"),
                    "Voice_SingleSelectionMoveDownCnt"));
                _voiceCmdLst.Add(new Command(new VocabItem(406L, "Page Up"), "Voice_SingleSelectionPageUp"));
                _voiceCmdLst.Add(new Command(new VocabItem(407L, "Page Down"), "Voice_SingleSelectionPageDown"));
                // The offset is incremented before use, so the first value gets id 421, the second
                // 422, and so on. It still advances for skipped values, which keeps each id tied
                // to the value's position.
                var idOffset = 20;
                foreach (var value in values)
                {
                    idOffset++;
                    var alreadyListed = false;
                    foreach (Command command in _voiceCmdLst)
                    {
                        // Case-sensitive match against each command's first recognition text. A
                        // value such as "Top" therefore gets no command of its own, and saying it
                        // runs the existing navigation command.
                        if (value != command.TItm.ArrRecogText[0]) continue;
                        alreadyListed = true;
                        break;
                    }

                    if (!alreadyListed)
                        _voiceCmdLst.Add(new Command(new VocabItem(400L + idOffset, value), "Voice_MultiSelection"));
                }

                break;
            }
            // Single-selection list. Its values get ids starting at 521 through the same offset
            // scheme as the check list.
            case EPromptControlTypes.PromptListControl:
            {
                if (values.Length == 0) break;
                _runTimeControl = new ListBox();
                (_runTimeControl as ListBox).Items.AddRange(values);
                (_runTimeControl as ListBox).SelectedIndex = 0;
                (_runTimeControl as ListBox).SelectionMode = SelectionMode.One;
                (_runTimeControl as ListBox).DoubleClick += ListItem_DoubleClick;
                AutoSizeListControl(values, (ListBox)_runTimeControl);
                _voiceCmdLst.Add(new Command(new VocabItem(502L, "Top"), "Voice_SingleSelectionTop"));
                _voiceCmdLst.Add(new Command(new VocabItem(503L, "Bottom"), "Voice_SingleSelectionBottom"));
                _voiceCmdLst.Add(new Command(new VocabItem(504L, "Move Up <1-9>", "Move Up <[opt]1-9>"),
                    "Voice_SingleSelectionMoveUpCnt"));
                _voiceCmdLst.Add(new Command(new VocabItem(505L, "Move Down <1-9>", "Move Down <[opt]1-9>"),
                    "Voice_SingleSelectionMoveDownCnt"));
                _voiceCmdLst.Add(new Command(new VocabItem(506L, "Page Up"), "Voice_SingleSelectionPageUp"));
                _voiceCmdLst.Add(new Command(new VocabItem(507L, "Page Down"), "Voice_SingleSelectionPageDown"));
                var idOffset = 20;
                foreach (var value in values)
                {
                    idOffset++;
                    var alreadyListed = false;
                    foreach (Command command in _voiceCmdLst)
                    {
                        if (value != command.TItm.ArrRecogText[0]) continue;
                        alreadyListed = true;
                        break;
                    }

                    if (!alreadyListed)
                        _voiceCmdLst.Add(new Command(new VocabItem(500L + idOffset, value), "Voice_SingleSelection"));
                }

                break;
            }
            // Date prompt, seeded with the prompt's default date. The arrow-key and page-key words
            // reuse the day, week and month handlers.
            case EPromptControlTypes.PromptDateTime:
                _runTimeControl = new UltraDateTimeEditor();
                (_runTimeControl as UltraDateTimeEditor).Value = tp.PromptControl.DefaultDateTime;
                _runTimeControl.Size = new Size(150, 23);
                _voiceCmdLst.Add(new Command(new VocabItem(2200L, "Select Date"), "Voice_DateSelectDate"));
                _voiceCmdLst.Add(new Command(new VocabItem(2201L, "Close"), "Voice_DateCloseDate", "Close Date Select"));
                _voiceCmdLst.Add(new Command(new VocabItem(2202L, "Today"), "Voice_DateToday"));
                _voiceCmdLst.Add(new Command(new VocabItem(2203L, "Yesterday"), "Voice_DateYesterday"));
                _voiceCmdLst.Add(new Command(new VocabItem(2204L, "Tomorrow"), "Voice_DateTomorrow"));
                _voiceCmdLst.Add(new Command(new VocabItem(2205L, "Next Day"), "Voice_DateNextDay"));
                _voiceCmdLst.Add(new Command(new VocabItem(2206L, "Previous Day"), "Voice_DatePreviousDay"));
                _voiceCmdLst.Add(new Command(new VocabItem(2207L, "Next Week"), "Voice_DateNextWeek"));
                _voiceCmdLst.Add(new Command(new VocabItem(2208L, "Previous Week"), "Voice_DatePreviousWeek"));
                _voiceCmdLst.Add(new Command(new VocabItem(2209L, "Next Month"), "Voice_DateNextMonth"));
                _voiceCmdLst.Add(new Command(new VocabItem(2210L, "Previous Month"), "Voice_DatePreviousMonth"));
                _voiceCmdLst.Add(new Command(new VocabItem(2211L, "Next Year"), "Voice_DateNextYear"));
                _voiceCmdLst.Add(new Command(new VocabItem(2212L, "Previous Year"), "Voice_DatePreviousYear"));
                _voiceCmdLst.Add(new Command(new VocabItem(2213L, "Up"), "Voice_DatePreviousWeek", "Previous Week"));
                _voiceCmdLst.Add(new Command(new VocabItem(2214L, "Down"), "Voice_DateNextWeek", "Next Week"));
                _voiceCmdLst.Add(new Command(new VocabItem(2215L, "Left"), "Voice_DatePreviousDay", "Previous Day"));
                _voiceCmdLst.Add(new Command(new VocabItem(2216L, "Right"), "Voice_DateNextDay", "Next Day"));
                _voiceCmdLst.Add(new Command(new VocabItem(2217L, "Page Up"), "Voice_DatePreviousMonth", "Previous Month"));
                _voiceCmdLst.Add(new Command(new VocabItem(2218L, "Page Down"), "Voice_DateNextMonth", "Next Month"));
                break;
            // Number pad seeded with the prompt's default text. Several spoken synonyms map to the
            // same handler, for example "Period", "Dot" and "Point" all map to
            // Voice_NumberAmountDot.
            case EPromptControlTypes.PromptDollarAmount:
                _runTimeControl = new NumberPadControl();
                (_runTimeControl as NumberPadControl).Text = tp.PromptControl.DefaultStringValue;
                _voiceCmdLst.Add(new Command(new VocabItem(2900L, "<0-9>",
                    new[] { "<0-9><[opt]0-9><[opt]0-9><[opt]0-9><[opt]0-9>" }), "Voice_NumberAmountNumbers"));
                _voiceCmdLst.Add(new Command(new VocabItem(2901L, "Clear"), "Voice_NumberAmountClear"));
                _voiceCmdLst.Add(new Command(new VocabItem(2902L, "Home"), "Voice_NumberAmountHome"));
                _voiceCmdLst.Add(new Command(new VocabItem(2903L, "End"), "Voice_NumberAmountEnd"));
                _voiceCmdLst.Add(new Command(new VocabItem(2905L, "Next <1-9>", "Next <[opt]1-9>"), "Voice_NumberAmountNext"));
                _voiceCmdLst.Add(new Command(new VocabItem(2906L, "Previous <1-9>", "Previous <[opt]1-9>"),
                    "Voice_NumberAmountPrevious"));
                _voiceCmdLst.Add(new Command(new VocabItem(2907L, "Back <1-3>", "Back <[opt]1-3>"), "Voice_NumberAmountBack"));
                _voiceCmdLst.Add(new Command(new VocabItem(2910L, "Period"), "Voice_NumberAmountDot"));
                _voiceCmdLst.Add(new Command(new VocabItem(2911L, "Dot"), "Voice_NumberAmountDot"));
                _voiceCmdLst.Add(new Command(new VocabItem(2912L, "Point"), "Voice_NumberAmountDot"));
                _voiceCmdLst.Add(new Command(new VocabItem(2920L, "Dash"), "Voice_NumberAmountDash"));
                _voiceCmdLst.Add(new Command(new VocabItem(2921L, "Hyphen"), "Voice_NumberAmountDash"));
                _voiceCmdLst.Add(new Command(new VocabItem(2922L, "Minus"), "Voice_NumberAmountDash"));
                _voiceCmdLst.Add(new Command(new VocabItem(2923L, "Subtract"), "Voice_NumberAmountDash"));
                _voiceCmdLst.Add(new Command(new VocabItem(2930L, "Plus"), "Voice_NumberAmountPlus"));
                _voiceCmdLst.Add(new Command(new VocabItem(2931L, "Add"), "Voice_NumberAmountPlus"));
                _voiceCmdLst.Add(new Command(new VocabItem(2940L, "Slash"), "Voice_NumberAmountSlash"));
                _voiceCmdLst.Add(new Command(new VocabItem(2941L, "Divide"), "Voice_NumberAmountSlash"));
                _voiceCmdLst.Add(new Command(new VocabItem(2950L, "Asterisk"), "Voice_NumberAmountAsterisk"));
                _voiceCmdLst.Add(new Command(new VocabItem(2951L, "Multiply"), "Voice_NumberAmountAsterisk"));
                _voiceCmdLst.Add(new Command(new VocabItem(2952L, "Times"), "Voice_NumberAmountAsterisk"));
                _voiceCmdLst.Add(new Command(new VocabItem(2953L, "Star"), "Voice_NumberAmountAsterisk"));
                break;
            // Free-text prompt capped at 1000 characters. AcceptsTab lets Tab insert a tab
            // character instead of moving focus to the buttons.
            case EPromptControlTypes.PromptMultiLine:
                _runTimeControl = new RichTextBox();
                (_runTimeControl as RichTextBox).Multiline = true;
                (_runTimeControl as RichTextBox).AcceptsTab = true;
                (_runTimeControl as RichTextBox).ScrollBars = RichTextBoxScrollBars.Vertical;
                (_runTimeControl as RichTextBox).Size = new Size(260, 140);
                (_runTimeControl as RichTextBox).MaxLength = 1000;
                _runTimeControl.Text = tp.PromptControl.DefaultStringValue;
                _voiceCmdLst.Add(new Command(new VocabItem(3100L, "Dictation Mode"), "Voice_DictationMode"));
                _voiceCmdLst.Add(new Command(new VocabItem(3101L, "Edit Mode"), "Voice_EditMode"));
                break;
            // Each quadrant has a named command and a numbered command with spoken alternates, and
            // both map to the same handler. Multiple selection is turned off unless the prompt
            // allows it.
            case EPromptControlTypes.PromptQuadrantSelection:
                _runTimeControl = new QuadrantSelectionControl();
                if (!tp.PromptControl.IsMultiSelect) (_runTimeControl as QuadrantSelectionControl).AllowMultipleSelection = false;
                _voiceCmdLst.Add(new Command(new VocabItem(4300L, "Upper Right"), "Voice_UpperRight"));
                _voiceCmdLst.Add(new Command(new VocabItem(4304L, "Quadrant 1",
                    new[] { "1", "10", "1 0", "Quadrant 1", "Quadrant 10", "Quadrant 1 0", "Quad 1", "Quad 10", "Quad 1 0" }),
                    "Voice_UpperRight"));
                _voiceCmdLst.Add(new Command(new VocabItem(4301L, "Upper Left"), "Voice_UpperLeft"));
                _voiceCmdLst.Add(new Command(new VocabItem(4305L, "Quadrant 2",
                    new[] { "2", "20", "2 0", "Quadrant 2", "Quadrant 20", "Quadrant 2 0", "Quad 2", "Quad 20", "Quad 2 0" }),
                    "Voice_UpperLeft"));
                _voiceCmdLst.Add(new Command(new VocabItem(4302L, "Lower Left"), "Voice_LowerLeft"));
                _voiceCmdLst.Add(new Command(new VocabItem(4306L, "Quadrant 3",
                    new[] { "3", "30", "3 0", "Quadrant 3", "Quadrant 30", "Quadrant 3 0", "Quad 3", "Quad 30", "Quad 3 0" }),
                    "Voice_LowerLeft"));
                _voiceCmdLst.Add(new Command(new VocabItem(4303L, "Lower Right"), "Voice_LowerRight"));
                _voiceCmdLst.Add(new Command(new VocabItem(4307L, "Quadrant 4",
                    new[] { "4", "40", "4 0", "Quadrant 4", "Quadrant 40", "Quadrant 4 0", "Quad 4", "Quad 40", "Quad 4 0" }),
                    "Voice_LowerRight"));
                break;
            // Three phrases each select the upper arch and the lower arch.
            case EPromptControlTypes.PromptArchSelection:
                _runTimeControl = new ArchSelectionControl();
                if (!tp.PromptControl.IsMultiSelect) (_runTimeControl as ArchSelectionControl).AllowMultipleSelection = false;
                _voiceCmdLst.Add(new Command(new VocabItem(14100L, "Upper"), "Voice_UpperArch"));
                _voiceCmdLst.Add(new Command(new VocabItem(14104L, "Upper Arch"), "Voice_UpperArch"));
                _voiceCmdLst.Add(new Command(new VocabItem(14102L, "Maxillary"), "Voice_UpperArch"));
                _voiceCmdLst.Add(new Command(new VocabItem(14101L, "Lower"), "Voice_LowerArch"));
                _voiceCmdLst.Add(new Command(new VocabItem(14105L, "Lower Arch"), "Voice_LowerArch"));
                _voiceCmdLst.Add(new Command(new VocabItem(14103L, "Mandibular"), "Voice_LowerArch"));
                break;
            // Builds a tooth chart whose Mouth is filtered over the patient's progress items,
            // showing existing work, conditions and completed work. This case dereferences
            // patient, so it needs a patient with progress data. Exactly one of six vocabulary
            // paths runs: international with spaced digits, international with two-digit numbers,
            // or universal numbering, each split into multi-select and single-select.
            case EPromptControlTypes.PromptToothNumberSelection:
            {
                _runTimeControl = new Rallato2DTeethControl();
                _runTimeControl.Size = new Size(400, 260);
                if (!tp.PromptControl.IsMultiSelect)
                    (_runTimeControl as Rallato2DTeethControl).SelectionType = ToothControlSelectionType.Single;
                var progressFilter = new Rallato.POAssist.Progress.ProgressFilter(patient.Progress.Items);
                progressFilter.ClearFilter();
                progressFilter.ViewExistingWork = true;
                progressFilter.ViewConditions = true;
                progressFilter.ViewCompletedWork = true;
                (_runTimeControl as Rallato2DTeethControl).Mouth = new MouthFilter(progressFilter);
                if (bDoInternational)
                {
                    if (bSayDigits)
                    {
                        if (tp.PromptControl.IsMultiSelect)
                        {
                            _voiceCmdLst.Add(new Command(new VocabItem(6410L, "Select \\<1 1 ~ 4 8>",
                                new[] { "SelecT <1 1 - 1 8>", "SElecT <2 1 - 2 8>", "SELecT <3 1 - 3 8>", "SELEcT <4 1 - 4 8>" }),
                                "Voice_SelectMultiToothInternational"));
                            _voiceCmdLst.Add(new Command(new VocabItem(6411L, "Select Teeth <1 1 ~ 4 8> Through <1 1 ~ 4 8>",
                                new[]
                                {
                                    "SelecT teeth <1 1-1 8> through <1 1 - 1 8>", "SelecT Teeth <1 1 - 1 8> through <2 1 - 2 8>",
                                    "SelecT TEeth <1 1 - 1 8> through <3 1 - 3 8>", "SelecT TEEth <1 1 - 1 8> through <4 1 - 4 8>",
                                    "SElecT teeth <2 1-2 8> through <1 1 - 1 8>", "SElecT Teeth <2 1 - 2 8> through <2 1 - 2 8>",
                                    "SElecT TEeth <2 1 - 2 8> through <3 1 - 3 8>", "SElecT TEEth <2 1 - 2 8> through <4 1 - 4 8>",
                                    "SELecT teeth <3 1-3 8> through <1 1 - 1 8>", "SELecT Teeth <3 1 - 3 8> through <2 1 - 2 8>",
                                    "SELecT TEeth <3 1 - 3 8> through <3 1 - 3 8>", "SELecT TEEth <3 1 - 3 8> through <4 1 - 4 8>",
                                    "SELEcT teeth <4 1-4 8> through <1 1 - 1 8>", "SELEcT Teeth <4 1 - 4 8> through <2 1 - 2 8>",
                                    "SELEcT TEeth <4 1 - 4 8> through <3 1 - 3 8>", "SELEcT TEEth <4 1 - 4 8> through <4 1 - 4 8>"
                                }), "Voice_SelectMultiTeethInternational"));
                            // Primary-tooth commands are added only when the patient's dentition
                            // has primary teeth. This pattern repeats in every path.
                            if (patient.Progress.Dentition.HasPrimaryTeeth())
                            {
                                _voiceCmdLst.Add(new Command(new VocabItem(6420L, "Select \\<5 1 ~ 8 5>",
                                    new[] { "selecT <5 1 - 5 5>", "sElecT <6 1 - 6 5>", "sELecT <7 1 - 7 5>", "sELEcT <8 1 - 8 5>" }),
                                    "Voice_SelectMultiToothInternational"));
                                _voiceCmdLst.Add(new Command(new VocabItem(6421L, "Select Teeth <5 1 ~ 8 5> Through <5 1 ~ 8 5>",
                                    new[]
                                    {
                                        "selecT teeth <5 1-5 5> through <5 1 - 5 5>", "selecT Teeth <5 1 - 5 5> through <6 1 - 6 5>",
                                        "selecT TEeth <5 1 - 5 5> through <7 1 - 7 5>", "selecT TEEth <5 1 - 5 5> through <8 1 - 8 5>",
                                        "sElecT teeth <6 1-6 5> through <5 1 - 5 5>", "sElecT Teeth <6 1 - 6 5> through <6 1 - 6 5>",
                                        "sElecT TEeth <6 1 - 6 5> through <7 1 - 7 5>", "sElecT TEEth <6 1 - 6 5> through <8 1 - 8 5>",
                                        "sELecT teeth <7 1-7 5> through <5 1 - 5 5>", "sELecT Teeth <7 1 - 7 5> through <6 1 - 6 5>",
                                        "sELecT TEeth <7 1 - 7 5> through <7 1 - 7 5>", "sELecT TEEth <7 1 - 7 5> through <8 1 - 8 5>",
                                        "sELEcT teeth <8 1-8 5> through <5 1 - 5 5>", "sELEcT Teeth <8 1 - 8 5> through <6 1 - 6 5>",
                                        "sELEcT TEeth <8 1 - 8 5> through <7 1 - 7 5>", "sELEcT TEEth <8 1 - 8 5> through <8 1 - 8 5>"
                                    }), "Voice_SelectMultiTeethInternational"));
                            }

                            _voiceCmdLst.Add(new Command(new VocabItem(6400L, "Unselect All Teeth"), "Voice_UnselectAllTeeth"));
                            // Leaves the switch, so the single-select commands below are not
                            // added. Each path ends with its own break for the same reason, which
                            // also lets ids such as 6410 be reused across paths.
                            break;
                        }

                        _voiceCmdLst.Add(new Command(new VocabItem(6410L, "Select \\<1 1 ~ 4 8>",
                            new[] { "SelecT <1 1 - 1 8>", "SElecT <2 1 - 2 8>", "SELecT <3 1 - 3 8>", "SELEcT <4 1 - 4 8>" }),
                            "Voice_SelectToothInternational"));
                        if (patient.Progress.Dentition.HasPrimaryTeeth())
                            _voiceCmdLst.Add(new Command(new VocabItem(6420L, "Select \\<5 1 ~ 8 5>",
                                new[] { "selecT <5 1 - 5 5>", "sElecT <6 1 - 6 5>", "sELecT <7 1 - 7 5>", "sELEcT <8 1 - 8 5>" }),
                                "Voice_SelectToothInternational"));
                        _voiceCmdLst.Add(new Command(new VocabItem(6401L, "Unselect Tooth"), "Voice_UnselectAllTeeth"));
                        break;
                    }

                    // International numbering without spaced digits: teeth are spoken as two-digit
                    // numbers.
                    if (tp.PromptControl.IsMultiSelect)
                    {
                        _voiceCmdLst.Add(new Command(new VocabItem(6410L, "Select \\<11~48>",
                            new[] { "Select <11-18>", "SElect <21-28>", "SELect <31-38>", "SELEct <41-48>" }),
                            "Voice_SelectMultiToothInternational"));
                        _voiceCmdLst.Add(new Command(new VocabItem(6411L, "Select Teeth <11~48> Through <11~48>",
                            new[]
                            {
                                "Select teeth <11-18> through <11-18>", "Select Teeth <11-18> through <21-28>",
                                "Select TEeth <11-18> through <31-38>", "Select TEEth <11-18> through <41-48>",
                                "SElect teeth <21-28> through <11-18>", "SElect Teeth <21-28> through <21-28>",
                                "SElect TEeth <21-28> through <31-38>", "SElect TEEth <21-28> through <41-48>",
                                "SELect teeth <31-38> through <11-18>", "SELect Teeth <31-38> through <21-28>",
                                "SELect TEeth <31-38> through <31-38>", "SELect TEEth <31-38> through <41-48>",
                                "SELEct teeth <41-48> through <11-18>", "SELEct Teeth <41-48> through <21-28>",
                                "SELEct TEeth <41-48> through <31-38>", "SELEct TEEth <41-48> through <41-48>"
                            }), "Voice_SelectMultiTeethInternational"));
                        if (patient.Progress.Dentition.HasPrimaryTeeth())
                        {
                            _voiceCmdLst.Add(new Command(new VocabItem(6420L, "Select \\<51~85>",
                                new[] { "select <51-55>", "sElect <61-65>", "sELect <71-75>", "sELEct <81-85>" }),
                                "Voice_SelectMultiToothInternational"));
                            _voiceCmdLst.Add(new Command(new VocabItem(6421L, "Select Teeth <51~85> Through <51~85>",
                                new[]
                                {
                                    "select teeth <51-55> through <51-55>", "select Teeth <51-55> through <61-65>",
                                    "select TEeth <51-55> through <71-75>", "select TEEth <51-55> through <81-85>",
                                    "sElect teeth <61-65> through <51-55>", "sElect Teeth <61-65> through <61-65>",
                                    "sElect TEeth <61-65> through <71-75>", "sElect TEEth <61-65> through <81-85>",
                                    "sELect teeth <71-75> through <51-55>", "sELect Teeth <71-75> through <61-65>",
                                    "sELect TEeth <71-75> through <71-75>", "sELect TEEth <71-75> through <81-85>",
                                    "sELEct teeth <81-85> through <51-55>", "sELEct Teeth <81-85> through <61-65>",
                                    "sELEct TEeth <81-85> through <71-75>", "sELEct TEEth <81-85> through <81-85>"
                                }), "Voice_SelectMultiTeethInternational"));
                        }

                        _voiceCmdLst.Add(new Command(new VocabItem(6402L, "Unselect All Teeth"), "Voice_UnselectAllTeeth"));
                        break;
                    }

                    _voiceCmdLst.Add(new Command(new VocabItem(6410L, "Select \\<11~48>",
                        new[] { "Select <11-18>", "SElect <21-28>", "SELect <31-38>", "SELEct <41-48>" }),
                        "Voice_SelectToothInternational"));
                    if (patient.Progress.Dentition.HasPrimaryTeeth())
                        _voiceCmdLst.Add(new Command(new VocabItem(6420L, "Select \\<51~85>",
                            new[] { "select <51-55>", "sElect <61-65>", "sELect <71-75>", "sELEct <81-85>" }),
                            "Voice_SelectToothInternational"));
                    _voiceCmdLst.Add(new Command(new VocabItem(6403L, "Unselect Tooth"), "Voice_UnselectAllTeeth"));
                    break;
                }

                // Universal numbering: permanent teeth are spoken as 1 to 32 and primary teeth as
                // letters A to T.
                if (tp.PromptControl.IsMultiSelect)
                {
                    _voiceCmdLst.Add(new Command(new VocabItem(6410L, "Select <1-32>", "SELECT <1-32>"), "Voice_SelectMultiTooth"));
                    _voiceCmdLst.Add(new Command(new VocabItem(6411L, "Select Teeth <1-32> Through <1-32>",
                        "SELECT TEETH <1-32> THROUGH <1-32>"), "Voice_SelectMultiTheeth"));
                    if (patient.Progress.Dentition.HasPrimaryTeeth())
                    {
                        _voiceCmdLst.Add(new Command(new VocabItem(6420L, "Select <A-T>", "select <A-T>"), "Voice_SelectMultiTooth"));
                        _voiceCmdLst.Add(new Command(new VocabItem(6421L, "Select Teeth <A-T> Through <A-T>",
                            "select teeth <A-T> through <A-T>"), "Voice_SelectMultiTheeth"));
                    }

                    _voiceCmdLst.Add(new Command(new VocabItem(6404L, "Unselect All Teeth"), "Voice_UnselectAllTeeth"));
                    break;
                }

                _voiceCmdLst.Add(new Command(new VocabItem(6410L, "Select <1-32>", "SELECT <1-32>"), "Voice_SelectSingleTooth"));
                if (patient.Progress.Dentition.HasPrimaryTeeth())
                    _voiceCmdLst.Add(new Command(new VocabItem(6420L, "Select <A-T>", "select <A-T>"), "Voice_SelectSingleTooth"));
                _voiceCmdLst.Add(new Command(new VocabItem(6405L, "Unselect Tooth"), "Voice_UnselectAllTeeth"));
                break;
            }
            // Reads the numbering system directly rather than through bDoInternational, so it does
            // not depend on InitializeVoice. The anatomical names added below apply under both
            // numbering systems.
            case EPromptControlTypes.PromptSextantSelection:
            {
                _runTimeControl = new SextantSelectionControl();
                if (!tp.PromptControl.IsMultiSelect) (_runTimeControl as SextantSelectionControl).AllowMultipleSelection = false;
                if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.International)
                {
                    // Under international numbering, spoken sextants 3 to 8 map to handlers S1 to
                    // S6, so "Sextant 3" selects S1 and "Sextant 8" selects S6.
                    _voiceCmdLst.Add(new Command(new VocabItem(5700L, "Sextant 3", new[] { "Sextant 3", "3", "Sextant 0 3", "0 3" }),
                        "Voice_S1"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5701L, "Sextant 4", new[] { "Sextant 4", "4", "Sextant 0 4", "0 4" }),
                        "Voice_S2"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5702L, "Sextant 5", new[] { "Sextant 5", "5", "Sextant 0 5", "0 5" }),
                        "Voice_S3"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5703L, "Sextant 6", new[] { "Sextant 6", "6", "Sextant 0 6", "0 6" }),
                        "Voice_S4"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5704L, "Sextant 7", new[] { "Sextant 7", "7", "Sextant 0 7", "0 7" }),
                        "Voice_S5"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5705L, "Sextant 8", new[] { "Sextant 8", "8", "Sextant 0 8", "0 8" }),
                        "Voice_S6"));
                }
                else
                {
                    _voiceCmdLst.Add(new Command(new VocabItem(5710L, "S1", new[] { "S1", "1" }), "Voice_S1"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5711L, "S2", new[] { "S2", "2" }), "Voice_S2"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5712L, "S3", new[] { "S3", "3" }), "Voice_S3"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5713L, "S4", new[] { "S4", "4" }), "Voice_S4"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5714L, "S5", new[] { "S5", "5" }), "Voice_S5"));
                    _voiceCmdLst.Add(new Command(new VocabItem(5715L, "S6", new[] { "S6", "6" }), "Voice_S6"));
                }

                _voiceCmdLst.Add(new Command(new VocabItem(5720L, "Upper Right Sextant"), "Voice_S1"));
                _voiceCmdLst.Add(new Command(new VocabItem(5721L, "Maxillary Right Sextant"), "Voice_S1"));
                _voiceCmdLst.Add(new Command(new VocabItem(5722L, "Upper Anterior Sextant"), "Voice_S2"));
                _voiceCmdLst.Add(new Command(new VocabItem(5723L, "Maxillary Anterior Sextant"), "Voice_S2"));
                _voiceCmdLst.Add(new Command(new VocabItem(5724L, "Upper Left Sextant"), "Voice_S3"));
                _voiceCmdLst.Add(new Command(new VocabItem(5725L, "Maxillary Left Sextant"), "Voice_S3"));
                _voiceCmdLst.Add(new Command(new VocabItem(5726L, "Lower Right Sextant"), "Voice_S4"));
                _voiceCmdLst.Add(new Command(new VocabItem(5727L, "Mandibular Right Sextant"), "Voice_S4"));
                _voiceCmdLst.Add(new Command(new VocabItem(5728L, "Lower Anterior Sextant"), "Voice_S5"));
                _voiceCmdLst.Add(new Command(new VocabItem(5729L, "Mandibular Anterior Sextant"), "Voice_S5"));
                _voiceCmdLst.Add(new Command(new VocabItem(5730L, "Lower Left Sextant"), "Voice_S6"));
                _voiceCmdLst.Add(new Command(new VocabItem(5731L, "Mandibular Left Sextant"), "Voice_S6"));
                break;
            }
            // Surface picker set to the clinical-note mode, without procedure-posting options.
            case EPromptControlTypes.PromptSurfaceSelection:
                _runTimeControl = new SurfaceSelectionControl();
                (_runTimeControl as SurfaceSelectionControl).ShowProcPostingOptions = false;
                (_runTimeControl as SurfaceSelectionControl).IsForClinicalNote = true;
                _voiceCmdLst.Add(new Command(new VocabItem(11800L, "Mesial"), "Voice_Mesial"));
                _voiceCmdLst.Add(new Command(new VocabItem(11801L, "Incisal"), "Voice_IncisalOcclusal"));
                _voiceCmdLst.Add(new Command(new VocabItem(11802L, "Occlusal"), "Voice_IncisalOcclusal"));
                _voiceCmdLst.Add(new Command(new VocabItem(11803L, "Incisal/Occlusal", "Incisal Occlusal"), "Voice_IncisalOcclusal"));
                _voiceCmdLst.Add(new Command(new VocabItem(11804L, "Distal"), "Voice_Distal"));
                _voiceCmdLst.Add(new Command(new VocabItem(11805L, "Lingual"), "Voice_Lingual"));
                _voiceCmdLst.Add(new Command(new VocabItem(11806L, "Facial"), "Voice_FacialBuccal"));
                _voiceCmdLst.Add(new Command(new VocabItem(11807L, "Buccal"), "Voice_FacialBuccal"));
                _voiceCmdLst.Add(new Command(new VocabItem(11808L, "Facial/Buccal", "Facial Buccal"), "Voice_FacialBuccal"));
                _voiceCmdLst.Add(new Command(new VocabItem(11809L, "Class Five"), "Voice_ClassFive"));
                _voiceCmdLst.Add(new Command(new VocabItem(11810L, "Add"), "Voice_Add"));
                _voiceCmdLst.Add(new Command(new VocabItem(11811L, "Clear Surfaces"), "Voice_ClearSurfaces"));
                break;
            // Group-box and text-button prompts add no control, so the dialog shows only the
            // prompt text.
            case EPromptControlTypes.PromptGroupBox:
                break;
            case EPromptControlTypes.PromptTextButton:
                break;
        }

        // Runs even when no control was built, so that the form still grows to fit the prompt
        // text.
        AutoSizeForm();
        if (_runTimeControl != null)
        {
            _promptGroupBox.Controls.Add(_runTimeControl);
            _runTimeControl.Enabled = true;
            _runTimeControl.Visible = true;
            _runTimeControl.Name = "runTimeControl";
            // Tab index 0 puts the control first in tab order, ahead of OK and Cancel.
            _runTimeControl.TabIndex = 0;
        }
    }

    /// <summary>
    /// Turns the control's current value into text, or returns "None" when there is no control or
    /// no branch matches. CheckedListBox is tested before ListBox because it derives from ListBox.
    /// In the other order, a check list would report its highlighted item instead of its checked
    /// items.
    /// </summary>
    private string GetReturnString()
    {
        var returnString = "None";
        if (_runTimeControl is ComboBox)
            returnString = (_runTimeControl as ComboBox).SelectedItem
                .ToString();
        else if (_runTimeControl is CheckedListBox)
            returnString = GetCheckedListBoxText((CheckedListBox)_runTimeControl);
        else if (_runTimeControl is ListBox)
            returnString = GetListBoxSelection((ListBox)_runTimeControl);
        else if (_runTimeControl is UltraDateTimeEditor)
            returnString = ((System.DateTime)(_runTimeControl as UltraDateTimeEditor).Value).ToLongDateString();
        else if (_runTimeControl is NumberPadControl)
            returnString = (_runTimeControl as NumberPadControl).Text;
        else if (_runTimeControl is RichTextBox)
            returnString = (_runTimeControl as RichTextBox).Text;
        else if (_runTimeControl is QuadrantSelectionControl)
            returnString = GetQuadrantSelection((QuadrantSelectionControl)_runTimeControl);
        else if (_runTimeControl is Rallato2DTeethControl)
            returnString = GetToothSelectionString((Rallato2DTeethControl)_runTimeControl);
        else if (_runTimeControl is SextantSelectionControl)
            returnString = GetSextantString((SextantSelectionControl)_runTimeControl);
        else if (_runTimeControl is SurfaceSelectionControl)
            returnString = (_runTimeControl as SurfaceSelectionControl).SurfacesString;
        else if (_runTimeControl is ArchSelectionControl) returnString = GetArchSelection((ArchSelectionControl)_runTimeControl);

        return returnString;
    }

    /// <summary>
    /// Joins the checked items as "A", "A and B" or "A, B and C". The countdown marks the last
    /// item, which gets " and ", and earlier joins get ", ". Unlike the other helpers, no checked
    /// items gives an empty string, not "None".
    /// </summary>
    private string GetCheckedListBoxText(CheckedListBox control)
    {
        var text = string.Empty;
        var isFirst = true;
        var count = control.CheckedItems.Count;
        foreach (string item in control.CheckedItems)
        {
            count--;
            if (!isFirst)
            {
                if (count == 0)
                    text += " and ";
                else
                    text += ", ";
            }
            else
            {
                isFirst = false;
            }

            text += item;
        }

        return text;
    }

    /// <summary>
    /// Joins the selected items the same way as the checked-list helper. An empty selection becomes
    /// "None".
    /// </summary>
    private string GetListBoxSelection(ListBox control)
    {
        var text = string.Empty;
        var isFirst = true;
        var count = control.SelectedItems.Count;
        foreach (string item in control.SelectedItems)
        {
            count--;
            if (!isFirst)
            {
                if (count == 0)
                    text += " and ";
                else
                    text += ", ";
            }
            else
            {
                isFirst = false;
            }

            text += item;
        }

        if (text == "")
            text = "None";
        return text;
    }

    /// <summary>
    /// Joins the selected quadrants by their MouthFilter names, or returns "None" when none are
    /// selected.
    /// </summary>
    private string GetQuadrantSelection(QuadrantSelectionControl control)
    {
        var text = string.Empty;
        var isFirst = true;
        var selectedQuadrants = control.SelectedQuadrants;
        if (selectedQuadrants.Length == 0)
        {
            text = "None";
        }
        else
        {
            var remaining = selectedQuadrants.Length;
            foreach (var quadrant in selectedQuadrants)
            {
                remaining--;
                if (!isFirst)
                {
                    if (remaining == 0)
                        text += " and ";
                    else
                        text += ", ";
                }
                else
                {
                    isFirst = false;
                }

                text += MouthFilter.GetQuadrantString(quadrant);
            }
        }

        return text;
    }

    /// <summary>
    /// Joins the selected arches by their long MouthFilter names, or returns "None" when none are
    /// selected.
    /// </summary>
    private string GetArchSelection(ArchSelectionControl control)
    {
        var text = string.Empty;
        var isFirst = true;
        var selectedArches = control.SelectedArches;
        if (selectedArches.Length == 0)
        {
            text = "None";
        }
        else
        {
            var remaining = selectedArches.Length;
            foreach (var arch in selectedArches)
            {
                remaining--;
                if (!isFirst)
                {
                    if (remaining == 0)
                        text += " and ";
                    else
                        text += ", ";
                }
                else
                {
                    isFirst = false;
                }

                text += MouthFilter.GetArchStringLong(arch);
            }
        }

        return text;
    }

    /// <summary>
    /// Joins the selected teeth, or returns "None" when none are selected. With a Mouth, each
    /// position is mapped through its dentition state to the displayed tooth number. Without one,
    /// the raw numeric position is appended.
    /// </summary>
    private string GetToothSelectionString(Rallato2DTeethControl rallato2dControl)
    {
        var text = string.Empty;
        var isFirst = true;
        var selectedToothPositions = rallato2dControl.SelectedToothPositions;
        if (selectedToothPositions.Length == 0)
        {
            text = "None";
        }
        else
        {
            var remaining = selectedToothPositions.Length;
            foreach (var eToothPosition in selectedToothPositions)
            {
                var eToothPosition2 = (short)eToothPosition;
                remaining--;
                if (!isFirst)
                {
                    if (remaining == 0)
                        text += " and ";
                    else
                        text += ", ";
                }
                else
                {
                    isFirst = false;
                }

                if (rallato2dControl.Mouth != null)
                {
                    var state = ((MouthFilter)rallato2dControl.Mouth).DentitionState((EToothPosition)eToothPosition2);
                    var toothNumber = MouthEnumExtensionHelper.RallatoToothNumber((EToothPosition)eToothPosition2, state);
                    text += MouthFilter.GetToothString(toothNumber);
                }
                else
                {
                    text += eToothPosition2;
                }
            }
        }

        return text;
    }

    /// <summary>
    /// Joins the selected sextants by their MouthFilter names, or returns "None" when none are
    /// selected.
    /// </summary>
    private string GetSextantString(SextantSelectionControl control)
    {
        var text = string.Empty;
        var isFirst = true;
        var selectedSextants = control.SelectedSextants;
        var remaining = selectedSextants.Length;
        if (remaining == 0)
        {
            text = "None";
        }
        else
        {
            foreach (var sextant in selectedSextants)
            {
                remaining--;
                if (!isFirst)
                {
                    if (remaining == 0)
                        text += " and ";
                    else
                        text += ", ";
                }
                else
                {
                    isFirst = false;
                }

                text += MouthFilter.GetSextantString(sextant);
            }
        }

        return text;
    }

    /// <summary>
    /// Returns true in every case. Its one effect is that, for a surface picker whose surface
    /// string is still empty, it asks the control to build the string from the selected surfaces
    /// before GetReturnString reads it.
    /// </summary>
    private bool SelectionValid()
    {
        if (_runTimeControl is SurfaceSelectionControl &&
            (_runTimeControl as SurfaceSelectionControl).SurfacesString.Length == 0)
            (_runTimeControl as SurfaceSelectionControl).AddSelectedSurfacesToString();
        return true;
    }

    /// <summary>
    /// The OK button is also the AcceptButton and has DialogResult OK, so Enter triggers
    /// OkayButton_Click. The buttons are anchored bottom-right, so they follow the form as
    /// AutoSizeForm grows it. A Manual start position keeps the Location set by RepositionForm.
    /// </summary>
    private void InitializeComponent()
    {
        _promptGroupBox = new UltraGroupBox();
        _okayButton = new Button();
        _cancelButton = new Button();
        _promptGroupBox.BeginInit();
        SuspendLayout();
        _promptGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        _promptGroupBox.BorderStyle = GroupBoxBorderStyle.Rounded8;
        _promptGroupBox.Location = new Point(8, 8);
        _promptGroupBox.Name = "promptGroupBox";
        _promptGroupBox.Size = new Size(172, 41);
        _promptGroupBox.TabIndex = 0;
        _promptGroupBox.Text = "Prompt";
        _okayButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        _okayButton.DialogResult = DialogResult.OK;
        _okayButton.Location = new Point(25, 59);
        _okayButton.Name = "okayButton";
        _okayButton.Size = new Size(72, 23);
        _okayButton.TabIndex = 1;
        _okayButton.Text = "OK";
        _okayButton.Click += OkayButton_Click;
        _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        _cancelButton.Location = new Point(104, 59);
        _cancelButton.Name = "cancelButton";
        _cancelButton.Size = new Size(72, 23);
        _cancelButton.TabIndex = 2;
        _cancelButton.Text = "Cancel";
        _cancelButton.Click += CancelButton_Click;
        AcceptButton = _okayButton;
        AutoScaleBaseSize = new Size(5, 13);
        ClientSize = new Size(184, 91);
        ControlBox = false;
        Controls.Add(_cancelButton);
        Controls.Add(_okayButton);
        Controls.Add(_promptGroupBox);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        MaximizeBox = false;
        Name = "PromptForm";
        StartPosition = FormStartPosition.Manual;
        Text = "Note Template";
        _promptGroupBox.EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// The result is stored before the form closes, because Launch reads returnString only after
    /// ShowDialog returns.
    /// </summary>
    internal void OkayButton_Click(object sender, System.EventArgs e)
    {
        if (!SelectionValid())
        {
            RallatoMessageBox.Show("You must select or enter a value.", PELNERO_DENTAL_SYSTEMS);
            return;
        }

        returnString = GetReturnString();
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Double-clicking a list item confirms the dialog through the same path as pressing OK.
    /// </summary>
    private void ListItem_DoubleClick(object sender, System.EventArgs e)
    {
        OkayButton_Click(sender, e);
    }

    /// <summary>
    /// Asks for confirmation first. Any answer other than Yes leaves the dialog open with its value
    /// intact.
    /// </summary>
    internal void CancelButton_Click(object sender, System.EventArgs e)
    {
        if (RallatoMessageBox.Show(
                "Are you sure that you want to Cancel?\r\nThe selected Template will not be added to the Clinical Note.",
                PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
        DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// When voice is available, the dialog's vocabulary is sent to the provider each time the form
    /// is activated and unloaded each time it is deactivated. Activation happens during ShowDialog,
    /// after AddControls has filled _voiceCmdLst. The numbering flags are set whether or not voice
    /// is available.
    /// </summary>
    private void InitializeVoice()
    {
        var voiceProvider = VoiceDynLoad.vp;
        if (voiceProvider.VoiceIsInitialized())
        {
            spv = new PromptFormVoice();
            spv.InjectVoiceSend(voiceProvider);
            spv.InjectClinicalNotesForm(this);
            Activated += spv.SendVocab;
            Deactivate += spv.UnloadVocab;
        }

        if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.International)
        {
            bDoInternational = true;
            // Digit-by-digit tooth phrasing is enabled only under international numbering.
            if (VoiceDynLoad.UsingToothDigitRecognition()) bSayDigits = true;
        }
    }
}
