using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Rallato.Chart.Engine2D;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.Shared;
using Rallato.Shared.Settings.Chart;
using Rallato.Chart.Engine3D;
using Xunit;

namespace Rallato.Tests
{
	public class ChartEngineTests
	{
		/// <summary>The 2D chart as a form hosts it, clicked with the mouse.</summary>
		private class ClickedChart : Rallato2DTeethControl
		{
			public void Click(MouseButtons button, int x, int y)
			{
				OnMouseDown(new MouseEventArgs(button, 1, x, y, 0));
			}
		}

		[Fact]
		public void ThreeDCameraPlacesTheChartOnScreenAndPicksBackTheTooth()
		{
			Camera camera = new Camera();
			camera.AspectRatio = 640f / 480f;
			camera.SetCameraDefault();

			// Tooth 1 and tooth 17 of the linear chart (upper right and lower left corners).
			Vector3 tooth1 = new Vector3(1.3f, 0.93f, 0f);
			Vector3 tooth17 = new Vector3(-1.3f, -0.91f, 0f);
			Matrix toScreen = camera.World * camera.View * camera.Projection;
			Vector3 screen1 = Vector3.TransformCoordinate(tooth1, toScreen);
			Vector3 screen17 = Vector3.TransformCoordinate(tooth17, toScreen);
			Assert.InRange(screen1.X, -1f, 1f);
			Assert.InRange(screen1.Y, -1f, 1f);
			Assert.InRange(screen17.X, -1f, 1f);
			Assert.InRange(screen17.Y, -1f, 1f);
			Assert.True(screen1.Y > 0f && screen17.Y < 0f);

			// A pick through tooth 1's screen point, built from the matrices picking reads, passes
			// through tooth 1.
			Matrix projection = camera.ProjectionMatrix;
			Matrix inverseView = camera.ViewMatrix;
			inverseView.Invert();
			Vector3 mouse = new Vector3(screen1.X / projection.M11, screen1.Y / projection.M22, 1f);
			Vector3 direction = new Vector3(
				mouse.X * inverseView.M11 + mouse.Y * inverseView.M21 + mouse.Z * inverseView.M31,
				mouse.X * inverseView.M12 + mouse.Y * inverseView.M22 + mouse.Z * inverseView.M32,
				mouse.X * inverseView.M13 + mouse.Y * inverseView.M23 + mouse.Z * inverseView.M33);
			Vector3 origin = new Vector3(inverseView.M41, inverseView.M42, inverseView.M43);
			Vector3 hit = origin + direction * ((tooth1.Z - origin.Z) / direction.Z);
			Assert.True((hit - tooth1).Length() < 0.001f, "pick missed the tooth: " + hit);

			// The linear chart's tooth meshes stand where they are placed, so the ray meets tooth 1's
			// mesh and not tooth 17's.
			Microsoft.DirectX.Direct3D.IntersectInformation info;
			Assert.True(new MeshObject(1, null, tooth1).theMesh.Intersect(origin, direction, out info));
			Assert.False(new MeshObject(17, null, tooth17).theMesh.Intersect(origin, direction, out info));
		}

		[Fact]
		public void TwoDChartSelectsClickedTeethAndReportsRightClicks()
		{
			using (ClickedChart chart = new ClickedChart())
			{
				chart.Size = new System.Drawing.Size(400, 260);
				List<short[]> selections = new List<short[]>();
				short rightClicked = 0;
				chart.SelectionChanged += positions => selections.Add(positions);
				chart.ToothRightClicked += e => rightClicked = e.ToothPosition;

				// Upper row: teeth 1..16 from the left; lower row: 32..17.
				chart.Click(MouseButtons.Left, 72, 60);    // tooth 3
				chart.Click(MouseButtons.Left, 72, 200);   // tooth 30
				Assert.Equal(new short[] { 3, 30 }, chart.SelectedToothPositions);
				Assert.Equal(new short[] { 3, 30 }, selections[selections.Count - 1]);

				chart.Click(MouseButtons.Left, 72, 60);    // tooth 3 again drops it
				Assert.Equal(new short[] { 30 }, chart.SelectedToothPositions);

				chart.SelectionType = ToothControlSelectionType.Single;
				chart.Click(MouseButtons.Left, 374, 200);  // tooth 17 replaces 30
				Assert.Equal(new short[] { 17 }, chart.SelectedToothPositions);

				chart.Click(MouseButtons.Right, 374, 60);  // tooth 16
				Assert.Equal(16, rightClicked);

				chart.SelectionEnabled = false;
				chart.Click(MouseButtons.Left, 72, 60);
				Assert.Equal(new short[] { 17 }, chart.SelectedToothPositions);
			}
		}

		[Fact]
		public void TwoDChartPaintsThePatientsTreatmentsInTheirStatusColours()
		{
			// Seeded patient 1: on the lower arch, a treatment-planned occlusal composite on tooth 30
			// and a treatment-planned crown on tooth 19.
			Patient patient = new Patient(1);
			ProgressFilter filter = new ProgressFilter(patient.Progress.Items);
			filter.ViewTreatementPlan = true;
			filter.ViewCompletedWork = true;
			filter.ViewExistingWork = true;
			filter.ViewConditions = true;
			using (Rallato2DTeethControl chart = new Rallato2DTeethControl())
			using (Bitmap bitmap = new Bitmap(1600, 800))
			{
				chart.Mouth = filter.MouthFilter;
				chart.PaintToBitmap(bitmap);

				// Lower row, 32..17 from the left, 100 pixels a tooth: count each tooth's pixels
				// in the treatment-plan colour.
				int planned = ChartAppearance.TreatmentPlanColor.ToArgb();
				for (int column = 0; column < 16; column++)
				{
					int count = 0;
					for (int x = column * 100 + 10; x < column * 100 + 90; x += 2)
						for (int y = 410; y < 790; y += 2)
							if (bitmap.GetPixel(x, y).ToArgb() == planned)
								count++;
					int position = 32 - column;
					if (position == 30 || position == 19)
						Assert.True(count > 0, "tooth " + position + " is not painted as planned");
					else
						Assert.True(count == 0, "tooth " + position + " is painted as planned");
				}
			}
		}
	}
}
