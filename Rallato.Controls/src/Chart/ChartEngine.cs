using System.Drawing;

namespace Rallato.Shared
{
	/// <summary>
	/// Which chart engine draws the mouth. The 2D teeth chart answers to several names
	/// (xLTEETHMGR, D2, Engine2D, PLANE2D, Linear, Pelnero), the arch view to POGL3, FULL3D and Arch,
	/// and the full 3D model to POGL3Graphics, EDIT3D and Model; the programs use different names
	/// for the same engine, so the names share their values.
	/// </summary>
	public enum EEngineFlavor
	{
		Null = 0,
		xLTEETHNULL = Null,

		Linear = 1,
		xLTEETHMGR = Linear,
		D2 = Linear,
		Engine2D = Linear,
		PLANE2D = Linear,
		Pelnero = Linear,

		Arch = 2,
		POGL3 = Arch,
		FULL3D = Arch,

		Model = 3,
		POGL3Graphics = Model,
		EDIT3D = Model
	}

	/// <summary>
	/// Raised with the tooth positions (1-32) selected after every change of the selection.
	/// </summary>
	public delegate void SelectionChangedHandler(short[] selectedToothPositions);

	/// <summary>
	/// Raised when the user right-clicks a tooth.
	/// </summary>
	public delegate void ToothRightClickHandler(ToothRightClickedEventArg e);

	/// <summary>
	/// The tooth position (1-32) that was right-clicked and the point, in the engine control's
	/// client coordinates, where the click happened.
	/// </summary>
	public class ToothRightClickedEventArg
	{
		private short m_toothPosition;
		private Point m_point;

		public ToothRightClickedEventArg(short toothPosition, Point point)
		{
			m_toothPosition = toothPosition;
			m_point = point;
		}

		public short ToothPosition { get { return m_toothPosition; } }

		public Point Point { get { return m_point; } }
	}

	/// <summary>
	/// The indicator images drawn beside one tooth (for example, that the tooth has x-rays or
	/// photographs). An empty instance clears the tooth's indicators.
	/// </summary>
	public class ToothIcons
	{
		private System.Collections.Generic.List<Image> m_images = new System.Collections.Generic.List<Image>();

		public System.Collections.Generic.List<Image> Images { get { return m_images; } }
	}
}
