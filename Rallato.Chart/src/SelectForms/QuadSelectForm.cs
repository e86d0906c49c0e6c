/*
 * A modal dialog asks which quadrants a procedure covers, and only the static SelectQuadrants
 * opens it. It pre-selects the quadrants that hold the given teeth and places the form at the
 * mouse cursor. On acceptance it returns the control's selection converted back to
 * EProcedureQuadrant, and on Cancel it returns an empty array. OK is refused with a message while
 * nothing is selected, so an accepted result holds at least one quadrant.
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
	/// Summary description for QuadSelectForm.
	/// </summary>
	internal class QuadSelectForm : Rallato.Chart.SelectForms.BaseSelectForm
	{
		private Infragistics.Win.Misc.UltraButton Accept;
		private Rallato.Controls.QuadrantSelectionControl quadrantSelectionControl1;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor is private, so SelectQuadrants is the only way to create and show this
		/// form.
		/// </summary>
		private QuadSelectForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		internal static EProcedureQuadrant[] SelectQuadrants(string adaCode, ERallatoToothNumber[] selectedToothNumbers)
		{
			QuadSelectForm  frm = new QuadSelectForm();
			Point cursorPosition = Cursor.Position;
			frm.RepositionForm(cursorPosition);
			
			ArrayList al = new ArrayList();
			// The code is shown in the caption, for example "Select Quadrant  [code]".
			frm.Text += "  [" + adaCode + "]";

			foreach(ERallatoToothNumber toothNum in selectedToothNumbers)
			{
				short toothPosition = MouthFilter.GetToothPosition(toothNum);
				EProcedureQuadrant quad = MouthFilter.Quadrant(toothPosition);
				// This removes duplicates: two teeth in the same quadrant give one pre-selected
				// entry.
				if(!al.Contains(quad))
					al.Add(quad);
			}
			// The cast between the two quadrant enums maps members by their numeric value, and the
			// same holds for the reverse conversion on return.
			frm.quadrantSelectionControl1.SelectedQuadrants = Array.ConvertAll((EProcedureQuadrant[])al.ToArray(typeof(EProcedureQuadrant)), q => (Rallato.Common.Mouth.EMouthQuadrant)q);
			// Any result other than Cancel counts as acceptance, and Escape also gives Cancel
			// because CancelBtn is the form's CancelButton.
			if(frm.ShowDialog()!= DialogResult.Cancel)
				return Array.ConvertAll(frm.quadrantSelectionControl1.SelectedQuadrants, q => (EProcedureQuadrant)q);
			else
				return new EProcedureQuadrant[]{};
			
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
			this.quadrantSelectionControl1 = new Rallato.Controls.QuadrantSelectionControl();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// Accept
			// 
			this.Accept.Location = new System.Drawing.Point(16, 136);
			this.Accept.Name = "Accept";
			this.Accept.Size = new System.Drawing.Size(64, 23);
			this.Accept.TabIndex = 1;
			this.Accept.Text = "OK";
			this.Accept.Click += new System.EventHandler(this.ultraButton1_Click);
			// 
			// quadrantSelectionControl1
			// 
			this.quadrantSelectionControl1.AllowMultipleSelection = true;
			this.quadrantSelectionControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.quadrantSelectionControl1.Location = new System.Drawing.Point(8, 0);
			this.quadrantSelectionControl1.Name = "quadrantSelectionControl1";
			this.quadrantSelectionControl1.SelectedQuadrants = new Rallato.Common.Mouth.EMouthQuadrant[0];
			this.quadrantSelectionControl1.Size = new System.Drawing.Size(160, 128);
			this.quadrantSelectionControl1.TabIndex = 2;
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(96, 136);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(64, 23);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Cancel";
			// 
			// QuadSelectForm
			// 
			this.AcceptButton = this.Accept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(178, 168);
			this.ControlBox = false;
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.quadrantSelectionControl1);
			this.Controls.Add(this.Accept);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QuadSelectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select Quadrant";
			this.ResumeLayout(false);

		}
		#endregion

		private void ultraButton1_Click(object sender, System.EventArgs e)
		{
			// Closing only when something is selected keeps an empty selection from reaching the
			// caller as an accepted result.
			if(quadrantSelectionControl1.SelectedQuadrants.Length > 0)
			{	
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				MessageBox.Show("A quadrant must be selected for this procedure.", "Pelnero Dental Systems");
			}
		}

	}
}
