using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rallato.Controls
{
	/// <summary>
	/// This user control is a radio button followed by a date picker,
	/// followed by a radio button for All Dates.
	/// </summary>
	public class SelectDateAll : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label Label;
		private bool m_useMaxDate;
		/// <summary>
		/// Holds the last date the picker kept on leaving or that Date set, so a MinValue left in
		/// the picker can be put back on leaving.
		/// </summary>
		private DateTime m_LastValidDate;
		private Rallato.Controls.RallatoDateTimePicker rallatoDateTimePicker1;
		private System.Windows.Forms.RadioButton DateRBtn;
		private System.Windows.Forms.RadioButton AllDatesRBtn;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectDateAll()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// By default All Dates yields DateTime.MinValue, which suits a From control; a To
			// control sets UseMaxDate so All Dates yields DateTime.MaxValue.
			m_useMaxDate = false;
			m_LastValidDate = DateTime.Today;


			// signing up the event handlers
			this.rallatoDateTimePicker1.ValueChanged += new EventHandler(rallatoDateTimePicker1_ValueChanged);
		}
		/// <summary>
		/// to raise the value changed event.
		/// </summary>
		public event EventHandler ValueChanged;
		/// <summary>
		/// Relays the picker's change under this control's own event, with the picker as sender.
		/// </summary>
		private void rallatoDateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			// relaying the event
			if (ValueChanged != null)
				ValueChanged(sender,e);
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Label = new System.Windows.Forms.Label();
            this.rallatoDateTimePicker1 = new Rallato.Controls.RallatoDateTimePicker();
            this.DateRBtn = new System.Windows.Forms.RadioButton();
            this.AllDatesRBtn = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label
            // 
            this.Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label.Location = new System.Drawing.Point(0, 4);
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(36, 14);
            this.Label.TabIndex = 0;
            this.Label.Text = "&From:";
            // 
            // rallatoDateTimePicker1
            // 
            this.rallatoDateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rallatoDateTimePicker1.Checked = true;
            this.rallatoDateTimePicker1.CustomFormat = "";
            this.rallatoDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.rallatoDateTimePicker1.Location = new System.Drawing.Point(56, 6);
            this.rallatoDateTimePicker1.MaxValue = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.rallatoDateTimePicker1.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.rallatoDateTimePicker1.Name = "rallatoDateTimePicker1";
            this.rallatoDateTimePicker1.ShowCheckBox = false;
            this.rallatoDateTimePicker1.Size = new System.Drawing.Size(86, 22);
            this.rallatoDateTimePicker1.TabIndex = 2;
            this.rallatoDateTimePicker1.Value = new System.DateTime(2008, 1, 12, 13, 12, 13, 902);
            this.rallatoDateTimePicker1.Leave += new System.EventHandler(this.rallatoDateTimePicker1_Leave);
            // 
            // DateRBtn
            // 
            this.DateRBtn.AutoSize = true;
            this.DateRBtn.Location = new System.Drawing.Point(5, 3);
            this.DateRBtn.Name = "DateRBtn";
            this.DateRBtn.Size = new System.Drawing.Size(14, 13);
            this.DateRBtn.TabIndex = 3;
            this.DateRBtn.TabStop = true;
            this.DateRBtn.UseVisualStyleBackColor = true;
            this.DateRBtn.CheckedChanged += new System.EventHandler(this.DateRBtn_CheckedChanged);
            // 
            // AllDatesRBtn
            // 
            this.AllDatesRBtn.AutoSize = true;
            this.AllDatesRBtn.Location = new System.Drawing.Point(5, 27);
            this.AllDatesRBtn.Name = "AllDatesRBtn";
            this.AllDatesRBtn.Size = new System.Drawing.Size(67, 17);
            this.AllDatesRBtn.TabIndex = 4;
            this.AllDatesRBtn.TabStop = true;
            this.AllDatesRBtn.Text = "All Dates";
            this.AllDatesRBtn.UseVisualStyleBackColor = true;
            this.AllDatesRBtn.CheckedChanged += new System.EventHandler(this.AllDatesRBtn_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AllDatesRBtn);
            this.panel1.Controls.Add(this.DateRBtn);
            this.panel1.Location = new System.Drawing.Point(35, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(106, 47);
            this.panel1.TabIndex = 5;
            // 
            // SelectDateAll
            // 
            this.Controls.Add(this.rallatoDateTimePicker1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Label);
            this.MinimumSize = new System.Drawing.Size(145, 48);
            this.Name = "SelectDateAll";
            this.Size = new System.Drawing.Size(145, 52);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// sets the focus to the date picker.
		/// </summary>
		public void SetFocusToPicker()
		{
			rallatoDateTimePicker1.Focus();
		}

		private void rallatoDateTimePicker1_Leave(object sender, System.EventArgs e)
		{
			// A picker value of DateTime.MinValue is treated as no valid entry and replaced by the
			// last valid date; any other value becomes the new fallback.
			if(rallatoDateTimePicker1.Value == DateTime.MinValue)
			{
				rallatoDateTimePicker1.Value = m_LastValidDate;
			}
			else
			{
				m_LastValidDate = rallatoDateTimePicker1.Value;
			}
		}

		/// <summary>
		/// gets or sets the From label's text.
		/// </summary>
		public string ToFromLabel
		{
			get { return Label.Text; }
			set { Label.Text = value; }
		}
		/// <summary>
		/// gets or sets whether All Dates yields the maximum date instead of the minimum date.
		/// </summary>
        public bool UseMaxDate
        {
		    get{return m_useMaxDate;}
		    set{m_useMaxDate = value;}
        }
		/// <summary>
		/// gets or sets the date.
		/// </summary>
		public DateTime Date
		{
			// When All Dates is on, the picker value is ignored and a sentinel is returned,
			// MaxValue or MinValue by UseMaxDate, so a range compare never excludes anything.
			get
			{
				DateTime rt;
				// checking the **All Dates** button first
				if(AllDates == false)
				{
                    rt = rallatoDateTimePicker1.Value;
					return rt;
				}
				else // all dates
				{
					if(m_useMaxDate == true)
					{
						return DateTime.MaxValue;
					}
					else
					{
						return DateTime.MinValue;
					}
				}
			}
			set 
			{
				// Only dates strictly inside the picker's bounds are kept; a date equal to either
				// bound, or DateTime.MinValue and MaxValue, falls back to today.
				if(value.Date > rallatoDateTimePicker1.MinValue 
					&& value.Date < rallatoDateTimePicker1.MaxValue)
				{
					rallatoDateTimePicker1.Value = value;
				}
				else
				{
                    rallatoDateTimePicker1.Value = DateTime.Today;
                }
                m_LastValidDate = rallatoDateTimePicker1.Value ;
            }
		}
		/// <summary>
		/// gets or sets the All Dates control.
		/// </summary>
		public bool AllDates
		{
			get { return AllDatesRBtn.Checked; }

			// Each branch checks one button; as they share a panel, checking one radio button
			// clears the other.
			set 
			{ 
				// turning on the All Dates button
				if(value == true)
				{
					AllDatesRBtn.Checked = value;
				}
				else
				{
					DateRBtn.Checked = !(value);
				}
			}
		}
		/// <summary>
		/// changed event
		/// </summary>
		private void DateRBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// change it so that there event does not fire.
			this.rallatoDateTimePicker1.ValueChanged -= new EventHandler(rallatoDateTimePicker1_ValueChanged);
			// The picker is unhooked while its Enabled changes so only the one ValueChanged raised
			// below reaches listeners.
			this.rallatoDateTimePicker1.Enabled = DateRBtn.Checked;
			this.rallatoDateTimePicker1.ValueChanged += new EventHandler(rallatoDateTimePicker1_ValueChanged);

			//raising this event manually
			if (ValueChanged != null)
				ValueChanged(sender, e);
		}
		/// <summary>
		/// changed event
		/// </summary>
		private void AllDatesRBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// change it so that there event does not fire.
			this.rallatoDateTimePicker1.ValueChanged -= new EventHandler(rallatoDateTimePicker1_ValueChanged);
			// Reads DateRBtn rather than AllDatesRBtn, so both handlers give the picker the same
			// enabled state.
			this.rallatoDateTimePicker1.Enabled = DateRBtn.Checked;	
			this.rallatoDateTimePicker1.ValueChanged += new EventHandler(rallatoDateTimePicker1_ValueChanged);
	
			//raising this event manually
			if (ValueChanged != null)
				ValueChanged(sender, e);
		}
	}
}
