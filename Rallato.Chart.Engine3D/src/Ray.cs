/*
 * Builds a picking ray from a mouse position. The pixel is mapped into the viewport's -1..1 range
 * and divided by the projection's scale terms, which gives a view-space direction at depth 1. The
 * inverse view matrix then turns that direction into world space, and its translation row gives
 * the camera position as the origin.
 */
using System.Drawing;
using MxDX = Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

// Chart Toolkit classes

namespace Rallato.Chart.Engine3D
{
	public class Ray
	{
		private MxDX.Vector3 m_origin;
		private MxDX.Vector3 m_direction;
		private int m_width;
		private int m_height;
		private System.Drawing.Point m_coords;

		public MxDX.Vector3 Origin
		{
			get
			{
				return m_origin;
			}
			set
			{
				m_origin = value;
			}
		}
		public MxDX.Vector3 Dir
		{
			get
			{
				return m_direction ;
			}
			set
			{
				m_direction = value;
			}
		}
		public int Width
		{
			get
			{
				return m_width;
			}
			set
			{
				m_width = value;
			}
		}
		public int Height
		{
			get
			{
				return m_height;
			}
			set
			{
				m_height = value;
			}
		}
		public System.Drawing.Point Coords
		{
			get
			{
				return m_coords;
			}
			set
			{
				m_coords = value;
			}
		}
		public Ray()
		{
			m_origin.X		=0;
			m_origin.Y		=0;
			m_origin.Z		=0;
			m_direction.X	=0;
			m_direction.Y	=0;
			m_direction.Z	=0;
			m_width			=0;
			m_height		=0;
		}
		public void Create(World world, int x, int y, int Width, int Height)
		{
			m_width						= Width;
			m_height					= Height;
			m_coords.X					= x;
			m_coords.Y					= y;

			MxDX.Matrix m;
			m							= world.m_camera.ProjectionMatrix;

			float l_hh, l_ww;
			l_ww						= m.M11;
			l_hh						= m.M22;

			float l_ratio;
			l_ratio						= (float) Width / (float)Height;

			MxDX.Vector3 l_mousePos;
			// With x = 400 in an 800-wide view, 2*400/800 - 1 = 0, the centre. The y value is
			// negated because screen y grows downward while view-space y grows upward.
			l_mousePos.X				= (( 2.0f * (float)x )/(float)Width - 1.0f ) / l_ww;
			l_mousePos.Y				= (-(2.0f * (float)y )/(float)Height + 1.0f ) / l_hh;
			l_mousePos.Z				= 1.0f;

			Microsoft.DirectX.Matrix inv	= world.m_camera.ViewMatrix;
			inv.Invert();
			Microsoft.DirectX.Matrix m1;
			m1	= inv;
			// Only the 3x3 rotation part of the inverse view acts on the direction. The result is
			// not normalised.
			m_direction.X			= l_mousePos.X * m1.M11 + l_mousePos.Y * m1.M21 + l_mousePos.Z * m1.M31;
			m_direction.Y			= l_mousePos.X * m1.M12 + l_mousePos.Y * m1.M22 + l_mousePos.Z * m1.M32;
			m_direction.Z			= l_mousePos.X * m1.M13 + l_mousePos.Y * m1.M23 + l_mousePos.Z * m1.M33;
			
			// The fourth row of the inverse view matrix is the camera's position in world space.
			m_origin.X				= m1.M41;
			m_origin.Y				= m1.M42;
			m_origin.Z				= m1.M43;
		}
	}
}
