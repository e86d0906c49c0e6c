/*
 * Shows an assignment editor as a fixed dialog, with an optional note panel under it and a bottom
 * row of help, restore-defaults, OK and Cancel buttons. The constructor builds the layout, records
 * the designer sizes and margins of the help and defaults buttons, and then hides the note and
 * both buttons. Callers may switch them back on afterward. When the form loads, it tells the
 * hosted control to load its data and only then binds the defaults, OK and help buttons to
 * commands.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Rallato.Common.MVPCore.Commands;
using Rallato.Common.MVPCore.Forms;
using Rallato.Controls.Core.Text;

namespace Rallato.Shared.Forms
{
    public class AssignAdjustmentForm : FormView
    {
        /// <summary>
        /// Designer size and margin of each optional button, kept so that turning the button back
        /// on can restore them after hiding set them to zero.
        /// </summary>
        private readonly Size _helpButtonSize;
        private readonly Padding _helpButtonMargin;
        private readonly Size _defaultsButtonSize;
        private readonly Padding _defaultsButtonMargin;

        public AssignAdjustmentForm()
        {
            InitializeComponent();
            // These values must be read before the visibility setters below run, or the stored
            // sizes would already be zero.
            _helpButtonSize = _helpButton.Size;
            _helpButtonMargin = _helpButton.Margin;
            _defaultsButtonSize = _defaultsButton.Size;
            _defaultsButtonMargin = _defaultsButton.Margin;
            IsNoteVisible = false;
            IsHelpButtonVisible = false;
            IsDefaultsButtonVisible = false;
            // Default help command. The help button binds to whatever value this property holds
            // when OnLoad runs.
            ShowHelpCommand = new ShowAssignAdjustmentHelpCommand();
        }

        public ICommand ShowHelpCommand { get; set; }

        public string Note
        {
            get { return _noteTextLabel.Text; }
            set { _noteTextLabel.Text = value; }
        }

        public bool IsNoteVisible
        {
            get { return _notePanel.Visible; }
            set { _notePanel.Visible = value; }
        }

        /// <summary>
        /// Hides the button by disabling it and shrinking it to zero size with a one-pixel margin,
        /// so the auto-sized table column collapses. The getter reports Enabled.
        /// </summary>
        public bool IsHelpButtonVisible
        {
            get { return _helpButton.Enabled; }
            set
            {
                _helpButton.Enabled = value;
                _helpButton.Size = value ? _helpButtonSize : new Size(0, 0);
                _helpButton.Margin = value ? _helpButtonMargin : new Padding(0, 1, 1, 1);
                // Hidden, the button is also skipped by Tab.
                _helpButton.TabStop = value;
            }
        }

        /// <summary>
        /// Collapses the button the same way as the help button but leaves TabStop as it is.
        /// </summary>
        public bool IsDefaultsButtonVisible
        {
            get { return _defaultsButton.Enabled; }
            set
            {
                _defaultsButton.Enabled = value;
                _defaultsButton.Size = value ? _defaultsButtonSize : new Size(0, 0);
                _defaultsButton.Margin = value ? _defaultsButtonMargin : new Padding(0, 1, 1, 1);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The control's data is loaded before any button is bound to its reset or save
            // commands.
            Rallato.Common.MVPCore.Commands.CommandManager.Invoke(_assignAdjustmentControl.LoadDataCommand);
            base.CommandManager.CreateCommandBinding(_defaultsButton, _assignAdjustmentControl.ResetDataCommand);
            base.CommandManager.CreateCommandBinding(_okButton, _assignAdjustmentControl.SaveDataCommand);
            // The help command is given a callback that returns this form.
            base.CommandManager.CreateCommandBinding(_helpButton, ShowHelpCommand, new Func<object>(() => this));
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds a three-row, five-column table. Row 0 holds the hosted control across five
        /// columns and takes the spare height. Row 1 holds the note panel. Row 2 holds the buttons,
        /// where column 2 stretches to push OK and Cancel to the right.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignAdjustmentForm));
            this._noteLabel = new System.Windows.Forms.Label();
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._notePanel = new System.Windows.Forms.Panel();
            this._noteTextLabel = new Rallato.Controls.Core.Text.RichTextLabel();
            this._defaultsButton = new System.Windows.Forms.Button();
            this._helpButton = new System.Windows.Forms.Button();
            this._assignAdjustmentControl = new AssignAdjustmentControl();
            this._mainTableLayoutPanel.SuspendLayout();
            this._notePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _noteLabel
            // 
            this._noteLabel.AutoSize = true;
            this._noteLabel.Location = new System.Drawing.Point(13, 8);
            this._noteLabel.Name = "_noteLabel";
            this._noteLabel.Size = new System.Drawing.Size(33, 13);
            this._noteLabel.TabIndex = 0;
            this._noteLabel.Text = "Note:";
            // 
            // _mainTableLayoutPanel
            // 
            this._mainTableLayoutPanel.AutoSize = true;
            this._mainTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._mainTableLayoutPanel.ColumnCount = 5;
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.Controls.Add(this._okButton, 3, 2);
            this._mainTableLayoutPanel.Controls.Add(this._cancelButton, 4, 2);
            this._mainTableLayoutPanel.Controls.Add(this._notePanel, 0, 1);
            this._mainTableLayoutPanel.Controls.Add(this._defaultsButton, 1, 2);
            this._mainTableLayoutPanel.Controls.Add(this._helpButton, 0, 2);
            this._mainTableLayoutPanel.Controls.Add(this._assignAdjustmentControl, 0, 0);
            this._mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainTableLayoutPanel.Location = new System.Drawing.Point(5, 15);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            this._mainTableLayoutPanel.RowCount = 3;
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._mainTableLayoutPanel.Size = new System.Drawing.Size(504, 574);
            this._mainTableLayoutPanel.TabIndex = 0;
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._okButton.Location = new System.Drawing.Point(346, 548);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 3;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._cancelButton.Location = new System.Drawing.Point(427, 548);
            this._cancelButton.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 4;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _notePanel
            // 
            this._notePanel.AutoSize = true;
            this._notePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._mainTableLayoutPanel.SetColumnSpan(this._notePanel, 7);
            this._notePanel.Controls.Add(this._noteTextLabel);
            this._notePanel.Controls.Add(this._noteLabel);
            this._notePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._notePanel.Location = new System.Drawing.Point(3, 480);
            this._notePanel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this._notePanel.Name = "_notePanel";
            this._notePanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this._notePanel.Size = new System.Drawing.Size(498, 53);
            this._notePanel.TabIndex = 5;
            // 
            // _noteTextLabel
            // 
            this._noteTextLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._noteTextLabel.Location = new System.Drawing.Point(52, 5);
            this._noteTextLabel.Name = "_noteTextLabel";
            this._noteTextLabel.ReadOnly = true;
            this._noteTextLabel.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this._noteTextLabel.Size = new System.Drawing.Size(402, 40);
            this._noteTextLabel.TabIndex = 1;
            this._noteTextLabel.TabStop = false;
            this._noteTextLabel.Text = resources.GetString("_noteTextLabel.Text");
            // 
            // _defaultsButton
            // 
            this._defaultsButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._defaultsButton.Location = new System.Drawing.Point(41, 548);
            this._defaultsButton.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this._defaultsButton.Name = "_defaultsButton";
            this._defaultsButton.Size = new System.Drawing.Size(99, 23);
            this._defaultsButton.TabIndex = 2;
            this._defaultsButton.Text = "&Restore Defaults";
            this._defaultsButton.UseVisualStyleBackColor = true;
            // 
            // _helpButton
            // 
            this._helpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_helpButton.BackgroundImage")));
            this._helpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._helpButton.FlatAppearance.BorderSize = 0;
            this._helpButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this._helpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._helpButton.Location = new System.Drawing.Point(3, 539);
            this._helpButton.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this._helpButton.Name = "_helpButton";
            this._helpButton.Size = new System.Drawing.Size(32, 32);
            this._helpButton.TabIndex = 1;
            this._helpButton.UseVisualStyleBackColor = true;
            // 
            // _assignAdjustmentControl
            // 
            this._mainTableLayoutPanel.SetColumnSpan(this._assignAdjustmentControl, 5);
            this._assignAdjustmentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._assignAdjustmentControl.Location = new System.Drawing.Point(3, 3);
            this._assignAdjustmentControl.Name = "_assignAdjustmentControl";
            this._assignAdjustmentControl.Size = new System.Drawing.Size(498, 464);
            this._assignAdjustmentControl.TabIndex = 0;
            // 
            // AssignAdjustmentForm
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(514, 594);
            this.ControlBox = false;
            this.Controls.Add(this._mainTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(520, 600);
            this.Name = "AssignAdjustmentForm";
            this.Padding = new System.Windows.Forms.Padding(5, 15, 5, 5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Assign Adjustment Types as Production/Collections";
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._mainTableLayoutPanel.PerformLayout();
            this._notePanel.ResumeLayout(false);
            this._notePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _noteLabel;
        private System.Windows.Forms.TableLayoutPanel _mainTableLayoutPanel;
        private System.Windows.Forms.Panel _notePanel;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _defaultsButton;
        private System.Windows.Forms.Button _helpButton;
        private Rallato.Controls.Core.Text.RichTextLabel _noteTextLabel;
        private AssignAdjustmentControl _assignAdjustmentControl;
    }
}
