/*
 * Collects the options for printing clinical notes: a date range, a provider range, a patient
 * choice (current patient, current family or a range of last names) and three privacy check boxes.
 * The caller builds it with a patient and shows it, and after OK reads the results through the
 * public properties and methods. Load checks Current Patient, and the range radio button's
 * CheckedChanged enables or disables the patient range fields. Blank text boxes are turned into
 * the "All" text both when focus leaves them and in the getters. If voice is initialized, a helper
 * sends and unloads its vocabulary as the form gains and loses focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Rallato.Common;
using Rallato.Shared.Nondb;
using Rallato.POAssist;


namespace Rallato.RptArchitect.Chart.ClinicalNotes
{
	/// <summary>
	/// Summary description for ClinicalNotesDlg.
	/// </summary>
	public class ClinicalNotesDlg : System.Windows.Forms.Form
    {
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor EditBoxProviderTo;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor EditBoxProviderFrom;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatientBirthday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatChartNumber;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatientSSN;
        private Infragistics.Win.Misc.UltraButton OkButton;
        private Infragistics.Win.Misc.UltraButton BtnCancel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor editPatientTo;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox7;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor editPatientFrom;
        private Infragistics.Win.Misc.UltraLabel LabelPatTo;
        private Infragistics.Win.Misc.UltraLabel LabelPatFrom;
        private System.Windows.Forms.RadioButton radioCurrentFamily;
        private System.Windows.Forms.RadioButton radioCurrentPatient;
        private System.Windows.Forms.RadioButton radioPatientRange;
        private Rallato.Controls.RallatoDateRangePickerControl rallatoDateRangePickerControl1;
        private Rallato.Controls.CheveronButton ButtonSelectPatFrom;
        private Rallato.Controls.CheveronButton BtnSelectProvTo;
        private Rallato.Controls.CheveronButton cheveronButton1;
        private Rallato.Controls.CheveronButton ButtonSelectPatTo;

		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both fields start as new Patient objects, but the constructor overwrites them with its
        /// argument before any caller can read them.
        /// </summary>
        private Rallato.POAssist.Patient m_selectedPatientFrom = new Patient();
        private Rallato.POAssist.Patient m_selectedPatientTo = new Patient();

        #region Constructor
		/// <summary>
		/// pat becomes both the From and To patient and may be null. Load checks for null before
		/// using it.
		/// </summary>
		public ClinicalNotesDlg(Patient pat)
		{
			// InitializeComponent has to run before the switch below, because that switch writes
			// CheckBoxPatientSSN.Text and the box does not exist until this call creates it.
			InitializeComponent();
            // Handle region specific texts
            switch (Rallato.POAssist.RallatoSysCache.Practice.BusinessRegion)
            {
                // In the CA region only the label changes. HidePatientSSN still reads this same
                // check box, so callers get the "Hide Patient Vet" choice through that property.
                case EBusinessRuleRegion.CA:
                    CheckBoxPatientSSN.Text = "Hide Patient Vet";
                    break;

                // Any region other than CA keeps the designer label "Hide Patient SSN".
                case EBusinessRuleRegion.OTHER:
                    break;
            }

            // From and To hold the same reference. The patient picker buttons change only the name
            // text boxes, never these fields.
            m_selectedPatientFrom = pat;
			m_selectedPatientTo = pat;
			// InitializeVoice subscribes to this form's Activated and Deactivate events, so it is
			// called after the controls exist.
			InitializeVoice();
		}
        #endregion

        #region Dispose
        protected override void Dispose( bool disposing )
		{
			// Only the explicit-dispose path releases the container. The finalizer path (disposing
			// false) goes straight to the base class.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// After this call, FromPatient() and ToPatient() return null.
        /// </summary>
        public void clearMemory()
        {
            // Drops the dialog's references to the patient so it is not kept alive through the
            // form.
            m_selectedPatientFrom = null;
            m_selectedPatientTo = null;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The date picker starts at the widest span and every range text box starts as
        /// "&lt;ALL&gt;". The two patient picker buttons start disabled until Load and
        /// SetControlsEnabled set the real state.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.rallatoDateRangePickerControl1 = new Rallato.Controls.RallatoDateRangePickerControl();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.BtnSelectProvTo = new Rallato.Controls.CheveronButton();
            this.cheveronButton1 = new Rallato.Controls.CheveronButton();
            this.EditBoxProviderTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.EditBoxProviderFrom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.CheckBoxPatientBirthday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxPatChartNumber = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxPatientSSN = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.OkButton = new Infragistics.Win.Misc.UltraButton();
            this.BtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.editPatientTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ButtonSelectPatTo = new Rallato.Controls.CheveronButton();
            this.ButtonSelectPatFrom = new Rallato.Controls.CheveronButton();
            this.radioPatientRange = new System.Windows.Forms.RadioButton();
            this.radioCurrentFamily = new System.Windows.Forms.RadioButton();
            this.radioCurrentPatient = new System.Windows.Forms.RadioButton();
            this.editPatientFrom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.LabelPatTo = new Infragistics.Win.Misc.UltraLabel();
            this.LabelPatFrom = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editPatientTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editPatientFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.rallatoDateRangePickerControl1);
            this.ultraGroupBox1.Location = new System.Drawing.Point(8, 8);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(328, 79);
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "Date Range";
            // 
            // rallatoDateRangePickerControl1
            // 
            this.rallatoDateRangePickerControl1.FromDate = new System.DateTime(((long)(0)));
            this.rallatoDateRangePickerControl1.Location = new System.Drawing.Point(2, 19);
            this.rallatoDateRangePickerControl1.Name = "rallatoDateRangePickerControl1";
            this.rallatoDateRangePickerControl1.Size = new System.Drawing.Size(300, 47);
            this.rallatoDateRangePickerControl1.TabIndex = 2;
            this.rallatoDateRangePickerControl1.ToDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.BtnSelectProvTo);
            this.ultraGroupBox3.Controls.Add(this.cheveronButton1);
            this.ultraGroupBox3.Controls.Add(this.EditBoxProviderTo);
            this.ultraGroupBox3.Controls.Add(this.EditBoxProviderFrom);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox3.Location = new System.Drawing.Point(342, 8);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(166, 79);
            this.ultraGroupBox3.TabIndex = 4;
            this.ultraGroupBox3.Text = "Select Pro&vider";
            // 
            // BtnSelectProvTo
            // 
            this.BtnSelectProvTo.Location = new System.Drawing.Point(112, 49);
            this.BtnSelectProvTo.MaximumSize = new System.Drawing.Size(64, 64);
            this.BtnSelectProvTo.MinimumSize = new System.Drawing.Size(15, 15);
            this.BtnSelectProvTo.Name = "BtnSelectProvTo";
            this.BtnSelectProvTo.Size = new System.Drawing.Size(24, 24);
            this.BtnSelectProvTo.TabIndex = 7;
            this.BtnSelectProvTo.Text = ">>...";
            this.BtnSelectProvTo.Click += new System.EventHandler(this.BtnSelectProvTo_Click);
            // 
            // cheveronButton1
            // 
            this.cheveronButton1.Location = new System.Drawing.Point(112, 19);
            this.cheveronButton1.MaximumSize = new System.Drawing.Size(64, 64);
            this.cheveronButton1.MinimumSize = new System.Drawing.Size(15, 15);
            this.cheveronButton1.Name = "cheveronButton1";
            this.cheveronButton1.Size = new System.Drawing.Size(24, 24);
            this.cheveronButton1.TabIndex = 6;
            this.cheveronButton1.Text = "BtnSelectProvFrom";
            this.cheveronButton1.Click += new System.EventHandler(this.BtnSelectProvFrom_Click);
            // 
            // EditBoxProviderTo
            // 
            this.EditBoxProviderTo.Location = new System.Drawing.Point(48, 49);
            this.EditBoxProviderTo.Name = "EditBoxProviderTo";
            this.EditBoxProviderTo.Size = new System.Drawing.Size(56, 21);
            this.EditBoxProviderTo.TabIndex = 4;
            this.EditBoxProviderTo.Text = "<ALL>";
            this.EditBoxProviderTo.Leave += new System.EventHandler(this.EditBoxProviderTo_Leave);
            // 
            // EditBoxProviderFrom
            // 
            this.EditBoxProviderFrom.Location = new System.Drawing.Point(48, 22);
            this.EditBoxProviderFrom.Name = "EditBoxProviderFrom";
            this.EditBoxProviderFrom.Size = new System.Drawing.Size(56, 21);
            this.EditBoxProviderFrom.TabIndex = 1;
            this.EditBoxProviderFrom.Text = "<ALL>";
            this.EditBoxProviderFrom.Leave += new System.EventHandler(this.EditBoxProviderFrom_Leave);
            // 
            // ultraLabel6
            // 
            appearance13.TextVAlignAsString = "Bottom";
            this.ultraLabel6.Appearance = appearance13;
            this.ultraLabel6.Location = new System.Drawing.Point(16, 49);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(24, 16);
            this.ultraLabel6.TabIndex = 3;
            this.ultraLabel6.Text = "To:";
            // 
            // ultraLabel5
            // 
            appearance14.TextVAlignAsString = "Bottom";
            this.ultraLabel5.Appearance = appearance14;
            this.ultraLabel5.Location = new System.Drawing.Point(8, 22);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(40, 16);
            this.ultraLabel5.TabIndex = 0;
            this.ultraLabel5.Text = "From:";
            // 
            // ultraGroupBox6
            // 
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatientBirthday);
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatChartNumber);
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatientSSN);
            this.ultraGroupBox6.Location = new System.Drawing.Point(326, 95);
            this.ultraGroupBox6.Name = "ultraGroupBox6";
            this.ultraGroupBox6.Size = new System.Drawing.Size(182, 103);
            this.ultraGroupBox6.TabIndex = 8;
            this.ultraGroupBox6.Text = "Pa&tient Privacy";
            // 
            // CheckBoxPatientBirthday
            // 
            this.CheckBoxPatientBirthday.Location = new System.Drawing.Point(16, 71);
            this.CheckBoxPatientBirthday.Name = "CheckBoxPatientBirthday";
            this.CheckBoxPatientBirthday.Size = new System.Drawing.Size(160, 20);
            this.CheckBoxPatientBirthday.TabIndex = 2;
            this.CheckBoxPatientBirthday.Text = "Hide Patient Birthday";
            // 
            // CheckBoxPatChartNumber
            // 
            this.CheckBoxPatChartNumber.Location = new System.Drawing.Point(16, 44);
            this.CheckBoxPatChartNumber.Name = "CheckBoxPatChartNumber";
            this.CheckBoxPatChartNumber.Size = new System.Drawing.Size(160, 20);
            this.CheckBoxPatChartNumber.TabIndex = 1;
            this.CheckBoxPatChartNumber.Text = "Hide Patient Chart Number";
            // 
            // CheckBoxPatientSSN
            // 
            this.CheckBoxPatientSSN.Location = new System.Drawing.Point(16, 18);
            this.CheckBoxPatientSSN.Name = "CheckBoxPatientSSN";
            this.CheckBoxPatientSSN.Size = new System.Drawing.Size(120, 20);
            this.CheckBoxPatientSSN.TabIndex = 0;
            this.CheckBoxPatientSSN.Text = "Hide Patient SSN";
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(340, 212);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 9;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(433, 212);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 10;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // editPatientTo
            // 
            this.editPatientTo.Location = new System.Drawing.Point(66, 116);
            this.editPatientTo.Name = "editPatientTo";
            this.editPatientTo.Size = new System.Drawing.Size(194, 21);
            this.editPatientTo.TabIndex = 4;
            this.editPatientTo.Text = "<ALL>";
            this.editPatientTo.Leave += new System.EventHandler(this.editPatientTo_Leave);
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Controls.Add(this.ButtonSelectPatTo);
            this.ultraGroupBox7.Controls.Add(this.ButtonSelectPatFrom);
            this.ultraGroupBox7.Controls.Add(this.radioPatientRange);
            this.ultraGroupBox7.Controls.Add(this.radioCurrentFamily);
            this.ultraGroupBox7.Controls.Add(this.radioCurrentPatient);
            this.ultraGroupBox7.Controls.Add(this.editPatientTo);
            this.ultraGroupBox7.Controls.Add(this.editPatientFrom);
            this.ultraGroupBox7.Controls.Add(this.LabelPatTo);
            this.ultraGroupBox7.Controls.Add(this.LabelPatFrom);
            this.ultraGroupBox7.Location = new System.Drawing.Point(8, 90);
            this.ultraGroupBox7.Name = "ultraGroupBox7";
            this.ultraGroupBox7.Size = new System.Drawing.Size(312, 150);
            this.ultraGroupBox7.TabIndex = 11;
            this.ultraGroupBox7.Text = "Select &Patient";
            // 
            // ButtonSelectPatTo
            // 
            this.ButtonSelectPatTo.Enabled = false;
            this.ButtonSelectPatTo.Location = new System.Drawing.Point(269, 114);
            this.ButtonSelectPatTo.MaximumSize = new System.Drawing.Size(64, 64);
            this.ButtonSelectPatTo.MinimumSize = new System.Drawing.Size(15, 15);
            this.ButtonSelectPatTo.Name = "ButtonSelectPatTo";
            this.ButtonSelectPatTo.Size = new System.Drawing.Size(24, 24);
            this.ButtonSelectPatTo.TabIndex = 10;
            this.ButtonSelectPatTo.Text = ">>...";
            this.ButtonSelectPatTo.Click += new System.EventHandler(this.ButtonSelectPatTo_Click);
            // 
            // ButtonSelectPatFrom
            // 
            this.ButtonSelectPatFrom.Enabled = false;
            this.ButtonSelectPatFrom.Location = new System.Drawing.Point(269, 90);
            this.ButtonSelectPatFrom.MaximumSize = new System.Drawing.Size(64, 64);
            this.ButtonSelectPatFrom.MinimumSize = new System.Drawing.Size(15, 15);
            this.ButtonSelectPatFrom.Name = "ButtonSelectPatFrom";
            this.ButtonSelectPatFrom.Size = new System.Drawing.Size(24, 24);
            this.ButtonSelectPatFrom.TabIndex = 9;
            this.ButtonSelectPatFrom.Text = "cheveronButton1";
            this.ButtonSelectPatFrom.Click += new System.EventHandler(this.ButtonSelectPatFrom_Click);
            // 
            // radioPatientRange
            // 
            this.radioPatientRange.AutoSize = true;
            this.radioPatientRange.Location = new System.Drawing.Point(8, 67);
            this.radioPatientRange.Name = "radioPatientRange";
            this.radioPatientRange.Size = new System.Drawing.Size(184, 17);
            this.radioPatientRange.TabIndex = 8;
            this.radioPatientRange.TabStop = true;
            this.radioPatientRange.Text = "Range of Patients (by Last Name)";
            this.radioPatientRange.UseVisualStyleBackColor = true;
            this.radioPatientRange.CheckedChanged += new System.EventHandler(this.radioPatientRange_CheckedChanged);
            // 
            // radioCurrentFamily
            // 
            this.radioCurrentFamily.AutoSize = true;
            this.radioCurrentFamily.Location = new System.Drawing.Point(8, 44);
            this.radioCurrentFamily.Name = "radioCurrentFamily";
            this.radioCurrentFamily.Size = new System.Drawing.Size(206, 17);
            this.radioCurrentFamily.TabIndex = 7;
            this.radioCurrentFamily.TabStop = true;
            this.radioCurrentFamily.Text = "All Members of Current Patient\'s Family";
            this.radioCurrentFamily.UseVisualStyleBackColor = true;
            // 
            // radioCurrentPatient
            // 
            this.radioCurrentPatient.AutoSize = true;
            this.radioCurrentPatient.Location = new System.Drawing.Point(8, 20);
            this.radioCurrentPatient.Name = "radioCurrentPatient";
            this.radioCurrentPatient.Size = new System.Drawing.Size(95, 17);
            this.radioCurrentPatient.TabIndex = 6;
            this.radioCurrentPatient.TabStop = true;
            this.radioCurrentPatient.Text = "Current Patient";
            this.radioCurrentPatient.UseVisualStyleBackColor = true;
            // 
            // editPatientFrom
            // 
            this.editPatientFrom.Location = new System.Drawing.Point(66, 91);
            this.editPatientFrom.Name = "editPatientFrom";
            this.editPatientFrom.Size = new System.Drawing.Size(194, 21);
            this.editPatientFrom.TabIndex = 1;
            this.editPatientFrom.Text = "<ALL>";
            this.editPatientFrom.Leave += new System.EventHandler(this.editPatientFrom_Leave);
            // 
            // LabelPatTo
            // 
            appearance11.TextHAlignAsString = "Left";
            appearance11.TextVAlignAsString = "Bottom";
            this.LabelPatTo.Appearance = appearance11;
            this.LabelPatTo.Location = new System.Drawing.Point(26, 116);
            this.LabelPatTo.Name = "LabelPatTo";
            this.LabelPatTo.Size = new System.Drawing.Size(40, 16);
            this.LabelPatTo.TabIndex = 3;
            this.LabelPatTo.Text = "To:";
            // 
            // LabelPatFrom
            // 
            appearance12.TextHAlignAsString = "Left";
            appearance12.TextVAlignAsString = "Bottom";
            this.LabelPatFrom.Appearance = appearance12;
            this.LabelPatFrom.Location = new System.Drawing.Point(26, 92);
            this.LabelPatFrom.Name = "LabelPatFrom";
            this.LabelPatFrom.Size = new System.Drawing.Size(40, 16);
            this.LabelPatFrom.TabIndex = 0;
            this.LabelPatFrom.Text = "From:";
            // 
            // ClinicalNotesDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(516, 248);
            this.ControlBox = false;
            this.Controls.Add(this.ultraGroupBox7);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ultraGroupBox6);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ClinicalNotesDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Clinical Notes";
            this.Load += new System.EventHandler(this.ClinicalNotesDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editPatientTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            this.ultraGroupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editPatientFrom)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Properties

        public DateTime DateFrom
        {
            get
            {
                // Returns the picker's value as it is. Check DateFromAllDates to tell "no lower
                // bound" apart from a real date.
                return rallatoDateRangePickerControl1.FromDate;
            }
        }

        public bool DateFromAllDates
        {
            get
            {
                // The designer sets FromDate to DateTime(0 ticks), which equals DateTime.MinValue.
                // The dialog therefore opens reporting "all dates" on the From side.
                return (rallatoDateRangePickerControl1.FromDate == System.DateTime.MinValue);
            }
        }

        public DateTime DateTo
        {
            get
            {
                return rallatoDateRangePickerControl1.ToDate;
            }
        }

        public bool DateToAllDates
        {
            get
            {
                // True only when the picker's ToDate equals DateTime.MaxValue exactly, tick for
                // tick.
                return (rallatoDateRangePickerControl1.ToDate == System.DateTime.MaxValue);
            }
        }

		/// <summary>
		/// An empty box is reported as the "All" text, so callers never receive an empty provider
		/// id.
		/// </summary>
		public string ProviderFrom
		{
			get {				
				string retVal = EditBoxProviderFrom.Text;
                // An empty box falls back to the localized "All" text, the same text the Leave
                // handlers write into the box.
                if (retVal.Length < 1)
                    retVal = StringManager.GetString("AllString");
				return retVal;
			}
		}

		public string ProviderTo
		{
			get {				
				// Same rule as ProviderFrom, applied to the To box.
				string retVal = EditBoxProviderTo.Text;
                if (retVal.Length < 1)
                    retVal = StringManager.GetString("AllString");
				return retVal;
			}
		}

		public bool HidePatientSSN
        {
            get
            {
                // Reads the check box directly. No copy is stored, so the setter and the UI always
                // agree.
                return CheckBoxPatientSSN.Checked;
            }
            set
            {
                CheckBoxPatientSSN.Checked = value;
            }
        }

        public bool HidePatChartNumber
        {
            get
            {
                return CheckBoxPatChartNumber.Checked;
            }
            set
            {
                CheckBoxPatChartNumber.Checked = value;
            }
        }

        public bool HidePatientBirthday
        {
            get
            {
                return CheckBoxPatientBirthday.Checked;
            }
            set
            {
                CheckBoxPatientBirthday.Checked = value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Returns the id to store in the box. It is the picked provider only when the user or the
        /// form selected one; any other result returns currentProviderId unchanged.
        /// </summary>
        private string GetProviderIdFormUser(string currentProviderId)
        {
            // The provider is built from the box's current id and passed by ref, so the selection
            // form can replace it with the picked one.
            Provider tmpProvider = new Provider(currentProviderId);
  
            // Primary, secondary and inactive providers are all offered, and only one can be
            // picked at a time.
            UsersFilter filter = new UsersFilter();
            // All three flags widen the list: primary, secondary and inactive providers can all be
            // chosen.
            filter.PrimaryProviders = true;
            filter.SecondaryProviders = true;
            filter.IncludeInactived = true;

            Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult formRet = Rallato.Shared.Forms.SelectProviderForm.Launch(ref tmpProvider, filter,
				Rallato.Controls.EProvListMultiSelect.SingleOnly);
  
            // Both user and automatic selection count as a pick. Any other result, such as a
            // cancel, keeps the old id. For example, cancelling with "<ALL>" in the box leaves
            // "<ALL>".
            if((formRet == Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult.UserSelectedProvider)
                || (formRet == Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult.AutoSelectedProvider))
                return tmpProvider.ProviderId;
            else
                return currentProviderId;
        }

        private void BtnSelectProvFrom_Click(object sender, System.EventArgs e)
        {
            // The From picker is wired through the control named cheveronButton1 in
            // InitializeComponent.
            EditBoxProviderFrom.Text = GetProviderIdFormUser(EditBoxProviderFrom.Text);
        }

        private void BtnSelectProvTo_Click(object sender, System.EventArgs e)
        {
            EditBoxProviderTo.Text = GetProviderIdFormUser(EditBoxProviderTo.Text);
        }

        /// <summary>
        /// Checks run in a fixed order: date range, then providers, then patient names. Only the
        /// first failure shows "Invalid Range" and moves focus to that field; the dialog closes
        /// with OK only when all three pass.
        /// </summary>
        internal void OkButton_Click(object sender, System.EventArgs e)
        {
            // The date range is checked first. While it is invalid, the provider and patient
            // checks are not reached.
            if (!rallatoDateRangePickerControl1.IsValidRange)
            {
                Rallato.Controls.RallatoMessageBox.Show(StringManager.GetString("Invalid Range"), StringManager.GetString("ErrorMessageBoxTitle"),
                    System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                rallatoDateRangePickerControl1.Focus();
            }
            else
            {
                // Fetched once per click and shared by both the provider and the patient
                // comparisons below.
                string allStr = StringManager.GetString("AllString");

                // A provider range is rejected only when neither end is the "All" text and From
                // sorts after To, ignoring case. For example, From "smith" and To "ADAMS" is
                // rejected, while From "<all>" always passes if it matches the "All" text in any
                // case.
                if ((String.Compare(ProviderTo,allStr,true) != 0) &&
                    (String.Compare(EditBoxProviderFrom.Text, allStr, true) != 0) &&
                    (String.Compare(EditBoxProviderFrom.Text, EditBoxProviderTo.Text,true) > 0))
                {
                    Rallato.Controls.RallatoMessageBox.Show(StringManager.GetString("Invalid Range"), StringManager.GetString("ErrorMessageBoxTitle"),
                        System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    EditBoxProviderFrom.Focus();
                }
                else
                {
                    // Patient names follow the same rule as providers, compared as last-name-first
                    // text.
                    if ((String.Compare(editPatientTo.Text, allStr, true) != 0) &&
                        (String.Compare(editPatientFrom.Text, allStr, true) != 0) &&
                        (String.Compare(editPatientFrom.Text, editPatientTo.Text, true) > 0))
                    {
                        Rallato.Controls.RallatoMessageBox.Show(StringManager.GetString("Invalid Range"), StringManager.GetString("ErrorMessageBoxTitle"),
                            System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        editPatientFrom.Focus();
                    }
                    else
                    {
                        // Setting DialogResult before Close makes ShowDialog return OK to the
                        // caller.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// BtnCancel also has DialogResult.Cancel set on the button itself. Setting it here as well
        /// gives the same result when this handler is called directly.
        /// </summary>
        internal void BtnCancel_Click(object sender, System.EventArgs e)
        {   
            // Close after DialogResult lets a modal caller see Cancel even when the handler runs
            // on its own.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Voice stuff
        // ---------------------------------------------------------------------	
        // InitializeVoice
        // ---------------------------------------------------------------------	
        private void InitializeVoice()
        {			
            // The shared voice provider is read from VoiceDynLoad each time the dialog is built.
            // The helper below is created only when voice is initialized.
            BRIVINO.Interfaces.Voice.IVoiceProvider vp = VoiceDynLoad.vp;
			
            // Do we have voice
            if (vp.VoiceIsInitialized())
            {
                // A local is enough: the event subscriptions below keep the helper alive for as
                // long as the form exists.
                ClinicalNotesDlgVoice clinicalNotesVoice;
                clinicalNotesVoice = new ClinicalNotesDlgVoice();

                // Set-up the default values
                clinicalNotesVoice.InjectVoiceSend(vp);

                // Remember the form this is working on
                clinicalNotesVoice.InjectClinicalNotesDlg(this);

                // Hook into dialog life cycle events, so we can control load/unload of the vocab
                this.Activated += new System.EventHandler(clinicalNotesVoice.SendVocab);
                // The vocabulary is sent on every activation and unloaded on every deactivation,
                // so it is only loaded while this dialog has focus.
                this.Deactivate += new System.EventHandler(clinicalNotesVoice.UnloadVocab);
            }
        }
        #endregion

        /// <summary>
        /// Follows the same empty-means-All rule as ProviderFrom.
        /// </summary>
        public string PatientNameFrom
        {
            get
            {
                // Starts empty so that a missing control also falls through to the "All" text
                // below.
                string retVal = "";

                if (null != editPatientFrom)
                {
                    retVal = editPatientFrom.Text;
                }

                //This text string may or may not be translated.
                string allStr = StringManager.GetString("AllString");

                //Pretend they chose "All" until we support multi-pat
                if (retVal.Length < 1)
                    retVal = allStr;

                return retVal;
            }
        }

        public string PatientNameTo
        {
            get
            {
                // Same fallback as PatientNameFrom, for the To box.
                string retVal = "";

                if (null != editPatientTo)
                {
                    retVal = editPatientTo.Text;
                }

                //This text string may or may not be translated.
                string allStr = StringManager.GetString("AllString");

                //Pretend they chose "All" until we support multi-pat
                if (retVal.Length < 1)
                    retVal = allStr;

                return retVal;
            }
        }

        /// <summary>
        /// Only the picked patient's Name_LFM text is copied into the box. FromPatient() still
        /// returns the patient given to the constructor. If the search is not handled, the box
        /// keeps its text.
        /// </summary>
        private void ButtonSelectPatFrom_Click(object sender, System.EventArgs e)
        {
            // Reset before the call, so the box is changed only when the selection form sets this
            // flag to true.
            bool bHandleSearchResult = false;
            Rallato.POAssist.Patient selPatient = null;
            Rallato.Shared.Forms.SelectPatientForm.Launch(this, ref selPatient, ref bHandleSearchResult, Rallato.Shared.Legacy.Password.GetLoggedUserId(), 
                Rallato.Common.EPelneroModule.Chart);

            if (bHandleSearchResult == true)
            {
                // The patient range compares these last-name-first strings in OkButton_Click.
                editPatientFrom.Text = selPatient.Name_LFM;
            }

            selPatient = null;
        }

        /// <summary>
        /// Works like ButtonSelectPatFrom_Click, writing to the To box. ToPatient() is unaffected.
        /// </summary>
        private void ButtonSelectPatTo_Click(object sender, System.EventArgs e)
        {
            // Same flow as the From picker, ending in editPatientTo.
            bool bHandleSearchResult = false;
            Rallato.POAssist.Patient selPatient = null;
            Rallato.Shared.Forms.SelectPatientForm.Launch(this, ref selPatient, ref bHandleSearchResult, Rallato.Shared.Legacy.Password.GetLoggedUserId(), 
                Rallato.Common.EPelneroModule.Chart);

            if (bHandleSearchResult == true)
            {
                editPatientTo.Text = selPatient.Name_LFM;
            }

            selPatient = null;
        }

        public Patient FromPatient()
        {
            // Returns the constructor's patient, or null once clearMemory has run or when null was
            // passed in.
            return m_selectedPatientFrom;
        }

        public Patient ToPatient()
        {
            return m_selectedPatientTo;
        }

        /// <summary>
        /// After Load, exactly one of CurrentPatient, CurrentFamily and RangeOfPatients is true,
        /// because the three radio buttons share one group box.
        /// </summary>
        public bool CurrentPatient()
        {
            // Reads the radio button live, so the answer reflects the user's final choice when the
            // dialog closes.
            return radioCurrentPatient.Checked;
        }

        public bool CurrentFamily()
        {
            return radioCurrentFamily.Checked;
        }

        public bool RangeOfPatients()
        {
            return radioPatientRange.Checked;
        }

        /// <summary>
        /// Selecting Current Patient before SetControlsEnabled leaves the range fields disabled on
        /// first show. Until Load runs, none of the three radio buttons is checked.
        /// </summary>
        private void ClinicalNotesDlg_Load(object sender, System.EventArgs e)
        {
            // radioPatientRange was not checked before this line, so its CheckedChanged does not
            // fire here. The explicit SetControlsEnabled call is what disables the range labels
            // and text boxes, which the designer left enabled.
            radioCurrentPatient.Checked = true;
            SetControlsEnabled();

            // With a valid patient, both name boxes are reset to the "All" text. Otherwise they
            // keep the designer's "<ALL>".
            if ((null != m_selectedPatientFrom) && m_selectedPatientFrom.IsValid)
            {
                // Replaces the designer's "<ALL>" with the localized text, so later comparisons
                // against the "All" string match.
                editPatientFrom.Text = StringManager.GetString("AllString");
                editPatientTo.Text = StringManager.GetString("AllString");
            }
        }

        /// <summary>
        /// Only this radio button is wired. RadioButton raises CheckedChanged when it is unchecked
        /// as well, so choosing either other option still disables the range fields.
        /// </summary>
        private void radioPatientRange_CheckedChanged(object sender, System.EventArgs e)
        {
            // Fires both when the range option is chosen and when it loses its check, so one
            // handler covers all three options.
            SetControlsEnabled();
        }

        private void SetControlsEnabled()
        {
            // All six range controls follow the same flag. For example, choosing Current Family
            // makes it false and disables both labels, both boxes and both picker buttons.
            LabelPatFrom.Enabled = radioPatientRange.Checked;
            LabelPatTo.Enabled = radioPatientRange.Checked;
            editPatientFrom.Enabled = radioPatientRange.Checked;
            editPatientTo.Enabled = radioPatientRange.Checked;
            ButtonSelectPatFrom.Enabled = radioPatientRange.Checked;
            ButtonSelectPatTo.Enabled = radioPatientRange.Checked;
        }

        /// <summary>
        /// Refilling an empty box with the "All" text keeps blank from being read as a real
        /// provider or patient bound. The same rule is used in all four Leave handlers.
        /// </summary>
        private void EditBoxProviderTo_Leave(object sender, System.EventArgs e)
        {
            // Blank becomes the "All" text as soon as focus leaves, so OK never compares an empty
            // provider id.
            if (((System.Windows.Forms.Control)EditBoxProviderTo).Text.Length < 1)
            {
                ((System.Windows.Forms.Control)EditBoxProviderTo).Text = StringManager.GetString("AllString");
            }
        }

        private void EditBoxProviderFrom_Leave(object sender, System.EventArgs e)
        {
            // Same refill rule for the provider From box.
            if (((System.Windows.Forms.Control)EditBoxProviderFrom).Text.Length < 1)
            {
                ((System.Windows.Forms.Control)EditBoxProviderFrom).Text = StringManager.GetString("AllString");
            }
        }

        private void editPatientFrom_Leave(object sender, System.EventArgs e)
        {
            // Same refill rule for the patient From box. It only runs while the box is enabled and
            // the user has visited it.
            if (((System.Windows.Forms.Control)editPatientFrom).Text.Length < 1)
            {
                ((System.Windows.Forms.Control)editPatientFrom).Text = StringManager.GetString("AllString");
            }
        }

        private void editPatientTo_Leave(object sender, System.EventArgs e)
        {
            // Same refill rule for the patient To box.
            if (((System.Windows.Forms.Control)editPatientTo).Text.Length < 1)
            {
                ((System.Windows.Forms.Control)editPatientTo).Text = StringManager.GetString("AllString");
            }
        }


    }
}
