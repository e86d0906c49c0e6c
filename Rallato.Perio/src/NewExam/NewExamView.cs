/*
 * Windows Forms dialog for picking the date and provider of a new exam. The data object supplies
 * existing exam dates, which are bolded on the calendar, and the provider id shown read-only. The
 * navigator gets the load, activate, deactivate and close events, so voice options follow the
 * window's focus. Voice methods call the same handlers as the buttons, so mouse, keyboard and
 * voice share one path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Shared.Forms;
using Rallato.Perio.Common;

namespace Rallato.Perio.NewExam
{
	public class NewExamView : Form
	{
		private System.ComponentModel.IContainer components;
		public MonthCalendar CalendarControl;
		public Button OKButton;
		public Button CancelBtn;
		public TextBox ProviderShortNameTextBox;
		public Button ProviderBtn;
		public Label ProviderLabel;

		private INewExamData _data = null;
		private NewExamNavigator _navigator = null;

		#region Constructor(s)
		public NewExamView()
		{
			InitializeComponent();
			CalendarControl.SetDate(DateTime.Today);
		}

		/// <summary>
		/// Must run before the form is shown, because the OK and Provider handlers read _data.
		/// </summary>
		public void InjectNewExamData(INewExamData data)
		{
			_data = data;

			foreach (DateTime existingExamDate in _data.ExistingExamDates)
			{
				CalendarControl.AddBoldedDate(existingExamDate);
			}

			ProviderShortNameTextBox.Text = _data.DentalProviderId.Id;
		}
		#endregion //Constructor(s)

		#region Dispose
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
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.CalendarControl = new System.Windows.Forms.MonthCalendar();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.ProviderLabel = new System.Windows.Forms.Label();
			this.ProviderShortNameTextBox = new System.Windows.Forms.TextBox();
			this.ProviderBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// CalendarControl
			// 
			this.CalendarControl.Location = new System.Drawing.Point(13, 13);
			this.CalendarControl.MaxSelectionCount = 1;
			this.CalendarControl.Name = "CalendarControl";
			this.CalendarControl.TabIndex = 0;
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(22, 207);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OkButton_Clicked);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(103, 207);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Clicked);
			// 
			// ProviderLabel
			// 
			this.ProviderLabel.AutoSize = true;
			this.ProviderLabel.Location = new System.Drawing.Point(12, 177);
			this.ProviderLabel.Name = "ProviderLabel";
			this.ProviderLabel.Size = new System.Drawing.Size(49, 13);
			this.ProviderLabel.TabIndex = 3;
			this.ProviderLabel.Text = "&Provider:";
			// 
			// ProviderShortNameTextBox
			// 
			this.ProviderShortNameTextBox.Location = new System.Drawing.Point(72, 176);
			this.ProviderShortNameTextBox.Name = "ProviderShortNameTextBox";
			this.ProviderShortNameTextBox.ReadOnly = true;
			this.ProviderShortNameTextBox.Size = new System.Drawing.Size(64, 20);
			this.ProviderShortNameTextBox.TabIndex = 4;
			this.ProviderShortNameTextBox.Text = "WWWW";
			// 
			// ProviderBtn
			// 
			this.ProviderBtn.Location = new System.Drawing.Point(144, 176);
			this.ProviderBtn.Name = "ProviderBtn";
			this.ProviderBtn.Size = new System.Drawing.Size(32, 23);
			this.ProviderBtn.TabIndex = 5;
			this.ProviderBtn.Text = ">...";
			this.ProviderBtn.Click += new System.EventHandler(this.ProviderButtonClicked);
			// 
			// NewExamView
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(253, 241);
			this.ControlBox = false;
			this.Controls.Add(this.ProviderBtn);
			this.Controls.Add(this.ProviderShortNameTextBox);
			this.Controls.Add(this.ProviderLabel);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CalendarControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewExamView";
			this.ShowInTaskbar = false;
			this.Text = "New Exam";
			this.Activated += new System.EventHandler(this.NewExamView_Activated);
			this.Closed += new System.EventHandler(this.NewExamView_Closed);
			this.Deactivate += new System.EventHandler(this.NewExamView_Deactivate);
			this.Load += new System.EventHandler(this.NewExamView_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
        }
		#endregion //Component Designer generated code

		private void NewExamView_Closed(object sender, System.EventArgs e)
		{
			_navigator.Close();
		}

		private void NewExamView_Load(object sender, System.EventArgs e)
		{
			_navigator.Activate();
		}

		private void NewExamView_Activated(object sender, System.EventArgs e)
		{
			_navigator.Activate();
		}

		private void NewExamView_Deactivate(object sender, System.EventArgs e)
		{
			_navigator.Deactivate();
		}

		/// <summary>
		/// Throws if the same navigator is injected twice, including null while none is set. The
		/// form's event handlers need a navigator before Load fires.
		/// </summary>
		public void InjectNavigator(NewExamNavigator navigator)
		{
			if (_navigator == navigator)
				throw new System.ComponentModel.InvalidEnumArgumentException("INewExamDataNavigator parameter already sent with previous inject");
			_navigator = navigator;
		}

		#region Control EventHandlers
		/// <summary>
		/// A date that already holds an exam is refused with a warning and the form stays open. The
		/// exception is when that exam is the current unsaved one. Otherwise the dialog result is
		/// set to OK and the form closes, and the caller reads the selected date.
		/// </summary>
		private void OkButton_Clicked(object sender, EventArgs e)
		{
			// check to see if exam exists for this date...
			if (_data.DoesDateExist(CalendarControl.SelectionStart))
			{
				if (!_data.IsSelectedExamCurrentExamAndNotSaved(CalendarControl.SelectionStart))
				{
					RallatoMessageBox.Show
						("There is already an exam for the selected date. Please open the existing exam or select another date in which to create this exam.",
						"Pelnero Perio Chart",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}
			}
			
			DialogResult = DialogResult.OK;
			this.Close();
		}
		
		private void CancelBtn_Clicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		public void ProviderButtonClicked(object sender, System.EventArgs e)
		{
			_data.SelectAndLoadProvider();
			ProviderShortNameTextBox.Text = _data.DentalProviderId.Id; 
		}
		#endregion //Control EventHanlders

		#region Voice Navigator Methods

		public void PressOKButton()
		{
			OkButton_Clicked(null, null);
		}

		public void PressCancelButton()
		{
			CancelBtn_Clicked(null, null);
		}
		
		/// <summary>
		/// Returns zero once the form is disposed instead of reading Handle.
		/// </summary>
		public IntPtr ViewHandle
		{
			get
			{
				if (!IsDisposed)
				{
					return Handle;
				}
				else
				{
					return IntPtr.Zero;
				}
			}
		}
		
		public void SelectDate(DateTime date)
		{
			CalendarControl.SelectionStart = date;
			_data.DateWasSelected = true;
		}

		/// <summary>
		/// Applies days, then months, then years. For example, one month from 31 January gives the
		/// last day of February, because AddMonths clamps the day.
		/// </summary>
		public void SelectRelativeDate(double nDays, int nMonths, int nYears)
		{
			CalendarControl.SelectionStart = CalendarControl.SelectionStart.AddDays(nDays);
			CalendarControl.SelectionStart = CalendarControl.SelectionStart.AddMonths(nMonths);
			CalendarControl.SelectionStart = CalendarControl.SelectionStart.AddYears(nYears);
		}

		public void SelectProvider()
		{
			ProviderButtonClicked(null, null);
		}

		public void ClickProviderButton()
		{
			ProviderButtonClicked(null, null);
		}
		#endregion // Voice Methods
		public DateTime GetSelectedDate()
		{
			return CalendarControl.SelectionStart;
		}
	}
}
