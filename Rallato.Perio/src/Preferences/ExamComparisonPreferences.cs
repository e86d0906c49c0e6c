/*
 * Holds one theme's starting colors as auto-property initializers, so each new instance begins
 * with them and values a theme sets through the setters replace them. The background and tooth
 * number values are the same numbers GraphicalChartPreferences starts with.
 */
using System.Drawing;
using Rallato.Perio.Common;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Exam comparison colors of a visual preferences theme: one color per compared exam (first
	/// to fifth) and the colors of the comparison grid.
	/// </summary>
	public class ExamComparisonPreferences : IExamComparisonPreferences
	{
		public Color BackgroundStartColor { get; set; } = Color.FromArgb( 39,  57, 133 );
		public Color BackgroundEndColor { get; set; } = Color.FromArgb( 12, 25,  68 );
		public Color ToothNumbersColor { get; set; } = Color.FromArgb( 74, 176, 238 );
		public Color EC_CellBackgroundStartColor { get; set; } = Color.White;
		public Color EC_CellBackgroundEndColor { get; set; } = Color.Gray;
		public Color EC_GingivaLinesColor { get; set; } = Color.Pink;
		/// <summary>
		/// Starts equal to ToothNumbersColor, but the two are separate properties, so changing one
		/// leaves the other as it was.
		/// </summary>
		public Color EC_DataLabelsColor { get; set; } = Color.FromArgb( 74, 176, 238 );
		public Color EC_DataColor { get; set; } = Color.Black;
		public Color EC_RedFlagColor { get; set; } = Color.Red;
		public Color EC_MGJColor { get; set; } = Color.Orange;
		public Color EC_FirstColor { get; set; } = Color.FromArgb( 128, 128, 0 );
		public Color EC_SecondColor { get; set; } = Color.FromArgb( 128, 128, 128 );
		public Color EC_ThirdColor { get; set; } = Color.FromArgb( 0, 128, 128 );
		public Color EC_FourthColor { get; set; } = Color.FromArgb( 128, 0, 128 );
		public Color EC_FifthColor { get; set; } = Color.FromArgb( 0, 128, 0 );
	}
}
