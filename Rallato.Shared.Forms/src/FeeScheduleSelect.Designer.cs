namespace Rallato.Shared.Forms
{
    partial class FeeScheduleSelect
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
            this.FeeScheduleList = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.filterFeeSchText = new System.Windows.Forms.TextBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.IncludeBlankFeeSchedulesCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.FeeScheduleList)).BeginInit();
            this.SuspendLayout();
            // 
            // FeeScheduleList
            // 
            this.FeeScheduleList.AllowUserToAddRows = false;
            this.FeeScheduleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FeeScheduleList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.FeeScheduleList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FeeScheduleList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.FeeScheduleList.Location = new System.Drawing.Point(18, 75);
            this.FeeScheduleList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FeeScheduleList.Name = "FeeScheduleList";
            this.FeeScheduleList.RowHeadersVisible = false;
            this.FeeScheduleList.RowTemplate.Height = 28;
            this.FeeScheduleList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.FeeScheduleList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FeeScheduleList.Size = new System.Drawing.Size(244, 452);
            this.FeeScheduleList.TabIndex = 1;
            this.FeeScheduleList.SelectionChanged += new System.EventHandler(this.FeeScheduleList_SelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(222, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "En&ter Fee Schedule # / Name:";
            // 
            // filterFeeSchText
            // 
            this.filterFeeSchText.Location = new System.Drawing.Point(18, 35);
            this.filterFeeSchText.Name = "filterFeeSchText";
            this.filterFeeSchText.Size = new System.Drawing.Size(244, 26);
            this.filterFeeSchText.TabIndex = 0;
            this.filterFeeSchText.TextChanged += new System.EventHandler(this.filterFeeSchText_TextChanged);
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(103, 578);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 35);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 30F;
            this.Column1.HeaderText = "#";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 30;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Name";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(187, 578);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 35);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // IncludeBlankFeeSchedulesCheckBox
            // 
            this.IncludeBlankFeeSchedulesCheckBox.AutoSize = true;
            this.IncludeBlankFeeSchedulesCheckBox.Checked = true;
            this.IncludeBlankFeeSchedulesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncludeBlankFeeSchedulesCheckBox.Location = new System.Drawing.Point(21, 542);
            this.IncludeBlankFeeSchedulesCheckBox.Name = "IncludeBlankFeeSchedulesCheckBox";
            this.IncludeBlankFeeSchedulesCheckBox.Size = new System.Drawing.Size(242, 24);
            this.IncludeBlankFeeSchedulesCheckBox.TabIndex = 5;
            this.IncludeBlankFeeSchedulesCheckBox.Text = "&Include Blank Fee Schedules";
            this.IncludeBlankFeeSchedulesCheckBox.UseVisualStyleBackColor = true;
            this.IncludeBlankFeeSchedulesCheckBox.CheckedChanged += new System.EventHandler(this.IncludeBlankFeeSchedulesCheckBox_CheckedChanged);
            // 
            // FeeScheduleSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(288, 625);
            this.Controls.Add(this.IncludeBlankFeeSchedulesCheckBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.filterFeeSchText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FeeScheduleList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FeeScheduleSelect";
            this.Text = "Select Fee Schedule";
            this.Load += new System.EventHandler(this.FeeScheduleSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.FeeScheduleList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView FeeScheduleList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox filterFeeSchText;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.CheckBox IncludeBlankFeeSchedulesCheckBox;
    }
}
