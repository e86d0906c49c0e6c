namespace Rallato.Perio.SummaryPane
{
    partial class DiseaseConditionPanel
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelPerioHDC = new System.Windows.Forms.Label();
            this.labelSeparator = new System.Windows.Forms.Label();
            this.comboBoxDiseasesAndConditions = new System.Windows.Forms.ComboBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelAreaAffected = new System.Windows.Forms.Label();
            this.comboBoxAreaAffected = new System.Windows.Forms.ComboBox();
            this.comboBoxSupportingInfo = new System.Windows.Forms.ComboBox();
            this.labelSupportingInfo = new System.Windows.Forms.Label();
            this.textBoxAreaDetails = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelPerioHDC
            // 
            this.labelPerioHDC.Location = new System.Drawing.Point(3, 25);
            this.labelPerioHDC.Name = "labelPerioHDC";
            this.labelPerioHDC.Size = new System.Drawing.Size(140, 28);
            this.labelPerioHDC.TabIndex = 2;
            this.labelPerioHDC.Text = "Health, Gingival Diseases and Conditions:";
            // 
            // labelSeparator
            // 
            this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSeparator.Location = new System.Drawing.Point(3, 18);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new System.Drawing.Size(317, 2);
            this.labelSeparator.TabIndex = 1;
            // 
            // comboBoxDiseasesAndConditions
            // 
            this.comboBoxDiseasesAndConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDiseasesAndConditions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxDiseasesAndConditions.FormattingEnabled = true;
            this.comboBoxDiseasesAndConditions.Location = new System.Drawing.Point(149, 32);
            this.comboBoxDiseasesAndConditions.Name = "comboBoxDiseasesAndConditions";
            this.comboBoxDiseasesAndConditions.Size = new System.Drawing.Size(171, 21);
            this.comboBoxDiseasesAndConditions.TabIndex = 3;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(3, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(179, 13);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Periodontal Diseases and Conditions";
            // 
            // labelAreaAffected
            // 
            this.labelAreaAffected.AutoSize = true;
            this.labelAreaAffected.Location = new System.Drawing.Point(3, 89);
            this.labelAreaAffected.Name = "labelAreaAffected";
            this.labelAreaAffected.Size = new System.Drawing.Size(75, 13);
            this.labelAreaAffected.TabIndex = 6;
            this.labelAreaAffected.Text = "Area Affected:";
            // 
            // comboBoxAreaAffected
            // 
            this.comboBoxAreaAffected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAreaAffected.FormattingEnabled = true;
            this.comboBoxAreaAffected.Location = new System.Drawing.Point(84, 86);
            this.comboBoxAreaAffected.Name = "comboBoxAreaAffected";
            this.comboBoxAreaAffected.Size = new System.Drawing.Size(87, 21);
            this.comboBoxAreaAffected.TabIndex = 7;
            // 
            // comboBoxSupportingInfo
            // 
            this.comboBoxSupportingInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSupportingInfo.FormattingEnabled = true;
            this.comboBoxSupportingInfo.Location = new System.Drawing.Point(91, 59);
            this.comboBoxSupportingInfo.Name = "comboBoxSupportingInfo";
            this.comboBoxSupportingInfo.Size = new System.Drawing.Size(229, 21);
            this.comboBoxSupportingInfo.TabIndex = 5;
            // 
            // labelSupportingInfo
            // 
            this.labelSupportingInfo.AutoSize = true;
            this.labelSupportingInfo.Location = new System.Drawing.Point(3, 62);
            this.labelSupportingInfo.Name = "labelSupportingInfo";
            this.labelSupportingInfo.Size = new System.Drawing.Size(82, 13);
            this.labelSupportingInfo.TabIndex = 4;
            this.labelSupportingInfo.Text = "Supporting Info:";
            // 
            // textBoxAreaDetails
            // 
            this.textBoxAreaDetails.Location = new System.Drawing.Point(177, 86);
            this.textBoxAreaDetails.MaxLength = 100;
            this.textBoxAreaDetails.Name = "textBoxAreaDetails";
            this.textBoxAreaDetails.Size = new System.Drawing.Size(143, 20);
            this.textBoxAreaDetails.TabIndex = 8;
            // 
            // DiseaseConditionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.comboBoxDiseasesAndConditions);
            this.Controls.Add(this.labelSeparator);
            this.Controls.Add(this.labelPerioHDC);
            this.Controls.Add(this.textBoxAreaDetails);
            this.Controls.Add(this.labelSupportingInfo);
            this.Controls.Add(this.comboBoxSupportingInfo);
            this.Controls.Add(this.comboBoxAreaAffected);
            this.Controls.Add(this.labelAreaAffected);
            this.Name = "DiseaseConditionPanel";
            this.Size = new System.Drawing.Size(323, 109);
            this.Load += new System.EventHandler(this.DiseaseConditionPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelSeparator;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelPerioHDC;
        private System.Windows.Forms.ComboBox comboBoxDiseasesAndConditions;
        private System.Windows.Forms.ComboBox comboBoxSupportingInfo;
        private System.Windows.Forms.Label labelSupportingInfo;
        private System.Windows.Forms.ComboBox comboBoxAreaAffected;
        private System.Windows.Forms.Label labelAreaAffected;
        private System.Windows.Forms.TextBox textBoxAreaDetails;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
