/*
 * Wraps a FlashViewControl as a previewable report document. The constructor loads the movie from
 * swfPath and feeds it the XML report data; callers can then add more data, run ProcessReport and
 * show PreviewControl, and Dispose releases the viewer.
 */
using System;
using FlashViewer;
using Rallato.Common.ReportViewControl;

namespace RptTreatmentCase 
{
	internal class TxCaseViewControl : Rallato.Common.ReportViewControl.IPreviewableDoc, IDisposable
	{
		private FlashViewControl m_flashViewControl;

		public	TxCaseViewControl(string swfPath, string xmlText)
		{
			m_flashViewControl = new FlashViewControl();
			m_flashViewControl.AddOnFlashCall();
			m_flashViewControl.LoadMovie(0, swfPath);
			string report_data = xmlText;
			m_flashViewControl.AddData(report_data);		// Load the XML data
		}

		#region IPreviewableDoc Members

		public Rallato.Common.ReportViewControl.IRptViewControl PreviewControl
		{
			get
			{
				return m_flashViewControl;
			}
			// Assignments are ignored, so the wrapped viewer cannot be replaced.
			set
			{
			}
		}

		public void AddReportData (string xmlText)
		{
			m_flashViewControl.AddData(xmlText);		// Load the XML data
		}

		public void ProcessReport ()
		{
			m_flashViewControl.ProcessReport ();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Clearing the field makes a second Dispose call do nothing further.
		/// </summary>
		public void Dispose()
		{
			if (m_flashViewControl != null)
			{
				m_flashViewControl.Dispose();
			}
			m_flashViewControl = null;
		}

		#endregion
	}
}
