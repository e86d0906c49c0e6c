using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Rallato.Chart.Engine3D;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// Summary description for Camera.
	/// </summary>
	/// 

	public partial class Camera
	{
		#region Variable and Constants
		private const float CAMERA_Z = -36.5f;

		int m_width;
		int m_height;

		float m_cameraZpos = CAMERA_Z;
		float m_behindLookAt;//how far back does camera move before starting to rotate around the model (in inches)
		float m_radius;						// Distance from the Camera and the Target

		float m_FOV;
		
		float m_Aspect;							// ratio of chart window width/height
		float m_NearPlane;						// All objects between the camera and the D3D Near Plane will be clipped out.
		float m_FarPlane;						// All objects beyond the D3D Far Plane will be clipped out.

		Matrix m_projMatrix;					// projection matrix
		
		Vector3 m_vectorRight;					// Camera's right vector
		
	
		Vector3 m_vectorEyePos;					// The xyz position of the Camera's eye
		Vector3 m_LookAtVector;				// The xyz position of the Camera is looking at
		Vector3 m_upVector;					// The up direction of the camera
		public Matrix m_viewMatrix;
		public Matrix m_rotateEyeAxis;
		public Matrix m_rotateRightAxis;	//	Rotation matrix relative to positive Z-axis
		public Matrix m_rotateUpAxis;		//	Rotation matrix relative to the rotated up direction vector
		
		// Spherical Coordinate Rotation (or altitude)

		float m_hRotation;					// The horizontal rotation around the target (in radians)
		float m_vRotation;					// The vertical rotation around the target (in radians)

		
		public Matrix m_combinedRotate;

		Attitude m_Attitude;				// heading, pitch and roll
		#endregion
		#region Properties
		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}
		public int Height
		{
			get { return m_height; }
			set { m_height = value; }
		}
		public float CameraZ
		{
			get {return m_cameraZpos;}
		}
		public float Radius
		{
			get {return m_radius;}
		}
		public float BehindLookat
		{
			get { return m_behindLookAt; }
		}
		public Vector3 Position
		{
			get { return m_vectorEyePos; }
		}
		public Matrix World
		{
			get {return Matrix.Identity;}
		}
		public Matrix View
		{
			// Both matrices are rebuilt from the current fields on every read, so they never go
			// stale, unlike ViewMatrix and ProjectionMatrix, which only return what was stored.
			get {return Matrix.LookAtLH(m_vectorEyePos, m_LookAtVector, m_upVector);}
		}
		public Matrix Projection
		{
			get {return Matrix.PerspectiveFovLH(m_FOV, m_Aspect, m_NearPlane, m_FarPlane);}
		}
		public float Heading
		{
			get { return (float)(m_Attitude.Heading*180.0/Math.PI); }
		}
		public float Pitch
		{
			get { return (float)(m_Attitude.Pitch*180.0/Math.PI); }
		}
		public float CameraPos
		{
			get{return m_vectorEyePos.Z;}
			set{m_vectorEyePos.Z = value;}
		}
		public float FieldofView
		{
			get{return m_FOV;}
			set{m_FOV = value;}
		}

		public float AspectRatio
		{
			get{return m_Aspect;}
			set{m_Aspect = value;}
		}
		public float NearPlane
		{
			get{return m_NearPlane;}
			set{m_NearPlane = value;}
		}
		public float FarPlane
		{
			get{return m_FarPlane;}
			set{m_FarPlane = value;}
		}

		public Matrix ProjectionMatrix
		{
			get{return m_projMatrix;}
			set{m_projMatrix = value;}
		}

		public Vector3 CameraPosition
		{
			get{return m_vectorEyePos;}
			set{m_vectorEyePos = value;}
		}
		public Vector3 LookAtVect
		{
			get{return m_LookAtVector;}
			set{m_LookAtVector = value;}
		}
		public Vector3 UpVect
		{
			get{return m_upVector;}
			set{m_upVector = value;}
		}
		public Vector3 RightVect
		{
			get{return m_vectorRight;}
			set{m_vectorRight = value;}
		}
		public Matrix ViewMatrix
		{
			get{return m_viewMatrix;}
			set{m_viewMatrix = value;}
		}
		#endregion
		#region Accessor Methods
		//*******************************************************************
		public void changeHeading(float increment)
		{
			m_Attitude.Heading += increment;
		}
		#endregion
		#region Set Methods
		//*******************************************************************
		public void SetProjectionMatrix()
		{
		}
		
		//*******************************************************************
		public void SetViewMatrix()
		{
		}
		private void Position_Camera(float pos_x, float pos_y, float pos_z, 
			float view_x, float view_y, float view_z, 
			float up_x, float up_y, float up_z)
		{
			// position the eye of the camera.
			m_vectorEyePos.X = pos_x;
			m_vectorEyePos.Y = pos_y;
			m_vectorEyePos.Z = pos_z;
			// where the camera is pointing.  
			m_LookAtVector.X = view_x;
			m_LookAtVector.Y = view_y;
			m_LookAtVector.Z = view_z;
			m_upVector.X = up_x;
			m_upVector.Y = up_y;
			m_upVector.Z = up_z;
		}
		//*******************************************************************
		public void Move_Camera(float speed)
		{
			Vector3 vector;
			vector = m_LookAtVector - m_vectorEyePos;
			
			m_vectorEyePos.X += (vector.X * speed);
			m_vectorEyePos.Z += (vector.Z * speed);
			m_LookAtVector.X += (vector.X * speed);
			m_LookAtVector.Z += (vector.Z * speed);
		}

		//*******************************************************************
		public void Rotate_View(float speed)
		{
			Vector3 vector;
			
			vector = m_LookAtVector - m_vectorEyePos;
			
			m_LookAtVector.Z = (float)(m_vectorEyePos.Z + Math.Sin(speed) * vector.X +
				Math.Cos(speed)*vector.Z);
			m_LookAtVector.X = (float)(m_vectorEyePos.X + Math.Cos(speed) * vector.X -
				Math.Sin(speed)*vector.Z);
		}
		//*************New Functions for Camera Processing. Reference from NeHe ******

		//*******************************************************************
		public void SetCameraProjection(float fov, float aspect, float near, float far)
		{
		}
		
		//*******************************************************************
		public void SetCameraView(Vector3 eye, Vector3 origin, Vector3 lookat, Vector3 up)
		{
		}
		
		//*************************************************************
		public void SetupCamera(ref Device device, float aspectRatio)
		{
			// SetCameraDefault must run first because it sets the field of view and clip planes
			// that the projection matrix below reads.
			SetCameraDefault ();
			m_Aspect = aspectRatio;
			device.Transform.Projection = Matrix.PerspectiveFovLH(m_FOV, m_Aspect, m_NearPlane, m_FarPlane );
			device.Transform.View = Matrix.LookAtLH(m_vectorEyePos, m_LookAtVector, m_upVector);
		}
		#endregion
		#region Methods
		//*******************************************************************
		public void Rotate(float h, float v)
		{
			m_hRotation += h;
			m_vRotation += v;
			
			UpdatePosition();
		}
		//*******************************************************************
		public void Zoom(float dist)
		{
			m_radius += dist;
			// Radius stays at 0.01 or more so the eye never lands on the target, where LookAtLH
			// has no direction.
			if (m_radius < 0.01f)
				m_radius = 0.01f;
			UpdatePosition();
		}
		//*******************************************************************
		public void SetTarget(Vector3 newTarget)
		{
			m_LookAtVector = newTarget;
			
		}
		//*******************************************************************
		public void SetRadius(float newRadius)
		{
			m_radius = newRadius;
		}
		//*******************************************************************
		public void UpdatePosition()
		{
			// Vertical and Horizontal Angles Can Both Be Positive or Negative
			m_vectorEyePos.X = (float)(m_radius * Math.Cos(m_vRotation) * Math.Cos(m_hRotation));
			m_vectorEyePos.Y = (float)(m_radius * Math.Sin(m_vRotation));
			m_vectorEyePos.Z = (float)(m_radius * Math.Cos(m_vRotation) * Math.Sin(m_hRotation));
			if (m_hRotation > 2.0*(float)Math.PI)
				m_hRotation -= (2.0f*(float)Math.PI);
			if (m_hRotation < 0.0)
				m_hRotation += (2.0f*(float)Math.PI);
			if (m_vRotation > 2.0*(float)Math.PI)
				m_vRotation -= (2.0f*(float)Math.PI);
			if (m_vRotation < 0.0)
				m_vRotation += (2.0f*(float)Math.PI);
			// Between 90 and 270 degrees of vertical rotation the camera has passed over the top,
			// so the up vector flips to keep the view from turning upside down.
			if (m_vRotation > Math.PI/2.0 && m_vRotation < 3.0*Math.PI/2.0)
				m_upVector = new Vector3(0f, -1f, 0f);
			else
				m_upVector = new Vector3(0f, 1f, 0f);
			// The offset is relative to the target, so SetTarget needs an UpdatePosition call
			// before the eye follows it.
			m_vectorEyePos += m_LookAtVector;
		}
		#endregion
	}
}
