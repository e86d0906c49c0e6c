using System.Drawing;
using Rallato.Perio.Common;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Graphic chart colors of a visual preferences theme. The background and tooth numbers start
	/// as in data entry; the measurement lines each have their own color.
	/// </summary>
	public class GraphicalChartPreferences : IGraphicalChartPreferences
	{
		public Color BackgroundStartColor { get; set; } = Color.FromArgb( 39,  57, 133 );
		public Color BackgroundEndColor { get; set; } = Color.FromArgb( 12, 25,  68 );
		public Color ToothNumbersColor { get; set; } = Color.FromArgb( 74, 176, 238 );
		public Color GC_DataTextColor { get; set; } = Color.White;
		public Color GC_DataBackgroundColor { get; set; } = Color.FromArgb( 12, 25,  68 );
		public Color GC_GingivaLinesColor { get; set; } = Color.Pink;
		public Color GC_ZoomingColor { get; set; } = Color.Yellow;
		public Color GC_PaintTypesColor { get; set; } = Color.Gold;
		public Color GC_GMColor { get; set; } = Color.Blue;
		public Color GC_CALColor { get; set; } = Color.Green;
		public Color GC_MGJColor { get; set; } = Color.Orange;
		public Color GC_PDColor { get; set; } = Color.LightSkyBlue;
		public Color GC_RedFlagColor { get; set; } = Color.Red;
	}
}
