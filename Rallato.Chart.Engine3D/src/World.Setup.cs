using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// The setup of the world: the camera, the device settings and the tables that place every tooth, bridge, gum and
	/// tongue mesh. Each arch is a half ellipse: in the arch view it lies in the screen plane (the
	/// upper arch above with its incisors at the top, the lower arch below with its incisors at the
	/// bottom); in the 3D view it lies flat, the incisors towards the camera, the upper teeth above
	/// the lower. As in the 2D chart, tooth 1 (the patient's upper right) is on the viewer's left (-X).
	/// </summary>
	public partial class World
	{
		private const float ARCH_HALF_WIDTH = 1.0f;      // centre of the last molar from the midline
		private const float ARCH_DEPTH = 0.9f;           // molars to incisors
		private const float ARCH_VIEW_GAP = 0.1f;        // arch view: between the two arches' molars
		private const float THREE_D_HALF_HEIGHT = 0.25f; // 3D view: occlusal plane to a tooth's centre
		private const float PRIMARY_ARCH_SCALE = 0.75f;
		private const float ARCH_END_ANGLE = 0.15f;      // radians kept free at each end of the half ellipse

		public World()
		{
			m_camera = new Camera();
			enumerationSettings = new D3DEnumeration();
			graphicsSettings = new D3DSettings();
			presentParams = new PresentParameters();
			m_toothPositions = new System.Collections.ArrayList();
			teethMeshList = new System.Collections.ArrayList();
			tongueGums = new System.Collections.ArrayList();
			pritongueGums = new System.Collections.ArrayList();
			mixedtongueGums = new System.Collections.ArrayList();
			toothAdornments = new System.Collections.ArrayList();
			implants = new System.Collections.ArrayList();
			newRoots = new System.Collections.ArrayList();
			newCrowns = new System.Collections.ArrayList();
			if (m_toothTypes == 0)
				m_toothTypes = EToothView.Permanent;
			// No model is in memory yet, so the first device set-up reads them.
			m_NeedToLoadModels = true;

			ArchPerms = PlaceTeeth(MAXILLARY_MAX_NUM, 1f, false);
			ThreeDPerms = PlaceTeeth(MAXILLARY_MAX_NUM, 1f, true);
			ArchPrimarys = PlaceTeeth(MAXILLARY_MAX_NUM_PRIM, PRIMARY_ARCH_SCALE, false);
			ThreeDPrimarys = PlaceTeeth(MAXILLARY_MAX_NUM_PRIM, PRIMARY_ARCH_SCALE, true);
			// Mixed dentition fills the permanent slots, in the permanent places.
			ArchMixed = (Vector3[])ArchPerms.Clone();
			ThreeDMixed = (Vector3[])ThreeDPerms.Clone();

			BridgeArchPerms = PlaceBridges(ArchPerms);
			Bridge3DPerms = PlaceBridges(ThreeDPerms);
			BridgeArchPrimarys = PlaceBridges(ArchPrimarys);
			Bridge3DPrimarys = PlaceBridges(ThreeDPrimarys);

			// Gums and tongue sit at the middle of their arches; the tongue under the upper arch.
			m_topGumsLocation = new Vector3(0, THREE_D_HALF_HEIGHT, -ARCH_DEPTH / 2);
			m_bottomGumsLocation = new Vector3(0, -THREE_D_HALF_HEIGHT, -ARCH_DEPTH / 2);
			m_bottomSideGumsLocation = m_bottomGumsLocation;
			m_tongueLocation = new Vector3(0, -THREE_D_HALF_HEIGHT / 2, -ARCH_DEPTH / 4);
			m_topPrimaryGumsLoc = m_topGumsLocation * PRIMARY_ARCH_SCALE;
			m_bottomPrimaryGumsLoc = m_bottomGumsLocation * PRIMARY_ARCH_SCALE;
			m_primaryTongueLoc = m_tongueLocation * PRIMARY_ARCH_SCALE;
			m_topMixedGumsLoc = m_topGumsLocation;
			m_bottomMixedGumsLoc = m_bottomGumsLocation;
			m_mixedTongueLoc = m_tongueLocation;
		}

		/// <summary>
		/// The places of 2 * perArch teeth in chart order: the upper arch from the patient's right
		/// (-X) to left, then the lower arch from left (+X) to right.
		/// </summary>
		private static Vector3[] PlaceTeeth(int perArch, float scale, bool threeD)
		{
			Vector3[] places = new Vector3[2 * perArch];
			float step = (float)(Math.PI - 2 * ARCH_END_ANGLE) / (perArch - 1);
			for (int i = 0; i < perArch; i++)
			{
				float angle = ARCH_END_ANGLE + i * step;
				float x = -ARCH_HALF_WIDTH * scale * (float)Math.Cos(angle);
				float forward = ARCH_DEPTH * scale * (float)Math.Sin(angle);
				if (threeD)
				{
					places[i] = new Vector3(x, THREE_D_HALF_HEIGHT, -forward);
					places[2 * perArch - 1 - i] = new Vector3(x, -THREE_D_HALF_HEIGHT, -forward);
				}
				else
				{
					places[i] = new Vector3(x, ARCH_VIEW_GAP / 2 + forward, 0);
					places[2 * perArch - 1 - i] = new Vector3(x, -ARCH_VIEW_GAP / 2 - forward, 0);
				}
			}
			return places;
		}

		/// <summary>
		/// A bridge joins a tooth and the next one of the same arch and sits half way; the entries
		/// run in chart order with no bridge from the last tooth of an arch (2 * perArch - 2 entries).
		/// </summary>
		private static Vector3[] PlaceBridges(Vector3[] teeth)
		{
			int perArch = teeth.Length / 2;
			Vector3[] places = new Vector3[teeth.Length - 2];
			int k = 0;
			for (int i = 0; i < teeth.Length - 1; i++)
			{
				if (i == perArch - 1)
					continue;
				places[k++] = (teeth[i] + teeth[i + 1]) * 0.5f;
			}
			return places;
		}
	}
}
