namespace Rallato.Shared.Forms.SelectProvider {
    
    
    public partial class SelectProviderStaffForm {
        
        private global::System.ComponentModel.IContainer components = null;
        
        private global::System.Windows.Forms.Button _okayButton;
        
        private global::System.Windows.Forms.Button _cancelButton;
        
        private Rallato.Controls.Core.List.ProviderAndExternalStaffListControl _providerListControl;

        private System.Windows.Forms.Label _phoneNumberLabel;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._okayButton = new global::System.Windows.Forms.Button();
            this._cancelButton = new global::System.Windows.Forms.Button();
            this._providerListControl = new Rallato.Controls.Core.List.ProviderAndExternalStaffListControl();
            this._phoneNumberLabel = new global::System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _okayButton
            // 
            this._okayButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this._okayButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this._okayButton.Location = new global::System.Drawing.Point(82, 217);
            this._okayButton.Name = "_okayButton";
            this._okayButton.Size = new global::System.Drawing.Size(75, 23);
            this._okayButton.TabIndex = 0;
            this._okayButton.Text = "OK";
            this._okayButton.UseVisualStyleBackColor = true;
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new global::System.Drawing.Point(165, 217);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new global::System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _providerListControl
            // 
            this._providerListControl.AllowGroups = true;
            this._providerListControl.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this._providerListControl.CellEditActivation = Rallato.Controls.Dave.ObjectListView.CellEditActivateMode.DoubleClick;
            this._providerListControl.Location = new global::System.Drawing.Point(2, 2);
            this._providerListControl.Margin = new global::System.Windows.Forms.Padding(4);
            this._providerListControl.MultiRowSelect = false;
            this._providerListControl.Name = "_providerListControl";
            this._providerListControl.ShowAll = false;
            this._providerListControl.ShowExternalUsersButton = false;
            this._providerListControl.ShowHeaders = global::System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this._providerListControl.ShowInactiveProviderButton = false;
            this._providerListControl.Size = new global::System.Drawing.Size(245, 207);
            this._providerListControl.SmallImageList = null;
            this._providerListControl.TabIndex = 4;
            // 
            // _phoneNumberLabel
            // 
            this._phoneNumberLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this._phoneNumberLabel.AutoSize = true;
            this._phoneNumberLabel.Location = new global::System.Drawing.Point(5, 194);
            this._phoneNumberLabel.Name = "_phoneNumberLabel";
            this._phoneNumberLabel.Size = new global::System.Drawing.Size(228, 13);
            this._phoneNumberLabel.TabIndex = 5;
            this._phoneNumberLabel.Text = "*Only Users with Phone Numbers are displayed";
            this._phoneNumberLabel.Visible = false;
            // 
            // SelectProviderStaffForm
            // 
            this.AcceptButton = this._okayButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new global::System.Drawing.Size(249, 248);
            this.ControlBox = false;
            this.Controls.Add(this._phoneNumberLabel);
            this.Controls.Add(this._providerListControl);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okayButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new global::System.Drawing.Size(265, 250);
            this.Name = "SelectProviderStaffForm";
            this.ShowInTaskbar = false;
            this.Text = "Select Provider";
            this.FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(this.SelectProviderStaffForm_FormClosed);
            this.Load += new global::System.EventHandler(this.SelectProviderStaffForm_Load);
            this.Shown += new global::System.EventHandler(this.SelectProviderStaffForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
