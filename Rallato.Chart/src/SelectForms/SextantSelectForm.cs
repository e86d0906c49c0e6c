/*
 * A modal dialog asks which sextants a procedure covers, and only the static SelectSextants opens
 * it. It pre-selects the sextant of every given tooth and positions the form at the mouse cursor.
 * Accepting returns the control's selection converted to EProcedureSextant, while Cancel returns
 * an empty array. The OK handler refuses to close while no sextant is selected, so an accepted
 * result is never empty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Shared;
using Rallato.Controls;
using Rallato.Shared.Nondb;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;

namespace Rallato.Chart.SelectForms
{
	/// <summary>
	/// Summary description for SextantSelectForm.
	/// </summary>
	internal class SextantSelectForm : BaseSelectForm
	{
		private Infragistics.Win.Misc.UltraButton Accept;
		private Rallato.Controls.SextantSelectionControl sextantSelectionControl1;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor is private, so forms are only built inside SelectSextants.
		/// </summary>
		private SextantSelectForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		internal static EProcedureSextant[] SelectSextants(string adaCode, ERallatoToothNumber[] selectedToothNumbers)
		{
			SextantSelectForm  frm = new SextantSelectForm();
			Point cursorPosition = Cursor.Position;
			frm.RepositionForm(cursorPosition);
			
			ArrayList al = new ArrayList();
			// The code is appended to the caption, for example "Select Sextant  [code]".
			frm.Text += "  [" + adaCode + "]";

			foreach(ERallatoToothNumber toothNum in selectedToothNumbers)
			{
				short toothPosition = MouthFilter.GetToothPosition(toothNum);
				EProcedureSextant sextant = MouthFilter.Sextant(toothPosition);
				// This deduplicates, so several teeth in one sextant pre-select that sextant once.
				if(!al.Contains(sextant))
					al.Add(sextant);
			}
			// The conversion between the two sextant enums is a numeric cast, both here and when
			// the result is returned.
			frm.sextantSelectionControl1.SelectedSextants = Array.ConvertAll((EProcedureSextant[])al.ToArray(typeof(EProcedureSextant)), q => (Rallato.Common.Mouth.EMouthSextant)q);
			// Anything but Cancel is treated as acceptance; the Cancel button and Escape both
			// produce Cancel.
			if(frm.ShowDialog()!= DialogResult.Cancel)
				return Array.ConvertAll(frm.sextantSelectionControl1.SelectedSextants, q => (EProcedureSextant)q);
			else
				return new EProcedureSextant[]{};
			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.Accept = new Infragistics.Win.Misc.UltraButton();
			this.sextantSelectionControl1 = new Rallato.Controls.SextantSelectionControl();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// Accept
			// 
			this.Accept.Location = new System.Drawing.Point(16, 120);
			this.Accept.Name = "Accept";
			this.Accept.Size = new System.Drawing.Size(64, 23);
			this.Accept.TabIndex = 14;
			this.Accept.Text = "OK";
			this.Accept.Click += new System.EventHandler(this.Accept_Click);
			// 
			// sextantSelectionControl1
			// 
			this.sextantSelectionControl1.AllowMultipleSelection = true;
			this.sextantSelectionControl1.Location = new System.Drawing.Point(0, 0);
			this.sextantSelectionControl1.Name = "sextantSelectionControl1";
			this.sextantSelectionControl1.SelectedSextants = new Rallato.Common.Mouth.EMouthSextant[0];
			this.sextantSelectionControl1.Size = new System.Drawing.Size(168, 112);
			this.sextantSelectionControl1.TabIndex = 15;
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(88, 120);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(64, 23);
			this.CancelBtn.TabIndex = 16;
			this.CancelBtn.Text = "Cancel";
			// 
			// SextantSelectForm
			// 
			this.AcceptButton = this.Accept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(168, 152);
			this.ControlBox = false;
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.sextantSelectionControl1);
			this.Controls.Add(this.Accept);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SextantSelectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select Sextant";
			this.ResumeLayout(false);

		}
		#endregion

		private void Accept_Click(object sender, System.EventArgs e)
		{
			// OK with nothing selected leaves the dialog open and shows a message instead.
			if(sextantSelectionControl1.SelectedSextants.Length > 0)
			{	
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				MessageBox.Show("A sextant must be selected for this procedure.", "Pelnero Dental Systems");
			}
		}
	}
}
