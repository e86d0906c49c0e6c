/*
 * Shows a new patient's name, address, e-mail and phone numbers in a modal dialog, and lets the
 * user dial, send e-mail or open FamFile.exe from it. Launch stores a copy of the NewPatientInfo
 * in the form's npInfo field before ShowDialog; Load then fills the labels from that field, so the
 * field must be set before the form is shown. Clicking the home or mobile link dials the link's
 * own text, while the Dial box strips unwanted characters as the user types and the Dial button
 * turns letters into keypad digits. Both dial paths check telephone-use rights first and do
 * nothing without them.
 */
using Rallato.Common;
using Rallato.Common.Security;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Shared.UIPOAssist;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Read-only bundle of a new patient's display fields; values are fixed at construction and
	/// exposed only through getters.
	/// </summary>
	public struct NewPatientInfo
	{
		/// <summary>
		/// A default NewPatientInfo leaves all nine fields null, and every getter then returns
		/// null.
		/// </summary>
		private string patFormattedName;
		private string addressStreet1;
		private string addressStreet2;
		private string addressCity;
		private string addressState;
		private string addressZip;
		private string phoneNumber;
		private string mobileNumber;
		private string eMail;
		/// <summary>
		/// Copy constructor; since every field is a string reference, the copy shares the same
		/// strings as the source.
		/// </summary>
		public NewPatientInfo(NewPatientInfo npInfo)
		{
			// A field added to the struct must also be copied here, or the copy that Launch makes
			// will lose it.
			patFormattedName = npInfo.patFormattedName;
			addressStreet1 = npInfo.addressStreet1;
			addressStreet2 = npInfo.addressStreet2;
			addressCity = npInfo.addressCity;
			addressState = npInfo.addressState;
			addressZip = npInfo.addressZip;
			phoneNumber = npInfo.phoneNumber;
			mobileNumber = npInfo.mobileNumber;
			eMail = npInfo.eMail;
		}
		/// <summary>
		/// Values are stored unchanged, with no trimming or formatting, so they appear on the form
		/// exactly as passed in.
		/// </summary>
		public NewPatientInfo(string name, string a1, string a2, string city, string st, string zip, string phone, string mobile,
			string email)
		{
			patFormattedName = name;
			addressStreet1 = a1;
			addressStreet2 = a2;
			addressCity = city;
			addressState = st;
			addressZip = zip;
			phoneNumber = phone;
			mobileNumber = mobile;
			eMail = email;
		}
		public string FormattedPatientName
		{
			get
			{
				return patFormattedName;
			}
		}
		public string Street1
		{
			get
			{
				return addressStreet1;
			}
		}
		public string Street2
		{
			get
			{
				return addressStreet2;
			}
		}
		public string City
		{
			get
			{
				return addressCity;
			}
		}
		public string State
		{
			get
			{
				return addressState;
			}
		}
		public string Zip
		{
			get
			{
				return addressZip;
			}
		}
		public string FormattedPhoneNumber
		{
			get
			{
				return phoneNumber;
			}
		}
		public string FormattedMobileNumber
		{
			get
			{
				return mobileNumber;
			}
		}
		public string Email
		{
			get
			{
				return eMail;
			}
		}
	}

	/// <summary>
	/// The form has a fixed border and no control box, so the user leaves it through the Close
	/// button or by double-clicking the name or an address row.
	/// </summary>
	public class MoreInformationNewPatientForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read by PopulatePersonalInfo during Load and by the e-mail handler. It is written only
		/// by Launch.
		/// </summary>
		internal NewPatientInfo npInfo;
		private System.ComponentModel.IContainer components;
		private Label label1;
		private Label PatientNameValue;
		private Label label2;
		private Label AddressLine1Value;
		private Label AddressLine2Value;
		private Label CityStateValue;
		private Label label3;
		private LinkLabel PhoneValue;
		private TextBox DialingNumEditBox;
		private Label label4;
		private Infragistics.Win.Misc.UltraButton DialBtn;
		private Infragistics.Win.Misc.UltraButton closeButton;
		private Label label5;
		private Label label6;
		private LinkLabel MobileValue;
		private Label label8;
		private LinkLabel EmailValue;

		/// <summary>
		/// Only builds the controls. npInfo stays at its default, so a form shown without Launch
		/// displays null values.
		/// </summary>
		public MoreInformationNewPatientForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Shows the form modally with its own copy of the patient info. Always returns -1 whatever
		/// the user does, and exceptions from the dialog are written to the console and not
		/// rethrown.
		/// </summary>
		public static int Launch(NewPatientInfo npInfo)
		{
			int ret = -1;
			MoreInformationNewPatientForm f = new MoreInformationNewPatientForm();
			f.npInfo = new NewPatientInfo(npInfo);
			try
			{
				// Load fires inside ShowDialog, which is why npInfo is assigned on the line above
				// and not after it.
				f.ShowDialog();
			}
			catch (System.Exception eX)
			{
				System.Console.WriteLine("Error in more information new patient form: " + eX.Message);
			}
			return ret;
		}

		private void MoreInformationNewPatientForm_Load(object sender, System.EventArgs e)
		{
			PopulatePersonalInfo();
		}

		private void PhoneValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PhoneLinkClicked(sender);
		}

		private void MobileValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PhoneLinkClicked(sender);
		}

		/// <summary>
		/// Shared by the home and mobile links: the link's own displayed text is what gets dialed,
		/// and nothing happens unless the user holds telephone-use rights.
		/// </summary>
		private void PhoneLinkClicked(object sender)
		{
			if (Password.CheckRights((EPermission)EPermission.MiscTelephoneUse, (short)1))
			{
				// The cast holds because only PhoneValue and MobileValue route their clicks here.
				LegacyFuncs.LaunchAutoDial(this.Handle, ((LinkLabel)sender).Text, "");
			}
		}

		/// <summary>
		/// Closes this dialog before starting the family file application, so the two windows are
		/// not both open over the same patient.
		/// </summary>
		private void PersonalInfoClick(object sender, System.EventArgs e)
		{
			this.Close();
			// On a modal form, Close only ends ShowDialog once this handler returns, so
			// FamFile.exe is started while the dialog is still up.
			RallatoLauncherFuncs.LaunchPelneroApp("FamFile.exe", null);

		}

		private void DialingNumEditBox_TextChanged(object sender, System.EventArgs e)
		{
			// Digits, letters, '-', '(', ')', '#' and '*' are not in this list, so they survive;
			// everything listed is stripped as the user types.
			char[] invalidChars = { ' ', '{', '}', '[', ']', '!', '@', '$', '%', '^', '&', '_', '+', '=', '`', '~', '\\', '|', ',', '.', '<', '>', '?', '/', '\'', '"', ';', ':' };
			// Assigning Text inside the loop raises TextChanged again, so each removal re-enters
			// this handler; the loop still ends because every pass shortens the text by one
			// character.
			int i = DialingNumEditBox.Text.IndexOfAny(invalidChars);
			// For example, "(555) 123.4567" loses the space and then the dot, leaving
			// "(555)1234567".
			while (i != -1) // i is index in string of invalid char
			{
				// remove the invalid char
				DialingNumEditBox.Text = DialingNumEditBox.Text.Remove(i, 1);
				// now look for the next invalid char
				i = DialingNumEditBox.Text.IndexOfAny(invalidChars);
			}
			// we are ready to proceed since no invalid chars found and at least one char in edit box
			bool valid = (i == -1);
			// After the loop valid is always true, so in practice the button is enabled exactly
			// when some text remains.
			if ((DialingNumEditBox.Text.Length > 0) & valid)
				DialBtn.Enabled = true; //yep, valid, so enable it	
			else
				DialBtn.Enabled = false;
		}

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			// closeButton also has DialogResult set to Cancel, which would end the modal loop by
			// itself. The explicit Close gives the same result.
			this.Close();
		}

		/// <summary>
		/// The button is enabled only while the box has text, so num is never empty here.
		/// </summary>
		private void DialBtn_Click(object sender, System.EventArgs e)
		{
			// Letters are mapped to the standard telephone keypad, e.g. "1-800-FLOSS" becomes
			// "1-800-35677"; upper-casing first means each letter needs only one replacement.
			string num = DialingNumEditBox.Text.ToUpper();
			num = num.Replace('A', '2');
			num = num.Replace('B', '2');
			num = num.Replace('C', '2');
			num = num.Replace('D', '3');
			num = num.Replace('E', '3');
			num = num.Replace('F', '3');
			num = num.Replace('G', '4');
			num = num.Replace('H', '4');
			num = num.Replace('I', '4');
			num = num.Replace('J', '5');
			num = num.Replace('K', '5');
			num = num.Replace('L', '5');
			num = num.Replace('M', '6');
			num = num.Replace('N', '6');
			num = num.Replace('O', '6');
			num = num.Replace('P', '7');
			num = num.Replace('Q', '7');
			num = num.Replace('R', '7');
			num = num.Replace('S', '7');
			num = num.Replace('T', '8');
			num = num.Replace('U', '8');
			num = num.Replace('V', '8');
			// Q joins P, R and S on 7, and Z joins W, X and Y on 9. Digits and the punctuation
			// kept by the filter pass through untouched.
			num = num.Replace('W', '9');
			num = num.Replace('X', '9');
			num = num.Replace('Y', '9');
			num = num.Replace('Z', '9');
			// The rights check comes after the conversion, so a user without rights gets no
			// feedback at all.
			if (Password.CheckRights((EPermission)EPermission.MiscTelephoneUse, (short)1))
			{
				LegacyFuncs.LaunchAutoDial(this.Handle, num, "");
			}
		}

		private void PopulatePersonalInfo()
		{
			// An empty Street2 simply leaves a blank row, because nothing collapses empty address
			// lines.
			PatientNameValue.Text = npInfo.FormattedPatientName;
			AddressLine1Value.Text = npInfo.Street1;
			AddressLine2Value.Text = npInfo.Street2;

			// Builds "City, ST 12345"; the comma appears only when both city and state are
			// present, e.g. "Springfield 12345" when the state is empty.
			StringBuilder csv = new StringBuilder();
			csv.Append(npInfo.City);
			if (!string.IsNullOrEmpty(npInfo.City) && !string.IsNullOrEmpty(npInfo.State))
			{
				csv.Append(", ");
			}
			// With only a state and a zip the text is "IL 62701". With neither city nor state it
			// is " 62701", with a leading space.
			csv.Append(npInfo.State);
			// The space is always added, so a missing zip leaves a trailing space.
			csv.Append(" ");
			csv.Append(npInfo.Zip);
			CityStateValue.Text = csv.ToString();
			PhoneValue.Text = npInfo.FormattedPhoneNumber;
			MobileValue.Text = npInfo.FormattedMobileNumber;
			EmailValue.Text = npInfo.Email;
		}

		/// <summary>
		/// Any failure while composing the e-mail is only logged to the console; the user sees no
		/// message.
		/// </summary>
		private void Email1LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The address comes from npInfo, not from EmailValue.Text, so it is the stored
				// value that is used.
				var to_address = npInfo.Email;

				EmailSender es = new EmailSender(EPelneroModule.FamFile);
				es.SendEmail(to_address, null, null);
			}
			catch (System.Exception excp)
			{
				System.Console.WriteLine("There was an error sending email to a patient : " + excp.Message);
			}
		}

		/// <summary>
		/// The container is disposed only on an explicit Dispose call. The base class then releases
		/// the form and its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.PatientNameValue = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.AddressLine1Value = new System.Windows.Forms.Label();
			this.AddressLine2Value = new System.Windows.Forms.Label();
			this.CityStateValue = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.PhoneValue = new System.Windows.Forms.LinkLabel();
			this.DialingNumEditBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.DialBtn = new Infragistics.Win.Misc.UltraButton();
			this.closeButton = new Infragistics.Win.Misc.UltraButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.MobileValue = new System.Windows.Forms.LinkLabel();
			this.label8 = new System.Windows.Forms.Label();
			this.EmailValue = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.Silver;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(375, 21);
			this.label1.TabIndex = 39;
			this.label1.Text = "New Patient Name";
			// 
			// PatientNameValue
			// 
			this.PatientNameValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PatientNameValue.BackColor = System.Drawing.Color.White;
			this.PatientNameValue.Location = new System.Drawing.Point(12, 30);
			this.PatientNameValue.Name = "PatientNameValue";
			this.PatientNameValue.Size = new System.Drawing.Size(375, 21);
			this.PatientNameValue.TabIndex = 40;
			this.PatientNameValue.Text = "<New Patient>";
			this.PatientNameValue.DoubleClick += new System.EventHandler(this.PersonalInfoClick);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BackColor = System.Drawing.Color.Silver;
			this.label2.Location = new System.Drawing.Point(12, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(375, 20);
			this.label2.TabIndex = 41;
			this.label2.Text = "Address";
			// 
			// AddressLine1Value
			// 
			this.AddressLine1Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AddressLine1Value.BackColor = System.Drawing.Color.White;
			this.AddressLine1Value.Location = new System.Drawing.Point(12, 71);
			this.AddressLine1Value.Name = "AddressLine1Value";
			this.AddressLine1Value.Size = new System.Drawing.Size(375, 21);
			this.AddressLine1Value.TabIndex = 42;
			this.AddressLine1Value.Text = "Address Line 1 Value";
			this.AddressLine1Value.DoubleClick += new System.EventHandler(this.PersonalInfoClick);
			// 
			// AddressLine2Value
			// 
			this.AddressLine2Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AddressLine2Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.AddressLine2Value.Location = new System.Drawing.Point(12, 92);
			this.AddressLine2Value.Name = "AddressLine2Value";
			this.AddressLine2Value.Size = new System.Drawing.Size(375, 21);
			this.AddressLine2Value.TabIndex = 43;
			this.AddressLine2Value.Text = "Address Line 2 Value";
			this.AddressLine2Value.DoubleClick += new System.EventHandler(this.PersonalInfoClick);
			// 
			// CityStateValue
			// 
			this.CityStateValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CityStateValue.BackColor = System.Drawing.Color.White;
			this.CityStateValue.Location = new System.Drawing.Point(12, 113);
			this.CityStateValue.Name = "CityStateValue";
			this.CityStateValue.Size = new System.Drawing.Size(375, 21);
			this.CityStateValue.TabIndex = 44;
			this.CityStateValue.Text = "Address Line 2 Value";
			this.CityStateValue.DoubleClick += new System.EventHandler(this.PersonalInfoClick);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.BackColor = System.Drawing.Color.Silver;
			this.label3.Location = new System.Drawing.Point(12, 177);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(375, 21);
			this.label3.TabIndex = 45;
			this.label3.Text = "Phone";
			// 
			// PhoneValue
			// 
			this.PhoneValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PhoneValue.BackColor = System.Drawing.Color.White;
			this.PhoneValue.Location = new System.Drawing.Point(61, 202);
			this.PhoneValue.Name = "PhoneValue";
			this.PhoneValue.Size = new System.Drawing.Size(93, 20);
			this.PhoneValue.TabIndex = 46;
			this.PhoneValue.TabStop = true;
			this.PhoneValue.Text = "(000) 000-0000";
			this.PhoneValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PhoneValue_LinkClicked);
			// 
			// DialingNumEditBox
			// 
			this.DialingNumEditBox.Location = new System.Drawing.Point(52, 238);
			this.DialingNumEditBox.MaxLength = 30;
			this.DialingNumEditBox.Name = "DialingNumEditBox";
			this.DialingNumEditBox.Size = new System.Drawing.Size(94, 20);
			this.DialingNumEditBox.TabIndex = 66;
			this.DialingNumEditBox.TextChanged += new System.EventHandler(this.DialingNumEditBox_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 240);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(28, 13);
			this.label4.TabIndex = 65;
			this.label4.Text = "Dial:";
			// 
			// DialBtn
			// 
			this.DialBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DialBtn.Enabled = false;
			this.DialBtn.Location = new System.Drawing.Point(151, 236);
			this.DialBtn.Name = "DialBtn";
			this.DialBtn.Size = new System.Drawing.Size(55, 23);
			this.DialBtn.TabIndex = 64;
			this.DialBtn.Text = "&Dial ...";
			this.DialBtn.Click += new System.EventHandler(this.DialBtn_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(274, 286);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(113, 23);
			this.closeButton.TabIndex = 67;
			this.closeButton.Text = "Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(21, 202);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(38, 13);
			this.label5.TabIndex = 68;
			this.label5.Text = "Home:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(165, 202);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 13);
			this.label6.TabIndex = 69;
			this.label6.Text = "Mobile:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// MobileValue
			// 
			this.MobileValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.MobileValue.BackColor = System.Drawing.Color.White;
			this.MobileValue.Location = new System.Drawing.Point(208, 202);
			this.MobileValue.Name = "MobileValue";
			this.MobileValue.Size = new System.Drawing.Size(93, 20);
			this.MobileValue.TabIndex = 70;
			this.MobileValue.TabStop = true;
			this.MobileValue.Text = "(000) 000-0000";
			this.MobileValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MobileValue_LinkClicked);
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.BackColor = System.Drawing.Color.Silver;
			this.label8.Location = new System.Drawing.Point(12, 135);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(375, 20);
			this.label8.TabIndex = 71;
			this.label8.Text = "Email";
			// 
			// EmailValue
			// 
			this.EmailValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.EmailValue.AutoEllipsis = true;
			this.EmailValue.BackColor = System.Drawing.Color.White;
			this.EmailValue.Location = new System.Drawing.Point(24, 155);
			this.EmailValue.Name = "EmailValue";
			this.EmailValue.Size = new System.Drawing.Size(363, 20);
			this.EmailValue.TabIndex = 72;
			this.EmailValue.TabStop = true;
			this.EmailValue.Text = "test";
			this.EmailValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Email1LinkLabel_LinkClicked);
			// 
			// MoreInformationNewPatientForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(399, 320);
			this.ControlBox = false;
			this.Controls.Add(this.EmailValue);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.MobileValue);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.DialingNumEditBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.DialBtn);
			this.Controls.Add(this.PhoneValue);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.CityStateValue);
			this.Controls.Add(this.AddressLine2Value);
			this.Controls.Add(this.AddressLine1Value);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.PatientNameValue);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreInformationNewPatientForm";
			this.Text = "More Information";
			this.Load += new System.EventHandler(this.MoreInformationNewPatientForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
