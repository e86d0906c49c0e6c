/*
 * Windows Forms dialog for editing print options. Injecting the options data fills the checkboxes
 * from that data and fills the web address and email from the GENERAL settings through RegFuncs.
 * OK writes the controls back, calls Update on the data and closes with an OK result. The Load,
 * Activated, Deactivate and Closed events are forwarded to the navigator, and public methods let
 * the navigator press buttons or toggle checkboxes. The navigator must be injected before the form
 * loads, because Load calls it.
 */
namespace Rallato.Perio.PrintOptions
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Rallato.Perio.Common;
    using Rallato.Shared.Nondb;
    using Infragistics.Win.UltraWinEditors;
    using Rallato.POAssist;
    using Rallato.Common;

    public class PrintOptionsView : Form
    {
        private System.ComponentModel.IContainer components = null;

        #region PrintOptionsData
        public TextBox WebAddressTB;
        public TextBox EMailTB;
        private Label WebAddressLbl;
        private Label EmailLbl;
        public CheckBox PrintCoverPageCB;
        public CheckBox PrintPreviewCB;
        private GroupBox ProviderInformationGB;
        private Button OKBtn;
        private Button CancelBtn;
        public CheckBox DisplayPrintOptionsCB;
       

        private IPrintOptionsData _optionsData;
        private PrintOptionsNavigator _navigator;

        #endregion

        public PrintOptionsView()
        {
            InitializeComponent();

            // Runs after InitializeComponent because HideSSNCB is created there. Regions not
            // listed keep the designer label "&Hide Patient SSN".
            switch(Rallato.POAssist.RallatoSysCache.Practice.BusinessRegion)
            {
                case Rallato.Common.EBusinessRuleRegion.UK_EU:
                    HideSSNCB.Text = "&Hide Patient Vet";
                    break;
                case Rallato.Common.EBusinessRuleRegion.Australia:
                    HideSSNCB.Text = "&Hide Patient SIN";
                    break;
            }
        }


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
 
        #region Inject / Load / Save
        public void InjectPrintOptionsData(IPrintOptionsData optionsData)
        {
            _optionsData = optionsData;
            // Controls are refilled on every injection, so they show the data as it was at that
            // moment.
            LoadControlsFromData();
        }


        public void InjectNavigator(PrintOptionsNavigator navigator)
        {
            // Rejects a second injection of the same instance. Because _navigator starts as null,
            // passing null as the first navigator is also rejected.
            if(_navigator == navigator)
                throw new InvalidEnumArgumentException("IPrintOptionsNavigator parameter already sent with previous inject");
            _navigator = navigator;
        }

        public void LoadControlsFromData()
        {
            // These two values come from the settings store, not from the options data.
            // SaveControlsToData writes them to both.
            WebAddressTB.Text	=   RegFuncs.GetInfString("GENERAL", "webAddress", string.Empty);
            EMailTB.Text		=   RegFuncs.GetInfString("GENERAL", "email", string.Empty);
            PrintPreviewCB.Checked = _optionsData.PrintPreview;
            DisplayPrintOptionsCB.Checked = _optionsData.DisplayPrintOptions;
            HideSSNCB.Checked = _optionsData.HideSSN;
            HideChartNumberCB.Checked = _optionsData.HideChartNumber;
            HideBirthdayCB.Checked = _optionsData.HideBirthday;
        }


        /// <summary>
        /// Only fills the settings and the data object. Persisting the data object is left to the
        /// caller, as m_btnPrint_Click does through Update.
        /// </summary>
        public void SaveControlsToData()
        {
            RegFuncs.WriteInfString("GENERAL", "webAddress", WebAddressTB.Text);
            RegFuncs.WriteInfString("GENERAL", "email", EMailTB.Text);
            _optionsData.PrintPreview = PrintPreviewCB.Checked;
            _optionsData.PrintCoverPage = PrintCoverPageCB.Checked;
            _optionsData.DisplayPrintOptions = DisplayPrintOptionsCB.Checked;
            _optionsData.HideSSN = HideSSNCB.Checked;
            _optionsData.HideChartNumber = HideChartNumberCB.Checked;
            _optionsData.HideBirthday = HideBirthdayCB.Checked;
            _optionsData.WebAddress = WebAddressTB.Text;
            _optionsData.Email = EMailTB.Text;
        }

        #endregion

        #region Windows Form Designer generated code

        private GroupBox PatientPrivacyGroupBox;
        public CheckBox HideSSNCB;
        public CheckBox HideBirthdayCB;
        public CheckBox HideChartNumberCB;

        /// <summary>
        /// The MaxLength values cap the web address at 40 characters and the email at 26, which
        /// bounds what SaveControlsToData can store.
        /// </summary>
        private void InitializeComponent()
        {
            this.WebAddressTB = new System.Windows.Forms.TextBox();
            this.EMailTB = new System.Windows.Forms.TextBox();
            this.WebAddressLbl = new System.Windows.Forms.Label();
            this.EmailLbl = new System.Windows.Forms.Label();
            this.PrintCoverPageCB = new System.Windows.Forms.CheckBox();
            this.PrintPreviewCB = new System.Windows.Forms.CheckBox();
            this.ProviderInformationGB = new System.Windows.Forms.GroupBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.DisplayPrintOptionsCB = new System.Windows.Forms.CheckBox();
            this.PatientPrivacyGroupBox = new System.Windows.Forms.GroupBox();
            this.HideBirthdayCB = new System.Windows.Forms.CheckBox();
            this.HideChartNumberCB = new System.Windows.Forms.CheckBox();
            this.HideSSNCB = new System.Windows.Forms.CheckBox();
            this.ProviderInformationGB.SuspendLayout();
            this.PatientPrivacyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // WebAddressTB
            // 
            this.WebAddressTB.Location = new System.Drawing.Point(90, 23);
            this.WebAddressTB.MaxLength = 40;
            this.WebAddressTB.Name = "WebAddressTB";
            this.WebAddressTB.Size = new System.Drawing.Size(160, 20);
            this.WebAddressTB.TabIndex = 1;
            // 
            // EMailTB
            // 
            this.EMailTB.Location = new System.Drawing.Point(90, 48);
            this.EMailTB.MaxLength = 26;
            this.EMailTB.Name = "EMailTB";
            this.EMailTB.Size = new System.Drawing.Size(160, 20);
            this.EMailTB.TabIndex = 3;
            // 
            // WebAddressLbl
            // 
            this.WebAddressLbl.AutoSize = true;
            this.WebAddressLbl.Location = new System.Drawing.Point(6, 26);
            this.WebAddressLbl.Name = "WebAddressLbl";
            this.WebAddressLbl.Size = new System.Drawing.Size(74, 13);
            this.WebAddressLbl.TabIndex = 0;
            this.WebAddressLbl.Text = "&Web Address:";
            // 
            // EmailLbl
            // 
            this.EmailLbl.AutoSize = true;
            this.EmailLbl.Location = new System.Drawing.Point(6, 48);
            this.EmailLbl.Name = "EmailLbl";
            this.EmailLbl.Size = new System.Drawing.Size(35, 13);
            this.EmailLbl.TabIndex = 2;
            this.EmailLbl.Text = "&Email:";
            // 
            // PrintCoverPageCB
            // 
            this.PrintCoverPageCB.Enabled = false;
            this.PrintCoverPageCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PrintCoverPageCB.Location = new System.Drawing.Point(21, 252);
            this.PrintCoverPageCB.Name = "PrintCoverPageCB";
            this.PrintCoverPageCB.Size = new System.Drawing.Size(107, 17);
            this.PrintCoverPageCB.TabIndex = 2;
            this.PrintCoverPageCB.Text = "Print &Cover Page";
            this.PrintCoverPageCB.Visible = false;
            // 
            // PrintPreviewCB
            // 
            this.PrintPreviewCB.Checked = true;
            this.PrintPreviewCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PrintPreviewCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PrintPreviewCB.Location = new System.Drawing.Point(21, 202);
            this.PrintPreviewCB.Name = "PrintPreviewCB";
            this.PrintPreviewCB.Size = new System.Drawing.Size(268, 17);
            this.PrintPreviewCB.TabIndex = 1;
            this.PrintPreviewCB.Text = "&Print Preview";
            // 
            // ProviderInformationGB
            // 
            this.ProviderInformationGB.Controls.Add(this.WebAddressLbl);
            this.ProviderInformationGB.Controls.Add(this.WebAddressTB);
            this.ProviderInformationGB.Controls.Add(this.EmailLbl);
            this.ProviderInformationGB.Controls.Add(this.EMailTB);
            this.ProviderInformationGB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ProviderInformationGB.Location = new System.Drawing.Point(12, 12);
            this.ProviderInformationGB.Name = "ProviderInformationGB";
            this.ProviderInformationGB.Size = new System.Drawing.Size(267, 84);
            this.ProviderInformationGB.TabIndex = 0;
            this.ProviderInformationGB.TabStop = false;
            this.ProviderInformationGB.Text = "Provider Information";
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(132, 248);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 4;
            this.OKBtn.Text = "OK";
            this.OKBtn.Click += new System.EventHandler(this.m_btnPrint_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(213, 248);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // DisplayPrintOptionsCB
            // 
            this.DisplayPrintOptionsCB.Checked = true;
            this.DisplayPrintOptionsCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DisplayPrintOptionsCB.Location = new System.Drawing.Point(21, 225);
            this.DisplayPrintOptionsCB.Name = "DisplayPrintOptionsCB";
            this.DisplayPrintOptionsCB.Size = new System.Drawing.Size(287, 17);
            this.DisplayPrintOptionsCB.TabIndex = 3;
            this.DisplayPrintOptionsCB.Text = "&Display Print Options each time any report is printed";
            // 
            // PatientPrivacyGroupBox
            // 
            this.PatientPrivacyGroupBox.Controls.Add(this.HideBirthdayCB);
            this.PatientPrivacyGroupBox.Controls.Add(this.HideChartNumberCB);
            this.PatientPrivacyGroupBox.Controls.Add(this.HideSSNCB);
            this.PatientPrivacyGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PatientPrivacyGroupBox.Location = new System.Drawing.Point(12, 102);
            this.PatientPrivacyGroupBox.Name = "PatientPrivacyGroupBox";
            this.PatientPrivacyGroupBox.Size = new System.Drawing.Size(267, 92);
            this.PatientPrivacyGroupBox.TabIndex = 6;
            this.PatientPrivacyGroupBox.TabStop = false;
            this.PatientPrivacyGroupBox.Text = "Patient Privacy";
            // 
            // HideBirthdayCB
            // 
            this.HideBirthdayCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.HideBirthdayCB.Location = new System.Drawing.Point(9, 60);
            this.HideBirthdayCB.Name = "HideBirthdayCB";
            this.HideBirthdayCB.Size = new System.Drawing.Size(229, 24);
            this.HideBirthdayCB.TabIndex = 2;
            this.HideBirthdayCB.Text = "Hide Patient &Birthdate";
            this.HideBirthdayCB.UseVisualStyleBackColor = true;
            // 
            // HideChartNumberCB
            // 
            this.HideChartNumberCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.HideChartNumberCB.Location = new System.Drawing.Point(9, 39);
            this.HideChartNumberCB.Name = "HideChartNumberCB";
            this.HideChartNumberCB.Size = new System.Drawing.Size(229, 24);
            this.HideChartNumberCB.TabIndex = 1;
            this.HideChartNumberCB.Text = "Hide Patient Chart &Number";
            this.HideChartNumberCB.UseVisualStyleBackColor = true;
            // 
            // HideSSNCB
            // 
            this.HideSSNCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.HideSSNCB.Location = new System.Drawing.Point(9, 19);
            this.HideSSNCB.Name = "HideSSNCB";
            this.HideSSNCB.Size = new System.Drawing.Size(229, 24);
            this.HideSSNCB.TabIndex = 0;
            this.HideSSNCB.Text = "&Hide Patient SSN";
            this.HideSSNCB.UseVisualStyleBackColor = true;
            // 
            // PrintOptionsView
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(307, 282);
            this.ControlBox = false;
            this.Controls.Add(this.PatientPrivacyGroupBox);
            this.Controls.Add(this.DisplayPrintOptionsCB);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.ProviderInformationGB);
            this.Controls.Add(this.PrintCoverPageCB);
            this.Controls.Add(this.PrintPreviewCB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PrintOptionsView";
            this.ShowInTaskbar = false;
            this.Text = "Print Options";
            this.Activated += new System.EventHandler(this.PrintOptionsView_Activated);
            this.Closed += new System.EventHandler(this.PrintOptionsView_Closed);
            this.Deactivate += new System.EventHandler(this.PrintOptionsView_Deactivate);
            this.Load += new System.EventHandler(this.PrintOptionsView_Load);
            this.ProviderInformationGB.ResumeLayout(false);
            this.ProviderInformationGB.PerformLayout();
            this.PatientPrivacyGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region UIForPeriocalc
        public void m_btnPrint_Click(object sender, System.EventArgs e)
        {
            // Saving must come before Update so that Update sees the edited values. OKBtn's own
            // DialogResult is also OK.
            SaveControlsToData();
            _optionsData.Update();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Handle property to helo implement interfaces
        /// needed for tiling, docking, coercing modelessness
        /// </summary>
        public IntPtr ViewHandle
        {
            get
            {
                // Returns IntPtr.Zero after disposal instead of reading Handle on a disposed form.
                if(this.IsDisposed)
                    return IntPtr.Zero;
                else
                    return this.Handle;
            }
        }


        private void m_btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void PrintOptionsView_Load(object sender, System.EventArgs e)
        {
            // Load and Activated both call Activate, so the navigator can be activated twice when
            // the form first appears.
            _navigator.Activate();
        }

        private void PrintOptionsView_Activated(object sender, System.EventArgs e)
        {
            _navigator.Activate();
        }

        private void PrintOptionsView_Deactivate(object sender, System.EventArgs e)
        {
            _navigator.Deactivate();
        }

        private void PrintOptionsView_Closed(object sender, System.EventArgs e)
        {
            _navigator.Close();
        }

        //Voice

        public void PressOKButton()
        {
            // Passes null for the sender and arguments, which neither click handler reads. A voice
            // OK therefore saves, updates and closes just like a mouse click.
            m_btnPrint_Click(null, null);
        }

        public void PressCancelButton()
        {
            m_btnCancel_Click(null, null);
        }

        public bool PrintPreviewCheckbox()
        {
            // Flips the box and reports the new state. For example, a checked box becomes
            // unchecked and the method returns false.
            PrintPreviewCB.Checked = !PrintPreviewCB.Checked;
            return PrintPreviewCB.Checked;
        }

        public bool PrintCoverPageCheckbox()
        {
            // Always returns false and touches no control.
            return false;
        }

        public bool DisplayPrintOptionsCheckbox()
        {
            DisplayPrintOptionsCB.Checked = !DisplayPrintOptionsCB.Checked;
            return DisplayPrintOptionsCB.Checked;
        }



        #endregion
    }
}
