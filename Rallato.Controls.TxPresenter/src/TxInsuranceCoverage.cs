/*
 * A Windows Forms panel that shows one treatment case's header (description, icon, latest status)
 * and its totals: the fee of planned and presented procedures, the estimated deductible, the
 * insurance payment and the guarantor portion. It also has buttons that open insurance notes and
 * benefit screens. The owner passes in a patient with SetPatient and a case with SetCase, then
 * calls DataRefresh; the panel also refreshes itself on VisibleChanged. A patient refresh sets the
 * buttons and then runs the case refresh, which works out the totals through EstimateHelper. Two
 * check boxes and the shared PaneBSettingOptions keep each other in step through their change
 * handlers, and a change to the plan-maximums option recalculates the figures.
 */
using System;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Common.Progress;
using Rallato.PORep;
using Infragistics.Win.Misc;
using InsEstimator;
using static Rallato.Guestimate.GuesEnums;
using Rallato.Common.Insurance;
using Pelnero.Tracing;
using System.Runtime.InteropServices;
using Rallato.Controls.TxPresenter.Helper_Forms;

namespace Rallato.Controls.TxPresenter
{
    /// <summary>
    /// summary panel at the top/right of pane B.
    /// </summary>
    /// 
    public class TxInsuranceCoverage : UserControl, ITxExplorerBarSubControl
    {
        /// <summary>
        /// Set through SetPatient or directly. The refresh methods check it for null and validity
        /// before reading it, and the buttons that use it are enabled only after such a check.
        /// </summary>
        public Patient Patient { get; set; }

        /// <summary>
        /// Only stores the case, and nothing on screen changes until TxInsuranceCoverageCaseRefresh
        /// or DataRefresh runs. A null case makes the next case refresh clear the header, zero the
        /// totals and disable the panel.
        /// </summary>
        public void SetCase(TxCase txcase)
        {
            this.m_case = txcase;
        }

        /// <summary>
        /// Write-only. The value goes through the check box, so its CheckedChanged handler also
        /// updates label visibility and the saved option.
        /// </summary>
        public bool ViewTotalsCheck
        {
            set { ICViewTotalsCheckEditor.Checked = value; }
        }

        /// <summary>
        /// Write-only. Like ViewTotalsCheck, it works through the check box, so the six estimate
        /// labels and the saved option follow it.
        /// </summary>
        public bool ViewEstTotalsCheck
        {
            set { ICViewEstTotalsCheckEditor.Checked = value; }
        }

        /// <summary>
        /// Design time is judged by the host process name, so startup skips loading settings and
        /// subscribing to them while the control runs inside the Visual Studio designer.
        /// </summary>
        public bool DesignMode
        {
            get { return System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv"; }
        }

        #region member variables
        private Panel panel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraButton ICPrimInsNotesButton;
        private Infragistics.Win.Misc.UltraButton ICSecInsNotesButton;
        private Infragistics.Win.Misc.UltraButton ICInsBenefitsButton;
        /// <summary>
        /// These two check boxes decide which total labels are visible, and they mirror the shared
        /// pane B view options in both directions.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ICViewTotalsCheckEditor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ICViewEstTotalsCheckEditor;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        #region Other member variables
        /// <summary>
        /// Labels ending in A are captions and those ending in B hold the matching values. Each
        /// pair is shown or hidden together, while only the B labels receive figures.
        /// </summary>
        private UltraLabel ICInsPaymentLabelB;
        private UltraLabel ICDeductibleLabelB;
        private UltraLabel ICCaseTotalLabelB;
        private UltraLabel ICInsPaymentLabelA;
        private UltraLabel ICDeductibleLabelA;
        private UltraLabel ICCaseTotalLabelA;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private UltraLabel ICGuarantorPortionLabelB;
        private UltraLabel ICGuarantorPortionLabelA;
        private Panel panel2;
        private Label label1;
        private UltraLabel currentStatusLbl;
        private UltraLabel CaseLabel;
        /// <summary>
        /// The case whose totals are shown. Null means no case is selected, and the next case
        /// refresh then disables the panel.
        /// </summary>
        private TxCase m_case;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.Misc.UltraButton ICInsBenefitsCoverageButton;
        /// <summary>
        /// Set only by the PatientProgress constructor, whose InfoChangedEvent drives case
        /// refreshes.
        /// </summary>
        private readonly PatientProgress _patientProgress;
        #endregion
        #endregion

        /// <summary>
        /// Native entry point in RallatoUtils_Dll.dll, marshalled with ANSI strings and the stdcall
        /// convention.
        /// </summary>
        [DllImport("RallatoUtils_Dll.dll", EntryPoint = "DTXUTIL_ProcEdit", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern short DTXUTIL_ProcEdit(IntPtr hWnd, long PatId, long GuarId, string Prov, long ProcId);

        #region Methods
        /// <summary>
        /// Both constructors run this first. It builds the child controls and then, outside the
        /// designer, loads the settings, subscribes to option changes and applies the saved view
        /// choices.
        /// </summary>
        private void TxInsuranceCoverageStartup()
        {
            RallatoTracer.StartTimer("TxInsuranceCoverage Creation");
            // Must come before the check box assignments below, which need the editors and their
            // CheckedChanged wiring to exist.
            InitializeComponent();

            if (!this.DesignMode)
            {
                // This options object is shared through TxCaseHelper, so values written here reach
                // every other panel subscribed to it.
                PaneBSettingOptions options = TxCaseHelper.PaneBSettingOptions;
                // The settings file is read at most once. Any later code that finds it already
                // loaded reuses the shared options object.
                if (!options.FileLoadHasOccurred)
                {
                    options.LoadFromCustFile();
                }

                // A change to the plan-maximums option changes the figures, so it triggers a full
                // case recalculation rather than just a visibility change.
                TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.ValueChanged += new EventHandler(View_UseDentalPlanMaximums_Element_ValueChanged);
                // Both view toggles share one handler that copies the current option values back
                // into the check boxes, keeping several panels in step.
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged += new EventHandler(Element_ValueChanged);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged += new EventHandler(Element_ValueChanged);

                // Setting Checked raises CheckedChanged. That shows or hides the total labels and
                // writes the same value back to the options, so the labels start in the saved
                // state.
                ICViewTotalsCheckEditor.Checked = options.View_ViewTreatmentPlanCaseTotals;
                ICViewEstTotalsCheckEditor.Checked = options.View_ViewTreatmentPlanCaseEstimatedTotals;
            }
            RallatoTracer.StopTimer("Time spent creating TxInsuranceCoverage");
        }

        /// <summary>
        /// Used when there is no progress data. Totals then refresh only on visibility changes,
        /// plan-maximum changes or explicit calls.
        /// </summary>
        public TxInsuranceCoverage()
        {
            TxInsuranceCoverageStartup();
        }

        /// <summary>
        /// This constructor receives the PatientProgress and registers the InfoChangedEvent so the
        /// control can refresh the premiums and payments when these values change.
        /// </summary>
        public TxInsuranceCoverage(PatientProgress patProg)
        {
            // The startup runs before the subscription, so the controls already exist if the event
            // fires right away.
            TxInsuranceCoverageStartup();

            this._patientProgress = patProg;
            // The totals are recalculated whenever any item in the patient's progress data reports
            // a change.
            patProg.Items.InfoChangedEvent += new InfoChanged(this.Items_InfoChangedEvent);
        }

        private void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
        {
            TxInsuranceCoverageCaseRefresh();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The shared options outlive this control, so the handlers are removed to stop their
            // ValueChanged events calling into a disposed panel. Removing with a new delegate
            // works because delegates compare equal by target and method.
            if (disposing)
            {
                TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.ValueChanged -= new EventHandler(View_UseDentalPlanMaximums_Element_ValueChanged);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged -= new EventHandler(Element_ValueChanged);
                TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged -= new EventHandler(Element_ValueChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.ICInsBenefitsCoverageButton = new Infragistics.Win.Misc.UltraButton();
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
            this.ultraGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.ultraGroupBox3.BackColorInternal = System.Drawing.SystemColors.Window;
            this.ultraGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.ultraGroupBox3.Location = new System.Drawing.Point(0, 250);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(288, 124);
            this.ultraGroupBox3.TabIndex = 13;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBox2.BackColorInternal = System.Drawing.SystemColors.Window;
            this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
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
            this.ultraGroupBox2.TabIndex = 12;
            // 
            // ICInsPaymentLabelB
            // 
            this.ICInsPaymentLabelB.Appearance.TextHAlignAsString = "Right";
            this.ICInsPaymentLabelB.Location = new System.Drawing.Point(178, 50);
            this.ICInsPaymentLabelB.Name = "ICInsPaymentLabelB";
            this.ICInsPaymentLabelB.Size = new System.Drawing.Size(68, 16);
            this.ICInsPaymentLabelB.TabIndex = 9;
            this.ICInsPaymentLabelB.Text = "0.00";
            this.ICInsPaymentLabelB.Visible = false;
            // 
            // ICDeductibleLabelB
            // 
            this.ICDeductibleLabelB.Appearance.TextHAlignAsString = "Right";
            this.ICDeductibleLabelB.Location = new System.Drawing.Point(178, 30);
            this.ICDeductibleLabelB.Name = "ICDeductibleLabelB";
            this.ICDeductibleLabelB.Size = new System.Drawing.Size(68, 16);
            this.ICDeductibleLabelB.TabIndex = 8;
            this.ICDeductibleLabelB.Text = "0.00";
            this.ICDeductibleLabelB.Visible = false;
            // 
            // ICCaseTotalLabelB
            // 
            this.ICCaseTotalLabelB.Appearance.TextHAlignAsString = "Right";
            this.ICCaseTotalLabelB.Location = new System.Drawing.Point(178, 10);
            this.ICCaseTotalLabelB.Name = "ICCaseTotalLabelB";
            this.ICCaseTotalLabelB.Size = new System.Drawing.Size(68, 16);
            this.ICCaseTotalLabelB.TabIndex = 7;
            this.ICCaseTotalLabelB.Text = "0.00";
            this.ICCaseTotalLabelB.Visible = false;
            // 
            // ICInsPaymentLabelA
            // 
            this.ICInsPaymentLabelA.Appearance.ForeColor = System.Drawing.Color.Blue;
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
            this.ICDeductibleLabelA.Appearance.ForeColor = System.Drawing.Color.Blue;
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
            this.ICCaseTotalLabelA.Appearance.ForeColor = System.Drawing.Color.Blue;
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
            this.ICGuarantorPortionLabelA.Appearance.ForeColor = System.Drawing.Color.Blue;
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
            this.ICGuarantorPortionLabelB.Appearance.TextHAlignAsString = "Right";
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
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 23);
            this.label1.TabIndex = 12;
            this.label1.Text = "Case:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currentStatusLbl
            // 
            this.currentStatusLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentStatusLbl.Location = new System.Drawing.Point(90, 22);
            this.currentStatusLbl.Name = "currentStatusLbl";
            this.currentStatusLbl.Size = new System.Drawing.Size(186, 16);
            this.currentStatusLbl.TabIndex = 10;
            // 
            // CaseLabel
            // 
            this.CaseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CaseLabel.Appearance.TextVAlignAsString = "Middle";
            this.CaseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.ultraGroupBox1.BackColorInternal = System.Drawing.SystemColors.Window;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.ultraGroupBox1.Controls.Add(this.ICInsBenefitsCoverageButton);
            this.ultraGroupBox1.Controls.Add(this.ICViewEstTotalsCheckEditor);
            this.ultraGroupBox1.Controls.Add(this.ICViewTotalsCheckEditor);
            this.ultraGroupBox1.Controls.Add(this.ICInsBenefitsButton);
            this.ultraGroupBox1.Controls.Add(this.ICSecInsNotesButton);
            this.ultraGroupBox1.Controls.Add(this.ICPrimInsNotesButton);
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 44);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(288, 108);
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
            this.ICInsBenefitsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ICInsBenefitsButton.Location = new System.Drawing.Point(22, 34);
            this.ICInsBenefitsButton.Name = "ICInsBenefitsButton";
            this.ICInsBenefitsButton.Size = new System.Drawing.Size(76, 22);
            this.ICInsBenefitsButton.TabIndex = 8;
            this.ICInsBenefitsButton.Text = "Ins Benefits";
            this.ICInsBenefitsButton.Click += new System.EventHandler(this.ICInsBenefitsButton_Click);
            // 
            // ICSecInsNotesButton
            // 
            this.ICSecInsNotesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ICSecInsNotesButton.Location = new System.Drawing.Point(128, 8);
            this.ICSecInsNotesButton.Name = "ICSecInsNotesButton";
            this.ICSecInsNotesButton.Size = new System.Drawing.Size(76, 22);
            this.ICSecInsNotesButton.TabIndex = 7;
            this.ICSecInsNotesButton.Text = "Sec Ins Notes";
            this.ICSecInsNotesButton.Click += new System.EventHandler(this.ICSecInsNotesButton_Click);
            // 
            // ICPrimInsNotesButton
            // 
            this.ICPrimInsNotesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ICPrimInsNotesButton.Location = new System.Drawing.Point(22, 8);
            this.ICPrimInsNotesButton.Name = "ICPrimInsNotesButton";
            this.ICPrimInsNotesButton.Size = new System.Drawing.Size(76, 22);
            this.ICPrimInsNotesButton.TabIndex = 6;
            this.ICPrimInsNotesButton.Text = "Prim Ins Notes";
            this.ICPrimInsNotesButton.Click += new System.EventHandler(this.ICPrimInsNotesButton_Click);
            // 
            // ICInsBenefitsCoverageButton
            // 
            this.ICInsBenefitsCoverageButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ICInsBenefitsCoverageButton.Location = new System.Drawing.Point(128, 34);
            this.ICInsBenefitsCoverageButton.Name = "ICInsBenefitsCoverageButton";
            this.ICInsBenefitsCoverageButton.Size = new System.Drawing.Size(76, 22);
            this.ICInsBenefitsCoverageButton.TabIndex = 11;
            this.ICInsBenefitsCoverageButton.Text = "Benefits/Cov";
            this.ICInsBenefitsCoverageButton.Click += new System.EventHandler(this.ICInsBenefitsCoverageButton_Click);
            // 
            // TxInsuranceCoverage
            // 
            this.Controls.Add(this.panel1);
            this.Name = "TxInsuranceCoverage";
            this.Size = new System.Drawing.Size(288, 376);
            this.VisibleChanged += new System.EventHandler(this.TxInsuranceCoverage_VisibleChanged);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Opens the insurance module in add-notes mode for the current patient. The button is
        /// enabled only when the patient has a primary dental plan.
        /// </summary>
        private void ICPrimInsNotesButton_Click(object sender, System.EventArgs e)
        {
            // Passes 1 for the primary plan. The secondary-notes button passes 2.
            InsuranceMain.CallExecute(this.Patient.PatientId, 1, true, CovIns_LaunchMode.CovIns_LaunchMode_AddNotes);
        }

        /// <summary>
        /// Enabled only when the patient has both a primary and a secondary dental plan.
        /// </summary>
        private void ICSecInsNotesButton_Click(object sender, System.EventArgs e)
        {
            InsuranceMain.CallExecute(this.Patient.PatientId, 2, true, CovIns_LaunchMode.CovIns_LaunchMode_AddNotes);
        }

        /// <summary>
        /// Passes the Patient object itself rather than its id to the benefits details form.
        /// </summary>
        private void ICInsBenefitsButton_Click(object sender, System.EventArgs e)
        {
            TxInsuranceBenefitsDetailsForm.Launch(this.Patient);
        }

        private void ICViewTotalsCheckEditor_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both the caption label and the value label follow the check box. The choice is saved
            // to the shared options, which raises Element_ValueChanged on every subscribed panel.
            this.ICCaseTotalLabelA.Visible = this.ICCaseTotalLabelB.Visible = ICViewTotalsCheckEditor.Checked;
            TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals = ICViewTotalsCheckEditor.Checked;
        }

        private void ICViewEstTotalsCheckEditor_CheckedChanged(object sender, System.EventArgs e)
        {
            // All six estimate labels (deductible, insurance payment and guarantor portion, each
            // caption and value) switch together.
            this.ICDeductibleLabelA.Visible = this.ICDeductibleLabelB.Visible = this.ICInsPaymentLabelA.Visible = this.ICInsPaymentLabelB.Visible =
                this.ICGuarantorPortionLabelA.Visible = this.ICGuarantorPortionLabelB.Visible = ICViewEstTotalsCheckEditor.Checked;
            TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals = ICViewEstTotalsCheckEditor.Checked;
        }

        private void TxInsuranceCoverage_VisibleChanged(object sender, System.EventArgs e)
        {
            // VisibleChanged fires on both show and hide, so the data is refreshed in either case.
            this.Focus();
            // The patient refresh ends with a case refresh, so the buttons and the totals are both
            // current whenever visibility changes.
            TxInsuranceCoveragePatientRefresh();
        }

        /// <summary>
        /// Enables controls from the Patient's dental plan flags and finishes with the case
        /// figures. Both branches set every button, so a panel reused for another patient keeps no
        /// button state from the last one.
        /// </summary>
        public void TxInsuranceCoveragePatientRefresh()
        {
            // Without a valid patient the whole panel is disabled and the case is not refreshed.
            if (this.Patient == null || this.Patient.IsValid == false)
            {
                // Returning here skips the case refresh, so the header and totals keep their
                // previous text while disabled.
                this.Enabled = false;
                return;
            }
            this.Enabled = true;
            // Every insurance button needs a primary dental plan. The secondary notes button also
            // needs a secondary plan.
            if (!this.Patient.HasPrimaryDentalIns)
            {
                this.ICPrimInsNotesButton.Enabled = false;
                this.ICInsBenefitsButton.Enabled = false;
                this.ICSecInsNotesButton.Enabled = false;
                this.ICInsBenefitsCoverageButton.Enabled = false;
            }
            else
            {
                this.ICPrimInsNotesButton.Enabled = true;
                this.ICInsBenefitsButton.Enabled = true;
                this.ICInsBenefitsCoverageButton.Enabled = true;
                if (!this.Patient.HasSecondaryDentalIns)
                {
                    this.ICSecInsNotesButton.Enabled = false;
                }
                else
                {
                    this.ICSecInsNotesButton.Enabled = true;
                }
            }
            TxInsuranceCoverageCaseRefresh();
        }

        /// <summary>
        /// Fills the case header and the four value labels for m_case. It writes only text; whether
        /// a label is shown depends on the check boxes. It is called from the patient refresh, from
        /// InfoChangedEvent and when the plan-maximums option changes.
        /// </summary>
        public void TxInsuranceCoverageCaseRefresh()
        {
            // This overrides the Enabled = true set during the patient refresh. The panel is
            // enabled only while a case is selected.
            this.Enabled = this.m_case != null;
            try
            {
                if (this.m_case == null)
                {
                    this.CaseLabel.Text = null;
                    this.CaseLabel.Appearance.Image = null;
                    this.currentStatusLbl.Text = null;
                    // Zeroes the value labels so no figures from a previous case stay on screen.
                    this.ResetTxInsuranceCoverage();
                }
                else
                {
                    // The leading spaces pad the description away from the case icon shown in the
                    // same label.
                    this.CaseLabel.Text = "  " + m_case.Description;
                    // The icon comes from the case priority and status, with the third argument
                    // passed as false.
                    this.CaseLabel.Appearance.Image = TxCaseHelper.GetIconForCase(this.m_case.Priority, this.m_case.Status, false);
                    this.currentStatusLbl.Text = this.m_case.MostRecentHistoryStatusString;
                    PaneBSettingOptions cOptions = TxCaseHelper.PaneBSettingOptions;
                    // This is the same one-time load as in startup, so View_UseDentalPlanMaximums
                    // below is read from the loaded options.
                    if (!cOptions.FileLoadHasOccurred)
                    {
                        cOptions.LoadFromCustFile();
                    }

                    // Only procedures still planned or presented count toward the case total. For
                    // example, planned 120.00 plus presented 80.00 plus a procedure with any other
                    // status gives 200.00.
                    decimal totalFee = 0;
                    foreach (ProcedureContainer prc in this.m_case.AllProcedures)
                    {
                        if (prc.ChartStatus == EChartStatus.ctsTPlanned || prc.ChartStatus == EChartStatus.ctsTPresented)
                        {
                            totalFee += prc.Amount;
                        }
                    }
                    // "C" formats with the current culture's currency symbol and decimals.
                    this.ICCaseTotalLabelB.Text = totalFee.ToString("C");

                    // If the patient is missing or invalid, the deductible, insurance and
                    // guarantor labels keep whatever text they held before.
                    if ((this.Patient != null) && this.Patient.IsValid)
                    {
                        // With a primary plan, all three figures come from one EstimateHelper
                        // built for this patient, case and estimate option.
                        if (this.Patient.HasPrimaryDentalIns)
                        {
                            // When plan maximums are in use, the estimate uses dental benefits
                            // only. Otherwise it uses all benefits.
                            GuestimateOptions options = GuestimateOptions.gtoOnlyDenBenefit;
                            if (!cOptions.View_UseDentalPlanMaximums)
                            {
                                options = GuestimateOptions.gtoAllBenefit;
                            }
                            // The patient id comes from the case's own progress data, not from the
                            // Patient property.
                            int patId = this.m_case.TreamentCases.Progress.Patient.PatientId;
                            // A new estimator is created on every refresh, and the option chosen
                            // above is fixed into it for all the calls that follow.
                            IInsuranceEstimator estimator = new EstimateHelper(patId, this.m_case.CaseId, options); ;
                            // A deductible figure is shown only when plan maximums are in use.
                            // Otherwise the label is left blank.
                            if (cOptions.View_UseDentalPlanMaximums)
                            {
                                // Each estimator call here passes 0 first and then false and true.
                                // Only the insurance total also takes the patient id.
                                decimal value = estimator.GetTotalTxProcEstDeductible(0, false, true);
                                this.ICDeductibleLabelB.Text = value.ToString("C");
                            }
                            else
                            {
                                this.ICDeductibleLabelB.Text = String.Empty;
                            }
                            decimal ins = estimator.GetTotalTxCaseInsEst(0, patId, false, true);
                            this.ICInsPaymentLabelB.Text = ins.ToString("C");
                            // The guarantor portion is taken from the estimator, not worked out
                            // here from the case total and the insurance figure.
                            decimal guar = estimator.GetTotalTxPlanPatPortion(0, false, true);
                            this.ICGuarantorPortionLabelB.Text = guar.ToString("C");

                        }
                        else // non-insurance patient estimates
                        {
                            // With no primary dental plan, insurance pays nothing and the
                            // guarantor owes the full case total. For example, a total of 200.00
                            // gives 0.00 insurance and 200.00 guarantor portion.
                            if (cOptions.View_UseDentalPlanMaximums)
                            {
                               // Shows zero currency only when plan maximums are on, matching the
                               // blank-or-value rule of the insured branch.
                               this.ICDeductibleLabelB.Text = 0.ToString("C");
                            }
                            else
                            {
                                this.ICDeductibleLabelB.Text = String.Empty;
                            }
                            this.ICInsPaymentLabelB.Text = 0.ToString("C");
                            this.ICGuarantorPortionLabelB.Text = totalFee.ToString("C");
                        }
                    }
                } // end of _ else if m_case == null
            }
            catch (Exception ex)
            {
                // Any failure while building the figures is shown to the user instead of
                // propagating out of the event handler. Labels already updated keep their new
                // text.
                MessageBox.Show(ex.Message, "error");
            }
        }

        /// <summary>
        /// Also runs when the case is null. The caller clears the header labels, not this method.
        /// </summary>
        public void ResetTxInsuranceCoverage()
        {
            // Resets only the value labels to zero currency. Visibility and captions are
            // unchanged.
            this.ICCaseTotalLabelB.Text = (0).ToString("C");
            this.ICDeductibleLabelB.Text = (0).ToString("C");
            this.ICGuarantorPortionLabelB.Text = (0).ToString("C");
            this.ICInsPaymentLabelB.Text = (0).ToString("C");
        }
        #endregion

        /// <summary>
        /// Every subscribed panel runs this for either view option. It changes only this panel's
        /// check boxes, whose CheckedChanged handlers then set label visibility.
        /// </summary>
        private void Element_ValueChanged(object sender, EventArgs e)
        {
            // Writing the same value back through the check boxes raises CheckedChanged again.
            // This is harmless because it stores the value the options already hold.
            this.ICViewTotalsCheckEditor.Checked = TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals;
            this.ICViewEstTotalsCheckEditor.Checked = TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals;
        }

        /// <summary>
        /// The recalculation reads View_UseDentalPlanMaximums again, which picks the estimate
        /// option and decides whether a deductible is shown.
        /// </summary>
        private void View_UseDentalPlanMaximums_Element_ValueChanged(object sender, EventArgs e)
        {
            this.TxInsuranceCoverageCaseRefresh();
        }

        /// <summary>
        /// Only stores the patient. Buttons and figures update on the next DataRefresh or
        /// VisibleChanged.
        /// </summary>
        public void SetPatient(Patient pat)
        {
            this.Patient = pat;
        }

        /// <summary>
        /// The public refresh for callers after SetPatient or SetCase.
        /// </summary>
        public void DataRefresh()
        {
            // Refreshes the patient-dependent buttons first, then the case totals.
            this.TxInsuranceCoveragePatientRefresh();
        }

        /// <summary>
        /// Passes the same plan number 1 as the primary notes button but opens
        /// coverage-and-benefits mode, so it always shows the primary plan.
        /// </summary>
        private void ICInsBenefitsCoverageButton_Click(object sender, EventArgs e)
        {
            InsuranceMain.CallExecute(this.Patient.PatientId, 1, true, CovIns_LaunchMode.CovIns_LaunchMode_CoverageAndBenefits);
        }
    }
}
