/*
 * Shows the selected treatment plan case with its insurance figures: a header with the case icon,
 * description and latest status, buttons that open insurance note and benefit forms for the
 * Patient, and labels for the case total and the estimates. Callers set Patient and the case and
 * then refresh; the patient refresh sets the insurance buttons and ends with the case refresh,
 * which sums procedure amounts and asks the patient's estimator for the estimates. Two check boxes
 * control which labels are visible and stay in step both ways with the shared
 * TxCaseHelper.PaneBSettingOptions. This control subscribes to those settings at construction and
 * drops them in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
// using RALLATOData; (a namespace no part declares; nothing here uses it)
using Infragistics.Win.Misc;

namespace Rallato.Controls.Tx
{
	public class TxInsuranceCoverage : System.Windows.Forms.UserControl
	{
		#region Controls

		/// <summary>
		/// Set by the owner. Assigning it refreshes nothing, and both refresh methods read it to
		/// decide which buttons and estimates apply.
		/// </summary>
		private Rallato.POAssist.Patient m_Patient = null;
		public Rallato.POAssist.Patient Patient
		{
			get { return m_Patient; }
			set { m_Patient = value; }
		}
		#endregion

		#region Vars

		public void SetCase(Rallato.POAssist.Progress.TxCases.TxCase txcase) { m_case = txcase; }
		/// <summary>
		/// The case whose figures are shown. A null value disables the control and zeroes the
		/// figures on the next case refresh.
		/// </summary>
		private Rallato.POAssist.Progress.TxCases.TxCase m_case = null;

		[DllImport("RallatoUtils.dll", EntryPoint="DTXUTIL_ProcEdit", CharSet = CharSet.Ansi, ExactSpelling=false, CallingConvention = CallingConvention.StdCall)]
		private static extern Int16 DTXUTIL_ProcEdit(IntPtr hWnd, Int64 PatId, Int64 GuarId, string Prov, Int64 ProcId);

		#endregion

		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraButton ICPrimInsNotesButton;
		private Infragistics.Win.Misc.UltraButton ICSecInsNotesButton;
		private Infragistics.Win.Misc.UltraButton ICInsBenefitsButton;
		/// <summary>
		/// Drives the visibility of the case total label pair and mirrors
		/// View_ViewTreatmentPlanCaseTotals.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ICViewTotalsCheckEditor;
		/// <summary>
		/// Drives the deductible, insurance payment and guarantor portion label pairs and mirrors
		/// View_ViewTreatmentPlanCaseEstimatedTotals.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ICViewEstTotalsCheckEditor;
		/// <summary>
		/// Labels ending in A hold captions and those ending in B hold values; each pair is shown
		/// or hidden together.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel ICInsPaymentLabelB;
		private Infragistics.Win.Misc.UltraLabel ICDeductibleLabelB;
		private Infragistics.Win.Misc.UltraLabel ICCaseTotalLabelB;
		private Infragistics.Win.Misc.UltraLabel ICInsPaymentLabelA;
		private Infragistics.Win.Misc.UltraLabel ICDeductibleLabelA;
		private Infragistics.Win.Misc.UltraLabel ICCaseTotalLabelA;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.Misc.UltraLabel currentStatusLbl;
		private Infragistics.Win.Misc.UltraLabel CaseLabel;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.Misc.UltraLabel ICGuarantorPortionLabelB;
		private Infragistics.Win.Misc.UltraLabel ICGuarantorPortionLabelA;
	    private System.ComponentModel.Container components = null;

		/// <summary>
		/// this.DesignMode here resolves to the class's own process-name test declared below, not
		/// to the base property.
		/// </summary>
		public TxInsuranceCoverage()
		{
			InitializeComponent();
			// Settings are loaded and events wired only at run time. The designer must not read
			// the settings file or subscribe to the shared PaneBSettingOptions.
			if (!this.DesignMode)
			{
				// The settings object is shared. Its file is loaded here only if
				// FileLoadHasOccurred reports that no earlier load has happened.
				PaneBSettingOptions options = TxCaseHelper.PaneBSettingOptions;
				if (!options.FileLoadHasOccurred)
					options.LoadFromCustFile();

				// These handlers hold this control in the shared settings object until they are
				// removed in Dispose.
				TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.ValueChanged += new System.EventHandler(this.View_UseDentalPlanMaximums_Element_ValueChanged);

				// Both totals options go to one handler, which re-reads both values, so a change
				// to either one resyncs both check boxes.
				TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged += new System.EventHandler(this.Element_ValueChanged);
				TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged += new System.EventHandler(this.Element_ValueChanged);

				// Setting Checked raises CheckedChanged, which sets label visibility and writes
				// the same value back to the settings.
				this.ICViewTotalsCheckEditor.Checked = options.View_ViewTreatmentPlanCaseTotals;
				this.ICViewEstTotalsCheckEditor.Checked = options.View_ViewTreatmentPlanCaseEstimatedTotals;
			}
		}

		/// <summary>
		/// Does the same as SetCase. Neither method refreshes the display, so callers must call
		/// TxInsuranceCoverageCaseRefresh afterwards.
		/// </summary>
		public void SetTxCase(Rallato.POAssist.Progress.TxCases.TxCase txcase) { m_case = txcase; }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Uses the same design-mode test as the constructor, so only handlers added at run
				// time are removed. Removal with a new delegate works because delegates with the
				// same target and method compare equal.
				if (!this.DesignMode)
				{
					TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.ValueChanged -= new System.EventHandler(this.View_UseDentalPlanMaximums_Element_ValueChanged);
					TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged -= new System.EventHandler(this.Element_ValueChanged);
					TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged -= new System.EventHandler(this.Element_ValueChanged);
				}
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ICInsPaymentLabelB = new Infragistics.Win.Misc.UltraLabel();
			this.ICDeductibleLabelB = new Infragistics.Win.Misc.UltraLabel();
			this.ICCaseTotalLabelB = new Infragistics.Win.Misc.UltraLabel();
			this.ICInsPaymentLabelA = new Infragistics.Win.Misc.UltraLabel();
			this.ICDeductibleLabelA = new Infragistics.Win.Misc.UltraLabel();
			this.ICCaseTotalLabelA = new Infragistics.Win.Misc.UltraLabel();
			this.ICGuarantorPortionLabelA = new Infragistics.Win.Misc.UltraLabel();
			this.ICGuarantorPortionLabelB = new Infragistics.Win.Misc.UltraLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.currentStatusLbl = new Infragistics.Win.Misc.UltraLabel();
			this.CaseLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ICViewEstTotalsCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ICViewTotalsCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ICInsBenefitsButton = new Infragistics.Win.Misc.UltraButton();
			this.ICSecInsNotesButton = new Infragistics.Win.Misc.UltraButton();
			this.ICPrimInsNotesButton = new Infragistics.Win.Misc.UltraButton();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.AutoScrollMinSize = new System.Drawing.Size(288, 376);
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.ultraGroupBox3);
			this.panel1.Controls.Add(this.ultraGroupBox2);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.ultraGroupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(288, 376);
			this.panel1.TabIndex = 0;
			// 
			// ultraGroupBox3
			// 
			this.ultraGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGroupBox3.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.ultraGroupBox3.Location = new System.Drawing.Point(0, 250);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(288, 124);
			this.ultraGroupBox3.SupportThemes = false;
			this.ultraGroupBox3.TabIndex = 13;
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGroupBox2.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.ultraGroupBox2.Controls.Add(this.ICInsPaymentLabelB);
			this.ultraGroupBox2.Controls.Add(this.ICDeductibleLabelB);
			this.ultraGroupBox2.Controls.Add(this.ICCaseTotalLabelB);
			this.ultraGroupBox2.Controls.Add(this.ICInsPaymentLabelA);
			this.ultraGroupBox2.Controls.Add(this.ICDeductibleLabelA);
			this.ultraGroupBox2.Controls.Add(this.ICCaseTotalLabelA);
			this.ultraGroupBox2.Controls.Add(this.ICGuarantorPortionLabelA);
			this.ultraGroupBox2.Controls.Add(this.ICGuarantorPortionLabelB);
			this.ultraGroupBox2.Location = new System.Drawing.Point(0, 154);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(288, 96);
			this.ultraGroupBox2.SupportThemes = false;
			this.ultraGroupBox2.TabIndex = 12;
			// 
			// ICInsPaymentLabelB
			// 
			appearance1.TextHAlign = Infragistics.Win.HAlign.Right;
			this.ICInsPaymentLabelB.Appearance = appearance1;
			this.ICInsPaymentLabelB.Location = new System.Drawing.Point(178, 50);
			this.ICInsPaymentLabelB.Name = "ICInsPaymentLabelB";
			this.ICInsPaymentLabelB.Size = new System.Drawing.Size(68, 16);
			this.ICInsPaymentLabelB.TabIndex = 9;
			this.ICInsPaymentLabelB.Text = "0.00";
			this.ICInsPaymentLabelB.Visible = false;
			// 
			// ICDeductibleLabelB
			// 
			appearance2.TextHAlign = Infragistics.Win.HAlign.Right;
			this.ICDeductibleLabelB.Appearance = appearance2;
			this.ICDeductibleLabelB.Location = new System.Drawing.Point(178, 30);
			this.ICDeductibleLabelB.Name = "ICDeductibleLabelB";
			this.ICDeductibleLabelB.Size = new System.Drawing.Size(68, 16);
			this.ICDeductibleLabelB.TabIndex = 8;
			this.ICDeductibleLabelB.Text = "0.00";
			this.ICDeductibleLabelB.Visible = false;
			// 
			// ICCaseTotalLabelB
			// 
			appearance3.TextHAlign = Infragistics.Win.HAlign.Right;
			this.ICCaseTotalLabelB.Appearance = appearance3;
			this.ICCaseTotalLabelB.Location = new System.Drawing.Point(178, 10);
			this.ICCaseTotalLabelB.Name = "ICCaseTotalLabelB";
			this.ICCaseTotalLabelB.Size = new System.Drawing.Size(68, 16);
			this.ICCaseTotalLabelB.TabIndex = 7;
			this.ICCaseTotalLabelB.Text = "0.00";
			this.ICCaseTotalLabelB.Visible = false;
			// 
			// ICInsPaymentLabelA
			// 
			appearance4.ForeColor = System.Drawing.Color.Blue;
			this.ICInsPaymentLabelA.Appearance = appearance4;
			this.ICInsPaymentLabelA.Location = new System.Drawing.Point(16, 50);
			this.ICInsPaymentLabelA.Name = "ICInsPaymentLabelA";
			this.ICInsPaymentLabelA.Size = new System.Drawing.Size(158, 16);
			this.ICInsPaymentLabelA.TabIndex = 6;
			this.ICInsPaymentLabelA.Text = "Estimated Insurance Payment:";
			this.ICInsPaymentLabelA.Visible = false;
			this.ICInsPaymentLabelA.WrapText = false;
			// 
			// ICDeductibleLabelA
			// 
			appearance5.ForeColor = System.Drawing.Color.Blue;
			this.ICDeductibleLabelA.Appearance = appearance5;
			this.ICDeductibleLabelA.Location = new System.Drawing.Point(16, 30);
			this.ICDeductibleLabelA.Name = "ICDeductibleLabelA";
			this.ICDeductibleLabelA.Size = new System.Drawing.Size(156, 16);
			this.ICDeductibleLabelA.TabIndex = 5;
			this.ICDeductibleLabelA.Text = "Estimated Deductible Applied:";
			this.ICDeductibleLabelA.Visible = false;
			this.ICDeductibleLabelA.WrapText = false;
			// 
			// ICCaseTotalLabelA
			// 
			appearance6.ForeColor = System.Drawing.Color.Blue;
			this.ICCaseTotalLabelA.Appearance = appearance6;
			this.ICCaseTotalLabelA.Location = new System.Drawing.Point(16, 10);
			this.ICCaseTotalLabelA.Name = "ICCaseTotalLabelA";
			this.ICCaseTotalLabelA.Size = new System.Drawing.Size(142, 16);
			this.ICCaseTotalLabelA.TabIndex = 4;
			this.ICCaseTotalLabelA.Text = "Treatment Plan Case Total:";
			this.ICCaseTotalLabelA.Visible = false;
			this.ICCaseTotalLabelA.WrapText = false;
			// 
			// ICGuarantorPortionLabelA
			// 
			appearance7.ForeColor = System.Drawing.Color.Blue;
			this.ICGuarantorPortionLabelA.Appearance = appearance7;
			this.ICGuarantorPortionLabelA.Location = new System.Drawing.Point(16, 74);
			this.ICGuarantorPortionLabelA.Name = "ICGuarantorPortionLabelA";
			this.ICGuarantorPortionLabelA.Size = new System.Drawing.Size(152, 16);
			this.ICGuarantorPortionLabelA.TabIndex = 10;
			this.ICGuarantorPortionLabelA.Text = "Estimated Guarantor Portion:";
			this.ICGuarantorPortionLabelA.Visible = false;
			this.ICGuarantorPortionLabelA.WrapText = false;
			// 
			// ICGuarantorPortionLabelB
			// 
			appearance8.TextHAlign = Infragistics.Win.HAlign.Right;
			this.ICGuarantorPortionLabelB.Appearance = appearance8;
			this.ICGuarantorPortionLabelB.Location = new System.Drawing.Point(178, 74);
			this.ICGuarantorPortionLabelB.Name = "ICGuarantorPortionLabelB";
			this.ICGuarantorPortionLabelB.Size = new System.Drawing.Size(68, 16);
			this.ICGuarantorPortionLabelB.TabIndex = 11;
			this.ICGuarantorPortionLabelB.Text = "0.00";
			this.ICGuarantorPortionLabelB.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.currentStatusLbl);
			this.panel2.Controls.Add(this.CaseLabel);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(286, 42);
			this.panel2.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 23);
			this.label1.TabIndex = 12;
			this.label1.Text = "Case:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// currentStatusLbl
			// 
			this.currentStatusLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.currentStatusLbl.Location = new System.Drawing.Point(90, 22);
			this.currentStatusLbl.Name = "currentStatusLbl";
			this.currentStatusLbl.Size = new System.Drawing.Size(186, 16);
			this.currentStatusLbl.TabIndex = 10;
			// 
			// CaseLabel
			// 
			this.CaseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.CaseLabel.Appearance = appearance9;
			this.CaseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CaseLabel.ImageSize = new System.Drawing.Size(32, 32);
			this.CaseLabel.Location = new System.Drawing.Point(52, -2);
			this.CaseLabel.Name = "CaseLabel";
			this.CaseLabel.Size = new System.Drawing.Size(226, 36);
			this.CaseLabel.TabIndex = 11;
			this.CaseLabel.WrapText = false;
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGroupBox1.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.ultraGroupBox1.Controls.Add(this.ICViewEstTotalsCheckEditor);
			this.ultraGroupBox1.Controls.Add(this.ICViewTotalsCheckEditor);
			this.ultraGroupBox1.Controls.Add(this.ICInsBenefitsButton);
			this.ultraGroupBox1.Controls.Add(this.ICSecInsNotesButton);
			this.ultraGroupBox1.Controls.Add(this.ICPrimInsNotesButton);
			this.ultraGroupBox1.Location = new System.Drawing.Point(0, 44);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(288, 108);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 3;
			// 
			// ICViewEstTotalsCheckEditor
			// 
			this.ICViewEstTotalsCheckEditor.Location = new System.Drawing.Point(14, 82);
			this.ICViewEstTotalsCheckEditor.Name = "ICViewEstTotalsCheckEditor";
			this.ICViewEstTotalsCheckEditor.Size = new System.Drawing.Size(244, 20);
			this.ICViewEstTotalsCheckEditor.TabIndex = 10;
			this.ICViewEstTotalsCheckEditor.Text = "View Treatment Plan Case Estimated Totals";
			this.ICViewEstTotalsCheckEditor.CheckedChanged += new System.EventHandler(this.ICViewEstTotalsCheckEditor_CheckedChanged);
			// 
			// ICViewTotalsCheckEditor
			// 
			this.ICViewTotalsCheckEditor.Location = new System.Drawing.Point(14, 62);
			this.ICViewTotalsCheckEditor.Name = "ICViewTotalsCheckEditor";
			this.ICViewTotalsCheckEditor.Size = new System.Drawing.Size(192, 20);
			this.ICViewTotalsCheckEditor.TabIndex = 9;
			this.ICViewTotalsCheckEditor.Text = "View Treatment Plan Case Totals";
			this.ICViewTotalsCheckEditor.CheckedChanged += new System.EventHandler(this.ICViewTotalsCheckEditor_CheckedChanged);
			// 
			// ICInsBenefitsButton
			// 
			this.ICInsBenefitsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICInsBenefitsButton.Location = new System.Drawing.Point(22, 34);
			this.ICInsBenefitsButton.Name = "ICInsBenefitsButton";
			this.ICInsBenefitsButton.Size = new System.Drawing.Size(76, 22);
			this.ICInsBenefitsButton.TabIndex = 8;
			this.ICInsBenefitsButton.Text = "Ins Benefits";
			this.ICInsBenefitsButton.Click += new System.EventHandler(this.ICInsBenefitsButton_Click);
			// 
			// ICSecInsNotesButton
			// 
			this.ICSecInsNotesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICSecInsNotesButton.Location = new System.Drawing.Point(128, 8);
			this.ICSecInsNotesButton.Name = "ICSecInsNotesButton";
			this.ICSecInsNotesButton.Size = new System.Drawing.Size(76, 22);
			this.ICSecInsNotesButton.TabIndex = 7;
			this.ICSecInsNotesButton.Text = "Sec Ins Notes";
			this.ICSecInsNotesButton.Click += new System.EventHandler(this.ICSecInsNotesButton_Click);
			// 
			// ICPrimInsNotesButton
			// 
			this.ICPrimInsNotesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICPrimInsNotesButton.Location = new System.Drawing.Point(22, 8);
			this.ICPrimInsNotesButton.Name = "ICPrimInsNotesButton";
			this.ICPrimInsNotesButton.Size = new System.Drawing.Size(76, 22);
			this.ICPrimInsNotesButton.TabIndex = 6;
			this.ICPrimInsNotesButton.Text = "Prim Ins Notes";
			this.ICPrimInsNotesButton.Click += new System.EventHandler(this.ICPrimInsNotesButton_Click);
			// 
			// TxInsuranceCoverage
			// 
			this.Controls.Add(this.panel1);
			this.Name = "TxInsuranceCoverage";
			this.Size = new System.Drawing.Size(288, 376);
			this.VisibleChanged += new System.EventHandler(this.TxInsuranceCoverage_VisibleChanged);
			this.Load += new System.EventHandler(this.TxInsuranceCoverage_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region Event Handlers

		private void TxInsuranceCoverage_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The patient refresh disables this button when the primary InsuredId is 0.
		/// </summary>
		private void ICPrimInsNotesButton_Click(object sender, System.EventArgs e)
		{
			Helper_Forms.TxInsuranceNoteForm.Launch(InsClassEnum.Primary, Patient);
		}

		private void ICSecInsNotesButton_Click(object sender, System.EventArgs e)
		{
			Helper_Forms.TxInsuranceNoteForm.Launch(InsClassEnum.Secondary, Patient);
		}

		private void ICInsBenefitsButton_Click(object sender, System.EventArgs e)
		{
			Rallato.Controls.TxPresenter.Helper_Forms.TxInsuranceBenefitsDetailsForm.Launch(Patient);
		}

		private void ICViewTotalsCheckEditor_CheckedChanged(object sender, System.EventArgs e)
		{
			// Visibility follows the check box, and the choice is saved to the shared settings.
			ICCaseTotalLabelA.Visible = ICCaseTotalLabelB.Visible = this.ICViewTotalsCheckEditor.Checked;
			TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals = this.ICViewTotalsCheckEditor.Checked;
		}

		private void ICViewEstTotalsCheckEditor_CheckedChanged(object sender, System.EventArgs e)
		{
			// The chained assignment gives all six estimate labels, captions and values, the check
			// box's state.
			ICDeductibleLabelA.Visible = ICDeductibleLabelB.Visible =
			ICInsPaymentLabelA.Visible = ICInsPaymentLabelB.Visible =
			ICGuarantorPortionLabelA.Visible = ICGuarantorPortionLabelB.Visible = this.ICViewEstTotalsCheckEditor.Checked;
			
			TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals = this.ICViewEstTotalsCheckEditor.Checked;
		}
		#endregion

		#region Refreshers

		/// <summary>
		/// Runs on both show and hide, so the figures are recalculated even when the control is
		/// being hidden.
		/// </summary>
		private void TxInsuranceCoverage_VisibleChanged(System.Object sender, System.EventArgs e)
		{
			this.Focus();
			TxInsuranceCoveragePatientRefresh();
		}

		public void LoadTxInsuranceCoverage()
		{
		}

		/// <summary>
		/// Enables the control and the insurance buttons from the current Patient, then refreshes
		/// the case figures.
		/// </summary>
		public void TxInsuranceCoveragePatientRefresh()
		{
			// With no valid patient the panel is disabled and the case figures are left as they
			// were. Insurance fields are read only after this check.
			if (Patient == null || !Patient.IsValidPatient)
			{
				this.Enabled = false;
				return;
			}
			else this.Enabled = true;

			// An InsuredId of 0 means no primary insurance. Secondary notes are then disabled even
			// if a secondary insured exists.
			if (Patient.PrimInsured.InsuredId == 0)
			{
				// Without primary insurance, all three buttons are disabled, the benefits button
				// included.
				ICPrimInsNotesButton.Enabled = false;
				ICInsBenefitsButton.Enabled = false;
				ICSecInsNotesButton.Enabled = false;
			}
			else
			{
				ICPrimInsNotesButton.Enabled = true;
				ICInsBenefitsButton.Enabled = true;

				// Secondary notes need a nonzero secondary InsuredId as well as primary insurance.
				if (Patient.SecInsured.InsuredId == 0) ICSecInsNotesButton.Enabled = false;
				else ICSecInsNotesButton.Enabled = true;
			}


			// This can re-enable the control, because the case refresh sets Enabled from m_case
			// alone.
			TxInsuranceCoverageCaseRefresh();
		}

        /// <summary>
        /// Redraws the header and figures from m_case. A null case clears the header and zeroes the
        /// figures; otherwise the total is summed and the estimates are computed or set to the
        /// no-insurance values.
        /// </summary>
        public void TxInsuranceCoverageCaseRefresh()
        {
            // Enabled depends only on whether a case is set. This overrides the value set by the
            // patient refresh.
            this.Enabled = m_case != null;

            try
            {
                if ( m_case == null )
                {
                    this.CaseLabel.Text = null;
                    this.CaseLabel.Appearance.Image = null;
                    this.currentStatusLbl.Text = null;

                    // Zeroes all four values, including those whose labels may be hidden.
                    ResetTxInsuranceCoverage();
                }
                else
                {
                    this.CaseLabel.Text = "  " + m_case.Description;
                    this.CaseLabel.Appearance.Image = TxCaseHelper.GetIconForCase(m_case.Priority, m_case.Status, false);
                    this.currentStatusLbl.Text = m_case.MostRecentHistoryStatusString;

                    // The case total is the plain sum of procedure amounts. For example, 120.00 +
                    // 80.50 gives 200.50, shown as currency in the current culture.
                    decimal fees = 0;

                    // Get total Fees for the Case
                    PaneBSettingOptions options = TxCaseHelper.PaneBSettingOptions;
                    // The plan-maximums option is read below, so the settings file is loaded first
                    // if nothing has loaded it yet.
                    if (!options.FileLoadHasOccurred)
                        options.LoadFromCustFile();

                    foreach (IProgressItemContainer pic in m_case.AllProcedures)
                    {
                        // This direct cast throws InvalidCastException for any item that is not a
                        // ProcedureContainer. The catch below then reports it in a message box.
                        Rallato.POAssist.Progress.Items.ProcedureContainer proc = (ProcedureContainer)pic;
                        // Amounts are added as decimal, so cents sum exactly; for example, 0.10
                        // added three times gives 0.30.
                        fees += proc.Amount;
                    }

                    ICCaseTotalLabelB.Text = fees.ToString("C");

                    // If the patient is missing or invalid, the estimate labels keep their
                    // previous text and only the case total is updated.
                    if (this.Patient != null && Patient.IsValidPatient)
                    {
                        // Get EST Ins Payment for the Case
                        if (Patient.PrimInsured.InsuredId != 0)  // ignore unless insurance is set
                        {

                            // The estimator is built per case with the plan-maximums option. Every
                            // procedure in the case is added before any totals are read.
                            Guestimate.ProcGroupEstimator PGEstimator = Patient.Estimator.ProcedureGroupEstimator(m_case.CaseId,
                                options.View_UseDentalPlanMaximums);

                            // An item that is not a ProcedureContainer would already have thrown
                            // in the fee loop above, so this loop is reached only when every item
                            // is a procedure.
                            foreach (IProgressItemContainer pic in m_case.AllProcedures)
                            {
                                Rallato.POAssist.Progress.Items.ProcedureContainer proc = (ProcedureContainer)pic;
                                PGEstimator.AddProcId(proc.ProcedureId);
                            }

                            // The deductible is shown only when plan maximums are used. Otherwise
                            // the text is blank, not zero.
                            if (options.View_UseDentalPlanMaximums)
                                this.ICDeductibleLabelB.Text = PGEstimator.TotalDeductible().ToString("C");
                            else
                                this.ICDeductibleLabelB.Text = "";

                            // The insurance payment and the portion shown as the guarantor's both
                            // come from the estimator, not from the fee sum above.
                            this.ICInsPaymentLabelB.Text = PGEstimator.TotalInsAmount().ToString("C");
						    this.ICGuarantorPortionLabelB.Text = PGEstimator.PatientPortion().ToString("C");
                        }
                        else
                        {
                            // With no primary insurance, insurance pays 0 and the whole case total
                            // falls to the guarantor. For example, fees of 200.50 give a guarantor
                            // portion of 200.50.
                            this.ICDeductibleLabelB.Text = options.View_UseDentalPlanMaximums ? 0.ToString("C") : "";
						    this.ICInsPaymentLabelB.Text = 0.ToString("C");
						    this.ICGuarantorPortionLabelB.Text = fees.ToString("C");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while refreshing is shown to the user rather than thrown. Labels set
                // before the failure keep their new values.
                MessageBox.Show(ex.Message, "error");
            }
        }

        /// <summary>
        /// Zeroes all four figures, including the deductible, whatever the plan-maximums option is.
        /// </summary>
        public void ResetTxInsuranceCoverage()
        {
            this.ICCaseTotalLabelB.Text = 0.ToString("C");
            this.ICDeductibleLabelB.Text = 0.ToString("C");
            this.ICGuarantorPortionLabelB.Text = 0.ToString("C");
            this.ICInsPaymentLabelB.Text = 0.ToString("C");
        }


        #endregion

        /// <summary>
        /// Keeps the check boxes in step when the settings change elsewhere. Setting Checked raises
        /// CheckedChanged, which writes the value back to the settings. When the value is already
        /// the same, nothing further changes.
        /// </summary>
        void Element_ValueChanged(object sender, System.EventArgs e)
        {
			this.ICViewTotalsCheckEditor.Checked = TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals;
			this.ICViewEstTotalsCheckEditor.Checked = TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals;
		}

		/// <summary>
		/// A change of the plan-maximums option alters the estimator input and whether a deductible
		/// is shown, so the figures are recalculated.
		/// </summary>
		private void View_UseDentalPlanMaximums_Element_ValueChanged(object sender, System.EventArgs e)
		{
			// Only the case refresh runs, without the patient check, so the insurance buttons keep
			// their last states.
			TxInsuranceCoverageCaseRefresh();
        }

        /// <summary>
        /// Write-only. Setting it acts like a click on the box: label visibility changes and the
        /// value is written to the shared settings through CheckedChanged.
        /// </summary>
        public bool ViewTotalsCheck
        {
            set { this.ICViewTotalsCheckEditor.Checked = value; }
        }

        /// <summary>
        /// The same as ViewTotalsCheck, for the estimated-totals box and its three label pairs.
        /// </summary>
        public bool ViewEstTotalsCheck
        {
            set { this.ICViewEstTotalsCheckEditor.Checked = value; }
        }

        /// <summary>
        /// Shadows Control.DesignMode with a process-name test, because the base property is false
        /// inside the constructor. It reports design mode whenever the host process is named
        /// devenv, including when a project running in that process hosts this control.
        /// </summary>
        public bool DesignMode
        {
            get
            {
                // ProcessName has no ".exe" extension, and == compares exactly, so a differently
                // cased name would not match.
                if (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv")
                    return true;
                else
                    return false;
            }
        }
	}
}
