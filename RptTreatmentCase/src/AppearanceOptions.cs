using Rallato.ReportBase;           //for ETxReportStyle

namespace RptTreatmentCase
{
    /// <summary>
	/// Summary description for AppearanceOptions.
	/// </summary>
	public class AppearanceOptions
	{
		/// <summary>
		/// Defined in MM.
		/// </summary>
		public double topMargin;
		/// <summary>
		/// Defined in MM.
		/// </summary>
		public double bottomMargin;
		/// <summary>
		/// Use a main cover page or not?
		/// </summary>
		public bool useCoverPage;
		/// <summary>
		/// Header color 1.
		/// </summary>
		public System.Drawing.Color headerColor1;
		/// <summary>
		/// Header color 2.
		/// </summary>
		public System.Drawing.Color headerColor2;
		/// <summary>
		/// Subheader color.
		/// </summary>
		public System.Drawing.Color subHeaderColor;
		/// <summary>
		/// Global font color.
		/// </summary>
		public System.Drawing.Color fontColor;
		/// <summary>
		/// Header font color.
		/// </summary>
		public System.Drawing.Color headerFontColor;
		/// <summary>
		/// For the report style.
		/// </summary>
		public ETxReportStyle ReportStyle;
		/// <summary>
		/// This is what to display instead of Pelnero T logo if path name is not empty.
		/// This is a relative file path name (relative to present working directory -- should be under the main Pelnero directory.)
		/// </summary>
		public string logoImageFileName;

		/// <summary>
		/// Defaults are zero millimetre margins, no cover page, the Simple style and an empty logo
		/// name. The header colours are given as RGB triples.
		/// </summary>
		public AppearanceOptions()
		{
			topMargin = 0;
			bottomMargin = 0;
			useCoverPage = false;
			headerColor1 = System.Drawing.Color.FromArgb(46,120,171);
			headerColor2 = System.Drawing.Color.FromArgb(146,20,171);
			subHeaderColor = System.Drawing.Color.FromArgb(41,187,232);
			fontColor = System.Drawing.Color.Black;
			headerFontColor = System.Drawing.Color.Black;
			logoImageFileName = "";
			ReportStyle = ETxReportStyle.Simple;
		}
	}
}
