/*
 * Two chart dialogs live here. BaseSelectForm keeps one dialog position in a static field that all
 * instances share. Its constructor loads that position from the "Chart" app settings, and
 * RepositionForm clamps it to the screen under the mouse, applies it and saves it back.
 * EditSurfPaintForm is opened only through its static EditSurfacePainting method. That method
 * checks the user's rights for the procedure's chart status, fills the dialog from the procedure
 * container, and copies the edited surface paint flags back only if the dialog is accepted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Shared;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;
using Rallato.POAssist;
using Rallato.PORep;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Rallato.Controls;
using Rallato.Controls.Tx;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.Notation;

namespace Rallato.Chart.SelectForms
{
    #region BaseSelectForm

    /// <summary>
    /// Simple placeholder class to encasulate procedures and properties related to all Chart select forms.
    /// </summary>
    public class BaseSelectForm : Form
    {
        #region Initialization

        /// <summary>
        /// Loads the last stored dialog position, or centers on the mouse when none is stored.
        /// </summary>
        public BaseSelectForm()
        {
            // A stored coordinate of 0 means no position has been saved yet, which is why
            // RepositionForm never saves a 0.
            m_previousPos.X = (int)RegFuncs.GetAppSettingsInt("Chart", "SelectDlgXPos", 0);
            m_previousPos.Y = (int)RegFuncs.GetAppSettingsInt("Chart", "SelectDlgYPos", 0);

            // If either coordinate is unset, both are replaced, so a half-stored position is never
            // used.
            if (0 == m_previousPos.X || 0 == m_previousPos.Y)
            {
                // This centres the form on the cursor using the form's current size;
                // RepositionForm clamps the result later if it falls off screen.
                m_previousPos.X = Cursor.Position.X - this.Width / 2;
                m_previousPos.Y = Cursor.Position.Y - this.Height / 2;
            }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// When called upon, this method will attempt to reposition the form to wherever the user
        /// opened the restoration customization form last.
        /// </summary>
        /// <param name="mousePos"></param>
        public void RepositionForm(Point mousePos)
        {
            // The stored position is checked against the working area of the screen under the
            // cursor, not the screen the form was on before.
            Screen screen = GetScreenMouseIsOn();
            bool moved = false;
            Point newPos = this.Location;
            Size oldSize = this.ClientSize;

            newPos.Y = m_previousPos.Y;

            // Each axis is clamped on its own. For example, with a working area bottom of 1040, a
            // form height of 300 and a stored Y of 900, 900 + 300 = 1200 passes the bottom, so Y
            // becomes 1040 - 300 - 1 = 739.
            if (newPos.Y < screen.WorkingArea.Top)
            {
                newPos.Y = screen.WorkingArea.Top;
                moved = true;
            }
            else if (newPos.Y + this.Height > screen.WorkingArea.Bottom)
            {
                newPos.Y = screen.WorkingArea.Bottom - this.Height - 1;
                moved = true;
            }

            newPos.X = m_previousPos.X;

            if (newPos.X < screen.WorkingArea.Left)
            {
                newPos.X = screen.WorkingArea.Left;
                moved = true;
            }
            else if (newPos.X + this.Width > screen.WorkingArea.Right)
            {
                newPos.X = screen.WorkingArea.Right - this.Width - 1;
                moved = true;
            }

            // If neither axis needed clamping, newPos already equals m_previousPos, so both
            // branches set the same location.
            if (moved)
                this.Location = newPos;
            else
                this.Location = m_previousPos;

            // This puts back the client size recorded on entry, after the location has changed.
            this.ClientSize = oldSize;

            // The applied location becomes the shared position for every later select form.
            m_previousPos = this.Location;
            // A coordinate of 0 is bumped to 1, because the constructor reads 0 as "nothing
            // stored" and would otherwise re-centre on the cursor.
            if (0 == m_previousPos.X)
                m_previousPos.X = 1;
            if (0 == m_previousPos.Y)
                m_previousPos.Y = 1;

            // The coordinates are cast to uint for the settings store and read back as ints in the
            // constructor.
            RegFuncs.WriteAppSettings("Chart", "SelectDlgXPos", (uint)m_previousPos.X);
            RegFuncs.WriteAppSettings("Chart", "SelectDlgYPos", (uint)m_previousPos.Y);
        }

        Screen GetScreenMouseIsOn()
        {
            //Get all the screens in the PC Hardware Configuration
            Screen[]    screens = Screen.AllScreens;
            //Mouse Position
            Point       mousePos;

            int mouseScreenCount;

            mousePos = Cursor.Position;
            //Iterate thru the screens on the hardware config to find the screen
            //in which the mouse pointer is in
            mouseScreenCount = 0;
            // Every screen is tested, and the last screen that contains the cursor wins. If no
            // screen contains it, index 0 is returned.
            for (int screenIdx = 0; screenIdx < screens.Length; screenIdx++) 
            {
                if(IsMouseOnScreen(screens[screenIdx], mousePos) == true) 
                {
                    mouseScreenCount = screenIdx;
                }
            }
            //Return the Screen that the mouse is in
            return screens[mouseScreenCount];
        }
        /// <summary>
        /// The left and top edges count as inside and the right and bottom edges do not, so a point
        /// on a shared border matches only one screen.
        /// </summary>
        private bool IsMouseOnScreen(Screen scr, Point mousePos) 
        {
            bool isMouseOnScreen = false;

            //Check if these conditions are true for a multi screen display
            //also means if the screen is set to the primary monitor
            //all the other screens has to not have any of these conditions
            if(mousePos.X >= scr.WorkingArea.Left) 
            {
                if(mousePos.X < scr.WorkingArea.Right) 
                {
                    if(mousePos.Y >= scr.WorkingArea.Top) 
                    {
                        if(mousePos.Y < scr.WorkingArea.Bottom) 
                        {
                            //This means the mouse is ON this screen
                            //therefore it returns true
                            isMouseOnScreen = true;
                        }
                    }
                }
            }

            return(isMouseOnScreen);
        }

        #endregion

        #region Member Variables
        
        // Member variables
        static Point                        m_previousPos;

        #endregion
    }

    #endregion


	public class EditSurfPaintForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton OkBtn;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private Infragistics.Win.Misc.UltraGroupBox ProcInfoGroupBox;
		private System.Windows.Forms.Label ToothNumLabel;
		private System.Windows.Forms.Label SurfaceStringTextBox;
		private System.Windows.Forms.Label DateLabel;
		private System.Windows.Forms.Label ToothNumTextBox;
		private Rallato.Controls.SurfacePaintSelection SurfPaintSelectionCtrl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private EditSurfPaintForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Returns OK only when the user holds the needed right and accepts the dialog. Denied
		/// rights and a cancelled dialog both return Cancel, and in those cases pc is left
		/// unchanged.
		/// </summary>
		internal static System.Windows.Forms.DialogResult EditSurfacePainting( Rallato.POAssist.Progress.Items.ProcedureContainer pc )
		{
			Rallato.Shared.Legacy.Password.EPermission permission;
			// Each group of chart statuses needs its own edit permission. Any status not listed
			// here, including plain treatment-plan statuses, falls to EditTreatmentPlan.
			switch( pc.ChartStatus )
			{
				case Rallato.PORep.EChartStatus.Existing:
				case Rallato.PORep.EChartStatus.ExistingOther:
					permission = Rallato.Shared.Legacy.Password.EPermission.EditExistingProcedures;
					break;
				case Rallato.PORep.EChartStatus.Completed:
				case Rallato.PORep.EChartStatus.CompletedOther:
				case Rallato.PORep.EChartStatus.CompletedInOffice:
					permission = Rallato.Shared.Legacy.Password.EPermission.EditCompletedProcedures;
					break;
				case Rallato.PORep.EChartStatus.Condition:
					permission = Rallato.Shared.Legacy.Password.EPermission.EditConditions;
					break;
				default:
					permission = Rallato.Shared.Legacy.Password.EPermission.EditTreatmentPlan;
					break;
			}

			if( Rallato.Shared.Legacy.Password.CheckRights( permission ) )
			{
				DateTime procDate = pc.Date;

				EditSurfPaintForm editSurfPaintForm = new EditSurfPaintForm();
				// These replace the designer's placeholder text with the procedure's tooth,
				// surface string and date (the time of day is dropped).
				editSurfPaintForm.ToothNumTextBox.Text = pc.ToothString;
				editSurfPaintForm.SurfaceStringTextBox.Text = pc.Surface;
				editSurfPaintForm.DateLabel.Text = procDate.Date.ToShortDateString();

				editSurfPaintForm.SurfPaintSelectionCtrl.SurfacePaintFlags = pc.SurfaceRestorationCustomizationFlags;
				// Only the first affected tooth decides whether pits can be painted; an incisor
				// turns pit selection off.
				if( Rallato.POAssist.Progress.Mouth.MouthFilter.IsIncisor( pc.AffectedTeeth[0] ) )
					editSurfPaintForm.SurfPaintSelectionCtrl.PitsSelectionEnabled = false;
				else
					editSurfPaintForm.SurfPaintSelectionCtrl.PitsSelectionEnabled = true;

				// Only the checkboxes for surfaces named in the procedure's surface string are
				// enabled.
				editSurfPaintForm.SurfPaintSelectionCtrl.EnableCheckBoxes( GetSurfaces(pc.Surface) );

				// Any result other than Cancel, including OK from the OK button or the Enter key,
				// counts as accepted.
				if( DialogResult.Cancel != editSurfPaintForm.ShowDialog() )
				{
					pc.SurfaceRestorationCustomizationFlags = editSurfPaintForm.SurfPaintSelectionCtrl.SurfacePaintFlags;
					return DialogResult.OK;
				}
			}

			return DialogResult.Cancel;
		}

		/// <summary>
		/// Builds the flags one character at a time, ignoring case. For example, "mod" gives Mesial
		/// | Entire | Distal, and "BL" gives Facial | Lingual.
		/// </summary>
		private static Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags GetSurfaces( string surfaces )
		{
			// An empty string leaves this as None, so no surface checkbox is enabled.
			Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags enabled = Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.None;

			char[] enabledChars = surfaces.ToCharArray();
			foreach( char ch in enabledChars )
			{
				// Letters that match no case are skipped. Repeated letters do no harm because
				// flags are combined with OR.
				switch( Char.ToUpper( ch ) )
				{
					case 'M':
					{
						enabled |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.Mesial;
						break;
					}
					case 'I':
					case 'O':
					{
						enabled |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.Entire;
						break;
					}
					case 'D':
					{
						enabled |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.Distal;
						break;
					}
					case 'L':
					{
						enabled |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.Lingual;
						break;
					}
					// B and F both map to the Facial flag.
					case 'B':
					case 'F':
					{
						enabled |= Rallato.Controls.SurfacePaintSelection.SelectedSurfacesFlags.Facial;
						break;
					}
				}
			}

			return enabled;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when disposing is true are the designer components released; the base form is
			// disposed either way.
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
			this.SurfPaintSelectionCtrl = new Rallato.Controls.SurfacePaintSelection();
			this.OkBtn = new Infragistics.Win.Misc.UltraButton();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.ProcInfoGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.ToothNumLabel = new System.Windows.Forms.Label();
			this.SurfaceStringTextBox = new System.Windows.Forms.Label();
			this.DateLabel = new System.Windows.Forms.Label();
			this.ToothNumTextBox = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ProcInfoGroupBox)).BeginInit();
			this.ProcInfoGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// SurfPaintSelectionCtrl
			// 
			this.SurfPaintSelectionCtrl.Location = new System.Drawing.Point(8, 72);
			this.SurfPaintSelectionCtrl.Name = "SurfPaintSelectionCtrl";
			this.SurfPaintSelectionCtrl.PitsSelectionEnabled = true;
			this.SurfPaintSelectionCtrl.Size = new System.Drawing.Size(232, 184);
			this.SurfPaintSelectionCtrl.SurfacePaintFlags = Rallato.PORep.Progress.SurfaceRestorationFlags.None;
			this.SurfPaintSelectionCtrl.TabIndex = 0;
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(88, 264);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "OK";
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(165, 264);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Cancel";
			// 
			// ProcInfoGroupBox
			// 
			this.ProcInfoGroupBox.Controls.Add(this.ToothNumLabel);
			this.ProcInfoGroupBox.Controls.Add(this.SurfaceStringTextBox);
			this.ProcInfoGroupBox.Controls.Add(this.DateLabel);
			this.ProcInfoGroupBox.Controls.Add(this.ToothNumTextBox);
			this.ProcInfoGroupBox.Location = new System.Drawing.Point(8, 8);
			this.ProcInfoGroupBox.Name = "ProcInfoGroupBox";
			this.ProcInfoGroupBox.Size = new System.Drawing.Size(232, 56);
			this.ProcInfoGroupBox.SupportThemes = false;
			this.ProcInfoGroupBox.TabIndex = 2;
			this.ProcInfoGroupBox.Text = "Procedure Information";
			// 
			// ToothNumLabel
			// 
			this.ToothNumLabel.Location = new System.Drawing.Point(8, 24);
			this.ToothNumLabel.Name = "ToothNumLabel";
			this.ToothNumLabel.Size = new System.Drawing.Size(32, 16);
			this.ToothNumLabel.TabIndex = 0;
			this.ToothNumLabel.Text = "Th#";
			// 
			// SurfaceStringTextBox
			// 
			this.SurfaceStringTextBox.Location = new System.Drawing.Point(72, 24);
			this.SurfaceStringTextBox.Name = "SurfaceStringTextBox";
			this.SurfaceStringTextBox.Size = new System.Drawing.Size(64, 16);
			this.SurfaceStringTextBox.TabIndex = 0;
			this.SurfaceStringTextBox.Text = "MODLF";
			this.SurfaceStringTextBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DateLabel
			// 
			this.DateLabel.Location = new System.Drawing.Point(144, 24);
			this.DateLabel.Name = "DateLabel";
			this.DateLabel.Size = new System.Drawing.Size(80, 16);
			this.DateLabel.TabIndex = 0;
			this.DateLabel.Text = "99/99/9999";
			this.DateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ToothNumTextBox
			// 
			this.ToothNumTextBox.Location = new System.Drawing.Point(40, 24);
			this.ToothNumTextBox.Name = "ToothNumTextBox";
			this.ToothNumTextBox.Size = new System.Drawing.Size(24, 16);
			this.ToothNumTextBox.TabIndex = 0;
			this.ToothNumTextBox.Text = "2";
			// 
			// EditSurfPaintForm
			// 
			this.AcceptButton = this.OkBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(248, 294);
			this.ControlBox = false;
			this.Controls.Add(this.ProcInfoGroupBox);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.SurfPaintSelectionCtrl);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "EditSurfPaintForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit Surface Painting";
			((System.ComponentModel.ISupportInitialize)(this.ProcInfoGroupBox)).EndInit();
			this.ProcInfoGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
