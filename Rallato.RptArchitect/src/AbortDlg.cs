using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Shared.Nondb;

namespace Rallato.RptArchitect
{
	internal class AbortDlg : System.Windows.Forms.Form
	{
		private const int TIMER_INTERVAL = 50;	// miliseconds
		private double m_dblOpacityIncrement = 0.05, m_dblOpacityDecrement = 0.08;
		private string m_sStatus;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Panel pnlStatus;
		private System.Windows.Forms.Button btnAbort;
		private System.Drawing.Rectangle m_rProgress;
		private System.Windows.Forms.Label lblTitle;
		private bool m_bFirstLaunch;
		private bool m_dialogReset;
		private System.DateTime m_dtStart;
		private bool m_bDTSet;
		private System.Windows.Forms.Timer timer1;
		private int m_iActualTicks;
		private int m_numberOfCycles;
		private int m_currentCycle;
		private int m_previousCycle;
		private System.Windows.Forms.Label lblPercentRemaining;
		private bool m_UserAborted;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		// NumberOfCycles - value used to vary progress
		// title - allows the caller to change the title of the dialog
		public AbortDlg(int NumberOfCycles, string title)
		{
			// Required designer code
			InitializeComponent();

			// Set the title bar text
			lblTitle.Text = title;

			// Check Number Of Cycles
			m_numberOfCycles = NumberOfCycles;
			// Keeps the divisor in timer1_Tick above zero.
			if (m_numberOfCycles < 1)
				m_numberOfCycles = 1;
			
			m_currentCycle = 0;
			
			// A Variable to keep track of previous cycle
			m_previousCycle = 0;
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
			this.components = new System.ComponentModel.Container();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pnlStatus = new System.Windows.Forms.Panel();
			this.lblPercentRemaining = new System.Windows.Forms.Label();
			this.btnAbort = new System.Windows.Forms.Button();
			this.lblTitle = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			//
			// lblStatus
			//
			this.lblStatus.Location = new System.Drawing.Point(8, 56);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(272, 16);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "Status";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// pnlStatus
			//
			this.pnlStatus.BackColor = System.Drawing.Color.Transparent;
			this.pnlStatus.Location = new System.Drawing.Point(8, 80);
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new System.Drawing.Size(272, 24);
			this.pnlStatus.TabIndex = 1;
			this.pnlStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlStatus_Paint);
			//
			// lblPercentRemaining
			//
			this.lblPercentRemaining.Location = new System.Drawing.Point(8, 112);
			this.lblPercentRemaining.Name = "lblPercentRemaining";
			this.lblPercentRemaining.Size = new System.Drawing.Size(272, 16);
			this.lblPercentRemaining.TabIndex = 2;
			this.lblPercentRemaining.Text = "Percent Remaining";
			this.lblPercentRemaining.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// btnAbort
			//
			this.btnAbort.Location = new System.Drawing.Point(104, 144);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(75, 23);
			this.btnAbort.TabIndex = 3;
			this.btnAbort.Text = "Abort";
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			//
			// lblTitle
			//
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(8, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(272, 23);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.Text = "Title";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// timer1
			//
			this.timer1.Interval = (int)AbortDlg.TIMER_INTERVAL;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			//
			// AbortDlg
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 184);
			this.ControlBox = false;
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.lblPercentRemaining);
			this.Controls.Add(this.pnlStatus);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AbortDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Processing Report";
			this.Load += new System.EventHandler(this.AbortDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private delegate void UpdateTextDelegate( string pText );
		private delegate void UpdateCyclesDelegate( int pCycles );

		public void ResetAbortDlg( int NumberOfCycles, string title )
		{
			// Allow one thread (say, the GUI thread) to reset/update this dialog when it was created by the other thread (the report thread)
			if( this.InvokeRequired )
			{
				// BeginInvoke queues these updates onto the thread that owns the dialog.
				UpdateTextDelegate ud = new UpdateTextDelegate( this.UpdateText );
				
				// Update the title bar text
				this.BeginInvoke( ud, new Object[] { title } );

				UpdateCyclesDelegate uc = new UpdateCyclesDelegate( this.UpdateNumberOfCycles );

				// Check Number Of Cycles
				this.BeginInvoke( uc, new Object[] { NumberOfCycles } );
			}

			// Reset States
			m_currentCycle = 0;
			m_previousCycle = 0;
			// Makes the next paint that draws no progress clear the panel.
			m_dialogReset = true;

			m_rProgress.Width = 1;
			m_rProgress.Height = 1;
			this.pnlStatus.Invalidate(this.pnlStatus.ClientRectangle);
		}

		private void UpdateText( string pText )
		{
			// Set the title bar text
			lblTitle.Text = pText;
		}

		private void UpdateNumberOfCycles( int cycles )
		{
			// Check Number Of Cycles
			m_numberOfCycles = cycles;
			if( m_numberOfCycles < 1 )
				m_numberOfCycles = 1;
		}

		public void RunAbourtDlg( )
		{
			this.Opacity = 0.0d;
			timer1.Interval = TIMER_INTERVAL;
			
			// Startup the status timer
			timer1.Start( );
			
			m_currentCycle = 0;
			// A Variable to keep track of previous cycle
			m_previousCycle = 0;
			
			m_UserAborted = false;

			// Blocks this thread in a message loop until the form closes.
			Application.Run( this );
		}

		private void pnlStatus_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if ( m_bFirstLaunch == false && e.ClipRectangle.Width > 0 && m_iActualTicks > 1 )
			{
				// LinearGradientBrush rejects a rectangle with zero width or height.
				if ( m_rProgress.Width < 1)
				{
					m_rProgress.Width = 1;
				}
				if ( m_rProgress.Height < 1)
				{
					m_rProgress.Height = 1;
				}
				LinearGradientBrush gb = new LinearGradientBrush( m_rProgress, Color.FromArgb( 100, 100, 100 ), Color.FromArgb( 150, 150, 255 ), LinearGradientMode.Horizontal );
				e.Graphics.FillRectangle( gb, m_rProgress );

			}
			else if ( m_dialogReset == true )
			{
				SolidBrush sb = new SolidBrush( pnlStatus.BackColor );
				e.Graphics.FillRectangle( sb, pnlStatus.ClientRectangle );
				m_dialogReset = false;
			}
		}

		/// <summary>
		/// UpdateStatus only stores the text; the label is set here on the dialog's thread.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Update the status text
			lblStatus.Text = m_sStatus;
			
			// A positive increment means fading in: at 0.05 per 50 ms tick, the dialog reaches
			// full opacity after about 20 ticks (1 s). Progress ticks are counted only in this
			// phase.
			if( m_dblOpacityIncrement > 0.0d ) 
			{
				m_iActualTicks += 1; // passes 50 ms
				if( Opacity < 1.0d )
				{
					Opacity += m_dblOpacityIncrement;
				}
			}
			else
			{
				// Fading out already?
				if (Opacity > 0.0d) 
				{
					// After CloseDialog the increment is negative (-0.08), so this fades out. From
					// 1.0 that takes about 13 ticks (650 ms) before Close ends Application.Run.
					Opacity += m_dblOpacityIncrement;
				}
				else 
				{
					// Otherwise close the form.
					Close( );
				}
			}

			if( m_bFirstLaunch == false )
			{
				// For example, 3 of 10 cycles gives 0.3, so on a 272-pixel panel iW is 81 and the
				// label reads "30 Percent Complete". The ratio is clamped because UpdateStatus may
				// be called more times than NumberOfCycles.
				double conversionRatio = (double)m_currentCycle/(double)m_numberOfCycles;
				if( conversionRatio > 1.0 )
					conversionRatio = 1.0;

				// Redraw only the part that has been updated
				int iW = (int)Math.Floor( (pnlStatus.ClientRectangle.Width)*conversionRatio );
				int iH = pnlStatus.ClientRectangle.Height;
				int iX = pnlStatus.ClientRectangle.X;
				int iY = pnlStatus.ClientRectangle.Y;
				// With no cycles done the width is 0, so nothing is invalidated and the label
				// keeps its text.
				if ( iW > 0 && iH > 0 )
				{
					m_rProgress = new Rectangle( iX, iY, iW, iH );
					pnlStatus.Invalidate( m_rProgress );

					// change the label Percent Remaining to Percent Complete
					lblPercentRemaining.Text = String.Format("{0} Percent Complete", (int)(conversionRatio * 100));
				}
			}
		}

		private double ElapsedMilliSeconds()
		{
			TimeSpan ts = System.DateTime.Now - m_dtStart;
			return ts.TotalMilliseconds;

		}

		private void btnAbort_Click(object sender, System.EventArgs e)
		{
			Close( );
			// sets the User Aborted flag, so that the ProcessCycleEvent will 
			// return an Abort value
			m_UserAborted = true;
		}

		public bool UserAborted( )
		{
			return m_UserAborted;

		}

		public void UpdateStatus( string status )
		{
			m_sStatus = status;
			if ( !m_bDTSet )
			{
				m_bDTSet = true;
				m_dtStart = System.DateTime.Now;
			}

			// increment the current cycle
			m_currentCycle++;
		}
		
		public void CloseDialog()
		{
			// Negating the increment hands closing to the timer, which fades out and then closes
			// on the dialog's own thread.
			m_dblOpacityIncrement = -m_dblOpacityDecrement;
		}

		private void AbortDlg_Load(object sender, System.EventArgs e)
		{
			this.BringToFront();
		}
	}

	public class AbortDialog : IAbortDlg
	{
		private AbortDlg m_abortDlg;
		private System.Threading.Thread m_dialogThread;

		public AbortDialog( ) { }

		public void RunAbortDialog( int NumberOfCycles, string title )
		{
			m_abortDlg = new AbortDlg( NumberOfCycles, title );
			// The dialog runs its own message loop on an STA background thread, so it does not
			// keep the process alive.
			System.Threading.Thread myThread = new System.Threading.Thread( new System.Threading.ThreadStart(m_abortDlg.RunAbourtDlg) );
			myThread.IsBackground = true;
			myThread.ApartmentState = System.Threading.ApartmentState.STA;
			myThread.Start( );
			m_dialogThread = myThread;
		}

		// IAbortDlg methods
		public void UpdateStatus( string status )
		{
			// RunAbortDialog must be called first; m_abortDlg is null until then.
			m_abortDlg.UpdateStatus( status );
		}
		
		public void CloseDialog( )
		{
			m_abortDlg.CloseDialog( );
			// Wait until the dialog has faded out and its message loop has ended, so the caller's
			// next window is not opened while a second thread still reads the window system's
			// events (under Mono both threads share one X connection and the caller can hang).
			if( m_dialogThread != null )
				m_dialogThread.Join( );
		}

		public bool UserAborted( )
		{
			return m_abortDlg.UserAborted( );
		}

		public void ResetAbortDlg( int NumberOfCycles, string title )
		{
			m_abortDlg.ResetAbortDlg( NumberOfCycles, title );
		}
	}
}
