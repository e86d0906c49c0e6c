using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared;

// The tests read the teeth of the view shown (Teeth).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Rallato.Tests")]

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
				// In the arch and the 3D view alike, exactly the positions given end up selected.
				toothGroup teeth = Teeth;
				for (int i = 0; teeth != null && i < teeth.m_tgroup.Count; i++)
					teeth[i][0].Selected = value != null && Array.IndexOf(value, (short)(i + 1)) >= 0;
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
					// A new patient for the World, then the full update that places and paints the teeth.
					m_world.MouthUpdater(m_mouth, new POAEventArgs(EInfoChangedReason.PatientChanged));
					m_world.MouthUpdater(m_mouth, new POAEventArgs(EInfoChangedReason.FullUpdate));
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

		/// <summary>The teeth of the view shown: slot i holds position i + 1, its crown first.</summary>
		internal toothGroup Teeth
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
			if (e.Button == MouseButtons.Left && m_selectionEnabled)
			{
				int hit = PickTooth(e.X, e.Y);
				if (hit >= 0)
				{
					// A click on a selected tooth drops it, as in the 2D chart.
					Teeth[hit][0].Selected = !Teeth[hit][0].Selected;
					UpdateToothForm();
				}
			}
			else if (e.Button == MouseButtons.Right && m_rightClickEnabled && ToothRightClicked != null)
			{
				int hit = PickTooth(e.X, e.Y);
				if (hit >= 0)
					ToothRightClicked(new ToothRightClickedEventArg((short)(hit + 1), e.Location));
			}
		}

		/// <summary>
		/// The slot (position - 1) of the nearest shown tooth part under the point, or -1: the ray
		/// of the point (Ray, from the World's camera) is taken into each mesh's own space and met
		/// with its triangles.
		/// </summary>
		private int PickTooth(int x, int y)
		{
			toothGroup teeth = Teeth;
			if (teeth == null)
				return -1;
			Ray ray = new Ray();
			ray.Create(m_world, x, y, Width, Height);
			int hit = -1;
			float nearest = float.MaxValue;
			for (int i = 0; i < teeth.m_tgroup.Count; i++)
			{
				foreach (MeshObject part in teeth[i])
				{
					if (part.theMesh == null || part.Hide || part.ToothRemoved)
						continue;
					Microsoft.DirectX.Matrix toMesh = part.WorldMatrix;
					toMesh.Invert();
					Microsoft.DirectX.Vector3 origin = Microsoft.DirectX.Vector3.TransformCoordinate(ray.Origin, toMesh);
					Microsoft.DirectX.Vector3 direction = Microsoft.DirectX.Vector3.TransformNormal(ray.Dir, toMesh);
					Microsoft.DirectX.Direct3D.IntersectInformation info;
					// The distance along the ray is the same in both spaces, the direction being
					// taken along with the point.
					if (part.theMesh.Intersect(origin, direction, out info) && info.Dist < nearest)
					{
						nearest = info.Dist;
						part.Distance = info.Dist;
						hit = i;
					}
				}
			}
			return hit;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Mouth = null;
			base.Dispose(disposing);
		}
	}
}
