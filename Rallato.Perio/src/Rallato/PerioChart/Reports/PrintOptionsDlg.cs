/*
 * Presents named sets of report print options as check boxes, so the user can choose letters,
 * charts and extra options and save them back under a name. Letters and charts are stored as bit
 * flags in which list item i stands for the value 1 << i, so the array order, the list order and
 * the flag order must agree. Any user change goes through CheckModified, which sets m_IsModified
 * and adds " (modified)" to the shown name. Print and the save dialog then write that state back
 * to the injected list. InjectAppSettings should run before InjectReportOptionList so that the
 * last used report name can be restored.
 */
namespace Rallato.PerioChart.Reports
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Rallato.Perio.Common;
	using Rallato.Controls;

	public class PrintOptionsDlg : System.Windows.Forms.Form
	{
		#region Options
		/// <summary>
		/// Order is significant: index i is read and written as the Letters value 1 &lt;&lt; i, so
		/// "Patient File" at index 1 maps to 2 and the last entry maps to 128.
		/// </summary>
		public static readonly string[] LetterStrings = new string[] {
			"Insurance Consultant",
			"Patient File",
			"Patient Initial",
			"Patient Progress",
			"Patient Completion",
			"Referring DentistInitial",
			"Referring DentistProgress",
			"Referring DentistCompletion"
		};

		/// <summary>
		/// Index i maps to the Charts value 1 &lt;&lt; i, so "Graphic Chart" maps to 4 and all four
		/// checked give 15.
		/// </summary>
		public static readonly string[] ChartStrings = new string[] {
			"Data Chart",
			"Pocket Depths Only",
			"Graphic Chart",
			"Combined Graphic & Data Chart"
		};

		public System.Windows.Forms.Label SelectReportsLbl;
		public System.Windows.Forms.CheckedListBox LettersCLB;
		public System.Windows.Forms.ComboBox SelectReportCB;
		public System.Windows.Forms.Label LettersLbl;
		public System.Windows.Forms.CheckBox LettersALLCB;
		public System.Windows.Forms.Button SaveReportsBtn;
		public System.Windows.Forms.CheckBox ChartsAllCB;
		public System.Windows.Forms.CheckBox CoverPageCB;
		public System.Windows.Forms.Button CancelBtn;
		public System.Windows.Forms.Button PrintBtn;
		public System.Windows.Forms.CheckedListBox ChartsCLB;
		/// <summary>
		/// not for public use
		/// </summary>
		public bool SuppressLetterCheck = false;
		/// <summary>
		/// not for public use
		/// </summary>
		public bool SuppressChartCheck = false;
		public System.Windows.Forms.CheckBox PrintLetterAutomaticallyCB;

		/// <summary>
		/// not for public use
		/// </summary>
		public IReportOptionList m_ReportOptionList;
		/// <summary>
		/// not for public use
		/// </summary>
		public IReportOption m_CurrentOptions;
		/// <summary>
		/// not for public use
		/// </summary>
		public IAppSettings m_AppSettings;
		/// <summary>
		/// not for public use
		/// </summary>
		public bool m_IsModified = false;
		/// <summary>
		/// not for public use
		/// </summary>
		public bool m_InInject = false;
		public System.Windows.Forms.CheckBox PrintPreviewCB;
		public System.Windows.Forms.Label ChartsLbl;

		private System.ComponentModel.Container components;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor for a standalone mode
		/// </summary>
		public PrintOptionsDlg()
		{
			// Must run first, because it creates the list boxes that the loops below fill.
			InitializeComponent();

			//
			// populate letters
			//
			LettersCLB.Items.Clear();
			// Items are added in array order so that a list index lines up with its flag bit.
			for( int i = 0; i < LetterStrings.Length; i++ )
				LettersCLB.Items.Add( LetterStrings[i] );

			//
			// populate charts
			//
			ChartsCLB.Items.Clear();
			for( int i = 0; i < ChartStrings.Length; i++ )
				ChartsCLB.Items.Add( ChartStrings[i] );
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintOptionsDlg));
			this.SelectReportsLbl = new System.Windows.Forms.Label();
			this.LettersCLB = new System.Windows.Forms.CheckedListBox();
			this.SelectReportCB = new System.Windows.Forms.ComboBox();
			this.LettersLbl = new System.Windows.Forms.Label();
			this.LettersALLCB = new System.Windows.Forms.CheckBox();
			this.PrintLetterAutomaticallyCB = new System.Windows.Forms.CheckBox();
			this.SaveReportsBtn = new System.Windows.Forms.Button();
			this.ChartsLbl = new System.Windows.Forms.Label();
			this.ChartsCLB = new System.Windows.Forms.CheckedListBox();
			this.ChartsAllCB = new System.Windows.Forms.CheckBox();
			this.CoverPageCB = new System.Windows.Forms.CheckBox();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.PrintBtn = new System.Windows.Forms.Button();
			this.PrintPreviewCB = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// SelectReportsLbl
			// 
			this.SelectReportsLbl.Location = new System.Drawing.Point(8, 8);
			this.SelectReportsLbl.Name = "SelectReportsLbl";
			this.SelectReportsLbl.Size = new System.Drawing.Size(200, 23);
			this.SelectReportsLbl.TabIndex = 0;
			this.SelectReportsLbl.Text = "Select &Report to Print:";
			// 
			// LettersCLB
			// 
			this.LettersCLB.CheckOnClick = true;
			this.LettersCLB.Location = new System.Drawing.Point(8, 104);
			this.LettersCLB.Name = "LettersCLB";
			this.LettersCLB.Size = new System.Drawing.Size(200, 139);
			this.LettersCLB.TabIndex = 4;
			this.LettersCLB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LettersCLB_MouseUp);
			// 
			// SelectReportCB
			// 
			this.SelectReportCB.Location = new System.Drawing.Point(8, 32);
			this.SelectReportCB.Name = "SelectReportCB";
			this.SelectReportCB.Size = new System.Drawing.Size(200, 21);
			this.SelectReportCB.Sorted = true;
			this.SelectReportCB.TabIndex = 1;
			this.SelectReportCB.SelectedIndexChanged += new System.EventHandler(this.SelectReportCB_SelectedIndexChanged);
			// 
			// LettersLbl
			// 
			this.LettersLbl.Location = new System.Drawing.Point(8, 80);
			this.LettersLbl.Name = "LettersLbl";
			this.LettersLbl.Size = new System.Drawing.Size(200, 23);
			this.LettersLbl.TabIndex = 3;
			this.LettersLbl.Text = "&Letters";
			// 
			// LettersALLCB
			// 
			this.LettersALLCB.Location = new System.Drawing.Point(8, 256);
			this.LettersALLCB.Name = "LettersALLCB";
			this.LettersALLCB.Size = new System.Drawing.Size(200, 24);
			this.LettersALLCB.TabIndex = 5;
			this.LettersALLCB.Text = "All";
			this.LettersALLCB.Click += new System.EventHandler(this.LettersALLCB_Click);
			// 
			// PrintLetterAutomaticallyCB
			// 
			this.PrintLetterAutomaticallyCB.Location = new System.Drawing.Point(8, 280);
			this.PrintLetterAutomaticallyCB.Name = "PrintLetterAutomaticallyCB";
			this.PrintLetterAutomaticallyCB.Size = new System.Drawing.Size(200, 24);
			this.PrintLetterAutomaticallyCB.TabIndex = 6;
			this.PrintLetterAutomaticallyCB.Text = "&Print Letters Automatically";
			this.PrintLetterAutomaticallyCB.CheckedChanged += new System.EventHandler(this.PrintLetterAutomaticallyCB_CheckedChanged);
			// 
			// SaveReportsBtn
			// 
			this.SaveReportsBtn.Location = new System.Drawing.Point(250, 32);
			this.SaveReportsBtn.Name = "SaveReportsBtn";
			this.SaveReportsBtn.Size = new System.Drawing.Size(150, 23);
			this.SaveReportsBtn.TabIndex = 2;
			this.SaveReportsBtn.Text = "&Save Reports to Print ...";
			this.SaveReportsBtn.Click += new System.EventHandler(this.SaveReportsBtn_Click);
			// 
			// ChartsLbl
			// 
			this.ChartsLbl.Location = new System.Drawing.Point(250, 80);
			this.ChartsLbl.Name = "ChartsLbl";
			this.ChartsLbl.Size = new System.Drawing.Size(200, 23);
			this.ChartsLbl.TabIndex = 7;
			this.ChartsLbl.Text = "&Charts";
			// 
			// ChartsCLB
			// 
			this.ChartsCLB.CheckOnClick = true;
			this.ChartsCLB.Location = new System.Drawing.Point(250, 104);
			this.ChartsCLB.Name = "ChartsCLB";
			this.ChartsCLB.Size = new System.Drawing.Size(200, 139);
			this.ChartsCLB.TabIndex = 8;
			this.ChartsCLB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartsCLB_MouseUp);
			// 
			// ChartsAllCB
			// 
			this.ChartsAllCB.Location = new System.Drawing.Point(250, 256);
			this.ChartsAllCB.Name = "ChartsAllCB";
			this.ChartsAllCB.Size = new System.Drawing.Size(200, 24);
			this.ChartsAllCB.TabIndex = 9;
			this.ChartsAllCB.Text = "All";
			this.ChartsAllCB.Click += new System.EventHandler(this.ChartsAllCB_Click);
			// 
			// CoverPageCB
			// 
			this.CoverPageCB.Location = new System.Drawing.Point(250, 280);
			this.CoverPageCB.Name = "CoverPageCB";
			this.CoverPageCB.Size = new System.Drawing.Size(200, 24);
			this.CoverPageCB.TabIndex = 10;
			this.CoverPageCB.Text = "Cover Page";
			this.CoverPageCB.CheckedChanged += new System.EventHandler(this.CoverPageCB_CheckedChanged);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(376, 352);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 12;
			this.CancelBtn.Text = "Cancel";
			// 
			// PrintBtn
			// 
			this.PrintBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.PrintBtn.Location = new System.Drawing.Point(288, 352);
			this.PrintBtn.Name = "PrintBtn";
			this.PrintBtn.TabIndex = 11;
			this.PrintBtn.Text = "Print";
			this.PrintBtn.Click += new System.EventHandler(this.PrintBtn_Click);
			// 
			// PrintPreviewCB
			// 
			this.PrintPreviewCB.Location = new System.Drawing.Point(250, 304);
			this.PrintPreviewCB.Name = "PrintPreviewCB";
			this.PrintPreviewCB.Size = new System.Drawing.Size(200, 24);
			this.PrintPreviewCB.TabIndex = 13;
			this.PrintPreviewCB.Text = "Print Preview";
			this.PrintPreviewCB.CheckedChanged += new System.EventHandler(this.PrintPreviewCB_CheckedChanged);
			// 
			// PrintOptionsDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(467, 380);
			this.Controls.Add(this.PrintPreviewCB);
			this.Controls.Add(this.PrintBtn);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.CoverPageCB);
			this.Controls.Add(this.ChartsAllCB);
			this.Controls.Add(this.ChartsCLB);
			this.Controls.Add(this.ChartsLbl);
			this.Controls.Add(this.SaveReportsBtn);
			this.Controls.Add(this.PrintLetterAutomaticallyCB);
			this.Controls.Add(this.LettersALLCB);
			this.Controls.Add(this.LettersLbl);
			this.Controls.Add(this.SelectReportCB);
			this.Controls.Add(this.LettersCLB);
			this.Controls.Add(this.SelectReportsLbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(475, 400);
			this.Name = "PrintOptionsDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print Perio Exams";
			this.ResumeLayout(false);

		}
		#endregion

		#region Misc Methods

		/// <summary>
		/// Sets every item to the same state inside BeginUpdate/EndUpdate; the finally block ends
		/// the update even if setting a state throws.
		/// </summary>
		public void ResetCheckStatus( CheckedListBox clb, bool check )
		{
			clb.BeginUpdate();
			try
			{
				for( int i = 0; i < clb.Items.Count; i++ )
				{
					if( check )
						clb.SetItemCheckState( i, CheckState.Checked );
					else
						clb.SetItemCheckState( i, CheckState.Unchecked );
				}
			}
			finally
			{
				clb.EndUpdate();
			}
		}


		/// <summary>
		/// Stops at the first item that is not Checked, so an Indeterminate item counts as
		/// unchecked; an empty list returns true.
		/// </summary>
		public bool AllItemsChecked( CheckedListBox clb )
		{
			bool bAllChecked = true;
			int i = 0;
			while( bAllChecked && i < clb.Items.Count )
			{
				if( clb.GetItemCheckState( i ) == CheckState.Checked ) 
					i++;
				else
					bAllChecked = false;
			}

			return bAllChecked;
		}

		/// <summary>
		/// Marks the options modified, then makes every letter match the All box;
		/// SuppressLetterCheck stays raised meanwhile so the MouseUp handler won't recompute the
		/// All box in between.
		/// </summary>
		public void LettersALLCB_Click(object sender, System.EventArgs e)
		{
			CheckModified();

			SuppressLetterCheck = true;
			try
			{
				ResetCheckStatus( LettersCLB, LettersALLCB.Checked );
			}
			finally
			{
				SuppressLetterCheck = false;
			}
		}

		public void ChartsAllCB_Click(object sender, System.EventArgs e)
		{
			CheckModified();

			SuppressChartCheck = true;
			try
			{
				ResetCheckStatus( ChartsCLB, ChartsAllCB.Checked );
			}
			finally
			{
				SuppressChartCheck = false;
			}
		}

		/// <summary>
		/// After a click, recomputes the All box from the current item states, so it is ticked only
		/// when every chart is checked.
		/// </summary>
		public void ChartsCLB_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CheckModified();

			if( ! SuppressChartCheck )
				ChartsAllCB.Checked = AllItemsChecked( ChartsCLB );
		}

		public void LettersCLB_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CheckModified();

			if( ! SuppressLetterCheck )
				LettersALLCB.Checked = AllItemsChecked( LettersCLB );
		}

		#endregion

		#region Utility methods

		/// <summary>
		/// While m_InInject is true CheckModified does nothing, so check box changes caused by
		/// selecting the restored name do not count as user edits.
		/// </summary>
		public void InjectReportOptionList( IReportOptionList a_ReportOptionList )
		{
			this.m_InInject = true;
			try
			{
				this.m_ReportOptionList = a_ReportOptionList;
				
				PopulateSelectReportCB();	// populate

				// select the last selected one
				if( this.m_AppSettings != null )
					this.SelectReportCB.Text = this.m_AppSettings.GetLastReportOption();
				else
					this.SelectReportCB.Text = "Default";
			}
			finally
			{
				this.m_InInject = false;
			}
		}
		public void InjectAppSettings( IAppSettings a_AppSettings )
		{
			this.m_InInject = true;
			try
			{
				this.m_AppSettings = a_AppSettings;
			}
			finally
			{
				this.m_InInject = false;
			}
		}
		public void InjectCurrentOptions( IReportOption a_CurrentOptions )
		{
			this.m_InInject = true;
			try
			{
				this.m_CurrentOptions = a_CurrentOptions;	// save a copy
			}
			finally
			{
				this.m_InInject = false;
			}
		}

		/// <summary>
		/// A null list leaves the combo unchanged; the combo is Sorted, so names show
		/// alphabetically whatever order the list returns.
		/// </summary>
		public void PopulateSelectReportCB( )
		{
			if( this.m_ReportOptionList != null )
			{
				SelectReportCB.Items.Clear();

				string[] strOptions = this.m_ReportOptionList.GetReportOptionNames();
				for( int i = 0; i < strOptions.Length; i++ )
					this.SelectReportCB.Items.Add( strOptions[i] );
			}
		}

		/// <summary>
		/// An unknown name or a missing list changes nothing. The text and the flag are reset only
		/// after the populate calls, because those calls can fire CheckedChanged, which appends "
		/// (modified)" and sets m_IsModified.
		/// </summary>
		public void RefreshReportOption( string reportOptionName )
		{
			if( this.m_ReportOptionList != null )
			{
				IReportOption reportOption = m_ReportOptionList.GetReport( reportOptionName );
				if( reportOption != null )
				{
					RefreshReportOption( reportOption );

					this.SelectReportCB.Text = reportOptionName;
					this.m_IsModified = false;
				}
			}
		}

		/// <summary>
		/// Copies all three groups of stored options onto the screen controls.
		/// </summary>
		public void RefreshReportOption( IReportOption reportOption )
		{
			PopulateLettersWithChecks( reportOption );
			PopulateChartsWithChecks( reportOption );
			PopulateOtherOptionsWithChecks( reportOption );
		}

		/// <summary>
		/// Walks the letters with a doubling flag: index 0 tests 1, index 3 tests 8. The All box is
		/// set after the suppressed block, from the final states.
		/// </summary>
		public void PopulateLettersWithChecks( IReportOption reportOption )
		{
			SuppressLetterCheck = true;
			try
			{
				int nLetter = 1;
				for( int i = 0; i < LetterStrings.Length; i++ )
				{
					if( reportOption.GetLetter( (Letters)nLetter ) )
						this.LettersCLB.SetItemCheckState( i, CheckState.Checked );
					else
						this.LettersCLB.SetItemCheckState( i, CheckState.Unchecked );
					nLetter <<= 1;
				}
			}
			finally
			{
				SuppressLetterCheck = false;
			}

			this.LettersALLCB.Checked = AllItemsChecked( LettersCLB );
		}

		/// <summary>
		/// Inverse of PopulateLettersWithChecks: with items 0 and 2 checked the result is 1 | 4 =
		/// 5; none checked gives 0.
		/// </summary>
		public int GetLetterOptions()
		{	// using flag value. First flag is 1 (not 0). they will be bitwise ORed to form the final one
			int nLetterOption = 0;

			int nLetter = 1;
			for( int i = 0; i < LetterStrings.Length; i++ )
			{
				if( this.LettersCLB.GetItemCheckState( i ) == CheckState.Checked )
					nLetterOption |= nLetter;
				nLetter <<= 1;
			}

			return nLetterOption;
		}

		/// <summary>
		/// Same bit walk as the letters, over four charts with flags 1, 2, 4 and 8.
		/// </summary>
		public void PopulateChartsWithChecks( IReportOption reportOption )
		{
			SuppressChartCheck = true;
			try
			{
				int nChart = 1;
				for( int i = 0; i < ChartStrings.Length; i++ )
				{
					if( reportOption.GetChart( (Charts)nChart ) )
						this.ChartsCLB.SetItemCheckState( i, CheckState.Checked );
					else
						this.ChartsCLB.SetItemCheckState( i, CheckState.Unchecked );
					nChart <<= 1;
				}
			}
			finally
			{
				SuppressChartCheck = false;
			}

			this.ChartsAllCB.Checked = AllItemsChecked( ChartsCLB );
		}

		/// <summary>
		/// With "Data Chart" and "Graphic Chart" checked this returns 1 | 4 = 5.
		/// </summary>
		public int GetChartOptions()
		{	// using flag value. First flag is 1 (not 0). they will be bitwise ORed to form the final one
			int nChartOption = 0;

			int nChart = 1;
			for( int i = 0; i < ChartStrings.Length; i++ )
			{
				if( this.ChartsCLB.GetItemCheckState( i ) == CheckState.Checked )
					nChartOption |= nChart;
				nChart <<= 1;
			}

			return nChartOption;
		}

		/// <summary>
		/// Each assignment that changes a box raises its CheckedChanged handler, which calls
		/// CheckModified.
		/// </summary>
		public void PopulateOtherOptionsWithChecks( IReportOption reportOption )
		{
			this.PrintLetterAutomaticallyCB.Checked = reportOption.GetOtherOptions( OtherOptions.PrintLetter );
			this.CoverPageCB.Checked = reportOption.GetOtherOptions( OtherOptions.CoverPage );
			this.PrintPreviewCB.Checked = reportOption.GetOtherOptions( OtherOptions.PrintPreview );
		}
		/// <summary>
		/// ORs the enum values of the ticked boxes; none ticked gives 0.
		/// </summary>
		public int GetOtherOptions()
		{	// using flag value. First flag is 1 (not 0). they will be bitwise ORed to form the final one
			int nOtherOptions = 0;

			if( this.PrintLetterAutomaticallyCB.Checked )
				nOtherOptions |= (int)OtherOptions.PrintLetter;
			if( this.CoverPageCB.Checked )
				nOtherOptions |= (int)OtherOptions.CoverPage;
			if( this.PrintPreviewCB.Checked )
				nOtherOptions |= (int)OtherOptions.PrintPreview;

			return nOtherOptions;
		}

		#endregion

		#region Event methods - UI

		/// <summary>
		/// SelectedIndex is -1 when the text matches no item, which leaves the screen as it is.
		/// </summary>
		public void SelectReportCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( SelectReportCB.SelectedIndex != -1 )
			{
				RefreshReportOption( (string)SelectReportCB.Items[SelectReportCB.SelectedIndex] );
				m_IsModified = false;
			}
		}

		/// <summary>
		/// Runs before the form closes with OK. The lookup uses the combo text exactly as shown,
		/// including any " (modified)" suffix, and GetCurrentOptions stores that same text as
		/// OptionName. For a name not in the list, the screen state is written into
		/// m_CurrentOptions, which is added.
		/// </summary>
		public void PrintBtn_Click(object sender, System.EventArgs e)
		{
			if( this.m_IsModified && SelectReportCB.Text != string.Empty )
			{	// if report is modified and report name is not empty update it
				IReportOption reportOption = m_ReportOptionList[SelectReportCB.Text];
				if( reportOption == null )
				{	// it is not existed add new one
					GetCurrentOptions( m_CurrentOptions );
					m_ReportOptionList.Add( m_CurrentOptions );
				}
				else
				{	// it is existed, update it
					GetCurrentOptions( reportOption );
					m_ReportOptionList.Update( reportOption );
				}
			}

			// The last used name is saved whether or not anything was modified.
			if( SelectReportCB.Text != string.Empty && this.m_AppSettings != null )
				this.m_AppSettings.SetLastReportOption( SelectReportCB.Text );	// save it
		}

		/// <summary>
		/// Acts only on the first change after a load, and never during an Inject call; the suffix
		/// is appended only if it is not already present.
		/// </summary>
		public void CheckModified()
		{
			if( ! this.m_IsModified )
			{
				if( ! m_InInject )
				{
					this.m_IsModified = true;
					if( SelectReportCB.Text.IndexOf( "(modified)" ) == -1 )
						SelectReportCB.Text = SelectReportCB.Text + " (modified)";
				}
			}
		}

		/// <summary>
		/// Any change to the box counts as an edit.
		/// </summary>
		public void PrintLetterAutomaticallyCB_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckModified();
		}

		public void CoverPageCB_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckModified();		}
		
		/// <summary>
		/// Writes the current screen state into m_CurrentOptions and passes it to the save dialog.
		/// On OK the names are reloaded and the saved name is reselected, which clears
		/// m_IsModified. That dialog also returns OK when the user declines to overwrite, and then
		/// the stored options for that name are reloaded onto the screen.
		/// </summary>
		public void SaveReportsBtn_Click(object sender, System.EventArgs e)
		{
			SaveReportsToPrintForm dlg = new SaveReportsToPrintForm();

			// if the report is modified, enter save report mode
			// if it's not modified, pop up message box and do nothing
			if( m_IsModified )
			{
				dlg.InjectReportOptionList( m_ReportOptionList );
				dlg.ReportName = SelectReportCB.Text;
			
				GetCurrentOptions( m_CurrentOptions );
				dlg.NewReportOptions = m_CurrentOptions;

				if( dlg.ShowDialog() == DialogResult.OK )
				{
					
					// repopulate dropdown box
					this.PopulateSelectReportCB();
					
					// select it
					RefreshReportOption( dlg.ReportName );
				}
			}
			else
				RallatoMessageBox.Show( "The report option is already saved", "Information",  MessageBoxButtons.OK );
		}

		/// <summary>
		/// Read from the options in Screen
		/// </summary>
		/// <param name="reportOption"></param>
		public void GetCurrentOptions( IReportOption reportOption )
		{
			// Overwrites the given object in place, so a caller passing m_CurrentOptions or a
			// stored entry sees it changed.
			reportOption.OptionName = SelectReportCB.Text;
			reportOption.Letters = GetLetterOptions();
			reportOption.Charts = GetChartOptions();
			reportOption.OtherOptions = GetOtherOptions();
		}

		/// <summary>
		/// Event handler for when the print preview check box is clicked
		/// </summary>
		/// <param name="sender">C# boiler plate sender object</param>
		/// <param name="e">C# boiler plate event object</param>
		public void PrintPreviewCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// Any change to the box counts as an edit.
			CheckModified();
		}

		#endregion

	}
}
