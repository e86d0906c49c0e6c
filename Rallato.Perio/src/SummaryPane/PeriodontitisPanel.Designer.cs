namespace Rallato.Perio.SummaryPane
{
    partial class PeriodontitisPanel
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
            this.comboBoxFormOfPerio = new System.Windows.Forms.ComboBox();
            this.labelFormOfPerio = new System.Windows.Forms.Label();
            this.labelSeparator = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelSeparator4 = new System.Windows.Forms.Label();
            this.textBoxImplantsAffected = new System.Windows.Forms.TextBox();
            this.labelImplantsAffected = new System.Windows.Forms.Label();
            this.comboBoxImplantDiseases = new System.Windows.Forms.ComboBox();
            this.labelPeriImplantDiseases = new System.Windows.Forms.Label();
            this.labelSeparator3 = new System.Windows.Forms.Label();
            this.comboBoxSupportingInfo = new System.Windows.Forms.ComboBox();
            this.labelSupportingInfo = new System.Windows.Forms.Label();
            this.comboBoxOtherConditions = new System.Windows.Forms.ComboBox();
            this.labelOtherConditions = new System.Windows.Forms.Label();
            this.labelSeparator2 = new System.Windows.Forms.Label();
            this.comboBoxStage = new System.Windows.Forms.ComboBox();
            this.labelSelectStage = new System.Windows.Forms.Label();
            this.labelSelectGrade = new System.Windows.Forms.Label();
            this.comboBoxGrade = new System.Windows.Forms.ComboBox();
            this.textBoxAreaDetails = new System.Windows.Forms.TextBox();
            this.comboBoxAreaAffected = new System.Windows.Forms.ComboBox();
            this.labelAreaAffected = new System.Windows.Forms.Label();
            this.pictureBoxPerioGradeInfo = new System.Windows.Forms.PictureBox();
            this.pictureBoxPerioStageInfo = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPerioGradeInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPerioStageInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxFormOfPerio
            // 
            this.comboBoxFormOfPerio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormOfPerio.FormattingEnabled = true;
            this.comboBoxFormOfPerio.Location = new System.Drawing.Point(119, 20);
            this.comboBoxFormOfPerio.Name = "comboBoxFormOfPerio";
            this.comboBoxFormOfPerio.Size = new System.Drawing.Size(201, 21);
            this.comboBoxFormOfPerio.TabIndex = 3;
            // 
            // labelFormOfPerio
            // 
            this.labelFormOfPerio.AutoSize = true;
            this.labelFormOfPerio.Location = new System.Drawing.Point(3, 23);
            this.labelFormOfPerio.Name = "labelFormOfPerio";
            this.labelFormOfPerio.Size = new System.Drawing.Size(110, 13);
            this.labelFormOfPerio.TabIndex = 2;
            this.labelFormOfPerio.Text = "Forms of Periodontitis:";
            // 
            // labelSeparator
            // 
            this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSeparator.Location = new System.Drawing.Point(3, 15);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new System.Drawing.Size(317, 2);
            this.labelSeparator.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(3, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(64, 13);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Periodontitis";
            // 
            // labelSeparator4
            // 
            this.labelSeparator4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSeparator4.Location = new System.Drawing.Point(22, 260);
            this.labelSeparator4.Name = "labelSeparator4";
            this.labelSeparator4.Size = new System.Drawing.Size(280, 2);
            this.labelSeparator4.TabIndex = 21;
            // 
            // textBoxImplantsAffected
            // 
            this.textBoxImplantsAffected.Location = new System.Drawing.Point(101, 232);
            this.textBoxImplantsAffected.MaxLength = 100;
            this.textBoxImplantsAffected.Name = "textBoxImplantsAffected";
            this.textBoxImplantsAffected.Size = new System.Drawing.Size(219, 20);
            this.textBoxImplantsAffected.TabIndex = 20;
            // 
            // labelImplantsAffected
            // 
            this.labelImplantsAffected.AutoSize = true;
            this.labelImplantsAffected.Location = new System.Drawing.Point(3, 235);
            this.labelImplantsAffected.Name = "labelImplantsAffected";
            this.labelImplantsAffected.Size = new System.Drawing.Size(92, 13);
            this.labelImplantsAffected.TabIndex = 19;
            this.labelImplantsAffected.Text = "Implants Affected:";
            // 
            // comboBoxImplantDiseases
            // 
            this.comboBoxImplantDiseases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImplantDiseases.FormattingEnabled = true;
            this.comboBoxImplantDiseases.Location = new System.Drawing.Point(119, 205);
            this.comboBoxImplantDiseases.Name = "comboBoxImplantDiseases";
            this.comboBoxImplantDiseases.Size = new System.Drawing.Size(201, 21);
            this.comboBoxImplantDiseases.TabIndex = 18;
            // 
            // labelPeriImplantDiseases
            // 
            this.labelPeriImplantDiseases.AutoSize = true;
            this.labelPeriImplantDiseases.Location = new System.Drawing.Point(3, 208);
            this.labelPeriImplantDiseases.Name = "labelPeriImplantDiseases";
            this.labelPeriImplantDiseases.Size = new System.Drawing.Size(110, 13);
            this.labelPeriImplantDiseases.TabIndex = 17;
            this.labelPeriImplantDiseases.Text = "Peri-implant Diseases:";
            // 
            // labelSeparator3
            // 
            this.labelSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSeparator3.Location = new System.Drawing.Point(22, 195);
            this.labelSeparator3.Name = "labelSeparator3";
            this.labelSeparator3.Size = new System.Drawing.Size(280, 2);
            this.labelSeparator3.TabIndex = 16;
            // 
            // comboBoxSupportingInfo
            // 
            this.comboBoxSupportingInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSupportingInfo.FormattingEnabled = true;
            this.comboBoxSupportingInfo.Location = new System.Drawing.Point(91, 166);
            this.comboBoxSupportingInfo.Name = "comboBoxSupportingInfo";
            this.comboBoxSupportingInfo.Size = new System.Drawing.Size(229, 21);
            this.comboBoxSupportingInfo.TabIndex = 15;
            // 
            // labelSupportingInfo
            // 
            this.labelSupportingInfo.AutoSize = true;
            this.labelSupportingInfo.Location = new System.Drawing.Point(3, 169);
            this.labelSupportingInfo.Name = "labelSupportingInfo";
            this.labelSupportingInfo.Size = new System.Drawing.Size(82, 13);
            this.labelSupportingInfo.TabIndex = 14;
            this.labelSupportingInfo.Text = "Supporting Info:";
            // 
            // comboBoxOtherConditions
            // 
            this.comboBoxOtherConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOtherConditions.FormattingEnabled = true;
            this.comboBoxOtherConditions.Location = new System.Drawing.Point(97, 139);
            this.comboBoxOtherConditions.Name = "comboBoxOtherConditions";
            this.comboBoxOtherConditions.Size = new System.Drawing.Size(223, 21);
            this.comboBoxOtherConditions.TabIndex = 13;
            // 
            // labelOtherConditions
            // 
            this.labelOtherConditions.AutoSize = true;
            this.labelOtherConditions.Location = new System.Drawing.Point(3, 142);
            this.labelOtherConditions.Name = "labelOtherConditions";
            this.labelOtherConditions.Size = new System.Drawing.Size(88, 13);
            this.labelOtherConditions.TabIndex = 12;
            this.labelOtherConditions.Text = "Other Conditions:";
            // 
            // labelSeparator2
            // 
            this.labelSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSeparator2.Location = new System.Drawing.Point(22, 129);
            this.labelSeparator2.Name = "labelSeparator2";
            this.labelSeparator2.Size = new System.Drawing.Size(280, 2);
            this.labelSeparator2.TabIndex = 11;
            // 
            // comboBoxStage
            // 
            this.comboBoxStage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStage.FormattingEnabled = true;
            this.comboBoxStage.Location = new System.Drawing.Point(119, 47);
            this.comboBoxStage.Name = "comboBoxStage";
            this.comboBoxStage.Size = new System.Drawing.Size(201, 21);
            this.comboBoxStage.TabIndex = 5;
            // 
            // labelSelectStage
            // 
            this.labelSelectStage.AutoSize = true;
            this.labelSelectStage.Location = new System.Drawing.Point(42, 50);
            this.labelSelectStage.Name = "labelSelectStage";
            this.labelSelectStage.Size = new System.Drawing.Size(71, 13);
            this.labelSelectStage.TabIndex = 4;
            this.labelSelectStage.Text = "Select Stage:";
            // 
            // labelSelectGrade
            // 
            this.labelSelectGrade.AutoSize = true;
            this.labelSelectGrade.Location = new System.Drawing.Point(41, 77);
            this.labelSelectGrade.Name = "labelSelectGrade";
            this.labelSelectGrade.Size = new System.Drawing.Size(72, 13);
            this.labelSelectGrade.TabIndex = 6;
            this.labelSelectGrade.Text = "Select Grade:";
            // 
            // comboBoxGrade
            // 
            this.comboBoxGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGrade.FormattingEnabled = true;
            this.comboBoxGrade.Location = new System.Drawing.Point(119, 74);
            this.comboBoxGrade.Name = "comboBoxGrade";
            this.comboBoxGrade.Size = new System.Drawing.Size(201, 21);
            this.comboBoxGrade.TabIndex = 7;
            // 
            // textBoxAreaDetails
            // 
            this.textBoxAreaDetails.Location = new System.Drawing.Point(168, 101);
            this.textBoxAreaDetails.MaxLength = 100;
            this.textBoxAreaDetails.Name = "textBoxAreaDetails";
            this.textBoxAreaDetails.Size = new System.Drawing.Size(152, 20);
            this.textBoxAreaDetails.TabIndex = 10;
            // 
            // comboBoxAreaAffected
            // 
            this.comboBoxAreaAffected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAreaAffected.FormattingEnabled = true;
            this.comboBoxAreaAffected.Location = new System.Drawing.Point(84, 101);
            this.comboBoxAreaAffected.Name = "comboBoxAreaAffected";
            this.comboBoxAreaAffected.Size = new System.Drawing.Size(78, 21);
            this.comboBoxAreaAffected.TabIndex = 9;
            // 
            // labelAreaAffected
            // 
            this.labelAreaAffected.AutoSize = true;
            this.labelAreaAffected.Location = new System.Drawing.Point(3, 104);
            this.labelAreaAffected.Name = "labelAreaAffected";
            this.labelAreaAffected.Size = new System.Drawing.Size(75, 13);
            this.labelAreaAffected.TabIndex = 8;
            this.labelAreaAffected.Text = "Area Affected:";
            // 
            // pictureBoxPerioGradeInfo
            //  
            this.pictureBoxPerioGradeInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxPerioGradeInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPerioGradeInfo.Location = new System.Drawing.Point(23, 78);
            this.pictureBoxPerioGradeInfo.Name = "pictureBoxPerioGradeInfo";
            this.pictureBoxPerioGradeInfo.Size = new System.Drawing.Size(12, 12);
            this.pictureBoxPerioGradeInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPerioGradeInfo.TabIndex = 14;
            this.pictureBoxPerioGradeInfo.TabStop = false;
            this.pictureBoxPerioGradeInfo.Click += new System.EventHandler(this.pictureBoxPerioGradeInfo_Click);
            // 
            // pictureBoxPerioStageInfo
            //  
            this.pictureBoxPerioStageInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxPerioStageInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPerioStageInfo.Location = new System.Drawing.Point(23, 51);
            this.pictureBoxPerioStageInfo.Name = "pictureBoxPerioStageInfo";
            this.pictureBoxPerioStageInfo.Size = new System.Drawing.Size(12, 12);
            this.pictureBoxPerioStageInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPerioStageInfo.TabIndex = 13;
            this.pictureBoxPerioStageInfo.TabStop = false;
            this.pictureBoxPerioStageInfo.Click += new System.EventHandler(this.pictureBoxPerioStageInfo_Click);
            // 
            // PeriodontitisPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pictureBoxPerioGradeInfo);
            this.Controls.Add(this.pictureBoxPerioStageInfo);
            this.Controls.Add(this.labelSeparator4);
            this.Controls.Add(this.textBoxImplantsAffected);
            this.Controls.Add(this.labelImplantsAffected);
            this.Controls.Add(this.comboBoxImplantDiseases);
            this.Controls.Add(this.labelPeriImplantDiseases);
            this.Controls.Add(this.labelSeparator3);
            this.Controls.Add(this.comboBoxSupportingInfo);
            this.Controls.Add(this.labelSupportingInfo);
            this.Controls.Add(this.comboBoxOtherConditions);
            this.Controls.Add(this.labelOtherConditions);
            this.Controls.Add(this.labelSeparator2);
            this.Controls.Add(this.comboBoxStage);
            this.Controls.Add(this.labelSelectStage);
            this.Controls.Add(this.comboBoxFormOfPerio);
            this.Controls.Add(this.labelSelectGrade);
            this.Controls.Add(this.comboBoxGrade);
            this.Controls.Add(this.labelFormOfPerio);
            this.Controls.Add(this.textBoxAreaDetails);
            this.Controls.Add(this.labelSeparator);
            this.Controls.Add(this.comboBoxAreaAffected);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelAreaAffected);
            this.MinimumSize = new System.Drawing.Size(323,44);
            this.Name = "PeriodontitisPanel";
            this.Size = new System.Drawing.Size(323, 269);
            this.Load += new System.EventHandler(this.PeriodontitisPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPerioGradeInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPerioStageInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelSeparator;
        private System.Windows.Forms.ComboBox comboBoxFormOfPerio;
        private System.Windows.Forms.Label labelFormOfPerio;
        private System.Windows.Forms.ComboBox comboBoxStage;
        private System.Windows.Forms.Label labelSelectGrade;
        private System.Windows.Forms.Label labelSelectStage;
        private System.Windows.Forms.ComboBox comboBoxGrade;
        private System.Windows.Forms.Label labelAreaAffected;
        private System.Windows.Forms.ComboBox comboBoxAreaAffected;
        private System.Windows.Forms.TextBox textBoxAreaDetails;
        private System.Windows.Forms.ComboBox comboBoxOtherConditions;
        private System.Windows.Forms.Label labelOtherConditions;
        private System.Windows.Forms.Label labelSeparator2;
        private System.Windows.Forms.ComboBox comboBoxSupportingInfo;
        private System.Windows.Forms.Label labelSupportingInfo;
        private System.Windows.Forms.Label labelSeparator4;
        private System.Windows.Forms.TextBox textBoxImplantsAffected;
        private System.Windows.Forms.Label labelImplantsAffected;
        private System.Windows.Forms.ComboBox comboBoxImplantDiseases;
        private System.Windows.Forms.Label labelPeriImplantDiseases;
        private System.Windows.Forms.Label labelSeparator3;
        private System.Windows.Forms.PictureBox pictureBoxPerioGradeInfo;
        private System.Windows.Forms.PictureBox pictureBoxPerioStageInfo;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
