using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace Rallato.crPrint
{
	/// <summary>
	/// Raised when the user picks another printer in the preview: the report is rebuilt for that
	/// printer and handed back through InternalReport.
	/// </summary>
	public delegate void RebuildReport(string printerName);

	/// <summary>
	/// Preview and print window of a Crystal report: the report is given its data set here, shown
	/// in a report viewer, and printed on the printer chosen in the window.
	/// </summary>
	public class PrintPreviewDlg : Form
	{
		private readonly DataSet m_dataSet;
		private ReportClass m_report;
		private readonly CrystalReportViewer m_viewer = new CrystalReportViewer();
		private readonly ComboBox m_printerCombo = new ComboBox();
		private readonly Button m_printButton = new Button();
		private readonly Button m_closeButton = new Button();
		private bool m_filling;

		public event RebuildReport OnRebuildReport;

		public PrintPreviewDlg(DataSet dataSet, ReportClass report)
		{
			m_dataSet = dataSet;
			Text = "Print Preview";
			Size = new Size(800, 600);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;

			Panel top = new Panel();
			top.Dock = DockStyle.Top;
			top.Height = 32;
			m_printerCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_printerCombo.SetBounds(8, 5, 300, 21);
			m_printButton.Text = "Print";
			m_printButton.SetBounds(316, 4, 75, 23);
			m_closeButton.Text = "Close";
			m_closeButton.SetBounds(396, 4, 75, 23);
			m_closeButton.DialogResult = DialogResult.Cancel;
			top.Controls.AddRange(new Control[] { m_printerCombo, m_printButton, m_closeButton });
			m_viewer.Dock = DockStyle.Fill;
			Controls.Add(m_viewer);
			Controls.Add(top);
			CancelButton = m_closeButton;

			m_printButton.Click += delegate { PrintToPrinter(1, 0, 1); DialogResult = DialogResult.OK; };
			m_printerCombo.SelectedIndexChanged += delegate
			{
				if (!m_filling && OnRebuildReport != null && m_printerCombo.SelectedItem != null)
					OnRebuildReport((string)m_printerCombo.SelectedItem);
			};

			InternalReport = report;
		}

		/// <summary>
		/// The report shown and printed; setting it gives it the data set and shows it.
		/// </summary>
		public ReportClass InternalReport
		{
			get { return m_report; }
			set
			{
				m_report = value;
				if (m_report == null)
					return;
				if (m_dataSet != null)
					m_report.SetDataSource(m_dataSet);
				m_viewer.ReportSource = m_report;
				FillPrinters();
			}
		}

		private void FillPrinters()
		{
			m_filling = true;
			m_printerCombo.Items.Clear();
			foreach (string printer in PrinterSettings.InstalledPrinters)
				m_printerCombo.Items.Add(printer);
			string current = m_report.PrintOptions.PrinterName;
			if (!string.IsNullOrEmpty(current) && !m_printerCombo.Items.Contains(current))
				m_printerCombo.Items.Add(current);
			m_printerCombo.SelectedItem = current;
			m_filling = false;
		}

		/// <summary>
		/// Shows the report in the window (same as ShowDialog).
		/// </summary>
		public void PreviewReport()
		{
			ShowDialog();
		}

		/// <summary>
		/// Prints the report on its printer without showing the window.
		/// </summary>
		/// <param name="showPrintDialog">Non-zero: let the user pick printer and copies first.</param>
		/// <param name="collated">Non-zero: collate the copies.</param>
		/// <param name="copies">Number of copies; 0 prints one.</param>
		public void PrintToPrinter(int showPrintDialog, int collated, int copies)
		{
			if (showPrintDialog != 0)
			{
				using (PrintDialog dlg = new PrintDialog())
				{
					dlg.PrinterSettings.PrinterName = m_report.PrintOptions.PrinterName;
					if (dlg.ShowDialog(this) != DialogResult.OK)
						return;
					if (dlg.PrinterSettings.PrinterName != m_report.PrintOptions.PrinterName && OnRebuildReport != null)
						OnRebuildReport(dlg.PrinterSettings.PrinterName);
					copies = dlg.PrinterSettings.Copies;
				}
			}
			m_report.PrintToPrinter(Math.Max(1, copies), collated != 0, 0, 0);
		}
	}
}
