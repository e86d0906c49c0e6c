/*
 * Lets the user choose a prompt's response type in a combo box and edit that type's settings in a
 * sub-control swapped into panel1, while a CNPromptControl holds the current Type and Values. A
 * type change, whether made in code through ControlType or by the user in the combo box, replaces
 * the sub-control through LoadCorrectSubControl. That call must come before _control.Type is
 * updated, because it compares against the old type. ApplyValues and UpdateValues move values
 * between the sub-control and _control, using marker strings for the checkbox-style settings.
 * Lines typed for list-style types are kept and reapplied across type switches.
 */
using Rallato.POAssist.CNSupport;
using System;
using System.ComponentModel;
using EventHandler = System.EventHandler;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls;

public class PromptSetupControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Holds the last lines read from a list-style type and persists across switches; for example,
    /// ONE_FROM_LIST to DATE to CHECK_BOX restores the original lines.
    /// </summary>
    private string[] _savedValueList;
    /// <summary>
    /// The current settings sub-control in panel1, or null for CONFIRM_ONLY, SELECT_SURFACE and
    /// unrecognised types.
    /// </summary>
    private System.Windows.Forms.UserControl _myKid;
    private System.Windows.Forms.ComboBox controlTypeComboBox;
    private Infragistics.Win.Misc.UltraLabel ultraLabel3;
    private System.Windows.Forms.Panel panel1;
    private readonly Container components;
    private readonly CNPromptControl _control = new CNPromptControl();

    public PromptSetupControl()
    {
        InitializeComponent();
        PopulateComboBox();
    }

    private void PopulateComboBox()
    {
        this.controlTypeComboBox.Items.AddRange(new PromptComboBoxTupleArray().Items);

        // Both this call and the next one skip their work when _control.Type already equals
        // ONE_FROM_LIST.
        this.ControlType = EPromptControlTypes.ONE_FROM_LIST;
        this.LoadCorrectSubControl(EPromptControlTypes.ONE_FROM_LIST);
    }

    public EPromptControlTypes ControlType
    {
        get
        {
            return _control.Type;
        }
        set
        {
            // UNDEF and the current type are ignored.
            if (value != _control.Type && value != EPromptControlTypes.UNDEF)
            {
                // Detaching the handler keeps the code-driven selection from running the
                // user-change path, which saves and resets values; the handler is attached again
                // at the end.
                this.controlTypeComboBox.SelectedIndexChanged -= new EventHandler(this.ControlTypeComboBox_SelectedIndexChanged);

                var i = this.controlTypeComboBox.Items.Count;

                // If no entry matches, the combo selection stays as it was, but the sub-control
                // and Type still change.
                while (i-- > 0)
                {
                    var pct = this.controlTypeComboBox.Items[i] as PromptComboBoxTuple;

                    if (pct.Type == value)
                    {
                        this.controlTypeComboBox.SelectedIndex = i;
                        break;
                    }
                }

                // LoadCorrectSubControl runs first because it only acts while value still differs
                // from _control.Type.
                LoadCorrectSubControl(value);
                _control.Type = value;
                this.controlTypeComboBox.SelectedIndexChanged += new EventHandler(this.ControlTypeComboBox_SelectedIndexChanged);
            }
        }
    }

    public string[] Values
    {
        get
        {
            // The sub-control is read first, so the result reflects live edits rather than the
            // last stored array.
            UpdateValues();
            return _control.Values;
        }
        set
        {
            ApplyValues(value);
            _control.Values = value;
        }
    }

    private void ApplyValues(string[] values)
    {
        // A null or empty array leaves the sub-control unchanged, although the Values setter still
        // stores it.
        if (_myKid != null && values != null && values.Length != 0)
        {
            if (_myKid is AllowMultipleSelectionControl)
            {
                // Only the first element is checked against the exact marker string, and any other
                // value unchecks the box.
                if (values[0] == "~~MulitSel~~")
                {
                    (_myKid as AllowMultipleSelectionControl).Checked = true;
                }
                else
                {
                    (_myKid as AllowMultipleSelectionControl).Checked = false;
                }
            }
            else if (_myKid is DefaultDateControl)
            {
                if (values[0] == "~~Def2Today~~")
                {
                    (_myKid as DefaultDateControl).TodayIsChecked = true;
                }
                else
                {
                    (_myKid as DefaultDateControl).TodayIsChecked = false;
                    // A date that fails to parse is only logged, and DefaultDate is left as it
                    // was.
                    try
                    {
                        (_myKid as DefaultDateControl).DefaultDate = DateTime.Parse(values[0]);
                    }
                    catch
                    {
                        Console.WriteLine("Error couldn't parse default date string in PromptSetupControl.ApplyValues()");
                    }
                }
            }
            else if (_myKid is DefaultNumberAmountControl)
            {
                (_myKid as DefaultNumberAmountControl).Text = values[0];
            }
            else if (_myKid is OneResponseFromListControl)
            {
                (_myKid as OneResponseFromListControl).Values = values;
            }
        }
    }

    private void UpdateValues()
    {
        // Resetting first means an unchecked multi-select, or no sub-control at all, reads back as
        // an empty array.
        _control.Values = new string[0];

        if (_myKid != null)
        {
            if (_myKid is AllowMultipleSelectionControl)
            {
                if ((_myKid as AllowMultipleSelectionControl).Checked)
                {
                    _control.Values = new[] { "~~MulitSel~~" };
                }
            }
            else if (_myKid is DefaultDateControl)
            {
                if ((_myKid as DefaultDateControl).TodayIsChecked)
                {
                    _control.Values = new[] { "~~Def2Today~~" };
                }
                else if ((_myKid as DefaultDateControl).DefaultDate != null)
                {
                    // The date is written with ToString and read back by DateTime.Parse in
                    // ApplyValues, both using the current culture.
                    _control.Values = new[] { (_myKid as DefaultDateControl).DefaultDate.ToString() };
                }
            }
            else if (_myKid is DefaultNumberAmountControl)
            {
                _control.Values = new[] { (_myKid as DefaultNumberAmountControl).Text };
            }
            else if (_myKid is OneResponseFromListControl)
            {
                _control.Values = (_myKid as OneResponseFromListControl).Values;
            }
        }
    }

    private void LoadCorrectSubControl(EPromptControlTypes etype)
    {
        // When the type is unchanged, the existing sub-control and its edits are kept.
        if (etype != _control.Type)
        {
            switch (etype)
            {
                // CONFIRM_ONLY has no settings, so the panel is left empty.
                case EPromptControlTypes.CONFIRM_ONLY:
                    UnlinkControl();
                    break;

                case EPromptControlTypes.CHECK_BOX:
                    LinkControl(new OneResponseFromListControl(etype));
                    break;

                case EPromptControlTypes.ONE_FROM_LIST:
                    LinkControl(new OneResponseFromListControl(etype));
                    break;

                case EPromptControlTypes.DATE:
                    LinkControl(new DefaultDateControl());
                    break;

                case EPromptControlTypes.SELECT_TOOTH:
                    // SELECT_TOOTH always passes true, while the quadrant, arch and sextant cases
                    // pass _control.IsMultiSelect.
                    LinkControl(new AllowMultipleSelectionControl(true));
                    break;

                case EPromptControlTypes.NUMBER:
                    LinkControl(new DefaultNumberAmountControl());
                    break;

                case EPromptControlTypes.TEXT:
                    LinkControl(new OneResponseFromListControl(EPromptControlTypes.TEXT));
                    break;

                case EPromptControlTypes.SELECT_QUAD:
                    LinkControl(new AllowMultipleSelectionControl(_control.IsMultiSelect));
                    break;

                case EPromptControlTypes.SELECT_ARCHES:
                    LinkControl(new AllowMultipleSelectionControl(_control.IsMultiSelect));
                    break;

                case EPromptControlTypes.SELECT_SEXTANT:
                    LinkControl(new AllowMultipleSelectionControl(_control.IsMultiSelect));
                    break;

                case EPromptControlTypes.SELECT_SURFACE:
                    UnlinkControl();
                    break;

                default:
                    Console.WriteLine("Unable to load sub control, defaulting to confirmation");
                    UnlinkControl();
                    break;
            }

            this.Refresh();
        }
    }

    /// <summary>
    /// The removed sub-control is disposed, so it cannot be linked again.
    /// </summary>
    public void UnlinkControl()
    {
        if (_myKid != null)
        {
            _myKid.Hide();
            this.panel1.Controls.Remove(_myKid);
            _myKid.Dispose();
            _myKid = null;
        }
    }

    public void LinkControl(System.Windows.Forms.UserControl newKid)
    {
        // The previous sub-control is disposed first, so panel1 holds at most one.
        UnlinkControl();
        this.panel1.Controls.Add(newKid);
        newKid.Dock = System.Windows.Forms.DockStyle.Fill;
        newKid.Visible = true;
        _myKid = newKid;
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

    private void InitializeComponent()
    {
        this.controlTypeComboBox = new System.Windows.Forms.ComboBox();
        this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
        this.panel1 = new System.Windows.Forms.Panel();
        this.SuspendLayout();
        //
        //controlTypeComboBox
        //
        this.controlTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.controlTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.controlTypeComboBox.Location = new System.Drawing.Point(96, 0);
        this.controlTypeComboBox.MaxDropDownItems = 12;
        this.controlTypeComboBox.Name = "controlTypeComboBox";
        this.controlTypeComboBox.Size = new System.Drawing.Size(168, 21);
        this.controlTypeComboBox.TabIndex = 7;
        this.controlTypeComboBox.SelectedIndexChanged += new EventHandler(this.ControlTypeComboBox_SelectedIndexChanged);
        //
        //ultraLabel3
        //
        this.ultraLabel3.Location = new System.Drawing.Point(0, 0);
        this.ultraLabel3.Name = "ultraLabel3";
        this.ultraLabel3.Size = new System.Drawing.Size(88, 23);
        this.ultraLabel3.TabIndex = 6;
        this.ultraLabel3.Text = "&Response Type:";
        //
        //panel1
        //
        this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.panel1.Location = new System.Drawing.Point(0, 29);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(264, 128);
        this.panel1.TabIndex = 8;
        //
        //PromptSetupControl
        //
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.controlTypeComboBox);
        this.Controls.Add(this.ultraLabel3);
        this.Name = "PromptSetupControl";
        this.Size = new System.Drawing.Size(264, 160);
        this.ResumeLayout(false);
    }

    private class PromptComboBoxTuple
    {
        private readonly string _description;

        public PromptComboBoxTuple(EPromptControlTypes et, string descript)
        {
            Type = et;
            _description = descript;
        }

        public override string ToString()
        {
            return _description;
        }

        public EPromptControlTypes Type { get; }
    }

    private class PromptComboBoxTupleArray
    {
        /// <summary>
        /// This order sets the order of the combo entries; ControlType finds entries by Type, not
        /// by index.
        /// </summary>
        private readonly PromptComboBoxTuple[] _tuples =
        {
            new PromptComboBoxTuple(
                    EPromptControlTypes.CONFIRM_ONLY, "Confirmation Only"),

            new PromptComboBoxTuple(
                    EPromptControlTypes.ONE_FROM_LIST, "One Response from List"),

            new PromptComboBoxTuple(
                    EPromptControlTypes.CHECK_BOX, "Checkbox Responses"),

            new PromptComboBoxTuple(
                    EPromptControlTypes.DATE, "Date"),

            new PromptComboBoxTuple(
                    EPromptControlTypes.NUMBER, "Number / Amount"),

            new PromptComboBoxTuple(
                    EPromptControlTypes.TEXT, "Text"),

            new PromptComboBoxTuple(
				    EPromptControlTypes.SELECT_ARCHES, "Select Arch"),

            new PromptComboBoxTuple(
				    EPromptControlTypes.SELECT_TOOTH, "Select Tooth"),

            new PromptComboBoxTuple(
				    EPromptControlTypes.SELECT_SURFACE, "Select Surfaces"),

            new PromptComboBoxTuple(
				    EPromptControlTypes.SELECT_SEXTANT, "Select Sextant"),

            new PromptComboBoxTuple(
				    EPromptControlTypes.SELECT_QUAD, "Select Quadrant")
        };

        public PromptComboBoxTuple[] Items
        {
            get
            {
                return _tuples;
            }
        }
    }

    /// <summary>
    /// This runs only for user selections, because the ControlType setter detaches it while it
    /// changes the selection.
    /// </summary>
    private void ControlTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.controlTypeComboBox.SelectedItem != null && (this.controlTypeComboBox.SelectedItem as PromptComboBoxTuple).Type != _control.Type)
        {
            // The lines are captured before the sub-control is replaced; reading this.Values pulls
            // them through UpdateValues.
            if (_control.Type == EPromptControlTypes.ONE_FROM_LIST || _control.Type == EPromptControlTypes.CHECK_BOX || _control.Type == EPromptControlTypes.TEXT)
            {
                // Stores the live text in the sub-control, read through Values.
                _savedValueList = this.Values;
            }

            // The sub-control is loaded before _control.Type changes, because
            // LoadCorrectSubControl compares against the old type.
            LoadCorrectSubControl((this.controlTypeComboBox.SelectedItem as PromptComboBoxTuple).Type);
            _control.Type = (this.controlTypeComboBox.SelectedItem as PromptComboBoxTuple).Type;

            if (_control.Type == EPromptControlTypes.ONE_FROM_LIST || _control.Type == EPromptControlTypes.CHECK_BOX || _control.Type == EPromptControlTypes.TEXT)
            {
                if (_savedValueList != null)
                {
                    // The saved lines go into the new sub-control. For example, ["a","b"] saved
                    // from ONE_FROM_LIST and moved to TEXT show as "a\r\nb" and then read back as
                    // one element.
                    this.ApplyValues(_savedValueList);
                    _control.Values = _savedValueList;
                    return;
                }
            }

            // Every other type starts with empty values.
            _control.Values = new string[0];
        }
    }
}
