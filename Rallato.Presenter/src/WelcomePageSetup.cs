/*
 * Edits the settings for a welcome page (an image file and its placement, where the text goes,
 * practice contact lines, and two on/off flags) and stores them in Welcome.xml inside a "pated"
 * folder under the database path. LaunchForm builds the form and shows it modally. The constructor
 * fills both placement combos with defaults, reads the XML over those defaults, and then sets
 * which inputs are enabled. The OK button copies a chosen image into the folder when needed,
 * rewrites the XML from the controls and closes the form. Reading, writing, browsing and OK all
 * share the cached folder path from PatientEducationFolder.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

using Rallato.PORep.Practice;
using Rallato.Shared.Forms;
using Rallato.Shared.Nondb;

using Rallato.POAssist;

namespace Rallato.Presenter
{
	/// <summary>
	/// Summary description for WelcomePageSetup.
	/// </summary>
	
	public class WelcomePageSetup : System.Windows.Forms.Form
	{		
		
		/// <summary>
		/// Set only through the Patient property. PopulatePracticeInfo reads it and fills the
		/// practice fields only when it is non-null.
		/// </summary>
		private Patient m_SelectedPatient;
		
		/// <summary>
		/// LaunchForm sets this after the constructor has finished. So while the constructor runs,
		/// including the XML read, no patient is ever present.
		/// </summary>
		private Rallato.POAssist.Patient Patient
		{
			get{return m_SelectedPatient;}
			set{
				// A null value is ignored, so an already selected patient is never cleared.
				if(value != null)
				{
					this.m_SelectedPatient = value;
				}
			}
		}

		/// <summary>
		/// Null until PatientEducationFolder is first read. After that it holds the folder path
		/// with a trailing backslash, so file names can be appended directly.
		/// </summary>
		private string m_PatEdFolder=null;
		private string PatientEducationFolder
		{
			get
			{
				// The path is cached before the directory is created. If creation fails this call
				// returns "", but later calls return the cached path without retrying.
				if( m_PatEdFolder == null )
				{
					// No separator is added before "pated", so the database path must already end
					// with one for the result to be a subfolder.
					m_PatEdFolder = RegFuncs.GetDatabasePath() + "pated\\";
				
					// CreateDirectory also creates any missing parent folders, so only the
					// existence of this final folder needs checking.
					if(!System.IO.Directory.Exists(m_PatEdFolder))
					{
						try
						{
							System.IO.Directory.CreateDirectory(m_PatEdFolder);
						}
						catch(System.UnauthorizedAccessException e)
						{
							System.Console.WriteLine("Error" + e.Message);
							string msgString = "Not authorized to create the directory " + m_PatEdFolder + ".";
							MessageBox.Show(msgString, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							// Callers append "Welcome.xml" to the result, so an empty string makes
							// that a relative path.
							return "";
						}
						catch(System.IO.IOException e)
						{
							System.Console.WriteLine("Error" + e.Message);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch
						{
							// Any other failure only logs. The cached path is still returned even
							// though the folder may not exist.
							System.Console.WriteLine("Something bad and unexpected happened in PatientEducationFolder");
						}
					}
				}
				return m_PatEdFolder;
			}
		}

		#region Windows Form Controls

		
		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private Infragistics.Win.Misc.UltraButton ultraButton2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		/// <summary>
		/// Holds one of ten placements for the image. Its display text is saved as the
		/// imageLocation element.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor welcomePageImageLocation;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor welcomePageImageFile;
		private Infragistics.Win.Misc.UltraButton imageFileBrowse;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		/// <summary>
		/// Holds one of nine placements for the text block, which has no "Stretch" option. Its
		/// display text is saved as textLocation.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor welcomePageTextLocation;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor practiceInfoTextCheck;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor practiceName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor addressLine1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor addressLine2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor addressLine3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor other2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor other1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor websiteAddress;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor phone;
		/// <summary>
		/// Its CheckedChanged handler enables or disables every input on the form through
		/// EnableInputBoxes.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor welcomePageShowCheck;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set true by ReadFromWelcomeXMLFile when an imageLocation element is read. Only
		/// PopulateImageLocationComboBox reads it.
		/// </summary>
		private bool imageLocationSet=false;
		private bool textLocationSet=false;
		/// <summary>
		/// ShowDialog is modal, so this returns only after OK or Cancel closes the form.
		/// </summary>
		public static void LaunchForm(Rallato.POAssist.Patient selectedPatient)
		{
			// Constructing the form already loads Welcome.xml, before the patient is assigned.
			WelcomePageSetup welcomePageSetup = new WelcomePageSetup();
			if(selectedPatient != null)
			{
				welcomePageSetup.Patient = selectedPatient;
			}
			welcomePageSetup.ShowDialog();
		}
		/// <summary>
		/// With no patient, checking "Use Practice Information Text" never fills the contact
		/// fields.
		/// </summary>
		public static void LaunchForm()
		{
			WelcomePageSetup welcomePageSetup = new WelcomePageSetup();
			welcomePageSetup.ShowDialog();
		}
		public WelcomePageSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The combos are filled before the file is read. Their defaults are set first and any
			// saved locations then overwrite them.
			PopulateImageLocationComboBox();
			PopulateTextLocationComboBox();
			ReadFromWelcomeXMLFile();
			// When practice info is checked, the eight contact fields start out disabled.
			EnablePracticeInfoText(!practiceInfoTextCheck.Checked);
			// This runs last, so its state overrides the previous call for the eight contact
			// fields that both methods set. When the XML file is missing, the show box stays
			// unchecked and every input starts disabled.
			EnableInputBoxes(this.welcomePageShowCheck.Checked);
		}
		private void PopulateImageLocationComboBox()
		{
			// Every entry shares the data value "Stretch". Loading and saving go through Text, the
			// display string, so only the display string identifies a choice.
			welcomePageImageLocation.Items.Add("Stretch", "Stretch");
			welcomePageImageLocation.Items.Add("Stretch", "Upper Left");
			welcomePageImageLocation.Items.Add("Stretch", "Upper Center");
			welcomePageImageLocation.Items.Add("Stretch", "Upper Right");
			welcomePageImageLocation.Items.Add("Stretch", "Middle Left");
			welcomePageImageLocation.Items.Add("Stretch", "Center");
			welcomePageImageLocation.Items.Add("Stretch", "Middle Right");
			welcomePageImageLocation.Items.Add("Stretch", "Lower Left");
			welcomePageImageLocation.Items.Add("Stretch", "Lower Center");
			welcomePageImageLocation.Items.Add("Stretch", "Lower Right");
			// When called from the constructor this flag is still false, so the default is always
			// applied before the saved value is read.
			if(!imageLocationSet)
			{welcomePageImageLocation.Text = "Stretch";}
		}
		/// <summary>
		/// Same pattern as the image combo: one shared data value and text-only identification,
		/// with "Lower Left" as the default.
		/// </summary>
		private void PopulateTextLocationComboBox()
		{
			welcomePageTextLocation.Items.Add("Stretch", "Upper Left");
			welcomePageTextLocation.Items.Add("Stretch", "Upper Center");
			welcomePageTextLocation.Items.Add("Stretch", "Upper Right");
			welcomePageTextLocation.Items.Add("Stretch", "Middle Left");
			welcomePageTextLocation.Items.Add("Stretch", "Center");
			welcomePageTextLocation.Items.Add("Stretch", "Middle Right");
			welcomePageTextLocation.Items.Add("Stretch", "Lower Left");
			welcomePageTextLocation.Items.Add("Stretch", "Lower Center");
			welcomePageTextLocation.Items.Add("Stretch", "Lower Right");
			// Still false during construction, for the same reason as in the image combo.
			if(!textLocationSet)
			{welcomePageTextLocation.Text = "Lower Left";}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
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
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
			this.welcomePageShowCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.imageFileBrowse = new Infragistics.Win.Misc.UltraButton();
			this.welcomePageImageFile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.welcomePageImageLocation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.other2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.other1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.websiteAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.phone = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.addressLine3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.addressLine2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.addressLine1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.practiceInfoTextCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.welcomePageTextLocation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.practiceName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.welcomePageImageFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.welcomePageImageLocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.other2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.other1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.websiteAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.phone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addressLine3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addressLine2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addressLine1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.welcomePageTextLocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.practiceName)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraButton1
			// 
			this.ultraButton1.Location = new System.Drawing.Point(208, 640);
			this.ultraButton1.Name = "ultraButton1";
			this.ultraButton1.TabIndex = 0;
			this.ultraButton1.Text = "OK";
			this.ultraButton1.Click += new System.EventHandler(this.OKButtonClick);
			// 
			// ultraButton2
			// 
			this.ultraButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButton2.Location = new System.Drawing.Point(296, 640);
			this.ultraButton2.Name = "ultraButton2";
			this.ultraButton2.TabIndex = 1;
			this.ultraButton2.Text = "Cancel";
			// 
			// welcomePageShowCheck
			// 
			this.welcomePageShowCheck.Location = new System.Drawing.Point(16, 16);
			this.welcomePageShowCheck.Name = "welcomePageShowCheck";
			this.welcomePageShowCheck.Size = new System.Drawing.Size(296, 20);
			this.welcomePageShowCheck.TabIndex = 2;
			this.welcomePageShowCheck.Text = "Enable Welcome Page for Presenter Show";
			this.welcomePageShowCheck.CheckedChanged += new System.EventHandler(this.EnableInputBoxes);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.imageFileBrowse);
			this.ultraGroupBox1.Controls.Add(this.welcomePageImageFile);
			this.ultraGroupBox1.Controls.Add(this.welcomePageImageLocation);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(16, 64);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(360, 168);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 4;
			this.ultraGroupBox1.Text = "Welcome Page Image";
			// 
			// imageFileBrowse
			// 
			this.imageFileBrowse.Location = new System.Drawing.Point(272, 80);
			this.imageFileBrowse.Name = "imageFileBrowse";
			this.imageFileBrowse.TabIndex = 6;
			this.imageFileBrowse.Text = "Browse";
			this.imageFileBrowse.Click += new System.EventHandler(this.imageFileBrowseClick);
			// 
			// welcomePageImageFile
			// 
			this.welcomePageImageFile.Location = new System.Drawing.Point(8, 80);
			this.welcomePageImageFile.MaxLength = 140;
			this.welcomePageImageFile.Name = "welcomePageImageFile";
			this.welcomePageImageFile.Size = new System.Drawing.Size(256, 24);
			this.welcomePageImageFile.TabIndex = 5;
			// 
			// welcomePageImageLocation
			// 
			this.welcomePageImageLocation.AlwaysInEditMode = true;
			this.welcomePageImageLocation.AutoComplete = true;
			this.welcomePageImageLocation.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.welcomePageImageLocation.LimitToList = true;
			this.welcomePageImageLocation.Location = new System.Drawing.Point(120, 24);
			this.welcomePageImageLocation.Name = "welcomePageImageLocation";
			this.welcomePageImageLocation.Size = new System.Drawing.Size(232, 24);
			this.welcomePageImageLocation.TabIndex = 4;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(8, 120);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(328, 32);
			this.ultraLabel3.TabIndex = 3;
			this.ultraLabel3.Text = "NOTE:  The image file has to be in JPG format.";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(8, 56);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel2.TabIndex = 2;
			this.ultraLabel2.Text = "Select Image File:";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(8, 24);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.TabIndex = 1;
			this.ultraLabel1.Text = "Image Location:";
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.other2);
			this.ultraGroupBox2.Controls.Add(this.other1);
			this.ultraGroupBox2.Controls.Add(this.websiteAddress);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel9);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel10);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel11);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel12);
			this.ultraGroupBox2.Controls.Add(this.phone);
			this.ultraGroupBox2.Controls.Add(this.addressLine3);
			this.ultraGroupBox2.Controls.Add(this.addressLine2);
			this.ultraGroupBox2.Controls.Add(this.addressLine1);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel8);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel7);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel6);
			this.ultraGroupBox2.Controls.Add(this.practiceInfoTextCheck);
			this.ultraGroupBox2.Controls.Add(this.welcomePageTextLocation);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel5);
			this.ultraGroupBox2.Controls.Add(this.practiceName);
			this.ultraGroupBox2.Location = new System.Drawing.Point(16, 240);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(360, 392);
			this.ultraGroupBox2.SupportThemes = false;
			this.ultraGroupBox2.TabIndex = 5;
			this.ultraGroupBox2.Text = "Welcome Page Text";
			this.ultraGroupBox2.Click += new System.EventHandler(this.ultraGroupBox2_Click);
			// 
			// other2
			// 
			this.other2.Location = new System.Drawing.Point(136, 344);
			this.other2.Name = "other2";
			this.other2.Size = new System.Drawing.Size(216, 24);
			this.other2.TabIndex = 21;
			// 
			// other1
			// 
			this.other1.Location = new System.Drawing.Point(136, 312);
			this.other1.Name = "other1";
			this.other1.Size = new System.Drawing.Size(216, 24);
			this.other1.TabIndex = 20;
			// 
			// websiteAddress
			// 
			this.websiteAddress.Location = new System.Drawing.Point(136, 280);
			this.websiteAddress.Name = "websiteAddress";
			this.websiteAddress.Size = new System.Drawing.Size(216, 24);
			this.websiteAddress.TabIndex = 19;
			// 
			// ultraLabel9
			// 
			this.ultraLabel9.Location = new System.Drawing.Point(8, 344);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel9.TabIndex = 18;
			this.ultraLabel9.Text = "Other 2:";
			// 
			// ultraLabel10
			// 
			this.ultraLabel10.Location = new System.Drawing.Point(8, 312);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel10.TabIndex = 17;
			this.ultraLabel10.Text = "Other 1:";
			// 
			// ultraLabel11
			// 
			this.ultraLabel11.Location = new System.Drawing.Point(8, 280);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel11.TabIndex = 16;
			this.ultraLabel11.Text = "Website Address:";
			// 
			// ultraLabel12
			// 
			this.ultraLabel12.Location = new System.Drawing.Point(8, 240);
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel12.TabIndex = 14;
			this.ultraLabel12.Text = "Phone:";
			// 
			// phone
			// 
			this.phone.Location = new System.Drawing.Point(136, 240);
			this.phone.Name = "phone";
			this.phone.Size = new System.Drawing.Size(216, 24);
			this.phone.TabIndex = 15;
			// 
			// addressLine3
			// 
			this.addressLine3.Location = new System.Drawing.Point(136, 200);
			this.addressLine3.Name = "addressLine3";
			this.addressLine3.Size = new System.Drawing.Size(216, 24);
			this.addressLine3.TabIndex = 13;
			// 
			// addressLine2
			// 
			this.addressLine2.Location = new System.Drawing.Point(136, 168);
			this.addressLine2.Name = "addressLine2";
			this.addressLine2.Size = new System.Drawing.Size(216, 24);
			this.addressLine2.TabIndex = 12;
			// 
			// addressLine1
			// 
			this.addressLine1.Location = new System.Drawing.Point(136, 136);
			this.addressLine1.Name = "addressLine1";
			this.addressLine1.Size = new System.Drawing.Size(216, 24);
			this.addressLine1.TabIndex = 11;
			// 
			// ultraLabel8
			// 
			this.ultraLabel8.Location = new System.Drawing.Point(8, 200);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel8.TabIndex = 10;
			this.ultraLabel8.Text = "City, ST  Zip:";
			// 
			// ultraLabel7
			// 
			this.ultraLabel7.Location = new System.Drawing.Point(8, 168);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel7.TabIndex = 9;
			this.ultraLabel7.Text = "Address Line 2:";
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Location = new System.Drawing.Point(8, 136);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel6.TabIndex = 8;
			this.ultraLabel6.Text = "Address Line 1:";
			// 
			// practiceInfoTextCheck
			// 
			this.practiceInfoTextCheck.Location = new System.Drawing.Point(8, 64);
			this.practiceInfoTextCheck.Name = "practiceInfoTextCheck";
			this.practiceInfoTextCheck.Size = new System.Drawing.Size(256, 20);
			this.practiceInfoTextCheck.TabIndex = 2;
			this.practiceInfoTextCheck.Text = "Use Practice Information Text";
			this.practiceInfoTextCheck.CheckedChanged += new System.EventHandler(this.PopulatePracticeInfo);
			// 
			// welcomePageTextLocation
			// 
			this.welcomePageTextLocation.AlwaysInEditMode = true;
			this.welcomePageTextLocation.AutoComplete = true;
			this.welcomePageTextLocation.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.welcomePageTextLocation.LimitToList = true;
			this.welcomePageTextLocation.Location = new System.Drawing.Point(136, 24);
			this.welcomePageTextLocation.Name = "welcomePageTextLocation";
			this.welcomePageTextLocation.Size = new System.Drawing.Size(216, 24);
			this.welcomePageTextLocation.TabIndex = 1;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Location = new System.Drawing.Point(8, 24);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.TabIndex = 0;
			this.ultraLabel4.Text = "Text Location:";
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Location = new System.Drawing.Point(8, 96);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel5.TabIndex = 7;
			this.ultraLabel5.Text = "Practice Name:";
			// 
			// practiceName
			// 
			this.practiceName.Location = new System.Drawing.Point(136, 96);
			this.practiceName.Name = "practiceName";
			this.practiceName.Size = new System.Drawing.Size(216, 24);
			this.practiceName.TabIndex = 7;
			// 
			// WelcomePageSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(392, 680);
			this.Controls.Add(this.ultraGroupBox2);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.welcomePageShowCheck);
			this.Controls.Add(this.ultraButton2);
			this.Controls.Add(this.ultraButton1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WelcomePageSetup";
			this.Text = "Welcome Page Settings";
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.welcomePageImageFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.welcomePageImageLocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.other2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.other1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.websiteAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.phone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addressLine3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addressLine2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addressLine1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.welcomePageTextLocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.practiceName)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired to welcomePageShowCheck.CheckedChanged. It forwards the new checked state.
		/// </summary>
		private void EnableInputBoxes(object sender, System.EventArgs e)
		{
			if(this.welcomePageShowCheck.Checked == true)
			{
				EnableInputBoxes(true);
			}
			else
			{
				EnableInputBoxes(false);
			}
		}
		/// <summary>
		/// Toggles thirteen controls: every input except the show box itself and the OK and Cancel
		/// buttons.
		/// </summary>
		private void EnableInputBoxes(bool isEnable)
		{
			this.imageFileBrowse.Enabled = isEnable;
			this.welcomePageTextLocation.Enabled = isEnable;
			this.welcomePageImageFile.Enabled = isEnable;
			this.welcomePageImageLocation.Enabled = isEnable;
			this.practiceName.Enabled = isEnable;
			this.practiceInfoTextCheck.Enabled = isEnable;
			this.addressLine3.Enabled = isEnable;
			this.addressLine2.Enabled = isEnable;
			this.addressLine1.Enabled = isEnable;
			this.other1.Enabled = isEnable;
			this.other2.Enabled = isEnable;
			this.phone.Enabled = isEnable;
			this.websiteAddress.Enabled = isEnable;

		}
		/// <summary>
		/// Passes the inverse of the practice-info box, so a checked box locks the hand-entered
		/// contact lines.
		/// </summary>
		private void EnableTextGroupBox(object sender, System.EventArgs e)
		{
			if(practiceInfoTextCheck.Checked == true)
			{
				EnablePracticeInfoText(false);
			}
			else
			{
				EnablePracticeInfoText(true);
			}
		}
		/// <summary>
		/// Disabled while practice information is in use, so the contact lines are not edited by
		/// hand.
		/// </summary>
		public void EnablePracticeInfoText(bool enable)
		{
			// Only the eight contact fields are touched here. The placement combos, the image
			// controls and both check boxes are left as they are.
			this.practiceName.Enabled = enable;
			this.addressLine1.Enabled = enable;
			this.addressLine2.Enabled = enable;
			this.addressLine3.Enabled = enable;
			this.phone.Enabled = enable;
			this.websiteAddress.Enabled = enable;
			this.other1.Enabled = enable;
			this.other2.Enabled = enable;
		}

		private void imageFileBrowseClick(object sender, System.EventArgs e)
		{
			// The file dialog may change the process's current directory. It is saved here so it
			// can be restored afterwards.
			string currDir = System.IO.Directory.GetCurrentDirectory();

			System.Windows.Forms.OpenFileDialog openImageFileDialog = new System.Windows.Forms.OpenFileDialog();
			// If the folder lookup returned "", the dialog falls back to its own default starting
			// folder.
			openImageFileDialog.InitialDirectory = PatientEducationFolder;
			// Windows matches file patterns without regard to case, so files ending in ".jpg" are
			// listed too.
			openImageFileDialog.Filter = "JPG Image File (*.jpg)|*.JPG";
			DialogResult result = openImageFileDialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				// The full path, folder included, goes into the box. OKButtonClick later copies
				// the file into the patient-education folder and saves only its name.
				this.welcomePageImageFile.Text = openImageFileDialog.FileName;
				// The path stays in the box after this message. The user must pick another file or
				// rename this one; the limit matches the editor's MaxLength of 140.
				if(this.welcomePageImageFile.Text.Length > 140)
				{
					MessageBox.Show(this,"File names for images and text files may not exceed 140 characters.  Please select a different file or rename the file."
						,"Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.welcomePageImageFile.Focus();
					return;
				}
			}
			// Also reached when the dialog is cancelled, so the saved directory is restored in
			// that case too.
			System.IO.Directory.SetCurrentDirectory(currDir);		
		}
		/// <summary>
		/// Wired to practiceInfoTextCheck.CheckedChanged. Checking copies the practice record into
		/// the fields and locks them. Unchecking unlocks the fields but keeps whatever text they
		/// hold.
		/// </summary>
		private void PopulatePracticeInfo(object sender, System.EventArgs e)
		{
			if(practiceInfoTextCheck.Checked == true)
			{
				if(m_SelectedPatient != null)
				{
					// Fields are filled only when a patient was passed to LaunchForm. Without one,
					// checking the box changes nothing.
					PracticeRecord practiceRecord = new PracticeRecord();
					if(practiceRecord != null)
					{
						// Only the name, street lines, city line and phone are filled. Website,
						// Other 1 and Other 2 keep their earlier text.
						practiceName.Text = practiceRecord.Title;
						addressLine1.Text = practiceRecord.Street;
						addressLine2.Text = practiceRecord.Street2;
						// City, comma, state, space, zip. For example, "Springfield", "IL" and
						// "62704" give "Springfield,IL 62704".
						addressLine3.Text = practiceRecord.City + "," + practiceRecord.State + " " + practiceRecord.Zip;
						phone.Text = practiceRecord.Phone;
						// This locks all eight fields, including the three that were not
						// overwritten.
						EnablePracticeInfoText(false);
					}
				}
			}
			else
			{
				EnablePracticeInfoText(true);
			}

		}
		/// <summary>
		/// Maps each element name to a case number so one switch can route each child's text to its
		/// control.
		/// </summary>
		private void ReadFromWelcomeXMLFile()
		{
			// The keys must match the element names that WriteToWelcomeXML writes. Child elements
			// with other names are skipped.
			Hashtable commands = new Hashtable(24, .50f);
			commands.Add("image",0);
			commands.Add("practiceName",1);
			commands.Add("addressLine1",2);
			commands.Add("addressLine2",3);
			commands.Add("addressLine3",4);
			commands.Add("phone",5);
			commands.Add("websiteAddress",6);
			commands.Add("other1",7);
			commands.Add("other2",8);
			commands.Add("imageLocation",9);
			commands.Add("textLocation",10);

			string welcomeFilePath = PatientEducationFolder + "Welcome.xml";
			XmlDocument doc = new XmlDocument();
			// With no resolver, DTDs and external entities in the file are not fetched.
			doc.XmlResolver = null;
			try 
			{
				// A missing or unreadable file leaves the defaults already set in the controls.
				doc.Load(welcomeFilePath);
			}
			catch(Exception)
			{
				return;
			}

			
			XmlNodeList welcomeElementList = doc.GetElementsByTagName("welcome");
			if(welcomeElementList == null)
				return;
			// When there is no welcome element, the list is empty, the indexer yields null, and
			// the loop below does not run. Only the first welcome element is ever read.
			XmlNode welcomeElementNode = welcomeElementList[0];
			
			// Walks only the direct children of welcome. Comment and text nodes carry names such
			// as "#comment" that are not in the table, so they are skipped. For example,
			// <phone>555</phone> maps to 5 and sets phone.Text.
			for(int index = 0; welcomeElementNode != null && index < welcomeElementNode.ChildNodes.Count; index++)
			{
				XmlNode welcomeChildNode = welcomeElementNode.ChildNodes[index];
				// The string-keyed Hashtable compares names exactly, so "Phone" would not match
				// "phone".
				object command = commands[welcomeChildNode.Name];
				if(command == null)
					continue;
				switch((int) command)
				{
					case 0:
						// The saved value is a bare file name, so after loading the box shows only
						// the name. OKButtonClick then resolves that name against the folder.
						welcomePageImageFile.Text = welcomeChildNode.InnerText;
						break;
					case 1:
						practiceName.Text = welcomeChildNode.InnerText;
						break;
					case 2:
						addressLine1.Text = welcomeChildNode.InnerText;
						break;
					case 3:
						addressLine2.Text = welcomeChildNode.InnerText;
						break;
					case 4:
						addressLine3.Text = welcomeChildNode.InnerText;
						break;
					case 5:
						phone.Text = welcomeChildNode.InnerText;
						break;
					case 6:
						websiteAddress.Text = welcomeChildNode.InnerText;
						break;
					case 7:
						this.other1.Text = welcomeChildNode.InnerText;
						break;
					case 8:
						this.other2.Text = welcomeChildNode.InnerText;
						break;
					case 9:
						welcomePageImageLocation.Text = welcomeChildNode.InnerText;
						imageLocationSet = true;
						break;
					case 10:
						welcomePageTextLocation.Text = welcomeChildNode.InnerText;
						textLocationSet = true;
						break;
				}				
			}
			// The search covers the whole document, so the element is found even though the writer
			// places it beside welcome rather than inside it.
			XmlNodeList elementList = doc.GetElementsByTagName("enableWelcomePage");
			if(elementList == null)	
				return;
			XmlNode enableWelcomePageNode = elementList[0];
			if(enableWelcomePageNode != null)
			{
				string checkState = enableWelcomePageNode.InnerText;
				// Only the exact lowercase string "true" checks the box; any other text unchecks
				// it. This matches the "true"/"false" values that WriteToWelcomeXML writes.
				if(checkState == "true")
				{
					// Setting Checked raises CheckedChanged only when the value actually changes.
					// The explicit call covers the case where the value stays the same.
					welcomePageShowCheck.Checked = true;
					EnableInputBoxes(true);
				}
				else
				{
					welcomePageShowCheck.Checked = false;
					EnableInputBoxes(false);
				}
					
			}

			XmlNodeList enableElementList = doc.GetElementsByTagName("usePracticeInfo");
			if(enableElementList == null)
				return;
			XmlNode welcomePagePracticeInfoNode = enableElementList[0];
			if(welcomePagePracticeInfoNode != null)
			{
				string checkState = welcomePagePracticeInfoNode.InnerText;
				// The patient is assigned only after the constructor returns. So when this raises
				// CheckedChanged, PopulatePracticeInfo finds no patient and leaves the loaded text
				// in place.
				if(checkState == "true")
				{practiceInfoTextCheck.Checked = true;}
			}
		}
		/// <summary>
		/// Rebuilds the file from scratch on every save. The order of the welcome children differs
		/// from the reader's table, which does not matter because the reader dispatches by name.
		/// </summary>
		public void WriteToWelcomeXML()
		{
			try
			{
				string xmlFile = PatientEducationFolder + "Welcome.xml";
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				try
				{
					// A missing file throws FileNotFoundException and is handled by the branch
					// below. Any other load failure, such as malformed XML or a missing folder,
					// goes to the outer catch and the save stops there.
					doc.Load(xmlFile);
					// Any existing file content is discarded here. The file is rewritten as a bare
					// Root element, since Close ends the open element, and then reloaded, so each
					// save starts from an empty Root.
					doc.RemoveAll();

					XmlTextWriter writer = new XmlTextWriter(xmlFile,System.Text.Encoding.UTF8);
					writer.Formatting = System.Xml.Formatting.Indented;
					writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
					writer.WriteStartElement("Root") ;
					writer.Close();
					doc.Load(xmlFile);
				}
				catch(System.IO.FileNotFoundException)
				{
					// Builds the same Root-only skeleton when no file exists yet.
					XmlTextWriter writer = new XmlTextWriter(xmlFile,System.Text.Encoding.UTF8);
					writer.Formatting = System.Xml.Formatting.Indented;
					writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
					writer.WriteStartElement("Root") ;
					writer.Close();
					doc.Load(xmlFile);
				}

				// This is the Root element written just above.
				XmlNode welcomeRoot = doc.DocumentElement;
				// The file was just reset, so this is the only welcome element and the reader's
				// first-element lookup finds it.
				XmlElement elem = doc.CreateElement("welcome");
				welcomeRoot.AppendChild(elem);
				
				XmlElement elem2 = doc.CreateElement("image");
				elem.AppendChild(elem2);
				// Only the file name is stored, not the folder. OKButtonClick copies the image
				// into the patient-education folder first, so the name resolves there.
				elem2.InnerText = System.IO.Path.GetFileName(welcomePageImageFile.Text);

				elem2 = doc.CreateElement("practiceName");
				elem2.InnerText = practiceName.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("imageLocation");
				// The display text is stored because the reader assigns it back through Text.
				elem2.InnerText = this.welcomePageImageLocation.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("textLocation");
				elem2.InnerText = this.welcomePageTextLocation.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("addressLine1");
				elem2.InnerText = addressLine1.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("addressLine2");
				elem2.InnerText = addressLine2.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("addressLine3");
				elem2.InnerText = addressLine3.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("phone");
				elem2.InnerText = phone.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("websiteAddress");
				elem2.InnerText = websiteAddress.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("other1");
				elem2.InnerText = other1.Text;
				elem.AppendChild(elem2);
				elem2 = doc.CreateElement("other2");
				elem2.InnerText = other2.Text;
				elem.AppendChild(elem2);
				
				// enableWelcomePage and usePracticeInfo are appended to Root as siblings of
				// welcome, not inside it. The reader still finds them because it searches by tag
				// name across the whole document.
				elem2 = doc.CreateElement("enableWelcomePage");
				// Lowercase "true" and "false" match the exact comparison the reader uses.
				elem2.InnerText = (welcomePageShowCheck.Checked == true) ? "true" : "false";
				welcomeRoot.AppendChild(elem2);
				// The file is saved twice, first here and then again after usePracticeInfo is
				// added.
				doc.Save(xmlFile);
				elem2 = doc.CreateElement("usePracticeInfo");
				elem2.InnerText = (practiceInfoTextCheck.Checked == true) ? "true" : "false";
				welcomeRoot.AppendChild(elem2);
				
				// After this second save, the file holds both flags.
				doc.Save(xmlFile);
			}
			catch(Exception e)
			{
				// Failures from loading, resetting or saving all end here with a message box, and
				// the method then returns normally.
				MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void OKButtonClick(object sender, System.EventArgs e)
		{
			//If the file we are going to reference is not in the pated directory - and we have a file - copy the file there
			if(welcomePageImageFile.Text.Length > 0)
			{
				// A bare file name loaded from the XML is checked against the process's current
				// directory, not against the folder.
				bool fileEx = System.IO.File.Exists(welcomePageImageFile.Text);
				if(fileEx)
				{
					// For example, "C:\Pics\logo.jpg" is copied to the folder as "logo.jpg" unless
					// a file with that name is already there. If one exists, it is kept and the
					// saved name refers to it.
					fileEx = System.IO.File.Exists(PatientEducationFolder + System.IO.Path.GetFileName(welcomePageImageFile.Text));
					if(!fileEx)
					{
						System.IO.File.Copy(welcomePageImageFile.Text, PatientEducationFolder + System.IO.Path.GetFileName(welcomePageImageFile.Text), true);					
					}
				}
				else //File Doesn't exist there or elsewhere
				{
					// For example, a loaded "logo.jpg" that is not found in the current directory
					// but exists in the folder falls through to the save.
					fileEx = System.IO.File.Exists(PatientEducationFolder + System.IO.Path.GetFileName(welcomePageImageFile.Text));
					if(!fileEx)
					{
						// When the file is found in neither place, the dialog stays open with
						// focus on the box. No message is shown and nothing is saved.
						this.welcomePageImageFile.Focus();
						return;
					}
				}
			}
			// WriteToWelcomeXML shows its own error message, and the dialog closes even if the
			// save failed.
			WriteToWelcomeXML();
			Close();			
		}

		private void ultraGroupBox2_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// While the combo is in edit mode, this copies its selected text into Text and redraws it.
		/// </summary>
		private void SetImageLocationTextBox(object sender, System.EventArgs e)
		{
			if(welcomePageImageLocation.IsInEditMode == true)
			{
				welcomePageImageLocation.Text = welcomePageImageLocation.SelectedText;
				welcomePageImageLocation.Refresh();
			}
		}
		private void SetTextLocationTextBox(object sender, System.EventArgs e)
		{
			if(welcomePageTextLocation.IsInEditMode == true)
			{
				
				welcomePageTextLocation.Text = welcomePageImageLocation.SelectedText;
				welcomePageTextLocation.Refresh();
			}
		}
	}
}
