/*
 * Shows one patient's dental insurance carrier note in a fixed-size, read-only dialog. Launch
 * builds the form from an insurance class and a patient, adds the patient's name to the title and
 * shows it modally. The constructor loads the dialog background images from resources. When the
 * form loads, it picks the primary or secondary plan id and reads the plan and carrier records. It
 * then fills the company label, the note text, the title and the background.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Shared.Legacy;

namespace Rallato.Controls.Tx.Helper_Forms
{
	/// <summary>
	/// Shows the insurance carrier note for the patient's primary or secondary dental plan.
	/// </summary>
	//===============================================
	public class TxInsuranceNoteForm : System.Windows.Forms.Form
	{
		// Members
		private Infragistics.Win.Misc.UltraLabel InsuranceCompanyLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor InsNoteTextEditor;
		private Infragistics.Win.Misc.UltraButton CloseButton;
		/// <summary>
		/// Filled in the constructor and read in Load, so the images are in place before the form
		/// is first shown.
		/// </summary>
		private RallatoImageList  m_Images = new RallatoImageList();
		private System.ComponentModel.Container components = null;
		private Rallato.POAssist.Patient m_Patient;
		public static string[] DialogBGImageResourceID = {};

		//--- Constructor ---
		public TxInsuranceNoteForm(
			InsClassEnum type, 
			Rallato.POAssist.Patient patient)
		{
			InitializeComponent();
			this.ClassType=type;
			this.Patient=patient;

			#region Background images
			ResourceManager resources = new ResourceManager("Rallato.Controls.Tx.DialogBackgroundImages",Assembly.GetExecutingAssembly());
			// Color.Silver is passed to the image list's Load together with the resource set.
			m_Images.Load(resources, System.Drawing.Color.Silver);
			#endregion
		}

		public InsClassEnum ClassType
		{
			get { return m_ClassType; }
			set { m_ClassType = value; }
		}
		/// <summary>
		/// Backing field for ClassType; Load reads it to choose between the primary and secondary
		/// insured.
		/// </summary>
		private InsClassEnum m_ClassType;

		public Rallato.POAssist.Patient Patient
		{
			get { return m_Patient; }
			set { m_Patient = value; }
		}

		public static void Launch(
			InsClassEnum type, 
			Rallato.POAssist.Patient patient)
		{
			TxInsuranceNoteForm f = new TxInsuranceNoteForm(type, patient);
			// The patient name is appended before ShowDialog, so the class prefix added in Load
			// goes in front of it, e.g. "PRIMARY Dental Insurance Note - <patient name>".
			f.Text += " - "+patient.Name_LFMP_PRIVACY;
			f.ShowDialog();
		}
		//================================================

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance ultraTextEditorAppearance1 = new Infragistics.Win.Appearance();
			this.InsuranceCompanyLabel = new Infragistics.Win.Misc.UltraLabel();
			this.InsNoteTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.CloseButton = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.InsNoteTextEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// InsuranceCompanyLabel
			// 
			appearance1.ForeColor = System.Drawing.Color.Black;
			appearance1.TextHAlign = Infragistics.Win.HAlign.Left;
			this.InsuranceCompanyLabel.Appearance = appearance1;
			this.InsuranceCompanyLabel.BackColor = System.Drawing.Color.Transparent;
			this.InsuranceCompanyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.InsuranceCompanyLabel.Location = new System.Drawing.Point(158, 20);
			this.InsuranceCompanyLabel.Name = "InsuranceCompanyLabel";
			this.InsuranceCompanyLabel.Size = new System.Drawing.Size(396, 16);
			this.InsuranceCompanyLabel.TabIndex = 2;
			this.InsuranceCompanyLabel.Text = "<insert insurance company name>";
			this.InsuranceCompanyLabel.WrapText = false;
			// 
			// InsNoteTextEditor
			// 
			ultraTextEditorAppearance1.BackColor = System.Drawing.Color.White;
			ultraTextEditorAppearance1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.InsNoteTextEditor.Appearance = ultraTextEditorAppearance1;
			this.InsNoteTextEditor.FlatMode = true;
			this.InsNoteTextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.InsNoteTextEditor.Location = new System.Drawing.Point(12, 60);
			this.InsNoteTextEditor.Multiline = true;
			this.InsNoteTextEditor.Name = "InsNoteTextEditor";
			this.InsNoteTextEditor.ReadOnly = true;
			this.InsNoteTextEditor.Scrollbars = System.Windows.Forms.ScrollBars.Both;
			this.InsNoteTextEditor.Size = new System.Drawing.Size(554, 178);
			this.InsNoteTextEditor.TabIndex = 4;
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(492, 250);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.TabIndex = 0;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// TxInsuranceNoteForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(578, 286);
			this.ControlBox = false;
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.InsNoteTextEditor);
			this.Controls.Add(this.InsuranceCompanyLabel);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(586, 320);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(586, 320);
			this.Name = "TxInsuranceNoteForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Dental Insurance Note";
			this.Load += new System.EventHandler(this.TxInsuranceNoteForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.InsNoteTextEditor)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		//========================================

		#region Event Handler
		private void TxInsuranceNoteForm_Load(object sender, System.EventArgs e)
		{
			int planid;
			
			// Any class type other than PRIMARY reads the secondary insured's plan.
			if (this.ClassType == InsClassEnum.Primary)
				planid = this.Patient.PrimInsured.InsPlanId;
			else
				planid = this.Patient.SecInsured.InsPlanId;
			// A plan id of 0 means no plan, so the dialog closes from Load after the message and
			// no records are read.
			if (planid == 0)
			{
				MessageBox.Show("There is no dental insurance defined for this patient","Insurance",MessageBoxButtons.OK);
				// Load closes the form through the Close button's handler, so the modal ShowDialog
				// in Launch returns at once.
				this.CloseButton_Click(sender, e);
				return;
			}
			// The company name comes from the plan record, but the note itself comes from the
			// carrier record the plan points to.
			Rallato.PORep.InsPlanRecord ipr = new Rallato.PORep.InsPlanRecord(planid);
			this.InsuranceCompanyLabel.Text = ipr.CompanyName;
			Rallato.PORep.InsCarrierRecord icr = new Rallato.PORep.InsCarrierRecord(ipr.CarrierId);
			this.InsNoteTextEditor.Text = icr.CarrierNote;
			// ClassType.ToString() gives the enum member's name, such as "Primary", which is
			// placed in front of the title that Launch already extended.
			this.Text = this.ClassType.ToString()+" "+this.Text;

			#region Background images
			// A missing background image only shows a message. The note is still displayed.
			try
			{
				// Index 0 is the first image the constructor loaded from the resource set.
				this.BackgroundImage = this.m_Images[0];
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Loading Background Image");
			}
			#endregion
		}

		/// <summary>
		/// Load also calls this with its own sender and arguments; both are ignored.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
