namespace Rallato.Shared.Forms.ReportForms.DxPort
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using Rallato.Common.MVPCore.Commands;
    using Rallato.Common.MVPCore.Forms;

    using Rallato.Controls.Core.Text;

    /// <summary>
    /// A form used for assigning payments and adjustments to the accounts of an accounting export.
    /// </summary>
    public class DxPortExportSetupForm : FormView
    {
        private IContainer components;
        private AssignAdjustmentControl _assignAdjustmentControl;
        private AssignPaymentsControl _assignPaymentsControl;
        private TableLayoutPanel _mainTableLayoutPanel;
        private Button _okButton;
        private Button _cancelButton;
        private GroupBox _productionTotalGroupBox;
        private TextBox _productionAccountTextBox;
        private Label _productionAccountLabel;
        private GroupBox _collectionsTotalGroupBox;
        private TextBox _collectionsAccountTextBox;
        private Label _collectionsAccountLabel;
        private GroupBox _otherCollectionsTotalGroupBox;
        private TextBox _otherCollectionsTextBox;
        private Label _includeOtherCollectionsTotalLabel;
        private GroupBox _paymentsGroupBox;
        private GroupBox _adjustmentsGroupBox;
        private Panel _rightPanel;
        private RichTextLabel _secondWarningRichTextBox;
        private Label _customerNameLabel;
        private Label ARAccountLabel;
        private TextBox _customerNameTextBox;
        private TextBox _arAccountTextBox;
        private RichTextLabel _firstWarningRichTextBox;
        private CheckBox _includeProductionTotalCheckBox;
        private CheckBox _includeOtherCollectionsTotalCheckBox;
        private CheckBox _includeCollectionsTotalCheckBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="DxPortExportSetupForm"/> class.
        /// </summary>
        public DxPortExportSetupForm()
        {
            InitializeComponent();
            this._productionAccountTextBox.DataBindings.Add(
                "Enabled",
                this._includeProductionTotalCheckBox,
                "Checked");
            this._collectionsAccountTextBox.DataBindings.Add(
                "Enabled",
                this._includeCollectionsTotalCheckBox,
                "Checked");
            this._otherCollectionsTextBox.DataBindings.Add(
                "Enabled",
                this._includeOtherCollectionsTotalCheckBox,
                "Checked");
        }

        /// <summary>
        /// Encapsulates the user code from the main designer code.
        /// </summary>
        /// <param name="e">An event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CommandManager.Invoke(this._assignAdjustmentControl.LoadDataCommand);
            CommandManager.Invoke(this._assignPaymentsControl.LoadDataCommand);
            this.CommandManager.CreateCommandBinding(this._okButton, this._assignAdjustmentControl.SaveDataCommand);
            this.CommandManager.CreateCommandBinding(this._okButton, this._assignPaymentsControl.SaveDataCommand);
        }

        protected override void OnDataContextChanged(object oldValue, object newValue)
        {
            base.OnDataContextChanged(oldValue, newValue);
            this._productionAccountTextBox.DataBindings.Add("Text", DataContext, "ProductionAccount");
            this._includeProductionTotalCheckBox.DataBindings.Add("Checked", DataContext, "IncludeProductionAccount");
            this._collectionsAccountTextBox.DataBindings.Add("Text", DataContext, "CollectionsAccount");
            this._includeCollectionsTotalCheckBox.DataBindings.Add(
                "Checked",
                DataContext,
                "IncludeCollectionsAccount");
            this._otherCollectionsTextBox.DataBindings.Add("Text", DataContext, "OtherCollectionsAccount");
            this._includeOtherCollectionsTotalCheckBox.DataBindings.Add(
                "Checked",
                DataContext,
                "IncludeOtherCollectionsAccount");
            this._arAccountTextBox.DataBindings.Add("Text", DataContext, "ARAccount");
            this._customerNameTextBox.DataBindings.Add("Text", DataContext, "CustomerName");
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DataContext is DxPortExportSetupViewModel vm)
            {
                vm.AdjustmentProductionIds = this._assignAdjustmentControl
                    .Production
                    .Where(t => !t.Id.Equals("0"))
                    .Select(t => t.Id);
                vm.AdjustmentCollectionsIds = this._assignAdjustmentControl
                    .Collections
                    .Where(t => !t.Id.Equals("0"))
                    .Select(t => t.Id);
                vm.PaymentCollectionsIds = this._assignPaymentsControl.Collections.Select(t => t.Id);
                vm.PaymentOtherCollectionsIds = this._assignPaymentsControl.OtherCollections.Select(t => t.Id);
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Disposes of this form.
        /// </summary>
        /// <param name="disposing">Determines whether to dispose of managed components.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes all of the form's components.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DxPortExportSetupForm));
            this._mainTableLayoutPanel = new TableLayoutPanel();
            this._assignPaymentsControl = new AssignPaymentsControl();
            this._assignAdjustmentControl = new AssignAdjustmentControl();
            this._cancelButton = new Button();
            this._okButton = new Button();
            this._paymentsGroupBox = new GroupBox();
            this._adjustmentsGroupBox = new GroupBox();
            this._firstWarningRichTextBox = new RichTextLabel();
            this._rightPanel = new Panel();
            this._productionTotalGroupBox = new GroupBox();
            this._productionAccountTextBox = new TextBox();
            this._productionAccountLabel = new Label();
            this._collectionsTotalGroupBox = new GroupBox();
            this._collectionsAccountTextBox = new TextBox();
            this._collectionsAccountLabel = new Label();
            this._otherCollectionsTotalGroupBox = new GroupBox();
            this._otherCollectionsTextBox = new TextBox();
            this._includeOtherCollectionsTotalLabel = new Label();
            this._secondWarningRichTextBox = new RichTextLabel();
            this.ARAccountLabel = new Label();
            this._customerNameLabel = new Label();
            this._customerNameTextBox = new TextBox();
            this._arAccountTextBox = new TextBox();
            this._includeCollectionsTotalCheckBox = new CheckBox();
            this._includeOtherCollectionsTotalCheckBox = new CheckBox();
            this._includeProductionTotalCheckBox = new CheckBox();
            this._mainTableLayoutPanel.SuspendLayout();
            this._paymentsGroupBox.SuspendLayout();
            this._adjustmentsGroupBox.SuspendLayout();
            this._rightPanel.SuspendLayout();
            this._productionTotalGroupBox.SuspendLayout();
            this._collectionsTotalGroupBox.SuspendLayout();
            this._otherCollectionsTotalGroupBox.SuspendLayout();
            this.SuspendLayout();

            // _mainTableLayoutPanel
            this._mainTableLayoutPanel.ColumnCount = 4;
            this._mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this._mainTableLayoutPanel.Controls.Add(this._cancelButton, 3, 5);
            this._mainTableLayoutPanel.Controls.Add(this._okButton, 2, 5);
            this._mainTableLayoutPanel.Controls.Add(this._paymentsGroupBox, 0, 1);
            this._mainTableLayoutPanel.Controls.Add(this._adjustmentsGroupBox, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this._firstWarningRichTextBox, 0, 3);
            this._mainTableLayoutPanel.Controls.Add(this._secondWarningRichTextBox, 0, 4);
            this._mainTableLayoutPanel.Controls.Add(this._rightPanel, 1, 0);
            this._mainTableLayoutPanel.Dock = DockStyle.Fill;
            this._mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainTableLayoutPanel.MinimumSize = new System.Drawing.Size(860, 610);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            this._mainTableLayoutPanel.Padding = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this._mainTableLayoutPanel.RowCount = 4;
            this._mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this._mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this._mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this._mainTableLayoutPanel.Size = new System.Drawing.Size(901, 615);
            this._mainTableLayoutPanel.TabIndex = 0;

            // _cancelButton
            this._cancelButton.DialogResult = DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(820, 586);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 4;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;

            // _okButton
            this._okButton.DialogResult = DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(739, 586);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 3;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;

            // _paymentsGroupBox
            this._paymentsGroupBox.Controls.Add(this._assignPaymentsControl);
            this._paymentsGroupBox.Dock = DockStyle.Fill;
            this._paymentsGroupBox.Location = new System.Drawing.Point(6, 253);
            this._paymentsGroupBox.Name = "_paymentsGroupBox";
            this._paymentsGroupBox.Size = new System.Drawing.Size(611, 236);
            this._paymentsGroupBox.TabIndex = 1;
            this._paymentsGroupBox.TabStop = false;
            this._paymentsGroupBox.Text = "Payment Type Allocation";

            // _assignPaymentsControl
            this._assignPaymentsControl.Dock = DockStyle.Fill;
            this._assignPaymentsControl.LeftCaption = "&For Collections Total";
            this._assignPaymentsControl.Location = new System.Drawing.Point(3, 16);
            this._assignPaymentsControl.Name = "_assignPaymentsControl";
            this._assignPaymentsControl.RightCaption = "For &Other Collections";
            this._assignPaymentsControl.Size = new System.Drawing.Size(605, 217);
            this._assignPaymentsControl.TabIndex = 0;

            // _adjustmentsGroupBox
            this._adjustmentsGroupBox.Controls.Add(this._assignAdjustmentControl);
            this._adjustmentsGroupBox.Dock = DockStyle.Fill;
            this._adjustmentsGroupBox.Location = new System.Drawing.Point(6, 11);
            this._adjustmentsGroupBox.Name = "_adjustmentsGroupBox";
            this._adjustmentsGroupBox.Size = new System.Drawing.Size(611, 236);
            this._adjustmentsGroupBox.TabIndex = 0;
            this._adjustmentsGroupBox.TabStop = false;
            this._adjustmentsGroupBox.Text = "Adjustment Type Allocation";
            
            // _firstWarningRichTextBox
            this._firstWarningRichTextBox.BorderStyle = BorderStyle.None;
            this._mainTableLayoutPanel.SetColumnSpan(this._firstWarningRichTextBox, 4);
            this._firstWarningRichTextBox.Cursor = Cursors.Arrow;
            this._firstWarningRichTextBox.LineSpacing = 235;
            this._firstWarningRichTextBox.Location = new System.Drawing.Point(13, 495);
            this._firstWarningRichTextBox.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this._firstWarningRichTextBox.Name = "_firstWarningRichTextBox";
            this._firstWarningRichTextBox.ReadOnly = true;
            this._firstWarningRichTextBox.ScrollBars = RichTextBoxScrollBars.None;
            this._firstWarningRichTextBox.Size = new System.Drawing.Size(808, 64);
            this._firstWarningRichTextBox.TabIndex = 5;
            this._firstWarningRichTextBox.Text = resources.GetString("_firstWarningRichTextBox.Text");

            // _assignAdjustmentControl
            this._assignAdjustmentControl.Dock = DockStyle.Fill;
            this._assignAdjustmentControl.LeftCaption = "For &Production Total";
            this._assignAdjustmentControl.Location = new System.Drawing.Point(3, 16);
            this._assignAdjustmentControl.MoveAllLeftToolTip = "Move all to Production Total";
            this._assignAdjustmentControl.MoveAllRightToolTip = "Move all to Collections Total";
            this._assignAdjustmentControl.MoveLeftToolTip = "Move selected to Production Total";
            this._assignAdjustmentControl.MoveRightToolTip = "Move selected to Collections Total";
            this._assignAdjustmentControl.Name = "_assignAdjustmentControl";
            this._assignAdjustmentControl.RightCaption = "For &Collections Total";
            this._assignAdjustmentControl.Size = new System.Drawing.Size(605, 217);
            this._assignAdjustmentControl.TabIndex = 0;

            // _rightPanel
			this._rightPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._rightPanel.AutoSize = true;
            this._mainTableLayoutPanel.SetColumnSpan(this._rightPanel, 3);
            this._rightPanel.Controls.Add(this._customerNameLabel);
            this._rightPanel.Controls.Add(this.ARAccountLabel);
            this._rightPanel.Controls.Add(this._customerNameTextBox);
            this._rightPanel.Controls.Add(this._arAccountTextBox);
            this._rightPanel.Controls.Add(this._productionTotalGroupBox);
            this._rightPanel.Controls.Add(this._otherCollectionsTotalGroupBox);
            this._rightPanel.Controls.Add(this._collectionsTotalGroupBox);
            this._rightPanel.Location = new System.Drawing.Point(623, 11);
            this._rightPanel.Name = "_rightPanel";
			this._mainTableLayoutPanel.SetRowSpan(this._rightPanel, 2);
            this._rightPanel.Size = new System.Drawing.Size(272, 344);
            this._rightPanel.TabIndex = 2;

            // _productionTotalGroupBox
			this._productionTotalGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._productionTotalGroupBox.Controls.Add(this._includeProductionTotalCheckBox);
            this._productionTotalGroupBox.Controls.Add(this._productionAccountTextBox);
            this._productionTotalGroupBox.Controls.Add(this._productionAccountLabel);
            this._productionTotalGroupBox.Location = new System.Drawing.Point(3, 3);
            this._productionTotalGroupBox.Name = "_productionTotalGroupBox";
            this._productionTotalGroupBox.Size = new System.Drawing.Size(266, 73);
            this._productionTotalGroupBox.TabIndex = 0;
            this._productionTotalGroupBox.TabStop = false;
            this._productionTotalGroupBox.Text = "Production Total";

            // _productionAccountTextBox
            this._productionAccountTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._productionAccountTextBox.Location = new System.Drawing.Point(114, 42);
            this._productionAccountTextBox.MaxLength = 80;
            this._productionAccountTextBox.Name = "_productionAccountTextBox";
            this._productionAccountTextBox.Size = new System.Drawing.Size(147, 20);
            this._productionAccountTextBox.TabIndex = 2;

            // _productionAccountLabel
            this._productionAccountLabel.AutoSize = true;
            this._productionAccountLabel.Location = new System.Drawing.Point(6, 45);
            this._productionAccountLabel.Name = "_productionAccountLabel";
            this._productionAccountLabel.Size = new System.Drawing.Size(101, 13);
            this._productionAccountLabel.TabIndex = 1;
            this._productionAccountLabel.Text = "P&roduction Account";

            // _collectionsTotalGroupBox
			this._collectionsTotalGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._collectionsTotalGroupBox.Controls.Add(this._includeCollectionsTotalCheckBox);
            this._collectionsTotalGroupBox.Controls.Add(this._collectionsAccountTextBox);
            this._collectionsTotalGroupBox.Controls.Add(this._collectionsAccountLabel);
            this._collectionsTotalGroupBox.Location = new System.Drawing.Point(3, 79);
            this._collectionsTotalGroupBox.Name = "_collectionsTotalGroupBox";
            this._collectionsTotalGroupBox.Size = new System.Drawing.Size(266, 73);
            this._collectionsTotalGroupBox.TabIndex = 1;
            this._collectionsTotalGroupBox.TabStop = false;
            this._collectionsTotalGroupBox.Text = "Collections Total";

            // _collectionsAccountTextBox
            this._collectionsAccountTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._collectionsAccountTextBox.Location = new System.Drawing.Point(114, 42);
            this._collectionsAccountTextBox.MaxLength = 80;
            this._collectionsAccountTextBox.Name = "_collectionsAccountTextBox";
            this._collectionsAccountTextBox.Size = new System.Drawing.Size(147, 20);
            this._collectionsAccountTextBox.TabIndex = 2;

            // _collectionsAccountLabel
            this._collectionsAccountLabel.AutoSize = true;
            this._collectionsAccountLabel.Location = new System.Drawing.Point(6, 45);
            this._collectionsAccountLabel.Name = "_collectionsAccountLabel";
            this._collectionsAccountLabel.Size = new System.Drawing.Size(101, 13);
            this._collectionsAccountLabel.TabIndex = 1;
            this._collectionsAccountLabel.Text = "Co&llections Account";

            // _otherCollectionsTotalGroupBox
			this._otherCollectionsTotalGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._otherCollectionsTotalGroupBox.Controls.Add(this._includeOtherCollectionsTotalCheckBox);
            this._otherCollectionsTotalGroupBox.Controls.Add(this._otherCollectionsTextBox);
            this._otherCollectionsTotalGroupBox.Controls.Add(this._includeOtherCollectionsTotalLabel);
            this._otherCollectionsTotalGroupBox.Location = new System.Drawing.Point(3, 151);
            this._otherCollectionsTotalGroupBox.Name = "_otherCollectionsTotalGroupBox";
            this._otherCollectionsTotalGroupBox.Size = new System.Drawing.Size(266, 73);
            this._otherCollectionsTotalGroupBox.TabIndex = 2;
            this._otherCollectionsTotalGroupBox.TabStop = false;
            this._otherCollectionsTotalGroupBox.Text = "Other Collections Total";

            // _otherCollectionsTextBox
            this._otherCollectionsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._otherCollectionsTextBox.Location = new System.Drawing.Point(114, 42);
            this._otherCollectionsTextBox.MaxLength = 80;
            this._otherCollectionsTextBox.Name = "_otherCollectionsTextBox";
            this._otherCollectionsTextBox.Size = new System.Drawing.Size(147, 20);
            this._otherCollectionsTextBox.TabIndex = 2;

            // _includeOtherCollectionsTotalLabel
            this._includeOtherCollectionsTotalLabel.AutoSize = true;
            this._includeOtherCollectionsTotalLabel.Location = new System.Drawing.Point(6, 45);
            this._includeOtherCollectionsTotalLabel.Name = "_includeOtherCollectionsTotalLabel";
            this._includeOtherCollectionsTotalLabel.Size = new System.Drawing.Size(101, 13);
            this._includeOtherCollectionsTotalLabel.TabIndex = 1;
            this._includeOtherCollectionsTotalLabel.Text = "Coll&ections Account";

            // _secondWarningRichTextBox
            this._secondWarningRichTextBox.BorderStyle = BorderStyle.None;
            this._mainTableLayoutPanel.SetColumnSpan(this._secondWarningRichTextBox, 4);
            this._secondWarningRichTextBox.Cursor = Cursors.Arrow;
            this._secondWarningRichTextBox.Location = new System.Drawing.Point(13, 565);
            this._secondWarningRichTextBox.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this._secondWarningRichTextBox.Name = "_secondWarningRichTextBox";
            this._secondWarningRichTextBox.ReadOnly = true;
            this._secondWarningRichTextBox.ScrollBars = RichTextBoxScrollBars.None;
            this._secondWarningRichTextBox.Size = new System.Drawing.Size(808, 15);
            this._secondWarningRichTextBox.TabIndex = 6;
            this._secondWarningRichTextBox.Text =
                "*Warning: Data inconsistencies may occur if adjustment types are moved after the" +
                " initial accounting export.";

            // ARAccountLabel
            this.ARAccountLabel.Location = new System.Drawing.Point(6, 297);
            this.ARAccountLabel.Name = "ARAccountLabel";
            this.ARAccountLabel.Size = new System.Drawing.Size(104, 16);
            this.ARAccountLabel.TabIndex = 3;
            this.ARAccountLabel.Text = "&A/R Account";
            this.ARAccountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // _customerNameLabel
            this._customerNameLabel.Location = new System.Drawing.Point(3, 323);
            this._customerNameLabel.Name = "_customerNameLabel";
            this._customerNameLabel.Size = new System.Drawing.Size(107, 16);
            this._customerNameLabel.TabIndex = 5;
            this._customerNameLabel.Text = "Cu&stomer Name";
            this._customerNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // _customerNameTextBox
            this._customerNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._customerNameTextBox.Location = new System.Drawing.Point(117, 321);
            this._customerNameTextBox.MaxLength = 80;
            this._customerNameTextBox.Name = "_customerNameTextBox";
            this._customerNameTextBox.Size = new System.Drawing.Size(147, 20);
            this._customerNameTextBox.TabIndex = 6;

            // _arAccountTextBox
            this._arAccountTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._arAccountTextBox.Location = new System.Drawing.Point(117, 295);
            this._arAccountTextBox.MaxLength = 80;
            this._arAccountTextBox.Name = "_arAccountTextBox";
            this._arAccountTextBox.Size = new System.Drawing.Size(147, 20);
            this._arAccountTextBox.TabIndex = 4;

            // _includeProductionTotalCheckBox
            this._includeProductionTotalCheckBox.AutoSize = true;
            this._includeProductionTotalCheckBox.Location = new System.Drawing.Point(9, 19);
            this._includeProductionTotalCheckBox.Name = "_includeProductionTotalCheckBox";
            this._includeProductionTotalCheckBox.Size = new System.Drawing.Size(142, 17);
            this._includeProductionTotalCheckBox.TabIndex = 0;
            this._includeProductionTotalCheckBox.Text = "&Include Production Total";
            this._includeProductionTotalCheckBox.UseVisualStyleBackColor = true;

            // _includeCollectionsTotalCheckBox
            this._includeCollectionsTotalCheckBox.AutoSize = true;
            this._includeCollectionsTotalCheckBox.Location = new System.Drawing.Point(9, 19);
            this._includeCollectionsTotalCheckBox.Name = "_includeCollectionsTotalCheckBox";
            this._includeCollectionsTotalCheckBox.Size = new System.Drawing.Size(142, 17);
            this._includeCollectionsTotalCheckBox.TabIndex = 0;
            this._includeCollectionsTotalCheckBox.Text = "I&nclude Collections Total";
            this._includeCollectionsTotalCheckBox.UseVisualStyleBackColor = true;

            // _includeOtherCollectionsTotalCheckBox
            this._includeOtherCollectionsTotalCheckBox.AutoSize = true;
            this._includeOtherCollectionsTotalCheckBox.Location = new System.Drawing.Point(9, 19);
            this._includeOtherCollectionsTotalCheckBox.Name = "_includeOtherCollectionsTotalCheckBox";
            this._includeOtherCollectionsTotalCheckBox.Size = new System.Drawing.Size(171, 17);
            this._includeOtherCollectionsTotalCheckBox.TabIndex = 0;
            this._includeOtherCollectionsTotalCheckBox.Text = "Incl&ude Other Collections Total";
            this._includeOtherCollectionsTotalCheckBox.UseVisualStyleBackColor = true;

            // DxPortExportSetupForm
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(901, 615);
            this.Controls.Add(this._mainTableLayoutPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DxPortExportSetupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Setup";
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._mainTableLayoutPanel.PerformLayout();
            this._paymentsGroupBox.ResumeLayout(false);
            this._adjustmentsGroupBox.ResumeLayout(false);
            this._rightPanel.ResumeLayout(false);
            this._rightPanel.PerformLayout();
            this._productionTotalGroupBox.ResumeLayout(false);
            this._productionTotalGroupBox.PerformLayout();
            this._collectionsTotalGroupBox.ResumeLayout(false);
            this._collectionsTotalGroupBox.PerformLayout();
            this._otherCollectionsTotalGroupBox.ResumeLayout(false);
            this._otherCollectionsTotalGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
