using System;
using Microsoft.DirectX;

namespace Rallato.Chart.Engine3D
{
	public partial class Camera
	{
		// Half the height of the chart (the linear chart runs from y = -0.91 to 0.93) plus a
		// margin, seen from CameraZ: the field of view is the angle it fills.
		private const float VISIBLE_HALF_HEIGHT = 1.5f;

		/// <summary>
		/// Puts the camera at its start: on the Z axis at CameraZ, looking at the origin with Y up,
		/// with a field of view that shows the whole chart, and stores the view and projection
		/// matrices that picking reads (ViewMatrix, ProjectionMatrix).
		/// </summary>
		public void SetCameraDefault()
		{
			float distance = Math.Abs(m_cameraZpos);
			m_FOV = 2f * (float)Math.Atan(VISIBLE_HALF_HEIGHT / distance);
			m_NearPlane = distance / 10f;
			m_FarPlane = distance * 10f;
			if (m_Aspect <= 0f)
				m_Aspect = 1f;
			m_radius = distance;
			m_behindLookAt = distance;
			m_hRotation = 0f;
			m_vRotation = 0f;
			m_Attitude = new Attitude(0f, 0f, 0f);

			Position_Camera(0f, 0f, m_cameraZpos, 0f, 0f, 0f, 0f, 1f, 0f);
			m_vectorRight = new Vector3(1f, 0f, 0f);
			m_viewMatrix = View;
			m_projMatrix = Projection;
		}
	}
}
