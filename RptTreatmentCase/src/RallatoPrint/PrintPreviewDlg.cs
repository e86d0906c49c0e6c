using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.ReportViewControl;

namespace RallatoPrint
{
	/// <summary>
	/// Preview window of a report document: shows the document's viewer control, and prints it
	/// when the user presses Print.
	/// </summary>
	public class PrintPreviewDlg : Form
	{
		private IPreviewableDoc m_document;
		private bool m_printed;
		private readonly Panel m_viewPanel = new Panel();
		private readonly Button m_printButton = new Button();
		private readonly Button m_closeButton = new Button();

		public PrintPreviewDlg()
		{
			Text = "Print Preview";
			Size = new Size(850, 650);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Top;
			buttons.Height = 32;
			m_printButton.Text = "Print";
			m_closeButton.Text = "Close";
			m_closeButton.DialogResult = DialogResult.Cancel;
			buttons.Controls.Add(m_printButton);
			buttons.Controls.Add(m_closeButton);
			m_viewPanel.Dock = DockStyle.Fill;
			Controls.Add(m_viewPanel);
			Controls.Add(buttons);
			CancelButton = m_closeButton;

			m_printButton.Click += delegate
			{
				m_printed = m_document != null && DocumentPrinter.Print(m_document, this);
				if (m_printed)
					DialogResult = DialogResult.OK;
			};
		}

		/// <summary>
		/// The document to preview; its viewer control fills the window.
		/// </summary>
		public void AddDocument(IPreviewableDoc document)
		{
			m_document = document;
			m_printed = false;
			m_viewPanel.Controls.Clear();
			Control view = document.PreviewControl as Control;
			if (view != null)
			{
				view.Dock = DockStyle.Fill;
				m_viewPanel.Controls.Add(view);
			}
		}

		/// <summary>
		/// True once the document shown has been printed.
		/// </summary>
		public bool CurrentDocumentPrinted()
		{
			return m_printed;
		}
	}
}
