/*
 * Turns mouse input into a rotation quaternion and a translation matrix for the 3D chart.
 * SetWindow must run before the mouse handlers, since ScreenToVector divides by the stored width,
 * height and radius. A right-button drag projects the press point and each later point onto a unit
 * sphere, then rotates from the quaternion saved at the press by the arc between those points.
 * Left-button drags multiply per-event translation steps into internaltranslationMatrix, either
 * across the screen or, with TurnOnMoveZ, along Z. CalcRotation builds a quaternion from two
 * points separately, using m_TballRadius.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using D3DRES=Microsoft.DirectX.Direct3D;

namespace Rallato.Chart.Engine3D
{
	public class MyTrackball
	{
		const float SQ_ROOT2 = 1.4142135f;
		const float SQ_ROOT2_DIV2 = 0.70710677f;

		private Vector3 m_axis;
		private float m_angle;
		private Vector3 point1;
		private Vector3 point2;
		private Quaternion m_quat;
		private float m_TballRadius;
		private int m_winWidth;
		private int m_winHeight;
		private bool m_moveInZ = false;

		int internalWidth, internalHeight;
		float internalradius, internalradiusTranslation;
		Quaternion internaldownQuat, internalnowQuat;
		public Matrix internaltranslationMatrix;
		Matrix internaltranslationDelta;
		bool internaldragging;
		Vector3 internalvectorDown;

		/// <summary>
		/// Last cursor position, saved on a press or a translation move, so each move applies only
		/// the step since the previous event.
		/// </summary>
		int saveMouseX, saveMouseY;

		System.Windows.Forms.Control m_parent;

		public Matrix TranslationMatrix
		{
			get
			{
				return internaltranslationMatrix;
			}
		}

		public bool TurnOnMoveZ
		{
			get
			{
				return m_moveInZ;
			}
			set
			{
				m_moveInZ = value;
			}
		}
        public void SetWindow(int width, int height, float radius)
        {
            internalWidth = width;
            internalHeight = height;
            internalradius = radius;
        }
        /// <summary>
        /// Maps a cursor position to a unit vector. For example, width 800, height 600, radius 1
        /// and cursor (600, 300) give x = -(600 - 400) / 400 = -0.5, y = 0, mag 0.25 and z =
        /// sqrt(0.75) ≈ 0.866.
        /// </summary>
        Vector3 ScreenToVector(int xpos, int ypos)
        {
            float x = -(xpos - internalWidth / 2) / (internalradius * internalWidth / 2);
            float y = (ypos - internalHeight / 2) / (internalradius * internalHeight / 2);
            float z = 0.0f;
            float mag = x * x + y * y;

            // Outside the unit circle the point is scaled onto the rim and z stays 0, so the
            // result is still a unit vector.
            if (mag > 1.0f)
            {
                float scale = 1.0f / (float)System.Math.Sqrt(mag);
                x *= scale;
                y *= scale;
            }
            else
                z = (float)System.Math.Sqrt(1 - mag);

            // Return the trackball vector
            return new Vector3(x, y, z);
        }

        void OnContainerMouseDown(object sender, MouseEventArgs  e)
        {
            saveMouseX = e.X;
            saveMouseY = e.Y;
            if (e.Button == MouseButtons.Right)
            {
                internaldragging = true;
                internalvectorDown = ScreenToVector(e.X, e.Y);
                // Rotation during this drag is measured against the orientation at the press, so
                // dragging back to the press point restores it.
                internaldownQuat = internalnowQuat;
            }
        }

        void OnContainerMouseUp(object sender, MouseEventArgs  e)
        {
            if (e.Button == MouseButtons.Right)
                internaldragging = false;
        }

        void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (internaldragging)
                {
                    Vector3 curVector = ScreenToVector(e.X, e.Y);

                    Quaternion q = GraphicsUtility.D3DXQuaternionAxisToAxis(internalvectorDown, curVector);
                    internalnowQuat = internaldownQuat;
                    internalnowQuat = Quaternion.Multiply(internalnowQuat, q);
                }
                // A right-button move sets the flag even without a press, so later moves rotate
                // from the last stored press vector and quaternion.
                internaldragging = true;
            }
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Middle)
            {
                float moveX = (float)(saveMouseX - e.X) * internalradiusTranslation / internalWidth;
                float moveY = (float)(saveMouseY - e.Y) * internalradiusTranslation / internalHeight;
                if (m_moveInZ && e.Button == MouseButtons.Left)
                {
                    // e.Y is negative only when the cursor is above the client area, and there the
                    // Z step takes the opposite sign.
                    if (e.Y < 0)
                    {

                        internaltranslationDelta = Matrix.Translation(0, 0, 10 * (-moveY));
                        internaltranslationMatrix =
                            Matrix.Multiply(internaltranslationMatrix, internaltranslationDelta);


                    }
                    else
                    {
                        internaltranslationDelta = Matrix.Translation(0, 0, 10 * moveY);
                        internaltranslationMatrix =
                            Matrix.Multiply(internaltranslationMatrix, internaltranslationDelta);
                    }

                }
                else if (e.Button == MouseButtons.Left)
                {
                    //move content horizontally and vertically
                    internaltranslationDelta = Matrix.Translation(-10 * moveX, 10 * moveY, 0);
                    internaltranslationMatrix =
                        Matrix.Multiply(internaltranslationMatrix, internaltranslationDelta);


                }

                saveMouseX = e.X;
                saveMouseY = e.Y;
            }
        }				

		public void CalcRotation( System.Drawing.Point p1, System.Drawing.Point p2, ref Quaternion q)
		{
			Vector3 v;
		
			float length = 0.0f;

			float z = 0.0f;
			point1.X = p1.X;
			point1.Y = p1.Y;
			CalcZonSphere(p1, ref z);
		
			point1.Z = z;
		
			point2.X = p2.X;
			point2.Y = p2.Y;
			CalcZonSphere(p2, ref z);
			point2.Z =z;
		
			v = point1 - point2;
			length =(float)System.Math.Sqrt(v.X*v.X + v.Y*v.Y + v.Z*v.Z);
			// The chord between the two points, divided by 1.4 and capped at 1, becomes the sine
			// of the half-angle. A chord of 0.7 gives a = 0.5 and an angle of 2·asin(0.5) ≈ 1.047
			// radians.
			float a=length / 1.4f;
			if(a>= 1.0f)
			{
				a= 1.0f;
			}
			else if(a <= -1.0f)
			{
				a = -1.0f;
			}
			
			m_angle = 2.0f * (float)System.Math.Asin(a);
			
			m_axis = Vector3.Cross(point1,point2);
			q=Quaternion.RotationAxis(m_axis,m_angle);

		}
		/// <summary>
		/// Closer than r·√2/2 to the centre, the point lies on a sphere of radius r; beyond that,
		/// it lies on z = r²/(2d). Both give r/√2 at the boundary, so z is continuous.
		/// </summary>
		void CalcZonSphere(Point p, ref float z)
		{
			float d = 0.0f;
			float TBALL_RADIUS_DIV2=0.0f;
			d=(float)System.Math.Sqrt(p.X*p.X +p.Y*p.Y);
			if(d<m_TballRadius*SQ_ROOT2_DIV2)
			{
				z =(float) System.Math.Sqrt(m_TballRadius*m_TballRadius-d*d);
			}
			else
			{
				TBALL_RADIUS_DIV2 = m_TballRadius/SQ_ROOT2;
				z = TBALL_RADIUS_DIV2 * TBALL_RADIUS_DIV2 / d;
			}
			// Both branches give z ≥ 0, so after negation the returned z is never positive.
			z=-z;
		}
	}
}
