/*
 * Shows a fixed dialog that hosts the electronic consent selection control for the patient's
 * current treatment case. The constructor stores the patient and case, builds the controls, then
 * gives the control the case id and patient, or zero and null when the patient is missing or
 * invalid. When the control asks for additional info, the handler builds a text summary of the
 * case's procedures. The Close button only sets a Cancel dialog result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep.Consents;
using Rallato.ElectronicConsent;
using System.Globalization;

namespace Rallato.Presenter
{
	/// <summary>
	/// Provides the functionality to add or remove Informed Consents from an
	/// Presentation Screen.
	/// </summary>
	public class PresInformedConsentForm : System.Windows.Forms.Form
	{
		private Rallato.POAssist.Patient m_Patient;
		private Rallato.POAssist.Progress.TxCases.TxCase	m_case;
		private Rallato.ElectronicConsent.ESelectConsentUserControl eSelectConsentUserControl1;
		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private System.Windows.Forms.Label label1;
        public Rallato.POAssist.Patient Patient
        {
            get { return m_Patient; }
            set { m_Patient = value; }
        }
        private Rallato.POAssist.Progress.TxCases.TxCase	CurrentCase 
		{ 
			get				{ return m_case; }
			set				{ m_case = value; }
		}
		
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor that passed in the needed data on the open screen
		/// </summary>
		/// <param name="inPatient">Patient Open</param>
		/// <param name="txcase">Case Currently viewing</param>
		public PresInformedConsentForm(Rallato.POAssist.Patient inPatient, Rallato.POAssist.Progress.TxCases.TxCase txcase)
		{
			Patient = inPatient;
			// This must run before SetControlData, because it creates the control being filled.
			this.InitializeComponent();

			// With no valid patient, the case is ignored and CurrentCase stays unset.
			if (Patient == null || !Patient.IsValidPatient)
			{
				this.eSelectConsentUserControl1.SetControlData(0, null, 
					Rallato.PORep.Consents.EConsentType.TreatmentCaseConsent, "");
			}
			else if (txcase != null)
			{
				this.CurrentCase = txcase;
				this.eSelectConsentUserControl1.SetControlData(CurrentCase.CaseId, 
					m_Patient, Rallato.PORep.Consents.EConsentType.TreatmentCaseConsent, "");
			}
		}
		/// <summary>
		/// Disposes of the components that we created...
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components != null )
					this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Initializing
		#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.eSelectConsentUserControl1 = new Rallato.ElectronicConsent.ESelectConsentUserControl();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // eSelectConsentUserControl1
            // 
            this.eSelectConsentUserControl1.Location = new System.Drawing.Point(8, 24);
            this.eSelectConsentUserControl1.Name = "eSelectConsentUserControl1";
            this.eSelectConsentUserControl1.Size = new System.Drawing.Size(296, 256);
            this.eSelectConsentUserControl1.TabIndex = 15;
            this.eSelectConsentUserControl1.NeedAdditionalInfo += new Rallato.ElectronicConsent.GetConsentAdditionalInfoEvent(this.eSelectConsentUserControl1_NeedAdditionalInfo);
            // 
            // ultraButton1
            // 
            this.ultraButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButton1.Location = new System.Drawing.Point(121, 280);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(63, 20);
            this.ultraButton1.TabIndex = 16;
            this.ultraButton1.Text = "Close";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 17;
            this.label1.Text = "Forms for selected Case:";
            // 
            // PresInformedConsentForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(304, 310);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.eSelectConsentUserControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PresInformedConsentForm";
            this.ShowInTaskbar = false;
            this.Text = "Pelnero Presenter ";
            this.ResumeLayout(false);
        }
		#endregion
		#endregion

        #region Electronic Consent Additional Info
        private void eSelectConsentUserControl1_NeedAdditionalInfo(out string AddInfo)
        {
            // The out value must be assigned on every path; each procedure then appends to this
            // empty start.
            AddInfo = "";
            char [] TrimChars = {',',' '};
            // Fixed en-US formatting keeps currency text the same on any machine culture, so 125.5
            // gives "$125.50".
            NumberFormatInfo Prov = new System.Globalization.CultureInfo( "en-US", false ).NumberFormat;
            foreach(IProgressItemContainer o in CurrentCase.AllProcedures)
            {
                // Any item that is not a ProcedureContainer throws InvalidCastException here.
                ProcedureContainer p = (ProcedureContainer)o;
                AddInfo = AddInfo + p.AdaCode + ":" + p.Description + "; Location: ";
                // An empty tooth string means the procedure applies to the whole mouth.
                if (p.ToothString.Length == 0)
                {
                    AddInfo = AddInfo + "Mouth";
                }
                else
                {
                    // Trailing commas and spaces are trimmed from the surface, so "MO, " becomes
                    // "MO".
                    AddInfo = AddInfo + p.ToothString + " " + 
                        p.Surface.TrimEnd(TrimChars);
                }
                // Each procedure ends with CRLF, giving one line per procedure.
                AddInfo = AddInfo + "; Provider " + p.ProviderId + "; Amount: " 
                    + p.Amount.ToString("C",Prov) + "\r\n";
            }
        }
        #endregion
    }
}
