using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using BRIVINO.Interfaces.Voice;
using Rallato.Perio.Common;

namespace Rallato.Perio.ChangeExamDate
{
	/// <summary>
	/// Moving the current exam to another date. The dates of the patient's other exams are taken
	/// when the data is made; ChangeExamDate moves the exam and marks the date as chosen.
	/// </summary>
	public class ChangeExamDateData : IChangeExamDateData
	{
		private readonly IExams _exams;

		public ChangeExamDateData(IExams exams)
		{
			_exams = exams;
			OldDate = exams.CurrentExam.DateOfExam;
			NewDate = OldDate;
			ExistingExamDates = exams.ExistingExamDates(ESelectExamFilter.AllRecords);
		}

		public DateTime OldDate { get; set; }
		public DateTime NewDate { get; set; }
		public ArrayList ExistingExamDates { get; set; }
		public bool DateWasSelected { get; set; }

		public bool DateIsTaken(DateTime date)
		{
			foreach (object existing in ExistingExamDates)
			{
				if (existing is DateTime && ((DateTime)existing).Date == date.Date)
				{
					return true;
				}
			}
			return false;
		}

		public void ChangeExamDate()
		{
			_exams.ChangeExamDate(OldDate, NewDate);
			DateWasSelected = true;
		}
	}

	/// <summary>
	/// Change Exam Date dialog: a calendar with the patient's exam dates in bold; OK moves the
	/// current exam to the chosen date unless another exam already has it.
	/// </summary>
	public class ChangeExamDateDialog : Form
	{
		private readonly ChangeExamDateData _data;
		private readonly IVoiceProvider _voiceProvider;
		private readonly MonthCalendar _calendar = new MonthCalendar();
		private readonly Button _okButton = new Button();
		private readonly Button _cancelButton = new Button();

		public ChangeExamDateDialog(IExams exams, IVoiceProvider voiceProvider)
		{
			_data = new ChangeExamDateData(exams);
			_voiceProvider = voiceProvider;

			Text = "Change Exam Date";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;

			_calendar.MaxSelectionCount = 1;
			_calendar.Location = new Point(12, 12);
			_calendar.SetDate(_data.OldDate);
			foreach (object existing in _data.ExistingExamDates)
			{
				if (existing is DateTime)
				{
					_calendar.AddBoldedDate((DateTime)existing);
				}
			}

			_okButton.Text = "&OK";
			_okButton.Location = new Point(12, _calendar.Bottom + 12);
			_okButton.Click += OkButton_Click;
			_cancelButton.Text = "&Cancel";
			_cancelButton.DialogResult = DialogResult.Cancel;
			_cancelButton.Location = new Point(_okButton.Right + 12, _okButton.Top);

			Controls.Add(_calendar);
			Controls.Add(_okButton);
			Controls.Add(_cancelButton);
			AcceptButton = _okButton;
			CancelButton = _cancelButton;
			ClientSize = new Size(Math.Max(_calendar.Right, _cancelButton.Right) + 12, _okButton.Bottom + 12);
		}

		public IChangeExamDateData Data
		{
			get { return _data; }
		}

		/// <summary>
		/// Chooses a date as OK would; the same date as before closes without a change.
		/// </summary>
		public bool SelectDate(DateTime date)
		{
			if (date.Date == _data.OldDate.Date)
			{
				DialogResult = DialogResult.Cancel;
				return false;
			}
			if (_data.DateIsTaken(date))
			{
				MessageBox.Show(this, "An exam already exists on " + date.ToShortDateString() + ".",
					Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			_data.NewDate = date.Date;
			_data.ChangeExamDate();
			DialogResult = DialogResult.OK;
			return true;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			SelectDate(_calendar.SelectionStart);
		}
	}
}
