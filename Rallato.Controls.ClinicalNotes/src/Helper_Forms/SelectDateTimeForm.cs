/*
 * A modal dialog with a single date-time picker, opened only through the static Launch because the
 * constructor is private. OK closes with DialogResult.OK. The Cancel button carries
 * DialogResult.Cancel and is also the form's cancel button, so Escape dismisses the dialog without
 * a value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Common;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	public class SelectDateTimeForm : Form
	{
		private Button CancelButton1;
		private Button OkButton;
		private DateTimePicker DatePicker;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		private SelectDateTimeForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // For the UnitedKingdom business region this replaces the custom format set in
            // InitializeComponent.
            if (BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.UnitedKingdom)
                DatePicker.CustomFormat = @"d\MM\yyyy h:mm:ss tt";
		}		

		#region Static Methods

		/// <summary>
		/// Returns the picked value only when the dialog ends with OK; on Cancel the defaultValue
		/// passed in comes back unchanged.
		/// </summary>
		internal static DateTime Launch(DateTime defaultValue)
		{
			SelectDateTimeForm dtSelector = new SelectDateTimeForm();
			DateTime resultDt = defaultValue;
			dtSelector.DatePicker.Value = defaultValue;
			if(dtSelector.ShowDialog() == DialogResult.OK)
				resultDt = dtSelector.DatePicker.Value;

			return resultDt;
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.CancelButton1 = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.DatePicker = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// CancelButton1
			// 
			this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton1.Location = new System.Drawing.Point(104, 32);
			this.CancelButton1.Name = "CancelButton1";
			this.CancelButton1.Size = new System.Drawing.Size(72, 23);
			this.CancelButton1.TabIndex = 4;
			this.CancelButton1.Text = "Cancel";
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(8, 32);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(72, 23);
			this.OkButton.TabIndex = 5;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// DatePicker
			// 
			this.DatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DatePicker.CustomFormat = "M\\dd\\yyyy h:mm:ss tt";
			this.DatePicker.Location = new System.Drawing.Point(8, 8);
			this.DatePicker.Name = "DatePicker";
			this.DatePicker.Size = new System.Drawing.Size(168, 21);
			this.DatePicker.TabIndex = 0;
			// 
			// SelectDateTimeForm
			// 
			this.AcceptButton = this.OkButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelButton1;
			this.ClientSize = new System.Drawing.Size(186, 64);
			this.ControlBox = false;
			this.Controls.Add(this.DatePicker);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.CancelButton1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectDateTimeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Date and Time";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
