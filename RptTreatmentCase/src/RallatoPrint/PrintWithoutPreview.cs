using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.ReportViewControl;

namespace RallatoPrint
{
	/// <summary>
	/// Prints a report document without a preview: a small window says the report is printing,
	/// hands the document its data, prints it and closes.
	/// </summary>
	public class PrintWithoutPreview : Form
	{
		private readonly IPreviewableDoc m_document;
		private readonly string m_reportData;
		private bool m_printed;

		public PrintWithoutPreview(IPreviewableDoc document, string reportData)
		{
			m_document = document;
			m_reportData = reportData;
			Text = "Printing";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ControlBox = false;
			ClientSize = new Size(300, 60);
			Label label = new Label();
			label.Text = "Printing the report...";
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(label);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			Control view = m_document.PreviewControl as Control;
			if (view != null)
			{
				// The document is laid out off screen at page size before it is printed.
				view.Size = new Size(850, 1100);
				view.CreateControl();
			}
			m_document.AddReportData(m_reportData);
			m_document.ProcessReport();
			m_printed = DocumentPrinter.Print(m_document, this);
			DialogResult = m_printed ? DialogResult.OK : DialogResult.Cancel;
		}

		/// <summary>
		/// True when the document was printed.
		/// </summary>
		public bool CurrentDocumentPrinted()
		{
			return m_printed;
		}
	}
}
