using System;

namespace Rallato.Common.ReportViewControl
{
	/// <summary>
	/// A report document that a print-preview window can show: the viewer control it is drawn in,
	/// the XML report data it is given, and the call that lays the report out.
	/// </summary>
	public interface IPreviewableDoc
	{
		IRptViewControl PreviewControl { get; set; }

		void AddReportData(String xmlText);

		void ProcessReport();
	}
}
