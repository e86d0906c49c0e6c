using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Rallato.Chart.Engine3D
{
	#region toothPos concrete class

	/// <summary>
	/// Holds a tooth's desired rotation and translation.
	/// </summary>
	internal class toothPos
	{
		// member variables
		internal Microsoft.DirectX.Quaternion m_rot; // represents the desired rotation
		/// <summary>
		/// Both properties read and write these fields directly, with no checking.
		/// </summary>
		internal Microsoft.DirectX.Vector3 m_loc;    // represents the desired translation

		#region property accesor routines

		public Quaternion Rot
		{
			get 
			{
				return m_rot;
			}
			set
			{
				m_rot = value;
			}
		}

		public Vector3 Loc
		{
			get 
			{
				return m_loc;
			}
			set
			{
				m_loc = value;
			}
		}

		#endregion

	}//toothPos

	#endregion

}//namespace Rallato.Chart.Engine3D
