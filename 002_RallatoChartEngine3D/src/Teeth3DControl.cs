using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// The 3D chart: a control the World draws its Direct3D scene into, the arch view
	/// (EEngineFlavor.Arch) or the 3D model of the mouth (EEngineFlavor.Model). The constructor
	/// throws when no Direct3D device or no tooth model can be had; the programs then stay on the
	/// 2D chart. A left click picks the tooth under the mouse (World's ray pick).
	/// </summary>
	public class Teeth3DControl : UserControl, IChartEngine
	{
		private readonly Form m_parent;
		private readonly World m_world = new World();
		private IChartMouthFilter m_mouth;
		private EChartViewFlavor m_chartView = EChartViewFlavor.FullMouth;
		private EEngineFlavor m_engineMode = EEngineFlavor.Null;
		private bool m_selectionEnabled = true;
		private bool m_rightClickEnabled = true;

		public event SelectionChangedHandler SelectionChanged;

		public event ToothRightClickHandler ToothRightClicked;

		public Teeth3DControl(Form parent, EEngineFlavor flavor)
		{
			m_parent = parent;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque | ControlStyles.UserPaint, true);
			Size = parent.ClientSize;
			World.m_currentLevel = flavor == EEngineFlavor.Model ? ELevel.ThreeDView : ELevel.ArchView;
			m_world.theCamera = new Camera();
			m_world.BindToControl(this);
			if (!m_world.ChooseInitialSettings())
				throw new NotSupportedException("No Direct3D device can draw the 3D chart.");
			m_world.InitializeGraphics();
			EngineMode = flavor;
		}

		/// <summary>The form the chart is shown in (World sizes the camera by it).</summary>
		public Form getParent()
		{
			return m_parent;
		}

		/// <summary>Called by World when the teeth selected in the scene changed.</summary>
		public void UpdateToothForm()
		{
			Invalidate();
			if (SelectionChanged != null)
				SelectionChanged(SelectedToothPositions);
		}

		public short[] SelectedToothPositions
		{
			get
			{
				List<short> positions = new List<short>();
				toothGroup teeth = Teeth;
				for (int i = 0; teeth != null && i < teeth.m_tgroup.Count; i++)
				{
					if (teeth[i][0].Selected)
						positions.Add((short)(i + 1));
				}
				return positions.ToArray();
			}
			set
			{
				m_world.ClearSelectedTeeth();
				toothGroup teeth = Teeth;
				if (value != null && teeth != null)
				{
					foreach (short position in value)
					{
						if (position >= 1 && position <= teeth.m_tgroup.Count)
							teeth[position - 1][0].Selected = true;
					}
				}
				Invalidate();
			}
		}

		public bool SelectionEnabled
		{
			get { return m_selectionEnabled; }
			set { m_selectionEnabled = value; }
		}

		public bool RightClickEnabled
		{
			get { return m_rightClickEnabled; }
			set { m_rightClickEnabled = value; }
		}

		/// <summary>The 3D views always show the whole mouth; the view is kept for the caller.</summary>
		public EChartViewFlavor ChartView
		{
			get { return m_chartView; }
			set { m_chartView = value; }
		}

		public EEngineFlavor EngineMode
		{
			get { return m_engineMode; }
			set
			{
				if (value == m_engineMode)
					return;
				m_engineMode = value;
				if (value == EEngineFlavor.Model)
					m_world.SwitchTo3DView();
				else if (value == EEngineFlavor.Arch)
					m_world.SwitchToArchView();
				Invalidate();
			}
		}

		/// <summary>The World redraws the teeth from the mouth whenever the mouth changes.</summary>
		public IChartMouthFilter Mouth
		{
			get { return m_mouth; }
			set
			{
				if (m_mouth != null)
					m_mouth.InfoChangedEvent -= m_world.MouthUpdater;
				m_mouth = value;
				if (m_mouth != null)
				{
					m_mouth.InfoChangedEvent += m_world.MouthUpdater;
					m_world.MouthUpdater(m_mouth, new POAEventArgs(EInfoChangedReason.NewObjectSelected));
				}
				Invalidate();
			}
		}

		/// <summary>The 3D scene has no tooth indicators.</summary>
		public void SetToothIcons(ToothIcons[] toothIcons)
		{
		}

		public void PaintToBitmap(Bitmap bitmap)
		{
			DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
		}

		private toothGroup Teeth
		{
			get
			{
				View view = m_world.TheView;
				return view != null && view.m_sceneGraph.Count > 0 ? view.m_sceneGraph[0] as toothGroup : null;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			m_world.FullRender();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			short[] before = SelectedToothPositions;
			if (e.Button == MouseButtons.Left && m_selectionEnabled)
			{
				Ray ray = new Ray();
				ray.Create(m_world, e.X, e.Y, Width, Height);
				m_world.TheView.Select(ray);
				UpdateToothForm();
			}
			else if (e.Button == MouseButtons.Right && m_rightClickEnabled && ToothRightClicked != null)
			{
				// The pick marks the tooth under the mouse; the mark is taken back and the tooth
				// reported.
				Ray ray = new Ray();
				ray.Create(m_world, e.X, e.Y, Width, Height);
				m_world.TheView.Select(ray);
				short[] after = SelectedToothPositions;
				SelectedToothPositions = before;
				foreach (short position in after)
				{
					if (Array.IndexOf(before, position) < 0)
					{
						ToothRightClicked(new ToothRightClickedEventArg(position, e.Location));
						break;
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Mouth = null;
			base.Dispose(disposing);
		}
	}
}
