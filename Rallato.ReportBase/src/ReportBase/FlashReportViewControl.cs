/*
 * Wraps a FlashViewControl as a previewable report document. Each constructor wires up Flash calls
 * and then loads the movie into the given layer. Callers then pass XML through AddReportData and
 * run ProcessReport or ProcessNumberOfPages. The PreviewControl setter ignores its value. Dispose
 * releases the control and sets the field to null, so any later call except another Dispose
 * throws.
 */
using System;
using FlashViewer;
using Rallato.Common.ReportViewControl;

namespace ReportBase
{
	public class FlashReportViewControl : Rallato.Common.ReportViewControl.IPreviewableDoc, IDisposable
	{
		private FlashViewControl m_flashViewControl;
		
		public FlashReportViewControl(String swfPath, Int32 layer)
		{
			m_flashViewControl = new FlashViewControl();
			m_flashViewControl.AddOnFlashCall();
			m_flashViewControl.LoadMovie(layer, swfPath);
		}

        public FlashReportViewControl(String swfPath, Int32 layer, bool useNewFlashRoutines)
		{
            m_flashViewControl = new FlashViewControl(useNewFlashRoutines);
			m_flashViewControl.AddOnFlashCall();
			m_flashViewControl.LoadMovie(layer, swfPath);
		}

		#region IPreviewableDoc members
		public Rallato.Common.ReportViewControl.IRptViewControl PreviewControl
		{
			get
			{
				return m_flashViewControl;
			}
			set
			{
			}
		}

		#endregion

		public void SetReadOnly()
		{
			m_flashViewControl.SetReadOnly();
		}
		
		public void DisableNavigation()
		{
			m_flashViewControl.DisableNavigation();
		}

		public void AddReportData(String xmlText)
		{
			m_flashViewControl.AddData(xmlText);
		}

		public void ProcessReport()
		{
			m_flashViewControl.ProcessReport();		
		}

		public void ProcessNumberOfPages()
		{
			m_flashViewControl.ProcessNumberOfPages();
		}

		public void Dispose()
		{
			if (m_flashViewControl != null)
			{
				m_flashViewControl.Dispose();
			}
			// Clearing the field makes a second Dispose call do nothing.
			m_flashViewControl = null;
		}
	}
}
