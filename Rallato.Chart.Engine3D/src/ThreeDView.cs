/*
 * Draws the whole mouth. In memory-map mode it first sets one material, no texture and Gouraud
 * shading. It then draws each tooth group in scene slot 0, and the soft tissue in slot 1 when gums
 * are on.
 */
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

// Chart Toolkit classes

namespace Rallato.Chart.Engine3D
{
	public class ThreeDView : View
	{
		public ThreeDView(Device dv) : base(dv)
		{
		}

		public override void Render(Microsoft.DirectX.Vector3 axis, float rotation, float transparency)
		{
			if(MeshObject.MMF)
			{
				device.Material	=	m_mouthMaterial;
				device.SetTexture(0, null);
				device.RenderState.ShadeMode = Microsoft.DirectX.Direct3D.ShadeMode.Gouraud;
			}
			int	index			=	0;

			foreach(MeshGroup mg in m_sceneGraph[0] as toothGroup)
			{
				// Each group gets its position in the list as its index: 0, 1, 2 and so on.
				mg.AnimateTeeth(axis,rotation, index++);
			}
			// The gums are drawn only when slot 1 holds at least one mesh.
			if(m_gumsOn && ((MeshGroup)m_sceneGraph[1]).m_group.Count>0)
			{
				((MeshGroup)m_sceneGraph[1]).AnimateSoftTissue( axis, rotation, transparency );
			}
		}
		public override void Render(int Width, int Height)
		{
			if(MeshObject.MMF)
			{
				device.Material	=	m_mouthMaterial;
				device.SetTexture(0, null);
				device.RenderState.ShadeMode = Microsoft.DirectX.Direct3D.ShadeMode.Gouraud;
			}			
			
			int i  = default(int);
			foreach(MeshGroup mg in m_sceneGraph[0] as toothGroup)
			{
				mg.Render();
				i++;
			}
			// This path tests only that slot 1 exists, not that it has any meshes.
			if(m_gumsOn && m_sceneGraph.Count>1)
			{
				((MeshGroup)m_sceneGraph[1]).RenderTissues();
			}
		}
		public override void Select(Ray r)
		{
		}
		private Material m_mouthMaterial;
		private const int DEFAULT_SOFTISSUE_INTENSITY = 120;
	}
}
