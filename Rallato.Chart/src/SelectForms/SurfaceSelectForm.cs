/*
 * A modal dialog picks a tooth procedure's surfaces, as a surfaces string, and optional cusp/pit
 * restoration flags. The static Select passes both in and out through ref parameters. The surface
 * control's typed text and checkboxes feed GetSurfaces, whose flag set decides which checkboxes on
 * the paint panel are enabled; this is refreshed on each text or check change. The form loads
 * narrowed so the paint panel is hidden until Cusps/Pits widens it. Closing with anything but
 * Cancel is blocked while the surface string fails validation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.PORep;
using Rallato.PORep.Progress;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using Rallato.Controls;
using Rallato.Shared.Nondb;
using Rallato.Shared.Settings.Chart;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.Chart.SelectForms
{
	/// <summary>
	/// Summary description for SurfaceSelectForm.
	/// </summary>
	internal partial class SurfaceSelectForm : BaseSelectForm
	{
		/// <summary>
		/// Cancel means nothing was written back; OK and UseForAll both mean the ref arguments were
		/// updated.
		/// </summary>
		public enum SurfaceSelectFormReturnValue
		{
			Cancel,
			OK,
			UseForAll,
		}

		
		private Rallato.Controls.SurfaceSelectionControl SurfSelectionControl;
		private Infragistics.Win.Misc.UltraButton DlgCancelButton;
		private Infragistics.Win.Misc.UltraButton ApplyAllButton;
		private Infragistics.Win.Misc.UltraButton ShowSRButton;
		private System.Drawing.Size m_ExpandedSize;
		private System.Drawing.Size m_SmallSize;
		private Rallato.Controls.SurfacePaintSelection surfacePaintSelectionControl;
		private Infragistics.Win.Misc.UltraButton acceptButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both accepting buttons have DialogResult OK, so this flag alone tells Use For All from
		/// OK.
		/// </summary>
		private bool m_UseForAll = false;
		/// <summary>
		/// This is toggled by ShowSRButton_Click; m_ExpandedSize and m_SmallSize are filled in the
		/// Load handler.
		/// </summary>
		private bool m_FormExpanded = false;

		private SurfaceSelectForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


			SurfSelectionControl.CheckedChangedEvent += new EventHandler(CheckChanged);
			SurfSelectionControl.SurfacesTextChangedEvent += new EventHandler(SurfSelectionControl_SurfacesTextChangedEvent);
		}

        /// <summary>
        /// toothNums needs at least one element, since the caption and the incisor layout use only
        /// toothNums[0].
        /// </summary>
        internal static SurfaceSelectFormReturnValue Select(string adaCode, ref string SurfaceString, ref SurfaceRestorationFlags SurfRestCustFlags, ERallatoToothNumber[] toothNums)
		{
			SurfaceSelectForm  frm = new SurfaceSelectForm();
			string humanToothNumber = ToothFormatting.GetToothNum((short)toothNums[0], ChartAppearance.NumberSystem);
			frm.Text += "  TH:" + humanToothNumber + " [" + adaCode + "]";

			// Only the first tooth decides the incisor surface layout, while pit selection below
			// looks at every tooth.
			if(MouthFilter.IsIncisor(toothNums[0]))
				frm.SurfSelectionControl.UseIncisorSurfaces = true;
			else frm.SurfSelectionControl.UseIncisorSurfaces = false;

			if(frm.DoesAnyToothHaveOcclusialSurface(toothNums))
				frm.surfacePaintSelectionControl.PitsSelectionEnabled = true;
			else frm.surfacePaintSelectionControl.PitsSelectionEnabled = false;

			frm.surfacePaintSelectionControl.SurfacePaintFlags = SurfRestCustFlags;
			frm.SurfSelectionControl.SurfacesString = SurfaceString;

			// The paint panel stays disabled until the form is widened, but its checkboxes are
			// still synced to the current surfaces.
			frm.surfacePaintSelectionControl.Enabled = false;
			frm.surfacePaintSelectionControl.EnableCheckBoxes(frm.GetSurfaces());
			Point cursorPosition = Cursor.Position;
			frm.RepositionForm(cursorPosition);
			
			// The ref arguments are overwritten only on acceptance; on Cancel the caller keeps its
			// original values.
			if(frm.ShowDialog()!= DialogResult.Cancel)
			{
				SurfaceString = frm.SurfSelectionControl.SurfacesString;
				SurfRestCustFlags = frm.surfacePaintSelectionControl.SurfacePaintFlags;
				if(frm.m_UseForAll)
					return SurfaceSelectFormReturnValue.UseForAll;
				else
					return SurfaceSelectFormReturnValue.OK;
			}
			else
				return SurfaceSelectFormReturnValue.Cancel;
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
			this.DlgCancelButton = new Infragistics.Win.Misc.UltraButton();
			this.SurfSelectionControl = new Rallato.Controls.SurfaceSelectionControl();
			this.ApplyAllButton = new Infragistics.Win.Misc.UltraButton();
			this.ShowSRButton = new Infragistics.Win.Misc.UltraButton();
			this.acceptButton = new Infragistics.Win.Misc.UltraButton();
			this.surfacePaintSelectionControl = new Rallato.Controls.SurfacePaintSelection();
			this.SuspendLayout();
			// 
			// DlgCancelButton
			// 
			this.DlgCancelButton.CausesValidation = false;
			this.DlgCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.DlgCancelButton.Location = new System.Drawing.Point(96, 206);
			this.DlgCancelButton.Name = "DlgCancelButton";
			this.DlgCancelButton.Size = new System.Drawing.Size(80, 23);
			this.DlgCancelButton.TabIndex = 4;
			this.DlgCancelButton.Text = "Cancel";
			// 
			// SurfSelectionControl
			// 
			this.SurfSelectionControl.Location = new System.Drawing.Point(8, 8);
			this.SurfSelectionControl.Name = "SurfSelectionControl";
			this.SurfSelectionControl.Size = new System.Drawing.Size(168, 192);
			this.SurfSelectionControl.SurfacesString = "ULTRATEXTEDITOR1";
			this.SurfSelectionControl.TabIndex = 0;
			this.SurfSelectionControl.UseIncisorSurfaces = false;
			// 
			// ApplyAllButton
			// 
			this.ApplyAllButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ApplyAllButton.Location = new System.Drawing.Point(8, 230);
			this.ApplyAllButton.Name = "ApplyAllButton";
			this.ApplyAllButton.Size = new System.Drawing.Size(168, 23);
			this.ApplyAllButton.TabIndex = 5;
			this.ApplyAllButton.Text = "Us&e For All";
			this.ApplyAllButton.Click += new System.EventHandler(this.ApplyAllButton_Click);
			// 
			// ShowSRButton
			// 
			this.ShowSRButton.Location = new System.Drawing.Point(67, 131);
			this.ShowSRButton.Name = "ShowSRButton";
			this.ShowSRButton.Size = new System.Drawing.Size(109, 23);
			this.ShowSRButton.TabIndex = 1;
			this.ShowSRButton.Text = "Cusps/Pi&ts>>";
			this.ShowSRButton.Click += new System.EventHandler(this.ShowSRButton_Click);
			// 
			// acceptButton
			// 
			this.acceptButton.CausesValidation = false;
			this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.acceptButton.Location = new System.Drawing.Point(8, 206);
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.Size = new System.Drawing.Size(80, 23);
			this.acceptButton.TabIndex = 3;
			this.acceptButton.Text = "OK";
			this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
			// 
			// surfacePaintSelectionControl
			// 
			this.surfacePaintSelectionControl.Location = new System.Drawing.Point(208, 0);
			this.surfacePaintSelectionControl.Name = "surfacePaintSelectionControl";
			this.surfacePaintSelectionControl.PitsSelectionEnabled = true;
			this.surfacePaintSelectionControl.Size = new System.Drawing.Size(232, 184);
			this.surfacePaintSelectionControl.SurfacePaintFlags = ((Rallato.PORep.Progress.SurfaceRestorationFlags)(0));
			this.surfacePaintSelectionControl.TabIndex = 2;
			// 
			// SurfaceSelectForm
			// 
			this.AcceptButton = this.acceptButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.DlgCancelButton;
			this.ClientSize = new System.Drawing.Size(442, 256);
			this.ControlBox = false;
			this.Controls.Add(this.surfacePaintSelectionControl);
			this.Controls.Add(this.ShowSRButton);
			this.Controls.Add(this.SurfSelectionControl);
			this.Controls.Add(this.DlgCancelButton);
			this.Controls.Add(this.ApplyAllButton);
			this.Controls.Add(this.acceptButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SurfaceSelectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select Surface";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SurfaceSelectForm_Closing);
			this.Load += new System.EventHandler(this.SurfaceSelectForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		

		private Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags GetSurfaces()
		{
			Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags SelectedState = 0;


			foreach( char c in SurfSelectionControl.SurfacesString.ToCharArray())
			{
				switch(Char.ToUpper(c))
				{
					case 'M':	SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.MESIAL; break;			
					case 'I':
					case 'O':	SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.INCISAL; break;
					case 'D':	SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.DISTAL; break;
					case 'L':	SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.LINGUAL; break;			
					case 'B':
					case 'F':	SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.FACIAL; break;			
					default: break;
				}


			}
            
			// A checked box adds its flag even when its letter is missing from the string.
			if(SurfSelectionControl.MesialCheckEditor.Checked)
				SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.MESIAL;				
			
			if(SurfSelectionControl.IncisalCheckEditor.Checked)
				SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.INCISAL;				
			
			if(SurfSelectionControl.DistalCheckEditor.Checked)
				SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.DISTAL;				
			
			if(SurfSelectionControl.LingualCheckEditor.Checked)
				SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.LINGUAL;				
			
			if(SurfSelectionControl.FacialCheckEditor.Checked)
				SelectedState |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.FACIAL;				

			return SelectedState;
		}

		private void CheckChanged(object sender, System.EventArgs e)
		{
			surfacePaintSelectionControl.EnableCheckBoxes(GetSurfaces());
		}

		/// <summary>
		/// This returns true as soon as one tooth is not an incisor; an empty array gives false.
		/// </summary>
		private bool DoesAnyToothHaveOcclusialSurface(ERallatoToothNumber[] ToothNums)
		{
			foreach(ERallatoToothNumber tooth in ToothNums)
			{
				if(!MouthFilter.IsIncisor(tooth))
					return true;
			}
			return false;
		}

		private void SurfSelectionControl_SurfacesTextChangedEvent(object sender, EventArgs e)
		{
			surfacePaintSelectionControl.EnableCheckBoxes(GetSurfaces());
		}

		private void ApplyAllButton_Click(object sender, System.EventArgs e)
		{
			m_UseForAll = true;
		}

		/// <summary>
		/// The button disables itself after the first click, so through it the form only widens
		/// once.
		/// </summary>
		private void ShowSRButton_Click(object sender, System.EventArgs e)
		{
			if(!m_FormExpanded)
			{
				this.Size = m_ExpandedSize;
				surfacePaintSelectionControl.Enabled = true;
				surfacePaintSelectionControl.EnableCheckBoxes(GetSurfaces());
			}
			else
			{
				this.Size = m_SmallSize;
				surfacePaintSelectionControl.Enabled = false;
			}
			m_FormExpanded = !m_FormExpanded;
			ShowSRButton.Enabled = false;
	
		}

		/// <summary>
		/// The form opens without the cusp and pit panel on its right; Cusps/Pits widens it to the
		/// designed size.
		/// </summary>
		private void SurfaceSelectForm_Load(object sender, System.EventArgs e)
		{
			m_ExpandedSize = this.Size;
			// The width drops by the client width to the right of the panel's left edge. For
			// example, a client width of 442 with the panel at Left 208 removes 234 pixels.
			m_SmallSize = new Size(this.Width - (this.ClientSize.Width - surfacePaintSelectionControl.Left), this.Height);
			this.Size = m_SmallSize;
		}

		private void SurfaceSelectForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel skips validation, and the Cancel button also has CausesValidation off, so an
			// invalid string never blocks cancelling.
			if(DialogResult != DialogResult.Cancel)
			{
				// Setting e.Cancel keeps the dialog open so the user can correct the string.
				if(SurfSelectionControl.ValidateSurfaceString() == false)
					e.Cancel = true;
			}
		}

		private void acceptButton_Click(object sender, System.EventArgs e)
		{
			// If Use For All was clicked but validation blocked the close, this reset makes a
			// later OK report OK rather than UseForAll.
			this.m_UseForAll = false;
		}
	}
}
