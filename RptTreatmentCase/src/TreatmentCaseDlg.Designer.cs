namespace RptTreatmentCase
{
	partial class TreatmentCaseDlg : Rallato.Customizer.ThemeManager.ThemeFormBase, ITxCaseDialog
	{
        #region Declarations

        private System.Collections.ArrayList m_visitArray;

        //Fee Schedules
        private Rallato.Shared.Forms.SelectFeeSchedule.SelectFeeScheduleForm m_feeScheduleDlg;

        private bool m_showSnapshotCheckbox;

        //the name of the selected fee schedule
        private string m_feeScheduleName;

        //Process Note Metadata

        private SelectColumnsDlg m_selectColumnsDlg;
        private Rallato.PORep.DUGMetaData m_columnMetaData;

        private	bool	m_showColumnDirty;
        private bool	m_showColumnDate;
		private bool	m_showColumnVisit;
		private bool	m_showColumnTooth;
		private	bool	m_showColumnSurface;
		private bool	m_showColumnProcedureCode;
		private bool	m_showColumnProvider;
		private bool	m_showColumnDescription;
		private bool	m_showColumnProcAmount;
		private bool	m_showColumnPatientPortion;
		private bool	m_showColumnPrimInsPortion;
		private	bool	m_showColumnSecInsPortion;
        #endregion

        #region form designer vars
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxSnapshots;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxSignedConsent;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPatEducation;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxTxCaseNote;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxFamilyBalance;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPatBalance;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxFinanceStatus;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideInsEstimates;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideInsBenefits;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxMaximums;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideFamBenefits;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideSSN;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideChartNum;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideBirthday;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxIncludeProcNotes;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxExcludeCompletedProcs;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxFriendlyDescription;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxSubtotals;
        private Infragistics.Win.Misc.UltraButton buttonSelectColumns;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor editFeeSchedule;
        private Infragistics.Win.Misc.UltraButton buttonSelectFeeSchedule;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxCompareToFee;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPrintPreview;
        private Infragistics.Win.Misc.UltraLabel ultraLabelToothStyle;
        private System.Windows.Forms.ComboBox comboTeethStyle;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxUseCoverPage;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor editWebAddress;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor editEmailAddress;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor editVisitNumbers;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboReportStyle;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxGraphicChart;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxTxPlanTotal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxFeeExDate;
        #endregion

        #region Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.editVisitNumbers = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonSelectColumns = new Infragistics.Win.Misc.UltraButton();
            this.editFeeSchedule = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.buttonSelectFeeSchedule = new Infragistics.Win.Misc.UltraButton();
            this.checkBoxCompareToFee = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxIncludeProcNotes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxExcludeCompletedProcs = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxFriendlyDescription = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxSubtotals = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxHideBirthday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxHideChartNum = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxHideSSN = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxHideInsEstimates = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxHideInsBenefits = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxMaximums = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxHideFamBenefits = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxSnapshots = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxSignedConsent = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxPatEducation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxTxCaseNote = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxFamilyBalance = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxPatBalance = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxFinanceStatus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.comboReportStyle = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.editEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.editWebAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxUseCoverPage = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabelToothStyle = new Infragistics.Win.Misc.UltraLabel();
            this.comboTeethStyle = new System.Windows.Forms.ComboBox();
            this.checkBoxPrintPreview = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.CheckBoxFeeExDate = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxTxPlanTotal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkBoxGraphicChart = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editVisitNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFeeSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editEmailAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editWebAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // themeComboBox
            // 
            this.themeComboBox.Size = new System.Drawing.Size(224, 21);
            this.themeComboBox.TabIndex = 1;
            // 
            // themesLabel
            // 
            this.themesLabel.TabIndex = 0;
            this.themesLabel.Text = "&Select Report Options:";
            // 
            // saveThemeButton
            // 
            this.saveThemeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveThemeButton.Enabled = true;
            this.saveThemeButton.Location = new System.Drawing.Point(8, 430);
            this.saveThemeButton.Size = new System.Drawing.Size(96, 23);
            this.saveThemeButton.TabIndex = 7;
            this.saveThemeButton.Text = "Save &Options...";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(409, 430);
            this.OKButton.Size = new System.Drawing.Size(80, 23);
            this.OKButton.TabIndex = 10;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(497, 430);
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 11;
            // 
            // manageThemeButton
            // 
            this.manageThemeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.manageThemeButton.Location = new System.Drawing.Point(120, 430);
            this.manageThemeButton.TabIndex = 8;
            this.manageThemeButton.Visible = false;
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.label11);
            this.ultraGroupBox4.Controls.Add(this.label10);
            this.ultraGroupBox4.Controls.Add(this.editVisitNumbers);
            this.ultraGroupBox4.Controls.Add(this.label9);
            this.ultraGroupBox4.Controls.Add(this.buttonSelectColumns);
            this.ultraGroupBox4.Controls.Add(this.editFeeSchedule);
            this.ultraGroupBox4.Controls.Add(this.buttonSelectFeeSchedule);
            this.ultraGroupBox4.Controls.Add(this.checkBoxCompareToFee);
            this.ultraGroupBox4.Controls.Add(this.checkBoxIncludeProcNotes);
            this.ultraGroupBox4.Controls.Add(this.checkBoxExcludeCompletedProcs);
            this.ultraGroupBox4.Controls.Add(this.checkBoxFriendlyDescription);
            this.ultraGroupBox4.Controls.Add(this.checkBoxSubtotals);
            this.ultraGroupBox4.Location = new System.Drawing.Point(374, 51);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(208, 373);
            this.ultraGroupBox4.TabIndex = 6;
            this.ultraGroupBox4.Text = "Case Procedure Options";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 73);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(127, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "ranges. Example: 1,3, 5-7";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 59);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(152, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "Enter visit numbers and/or visit";
            // 
            // editVisitNumbers
            // 
            this.editVisitNumbers.Location = new System.Drawing.Point(9, 34);
            this.editVisitNumbers.MaxLength = 50;
            this.editVisitNumbers.Name = "editVisitNumbers";
            this.editVisitNumbers.Size = new System.Drawing.Size(166, 21);
            this.editVisitNumbers.TabIndex = 18;
            this.editVisitNumbers.Text = "1,3,4";
            this.editVisitNumbers.Validating += new System.ComponentModel.CancelEventHandler(this.editVisitNumbers_Validating);
            this.editVisitNumbers.TextChanged += new System.EventHandler(this.editVisitNumbers_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Select Visits:";
            // 
            // buttonSelectColumns
            // 
            this.buttonSelectColumns.Location = new System.Drawing.Point(9, 251);
            this.buttonSelectColumns.Name = "buttonSelectColumns";
            this.buttonSelectColumns.Size = new System.Drawing.Size(120, 23);
            this.buttonSelectColumns.TabIndex = 16;
            this.buttonSelectColumns.Text = "Se&lect Columns...";
            this.buttonSelectColumns.Click += new System.EventHandler(this.buttonSelectColumns_Click);
            // 
            // editFeeSchedule
            // 
            this.editFeeSchedule.Location = new System.Drawing.Point(25, 219);
            this.editFeeSchedule.Name = "editFeeSchedule";
            this.editFeeSchedule.ReadOnly = true;
            this.editFeeSchedule.Size = new System.Drawing.Size(72, 21);
            this.editFeeSchedule.TabIndex = 14;
            this.editFeeSchedule.Text = "1:FEE1";
            this.editFeeSchedule.ValueChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // buttonSelectFeeSchedule
            // 
            this.buttonSelectFeeSchedule.Location = new System.Drawing.Point(105, 219);
            this.buttonSelectFeeSchedule.Name = "buttonSelectFeeSchedule";
            this.buttonSelectFeeSchedule.Size = new System.Drawing.Size(32, 23);
            this.buttonSelectFeeSchedule.TabIndex = 15;
            this.buttonSelectFeeSchedule.Text = ">...";
            this.buttonSelectFeeSchedule.Click += new System.EventHandler(this.buttonSelectFeeSchedule_Click);
            // 
            // checkBoxCompareToFee
            // 
            this.checkBoxCompareToFee.Location = new System.Drawing.Point(9, 195);
            this.checkBoxCompareToFee.Name = "checkBoxCompareToFee";
            this.checkBoxCompareToFee.Size = new System.Drawing.Size(168, 20);
            this.checkBoxCompareToFee.TabIndex = 13;
            this.checkBoxCompareToFee.Text = "Co&mpare to Fee schedule:";
            this.checkBoxCompareToFee.UseMnemonics = true;
            this.checkBoxCompareToFee.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxIncludeProcNotes
            // 
            this.checkBoxIncludeProcNotes.Location = new System.Drawing.Point(9, 147);
            this.checkBoxIncludeProcNotes.Name = "checkBoxIncludeProcNotes";
            this.checkBoxIncludeProcNotes.Size = new System.Drawing.Size(176, 20);
            this.checkBoxIncludeProcNotes.TabIndex = 12;
            this.checkBoxIncludeProcNotes.Text = "Include Procedure Notes";
            this.checkBoxIncludeProcNotes.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxExcludeCompletedProcs
            // 
            this.checkBoxExcludeCompletedProcs.Location = new System.Drawing.Point(9, 171);
            this.checkBoxExcludeCompletedProcs.Name = "checkBoxExcludeCompletedProcs";
            this.checkBoxExcludeCompletedProcs.Size = new System.Drawing.Size(192, 20);
            this.checkBoxExcludeCompletedProcs.TabIndex = 11;
            this.checkBoxExcludeCompletedProcs.Text = "E&xclude Completed Procedures";
            this.checkBoxExcludeCompletedProcs.UseMnemonics = true;
            this.checkBoxExcludeCompletedProcs.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxFriendlyDescription
            // 
            this.checkBoxFriendlyDescription.Location = new System.Drawing.Point(9, 123);
            this.checkBoxFriendlyDescription.Name = "checkBoxFriendlyDescription";
            this.checkBoxFriendlyDescription.Size = new System.Drawing.Size(192, 20);
            this.checkBoxFriendlyDescription.TabIndex = 10;
            this.checkBoxFriendlyDescription.Text = "&Use Patient Friendly Descriptions";
            this.checkBoxFriendlyDescription.UseMnemonics = true;
            this.checkBoxFriendlyDescription.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxSubtotals
            // 
            this.checkBoxSubtotals.Location = new System.Drawing.Point(9, 99);
            this.checkBoxSubtotals.Name = "checkBoxSubtotals";
            this.checkBoxSubtotals.Size = new System.Drawing.Size(144, 20);
            this.checkBoxSubtotals.TabIndex = 9;
            this.checkBoxSubtotals.Text = "Print Subtotals by &Visit";
            this.checkBoxSubtotals.UseMnemonics = true;
            this.checkBoxSubtotals.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.checkBoxHideBirthday);
            this.ultraGroupBox3.Controls.Add(this.checkBoxHideChartNum);
            this.ultraGroupBox3.Controls.Add(this.checkBoxHideSSN);
            this.ultraGroupBox3.Location = new System.Drawing.Point(168, 182);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(200, 131);
            this.ultraGroupBox3.TabIndex = 5;
            this.ultraGroupBox3.Text = "Patient Privacy";
            // 
            // checkBoxHideBirthday
            // 
            this.checkBoxHideBirthday.Location = new System.Drawing.Point(8, 64);
            this.checkBoxHideBirthday.Name = "checkBoxHideBirthday";
            this.checkBoxHideBirthday.Size = new System.Drawing.Size(144, 20);
            this.checkBoxHideBirthday.TabIndex = 3;
            this.checkBoxHideBirthday.Text = "Hide Patient &Birthday";
            this.checkBoxHideBirthday.UseMnemonics = true;
            this.checkBoxHideBirthday.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxHideChartNum
            // 
            this.checkBoxHideChartNum.Location = new System.Drawing.Point(8, 40);
            this.checkBoxHideChartNum.Name = "checkBoxHideChartNum";
            this.checkBoxHideChartNum.Size = new System.Drawing.Size(160, 20);
            this.checkBoxHideChartNum.TabIndex = 2;
            this.checkBoxHideChartNum.Text = "Hide Patient Chart &Number";
            this.checkBoxHideChartNum.UseMnemonics = true;
            this.checkBoxHideChartNum.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxHideSSN
            // 
            this.checkBoxHideSSN.Location = new System.Drawing.Point(8, 16);
            this.checkBoxHideSSN.Name = "checkBoxHideSSN";
            this.checkBoxHideSSN.Size = new System.Drawing.Size(120, 20);
            this.checkBoxHideSSN.TabIndex = 1;
            this.checkBoxHideSSN.Text = "&Hide Patient SSN";
            this.checkBoxHideSSN.UseMnemonics = true;
            this.checkBoxHideSSN.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.checkBoxHideInsEstimates);
            this.ultraGroupBox2.Controls.Add(this.checkBoxHideInsBenefits);
            this.ultraGroupBox2.Controls.Add(this.CheckBoxMaximums);
            this.ultraGroupBox2.Controls.Add(this.checkBoxHideFamBenefits);
            this.ultraGroupBox2.Location = new System.Drawing.Point(168, 51);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(200, 128);
            this.ultraGroupBox2.TabIndex = 4;
            this.ultraGroupBox2.Text = "Insurance";
            // 
            // checkBoxHideInsEstimates
            // 
            this.checkBoxHideInsEstimates.Location = new System.Drawing.Point(8, 41);
            this.checkBoxHideInsEstimates.Name = "checkBoxHideInsEstimates";
            this.checkBoxHideInsEstimates.Size = new System.Drawing.Size(184, 20);
            this.checkBoxHideInsEstimates.TabIndex = 17;
            this.checkBoxHideInsEstimates.Text = "Hide Insurance Estimates";
            this.checkBoxHideInsEstimates.CheckedChanged += new System.EventHandler(this.FinanceSummaryLinkChange);
            // 
            // checkBoxHideInsBenefits
            // 
            this.checkBoxHideInsBenefits.Location = new System.Drawing.Point(8, 16);
            this.checkBoxHideInsBenefits.Name = "checkBoxHideInsBenefits";
            this.checkBoxHideInsBenefits.Size = new System.Drawing.Size(184, 20);
            this.checkBoxHideInsBenefits.TabIndex = 16;
            this.checkBoxHideInsBenefits.Text = "Hide Dental Insurance Benefits";
            this.checkBoxHideInsBenefits.CheckedChanged += new System.EventHandler(this.checkBoxHideInsBenefits_CheckedChanged);
            // 
            // CheckBoxMaximums
            // 
            this.CheckBoxMaximums.Location = new System.Drawing.Point(8, 89);
            this.CheckBoxMaximums.Name = "CheckBoxMaximums";
            this.CheckBoxMaximums.Size = new System.Drawing.Size(168, 32);
            this.CheckBoxMaximums.TabIndex = 14;
            this.CheckBoxMaximums.Text = "Use &Dental Plan Maximums and Deductibles";
            this.CheckBoxMaximums.UseMnemonics = true;
            this.CheckBoxMaximums.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxHideFamBenefits
            // 
            this.checkBoxHideFamBenefits.Location = new System.Drawing.Point(8, 67);
            this.checkBoxHideFamBenefits.Name = "checkBoxHideFamBenefits";
            this.checkBoxHideFamBenefits.Size = new System.Drawing.Size(184, 20);
            this.checkBoxHideFamBenefits.TabIndex = 15;
            this.checkBoxHideFamBenefits.Text = "Hide Famil&y Insurance Benefits";
            this.checkBoxHideFamBenefits.UseMnemonics = true;
            this.checkBoxHideFamBenefits.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxSnapshots
            // 
            this.checkBoxSnapshots.Checked = true;
            this.checkBoxSnapshots.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSnapshots.Location = new System.Drawing.Point(6, 232);
            this.checkBoxSnapshots.Name = "checkBoxSnapshots";
            this.checkBoxSnapshots.Size = new System.Drawing.Size(144, 20);
            this.checkBoxSnapshots.TabIndex = 16;
            this.checkBoxSnapshots.Text = "Presenter Snapshots";
            this.checkBoxSnapshots.UseMnemonics = true;
            this.checkBoxSnapshots.Visible = false;
            this.checkBoxSnapshots.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxSignedConsent
            // 
            this.checkBoxSignedConsent.Location = new System.Drawing.Point(6, 208);
            this.checkBoxSignedConsent.Name = "checkBoxSignedConsent";
            this.checkBoxSignedConsent.Size = new System.Drawing.Size(144, 20);
            this.checkBoxSignedConsent.TabIndex = 15;
            this.checkBoxSignedConsent.Text = "Signed Consent Forms";
            this.checkBoxSignedConsent.UseMnemonics = true;
            this.checkBoxSignedConsent.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxPatEducation
            // 
            this.checkBoxPatEducation.Location = new System.Drawing.Point(6, 184);
            this.checkBoxPatEducation.Name = "checkBoxPatEducation";
            this.checkBoxPatEducation.Size = new System.Drawing.Size(120, 20);
            this.checkBoxPatEducation.TabIndex = 14;
            this.checkBoxPatEducation.Text = "Patient Education";
            this.checkBoxPatEducation.UseMnemonics = true;
            this.checkBoxPatEducation.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxTxCaseNote
            // 
            this.checkBoxTxCaseNote.Location = new System.Drawing.Point(6, 136);
            this.checkBoxTxCaseNote.Name = "checkBoxTxCaseNote";
            this.checkBoxTxCaseNote.Size = new System.Drawing.Size(144, 20);
            this.checkBoxTxCaseNote.TabIndex = 13;
            this.checkBoxTxCaseNote.Text = "Treatment Case Note";
            this.checkBoxTxCaseNote.UseMnemonics = true;
            this.checkBoxTxCaseNote.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxFamilyBalance
            // 
            this.checkBoxFamilyBalance.Location = new System.Drawing.Point(6, 88);
            this.checkBoxFamilyBalance.Name = "checkBoxFamilyBalance";
            this.checkBoxFamilyBalance.Size = new System.Drawing.Size(120, 20);
            this.checkBoxFamilyBalance.TabIndex = 12;
            this.checkBoxFamilyBalance.Text = "F&amily Balance";
            this.checkBoxFamilyBalance.UseMnemonics = true;
            this.checkBoxFamilyBalance.CheckedChanged += new System.EventHandler(this.FinanceSummaryLinkChange);
            // 
            // checkBoxPatBalance
            // 
            this.checkBoxPatBalance.Location = new System.Drawing.Point(6, 64);
            this.checkBoxPatBalance.Name = "checkBoxPatBalance";
            this.checkBoxPatBalance.Size = new System.Drawing.Size(120, 20);
            this.checkBoxPatBalance.TabIndex = 11;
            this.checkBoxPatBalance.Text = "&Patient Balance";
            this.checkBoxPatBalance.UseMnemonics = true;
            this.checkBoxPatBalance.CheckedChanged += new System.EventHandler(this.FinanceSummaryLinkChange);
            // 
            // checkBoxFinanceStatus
            // 
            this.checkBoxFinanceStatus.Location = new System.Drawing.Point(6, 40);
            this.checkBoxFinanceStatus.Name = "checkBoxFinanceStatus";
            this.checkBoxFinanceStatus.Size = new System.Drawing.Size(120, 20);
            this.checkBoxFinanceStatus.TabIndex = 10;
            this.checkBoxFinanceStatus.Text = "&Finance Status";
            this.checkBoxFinanceStatus.UseMnemonics = true;
            this.checkBoxFinanceStatus.CheckedChanged += new System.EventHandler(this.FinanceSummaryLinkChange);
            // 
            // comboReportStyle
            // 
            this.comboReportStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReportStyle.FormattingEnabled = true;
            this.comboReportStyle.Location = new System.Drawing.Point(79, 44);
            this.comboReportStyle.Name = "comboReportStyle";
            this.comboReportStyle.Size = new System.Drawing.Size(98, 21);
            this.comboReportStyle.TabIndex = 47;
            this.comboReportStyle.SelectedIndexChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 47);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(68, 13);
            this.label12.TabIndex = 46;
            this.label12.Text = "&Report Style:";
            // 
            // editEmailAddress
            // 
            this.editEmailAddress.Location = new System.Drawing.Point(194, 79);
            this.editEmailAddress.MaxLength = 50;
            this.editEmailAddress.Name = "editEmailAddress";
            this.editEmailAddress.Size = new System.Drawing.Size(152, 21);
            this.editEmailAddress.TabIndex = 45;
            this.editEmailAddress.Text = "E-mail";
            // 
            // editWebAddress
            // 
            this.editWebAddress.Location = new System.Drawing.Point(194, 36);
            this.editWebAddress.MaxLength = 50;
            this.editWebAddress.Name = "editWebAddress";
            this.editWebAddress.Size = new System.Drawing.Size(152, 21);
            this.editWebAddress.TabIndex = 44;
            this.editWebAddress.Text = "web";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(191, 63);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 16);
            this.label8.TabIndex = 43;
            this.label8.Text = "&E-mail Address:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(194, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(138, 16);
            this.label7.TabIndex = 42;
            this.label7.Text = "&Website Address:";
            // 
            // checkBoxUseCoverPage
            // 
            this.checkBoxUseCoverPage.Location = new System.Drawing.Point(9, 79);
            this.checkBoxUseCoverPage.Name = "checkBoxUseCoverPage";
            this.checkBoxUseCoverPage.Size = new System.Drawing.Size(120, 20);
            this.checkBoxUseCoverPage.TabIndex = 38;
            this.checkBoxUseCoverPage.Text = "Use &Cover Page";
            this.checkBoxUseCoverPage.UseMnemonics = true;
            this.checkBoxUseCoverPage.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // ultraLabelToothStyle
            // 
            this.ultraLabelToothStyle.Location = new System.Drawing.Point(6, 21);
            this.ultraLabelToothStyle.Name = "ultraLabelToothStyle";
            this.ultraLabelToothStyle.Size = new System.Drawing.Size(76, 16);
            this.ultraLabelToothStyle.TabIndex = 22;
            this.ultraLabelToothStyle.Text = "&Tooth Style:";
            // 
            // comboTeethStyle
            // 
            this.comboTeethStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTeethStyle.Location = new System.Drawing.Point(79, 19);
            this.comboTeethStyle.Name = "comboTeethStyle";
            this.comboTeethStyle.Size = new System.Drawing.Size(98, 21);
            this.comboTeethStyle.TabIndex = 23;
            this.comboTeethStyle.SelectedIndexChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // checkBoxPrintPreview
            // 
            this.checkBoxPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPrintPreview.Location = new System.Drawing.Point(234, 430);
            this.checkBoxPrintPreview.Name = "checkBoxPrintPreview";
            this.checkBoxPrintPreview.Size = new System.Drawing.Size(120, 20);
            this.checkBoxPrintPreview.TabIndex = 9;
            this.checkBoxPrintPreview.Text = "Pr&int Preview";
            this.checkBoxPrintPreview.UseMnemonics = true;
            this.checkBoxPrintPreview.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.CheckBoxFeeExDate);
            this.ultraGroupBox1.Controls.Add(this.CheckBoxTxPlanTotal);
            this.ultraGroupBox1.Controls.Add(this.checkBoxGraphicChart);
            this.ultraGroupBox1.Controls.Add(this.checkBoxFinanceStatus);
            this.ultraGroupBox1.Controls.Add(this.checkBoxPatBalance);
            this.ultraGroupBox1.Controls.Add(this.checkBoxFamilyBalance);
            this.ultraGroupBox1.Controls.Add(this.checkBoxTxCaseNote);
            this.ultraGroupBox1.Controls.Add(this.checkBoxPatEducation);
            this.ultraGroupBox1.Controls.Add(this.checkBoxSignedConsent);
            this.ultraGroupBox1.Controls.Add(this.checkBoxSnapshots);
            this.ultraGroupBox1.Location = new System.Drawing.Point(8, 51);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(154, 262);
            this.ultraGroupBox1.TabIndex = 2;
            this.ultraGroupBox1.Text = "Print";
            // 
            // CheckBoxFeeExDate
            // 
            this.CheckBoxFeeExDate.Location = new System.Drawing.Point(6, 112);
            this.CheckBoxFeeExDate.Name = "CheckBoxFeeExDate";
            this.CheckBoxFeeExDate.Size = new System.Drawing.Size(142, 20);
            this.CheckBoxFeeExDate.TabIndex = 19;
            this.CheckBoxFeeExDate.Text = "Fee Expiration Date";
            this.CheckBoxFeeExDate.UseMnemonics = true;
            this.CheckBoxFeeExDate.CheckedChanged += new System.EventHandler(this.FinanceSummaryLinkChange);
            // 
            // CheckBoxTxPlanTotal
            // 
            this.CheckBoxTxPlanTotal.Location = new System.Drawing.Point(6, 16);
            this.CheckBoxTxPlanTotal.Name = "CheckBoxTxPlanTotal";
            this.CheckBoxTxPlanTotal.Size = new System.Drawing.Size(142, 20);
            this.CheckBoxTxPlanTotal.TabIndex = 18;
            this.CheckBoxTxPlanTotal.Text = "Treatment Plan Total";
            this.CheckBoxTxPlanTotal.UseMnemonics = true;
            this.CheckBoxTxPlanTotal.CheckedChanged += new System.EventHandler(this.FinanceSummaryLinkChange);
            // 
            // checkBoxGraphicChart
            // 
            this.checkBoxGraphicChart.Location = new System.Drawing.Point(6, 160);
            this.checkBoxGraphicChart.Name = "checkBoxGraphicChart";
            this.checkBoxGraphicChart.Size = new System.Drawing.Size(142, 20);
            this.checkBoxGraphicChart.TabIndex = 17;
            this.checkBoxGraphicChart.Text = "&Graphic Chart";
            this.checkBoxGraphicChart.UseMnemonics = true;
            this.checkBoxGraphicChart.CheckedChanged += new System.EventHandler(this.checkBoxGraphicChart_CheckedChanged);
            // 
            // ultraGroupBox5
            // 
            this.ultraGroupBox5.Controls.Add(this.comboTeethStyle);
            this.ultraGroupBox5.Controls.Add(this.ultraLabelToothStyle);
            this.ultraGroupBox5.Controls.Add(this.label12);
            this.ultraGroupBox5.Controls.Add(this.comboReportStyle);
            this.ultraGroupBox5.Controls.Add(this.editWebAddress);
            this.ultraGroupBox5.Controls.Add(this.label7);
            this.ultraGroupBox5.Controls.Add(this.label8);
            this.ultraGroupBox5.Controls.Add(this.editEmailAddress);
            this.ultraGroupBox5.Controls.Add(this.checkBoxUseCoverPage);
            this.ultraGroupBox5.Location = new System.Drawing.Point(8, 315);
            this.ultraGroupBox5.Name = "ultraGroupBox5";
            this.ultraGroupBox5.Size = new System.Drawing.Size(360, 110);
            this.ultraGroupBox5.TabIndex = 3;
            this.ultraGroupBox5.Text = "Appearance Options";
            // 
            // TreatmentCaseDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(593, 460);
            this.Controls.Add(this.checkBoxPrintPreview);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox4);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ultraGroupBox5);
            this.Name = "TreatmentCaseDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Treatment Case";
            this.Closed += new System.EventHandler(this.TreatmentCase_Closed);
            this.Load += new System.EventHandler(this.TreatmentCase_Load);
            this.Controls.SetChildIndex(this.ultraGroupBox5, 0);
            this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
            this.Controls.SetChildIndex(this.ultraGroupBox3, 0);
            this.Controls.SetChildIndex(this.ultraGroupBox4, 0);
            this.Controls.SetChildIndex(this.ultraGroupBox2, 0);
            this.Controls.SetChildIndex(this.checkBoxPrintPreview, 0);
            this.Controls.SetChildIndex(this.themesLabel, 0);
            this.Controls.SetChildIndex(this.themeComboBox, 0);
            this.Controls.SetChildIndex(this.saveThemeButton, 0);
            this.Controls.SetChildIndex(this.OKButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.manageThemeButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editVisitNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFeeSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editEmailAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editWebAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            this.ultraGroupBox5.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
