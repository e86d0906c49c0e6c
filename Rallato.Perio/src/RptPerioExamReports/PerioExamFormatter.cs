/*
 * Turns an IPerioExams into one XmlDocument that GetXMLString then returns as text, so
 * CreateXMLDocument has to be called first. The built document is kept in _document, which is the
 * only state shared between the two calls. A private Add helper writes each header value as a
 * child element of the root. The tooth data is nested as Tooth, then the side, then the site, with
 * the measurements stored as attributes.
 */
using System;
using System.Xml;

using Rallato.Common.Reports.Perio;
using Rallato.Perio.Common;

namespace RptPerioExamReports
{
	/// <summary>
	/// Writes a perio exam report's data as XML for the HTML report pages: the practice, patient,
	/// provider and exam date, the reports chosen, and per tooth the tooth values and, for each
	/// side, the six site measurements (blank sites are left out).
	/// </summary>
	public class PerioExamFormatter
	{
		private readonly IPerioExams _data;
		private XmlDocument _document;

		public PerioExamFormatter(IPerioExams data)
		{
			_data = data;
		}

		/// <summary>
		/// Builds the document; false when there is no exam to format.
		/// </summary>
		public bool CreateXMLDocument()
		{
			// A failed call leaves _document as it was, so an earlier result is still returned.
			if (_data == null || _data.Exam == null)
			{
				return false;
			}
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("PerioExam");
			doc.AppendChild(root);
			Add(root, "PracticeName", _data.PracticeName);
			Add(root, "PatientName", _data.PatientName_FML);
			if (!_data.HideBirthday) Add(root, "PatientBirthdate", _data.PatientBirthdate);
			if (!_data.HideChartNumber) Add(root, "PatientChartNumber", _data.PatientChartNum);
			Add(root, "ProviderName", _data.ProviderFullName);
			Add(root, "ExamDate", _data.ExamDate);
			// bool.ToString writes these flags as "True" or "False".
			Add(root, "DataChart", _data.IsReportSelected("DataChartReport").ToString());
			Add(root, "ExamInformation", _data.IsReportSelected("ExamInformationReport").ToString());

			IPerioExam exam = _data.Exam;
			// Positions run from 1 to 32 inclusive, and every tooth gets an element even when all
			// its values are blank.
			for (byte position = 1; position <= 32; position++)
			{
				IPerioTooth tooth = exam[position];
				XmlElement toothNode = doc.CreateElement("Tooth");
				toothNode.SetAttribute("Number", position.ToString());
				if (!tooth.MobilityBlank) toothNode.SetAttribute("Mobility", tooth.Mobility.ToString());
				// The casts write Plaque and BoneLoss as numbers rather than as enum names.
				if (!tooth.PlaqueBlank) toothNode.SetAttribute("Plaque", ((int)tooth.Plaque).ToString());
				if (!tooth.BoneLossBlank) toothNode.SetAttribute("BoneLoss", ((int)tooth.BoneLoss).ToString());
				foreach (ToothSide side in new[] { ToothSide.Facial, ToothSide.Lingual })
				{
					XmlElement sideNode = doc.CreateElement(side == ToothSide.Facial ? "Facial" : "Lingual");
					// lateralities and siteNames are parallel arrays, so index 0 pairs
					// LATERAL_MESIAL with "Mesial".
					DentalLaterality[] lateralities = { DentalLaterality.LATERAL_MESIAL, DentalLaterality.LATERAL_CENTER, DentalLaterality.LATERAL_DISTAL };
					string[] siteNames = { "Mesial", "Central", "Distal" };
					for (int i = 0; i < lateralities.Length; i++)
					{
						ISite site = tooth.GetSite(side, lateralities[i]);
						XmlElement siteNode = doc.CreateElement(siteNames[i]);
						if (!site.PocketDepthBlank) siteNode.SetAttribute("PD", site.PocketDepth.ToString());
						if (!site.GingivalMarginBlank) siteNode.SetAttribute("GM", site.GingivalMargin.ToString());
						if (!site.ClinicalAttachmentLevelBlank) siteNode.SetAttribute("CAL", site.ClinicalAttachmentLevel.ToString());
						if (!site.MucogingivalJunctionBlank) siteNode.SetAttribute("MGJ", site.MucogingivalJunction.ToString());
						// These attributes appear only when the value is set and true. A missing
						// attribute covers both blank and false.
						if (!site.BleedingBlank && site.Bleeding) siteNode.SetAttribute("Bleeding", "1");
						if (!site.SuppurationBlank && site.Suppuration) siteNode.SetAttribute("Suppuration", "1");
						if (site.HasFurcationGrade && !site.FurcationGradeBlank) siteNode.SetAttribute("Furcation", site.FurcationGrade.ToString());
						sideNode.AppendChild(siteNode);
					}
					toothNode.AppendChild(sideNode);
				}
				root.AppendChild(toothNode);
			}
			// The field is assigned only after the full build, so an exception part way through
			// keeps the earlier document.
			_document = doc;
			return true;
		}

		private static void Add(XmlElement parent, string name, string value)
		{
			XmlElement node = parent.OwnerDocument.CreateElement(name);
			// A null value still produces an element, left empty.
			node.InnerText = value ?? string.Empty;
			parent.AppendChild(node);
		}

		/// <summary>
		/// The document built by CreateXMLDocument, or an empty string before it.
		/// </summary>
		public string GetXMLString()
		{
			// No XML declaration was added, so OuterXml starts at the root element.
			return _document == null ? string.Empty : _document.OuterXml;
		}
	}
}
