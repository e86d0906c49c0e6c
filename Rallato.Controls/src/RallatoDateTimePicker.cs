/*
 * Wraps one docked date picker in a user control and passes its format, range, check box and value
 * straight through as properties. The inner picker's ValueChanged, DropDown and CloseUp are
 * re-raised from this control, and an error provider attached to this control shows validation
 * text.
 */
using System;
using System.Windows.Forms;

namespace Rallato.Controls
{
	public partial class RallatoDateTimePicker : UserControl
	{
		public RallatoDateTimePicker() { InitializeComponent(); }

		/// <summary>
		/// Each is raised by the matching handler below with the inner picker, not this control, as
		/// sender.
		/// </summary>
		public event EventHandler ValueChanged;
		public event EventHandler CloseUp;
		public event EventHandler DropDown;

		private void DateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			ValueChanged?.Invoke(sender, e);
		}

		private void DateTimePicker1_CloseUp(object sender, EventArgs e)
		{
			CloseUp?.Invoke(sender, e);
		}

		private void DateTimePicker1_DropDown(object sender, EventArgs e)
		{
			DropDown?.Invoke(sender, e);
		}

		public DateTimePickerFormat Format { get => dateTimePicker1.Format; set => dateTimePicker1.Format = value; }
		public string CustomFormat { get => dateTimePicker1.CustomFormat; set => dateTimePicker1.CustomFormat = value; }
		public DateTime MaxValue { get => dateTimePicker1.MaxDate; set => dateTimePicker1.MaxDate = value; }
		public bool Checked { get => dateTimePicker1.Checked; set => dateTimePicker1.Checked = value; }
		public bool ShowCheckBox { get => dateTimePicker1.ShowCheckBox; set => dateTimePicker1.ShowCheckBox = value; }
		public DateTime MinValue { get => dateTimePicker1.MinDate; set => dateTimePicker1.MinDate = value; }
		public DateTime Value { get => dateTimePicker1.Value; set => dateTimePicker1.Value = value; }

		/// <summary>
		/// All three error calls target this control rather than the inner picker, so the icon is
		/// placed against the whole wrapper.
		/// </summary>
		public void SetIconAlignment(ErrorIconAlignment value) {
			errorProvider1.SetIconAlignment(this, value);
		}

		public void SetErrorIconPadding(int padding) {
			errorProvider1.SetIconPadding(this, padding);
		}

		public void SetErrorText(string value) {
			errorProvider1.SetError(this, value);
		}
	}
}
