namespace Rallato.Controls.HeadOfHouseChange
{
    partial class HeadOfHouseChangeWarningDlg
    {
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeadOfHouseChangeWarningDlg));
            this.flowLayoutPanelMain = new System.Windows.Forms.FlowLayoutPanel();
            this.panelWarningText = new System.Windows.Forms.Panel();
            this.textBoxMain = new System.Windows.Forms.TextBox();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.panelPaymentAgreement = new System.Windows.Forms.Panel();
            this.dataGridViewPaymentAgreement = new System.Windows.Forms.DataGridView();
            this.ColumnPAHofH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAgreementDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBalanceRemaining = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPaymentDue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDueDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelPaymentAgreement = new System.Windows.Forms.Label();
            this.panelSavedCards = new System.Windows.Forms.Panel();
            this.dataGridViewSavedCreditCards = new System.Windows.Forms.DataGridView();
            this.ColumnHoH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCardType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCardNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnConsentDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnExpirationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelSavedCards = new System.Windows.Forms.Label();
            this.panelReviewText = new System.Windows.Forms.Panel();
            this.textBoxReviewText = new System.Windows.Forms.TextBox();
            this.panelButton = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.flowLayoutPanelMain.SuspendLayout();
            this.panelWarningText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.panelPaymentAgreement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPaymentAgreement)).BeginInit();
            this.panelSavedCards.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSavedCreditCards)).BeginInit();
            this.panelReviewText.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelMain
            // 
            this.flowLayoutPanelMain.AutoSize = true;
            this.flowLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelMain.Controls.Add(this.panelWarningText);
            this.flowLayoutPanelMain.Controls.Add(this.panelPaymentAgreement);
            this.flowLayoutPanelMain.Controls.Add(this.panelSavedCards);
            this.flowLayoutPanelMain.Controls.Add(this.panelReviewText);
            this.flowLayoutPanelMain.Controls.Add(this.panelButton);
            this.flowLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelMain.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelMain.Name = "flowLayoutPanelMain";
            this.flowLayoutPanelMain.Size = new System.Drawing.Size(620, 349);
            this.flowLayoutPanelMain.TabIndex = 0;
            // 
            // panelWarningText
            // 
            this.panelWarningText.Controls.Add(this.textBoxMain);
            this.panelWarningText.Controls.Add(this.pictureBoxWarning);
            this.panelWarningText.Enabled = false;
            this.panelWarningText.Location = new System.Drawing.Point(3, 3);
            this.panelWarningText.Name = "panelWarningText";
            this.panelWarningText.Size = new System.Drawing.Size(613, 51);
            this.panelWarningText.TabIndex = 0;
            // 
            // textBoxMain
            // 
            this.textBoxMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMain.Location = new System.Drawing.Point(55, 3);
            this.textBoxMain.Multiline = true;
            this.textBoxMain.Name = "textBoxMain";
            this.textBoxMain.ReadOnly = true;
            this.textBoxMain.Size = new System.Drawing.Size(555, 45);
            this.textBoxMain.TabIndex = 1;
            this.textBoxMain.TabStop = false;
            this.textBoxMain.Text = "Replacement Text";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxWarning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWarning.Image")));
            this.pictureBoxWarning.InitialImage = null;
            this.pictureBoxWarning.Location = new System.Drawing.Point(4, 2);
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.Size = new System.Drawing.Size(42, 39);
            this.pictureBoxWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWarning.TabIndex = 0;
            this.pictureBoxWarning.TabStop = false;
            // 
            // panelPaymentAgreement
            // 
            this.panelPaymentAgreement.Controls.Add(this.dataGridViewPaymentAgreement);
            this.panelPaymentAgreement.Controls.Add(this.labelPaymentAgreement);
            this.panelPaymentAgreement.Enabled = false;
            this.panelPaymentAgreement.Location = new System.Drawing.Point(3, 60);
            this.panelPaymentAgreement.Name = "panelPaymentAgreement";
            this.panelPaymentAgreement.Size = new System.Drawing.Size(613, 67);
            this.panelPaymentAgreement.TabIndex = 2;
            // 
            // dataGridViewPaymentAgreement
            // 
            this.dataGridViewPaymentAgreement.AllowUserToAddRows = false;
            this.dataGridViewPaymentAgreement.AllowUserToDeleteRows = false;
            this.dataGridViewPaymentAgreement.AllowUserToResizeRows = false;
            this.dataGridViewPaymentAgreement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPaymentAgreement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPaymentAgreement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPAHofH,
            this.ColumnAgreementDate,
            this.ColumnBalanceRemaining,
            this.ColumnPaymentDue,
            this.ColumnDueDate});
            this.dataGridViewPaymentAgreement.Location = new System.Drawing.Point(55, 18);
            this.dataGridViewPaymentAgreement.MultiSelect = false;
            this.dataGridViewPaymentAgreement.Name = "dataGridViewPaymentAgreement";
            this.dataGridViewPaymentAgreement.RowHeadersVisible = false;
            this.dataGridViewPaymentAgreement.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.dataGridViewPaymentAgreement.RowTemplate.ReadOnly = true;
            this.dataGridViewPaymentAgreement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewPaymentAgreement.ShowCellErrors = false;
            this.dataGridViewPaymentAgreement.ShowCellToolTips = false;
            this.dataGridViewPaymentAgreement.ShowEditingIcon = false;
            this.dataGridViewPaymentAgreement.ShowRowErrors = false;
            this.dataGridViewPaymentAgreement.Size = new System.Drawing.Size(550, 46);
            this.dataGridViewPaymentAgreement.TabIndex = 2;
            this.dataGridViewPaymentAgreement.TabStop = false;
            this.dataGridViewPaymentAgreement.SelectionChanged += new System.EventHandler(this.dataGridViewPaymentAgreement_SelectionChanged);
            // 
            // ColumnPAHofH
            // 
            this.ColumnPAHofH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnPAHofH.DataPropertyName = "HofH";
            this.ColumnPAHofH.HeaderText = "Head-of-House";
            this.ColumnPAHofH.Name = "ColumnPAHofH";
            // 
            // ColumnAgreementDate
            // 
            this.ColumnAgreementDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ColumnAgreementDate.DataPropertyName = "AgreementDate";
            this.ColumnAgreementDate.HeaderText = "Agreement Date";
            this.ColumnAgreementDate.Name = "ColumnAgreementDate";
            this.ColumnAgreementDate.Width = 109;
            // 
            // ColumnBalanceRemaining
            // 
            this.ColumnBalanceRemaining.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ColumnBalanceRemaining.DataPropertyName = "BalanceRemaining";
            this.ColumnBalanceRemaining.HeaderText = "Balance Remaining";
            this.ColumnBalanceRemaining.Name = "ColumnBalanceRemaining";
            this.ColumnBalanceRemaining.Width = 124;
            // 
            // ColumnPaymentDue
            // 
            this.ColumnPaymentDue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ColumnPaymentDue.DataPropertyName = "PaymentDue";
            this.ColumnPaymentDue.HeaderText = "Payment Due";
            this.ColumnPaymentDue.Name = "ColumnPaymentDue";
            this.ColumnPaymentDue.Width = 96;
            // 
            // ColumnDueDate
            // 
            this.ColumnDueDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ColumnDueDate.DataPropertyName = "DueDate";
            this.ColumnDueDate.HeaderText = "Due Date";
            this.ColumnDueDate.Name = "ColumnDueDate";
            this.ColumnDueDate.Width = 78;
            // 
            // labelPaymentAgreement
            // 
            this.labelPaymentAgreement.AutoSize = true;
            this.labelPaymentAgreement.Location = new System.Drawing.Point(52, 2);
            this.labelPaymentAgreement.Name = "labelPaymentAgreement";
            this.labelPaymentAgreement.Size = new System.Drawing.Size(105, 13);
            this.labelPaymentAgreement.TabIndex = 1;
            this.labelPaymentAgreement.Text = "Payment Agreement:";
            // 
            // panelSavedCards
            // 
            this.panelSavedCards.Controls.Add(this.dataGridViewSavedCreditCards);
            this.panelSavedCards.Controls.Add(this.labelSavedCards);
            this.panelSavedCards.Location = new System.Drawing.Point(3, 133);
            this.panelSavedCards.Name = "panelSavedCards";
            this.panelSavedCards.Size = new System.Drawing.Size(613, 95);
            this.panelSavedCards.TabIndex = 2;
            // 
            // dataGridViewSavedCreditCards
            // 
            this.dataGridViewSavedCreditCards.AllowUserToAddRows = false;
            this.dataGridViewSavedCreditCards.AllowUserToDeleteRows = false;
            this.dataGridViewSavedCreditCards.AllowUserToResizeRows = false;
            this.dataGridViewSavedCreditCards.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSavedCreditCards.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewSavedCreditCards.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnHoH,
            this.ColumnCardType,
            this.ColumnCardNumber,
            this.ColumnConsentDate,
            this.ColumnExpirationDate});
            this.dataGridViewSavedCreditCards.Location = new System.Drawing.Point(55, 17);
            this.dataGridViewSavedCreditCards.MultiSelect = false;
            this.dataGridViewSavedCreditCards.Name = "dataGridViewSavedCreditCards";
            this.dataGridViewSavedCreditCards.RowHeadersVisible = false;
            this.dataGridViewSavedCreditCards.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.dataGridViewSavedCreditCards.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewSavedCreditCards.ShowCellErrors = false;
            this.dataGridViewSavedCreditCards.ShowCellToolTips = false;
            this.dataGridViewSavedCreditCards.ShowEditingIcon = false;
            this.dataGridViewSavedCreditCards.ShowRowErrors = false;
            this.dataGridViewSavedCreditCards.Size = new System.Drawing.Size(550, 75);
            this.dataGridViewSavedCreditCards.TabIndex = 2;
            this.dataGridViewSavedCreditCards.TabStop = false;
            this.dataGridViewSavedCreditCards.SelectionChanged += new System.EventHandler(this.dataGridViewSavedCreditCards_SelectionChanged);
            // 
            // ColumnHoH
            // 
            this.ColumnHoH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnHoH.DataPropertyName = "HofH";
            this.ColumnHoH.HeaderText = "Head-of-House";
            this.ColumnHoH.Name = "ColumnHoH";
            this.ColumnHoH.ReadOnly = true;
            this.ColumnHoH.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnCardType
            // 
            this.ColumnCardType.DataPropertyName = "CardType";
            this.ColumnCardType.HeaderText = "Card Type";
            this.ColumnCardType.Name = "ColumnCardType";
            this.ColumnCardType.ReadOnly = true;
            this.ColumnCardType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnCardNumber
            // 
            this.ColumnCardNumber.DataPropertyName = "CardNumber";
            this.ColumnCardNumber.HeaderText = "Card Number";
            this.ColumnCardNumber.Name = "ColumnCardNumber";
            this.ColumnCardNumber.ReadOnly = true;
            this.ColumnCardNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnConsentDate
            // 
            this.ColumnConsentDate.DataPropertyName = "ConsentDate";
            this.ColumnConsentDate.HeaderText = "Consent Date";
            this.ColumnConsentDate.Name = "ColumnConsentDate";
            this.ColumnConsentDate.ReadOnly = true;
            this.ColumnConsentDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnExpirationDate
            // 
            this.ColumnExpirationDate.DataPropertyName = "ExpirationDate";
            this.ColumnExpirationDate.HeaderText = "ExpirationDate";
            this.ColumnExpirationDate.Name = "ColumnExpirationDate";
            this.ColumnExpirationDate.ReadOnly = true;
            this.ColumnExpirationDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // labelSavedCards
            // 
            this.labelSavedCards.AutoSize = true;
            this.labelSavedCards.Location = new System.Drawing.Point(52, 1);
            this.labelSavedCards.Name = "labelSavedCards";
            this.labelSavedCards.Size = new System.Drawing.Size(71, 13);
            this.labelSavedCards.TabIndex = 1;
            this.labelSavedCards.Text = "Saved Cards:";
            // 
            // panelReviewText
            // 
            this.panelReviewText.Controls.Add(this.textBoxReviewText);
            this.panelReviewText.Enabled = false;
            this.panelReviewText.Location = new System.Drawing.Point(3, 234);
            this.panelReviewText.Name = "panelReviewText";
            this.panelReviewText.Size = new System.Drawing.Size(613, 70);
            this.panelReviewText.TabIndex = 2;
            // 
            // textBoxReviewText
            // 
            this.textBoxReviewText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxReviewText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxReviewText.Location = new System.Drawing.Point(55, 1);
            this.textBoxReviewText.Multiline = true;
            this.textBoxReviewText.Name = "textBoxReviewText";
            this.textBoxReviewText.ReadOnly = true;
            this.textBoxReviewText.Size = new System.Drawing.Size(550, 66);
            this.textBoxReviewText.TabIndex = 0;
            this.textBoxReviewText.TabStop = false;
            this.textBoxReviewText.Text = "Replace Review Text";
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.buttonOk);
            this.panelButton.Location = new System.Drawing.Point(3, 310);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(613, 24);
            this.panelButton.TabIndex = 3;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(530, 1);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "&OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // HeadOfHouseChangeWarningDlg
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(620, 349);
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanelMain);
            this.Name = "HeadOfHouseChangeWarningDlg";
            this.ShowIcon = false;
            this.Text = "HeadOfHouseChangeWarningDlg";
            this.flowLayoutPanelMain.ResumeLayout(false);
            this.panelWarningText.ResumeLayout(false);
            this.panelWarningText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.panelPaymentAgreement.ResumeLayout(false);
            this.panelPaymentAgreement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPaymentAgreement)).EndInit();
            this.panelSavedCards.ResumeLayout(false);
            this.panelSavedCards.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSavedCreditCards)).EndInit();
            this.panelReviewText.ResumeLayout(false);
            this.panelReviewText.PerformLayout();
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMain;
        private System.Windows.Forms.Panel panelWarningText;
        private System.Windows.Forms.Panel panelPaymentAgreement;
        private System.Windows.Forms.Panel panelSavedCards;
        private System.Windows.Forms.Panel panelReviewText;
        private System.Windows.Forms.Label labelSavedCards;
        private System.Windows.Forms.Label labelPaymentAgreement;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private System.Windows.Forms.DataGridView dataGridViewSavedCreditCards;
        private System.Windows.Forms.DataGridView dataGridViewPaymentAgreement;
        private System.Windows.Forms.TextBox textBoxMain;
        private System.Windows.Forms.TextBox textBoxReviewText;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPAHofH;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAgreementDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBalanceRemaining;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPaymentDue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDueDate;
        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHoH;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCardType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCardNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnConsentDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnExpirationDate;

    }
}
