using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Chart.Engine3D;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.Shared;
using Xunit;

namespace Rallato.Tests
{
	public class Engine3DTests
	{
		/// <summary>The 3D chart as the Chart and Presenter forms host it, clicked with the mouse.</summary>
		private class ClickedChart : Teeth3DControl
		{
			public ClickedChart(Form parent, EEngineFlavor flavor) : base(parent, flavor) { }

			public void Click(MouseButtons button, int x, int y)
			{
				OnMouseDown(new MouseEventArgs(button, 1, x, y, 0));
			}

			/// <summary>Left-clicks a row of points from left to right: the teeth each click picked.</summary>
			public List<short> ClickAcross(int y)
			{
				List<short> picked = new List<short>();
				for (int x = 2; x < Width; x += 4)
				{
					SelectedToothPositions = null;
					Click(MouseButtons.Left, x, y);
					short[] selected = SelectedToothPositions;
					Assert.True(selected.Length <= 1);
					if (selected.Length == 1 && (picked.Count == 0 || picked[picked.Count - 1] != selected[0]))
						picked.Add(selected[0]);
				}
				return picked;
			}
		}

		[Fact]
		public void ThreeDChartPaintsThePatientsTreatmentsAndPicksTheClickedTooth()
		{
			// Seeded patient 1: a treatment-planned occlusal composite on tooth 30 (the 3D chart
			// paints a crown only on the surfaces its procedure names; the seeded one names none).
			Patient patient = new Patient(1);
			ProgressFilter filter = new ProgressFilter(patient.Progress.Items);
			filter.ViewTreatementPlan = true;
			filter.ViewCompletedWork = true;
			filter.ViewExistingWork = true;
			filter.ViewConditions = true;
			using (Form form = new Form())
			{
				form.ClientSize = new Size(640, 480);
				ClickedChart chart = new ClickedChart(form, EEngineFlavor.FULL3D);
				chart.Dock = DockStyle.Fill;
				form.Controls.Add(chart);
				form.Show();
				chart.Mouth = filter.MouthFilter;

				// The treated tooth carries its treatment; untreated teeth none.
				Assert.Equal(TreatmentFillType.Solid, chart.Teeth[29][0].FillType);
				int untreated = 0;
				for (int slot = 0; slot < 32; slot++)
					if (chart.Teeth[slot][0].FillType == TreatmentFillType.None)
						untreated++;
				Assert.True(untreated > 20, untreated + " untreated teeth");

				// Arch view: across the middle of the upper half the upper arch runs 1..16 from the
				// left, across the lower half the lower arch runs 32..17.
				List<short> upper = chart.ClickAcross(chart.Height / 4);
				List<short> lower = chart.ClickAcross(chart.Height * 3 / 4);
				Assert.True(upper.Count >= 6 && lower.Count >= 6, string.Join(",", upper) + " / " + string.Join(",", lower));
				for (int i = 1; i < upper.Count; i++)
					Assert.True(upper[i - 1] < upper[i] && upper[i] <= 16, string.Join(",", upper));
				for (int i = 1; i < lower.Count; i++)
					Assert.True(lower[i - 1] > lower[i] && lower[i] >= 17, string.Join(",", lower));

				// A click reports the selection; a second click on the same tooth drops it.
				short[] reported = null;
				chart.SelectionChanged += positions => reported = positions;
				int x = FindTooth(chart, upper[0], chart.Height / 4);
				chart.SelectedToothPositions = null;
				chart.Click(MouseButtons.Left, x, chart.Height / 4);
				Assert.Equal(new short[] { upper[0] }, reported);
				chart.Click(MouseButtons.Left, x, chart.Height / 4);
				Assert.Empty(chart.SelectedToothPositions);

				// Switched to the 3D model, the same teeth are picked through the new camera.
				chart.EngineMode = EEngineFlavor.EDIT3D;
				Assert.Equal(TreatmentFillType.Solid, chart.Teeth[29][0].FillType);
				short rightClicked = 0;
				chart.ToothRightClicked += e => rightClicked = e.ToothPosition;
				for (int y = 0; y < chart.Height && rightClicked == 0; y += 4)
					for (int px = 0; px < chart.Width && rightClicked == 0; px += 4)
						chart.Click(MouseButtons.Right, px, y);
				Assert.InRange(rightClicked, 1, 32);
				chart.SelectedToothPositions = new short[] { 3, rightClicked };
				chart.SelectedToothPositions = new short[] { rightClicked };
				Assert.Equal(new short[] { rightClicked }, chart.SelectedToothPositions);

				// A partial update of the mouth rebuilds the 3D scene: the permanent teeth stay at the
				// depth the switch gave them.
				float depth = chart.Teeth[29][0].Location.Z;
				filter.MouthFilter.OnInfoChanged(new POAEventArgs(EInfoChangedReason.PartialUpdate));
				Assert.InRange(chart.Teeth[29][0].Location.Z, depth - 0.1f, depth + 0.1f);

				using (Bitmap bitmap = new Bitmap(320, 240))
					chart.PaintToBitmap(bitmap);
				chart.Mouth = null;
			}
		}

		[Fact]
		public void ThreeDWorldPlacesAToothReadFromItsMeshFile()
		{
			// A crown in the text form of the .x format: a box 0.12 wide, 0.2 high, 0.1 deep.
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "engine3d-test-8crown.x");
			System.IO.File.WriteAllText(file, "xof 0302txt 0032\nMesh crown8 {\n 8;\n"
				+ " -0.06;-0.1;-0.05;, 0.06;-0.1;-0.05;, 0.06;0.1;-0.05;, -0.06;0.1;-0.05;,\n"
				+ " -0.06;-0.1;0.05;, 0.06;-0.1;0.05;, 0.06;0.1;0.05;, -0.06;0.1;0.05;;\n 6;\n"
				+ " 4;0,3,2,1;, 4;4,5,6,7;, 4;0,1,5,4;, 4;2,3,7,6;, 4;0,4,7,3;, 4;1,2,6,5;;\n}\n");
			MeshObject crown = new MeshObject(8, file, null, new Microsoft.DirectX.Vector3(0.3f, 0.5f, 0f));
			Assert.Equal(12, crown.theMesh.NumberFaces);

			// A ray along +Z taken into the mesh's space meets the crown where it was placed, 0.05
			// in front of its middle, and passes beside it a little further out.
			Microsoft.DirectX.Matrix toMesh = crown.WorldMatrix;
			toMesh.Invert();
			Microsoft.DirectX.Vector3 direction = Microsoft.DirectX.Vector3.TransformNormal(new Microsoft.DirectX.Vector3(0, 0, 1), toMesh);
			Microsoft.DirectX.Direct3D.IntersectInformation info;
			Assert.True(crown.theMesh.Intersect(Microsoft.DirectX.Vector3.TransformCoordinate(new Microsoft.DirectX.Vector3(0.32f, 0.55f, -2f), toMesh), direction, out info));
			Assert.InRange(info.Dist, 1.949f, 1.951f);
			Assert.False(crown.theMesh.Intersect(Microsoft.DirectX.Vector3.TransformCoordinate(new Microsoft.DirectX.Vector3(0.38f, 0.55f, -2f), toMesh), direction, out info));
		}

		private static int FindTooth(ClickedChart chart, short position, int y)
		{
			for (int x = 2; x < chart.Width; x += 4)
			{
				chart.SelectedToothPositions = null;
				chart.Click(MouseButtons.Left, x, y);
				if (chart.SelectedToothPositions.Length == 1 && chart.SelectedToothPositions[0] == position)
					return x;
			}
			return -1;
		}
	}
}
