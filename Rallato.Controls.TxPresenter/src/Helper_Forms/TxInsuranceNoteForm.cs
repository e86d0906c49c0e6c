/*
 * Shows a read-only dialog with the insurance carrier's company name and carrier note for a
 * patient's primary or secondary insurance. Launch builds the form inside a using block, adds the
 * patient name to the title and shows it modally. The Load handler then looks up the carrier and
 * fills the label and the note box. The constructor fills the image list that Load takes the
 * background from.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Rallato.Controls.TxPresenter;
using Rallato.POAssist;
using Rallato.PORep;

namespace Rallato.Controls.TxPresenter.Helper_Forms
{
	public class TxInsuranceNoteForm : Form 
	{
		private Infragistics.Win.Misc.UltraLabel InsuranceCompanyLabel;
		/// <summary>
		/// Primary selects the patient's primary insured; Load treats any other value as the
		/// secondary insured.
		/// </summary>
		private InsClassEnum m_ClassType;
		private Rallato.POAssist.Patient m_Patient;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor InsNoteTextEditor;
		private Infragistics.Win.Misc.UltraButton CloseButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Filled in the constructor from the DialogBackgroundImages resources; Load uses the first
		/// image as the form background.
		/// </summary>
		private RallatoImageList m_Images = new RallatoImageList();

		/// <summary>
		/// Constructor
		/// </summary>
		public TxInsuranceNoteForm(InsClassEnum type,
			Rallato.POAssist.Patient patient)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ClassType				= type;
			Patient					= patient;
			
			// First setup images
			// Create resourcemanager object & specify the location of the resources
			System.Resources.ResourceManager rm = 
				new System.Resources.ResourceManager("Rallato.Controls.TxPresenter.DialogBackgroundImages", 
				System.Reflection.Assembly.GetExecutingAssembly());

			// Load resource(s) into dialog image list
			m_Images.Load(rm, Color.Silver);
		}

		public InsClassEnum ClassType
		{
			get{return m_ClassType;}
			set{m_ClassType = value;}
		}

		public Rallato.POAssist.Patient Patient
		{
			get{return m_Patient;}
			set{m_Patient = value;}
		}

		/// <summary>
		/// This is the interface to get the form to launch and work.
		/// </summary>
		public static void Launch(InsClassEnum type, Rallato.POAssist.Patient patient) 
		{
			// The using block disposes the form as soon as ShowDialog returns.
			using(TxInsuranceNoteForm dialog = new TxInsuranceNoteForm(type, patient))
			{
				// Adding patient name to title bar
				dialog.Text += " - " + patient.Name_LFMP_PRIVACY;
				dialog.ShowDialog();		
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.InsuranceCompanyLabel = new Infragistics.Win.Misc.UltraLabel();
			this.InsNoteTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.CloseButton = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.InsNoteTextEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// InsuranceCompanyLabel
			// 
			appearance1.ForeColor = System.Drawing.Color.Black;
			appearance1.TextHAlign = Infragistics.Win.HAlign.Center;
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
			appearance2.BackColor = System.Drawing.Color.White;
			appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.InsNoteTextEditor.Appearance = appearance2;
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

		/// <summary>
		/// Takes the carrier id from PrimInsured only for Primary and from SecInsured otherwise,
		/// and shows that carrier's company name. It then reads the note from a second record built
		/// from the first record's CarrierId.
		/// </summary>
		private void TxInsuranceNoteForm_Load(object sender, System.EventArgs e)
		{
			// Initializing variables(s)
			InsCarrierRecord Carrier;

			// Populating form
			Carrier = new InsCarrierRecord((ClassType == InsClassEnum.Primary) ?
				Patient.PrimInsured.CarrierId : 
				Patient.SecInsured.CarrierId);
			InsuranceCompanyLabel.Text	= Carrier.CompanyName;
			Carrier						= new InsCarrierRecord(Carrier.CarrierId);
			InsNoteTextEditor.Text		= Carrier.CarrierNote;

			// Change title bar to match dialog box type 
			this.Text = m_ClassType.ToString() + " " + this.Text;

			// Set the client background image
			try 
			{
				// Any failure while setting the image is shown in a message box, and the dialog
				// still opens without a background.
				BackgroundImage = m_Images[0];
			}
				
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message, "Loading Background Image");
			}
		}

		/// <summary>
		/// CloseButton is also the form's CancelButton and the control box is hidden, so this
		/// button or Escape is how the dialog closes.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		public static string[] DialogBGImageResourceID = new string[0];
	}
}
