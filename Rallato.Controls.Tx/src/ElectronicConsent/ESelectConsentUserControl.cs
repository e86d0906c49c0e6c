/*
 * Fills a combo box with the active consent forms, shows the chosen form's text, and lists the
 * names of consents already recorded for the current owner and type. SetControlData must be called
 * first, because it stores the owner, patient, type and note, reloads the forms and sets the list
 * and the button state. Recording saves a SignedConsentRecord in two writes and asks the host for
 * the additional text through NeedAdditionalInfo between them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.PORep.Consents;

namespace Rallato.ElectronicConsent
{
	/// <summary>
	/// Asks the host for the text recorded with a consent (for a treatment case: its procedures).
	/// </summary>
	public delegate void GetConsentAdditionalInfoEvent(out string AddInfo);

	/// <summary>
	/// Lists the active consent forms and the consents already recorded for one owner (a treatment
	/// case), shows the selected form's text and records the patient's consent to it.
	/// </summary>
	public class ESelectConsentUserControl : UserControl
	{
		private ComboBox formCombo;
		private TextBox formText;
		private ListBox signedList;
		private Button consentButton;

		/// <summary>
		/// An owner id of 0 means no owner; with it, or with no patient, nothing is listed or
		/// recorded.
		/// </summary>
		private int m_ownerId;
		private Patient m_patient;
		private EConsentType m_type;
		private string m_note;

		public event GetConsentAdditionalInfoEvent NeedAdditionalInfo;

		public ESelectConsentUserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the owner (case id), patient and consent type; with no patient nothing can be recorded.
		/// </summary>
		public void SetControlData(int ownerId, Patient patient, EConsentType type, string note)
		{
			m_ownerId = ownerId;
			m_patient = patient;
			m_type = type;
			m_note = note;
			formCombo.Items.Clear();
			foreach (ConsentFormRecord form in ConsentFormRecord.LoadActiveForms())
				formCombo.Items.Add(new FormItem(form));
			// Selecting the first form raises SelectedIndexChanged, which loads that form's text
			// into formText.
			if (formCombo.Items.Count > 0)
				formCombo.SelectedIndex = 0;
			RefreshSigned();
		}

		private void RefreshSigned()
		{
			signedList.Items.Clear();
			if (m_patient != null && m_ownerId != 0)
				foreach (SignedConsentRecord rec in SignedConsentRecord.LoadAllByOwner(m_type, m_ownerId))
					signedList.Items.Add(new ConsentFormRecord(rec.ConsentFormId).Name);
			// The button is enabled only when there is a patient, an owner and a selected form.
			consentButton.Enabled = (m_patient != null && m_ownerId != 0 && formCombo.SelectedItem != null);
		}

		/// <summary>
		/// Records the patient's consent to the selected form for the owner.
		/// </summary>
		public bool RecordConsent()
		{
			FormItem item = formCombo.SelectedItem as FormItem;
			if (item == null || m_patient == null || m_ownerId == 0)
				return false;
			SignedConsentRecord rec = new SignedConsentRecord();
			rec.eConsentType = m_type;
			rec.ConsentFormId = item.Form.ConsentFormId;
			rec.OwnerObjectId = m_ownerId;
			// The patient is always recorded as signing for themselves.
			rec.PatSignerRelationship = "Self";
			// If this first save fails, the method returns false before the host is asked for
			// additional info.
			if (!rec.Save())
				return false;
			string addInfo = "";
			if (NeedAdditionalInfo != null)
				NeedAdditionalInfo(out addInfo);
			// With no handler attached, AdditionalInfo is stored as an empty string.
			rec.AdditionalInfo = addInfo;
			rec.Note = m_note;
			// This second write adds the additional info and the note to the record that was
			// already saved.
			rec.Update();
			RefreshSigned();
			return true;
		}

		private void formCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			FormItem item = formCombo.SelectedItem as FormItem;
			formText.Text = (item == null) ? "" : item.Form.Text;
		}

		private void consentButton_Click(object sender, EventArgs e)
		{
			// False covers both the case with nothing to record and a failed save, so the same
			// error text is shown for both.
			if (!RecordConsent())
				MessageBox.Show("The consent could not be recorded.", "Pelnero Presenter", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private class FormItem
		{
			public readonly ConsentFormRecord Form;
			public FormItem(ConsentFormRecord form) { Form = form; }
			/// <summary>
			/// A form named "Intake" at version 2 is shown as "Intake (v2)".
			/// </summary>
			public override string ToString() { return Form.Name + " (v" + Form.Version + ")"; }
		}

		/// <summary>
		/// Docked controls are laid out in reverse order of adding. The combo therefore takes the
		/// top, the list takes the bottom, the button sits just above the list and the form text
		/// fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.formCombo = new ComboBox();
			this.formText = new TextBox();
			this.signedList = new ListBox();
			this.consentButton = new Button();
			this.SuspendLayout();
			this.formCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.formCombo.Dock = DockStyle.Top;
			this.formCombo.Name = "formCombo";
			this.formCombo.SelectedIndexChanged += new EventHandler(this.formCombo_SelectedIndexChanged);
			this.formText.Dock = DockStyle.Fill;
			this.formText.Multiline = true;
			this.formText.ReadOnly = true;
			this.formText.ScrollBars = ScrollBars.Vertical;
			this.formText.Name = "formText";
			this.signedList.Dock = DockStyle.Bottom;
			this.signedList.Height = 56;
			this.signedList.Name = "signedList";
			this.consentButton.Dock = DockStyle.Bottom;
			this.consentButton.Height = 24;
			this.consentButton.Text = "Record Consent";
			this.consentButton.Name = "consentButton";
			this.consentButton.Click += new EventHandler(this.consentButton_Click);
			this.Controls.Add(this.formText);
			this.Controls.Add(this.consentButton);
			this.Controls.Add(this.signedList);
			this.Controls.Add(this.formCombo);
			this.Name = "ESelectConsentUserControl";
			this.Size = new Size(296, 256);
			this.ResumeLayout(false);
		}
	}
}
