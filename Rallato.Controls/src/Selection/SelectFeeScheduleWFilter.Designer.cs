namespace Rallato.Controls.Selection
{
    partial class SelectFeeScheduleWFilter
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.FeeScheduleList = new SelectFeeScheduleWFilter.DataGridViewNoEnterAdvance();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IncludeBlankFeeSchedulesCheckBox = new System.Windows.Forms.CheckBox();
            this.filterFeeSchText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FeeScheduleList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.FeeScheduleList);
            this.panel1.Controls.Add(this.IncludeBlankFeeSchedulesCheckBox);
            this.panel1.Controls.Add(this.filterFeeSchText);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(303, 425);
            this.panel1.TabIndex = 0;
            // 
            // FeeScheduleList
            // 
            this.FeeScheduleList.AllowUserToAddRows = false;
            this.FeeScheduleList.AllowUserToDeleteRows = false;
            this.FeeScheduleList.AllowUserToResizeColumns = false;
            this.FeeScheduleList.AllowUserToResizeRows = false;
            this.FeeScheduleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FeeScheduleList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.FeeScheduleList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FeeScheduleList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.FeeScheduleList.Location = new System.Drawing.Point(9, 86);
            this.FeeScheduleList.Margin = new System.Windows.Forms.Padding(6);
            this.FeeScheduleList.Name = "FeeScheduleList";
            this.FeeScheduleList.RowHeadersVisible = false;
            this.FeeScheduleList.RowHeadersWidth = 51;
            this.FeeScheduleList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FeeScheduleList.Size = new System.Drawing.Size(290, 288);
            this.FeeScheduleList.TabIndex = 24;
            this.FeeScheduleList.SelectionChanged += new System.EventHandler(this.FeeScheduleList_SelectionChanged);
            this.FeeScheduleList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FeeScheduleList_MouseDoubleClick);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 30F;
            this.Column1.HeaderText = "#";
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 30;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Name";
            this.Column2.MinimumWidth = 6;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // IncludeBlankFeeSchedulesCheckBox
            // 
            this.IncludeBlankFeeSchedulesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.IncludeBlankFeeSchedulesCheckBox.AutoSize = true;
            this.IncludeBlankFeeSchedulesCheckBox.Location = new System.Drawing.Point(9, 387);
            this.IncludeBlankFeeSchedulesCheckBox.Margin = new System.Windows.Forms.Padding(6);
            this.IncludeBlankFeeSchedulesCheckBox.Name = "IncludeBlankFeeSchedulesCheckBox";
            this.IncludeBlankFeeSchedulesCheckBox.Size = new System.Drawing.Size(285, 29);
            this.IncludeBlankFeeSchedulesCheckBox.TabIndex = 25;
            this.IncludeBlankFeeSchedulesCheckBox.Text = "&Include Unnamed Schedules";
            this.IncludeBlankFeeSchedulesCheckBox.UseVisualStyleBackColor = true;
            this.IncludeBlankFeeSchedulesCheckBox.CheckedChanged += new System.EventHandler(this.IncludeBlankFeeSchedulesCheckBox_CheckedChanged);
            // 
            // filterFeeSchText
            // 
            this.filterFeeSchText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterFeeSchText.Location = new System.Drawing.Point(9, 38);
            this.filterFeeSchText.Margin = new System.Windows.Forms.Padding(6);
            this.filterFeeSchText.MaxLength = 50;
            this.filterFeeSchText.Name = "filterFeeSchText";
            this.filterFeeSchText.Size = new System.Drawing.Size(286, 29);
            this.filterFeeSchText.TabIndex = 23;
            this.filterFeeSchText.TextChanged += new System.EventHandler(this.filterFeeSchText_TextChanged);
            this.filterFeeSchText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.filterFeeSchText_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 25);
            this.label1.TabIndex = 26;
            this.label1.Text = "&Find Fee Schedule:";
            // 
            // SelectFeeScheduleWFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MinimumSize = new System.Drawing.Size(303, 425);
            this.Name = "SelectFeeScheduleWFilter";
            this.Size = new System.Drawing.Size(303, 425);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FeeScheduleList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private SelectFeeScheduleWFilter.DataGridViewNoEnterAdvance FeeScheduleList;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.CheckBox IncludeBlankFeeSchedulesCheckBox;
        public System.Windows.Forms.TextBox filterFeeSchText;
        private System.Windows.Forms.Label label1;
    }
}
