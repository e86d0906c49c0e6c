using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.Shared.Nondb;

namespace HealthHistoryAlerts
{
	/// <summary>
	/// Where a program is about to work with a patient; the practice chooses at which of these the
	/// patient's health history (medical) alerts pop up.
	/// </summary>
	[Flags]
	public enum HHALERTLOCATION
	{
		PerioChart = 0x1,
		ALERT_PERIO = PerioChart,
		NEW_EXAM = 0x2,
		emailling = 0x4
	}

	/// <summary>
	/// Shows the patient's health history alerts (medical alert descriptions, critical mark and
	/// the medical alert note) when the patient has any and the practice setting
	/// (HealthHistory\PopupAlertLocations, HHALERTLOCATION bits, all by default) names the location.
	/// </summary>
	public class PopupAlertForm : Form
	{
		private const string SETTINGS_SECTION = "HealthHistory";
		private const string SETTINGS_LOCATIONS = "PopupAlertLocations";

		private readonly ListBox _alertsListBox = new ListBox();
		private readonly TextBox _noteTextBox = new TextBox();

		private PopupAlertForm(Patient patient)
		{
			Text = "Medical Alerts - " + patient.Name_LFMP;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			TopMost = true;
			ClientSize = new Size(360, 280);
			Label criticalLabel = new Label { Bounds = new Rectangle(8, 8, 344, 20), ForeColor = Color.Red,
				Text = patient.HasCriticalHealthHistoryItems ? "CRITICAL MEDICAL ALERT" : string.Empty };
			_alertsListBox.SetBounds(8, 32, 344, 120);
			_alertsListBox.Items.AddRange(patient.MedicalAlertStrings);
			_noteTextBox.SetBounds(8, 160, 344, 76);
			_noteTextBox.Multiline = true;
			_noteTextBox.ReadOnly = true;
			_noteTextBox.ScrollBars = ScrollBars.Vertical;
			_noteTextBox.Text = patient.MedAlertNote;
			Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(277, 246, 75, 26) };
			AcceptButton = CancelButton = okButton;
			Controls.AddRange(new Control[] { criticalLabel, _alertsListBox, _noteTextBox, okButton });
		}

		/// <summary>The alert descriptions the dialog lists.</summary>
		public string[] Alerts
		{
			get
			{
				string[] alerts = new string[_alertsListBox.Items.Count];
				_alertsListBox.Items.CopyTo(alerts, 0);
				return alerts;
			}
		}

		/// <summary>
		/// Pops the patient's health history alerts up, modal, when there are any and the practice
		/// pops them at this location; returns whether the dialog was shown.
		/// </summary>
		public static bool LaunchAlertDlg(int patientId, HHALERTLOCATION location)
		{
			if (patientId <= 0)
				return false;

			uint locations = RegFuncs.GetAppSettingsInt(SETTINGS_SECTION, SETTINGS_LOCATIONS, uint.MaxValue);
			if ((locations & (uint)location) == 0)
				return false;

			Patient patient = new Patient(patientId);
			if (!patient.IsValid || !patient.HasMedicalAlerts)
				return false;

			using (PopupAlertForm form = new PopupAlertForm(patient))
			{
				form.ShowDialog();
			}
			return true;
		}
	}
}
