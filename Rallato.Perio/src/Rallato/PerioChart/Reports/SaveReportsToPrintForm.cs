namespace Rallato.PerioChart.Reports
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Rallato.Perio.Common;
	using Rallato.Controls;

	/// <summary>
	/// Summary description for SaveReportsToPrintForm.
	/// </summary>
	public class SaveReportsToPrintForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label ReportsLbl;
		private System.Windows.Forms.ListBox ReportsLB;
		private System.Windows.Forms.Label ReportsNameLbl;
		private System.Windows.Forms.TextBox ReportsNameTB;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;

		private IReportOptionList m_ReportOptionList = null;
		private IReportOption m_NewReportOptions = null;		
		private System.ComponentModel.Container components;

		#region Constructor

		public SaveReportsToPrintForm()
		{
			InitializeComponent();
		}

		#endregion

		#region IDispose

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveReportsToPrintForm));
			this.ReportsLbl = new System.Windows.Forms.Label();
			this.ReportsLB = new System.Windows.Forms.ListBox();
			this.ReportsNameLbl = new System.Windows.Forms.Label();
			this.ReportsNameTB = new System.Windows.Forms.TextBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ReportsLbl
			// 
			this.ReportsLbl.Location = new System.Drawing.Point(8, 8);
			this.ReportsLbl.Name = "ReportsLbl";
			this.ReportsLbl.TabIndex = 0;
			this.ReportsLbl.Text = "&Reports:";
			// 
			// ReportsLB
			// 
			this.ReportsLB.Location = new System.Drawing.Point(8, 32);
			this.ReportsLB.Name = "ReportsLB";
			this.ReportsLB.Size = new System.Drawing.Size(272, 173);
			this.ReportsLB.TabIndex = 1;
			// 
			// ReportsNameLbl
			// 
			this.ReportsNameLbl.Location = new System.Drawing.Point(8, 224);
			this.ReportsNameLbl.Name = "ReportsNameLbl";
			this.ReportsNameLbl.TabIndex = 2;
			this.ReportsNameLbl.Text = "Reports &Name:";
			// 
			// ReportsNameTB
			// 
			this.ReportsNameTB.Location = new System.Drawing.Point(8, 248);
			this.ReportsNameTB.Name = "ReportsNameTB";
			this.ReportsNameTB.Size = new System.Drawing.Size(272, 20);
			this.ReportsNameTB.TabIndex = 3;
			this.ReportsNameTB.Text = "";
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(120, 288);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.TabIndex = 4;
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(208, 288);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Cancel";
			// 
			// SaveReportsToPrintForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 334);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.ReportsNameTB);
			this.Controls.Add(this.ReportsNameLbl);
			this.Controls.Add(this.ReportsLB);
			this.Controls.Add(this.ReportsLbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SaveReportsToPrintForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save Reports to Print";
			this.ResumeLayout(false);

		}
		#endregion

		#region Utility Methods 
		/// <summary>
		/// 
		/// </summary>
		/// <param name="a_ReportOptionList"></param>
		public void InjectReportOptionList( IReportOptionList a_ReportOptionList )
		{
			// Call this before the form is shown. The list box of existing names is filled from
			// this list now and is not refreshed later.
			this.m_ReportOptionList = a_ReportOptionList;	// save it
			this.PopulateReports();
		}

		/// <summary>
		/// copy from outside
		/// </summary>
		public IReportOption NewReportOptions
		{
			get
			{
				return this.m_NewReportOptions;
			}

			// This overwrites the name box with OptionName, so whichever of this and ReportName is
			// set last decides the name shown.
			set
			{
				m_NewReportOptions = value;

				if( m_NewReportOptions != null )
					ReportsNameTB.Text = m_NewReportOptions.OptionName;
			}
		}

		#endregion

		#region Private Utility Methods 
		private void PopulateReports()
		{
			if( this.m_ReportOptionList != null )
			{
				string[] strReports = this.m_ReportOptionList.GetReportOptionNames();
				ReportsLB.BeginUpdate();
				try
				{
					this.ReportsLB.Items.Clear();
					for( int i = 0; i < strReports.Length; i++ )
						ReportsLB.Items.Add( strReports[i] );
				}
				finally
				{
					ReportsLB.EndUpdate();
				}
			}
		}

		#endregion

		#region Event Handler Methods 

		/// <summary>
		/// OKBtn carries DialogResult.OK, so the form closes with OK after this handler on every
		/// path except a blank name, including a No answer.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			if( ReportsNameTB.Text != string.Empty )
			{
				// check if the reportname is already existed
				// if so ask user if he wants to overwrite it
				// no matter the answer is no or yes
				// leave the editing mode
				// if it's yes overwrite the option
				// if it's no don't save

				// if it's new option, add the option anyway (no need to ask)
				if( ReportsLB.Items.IndexOf( ReportsNameTB.Text ) > -1 )
				{
					// Existence is an exact, case-sensitive string match against the names listed
					// when the form opened.
					if( RallatoMessageBox.Show( "Overwrite previous saved value? (Yes / No)", "Confirm", MessageBoxButtons.YesNo ) == DialogResult.Yes )
					{
						// The typed name replaces OptionName before Update, so the stored set
						// carries the name chosen here.
						this.m_NewReportOptions.OptionName = ReportsNameTB.Text;
						this.m_ReportOptionList.Update( this.m_NewReportOptions );
					}
					else
						ReportsNameTB.Focus();
				}
				else
				{
					this.m_NewReportOptions.OptionName = ReportsNameTB.Text;
					this.m_ReportOptionList.Add( this.m_NewReportOptions );
				}
			}
			else
			{
				RallatoMessageBox.Show( "Report print option name can't be blank", "Confirm", MessageBoxButtons.OK );
				this.DialogResult = DialogResult.None;
				ReportsNameTB.Focus();
			}
		}

		#endregion

		#region public properties

		/// <summary>
		/// retrieve and set the report name in the textbox
		/// </summary>
		public string ReportName
		{
			get
			{
				return ReportsNameTB.Text;
			}

			set
			{
				ReportsNameTB.Text = value;
			}
		}
		#endregion
	}
}
