/*
 * Runs a modal dialog that edits a from/to date pair passed by reference. Launch builds the form,
 * loads the caller's dates into the picker with Populate and shows the dialog. It writes the
 * picker's dates back with Apply only when the dialog returns OK. The OK button sets that result
 * only after the picker reports a valid range, and Cancel closes without writing anything back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rallato.Controls.ProgressNotes.Helper_Forms
{
	/// <summary>
	/// Lets the user pick a date range for viewing progress notes.
	/// </summary>
	public class DateRangeForm : Form
	{
		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private Infragistics.Win.Misc.UltraButton ultraButton2;
		private RallatoDateRangePickerControl rallatoDateRangePickerControl1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Private, so the only way to get an instance is through Launch.
		/// </summary>
		private DateRangeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both ref dates keep their incoming values unless the dialog ends with OK.
		/// </summary>
		public static void Launch(ref DateTime fromDate, ref DateTime toDate)
		{
			// The designer defaults the picker to tick 0 and 9999-12-31 23:59:59.999, but Populate
			// replaces both before the dialog is shown.
			DateRangeForm win = new DateRangeForm();

			// populate our fields
			win.Populate(fromDate, toDate);

			// cancel out?
			if (win.ShowDialog() != DialogResult.OK)
				return;

			// apply changes
			win.Apply(ref fromDate, ref toDate);
		}

		private void Populate(DateTime fromDate, DateTime toDate)
		{
			this.rallatoDateRangePickerControl1.FromDate = fromDate;
			this.rallatoDateRangePickerControl1.ToDate = toDate;
		}

		/// <summary>
		/// Runs after the dialog has closed with OK, so it reads the picker's last values.
		/// </summary>
		private void Apply(ref DateTime fromDate, ref DateTime toDate)
		{
			fromDate = this.rallatoDateRangePickerControl1.FromDate;
			toDate = this.rallatoDateRangePickerControl1.ToDate;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
			this.rallatoDateRangePickerControl1 = new RallatoDateRangePickerControl();
			this.SuspendLayout();
			// 
			// ultraButton1
			// 
			this.ultraButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButton1.Location = new System.Drawing.Point(107, 116);
			this.ultraButton1.Name = "ultraButton1";
			this.ultraButton1.Size = new System.Drawing.Size(75, 23);
			this.ultraButton1.TabIndex = 1;
			this.ultraButton1.Text = "Cancel";
			// 
			// ultraButton2
			// 
			this.ultraButton2.Location = new System.Drawing.Point(12, 116);
			this.ultraButton2.Name = "ultraButton2";
			this.ultraButton2.Size = new System.Drawing.Size(75, 23);
			this.ultraButton2.TabIndex = 0;
			this.ultraButton2.Text = "OK";
			this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
			// 
			// rallatoDateRangePickerControl1
			// 
			this.rallatoDateRangePickerControl1.FromDate = new System.DateTime(((long)(0)));
			this.rallatoDateRangePickerControl1.Location = new System.Drawing.Point(11, 8);
			this.rallatoDateRangePickerControl1.Name = "rallatoDateRangePickerControl1";
			this.rallatoDateRangePickerControl1.Size = new System.Drawing.Size(154, 105);
			this.rallatoDateRangePickerControl1.TabIndex = 2;
			this.rallatoDateRangePickerControl1.ToDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			// 
			// DateRangeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(192, 149);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ultraButton2,
																		  this.ultraButton1,
																		  this.rallatoDateRangePickerControl1});
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DateRangeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "View Progress Notes By Date";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The OK button has no DialogResult set in the designer, so this handler is the only path
		/// that closes the dialog with OK.
		/// </summary>
		private void ultraButton2_Click(object sender, System.EventArgs e)
		{
			// validate fields
			DateTime tempFrom=new DateTime();
			DateTime tempTo=new DateTime();
			this.Apply(ref tempTo, ref tempFrom);

			// invalid date?
			if (!this.rallatoDateRangePickerControl1.IsValidRange)
			{
				// DialogResult stays unset here, so the dialog stays open and Launch applies
				// nothing.
				MessageBox.Show("Invalid Date.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.rallatoDateRangePickerControl1.Focus();
			}
			else
			{
				// apply changes
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}
}
