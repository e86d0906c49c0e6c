/*
 * Turns a patient's filtered progress items into a ProgNotesDataset and prints them with the
 * ProgNotesReport layout. RunReport fills the data set, sets the report up for the chart printer
 * and hands both to a PrintPreviewDlg, which shows a preview or prints directly. While the dialog
 * is open, its OnRebuildReport event makes a new report for a newly chosen printer over the same
 * data set. Whatever report m_report holds when RunReport ends is closed.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Ink;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.ReportBase;
using Rallato.Shared.Nondb;
using Rallato.crPrint;

namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// The data of the progress-notes report (ProgNotesReport): the patient header, one row per
	/// progress item the filter and the date range let through, and which of the dialog's columns
	/// (its progress-notes column list) are printed.
	/// </summary>
	public class ProgNotesDataset : ReportDataSet
	{
		public ProgNotesDataset() : base("ProgNotesDataset")
		{
			AddTable("ReportData", "Date, DateRange, HideSSN:bool, HideChartNum:bool, HideBirthdate:bool");
			AddTable("PatientData", "PatName, Birthdate, ChartNum, SSNumber");
			AddTable("ProgressNotes", "Date, ToothString, Surface, ProcCode, ProviderId, Description, StatusString, Amount, Note");
			AddTable("DisplayColumnData", "ShowDate:bool, ShowToothString:bool, ShowSurface:bool, ShowProcCode:bool, " +
				"ShowProviderId:bool, ShowDescription:bool, ShowStatusString:bool, ShowAmount:bool");
		}
	}

	/// <summary>
	/// The progress-notes report, over ProgNotesDataset.
	/// </summary>
	public class ProgNotesReport : ReportClass
	{
		public override string ResourceName
		{
			get { return "ProgNotesReport.rpt"; }
			set { }
		}
	}

	/// <summary>
	/// Prints a patient's progress notes as chosen in the chart print dialog: the filtered items,
	/// limited to the dialog's date range when it is checked, previewed or sent to the chart
	/// printer.
	/// </summary>
	public class ProgNotesBiz
	{
		private ProgNotesDataset m_dataset;
		private ProgNotesReport m_report;
		private PrintPreviewDlg m_printDlg;
		/// <summary>
		/// RunReport returns this value: Undefined if it fails before the choice is made, otherwise
		/// Preview or Direct. A rebuild during the preview sets it to Direct.
		/// </summary>
		private EPrintStatus m_printStatus = EPrintStatus.Undefined;

		public EPrintStatus RunReport(Patient pat, ProgressFilter pf, PrintPatientChart patientChartDlg, Ink notationsInk)
		{
			m_printStatus = EPrintStatus.Undefined;
			try
			{
				FillDataset(pat, pf, patientChartDlg);

				m_report = new ProgNotesReport();
				// Uses the chart printer setting, or the default printer when that setting is
				// empty.
				string printer = RegFuncs.GetAppSettingsString("CHART", "Printer", "");
				if (printer == "")
					printer = new PrinterSettings().PrinterName;
				m_report.PrintOptions.PrinterName = printer;
				CRFontChanger.Launch(m_report);

				m_printDlg = new PrintPreviewDlg(m_dataset, m_report);
				m_printDlg.OnRebuildReport += new RebuildReport(m_printDlg_OnRebuildReport);
				if (patientChartDlg.PrintPreview)
				{
					m_printStatus = EPrintStatus.Preview;
					m_printDlg.ShowDialog();
				}
				else
				{
					m_printStatus = EPrintStatus.Direct;
					m_printDlg.PrintToPrinter(0, 0, 0);
				}
				// The removal works by delegate equality (same method, same target), so the
				// handler is detached even though a new delegate object is made here.
				m_printDlg.OnRebuildReport -= new RebuildReport(m_printDlg_OnRebuildReport);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// Runs on success and on failure. After a rebuild, m_report holds the latest
				// report, so that one is the report closed.
				if (m_report != null)
				{
					m_report.Close();
					m_report = null;
				}
			}
			return m_printStatus;
		}

		private void FillDataset(Patient pat, ProgressFilter pf, PrintPatientChart dlg)
		{
			m_dataset = new ProgNotesDataset();

			DataRow reportRow = m_dataset.Tables["ReportData"].NewRow();
			reportRow["Date"] = Utilities.GetDateString(DateTime.Today);
			reportRow["DateRange"] = dlg.DateRangeChecked
				? Utilities.GetDateString(dlg.DateFrom) + " - " + Utilities.GetDateString(dlg.DateTo) : "";
			reportRow["HideSSN"] = dlg.HidePatSSN;
			reportRow["HideChartNum"] = dlg.HidePatChartNum;
			reportRow["HideBirthdate"] = dlg.HidePatBirthdate;
			m_dataset.Tables["ReportData"].Rows.Add(reportRow);

			DataRow patRow = m_dataset.Tables["PatientData"].NewRow();
			patRow["PatName"] = pat.Name_FML;
			patRow["Birthdate"] = Utilities.GetDateString(pat.BirthDay);
			patRow["ChartNum"] = pat.ChartNumber;
			patRow["SSNumber"] = pat.SSN;
			m_dataset.Tables["PatientData"].Rows.Add(patRow);

			DataTable notes = m_dataset.Tables["ProgressNotes"];
			foreach (IProgressItemContainer item in pf.FilteredData)
			{
				// Only the date parts are compared and both ends are inclusive. With a range of
				// 3/1 to 3/5, an item at 3/5 16:30 is kept and one on 3/6 is skipped.
				if (dlg.DateRangeChecked && (item.Date.Date < dlg.DateFrom.Date || item.Date.Date > dlg.DateTo.Date))
					continue;

				DataRow row = notes.NewRow();
				row["Date"] = Utilities.GetDateString(item.Date);
				row["ProviderId"] = item.ProviderId;
				row["Note"] = item.Note;
				// Items that are not procedures leave tooth, surface, code, description, amount
				// and status as DBNull, and they keep their note whatever ViewProcedureNotes says.
				ProcedureContainer pc = item as ProcedureContainer;
				if (pc != null)
				{
					row["ToothString"] = pc.ToothString;
					row["Surface"] = pc.Surface;
					row["ProcCode"] = pc.ProcedureCode.ADACode;
					row["Description"] = pc.ProcedureCode.Description;
					// the status and amount as the progress-notes grid shows them
					ProgressNotesDisplayItem shown = new ProgressNotesDisplayItem(pc, pat);
					row["Amount"] = shown.Amount;
					row["StatusString"] = shown.StatusString;
					if (!dlg.ViewProcedureNotes)
						row["Note"] = "";
				}
				notes.Rows.Add(row);
			}

			// A column prints unless the user unchose it in the dialog.
			DataTable display = m_dataset.Tables["DisplayColumnData"];
			DataRow showRow = display.NewRow();
			// Every Show column starts false, so no cell is left DBNull and a column with no
			// matching element in the list stays hidden.
			foreach (DataColumn c in display.Columns)
				showRow[c] = false;
			foreach (DUGMetaDataElement element in dlg.ProgNotesMetaData)
			{
				// For example, an element named ProcCode sets ShowProcCode, and a name with no
				// Show column here is skipped. The column prints when the element's Hide flag is
				// clear.
				string show = "Show" + element.DataColumnName;
				if (display.Columns.Contains(show))
					showRow[show] = (element.ColumnState & EDefaultColumnState.Hide) == 0;
			}
			display.Rows.Add(showRow);
		}

		private void m_printDlg_OnRebuildReport(string printerName)
		{
			// Does nothing until RunReport has made a dialog and a data set. Otherwise it closes
			// the earlier report, then builds a new one for the chosen printer, binds it to the
			// same data set and puts it in the dialog.
			if (m_printDlg == null || m_dataset == null)
				return;
			if (m_report != null)
				m_report.Close();
			m_report = new ProgNotesReport();
			m_report.PrintOptions.PrinterName = printerName;
			CRFontChanger.Launch(m_report);
			m_report.SetDataSource(m_dataset);
			m_printDlg.InternalReport = m_report;
			m_printStatus = EPrintStatus.Direct;
		}
	}
}
