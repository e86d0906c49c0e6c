/*
 * Shows one patient's dental insurance benefits in four columns: patient and family, each split
 * into primary and secondary insurance. A new form is given a patient through the Patient
 * property, which subscribes to that patient's change event and calls Populate. Populate asks a
 * fresh estimator for each figure and writes it, rounded, into the labels. Static state is shared
 * across instances: the background image is loaded once, a flag limits non-modal use to one
 * window, and a reference holds the last modal window for CloseModal. The checkbox hides or shows
 * every control whose name starts with "Fam".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using Rallato.Common;
using Rallato.Shared;
using Rallato.Shared.Nondb;
using Rallato.POAssist;
using Rallato.Common.Insurance;
using Rallato.Common.Claims;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;

using InsEstimator;
using Rallato.PORep;
using Rallato.Persist;
using static Rallato.Guestimate.GuesEnums;
using EDeductibleType = Rallato.Guestimate.EDeductibleType;



namespace Rallato.Controls.TxPresenter.Helper_Forms
{
	/// <summary>
	/// Summary description for TxInsuranceBenefitsDetailsForm.
	/// </summary>
	public class TxInsuranceBenefitsDetailsForm : System.Windows.Forms.Form
	{
		#region Windows Form Designer Stuff
		/// <summary>
		/// InsuranceCompanyLabel1 and InsuranceCompanyLabel2 keep their placeholder designer text
		/// only until Populate replaces it with the primary and secondary company names, or with an
		/// empty string when the patient has no such insurance.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel InsuranceCompanyLabel1;
		private Infragistics.Win.Misc.UltraLabel InsuranceCompanyLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		#endregion
		#region Member Data
		/// <summary>
		/// The patient whose figures are shown. Change it only through the Patient property, so
		/// that the InfoChanged subscription always follows the patient held here.
		/// </summary>
		private Rallato.POAssist.Patient m_Patient;
		/// <summary>
		/// Value labels are named by column. Pat or Fam picks the patient or family column, and Pri
		/// or Sec picks primary or secondary insurance. The Fam prefix is also what the checkbox
		/// handler uses to hide the family column.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel PatPriBenExpL;
		private Infragistics.Win.Misc.UltraLabel PatPriAnnualBenL;
		private Infragistics.Win.Misc.UltraLabel PatPriPaidBenYTDL;
		private Infragistics.Win.Misc.UltraLabel PatSecPaidBenYTDL;
		private Infragistics.Win.Misc.UltraLabel PatSecAnnualBenL;
		private Infragistics.Win.Misc.UltraLabel PatSecBenExpL;
		private Infragistics.Win.Misc.UltraLabel FamPriBenExpL;
		private Infragistics.Win.Misc.UltraLabel FamSecBenExpL;
		private Infragistics.Win.Misc.UltraLabel FamPriAnnualBenL;
		private Infragistics.Win.Misc.UltraLabel FamSecAnnualBenL;
		private Infragistics.Win.Misc.UltraLabel FamPriPaidBenYTDL;
		private Infragistics.Win.Misc.UltraLabel FamSecPaidBenYTDL;
		private Infragistics.Win.Misc.UltraLabel PatPriPendInsEstYTDL;
		private Infragistics.Win.Misc.UltraLabel PatSecPendInsEstYTDL;
		private Infragistics.Win.Misc.UltraLabel FamPriPendInsEstYTDL;
		private Infragistics.Win.Misc.UltraLabel FamSecPendInsEstYTDL;
		private Infragistics.Win.Misc.UltraLabel PatPriEstBenYTDL;
		private Infragistics.Win.Misc.UltraLabel PatSecEstBenYTDL;
		private Infragistics.Win.Misc.UltraLabel FamPriEstBenYTDL;
		private Infragistics.Win.Misc.UltraLabel FamSecEstBenYTDL;
		/// <summary>
		/// Mirrors the checkbox state by being flipped on each CheckedChanged, not by reading the
		/// checkbox.
		/// </summary>
		private bool m_ViewFamilyBenefits;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ViewFamilyCheckbox;
		private Infragistics.Win.Misc.UltraLabel FamMainHeaderL;
		private Infragistics.Win.Misc.UltraLabel FamPriHeaderL;
		private Infragistics.Win.Misc.UltraLabel FamSecHeaderL;
		/// <summary>
		/// Static, so every instance of the form shares the one image. The first constructor loads
		/// it and Populate assigns it as the background.
		/// </summary>
		private static System.Drawing.Image m_image;
		private Infragistics.Win.Misc.UltraButton CloseButton;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		private Infragistics.Win.Misc.UltraLabel ultraLabel14;
		/// <summary>
		/// Each deductible row pairs an Owed label (amount still owed this year) with a Total label
		/// (the requirement), with a "/" label between them. For example, owed 25 and requirement
		/// 50 reads as 25 / 50.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel PatPriStandardOwed;
		private Infragistics.Win.Misc.UltraLabel PatSecStandardOwed;
		private Infragistics.Win.Misc.UltraLabel FamPriStandardOwed;
		private Infragistics.Win.Misc.UltraLabel FamSecStandardOwed;
		private Infragistics.Win.Misc.UltraLabel PatPriPreventiveOwed;
		private Infragistics.Win.Misc.UltraLabel PatSecPreventiveOwed;
		private Infragistics.Win.Misc.UltraLabel FamPriPreventiveOwed;
		private Infragistics.Win.Misc.UltraLabel FamSecPreventiveOwed;
		private Infragistics.Win.Misc.UltraLabel PatPriOtherOwed;
		private Infragistics.Win.Misc.UltraLabel PatSecOtherOwed;
		private Infragistics.Win.Misc.UltraLabel FamPriOtherOwed;
		/// <summary>
		/// ultraLabel21 to ultraLabel26 are the "/" separators for the two patient columns. Their
		/// names do not start with "Fam", so the family toggle leaves them alone.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel ultraLabel21;
		private Infragistics.Win.Misc.UltraLabel ultraLabel22;
		private Infragistics.Win.Misc.UltraLabel ultraLabel23;
		private Infragistics.Win.Misc.UltraLabel ultraLabel24;
		private Infragistics.Win.Misc.UltraLabel ultraLabel25;
		private Infragistics.Win.Misc.UltraLabel ultraLabel26;
		private Infragistics.Win.Misc.UltraLabel PatPriStandardTotal;
		private Infragistics.Win.Misc.UltraLabel PatPriPreventiveTotal;
		private Infragistics.Win.Misc.UltraLabel PatPriOtherTotal;
		private Infragistics.Win.Misc.UltraLabel PatSecStandardTotal;
		private Infragistics.Win.Misc.UltraLabel PatSecPreventiveTotal;
		private Infragistics.Win.Misc.UltraLabel PatSecOtherTotal;
		private Infragistics.Win.Misc.UltraLabel FamPriStandardTotal;
		private Infragistics.Win.Misc.UltraLabel FamPriPreventiveTotal;
		private Infragistics.Win.Misc.UltraLabel FamPriOtherTotal;
		private Infragistics.Win.Misc.UltraLabel FamSecStandardTotal;
		private Infragistics.Win.Misc.UltraLabel FamSecPreventiveTotal;
		private Infragistics.Win.Misc.UltraLabel FamSecOtherOwed;
		private Infragistics.Win.Misc.UltraLabel FamSecOtherTotal;
		/// <summary>
		/// The "/" separators for the family columns. Their Fam prefix makes them hide and show
		/// together with the family figures.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel FamOtherSecSlashL;
		private Infragistics.Win.Misc.UltraLabel FamPreSecSlashL;
		private Infragistics.Win.Misc.UltraLabel FamStanSecSlashL;
		private Infragistics.Win.Misc.UltraLabel FamOtherPriSlashL;
		private Infragistics.Win.Misc.UltraLabel FamPrePriSlashL;
		private Infragistics.Win.Misc.UltraLabel FamStanPriSlashL;
		private System.ComponentModel.Container components;
		#endregion
		#region Protected methods
		public Rallato.POAssist.Patient Patient
		{
			get{return m_Patient;}
			set
			{
				// Assigning the same patient again does nothing. A different patient moves the
				// InfoChanged subscription to the new one, so the old patient stops refreshing
				// this form, and then the form repopulates.
				if (m_Patient != value)
				{
					// Removing with a new delegate still detaches the earlier handler, because
					// delegates compare equal by target and method.
					if (m_Patient != null)
					{
						m_Patient.InfoChangedEvent -= new Rallato.POAssist.InfoChanged(Patient_InfoChangedEvent);
					}

					if (value != null)
					{
						value.InfoChangedEvent += new Rallato.POAssist.InfoChanged(Patient_InfoChangedEvent);
					}

					// Populate dereferences Patient straight away, so the value assigned here must
					// not be null.
					m_Patient = value;
					Populate();
				}
			}
		}
		#endregion
		#region Constructors/Destructors
		/// <summary>
		/// InitializeComponent has to run before the Patient assignment, since Populate writes into
		/// labels that only exist once it has created them.
		/// </summary>
		public TxInsuranceBenefitsDetailsForm(Rallato.POAssist.Patient patient)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//one shot image loading
			if (m_image == null)
			{
				// The list and the resource manager are local. Only the image taken from it
				// survives, in the static field.
				RallatoImageList rallatoImageList = new RallatoImageList();
				ResourceManager resourceManager = new ResourceManager("Rallato.Controls.TxPresenter.DialogBackgroundImages",
					Assembly.GetExecutingAssembly());
				rallatoImageList.Load(resourceManager,Color.Silver);
				m_image = rallatoImageList[1];
			}
			// Setting the patient here runs the first Populate. It happens before the family flag
			// is set, which works because Populate does not read that flag.
			Patient = patient;
			m_ViewFamilyBenefits = true;
		}
		/// <summary>
		/// This is set by Launch and cleared in Dispose, so only one non-modal instance can be open
		/// at a time. A second Launch call returns without showing anything or bringing the open
		/// window forward.
		/// </summary>
		private static bool bAlreadyRunning;
		/// <summary>
		/// Opens a non-modal window and returns at once. It does not wait for the user.
		/// </summary>
		public static void Launch(Rallato.POAssist.Patient patient)
		{
			if (bAlreadyRunning) return;
			bAlreadyRunning = true;
			TxInsuranceBenefitsDetailsForm txInsuranceBenefitsDetailsForm = new	TxInsuranceBenefitsDetailsForm(patient);
			// The constructor has already set this patient, so this assignment matches the current
			// value and the setter skips a second Populate.
			txInsuranceBenefitsDetailsForm.Patient = patient;
			// A form opened with Show is disposed when it closes. That runs Dispose and clears
			// bAlreadyRunning, so Launch works again afterwards.
			txInsuranceBenefitsDetailsForm.Show();
		}
		/// <summary>
		/// This holds the most recently launched modal instance. CloseModal acts on that one only.
		/// </summary>
		private static TxInsuranceBenefitsDetailsForm txInsuranceBenefitsDetailsForm;
		/// <summary>
		/// Blocks until the dialog closes. It does not check or set bAlreadyRunning, so a modal
		/// window can open while a non-modal one is already showing.
		/// </summary>
		public static void LaunchModal(Rallato.POAssist.Patient patient)
		{
			// Overwrites the static reference. Any earlier modal instance is no longer reachable
			// through CloseModal.
			txInsuranceBenefitsDetailsForm = new TxInsuranceBenefitsDetailsForm(patient);
			txInsuranceBenefitsDetailsForm.Patient = patient;
			txInsuranceBenefitsDetailsForm.ShowDialog();
			// A closed modal form is not disposed, so its handler is taken off the patient here.
			txInsuranceBenefitsDetailsForm.m_Patient.InfoChangedEvent -= new Rallato.POAssist.InfoChanged(txInsuranceBenefitsDetailsForm.Patient_InfoChangedEvent);
		}
		/// <summary>
		/// Call this only after LaunchModal has run, because the static field is null until then.
		/// </summary>
		public static void CloseModal()
		{
			// Closing the modal dialog makes ShowDialog return inside LaunchModal, which then
			// detaches the handler.
			txInsuranceBenefitsDetailsForm.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// clean up global vars
			if( disposing )
			{
				// Clearing the flag here, when the form is disposed, is what allows Launch to open
				// the form again.
				bAlreadyRunning = false;
				if (m_Patient != null)
				{
					m_Patient.InfoChangedEvent -= new Rallato.POAssist.InfoChanged(Patient_InfoChangedEvent);
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call releases the window handle and the child controls added in
			// InitializeComponent.
			base.Dispose( disposing );
		}
		#endregion
		#region Private methods
		/// <summary>
		/// This method is called from the constructor.  It
		/// sets the form's properties.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance75C = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance61C = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance60C = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance59C = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6C = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24C = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4C = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
			this.InsuranceCompanyLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.InsuranceCompanyLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.FamMainHeaderL = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriHeaderL = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecHeaderL = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriBenExpL = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriAnnualBenL = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriPaidBenYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecPaidBenYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecAnnualBenL = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecBenExpL = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriBenExpL = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecBenExpL = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriAnnualBenL = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecAnnualBenL = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriPaidBenYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecPaidBenYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriPendInsEstYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecPendInsEstYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriPendInsEstYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecPendInsEstYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriEstBenYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecEstBenYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriEstBenYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecEstBenYTDL = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriStandardOwed = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecStandardOwed = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriStandardOwed = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecStandardOwed = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriPreventiveOwed = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecPreventiveOwed = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriPreventiveOwed = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecPreventiveOwed = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriOtherOwed = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecOtherOwed = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriOtherOwed = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecOtherOwed = new Infragistics.Win.Misc.UltraLabel();
			this.ViewFamilyCheckbox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.CloseButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
			this.FamOtherSecSlashL = new Infragistics.Win.Misc.UltraLabel();
			this.FamPreSecSlashL = new Infragistics.Win.Misc.UltraLabel();
			this.FamStanSecSlashL = new Infragistics.Win.Misc.UltraLabel();
			this.FamOtherPriSlashL = new Infragistics.Win.Misc.UltraLabel();
			this.FamPrePriSlashL = new Infragistics.Win.Misc.UltraLabel();
			this.FamStanPriSlashL = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel21 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel22 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel23 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel24 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel25 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel26 = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriStandardTotal = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriPreventiveTotal = new Infragistics.Win.Misc.UltraLabel();
			this.PatPriOtherTotal = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecStandardTotal = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecPreventiveTotal = new Infragistics.Win.Misc.UltraLabel();
			this.PatSecOtherTotal = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriStandardTotal = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriPreventiveTotal = new Infragistics.Win.Misc.UltraLabel();
			this.FamPriOtherTotal = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecStandardTotal = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecPreventiveTotal = new Infragistics.Win.Misc.UltraLabel();
			this.FamSecOtherTotal = new Infragistics.Win.Misc.UltraLabel();
			this.SuspendLayout();
			// 
			// InsuranceCompanyLabel1
			// 
			appearance7.TextHAlign = Infragistics.Win.HAlign.Center;
			this.InsuranceCompanyLabel1.Appearance = appearance7;
			this.InsuranceCompanyLabel1.BackColor = System.Drawing.Color.Transparent;
			this.InsuranceCompanyLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.InsuranceCompanyLabel1.Location = new System.Drawing.Point(206, 12);
			this.InsuranceCompanyLabel1.Name = "InsuranceCompanyLabel1";
			this.InsuranceCompanyLabel1.Size = new System.Drawing.Size(314, 16);
			this.InsuranceCompanyLabel1.TabIndex = 4;
			this.InsuranceCompanyLabel1.Text = "<insert insurance company name>";
			this.InsuranceCompanyLabel1.WrapText = false;
			// 
			// InsuranceCompanyLabel2
			// 
			appearance65.TextHAlign = Infragistics.Win.HAlign.Center;
			this.InsuranceCompanyLabel2.Appearance = appearance65;
			this.InsuranceCompanyLabel2.BackColor = System.Drawing.Color.Transparent;
			this.InsuranceCompanyLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.InsuranceCompanyLabel2.Location = new System.Drawing.Point(206, 30);
			this.InsuranceCompanyLabel2.Name = "InsuranceCompanyLabel2";
			this.InsuranceCompanyLabel2.Size = new System.Drawing.Size(314, 16);
			this.InsuranceCompanyLabel2.TabIndex = 5;
			this.InsuranceCompanyLabel2.Text = "<insert insurance company name>";
			this.InsuranceCompanyLabel2.WrapText = false;
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ultraLabel1.Location = new System.Drawing.Point(324, 62);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(48, 16);
			this.ultraLabel1.TabIndex = 7;
			this.ultraLabel1.Text = "Patient";
			this.ultraLabel1.WrapText = false;
			// 
			// FamMainHeaderL
			// 
			this.FamMainHeaderL.BackColor = System.Drawing.Color.Transparent;
			this.FamMainHeaderL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamMainHeaderL.Location = new System.Drawing.Point(558, 64);
			this.FamMainHeaderL.Name = "FamMainHeaderL";
			this.FamMainHeaderL.Size = new System.Drawing.Size(48, 16);
			this.FamMainHeaderL.TabIndex = 8;
			this.FamMainHeaderL.Text = "Family";
			this.FamMainHeaderL.WrapText = false;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ultraLabel3.Location = new System.Drawing.Point(272, 78);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(48, 16);
			this.ultraLabel3.TabIndex = 9;
			this.ultraLabel3.Text = "Primary";
			this.ultraLabel3.WrapText = false;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ultraLabel4.Location = new System.Drawing.Point(374, 78);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(62, 16);
			this.ultraLabel4.TabIndex = 10;
			this.ultraLabel4.Text = "Secondary";
			this.ultraLabel4.WrapText = false;
			// 
			// FamPriHeaderL
			// 
			this.FamPriHeaderL.BackColor = System.Drawing.Color.Transparent;
			this.FamPriHeaderL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriHeaderL.Location = new System.Drawing.Point(508, 78);
			this.FamPriHeaderL.Name = "FamPriHeaderL";
			this.FamPriHeaderL.Size = new System.Drawing.Size(48, 16);
			this.FamPriHeaderL.TabIndex = 11;
			this.FamPriHeaderL.Text = "Primary";
			this.FamPriHeaderL.WrapText = false;
			// 
			// FamSecHeaderL
			// 
			this.FamSecHeaderL.BackColor = System.Drawing.Color.Transparent;
			this.FamSecHeaderL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecHeaderL.Location = new System.Drawing.Point(608, 78);
			this.FamSecHeaderL.Name = "FamSecHeaderL";
			this.FamSecHeaderL.Size = new System.Drawing.Size(62, 16);
			this.FamSecHeaderL.TabIndex = 12;
			this.FamSecHeaderL.Text = "Secondary";
			this.FamSecHeaderL.WrapText = false;
			// 
			// PatPriBenExpL
			// 
			appearance73.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriBenExpL.Appearance = appearance73;
			this.PatPriBenExpL.BackColor = System.Drawing.Color.Transparent;
			this.PatPriBenExpL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriBenExpL.Location = new System.Drawing.Point(264, 94);
			this.PatPriBenExpL.Name = "PatPriBenExpL";
			this.PatPriBenExpL.Size = new System.Drawing.Size(62, 14);
			this.PatPriBenExpL.TabIndex = 24;
			this.PatPriBenExpL.WrapText = false;
			// 
			// PatPriAnnualBenL
			// 
			appearance36.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriAnnualBenL.Appearance = appearance36;
			this.PatPriAnnualBenL.BackColor = System.Drawing.Color.Transparent;
			this.PatPriAnnualBenL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriAnnualBenL.Location = new System.Drawing.Point(264, 110);
			this.PatPriAnnualBenL.Name = "PatPriAnnualBenL";
			this.PatPriAnnualBenL.Size = new System.Drawing.Size(62, 14);
			this.PatPriAnnualBenL.TabIndex = 25;
			this.PatPriAnnualBenL.WrapText = false;
			// 
			// PatPriPaidBenYTDL
			// 
			appearance77.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriPaidBenYTDL.Appearance = appearance77;
			this.PatPriPaidBenYTDL.BackColor = System.Drawing.Color.Transparent;
			this.PatPriPaidBenYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriPaidBenYTDL.Location = new System.Drawing.Point(264, 126);
			this.PatPriPaidBenYTDL.Name = "PatPriPaidBenYTDL";
			this.PatPriPaidBenYTDL.Size = new System.Drawing.Size(62, 14);
			this.PatPriPaidBenYTDL.TabIndex = 26;
			this.PatPriPaidBenYTDL.WrapText = false;
			// 
			// PatSecPaidBenYTDL
			// 
			appearance78.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecPaidBenYTDL.Appearance = appearance78;
			this.PatSecPaidBenYTDL.BackColor = System.Drawing.Color.Transparent;
			this.PatSecPaidBenYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecPaidBenYTDL.Location = new System.Drawing.Point(374, 126);
			this.PatSecPaidBenYTDL.Name = "PatSecPaidBenYTDL";
			this.PatSecPaidBenYTDL.Size = new System.Drawing.Size(62, 14);
			this.PatSecPaidBenYTDL.TabIndex = 27;
			this.PatSecPaidBenYTDL.WrapText = false;
			// 
			// PatSecAnnualBenL
			// 
			appearance79.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecAnnualBenL.Appearance = appearance79;
			this.PatSecAnnualBenL.BackColor = System.Drawing.Color.Transparent;
			this.PatSecAnnualBenL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecAnnualBenL.Location = new System.Drawing.Point(374, 110);
			this.PatSecAnnualBenL.Name = "PatSecAnnualBenL";
			this.PatSecAnnualBenL.Size = new System.Drawing.Size(62, 14);
			this.PatSecAnnualBenL.TabIndex = 28;
			this.PatSecAnnualBenL.WrapText = false;
			// 
			// PatSecBenExpL
			// 
			appearance80.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecBenExpL.Appearance = appearance80;
			this.PatSecBenExpL.BackColor = System.Drawing.Color.Transparent;
			this.PatSecBenExpL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecBenExpL.Location = new System.Drawing.Point(374, 94);
			this.PatSecBenExpL.Name = "PatSecBenExpL";
			this.PatSecBenExpL.Size = new System.Drawing.Size(62, 14);
			this.PatSecBenExpL.TabIndex = 29;
			this.PatSecBenExpL.WrapText = false;
			// 
			// FamPriBenExpL
			// 
			appearance33.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriBenExpL.Appearance = appearance33;
			this.FamPriBenExpL.BackColor = System.Drawing.Color.Transparent;
			this.FamPriBenExpL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriBenExpL.Location = new System.Drawing.Point(500, 94);
			this.FamPriBenExpL.Name = "FamPriBenExpL";
			this.FamPriBenExpL.Size = new System.Drawing.Size(62, 14);
			this.FamPriBenExpL.TabIndex = 30;
			this.FamPriBenExpL.WrapText = false;
			// 
			// FamSecBenExpL
			// 
			appearance34.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecBenExpL.Appearance = appearance34;
			this.FamSecBenExpL.BackColor = System.Drawing.Color.Transparent;
			this.FamSecBenExpL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecBenExpL.Location = new System.Drawing.Point(608, 94);
			this.FamSecBenExpL.Name = "FamSecBenExpL";
			this.FamSecBenExpL.Size = new System.Drawing.Size(62, 14);
			this.FamSecBenExpL.TabIndex = 31;
			this.FamSecBenExpL.WrapText = false;
			// 
			// FamPriAnnualBenL
			// 
			appearance35.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriAnnualBenL.Appearance = appearance35;
			this.FamPriAnnualBenL.BackColor = System.Drawing.Color.Transparent;
			this.FamPriAnnualBenL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriAnnualBenL.Location = new System.Drawing.Point(500, 110);
			this.FamPriAnnualBenL.Name = "FamPriAnnualBenL";
			this.FamPriAnnualBenL.Size = new System.Drawing.Size(62, 14);
			this.FamPriAnnualBenL.TabIndex = 32;
			this.FamPriAnnualBenL.WrapText = false;
			// 
			// FamSecAnnualBenL
			// 
			appearance81.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecAnnualBenL.Appearance = appearance81;
			this.FamSecAnnualBenL.BackColor = System.Drawing.Color.Transparent;
			this.FamSecAnnualBenL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecAnnualBenL.Location = new System.Drawing.Point(608, 110);
			this.FamSecAnnualBenL.Name = "FamSecAnnualBenL";
			this.FamSecAnnualBenL.Size = new System.Drawing.Size(62, 14);
			this.FamSecAnnualBenL.TabIndex = 33;
			this.FamSecAnnualBenL.WrapText = false;
			// 
			// FamPriPaidBenYTDL
			// 
			appearance66.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriPaidBenYTDL.Appearance = appearance66;
			this.FamPriPaidBenYTDL.BackColor = System.Drawing.Color.Transparent;
			this.FamPriPaidBenYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriPaidBenYTDL.Location = new System.Drawing.Point(500, 126);
			this.FamPriPaidBenYTDL.Name = "FamPriPaidBenYTDL";
			this.FamPriPaidBenYTDL.Size = new System.Drawing.Size(62, 14);
			this.FamPriPaidBenYTDL.TabIndex = 34;
			this.FamPriPaidBenYTDL.WrapText = false;
			// 
			// FamSecPaidBenYTDL
			// 
			appearance30.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecPaidBenYTDL.Appearance = appearance30;
			this.FamSecPaidBenYTDL.BackColor = System.Drawing.Color.Transparent;
			this.FamSecPaidBenYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecPaidBenYTDL.Location = new System.Drawing.Point(608, 126);
			this.FamSecPaidBenYTDL.Name = "FamSecPaidBenYTDL";
			this.FamSecPaidBenYTDL.Size = new System.Drawing.Size(62, 14);
			this.FamSecPaidBenYTDL.TabIndex = 35;
			this.FamSecPaidBenYTDL.WrapText = false;
			// 
			// PatPriPendInsEstYTDL
			// 
			appearance47.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriPendInsEstYTDL.Appearance = appearance47;
			this.PatPriPendInsEstYTDL.BackColor = System.Drawing.Color.Transparent;
			this.PatPriPendInsEstYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriPendInsEstYTDL.Location = new System.Drawing.Point(264, 142);
			this.PatPriPendInsEstYTDL.Name = "PatPriPendInsEstYTDL";
			this.PatPriPendInsEstYTDL.Size = new System.Drawing.Size(62, 14);
			this.PatPriPendInsEstYTDL.TabIndex = 36;
			this.PatPriPendInsEstYTDL.WrapText = false;
			// 
			// PatSecPendInsEstYTDL
			// 
			appearance72.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecPendInsEstYTDL.Appearance = appearance72;
			this.PatSecPendInsEstYTDL.BackColor = System.Drawing.Color.Transparent;
			this.PatSecPendInsEstYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecPendInsEstYTDL.Location = new System.Drawing.Point(374, 142);
			this.PatSecPendInsEstYTDL.Name = "PatSecPendInsEstYTDL";
			this.PatSecPendInsEstYTDL.Size = new System.Drawing.Size(62, 14);
			this.PatSecPendInsEstYTDL.TabIndex = 37;
			this.PatSecPendInsEstYTDL.WrapText = false;
			// 
			// FamPriPendInsEstYTDL
			// 
			appearance82.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriPendInsEstYTDL.Appearance = appearance82;
			this.FamPriPendInsEstYTDL.BackColor = System.Drawing.Color.Transparent;
			this.FamPriPendInsEstYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriPendInsEstYTDL.Location = new System.Drawing.Point(500, 142);
			this.FamPriPendInsEstYTDL.Name = "FamPriPendInsEstYTDL";
			this.FamPriPendInsEstYTDL.Size = new System.Drawing.Size(62, 14);
			this.FamPriPendInsEstYTDL.TabIndex = 38;
			this.FamPriPendInsEstYTDL.WrapText = false;
			// 
			// FamSecPendInsEstYTDL
			// 
			appearance85.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecPendInsEstYTDL.Appearance = appearance85;
			this.FamSecPendInsEstYTDL.BackColor = System.Drawing.Color.Transparent;
			this.FamSecPendInsEstYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecPendInsEstYTDL.Location = new System.Drawing.Point(608, 142);
			this.FamSecPendInsEstYTDL.Name = "FamSecPendInsEstYTDL";
			this.FamSecPendInsEstYTDL.Size = new System.Drawing.Size(62, 14);
			this.FamSecPendInsEstYTDL.TabIndex = 39;
			this.FamSecPendInsEstYTDL.WrapText = false;
			// 
			// PatPriEstBenYTDL
			// 
			appearance86.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriEstBenYTDL.Appearance = appearance86;
			this.PatPriEstBenYTDL.BackColor = System.Drawing.Color.Transparent;
			this.PatPriEstBenYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriEstBenYTDL.Location = new System.Drawing.Point(264, 158);
			this.PatPriEstBenYTDL.Name = "PatPriEstBenYTDL";
			this.PatPriEstBenYTDL.Size = new System.Drawing.Size(62, 14);
			this.PatPriEstBenYTDL.TabIndex = 40;
			this.PatPriEstBenYTDL.WrapText = false;
			// 
			// PatSecEstBenYTDL
			// 
			appearance83.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecEstBenYTDL.Appearance = appearance83;
			this.PatSecEstBenYTDL.BackColor = System.Drawing.Color.Transparent;
			this.PatSecEstBenYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecEstBenYTDL.Location = new System.Drawing.Point(374, 158);
			this.PatSecEstBenYTDL.Name = "PatSecEstBenYTDL";
			this.PatSecEstBenYTDL.Size = new System.Drawing.Size(62, 14);
			this.PatSecEstBenYTDL.TabIndex = 41;
			this.PatSecEstBenYTDL.WrapText = false;
			// 
			// FamPriEstBenYTDL
			// 
			appearance84.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriEstBenYTDL.Appearance = appearance84;
			this.FamPriEstBenYTDL.BackColor = System.Drawing.Color.Transparent;
			this.FamPriEstBenYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriEstBenYTDL.Location = new System.Drawing.Point(500, 158);
			this.FamPriEstBenYTDL.Name = "FamPriEstBenYTDL";
			this.FamPriEstBenYTDL.Size = new System.Drawing.Size(62, 14);
			this.FamPriEstBenYTDL.TabIndex = 42;
			this.FamPriEstBenYTDL.WrapText = false;
			// 
			// FamSecEstBenYTDL
			// 
			appearance87.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecEstBenYTDL.Appearance = appearance87;
			this.FamSecEstBenYTDL.BackColor = System.Drawing.Color.Transparent;
			this.FamSecEstBenYTDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecEstBenYTDL.Location = new System.Drawing.Point(608, 158);
			this.FamSecEstBenYTDL.Name = "FamSecEstBenYTDL";
			this.FamSecEstBenYTDL.Size = new System.Drawing.Size(62, 14);
			this.FamSecEstBenYTDL.TabIndex = 43;
			this.FamSecEstBenYTDL.WrapText = false;
			// 
			// PatPriStandardOwed
			// 
			appearance75C.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriStandardOwed.Appearance = appearance75C;
			this.PatPriStandardOwed.BackColor = System.Drawing.Color.Transparent;
			this.PatPriStandardOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriStandardOwed.Location = new System.Drawing.Point(248, 190);
			this.PatPriStandardOwed.Name = "PatPriStandardOwed";
			this.PatPriStandardOwed.Size = new System.Drawing.Size(40, 14);
			this.PatPriStandardOwed.TabIndex = 44;
			this.PatPriStandardOwed.WrapText = false;
			// 
			// PatSecStandardOwed
			// 
			appearance61C.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecStandardOwed.Appearance = appearance61C;
			this.PatSecStandardOwed.BackColor = System.Drawing.Color.Transparent;
			this.PatSecStandardOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecStandardOwed.Location = new System.Drawing.Point(358, 190);
			this.PatSecStandardOwed.Name = "PatSecStandardOwed";
			this.PatSecStandardOwed.Size = new System.Drawing.Size(40, 14);
			this.PatSecStandardOwed.TabIndex = 45;
			this.PatSecStandardOwed.WrapText = false;
			// 
			// FamPriStandardOwed
			// 
			appearance60C.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriStandardOwed.Appearance = appearance60C;
			this.FamPriStandardOwed.BackColor = System.Drawing.Color.Transparent;
			this.FamPriStandardOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriStandardOwed.Location = new System.Drawing.Point(484, 190);
			this.FamPriStandardOwed.Name = "FamPriStandardOwed";
			this.FamPriStandardOwed.Size = new System.Drawing.Size(40, 14);
			this.FamPriStandardOwed.TabIndex = 46;
			this.FamPriStandardOwed.WrapText = false;
			// 
			// FamSecStandardOwed
			// 
			appearance59C.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecStandardOwed.Appearance = appearance59C;
			this.FamSecStandardOwed.BackColor = System.Drawing.Color.Transparent;
			this.FamSecStandardOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecStandardOwed.Location = new System.Drawing.Point(592, 190);
			this.FamSecStandardOwed.Name = "FamSecStandardOwed";
			this.FamSecStandardOwed.Size = new System.Drawing.Size(40, 14);
			this.FamSecStandardOwed.TabIndex = 47;
			this.FamSecStandardOwed.WrapText = false;
			// 
			// PatPriPreventiveOwed
			// 
			appearance6C.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriPreventiveOwed.Appearance = appearance6C;
			this.PatPriPreventiveOwed.BackColor = System.Drawing.Color.Transparent;
			this.PatPriPreventiveOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriPreventiveOwed.Location = new System.Drawing.Point(248, 206);
			this.PatPriPreventiveOwed.Name = "PatPriPreventiveOwed";
			this.PatPriPreventiveOwed.Size = new System.Drawing.Size(40, 14);
			this.PatPriPreventiveOwed.TabIndex = 48;
			this.PatPriPreventiveOwed.WrapText = false;
			// 
			// PatSecPreventiveOwed
			// 
			appearance24C.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecPreventiveOwed.Appearance = appearance24C;
			this.PatSecPreventiveOwed.BackColor = System.Drawing.Color.Transparent;
			this.PatSecPreventiveOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecPreventiveOwed.Location = new System.Drawing.Point(358, 206);
			this.PatSecPreventiveOwed.Name = "PatSecPreventiveOwed";
			this.PatSecPreventiveOwed.Size = new System.Drawing.Size(40, 14);
			this.PatSecPreventiveOwed.TabIndex = 49;
			this.PatSecPreventiveOwed.WrapText = false;
			// 
			// FamPriPreventiveOwed
			// 
			appearance4C.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriPreventiveOwed.Appearance = appearance4C;
			this.FamPriPreventiveOwed.BackColor = System.Drawing.Color.Transparent;
			this.FamPriPreventiveOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriPreventiveOwed.Location = new System.Drawing.Point(484, 206);
			this.FamPriPreventiveOwed.Name = "FamPriPreventiveOwed";
			this.FamPriPreventiveOwed.Size = new System.Drawing.Size(40, 14);
			this.FamPriPreventiveOwed.TabIndex = 50;
			this.FamPriPreventiveOwed.WrapText = false;
			// 
			// FamSecPreventiveOwed
			// 
			appearance89.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecPreventiveOwed.Appearance = appearance89;
			this.FamSecPreventiveOwed.BackColor = System.Drawing.Color.Transparent;
			this.FamSecPreventiveOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecPreventiveOwed.Location = new System.Drawing.Point(592, 206);
			this.FamSecPreventiveOwed.Name = "FamSecPreventiveOwed";
			this.FamSecPreventiveOwed.Size = new System.Drawing.Size(40, 14);
			this.FamSecPreventiveOwed.TabIndex = 51;
			this.FamSecPreventiveOwed.WrapText = false;
			// 
			// PatPriOtherOwed
			// 
			appearance50.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriOtherOwed.Appearance = appearance50;
			this.PatPriOtherOwed.BackColor = System.Drawing.Color.Transparent;
			this.PatPriOtherOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriOtherOwed.Location = new System.Drawing.Point(248, 222);
			this.PatPriOtherOwed.Name = "PatPriOtherOwed";
			this.PatPriOtherOwed.Size = new System.Drawing.Size(40, 14);
			this.PatPriOtherOwed.TabIndex = 52;
			this.PatPriOtherOwed.WrapText = false;
			// 
			// PatSecOtherOwed
			// 
			appearance70.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecOtherOwed.Appearance = appearance70;
			this.PatSecOtherOwed.BackColor = System.Drawing.Color.Transparent;
			this.PatSecOtherOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecOtherOwed.Location = new System.Drawing.Point(358, 222);
			this.PatSecOtherOwed.Name = "PatSecOtherOwed";
			this.PatSecOtherOwed.Size = new System.Drawing.Size(40, 14);
			this.PatSecOtherOwed.TabIndex = 53;
			this.PatSecOtherOwed.WrapText = false;
			// 
			// FamPriOtherOwed
			// 
			appearance49.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriOtherOwed.Appearance = appearance49;
			this.FamPriOtherOwed.BackColor = System.Drawing.Color.Transparent;
			this.FamPriOtherOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriOtherOwed.Location = new System.Drawing.Point(484, 222);
			this.FamPriOtherOwed.Name = "FamPriOtherOwed";
			this.FamPriOtherOwed.Size = new System.Drawing.Size(40, 14);
			this.FamPriOtherOwed.TabIndex = 54;
			this.FamPriOtherOwed.WrapText = false;
			// 
			// FamSecOtherOwed
			// 
			appearance69.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecOtherOwed.Appearance = appearance69;
			this.FamSecOtherOwed.BackColor = System.Drawing.Color.Transparent;
			this.FamSecOtherOwed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecOtherOwed.Location = new System.Drawing.Point(592, 222);
			this.FamSecOtherOwed.Name = "FamSecOtherOwed";
			this.FamSecOtherOwed.Size = new System.Drawing.Size(40, 14);
			this.FamSecOtherOwed.TabIndex = 55;
			this.FamSecOtherOwed.WrapText = false;
			// 
			// ViewFamilyCheckbox
			// 
			appearance88.FontData.SizeInPoints = 7F;
			this.ViewFamilyCheckbox.Appearance = appearance88;
			this.ViewFamilyCheckbox.BackColor = System.Drawing.Color.Transparent;
			this.ViewFamilyCheckbox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ViewFamilyCheckbox.Checked = true;
			this.ViewFamilyCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ViewFamilyCheckbox.Location = new System.Drawing.Point(568, 18);
			this.ViewFamilyCheckbox.Name = "ViewFamilyCheckbox";
			this.ViewFamilyCheckbox.Size = new System.Drawing.Size(110, 20);
			this.ViewFamilyCheckbox.TabIndex = 58;
			this.ViewFamilyCheckbox.Text = "View Family Benefits";
			this.ViewFamilyCheckbox.CheckedChanged += new System.EventHandler(this.ViewFamilyCheckbox_CheckedChanged);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(620, 246);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.TabIndex = 59;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel2.Location = new System.Drawing.Point(18, 12);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(140, 16);
			this.ultraLabel2.TabIndex = 60;
			this.ultraLabel2.Text = "Primary Insurance Plan:";
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel5.Location = new System.Drawing.Point(18, 30);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(140, 16);
			this.ultraLabel5.TabIndex = 61;
			this.ultraLabel5.Text = "Secondary Insurance Plan:";
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel6.Location = new System.Drawing.Point(18, 94);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(128, 14);
			this.ultraLabel6.TabIndex = 62;
			this.ultraLabel6.Text = "Benefits Expire";
			// 
			// ultraLabel7
			// 
			this.ultraLabel7.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel7.Location = new System.Drawing.Point(18, 110);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(128, 14);
			this.ultraLabel7.TabIndex = 63;
			this.ultraLabel7.Text = "Annual Plan Benefits";
			// 
			// ultraLabel8
			// 
			this.ultraLabel8.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel8.Location = new System.Drawing.Point(18, 126);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(128, 14);
			this.ultraLabel8.TabIndex = 64;
			this.ultraLabel8.Text = "Paid Benefits YTD";
			// 
			// ultraLabel9
			// 
			this.ultraLabel9.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel9.Location = new System.Drawing.Point(18, 142);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(184, 14);
			this.ultraLabel9.TabIndex = 65;
			this.ultraLabel9.Text = "Pending Insurance Estimate YTD";
			// 
			// ultraLabel10
			// 
			this.ultraLabel10.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel10.Location = new System.Drawing.Point(18, 158);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(184, 14);
			this.ultraLabel10.TabIndex = 66;
			this.ultraLabel10.Text = "Est. Benefits Remaining YTD";
			// 
			// ultraLabel11
			// 
			this.ultraLabel11.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel11.Location = new System.Drawing.Point(18, 190);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(144, 16);
			this.ultraLabel11.TabIndex = 67;
			this.ultraLabel11.Text = "Deductible Owed/Total YTD";
			// 
			// ultraLabel12
			// 
			this.ultraLabel12.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel12.Location = new System.Drawing.Point(164, 190);
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Size = new System.Drawing.Size(80, 14);
			this.ultraLabel12.TabIndex = 68;
			this.ultraLabel12.Text = "STANDARD:";
			// 
			// ultraLabel13
			// 
			this.ultraLabel13.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel13.Location = new System.Drawing.Point(164, 206);
			this.ultraLabel13.Name = "ultraLabel13";
			this.ultraLabel13.Size = new System.Drawing.Size(80, 14);
			this.ultraLabel13.TabIndex = 69;
			this.ultraLabel13.Text = "PREVENTIVE:";
			// 
			// ultraLabel14
			// 
			this.ultraLabel14.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel14.Location = new System.Drawing.Point(164, 222);
			this.ultraLabel14.Name = "ultraLabel14";
			this.ultraLabel14.Size = new System.Drawing.Size(80, 14);
			this.ultraLabel14.TabIndex = 70;
			this.ultraLabel14.Text = "OTHER:";
			// 
			// FamOtherSecSlashL
			// 
			this.FamOtherSecSlashL.BackColor = System.Drawing.Color.Transparent;
			this.FamOtherSecSlashL.Location = new System.Drawing.Point(632, 222);
			this.FamOtherSecSlashL.Name = "FamOtherSecSlashL";
			this.FamOtherSecSlashL.Size = new System.Drawing.Size(10, 14);
			this.FamOtherSecSlashL.TabIndex = 71;
			this.FamOtherSecSlashL.Text = "/";
			// 
			// FamPreSecSlashL
			// 
			this.FamPreSecSlashL.BackColor = System.Drawing.Color.Transparent;
			this.FamPreSecSlashL.Location = new System.Drawing.Point(632, 206);
			this.FamPreSecSlashL.Name = "FamPreSecSlashL";
			this.FamPreSecSlashL.Size = new System.Drawing.Size(10, 14);
			this.FamPreSecSlashL.TabIndex = 72;
			this.FamPreSecSlashL.Text = "/";
			// 
			// FamStanSecSlashL
			// 
			this.FamStanSecSlashL.BackColor = System.Drawing.Color.Transparent;
			this.FamStanSecSlashL.Location = new System.Drawing.Point(632, 190);
			this.FamStanSecSlashL.Name = "FamStanSecSlashL";
			this.FamStanSecSlashL.Size = new System.Drawing.Size(10, 14);
			this.FamStanSecSlashL.TabIndex = 73;
			this.FamStanSecSlashL.Text = "/";
			// 
			// FamOtherPriSlashL
			// 
			this.FamOtherPriSlashL.BackColor = System.Drawing.Color.Transparent;
			this.FamOtherPriSlashL.Location = new System.Drawing.Point(524, 222);
			this.FamOtherPriSlashL.Name = "FamOtherPriSlashL";
			this.FamOtherPriSlashL.Size = new System.Drawing.Size(10, 14);
			this.FamOtherPriSlashL.TabIndex = 74;
			this.FamOtherPriSlashL.Text = "/";
			// 
			// FamPrePriSlashL
			// 
			this.FamPrePriSlashL.BackColor = System.Drawing.Color.Transparent;
			this.FamPrePriSlashL.Location = new System.Drawing.Point(524, 206);
			this.FamPrePriSlashL.Name = "FamPrePriSlashL";
			this.FamPrePriSlashL.Size = new System.Drawing.Size(10, 14);
			this.FamPrePriSlashL.TabIndex = 75;
			this.FamPrePriSlashL.Text = "/";
			// 
			// FamStanPriSlashL
			// 
			this.FamStanPriSlashL.BackColor = System.Drawing.Color.Transparent;
			this.FamStanPriSlashL.Location = new System.Drawing.Point(524, 190);
			this.FamStanPriSlashL.Name = "FamStanPriSlashL";
			this.FamStanPriSlashL.Size = new System.Drawing.Size(10, 14);
			this.FamStanPriSlashL.TabIndex = 76;
			this.FamStanPriSlashL.Text = "/";
			// 
			// ultraLabel21
			// 
			this.ultraLabel21.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel21.Location = new System.Drawing.Point(398, 222);
			this.ultraLabel21.Name = "ultraLabel21";
			this.ultraLabel21.Size = new System.Drawing.Size(10, 14);
			this.ultraLabel21.TabIndex = 77;
			this.ultraLabel21.Text = "/";
			// 
			// ultraLabel22
			// 
			this.ultraLabel22.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel22.Location = new System.Drawing.Point(398, 206);
			this.ultraLabel22.Name = "ultraLabel22";
			this.ultraLabel22.Size = new System.Drawing.Size(10, 14);
			this.ultraLabel22.TabIndex = 78;
			this.ultraLabel22.Text = "/";
			// 
			// ultraLabel23
			// 
			this.ultraLabel23.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel23.Location = new System.Drawing.Point(398, 190);
			this.ultraLabel23.Name = "ultraLabel23";
			this.ultraLabel23.Size = new System.Drawing.Size(10, 14);
			this.ultraLabel23.TabIndex = 79;
			this.ultraLabel23.Text = "/";
			// 
			// ultraLabel24
			// 
			this.ultraLabel24.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel24.Location = new System.Drawing.Point(288, 222);
			this.ultraLabel24.Name = "ultraLabel24";
			this.ultraLabel24.Size = new System.Drawing.Size(10, 14);
			this.ultraLabel24.TabIndex = 80;
			this.ultraLabel24.Text = "/";
			// 
			// ultraLabel25
			// 
			this.ultraLabel25.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel25.Location = new System.Drawing.Point(288, 206);
			this.ultraLabel25.Name = "ultraLabel25";
			this.ultraLabel25.Size = new System.Drawing.Size(10, 14);
			this.ultraLabel25.TabIndex = 81;
			this.ultraLabel25.Text = "/";
			// 
			// ultraLabel26
			// 
			this.ultraLabel26.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel26.Location = new System.Drawing.Point(288, 190);
			this.ultraLabel26.Name = "ultraLabel26";
			this.ultraLabel26.Size = new System.Drawing.Size(10, 14);
			this.ultraLabel26.TabIndex = 82;
			this.ultraLabel26.Text = "/";
			// 
			// PatPriStandardTotal
			// 
			appearance64.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriStandardTotal.Appearance = appearance64;
			this.PatPriStandardTotal.BackColor = System.Drawing.Color.Transparent;
			this.PatPriStandardTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriStandardTotal.Location = new System.Drawing.Point(298, 190);
			this.PatPriStandardTotal.Name = "PatPriStandardTotal";
			this.PatPriStandardTotal.Size = new System.Drawing.Size(40, 14);
			this.PatPriStandardTotal.TabIndex = 83;
			this.PatPriStandardTotal.WrapText = false;
			// 
			// PatPriPreventiveTotal
			// 
			appearance25.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriPreventiveTotal.Appearance = appearance25;
			this.PatPriPreventiveTotal.BackColor = System.Drawing.Color.Transparent;
			this.PatPriPreventiveTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriPreventiveTotal.Location = new System.Drawing.Point(298, 206);
			this.PatPriPreventiveTotal.Name = "PatPriPreventiveTotal";
			this.PatPriPreventiveTotal.Size = new System.Drawing.Size(40, 14);
			this.PatPriPreventiveTotal.TabIndex = 84;
			this.PatPriPreventiveTotal.WrapText = false;
			// 
			// PatPriOtherTotal
			// 
			appearance27.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatPriOtherTotal.Appearance = appearance27;
			this.PatPriOtherTotal.BackColor = System.Drawing.Color.Transparent;
			this.PatPriOtherTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatPriOtherTotal.Location = new System.Drawing.Point(298, 222);
			this.PatPriOtherTotal.Name = "PatPriOtherTotal";
			this.PatPriOtherTotal.Size = new System.Drawing.Size(40, 14);
			this.PatPriOtherTotal.TabIndex = 85;
			this.PatPriOtherTotal.WrapText = false;
			// 
			// PatSecStandardTotal
			// 
			appearance29.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecStandardTotal.Appearance = appearance29;
			this.PatSecStandardTotal.BackColor = System.Drawing.Color.Transparent;
			this.PatSecStandardTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecStandardTotal.Location = new System.Drawing.Point(408, 190);
			this.PatSecStandardTotal.Name = "PatSecStandardTotal";
			this.PatSecStandardTotal.Size = new System.Drawing.Size(40, 14);
			this.PatSecStandardTotal.TabIndex = 86;
			this.PatSecStandardTotal.WrapText = false;
			// 
			// PatSecPreventiveTotal
			// 
			appearance21.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecPreventiveTotal.Appearance = appearance21;
			this.PatSecPreventiveTotal.BackColor = System.Drawing.Color.Transparent;
			this.PatSecPreventiveTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecPreventiveTotal.Location = new System.Drawing.Point(408, 206);
			this.PatSecPreventiveTotal.Name = "PatSecPreventiveTotal";
			this.PatSecPreventiveTotal.Size = new System.Drawing.Size(40, 14);
			this.PatSecPreventiveTotal.TabIndex = 87;
			this.PatSecPreventiveTotal.WrapText = false;
			// 
			// PatSecOtherTotal
			// 
			appearance23.TextHAlign = Infragistics.Win.HAlign.Right;
			this.PatSecOtherTotal.Appearance = appearance23;
			this.PatSecOtherTotal.BackColor = System.Drawing.Color.Transparent;
			this.PatSecOtherTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PatSecOtherTotal.Location = new System.Drawing.Point(408, 222);
			this.PatSecOtherTotal.Name = "PatSecOtherTotal";
			this.PatSecOtherTotal.Size = new System.Drawing.Size(40, 14);
			this.PatSecOtherTotal.TabIndex = 88;
			this.PatSecOtherTotal.WrapText = false;
			// 
			// FamPriStandardTotal
			// 
			appearance28.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriStandardTotal.Appearance = appearance28;
			this.FamPriStandardTotal.BackColor = System.Drawing.Color.Transparent;
			this.FamPriStandardTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriStandardTotal.Location = new System.Drawing.Point(534, 190);
			this.FamPriStandardTotal.Name = "FamPriStandardTotal";
			this.FamPriStandardTotal.Size = new System.Drawing.Size(40, 14);
			this.FamPriStandardTotal.TabIndex = 89;
			this.FamPriStandardTotal.WrapText = false;
			// 
			// FamPriPreventiveTotal
			// 
			appearance76.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriPreventiveTotal.Appearance = appearance76;
			this.FamPriPreventiveTotal.BackColor = System.Drawing.Color.Transparent;
			this.FamPriPreventiveTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriPreventiveTotal.Location = new System.Drawing.Point(534, 206);
			this.FamPriPreventiveTotal.Name = "FamPriPreventiveTotal";
			this.FamPriPreventiveTotal.Size = new System.Drawing.Size(40, 14);
			this.FamPriPreventiveTotal.TabIndex = 90;
			this.FamPriPreventiveTotal.WrapText = false;
			// 
			// FamPriOtherTotal
			// 
			appearance63.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamPriOtherTotal.Appearance = appearance63;
			this.FamPriOtherTotal.BackColor = System.Drawing.Color.Transparent;
			this.FamPriOtherTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamPriOtherTotal.Location = new System.Drawing.Point(534, 222);
			this.FamPriOtherTotal.Name = "FamPriOtherTotal";
			this.FamPriOtherTotal.Size = new System.Drawing.Size(40, 14);
			this.FamPriOtherTotal.TabIndex = 91;
			this.FamPriOtherTotal.WrapText = false;
			// 
			// FamSecStandardTotal
			// 
			appearance37.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecStandardTotal.Appearance = appearance37;
			this.FamSecStandardTotal.BackColor = System.Drawing.Color.Transparent;
			this.FamSecStandardTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecStandardTotal.Location = new System.Drawing.Point(642, 190);
			this.FamSecStandardTotal.Name = "FamSecStandardTotal";
			this.FamSecStandardTotal.Size = new System.Drawing.Size(40, 14);
			this.FamSecStandardTotal.TabIndex = 92;
			this.FamSecStandardTotal.WrapText = false;
			// 
			// FamSecPreventiveTotal
			// 
			appearance39.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecPreventiveTotal.Appearance = appearance39;
			this.FamSecPreventiveTotal.BackColor = System.Drawing.Color.Transparent;
			this.FamSecPreventiveTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecPreventiveTotal.Location = new System.Drawing.Point(642, 206);
			this.FamSecPreventiveTotal.Name = "FamSecPreventiveTotal";
			this.FamSecPreventiveTotal.Size = new System.Drawing.Size(40, 14);
			this.FamSecPreventiveTotal.TabIndex = 93;
			this.FamSecPreventiveTotal.WrapText = false;
			// 
			// FamSecOtherTotal
			// 
			appearance48.TextHAlign = Infragistics.Win.HAlign.Right;
			this.FamSecOtherTotal.Appearance = appearance48;
			this.FamSecOtherTotal.BackColor = System.Drawing.Color.Transparent;
			this.FamSecOtherTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FamSecOtherTotal.Location = new System.Drawing.Point(642, 222);
			this.FamSecOtherTotal.Name = "FamSecOtherTotal";
			this.FamSecOtherTotal.Size = new System.Drawing.Size(40, 14);
			this.FamSecOtherTotal.TabIndex = 94;
			this.FamSecOtherTotal.WrapText = false;
			// 
			// TxInsuranceBenefitsDetailsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(702, 276);
			this.ControlBox = false;
			this.Controls.Add(this.FamSecOtherTotal);
			this.Controls.Add(this.FamSecPreventiveTotal);
			this.Controls.Add(this.FamSecStandardTotal);
			this.Controls.Add(this.FamPriOtherTotal);
			this.Controls.Add(this.FamPriPreventiveTotal);
			this.Controls.Add(this.FamPriStandardTotal);
			this.Controls.Add(this.PatSecOtherTotal);
			this.Controls.Add(this.PatSecPreventiveTotal);
			this.Controls.Add(this.PatSecStandardTotal);
			this.Controls.Add(this.PatPriOtherTotal);
			this.Controls.Add(this.PatPriPreventiveTotal);
			this.Controls.Add(this.PatPriStandardTotal);
			this.Controls.Add(this.ultraLabel26);
			this.Controls.Add(this.ultraLabel25);
			this.Controls.Add(this.ultraLabel24);
			this.Controls.Add(this.ultraLabel23);
			this.Controls.Add(this.ultraLabel22);
			this.Controls.Add(this.ultraLabel21);
			this.Controls.Add(this.FamStanPriSlashL);
			this.Controls.Add(this.FamPrePriSlashL);
			this.Controls.Add(this.FamOtherPriSlashL);
			this.Controls.Add(this.FamStanSecSlashL);
			this.Controls.Add(this.FamPreSecSlashL);
			this.Controls.Add(this.FamOtherSecSlashL);
			this.Controls.Add(this.ultraLabel14);
			this.Controls.Add(this.ultraLabel13);
			this.Controls.Add(this.ultraLabel12);
			this.Controls.Add(this.ultraLabel11);
			this.Controls.Add(this.ultraLabel10);
			this.Controls.Add(this.ultraLabel9);
			this.Controls.Add(this.ultraLabel8);
			this.Controls.Add(this.ultraLabel7);
			this.Controls.Add(this.ultraLabel6);
			this.Controls.Add(this.ultraLabel5);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ViewFamilyCheckbox);
			this.Controls.Add(this.FamSecOtherOwed);
			this.Controls.Add(this.FamPriOtherOwed);
			this.Controls.Add(this.PatSecOtherOwed);
			this.Controls.Add(this.PatPriOtherOwed);
			this.Controls.Add(this.FamSecPreventiveOwed);
			this.Controls.Add(this.FamPriPreventiveOwed);
			this.Controls.Add(this.PatSecPreventiveOwed);
			this.Controls.Add(this.PatPriPreventiveOwed);
			this.Controls.Add(this.FamSecStandardOwed);
			this.Controls.Add(this.FamPriStandardOwed);
			this.Controls.Add(this.PatSecStandardOwed);
			this.Controls.Add(this.PatPriStandardOwed);
			this.Controls.Add(this.FamSecEstBenYTDL);
			this.Controls.Add(this.FamPriEstBenYTDL);
			this.Controls.Add(this.PatSecEstBenYTDL);
			this.Controls.Add(this.PatPriEstBenYTDL);
			this.Controls.Add(this.FamSecPendInsEstYTDL);
			this.Controls.Add(this.FamPriPendInsEstYTDL);
			this.Controls.Add(this.PatSecPendInsEstYTDL);
			this.Controls.Add(this.PatPriPendInsEstYTDL);
			this.Controls.Add(this.FamSecPaidBenYTDL);
			this.Controls.Add(this.FamPriPaidBenYTDL);
			this.Controls.Add(this.FamSecAnnualBenL);
			this.Controls.Add(this.FamPriAnnualBenL);
			this.Controls.Add(this.FamSecBenExpL);
			this.Controls.Add(this.FamPriBenExpL);
			this.Controls.Add(this.PatSecBenExpL);
			this.Controls.Add(this.PatSecAnnualBenL);
			this.Controls.Add(this.PatSecPaidBenYTDL);
			this.Controls.Add(this.PatPriPaidBenYTDL);
			this.Controls.Add(this.PatPriAnnualBenL);
			this.Controls.Add(this.PatPriBenExpL);
			this.Controls.Add(this.FamSecHeaderL);
			this.Controls.Add(this.FamPriHeaderL);
			this.Controls.Add(this.ultraLabel4);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.FamMainHeaderL);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.InsuranceCompanyLabel2);
			this.Controls.Add(this.InsuranceCompanyLabel1);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(710, 310);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(710, 310);
			this.Name = "TxInsuranceBenefitsDetailsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Dental Insurance Benefits";
			this.Load += new System.EventHandler(this.TxInsuranceBenefitsDetailsForm_Load);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// This fills every figure from fresh estimator queries. The patient and family columns
		/// come from the same calls, with the last argument false for the patient and true for the
		/// family. The primary block and secondary block run independently. Only the blocks whose
		/// insurance exists are written, and the other labels keep whatever text they already had.
		/// </summary>
		private void Populate()
		{
			// The title is rebuilt on every call, so it follows the patient's current name after a
			// change event. Patient must already be set, or this line throws.
			this.Text = "Dental Insurance Benefits - " + Patient.Name_LFMP_PRIVACY;
			try
			{
				// If assigning the background fails, a message box reports it and the benefit
				// figures still load.
				this.BackgroundImage = m_image;
			}
			catch (Exception e)
			{System.Windows.Forms.MessageBox.Show(e.Message,"Loading Background Image");}
			// The company names come from the Patient's own insurance flags, while the figures
			// below come from the estimator's HasPrimaryInsurance and HasSecondaryInsurance
			// checks.
			InsuranceCompanyLabel1.Text = (Patient.HasPrimaryDentalIns) ? Patient.PrimaryDentalInsurance.CompanyName : string.Empty;
			InsuranceCompanyLabel2.Text = (Patient.HasSecondaryDentalIns) ? Patient.SecondaryDentalInsurance.CompanyName : string.Empty;
			// Get the Insurance Benefits
			InsEstimator.IInsuranceBenefits ib;
			// A new estimator is built on every call, so repeated Populate runs from change events
			// query current data rather than reusing earlier results.
			IInsuranceEstimator IE = new EstimateHelper(Patient.PatientId,0,GuestimateOptions.HistoryLess);
			
			//Figure the Insurance Estimation
			if (IE.HasPrimaryInsurance())
			{
				// ib supplies every figure in this column except paid claims, which are asked of
				// the estimator directly.
				ib = IE.GetInsuranceBenefits(Patient.PatientId, EInsurancePosition.Primary, false);
				

				// "NA" is shown when RenewMonth is zero or less, and BenefitsExpire is not used in
				// that case.
				this.PatPriBenExpL.Text = "NA";
				if(ib.RenewMonth > 0)
				{
					this.PatPriBenExpL.Text = DateUtilities.DateToString(ib.BenefitsExpire);
				}
								
				// decimal.Round with two places uses banker's rounding: 12.345 becomes 12.34 and
				// 12.355 becomes 12.36. ToString then formats with the current culture and drops
				// trailing zeros that were never present, so 150.5m shows as 150.5.
				this.PatPriAnnualBenL.Text = decimal.Round(ib.AnnualPlanBenefitsRequirement, 2).ToString();
				// The second argument selects primary (true) or secondary (false). The third
				// selects patient (false) or family (true).
				this.PatPriPaidBenYTDL.Text = decimal.Round(IE.GetTotalPaidClaimsYearToDate(Patient.PatientId, true, false), 2).ToString();
				this.PatPriPendInsEstYTDL.Text = decimal.Round(ib.PendingInsEstYTD, 2).ToString();
				this.PatPriEstBenYTDL.Text = decimal.Round(ib.EstBenefitsRemainingYTD, 2).ToString();
				// The three deductible types are written in the same order, Standard, Preventive
				// and Other. Each writes the owed amount first and then the requirement, matching
				// the rows at y 190, 206 and 222.
				this.PatPriStandardOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Standard), 2).ToString();
				this.PatPriStandardTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Standard), 2).ToString();
				this.PatPriPreventiveOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Preventive), 2).ToString();
				this.PatPriPreventiveTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Preventive), 2).ToString();
				this.PatPriOtherOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Other), 2).ToString();
				this.PatPriOtherTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Other), 2).ToString();
	
				// The same ib variable is reused for the family query, so the patient values must
				// already have been written to their labels before this line.
				ib = IE.GetInsuranceBenefits(Patient.PatientId, EInsurancePosition.Primary, true);

				// The family primary column follows the same steps as the patient one. It starts
				// from "NA" and replaces that with the expiry date only when RenewMonth is above
				// zero.
				this.FamPriBenExpL.Text = "NA";
				
				if(ib.RenewMonth > 0)				
				{
					this.FamPriBenExpL.Text = DateUtilities.DateToString(ib.BenefitsExpire);
				}
				this.FamPriAnnualBenL.Text = decimal.Round(ib.AnnualPlanBenefitsRequirement, 2).ToString();
				// true, true asks for primary insurance at family scope.
				this.FamPriPaidBenYTDL.Text = decimal.Round(IE.GetTotalPaidClaimsYearToDate(Patient.PatientId, true, true), 2).ToString();
				this.FamPriPendInsEstYTDL.Text = decimal.Round(ib.PendingInsEstYTD, 2).ToString();
				this.FamPriEstBenYTDL.Text = decimal.Round(ib.EstBenefitsRemainingYTD, 2).ToString();
				this.FamPriStandardOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Standard), 2).ToString();
				this.FamPriStandardTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Standard), 2).ToString();
				this.FamPriPreventiveOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Preventive), 2).ToString();
				this.FamPriPreventiveTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Preventive), 2).ToString();
				this.FamPriOtherOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Other), 2).ToString();
				this.FamPriOtherTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Other), 2).ToString();
			}
			// Checked independently of the primary block. A patient with secondary but no primary
			// insurance gets only the secondary columns filled.
			if (IE.HasSecondaryInsurance())
			{
				ib = IE.GetInsuranceBenefits(Patient.PatientId, EInsurancePosition.Secondary, false);
				

				// Starts from "NA" as in the primary block. Only a RenewMonth above zero replaces
				// it with the formatted BenefitsExpire.
				this.PatSecBenExpL.Text ="NA";
				if(ib.RenewMonth > 0)
				{
					this.PatSecBenExpL.Text = DateUtilities.DateToString(ib.BenefitsExpire);
				}
					
				
				this.PatSecAnnualBenL.Text = decimal.Round(ib.AnnualPlanBenefitsRequirement, 2).ToString();
				// false, false asks for secondary insurance at patient scope.
				this.PatSecPaidBenYTDL.Text = decimal.Round(IE.GetTotalPaidClaimsYearToDate(Patient.PatientId, false, false), 2).ToString();
				this.PatSecPendInsEstYTDL.Text = decimal.Round(ib.PendingInsEstYTD, 2).ToString();
				this.PatSecEstBenYTDL.Text = decimal.Round(ib.EstBenefitsRemainingYTD, 2).ToString();
				this.PatSecStandardOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Standard), 2).ToString();
				this.PatSecStandardTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Standard), 2).ToString();
				this.PatSecPreventiveOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Preventive), 2).ToString();
				this.PatSecPreventiveTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Preventive), 2).ToString();
				this.PatSecOtherOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Other), 2).ToString();
				this.PatSecOtherTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Other), 2).ToString();

				// Reuses ib for the family secondary query, so the patient secondary labels above
				// must be written first.
				ib = IE.GetInsuranceBenefits(Patient.PatientId, EInsurancePosition.Secondary, true);

				this.FamSecBenExpL.Text = "NA";
				
				if(ib.RenewMonth > 0)
				{
					this.FamSecBenExpL.Text = DateUtilities.DateToString(ib.BenefitsExpire);
				}
				
				this.FamSecAnnualBenL.Text = decimal.Round(ib.AnnualPlanBenefitsRequirement, 2).ToString();
				// false, true asks for secondary insurance at family scope.
				this.FamSecPaidBenYTDL.Text = decimal.Round(IE.GetTotalPaidClaimsYearToDate(Patient.PatientId, false, true), 2).ToString();
				this.FamSecPendInsEstYTDL.Text = decimal.Round(ib.PendingInsEstYTD, 2).ToString();
				this.FamSecEstBenYTDL.Text = decimal.Round(ib.EstBenefitsRemainingYTD, 2).ToString();
				this.FamSecStandardOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Standard), 2).ToString();
				this.FamSecStandardTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Standard), 2).ToString();
				this.FamSecPreventiveOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Preventive), 2).ToString();
				this.FamSecPreventiveTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Preventive), 2).ToString();
				this.FamSecOtherOwed.Text = decimal.Round(ib.GetDeductibleOwedYTD(EDeductibleType.Other), 2).ToString();
				// This is the last figure. When the secondary check fails, none of the Sec labels
				// is touched and they keep their earlier text.
				this.FamSecOtherTotal.Text = decimal.Round(ib.GetDeductibleRequirement(EDeductibleType.Other), 2).ToString();
			}
		}

		#endregion
		#region Event handlers

		/// <summary>
		/// Nothing is done on Load, because the constructor's Patient assignment has already run
		/// Populate before Show or ShowDialog is called.
		/// </summary>
		private void TxInsuranceBenefitsDetailsForm_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The flag is flipped rather than read from the checkbox, so it only stays in step because
		/// both start out true (the constructor sets the flag and the designer sets Checked). If
		/// either starting value changes, the panel will hide when it is ticked and show when it is
		/// cleared.
		/// </summary>
		private void ViewFamilyCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_ViewFamilyBenefits = !m_ViewFamilyBenefits;
			// Family visibility is decided by naming. Any control whose Name starts with "Fam" is
			// shown or hidden together. The patient-column slash labels are named ultraLabel21 to
			// ultraLabel26, so they stay visible. A new family control must use the "Fam" prefix,
			// or it will not be toggled.
			foreach (System.Windows.Forms.Control c in this.Controls)
			{
				// Substring(0, 3) throws if a control's Name is shorter than three characters.
				// Every control added to this form needs a name at least that long.
				if (c.Name.Substring(0, 3) == "Fam")
				{
					// Show and Hide only change visibility. The hidden family labels keep their
					// text, and the next Populate still updates them.
					if (m_ViewFamilyBenefits)
					{
						c.Show();
					}
					else
					{
						c.Hide();
					}
				}
			}	
		}

		/// <summary>
		/// For a form opened with Launch, closing also disposes it and frees the single-instance
		/// flag. For one opened with LaunchModal, it ends ShowDialog.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// close this form
			Close();
		}

		/// <summary>
		/// A modal form loses this handler when LaunchModal resumes after ShowDialog, and a
		/// non-modal form loses it in Dispose. Each event runs the full set of estimator queries
		/// again.
		/// </summary>
		private void Patient_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			// The form is rebuilt whenever the current patient reports a change, because the
			// Patient setter subscribes this handler.
			Populate();
		}

		#endregion
	}
}
