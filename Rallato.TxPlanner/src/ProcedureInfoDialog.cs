/*
 * Shows a fixed dialog of thirteen check boxes that choose which procedure-information columns are
 * displayed for each case. On load, each box is filled from the matching flag in
 * TxCaseHelper.PaneBSettingOptions, and the fee schedule name is added to the Other Fee label. OK
 * writes every box back to those same flags and closes with DialogResult.OK. Cancel closes without
 * writing anything. Select All and Remove All change only the boxes, so their effect is kept only
 * if OK follows.
 */
#region Using Directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Rallato.Controls.TxPresenter;
#endregion

namespace Rallato.TxPlanner
{
	public class ProcedureInfoDialog : Form
	{
		private Infragistics.Win.Misc.UltraButton RemoveAllBtn;
		private Infragistics.Win.Misc.UltraButton SelectAllBtn;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraButton OKBtn;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor SecondaryDentalInsuranceEstimateChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor PrimaryDentalInsuranceEstimateChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor PatientPortionChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor OtherFeeChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor FeeChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ProcedureProgressNotesChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor DescriptionChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor SurfaceChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ToothChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ProcedureCodeChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ProcedureDateChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor EntryDateChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor PreEstChk;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The load and click handlers are wired inside InitializeComponent, so it must run here
		/// before the form is shown.
		/// </summary>
		public ProcedureInfoDialog()
		{
			InitializeComponent();
		}

		#region Event Routines	

		/// <summary>
		/// Copies each box into its settings flag one to one. This is the only place the dialog
		/// changes the shared settings.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_DateEntered = EntryDateChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureDate = ProcedureDateChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureCode = ProcedureCodeChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Tooth = ToothChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Surface = SurfaceChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Description = DescriptionChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureNotes = ProcedureProgressNotesChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Fee = FeeChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_OtherFee = OtherFeeChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PatientPortion = PatientPortionChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PrimaryDentalInsuranceEstimate = PrimaryDentalInsuranceEstimateChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_SecondaryDentalInsuranceEstimate = SecondaryDentalInsuranceEstimateChk.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PreEst = PreEstChk.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Fills the boxes from the current settings so the dialog opens showing the saved choices.
		/// For example, with FeeScheduleName "X" the label becomes "Other Fee (X)". A null name
		/// gives "Other Fee ()", because C# string concatenation treats null as empty.
		/// </summary>
		private void ProcedureInfoDialog_Load(object sender, System.EventArgs e)
		{
			EntryDateChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_DateEntered;
			ProcedureDateChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureDate;
			ProcedureCodeChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureCode;
			ToothChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Tooth;
			SurfaceChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Surface;
			DescriptionChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Description;
			ProcedureProgressNotesChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ProcedureNotes;
			FeeChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_Fee;
			OtherFeeChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_OtherFee;
			PatientPortionChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PatientPortion;
			PrimaryDentalInsuranceEstimateChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PrimaryDentalInsuranceEstimate;
			SecondaryDentalInsuranceEstimateChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_SecondaryDentalInsuranceEstimate;
			PreEstChk.Checked = TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_PreEst;

			//Load pull fee schedule name
			OtherFeeChk.Text += " (" + TxCaseHelper.PaneBSettingOptions.FeeScheduleName + ")";
		}

		/// <summary>
		/// Leaves PaneBSettingOptions untouched, so any box changes are discarded. Because
		/// CancelButton is set to this button, Escape reaches this path too.
		/// </summary>
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The cast in foreach requires every child of ultraGroupBox1 to be an UltraCheckEditor.
		/// Adding any other control to the group box would throw InvalidCastException here.
		/// </summary>
		private void SelectAllBtn_Click(object sender, System.EventArgs e)
		{
			foreach(UltraCheckEditor ce in ultraGroupBox1.Controls)
				ce.Checked = true;
		}

		/// <summary>
		/// Mirrors SelectAllBtn_Click and carries the same rule that the group box must hold only
		/// check editors.
		/// </summary>
		private void RemoveAllBtn_Click(object sender, System.EventArgs e)
		{
			foreach(UltraCheckEditor ce in ultraGroupBox1.Controls)
				ce.Checked = false;
		}

		#endregion Event Routines

		#region Dispose Routines	

		/// <summary>
		/// Releases the designer container when it is not null, then lets Form dispose its
		/// controls.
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

		/// <summary>
		/// The check boxes are stacked 17 pixels apart inside the group box, from y=3 to y=207.
		/// BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end.
		/// AcceptButton and CancelButton map the Enter and Escape keys to OK and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.PreEstChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.SecondaryDentalInsuranceEstimateChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.PrimaryDentalInsuranceEstimateChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.PatientPortionChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.OtherFeeChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.FeeChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ProcedureProgressNotesChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.DescriptionChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.SurfaceChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ToothChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ProcedureCodeChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ProcedureDateChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.EntryDateChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.OKBtn = new Infragistics.Win.Misc.UltraButton();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.RemoveAllBtn = new Infragistics.Win.Misc.UltraButton();
			this.SelectAllBtn = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(9, 9);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(309, 23);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "Select the columns you want to display for each Case.";
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.PreEstChk);
			this.ultraGroupBox1.Controls.Add(this.SecondaryDentalInsuranceEstimateChk);
			this.ultraGroupBox1.Controls.Add(this.PrimaryDentalInsuranceEstimateChk);
			this.ultraGroupBox1.Controls.Add(this.PatientPortionChk);
			this.ultraGroupBox1.Controls.Add(this.OtherFeeChk);
			this.ultraGroupBox1.Controls.Add(this.FeeChk);
			this.ultraGroupBox1.Controls.Add(this.ProcedureProgressNotesChk);
			this.ultraGroupBox1.Controls.Add(this.DescriptionChk);
			this.ultraGroupBox1.Controls.Add(this.SurfaceChk);
			this.ultraGroupBox1.Controls.Add(this.ToothChk);
			this.ultraGroupBox1.Controls.Add(this.ProcedureCodeChk);
			this.ultraGroupBox1.Controls.Add(this.ProcedureDateChk);
			this.ultraGroupBox1.Controls.Add(this.EntryDateChk);
			this.ultraGroupBox1.Location = new System.Drawing.Point(9, 34);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(221, 237);
			this.ultraGroupBox1.TabIndex = 1;
			// 
			// PreEstChk
			// 
			this.PreEstChk.Location = new System.Drawing.Point(6, 207);
			this.PreEstChk.Name = "PreEstChk";
			this.PreEstChk.Size = new System.Drawing.Size(120, 20);
			this.PreEstChk.TabIndex = 15;
			this.PreEstChk.Text = "Pre-Est";
			// 
			// SecondaryDentalInsuranceEstimateChk
			// 
			this.SecondaryDentalInsuranceEstimateChk.Location = new System.Drawing.Point(6, 190);
			this.SecondaryDentalInsuranceEstimateChk.Name = "SecondaryDentalInsuranceEstimateChk";
			this.SecondaryDentalInsuranceEstimateChk.Size = new System.Drawing.Size(213, 20);
			this.SecondaryDentalInsuranceEstimateChk.TabIndex = 14;
			this.SecondaryDentalInsuranceEstimateChk.Text = "Secondary Dental Insurance Estimate";
			// 
			// PrimaryDentalInsuranceEstimateChk
			// 
			this.PrimaryDentalInsuranceEstimateChk.Location = new System.Drawing.Point(6, 173);
			this.PrimaryDentalInsuranceEstimateChk.Name = "PrimaryDentalInsuranceEstimateChk";
			this.PrimaryDentalInsuranceEstimateChk.Size = new System.Drawing.Size(209, 20);
			this.PrimaryDentalInsuranceEstimateChk.TabIndex = 13;
			this.PrimaryDentalInsuranceEstimateChk.Text = "Primary Dental Insurance Estimate";
			// 
			// PatientPortionChk
			// 
			this.PatientPortionChk.Location = new System.Drawing.Point(6, 156);
			this.PatientPortionChk.Name = "PatientPortionChk";
			this.PatientPortionChk.Size = new System.Drawing.Size(120, 20);
			this.PatientPortionChk.TabIndex = 12;
			this.PatientPortionChk.Text = "Patient Portion";
			// 
			// OtherFeeChk
			// 
			this.OtherFeeChk.Location = new System.Drawing.Point(6, 139);
			this.OtherFeeChk.Name = "OtherFeeChk";
			this.OtherFeeChk.Size = new System.Drawing.Size(209, 20);
			this.OtherFeeChk.TabIndex = 11;
			this.OtherFeeChk.Text = "Other Fee";
			// 
			// FeeChk
			// 
			this.FeeChk.Location = new System.Drawing.Point(6, 122);
			this.FeeChk.Name = "FeeChk";
			this.FeeChk.Size = new System.Drawing.Size(120, 20);
			this.FeeChk.TabIndex = 10;
			this.FeeChk.Text = "Fee";
			// 
			// ProcedureProgressNotesChk
			// 
			this.ProcedureProgressNotesChk.Location = new System.Drawing.Point(6, 105);
			this.ProcedureProgressNotesChk.Name = "ProcedureProgressNotesChk";
			this.ProcedureProgressNotesChk.Size = new System.Drawing.Size(162, 20);
			this.ProcedureProgressNotesChk.TabIndex = 7;
			this.ProcedureProgressNotesChk.Text = "Procedure Progress Notes";
			// 
			// DescriptionChk
			// 
			this.DescriptionChk.Location = new System.Drawing.Point(6, 88);
			this.DescriptionChk.Name = "DescriptionChk";
			this.DescriptionChk.Size = new System.Drawing.Size(120, 20);
			this.DescriptionChk.TabIndex = 6;
			this.DescriptionChk.Text = "Description";
			// 
			// SurfaceChk
			// 
			this.SurfaceChk.Location = new System.Drawing.Point(6, 71);
			this.SurfaceChk.Name = "SurfaceChk";
			this.SurfaceChk.Size = new System.Drawing.Size(120, 20);
			this.SurfaceChk.TabIndex = 5;
			this.SurfaceChk.Text = "Surface";
			// 
			// ToothChk
			// 
			this.ToothChk.Location = new System.Drawing.Point(6, 54);
			this.ToothChk.Name = "ToothChk";
			this.ToothChk.Size = new System.Drawing.Size(120, 20);
			this.ToothChk.TabIndex = 4;
			this.ToothChk.Text = "Tooth";
			// 
			// ProcedureCodeChk
			// 
			this.ProcedureCodeChk.Location = new System.Drawing.Point(6, 37);
			this.ProcedureCodeChk.Name = "ProcedureCodeChk";
			this.ProcedureCodeChk.Size = new System.Drawing.Size(120, 20);
			this.ProcedureCodeChk.TabIndex = 3;
			this.ProcedureCodeChk.Text = "Procedure Code";
			// 
			// ProcedureDateChk
			// 
			this.ProcedureDateChk.Location = new System.Drawing.Point(6, 20);
			this.ProcedureDateChk.Name = "ProcedureDateChk";
			this.ProcedureDateChk.Size = new System.Drawing.Size(120, 20);
			this.ProcedureDateChk.TabIndex = 2;
			this.ProcedureDateChk.Text = "Procedure Date";
			// 
			// EntryDateChk
			// 
			this.EntryDateChk.Location = new System.Drawing.Point(6, 3);
			this.EntryDateChk.Name = "EntryDateChk";
			this.EntryDateChk.Size = new System.Drawing.Size(120, 20);
			this.EntryDateChk.TabIndex = 1;
			this.EntryDateChk.Text = "Entry Date";
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(155, 278);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(243, 278);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// RemoveAllBtn
			// 
			this.RemoveAllBtn.Location = new System.Drawing.Point(243, 67);
			this.RemoveAllBtn.Name = "RemoveAllBtn";
			this.RemoveAllBtn.Size = new System.Drawing.Size(75, 23);
			this.RemoveAllBtn.TabIndex = 5;
			this.RemoveAllBtn.Text = "&Remove All";
			this.RemoveAllBtn.Click += new System.EventHandler(this.RemoveAllBtn_Click);
			// 
			// SelectAllBtn
			// 
			this.SelectAllBtn.Location = new System.Drawing.Point(243, 35);
			this.SelectAllBtn.Name = "SelectAllBtn";
			this.SelectAllBtn.Size = new System.Drawing.Size(75, 23);
			this.SelectAllBtn.TabIndex = 6;
			this.SelectAllBtn.Text = "Select &All";
			this.SelectAllBtn.Click += new System.EventHandler(this.SelectAllBtn_Click);
			// 
			// ProcedureInfoDialog
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(338, 324);
			this.Controls.Add(this.SelectAllBtn);
			this.Controls.Add(this.RemoveAllBtn);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.ultraLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProcedureInfoDialog";
			this.Text = "Procedure Information";
			this.Load += new System.EventHandler(this.ProcedureInfoDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion Dispose Routines
	}
}
