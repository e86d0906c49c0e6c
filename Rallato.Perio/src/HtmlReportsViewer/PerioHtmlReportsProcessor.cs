/*
 * Builds one HTML string from the exam XML in a single pass. The header comes from child elements
 * of the root, read through Text. Then, for each side, it writes one header row of tooth numbers
 * and one row per measure, whose cells walk every Tooth element and its three sites. The returned
 * list holds at most one page.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;

namespace HtmlReportsViewer.ReportProcessors
{
	/// <summary>
	/// Turns the XML of a perio exam (PerioExamFormatter) into HTML report pages: a header with
	/// the practice, patient, provider and exam date, then a table per side with the pocket depth,
	/// gingival margin, attachment level and mucogingival junction of each site, bleeding and
	/// suppuration marked.
	/// </summary>
	public class PerioHtmlReportsProcessor
	{
		private static readonly string[] Sites = { "Mesial", "Central", "Distal" };
		private static readonly string[] Measures = { "PD", "GM", "CAL", "MGJ" };

		public IEnumerable<string> PrepareReportPages(string xml)
		{
			List<string> pages = new List<string>();
			// Null or empty XML gives an empty list rather than a page; malformed XML makes
			// LoadXml throw.
			if (string.IsNullOrEmpty(xml))
			{
				return pages;
			}
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlElement root = doc.DocumentElement;

			StringBuilder html = new StringBuilder();
			html.Append("<html><head><meta charset=\"utf-8\"><title>Perio Exam</title></head><body>");
			html.Append("<h2>").Append(Text(root, "PracticeName")).Append("</h2>");
			html.Append("<p>Patient: ").Append(Text(root, "PatientName"));
			// The chart number and birth date appear only when the XML has those elements, so
			// leaving them out of the XML keeps them off the page.
			if (root["PatientChartNumber"] != null) html.Append(" &nbsp; Chart: ").Append(Text(root, "PatientChartNumber"));
			if (root["PatientBirthdate"] != null) html.Append(" &nbsp; Born: ").Append(Text(root, "PatientBirthdate"));
			html.Append("<br>Provider: ").Append(Text(root, "ProviderName"));
			html.Append(" &nbsp; Exam: ").Append(Text(root, "ExamDate")).Append("</p>");

			foreach (string side in new[] { "Facial", "Lingual" })
			{
				// Each tooth heads three columns, matching the three site cells that each measure
				// row writes per tooth.
				html.Append("<h3>").Append(side).Append("</h3><table border=\"1\" cellspacing=\"0\"><tr><th></th>");
				foreach (XmlElement tooth in root.SelectNodes("Tooth"))
				{
					html.Append("<th colspan=\"3\">").Append(tooth.GetAttribute("Number")).Append("</th>");
				}
				html.Append("</tr>");
				foreach (string measure in Measures)
				{
					html.Append("<tr><th>").Append(measure).Append("</th>");
					// Tooth elements are selected again for each row, in document order, so every
					// row lines up with the header columns.
					foreach (XmlElement tooth in root.SelectNodes("Tooth"))
					{
						XmlElement sideNode = tooth[side];
						foreach (string site in Sites)
						{
							// A tooth with no element for this side, or a side without this site,
							// still gets an empty cell, which keeps the columns aligned; a missing
							// measure attribute likewise reads as empty text.
							XmlElement siteNode = sideNode == null ? null : sideNode[site];
							string value = siteNode == null ? string.Empty : siteNode.GetAttribute(measure);
							bool bleeding = siteNode != null && siteNode.GetAttribute("Bleeding") == "1";
							bool suppuration = siteNode != null && siteNode.GetAttribute("Suppuration") == "1";
							// Bleeding wins over suppuration: a site with both flags set to "1" is
							// red, suppuration alone is orange, and anything else is black.
							html.Append("<td style=\"color:").Append(bleeding ? "red" : suppuration ? "orange" : "black").Append("\">")
								.Append(WebUtility.HtmlEncode(value)).Append("</td>");
						}
					}
					html.Append("</tr>");
				}
				html.Append("</table>");
			}
			html.Append("</body></html>");
			pages.Add(html.ToString());
			return pages;
		}

		/// <summary>
		/// A missing element reads as empty text; found text is HTML-encoded before it joins the
		/// page.
		/// </summary>
		private static string Text(XmlElement root, string name)
		{
			XmlElement node = root[name];
			return node == null ? string.Empty : WebUtility.HtmlEncode(node.InnerText);
		}
	}
}
