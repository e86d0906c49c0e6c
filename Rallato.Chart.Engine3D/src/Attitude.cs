/*
 * Holds pitch, heading and roll angles, and offers two helpers that shift an angle by one full
 * turn toward the range 0 to 2π or −π to π.
 */
using System;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// Summary description for Attitude.
	/// </summary>
	public struct Attitude
	{
		public float Pitch;
		public float Heading;
		public float Roll;
		public Attitude(float pitch, float heading, float roll)
		{
			Pitch = pitch;
			Heading = heading;
			Roll = roll;
		}
		

		/// <summary>
		/// Shifts at most once, so 7π comes back as 5π.
		/// </summary>
		public static float Aepc(float angle)
		{
			if(angle > 2.0*Math.PI)
				angle -= 2.0f*(float)Math.PI;
			if(angle < 0.0f)
				angle += 2.0f*(float)Math.PI;
			return angle;
		}

		public static float Aepc2(float angle)
		{
			if(angle > 1.0*Math.PI)
				angle -= 2.0f*(float)Math.PI;
			if(angle < -1.0*Math.PI)
				angle += 2.0f*(float)Math.PI;
			return angle;
		}
	}
}
