/*
 * Builds and prints a patient chart report through a Crystal report. RunReport chooses a printer
 * and fills a typed dataset with provider, patient, procedure, display-flag and legend-colour
 * rows. It then resizes report objects for the hidden money columns and either opens a preview
 * dialog or prints directly. While the dialog is open it can ask for a rebuild on another printer,
 * which creates a fresh report over the same dataset. The other methods read the patient, filter
 * and chart dialog that RunReport stores in fields, so RunReport must set them first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing.Printing;
using Microsoft.Ink;

using Rallato.Guestimate;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.Common;
using Rallato.Shared;
using Rallato.Shared.Nondb;
using Rallato.Shared.Settings;
using Rallato.Shared.Settings.Chart;
using Rallato.Shared.Forms;
using Rallato.Chart.Engine2D;
using Rallato.crPrint;

using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress.Items;
// using Rallato.POAssist.Progress.Types; -- no type of that namespace is used here, and the tree has none

namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// Business layer for chart report
	/// </summary>
	public class ChartReportBiz
	{
		/// <summary>
		/// Built once per RunReport and kept so the rebuild handler can bind a new report to the
		/// same rows.
		/// </summary>
		private ChartReportDataset	m_chartReportDataset;
		// internal tables
		private DataTable							m_procedureDataTable;		
		private DataTable							m_patientDataTable;
		private DataTable							m_reportDataTable;
		private DataTable							m_displayColumnDataTable;
		private DataTable							m_colorDataTable;
		//gauge
		private Rallato.Guestimate.InsuranceEstimator insuranceEstimatior;
		// variables
		PrintPreviewDlg								m_printDlg = null;
		ChartReport										m_report = null;
		PrintPatientChart							m_patientChartDlg = null;
		Patient												m_pat = null;
		//  graphical chart image
		Bitmap												m_chartBitmap;
		byte[]												m_bitmapData;
		ProgressFilter								m_pFilter = null;
		/// <summary>
		/// Value returned by RunReport; the preview branch, the direct-print branch and the rebuild
		/// handler each set it.
		/// </summary>
		EPrintStatus									m_printStatus = EPrintStatus.Undefined;
		Ink m_notationsInk;

		public ChartReportBiz() { }

		/// <summary>
		/// Returns Preview if the dialog was shown, or Direct for a direct print or any rebuild
		/// during preview. It stays Undefined if an exception is raised before either branch runs,
		/// because the catch only shows a message.
		/// </summary>
		public EPrintStatus RunReport(Patient pat, ProgressFilter pf, PrintPatientChart patientChartDlg, Ink notationsInk)
		{
			try
			{       	
				// Reset first so a status left by an earlier run on this instance is never
				// returned.
				m_printStatus = EPrintStatus.Undefined;
				m_patientChartDlg = patientChartDlg;        
				m_pat = pat; 
				m_pFilter = pf;       	
				m_notationsInk = notationsInk;
       
				m_report = new ChartReport();

				// set the printer to the correct printer for charting information
				string printer = RegFuncs.GetAppSettingsString ( "CHART", "Printer", "" );
				// Printer fallback order: the CHART/Printer setting, then the default printer of a
				// new PrintDocument, then the first installed printer if that default name is
				// empty.
				if ( printer == "" )
				{
					PrintDocument pd = new PrintDocument();
					printer = pd.PrinterSettings.PrinterName;

					// If the printer we retrieve from the global settings is not available,
					// Get the first printer.
					if ( printer == "" && PrinterSettings.InstalledPrinters.Count > 0 )
						printer = PrinterSettings.InstalledPrinters[ 0 ];
				}

				m_report.PrintOptions.PrinterName = printer;        
       
				// FillChartReportDataset catches its own exceptions, so a failure there shows a
				// message and RunReport carries on with a partly filled dataset.
				FillChartReportDataset();

				// changing font...
				CRFontChanger.Launch ( m_report );

				// move columns...
				MoveColumns( m_report );
				// Font and column changes are made to m_report before the dialog receives it
				// together with the dataset.
				m_printDlg = new PrintPreviewDlg(m_chartReportDataset, m_report);
				// Subscribed only while the dialog is in use. Removing it with a new delegate
				// works because delegates compare equal by target and method. If an exception
				// occurs earlier, the removal is skipped.
				m_printDlg.OnRebuildReport += new RebuildReport(m_printDlg_OnRebuildReport);
       	
				if (m_patientChartDlg.PrintPreview)
				{
					m_printStatus = EPrintStatus.Preview;
					m_printDlg.ShowDialog();
				}
				else
				{
					m_printStatus = EPrintStatus.Direct;
					// print directly to printer specified in Crystal Report Print Status
					// 0: no UI, 0: no collating, minCopies
					m_printDlg.PrintToPrinter ( 0, 0, 0 );
				}
				m_printDlg.OnRebuildReport -= new RebuildReport(m_printDlg_OnRebuildReport);
			}
			catch (Exception e)
			{
				string msg = e.ToString();
				string caption = "error";
				MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				// Closes whichever report m_report holds at this point, including one that
				// m_printDlg_OnRebuildReport created in place of the first.
				if (m_report != null)
				{
					m_report.Close();
					m_report = null;
				}
			}

			return m_printStatus;
		}

		/// <summary>
		/// Rows are added in this order: ReportData, PatientData, ProcedureData, DisplayColumnData,
		/// then ColorLegend. The report row is added to its table early, and its Show/Hide flags
		/// are set later through the same DataRow reference.
		/// </summary>
		private void FillChartReportDataset()
		{
			try
			{      	
				// init the chart report dataset ..
				m_chartReportDataset = new ChartReportDataset();        
				// caching ReportDta..
				m_reportDataTable = m_chartReportDataset.Tables["ReportData"];

				// set report data..
				DataRow reportRow = m_reportDataTable.NewRow();
				reportRow["Date"] = Utilities.GetDateString(DateTime.Today);
				reportRow["Provider"] = m_pat.PrimaryProvider.Name_FML; 
				reportRow["Phone"] = m_pat.PrimaryProvider.Phone;
				reportRow["Address1"] = m_pat.PrimaryProvider.Street;
				reportRow["Address2"] = m_pat.PrimaryProvider.Street2;
				// Example: City "Austin", State "TX", Zip "78701" gives "Austin, TX 78701". An
				// empty city, or an empty state and zip together, drops the comma, so City ""
				// gives " TX 78701".
				if ( (m_pat.PrimaryProvider.City.Length < 1) || (m_pat.PrimaryProvider.State.Length < 1 && m_pat.PrimaryProvider.Zip.Length < 1) )
				{
					reportRow["CityStateZip"] = string.Format ( "{0} {1} {2}", m_pat.PrimaryProvider.City, 
																													m_pat.PrimaryProvider.State, 
																													m_pat.PrimaryProvider.Zip );
				}
				else
				{
					reportRow["CityStateZip"] = string.Format ( "{0}, {1} {2}", m_pat.PrimaryProvider.City, 
																													m_pat.PrimaryProvider.State, 
																													m_pat.PrimaryProvider.Zip );
				}

				if (m_patientChartDlg.IncludeGraphicChart)
				{
					// GetChartImage catches its own errors. If it fails after the bitmap is
					// allocated, the blank bitmap is still embedded. If no bitmap was ever
					// assigned, the next line throws and this method's catch shows the message.
					GetChartImage();
          
					// This array's contents are never used; its type is what sets byte[] as the
					// target of ImageConverter.ConvertTo below. Both branches replace it with a
					// new array.
					m_bitmapData = new byte[m_chartBitmap.Width * m_chartBitmap.Height];
					if (m_notationsInk != null) {
						// Ink object exists, overlay it on application image:
						RallatoInk rallatoInk = new RallatoInk(m_notationsInk, m_chartBitmap);
						// With notations present, the bytes come from RallatoInk's overlay of the
						// ink onto the chart bitmap.
						m_bitmapData = rallatoInk.GetOverlayImageBytes(true);
					} else {
						// No notations ink, use normal application image:
						ImageConverter converter = new ImageConverter();
						m_bitmapData = (byte[])converter.ConvertTo(m_chartBitmap, m_bitmapData.GetType());
					}
		        
					reportRow["Image"] = m_bitmapData;
				}
				m_reportDataTable.Rows.Add(reportRow);
        
				// fill in the PatientData table
				// caching PatientData..
				m_patientDataTable = m_chartReportDataset.Tables["PatientData"];
        
				DataRow patRow = m_patientDataTable.NewRow();
				patRow["PatName"] = m_pat.Name_FML;
				patRow["Birthdate"] = Utilities.GetDateString(m_pat.BirthDay);
				patRow["ChartNum"] = m_pat.ChartNumber;
				patRow["SSNumber"] = m_pat.SSN;        
				m_patientDataTable.Rows.Add(patRow);
        
				// prepare Gauge Calculator
				insuranceEstimatior = new InsuranceEstimator ( m_pat.PatientId );
        
				// caching ProcedureData
				m_procedureDataTable = m_chartReportDataset.Tables["ProcedureData"];
          
				// fill in the ProcedureData: 
				// if both unchecked, don't show any
				// if TODAY is checked, only show if Completed today with done status..
				// if NEED is checked, only show EStat_TreatPlan procedures..
				{
					DateTime today = DateTime.Today;  
					// Only ProcedureContainer items from the caller's filtered list can become
					// rows; every other item type is skipped.
					foreach (IProgressItemContainer item in m_pFilter.FilteredData)
					{
						if (item is ProcedureContainer)
						{
							ProcedureContainer pc = (ProcedureContainer)item;                      
							bool isSameDate = VerifyDateTime.IsSameDate(pc.Date, today);

							// A row is added for completed work dated today when today's work is
							// requested, or for treatment-plan items when the plan is requested.
							// With neither option set, no rows are added and ShowProcedures ends
							// up false.
							if ((pc.ChartStatus == EChartStatus.Completed && m_patientChartDlg.PrintTodaysWork == true && isSameDate != false)
									|| (pc.ChartStatus == EChartStatus.TreatmentPlan && m_patientChartDlg.PrintTreatmentPlan))
							{
								// Patient portion is the amount minus both insurance estimates.
								// Example: Amount 100, primary 60, secondary 15 gives PatAmount
								// 25.
								decimal gauge = insuranceEstimatior.GetPrimaryInsEstimate ( pc.ProcedureId ) + insuranceEstimatior.GetSecondaryInsEstimate ( pc.ProcedureId );        
								DataRow procRow = m_procedureDataTable.NewRow();
								procRow["Tooth"] = pc.ToothString;
								procRow["Description"] = pc.ProcedureCode.Description;
								procRow["Amount"] = pc.Amount;
								procRow["PatAmount"] = pc.Amount - gauge;
								procRow["InsAmount"] = insuranceEstimatior.GetPrimaryInsEstimate ( pc.ProcedureId );
								procRow["SecInsAmount"] = insuranceEstimatior.GetSecondaryInsEstimate ( pc.ProcedureId );
								if (pc.ChartStatus == EChartStatus.TreatmentPlan)
									procRow["ProcType"] = "Treatment Plan Estimate";
								else
									procRow["ProcType"] = "Today's Completed Work";
								procRow["Surface"] = pc.Surface;
								procRow["Code"] = pc.ProcedureCode.ADACode;
								// This column stores the provider id, not a name.
								procRow["Provider"] = pc.ProviderId;
								m_procedureDataTable.Rows.Add(procRow);          
							}
						}
					}
				}
        
				// update the display column datatable and ReportData..
				reportRow["ShowImage"] = m_patientChartDlg.IncludeGraphicChart;
				reportRow["ShowLegend"] = m_patientChartDlg.IncludeLegend;
				// Inverted flag: totals are shown unless the dialog excludes estimates.
				reportRow["ShowTotals"] = !m_patientChartDlg.ExcludeEstimate;      
				reportRow["ShowProcedures"] = (m_procedureDataTable.Rows.Count > 0);
				reportRow["HideSSN"] = m_patientChartDlg.HidePatSSN;
				reportRow["HideChartNum"] = m_patientChartDlg.HidePatChartNum;
				reportRow["HideBirthdate"] = m_patientChartDlg.HidePatBirthdate;
       
				m_displayColumnDataTable = m_chartReportDataset.Tables["DisplayColumnData"];
				DataRow row = m_displayColumnDataTable.NewRow();
				row["ShowTooth"] = m_patientChartDlg.showTooth;
				// Description and ProcType are always shown; the other column flags follow the
				// dialog.
				row["ShowDescription"] = true;
				row["ShowAmount"] = m_patientChartDlg.showAmount;
				row["ShowPatAmount"] = m_patientChartDlg.showPatPortion;
				row["ShowInsAmount"] = m_patientChartDlg.showPrimaryIns;
				row["ShowSurface"] = m_patientChartDlg.showSurface;
				row["ShowCode"] = m_patientChartDlg.showProcCode;
				row["ShowProvider"] = m_patientChartDlg.showProvider;        
				row["ShowSecInsAmount"] = m_patientChartDlg.showSecondaryIns;
				row["ShowProcType"] = true;

				m_displayColumnDataTable.Rows.Add(row);
        
				// update legend
				ChangeLegendColor();
			}
			catch (Exception e)
			{
				string msg = e.ToString();
				string caption = "error";
				MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}


		/// <summary>
		/// Fixed object indexes in Section3, Section8 and Section9 locate the columns, so
		/// reordering objects in the report designer breaks this layout code. Both callers pass
		/// m_report, so reading sections through m_report and report.Section1 affects one report.
		/// </summary>
		private void MoveColumns( ChartReport report )
		{
			ReportObjects headerSection       = m_report.ReportDefinition.Sections["Section3"].ReportObjects;
			ReportObjects fieldSection        = m_report.ReportDefinition.Sections["Section8"].ReportObjects;
			ReportObjects fieldHeaderSection  = m_report.ReportDefinition.Sections["Section9"].ReportObjects;

			
			// Spacing added once for each hidden column, taken from the width of field object 12.
			int colWidthOffset = fieldSection[12].Width;
			// remove amount column if selected
			if ( !m_patientChartDlg.showAmount )
			{
				// Hiding a column widens the description header objects by the removed width plus
				// the spacing, so the row keeps its total width.
				headerSection[4].Width += headerSection[9].Width + colWidthOffset;
				fieldHeaderSection[0].Width += headerSection[9].Width + colWidthOffset;
			}

			// remove patient portion column if selected
			if ( !m_patientChartDlg.showPatPortion )
			{
				// Visible columns to the left of the removed one move right by the same amount.
				// Example: header width 1000 and spacing 100 widen the description by 1100 and
				// shift a visible amount column right by 1100.
				int remWidth = headerSection[7].Width + colWidthOffset;
				headerSection[4].Width += remWidth;
				fieldHeaderSection[0].Width += remWidth;
				if ( m_patientChartDlg.showAmount )
				{
					headerSection[6].Left += remWidth;
					fieldHeaderSection[1].Left += remWidth;
					fieldSection[6].Left += remWidth;
				}
			}

			// remove primary insurance column if selected
			if ( !m_patientChartDlg.showPrimaryIns )
			{				
				int remWidth = headerSection[8].Width + colWidthOffset;
				headerSection[4].Width += remWidth;
				fieldHeaderSection[0].Width += remWidth;
				if ( m_patientChartDlg.showAmount )
				{
					headerSection[6].Left += remWidth;
					fieldHeaderSection[1].Left += remWidth;
					fieldSection[6].Left += remWidth;
				}
				if ( m_patientChartDlg.showPatPortion )
				{
					headerSection[7].Left += remWidth;
					fieldHeaderSection[2].Left += remWidth;
					fieldSection[7].Left += remWidth;
				}				
			}

			// remove secondary insurance column if selected
			if ( !m_patientChartDlg.showSecondaryIns )
			{
				// Secondary insurance is the rightmost of these columns, so hiding it moves all
				// three other money columns if they are visible.
				int remWidth = headerSection[9].Width + colWidthOffset;
				headerSection[4].Width += remWidth;
				fieldHeaderSection[0].Width += remWidth;
				if ( m_patientChartDlg.showAmount )
				{
					headerSection[6].Left += remWidth;
					fieldHeaderSection[1].Left += remWidth;
					fieldSection[6].Left += remWidth;
				}
				if ( m_patientChartDlg.showPatPortion )
				{
					headerSection[7].Left += remWidth;
					fieldHeaderSection[2].Left += remWidth;
					fieldSection[7].Left += remWidth;
				}				
				if ( m_patientChartDlg.showPrimaryIns )
				{
					headerSection[8].Left += remWidth;
					fieldHeaderSection[3].Left += remWidth;
					fieldSection[8].Left += remWidth;
				}				
			}

			Section sectionHeader = report.Section1;
			// The page header height is scaled by the TopMargin factor and truncated to int.
			// Example: 1440 × 1.5 gives 2160.
			int newHeight = (int)(sectionHeader.Height * m_patientChartDlg.TopMargin);
			sectionHeader.Height = newHeight;
		}

		/// <summary>
		/// Runs only while a RunReport is in progress. It replaces the report with a new one on the
		/// chosen printer and reapplies the font and column changes to it. Because the report is
		/// fresh, the layout offsets are not applied twice.
		/// </summary>
		private void m_printDlg_OnRebuildReport(string printerName)
		{      
			if (m_printDlg != null && m_patientChartDlg != null && m_pat != null)
			{      
				// allow the report object to be cleaned later
				if (m_report != null)
				{
					// The old report is closed here, while the new one is left for RunReport's
					// finally block to close.
					m_report.Close();
				}
        
				m_report = new ChartReport();
				m_report.PrintOptions.PrinterName = printerName;
               
				// changing font...
				CRFontChanger.Launch ( m_report );
        
				// move columns...
				MoveColumns( m_report );
        
				m_report.SetDataSource(m_chartReportDataset);
				m_printDlg.InternalReport = m_report;
				// Any rebuild marks the run as Direct, even when it happens from the preview.
				m_printStatus = EPrintStatus.Direct;
			}
		}
    
		// grab the chart image
		public void GetChartImage()
		{
			try
			{
				IChartEngine chartCtrl = new Rallato2DTeethControl();
				int chartWidth = 2496; // 10.4" x 240 dpi = 2496
				int chartHeight = 1648; // 6.87" x 240 dpi = 1648
				m_chartBitmap = new Bitmap(chartWidth, chartHeight);

				// A separate filter over all of the patient's progress items feeds the picture.
				// Only treatment-plan visibility follows the dialog; every other category is
				// always drawn.
				ProgressFilter outProcFilter = new ProgressFilter(m_pat.Progress.Items);
				if (m_patientChartDlg.PrintTreatmentPlan == true)
				{
					outProcFilter.ViewTreatementPlan = true;             
				}        
				else
				{
					outProcFilter.ViewTreatementPlan = false;
				}
				outProcFilter.ViewCompletedWork = true;
				outProcFilter.ViewProgressNotes = true;
				outProcFilter.ViewExistingWork = true;
				outProcFilter.ViewExams = true;
				outProcFilter.ViewConditions = true;
				outProcFilter.ViewClinicalNotes = true;
				outProcFilter.ViewCompletedWork = true;

				// The chart engine draws whatever the mouth filter of this new filter holds,
				// independent of the caller's ProgressFilter.
				chartCtrl.Mouth = outProcFilter.MouthFilter;

				string toothStyleMode = m_patientChartDlg.TeethStyle;
				// The dialog value is compared with the localized "Same as Displayed" text. Any
				// other value is parsed case-insensitively as an EToothSets name; an unknown name
				// throws, a message is shown, and the bitmap stays blank.
				if (toothStyleMode != StringManager.GetString("Same as Displayed"))
				{
					EToothSets teethStyle = (EToothSets) Enum.Parse ( typeof (EToothSets), toothStyleMode, true );
					((Rallato2DTeethControl)chartCtrl).SetTeethImageSet ( teethStyle );
				}

				chartCtrl.PaintToBitmap( m_chartBitmap );
			}
			catch (Exception e)
			{
				string msg = e.ToString();
				string caption = "error";
				MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		// change the legend color..
		private void ChangeLegendColor()
		{
			// Fills the legend only when the graphic chart is included, adding one row with the
			// red, green and blue components, each 0–255, of five appearance colours.
			if (m_patientChartDlg.IncludeGraphicChart)
			{
				m_colorDataTable = m_chartReportDataset.Tables["ColorLegend"];
				DataRow colorRow = m_colorDataTable.NewRow();
				Color color;
          
				//TreatmentColor
				color = ChartAppearance.TreatmentPlanColor;
				colorRow["R_TxPlan"] = color.R;
				colorRow["G_TxPlan"] = color.G;
				colorRow["B_TxPlan"] = color.B;

				//CompletedColor;
				color = ChartAppearance.CompletedWorkColor;
				colorRow["R_Completed"] = color.R;
				colorRow["G_Completed"] = color.G;
				colorRow["B_Completed"] = color.B;
          
				//ConditionColor;
				color = ChartAppearance.ConditionColor;
				colorRow["R_Condition"] = color.R;
				colorRow["G_Condition"] = color.G;
				colorRow["B_Condition"] = color.B;
          
				//ExistWorkColor;
				color = ChartAppearance.ExistingWorkColor;
				colorRow["R_ExistThisProv"] = color.R;
				colorRow["G_ExistThisProv"] = color.G;
				colorRow["B_ExistThisProv"] = color.B;
          
				//ExistNotSameColor;
				color = ChartAppearance.ExistingOtherWorkColor;
				colorRow["R_ExistOtherProv"] = color.R;
				colorRow["G_ExistOtherProv"] = color.G;
				colorRow["B_ExistOtherProv"] = color.B;
          
				m_colorDataTable.Rows.Add(colorRow);
			}
		}
	}
}
