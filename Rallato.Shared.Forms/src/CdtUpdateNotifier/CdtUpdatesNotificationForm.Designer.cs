namespace Rallato.Shared.Forms.CdtUpdateNotifier
{
    partial class CdtUpdatesNotificationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CdtUpdatesNotificationForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this._doNotShowAgainCheckBox = new System.Windows.Forms.CheckBox();
            this._whatDoTheseButtonsDoLabel = new System.Windows.Forms.Label();
            this._cdtCodeChangesButton = new System.Windows.Forms.Button();
            this._reviewLaterButton = new System.Windows.Forms.Button();
            this._reviewCodeChanges = new System.Windows.Forms.Button();
            this._notificationLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._doNotShowAgainCheckBox);
            this.panel1.Controls.Add(this._whatDoTheseButtonsDoLabel);
            this.panel1.Controls.Add(this._cdtCodeChangesButton);
            this.panel1.Controls.Add(this._reviewLaterButton);
            this.panel1.Controls.Add(this._reviewCodeChanges);
            this.panel1.Controls.Add(this._notificationLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 314);
            this.panel1.TabIndex = 0;
            // 
            // _doNotShowAgainCheckBox
            // 
            this._doNotShowAgainCheckBox.AutoSize = true;
            this._doNotShowAgainCheckBox.Location = new System.Drawing.Point(22, 183);
            this._doNotShowAgainCheckBox.Name = "_doNotShowAgainCheckBox";
            this._doNotShowAgainCheckBox.Size = new System.Drawing.Size(120, 17);
            this._doNotShowAgainCheckBox.TabIndex = 16;
            this._doNotShowAgainCheckBox.Text = "Do Not Show Again";
            this._doNotShowAgainCheckBox.UseVisualStyleBackColor = true;
            // 
            // _whatDoTheseButtonsDoLabel
            // 
            this._whatDoTheseButtonsDoLabel.Location = new System.Drawing.Point(13, 72);
            this._whatDoTheseButtonsDoLabel.Name = "_whatDoTheseButtonsDoLabel";
            this._whatDoTheseButtonsDoLabel.Size = new System.Drawing.Size(303, 113);
            this._whatDoTheseButtonsDoLabel.TabIndex = 20;
            this._whatDoTheseButtonsDoLabel.Text = resources.GetString("_whatDoTheseButtonsDoLabel.Text");
            // 
            // _cdtCodeChangesButton
            // 
            this._cdtCodeChangesButton.Location = new System.Drawing.Point(16, 37);
            this._cdtCodeChangesButton.Name = "_cdtCodeChangesButton";
            this._cdtCodeChangesButton.Size = new System.Drawing.Size(152, 23);
            this._cdtCodeChangesButton.TabIndex = 19;
            this._cdtCodeChangesButton.Text = "{0} Code Changes";
            this._cdtCodeChangesButton.UseVisualStyleBackColor = true;
            this._cdtCodeChangesButton.Click += new System.EventHandler(this.CdtCodeChangesButton_Click);
            // 
            // _reviewLaterButton
            // 
            this._reviewLaterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._reviewLaterButton.Location = new System.Drawing.Point(186, 278);
            this._reviewLaterButton.Name = "_reviewLaterButton";
            this._reviewLaterButton.Size = new System.Drawing.Size(140, 23);
            this._reviewLaterButton.TabIndex = 18;
            this._reviewLaterButton.Text = "&Review Later";
            this._reviewLaterButton.UseVisualStyleBackColor = true;
            this._reviewLaterButton.Click += new System.EventHandler(this.ReviewLaterButton_Click);
            // 
            // _reviewCodeChanges
            // 
            this._reviewCodeChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._reviewCodeChanges.Location = new System.Drawing.Point(16, 278);
            this._reviewCodeChanges.Name = "_reviewCodeChanges";
            this._reviewCodeChanges.Size = new System.Drawing.Size(140, 23);
            this._reviewCodeChanges.TabIndex = 17;
            this._reviewCodeChanges.Text = "&Review Code Changes";
            this._reviewCodeChanges.UseVisualStyleBackColor = true;
            this._reviewCodeChanges.Click += new System.EventHandler(this.ReviewCodeChanges_Click);
            // 
            // _notificationLabel
            // 
            this._notificationLabel.AutoSize = true;
            this._notificationLabel.Location = new System.Drawing.Point(13, 13);
            this._notificationLabel.Name = "_notificationLabel";
            this._notificationLabel.Size = new System.Drawing.Size(165, 13);
            this._notificationLabel.TabIndex = 15;
            this._notificationLabel.Text = "{0} {1} update has been installed.";
            // 
            // CdtUpdatesNotificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(340, 314);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CdtUpdatesNotificationForm";
            this.Text = "{0} Procedure Code Update Completed";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox _doNotShowAgainCheckBox;
        protected System.Windows.Forms.Label _whatDoTheseButtonsDoLabel;
        protected System.Windows.Forms.Button _cdtCodeChangesButton;
        protected System.Windows.Forms.Button _reviewLaterButton;
        protected System.Windows.Forms.Button _reviewCodeChanges;
        public System.Windows.Forms.Label _notificationLabel;
    }
}
