using System.Drawing;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.Shared
{
	/// <summary>
	/// What the Chart, Presenter, Treatment Planner and the reports ask of a chart engine. Every
	/// engine is a UserControl; positions are the universal tooth positions 1-32.
	/// </summary>
	public interface IChartEngine
	{
		/// <summary>Selected positions; null or an empty array clears the selection.</summary>
		short[] SelectedToothPositions { get; set; }

		bool SelectionEnabled { get; set; }

		bool RightClickEnabled { get; set; }

		/// <summary>The part of the mouth shown (zoom).</summary>
		EChartViewFlavor ChartView { get; set; }

		/// <summary>The teeth and their treatments to paint; null shows bare teeth.</summary>
		IChartMouthFilter Mouth { get; set; }

		EEngineFlavor EngineMode { get; set; }

		/// <summary>One entry per position 1-32 (index 0 is position 1).</summary>
		void SetToothIcons(ToothIcons[] toothIcons);

		/// <summary>Paints the chart into the whole of the bitmap.</summary>
		void PaintToBitmap(Bitmap bitmap);

		event SelectionChangedHandler SelectionChanged;

		event ToothRightClickHandler ToothRightClicked;
	}
}
