/*
 * Chooses which teeth models the World renders, based on the dentition states of the teeth in a
 * mouth filter. SelectTeethModels sets the static m_toothTypes and the view's ViewToothType to
 * Primary, Mixed or Permanent and fills the matching scene graph. It then calls
 * SetDefaultRotations, which resets each tooth in the active 3D or arch view. Two predicates test
 * paint codes. ResetMemoryMapFactory reloads models through the MMFactory singleton onto the
 * current device.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared.Nondb.MemoryMap;

using Rallato.Common.Mouth;

namespace Rallato.Chart.Engine3D 
{
	#region World class

	public partial class World
	{
		#region Member Variables

		/// <summary>
		/// Signature for a callback that takes the Direct3D Device.
		/// </summary>
		public delegate void AsyncDelegate(Device device);

        /// <summary>
        /// Static, so every World instance shares one tooth view kind; it starts as Permanent.
        /// </summary>
        static internal EToothView m_toothTypes = EToothView.Permanent;

		#endregion

        private void SetDefaultRotations()
        {
            // The index moves in step with the foreach, so entry i of the group supplies the tooth
            // mesh to reset.
            int i = 0; // avoids an error when teeth have conditions
            // Only the 3D and arch levels are reset; LinearView leaves rotations untouched.
            if (theLevel == ELevel.ThreeDView)
            {
                MeshObject tooth;
                foreach (MeshGroup roots in threeDview.m_sceneGraph[0] as toothGroup)
                {
                    // Element 0 of each group entry is taken as the tooth mesh.
                    tooth = (threeDview.m_sceneGraph[0] as toothGroup)[i][0] as MeshObject;
                    tooth.RestoreDefaultRotation();
                    i++;
                }
            }
            else if (theLevel == ELevel.ArchView)
            {
                MeshObject tooth;
                foreach (MeshGroup roots in archView.m_sceneGraph[0] as toothGroup)
                {
                    tooth = (archView.m_sceneGraph[0] as toothGroup)[i][0] as MeshObject;
                    tooth.RestoreDefaultRotation();
                    i++;
                }
            }
        }//SetDefaultRotations

		/// <summary>
		/// Decides the dentition case from the first permanent tooth found: any entry before it,
		/// whatever its state, counts as left over and marks primary teeth present. Example: if
		/// entries 0 to 2 are not permanent and entry 3 is, the counter is 3 and the result is
		/// Mixed. Returns true only when no permanent tooth was found.
		/// </summary>
		private bool SelectTeethModels(IChartMouthFilter mouthFilter)
		{
			bool primaryTeethPresent = false;
			bool permTeethPresent = false;
			int teethPrescribedLeftOver = 0;

			////////////////////////////////////////////////////////////////////////////
			//	Step 0: Determine permanent teeth listing in CTMouth
			//	  DentitionState -- 0: no state, 1: permanent, 2: primary
			////////////////////////////////////////////////////////////////////////////
			//	We use this to determine the set of teeth we need to paint.
			//	For the purpose of rendering, we classify teeth into three buckets:
			//	Bucket 1: Primary
			//	Bucket 2: Permanent
			//	Bucket 3: Mixed
			///////////////////////////////////////////////////////////////////////////
            foreach (DisplayTooth tooth in mouthFilter.AllTeeth)
            {
                if( tooth.DentitionState == EDentitionState.PERMANENT )
                {
                    permTeethPresent = true;
                    break;
                }
                teethPrescribedLeftOver++;
            }

            // A count of zero means entry 0 was permanent, so the leading entries say nothing
            // about primary teeth and a second pass checks states.
            if (teethPrescribedLeftOver > 0)
            {
                primaryTeethPresent = true;
            } 
            else 
            {           

			    // Starts at index 0, since the counter is zero here, reads entries by index up to
			    // NUM_PERM_TEETH - 1, and stops at the first PRIMARY one.
			    for(int cnt=teethPrescribedLeftOver; cnt < NUM_PERM_TEETH; cnt++)
			    {
                    if (((DisplayTooth)mouthFilter.AllTeeth[cnt]).DentitionState == EDentitionState.PRIMARY)
                    {
					    primaryTeethPresent = true;
                        m_toothTypes = EToothView.Mixed; // avoids an error when teeth have conditions
					    break;
                    }
			    }
            }
			////////////////////////////////////////////////////////////////////////////
			//  Step 1: If no permanent teeth are present, render as a primary
            //          dentition case.
			////////////////////////////////////////////////////////////////////////////
			if( ! permTeethPresent )
			{		
                // Here the counter equals the number of teeth, and the same scene graph fill as
                // the permanent case is used.
                theView.ViewToothType = EToothView.Primary;
                m_toothTypes = EToothView.Primary;
				FillSceneGraph();
			}
            else if (primaryTeethPresent && permTeethPresent == true)
            {
                theView.ViewToothType = EToothView.Mixed;
                m_toothTypes = EToothView.Mixed;
                // Only the mixed case passes the mouth filter on to its scene graph fill.
                FillMixedSceneGraph(mouthFilter);
            }
			else if (permTeethPresent)
			{
                // Reached only when entry 0 was permanent and the second pass found no primary
                // tooth.
                theView.ViewToothType = EToothView.Permanent;
                m_toothTypes = EToothView.Permanent;
                FillSceneGraph();
			}

            // Rotations are reset only when filling left the scene graph non-empty, because
            // SetDefaultRotations indexes into it.
            if (!m_IsSceneGraphEmpty)
            {
                SetDefaultRotations();
            }

            if (permTeethPresent)
            {
                return false;
            }
            else
            {
                return true;
            }
		}//SelectTeethModels

		/// <summary>
		/// Has the EventHandler shape and an empty body, so calling it has no effect.
		/// </summary>
		private void device_Disposing(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Returns true at the first entry with any of the six listed paint types, such as Crown,
		/// FULL_PONTIC or VENEER; an empty array gives false.
		/// </summary>
		private bool IsPaintTypeCrown(PaintInformation[] paintCodes)
		{
			for(int i=0; i<paintCodes.Length; i++)
			{
				if(paintCodes[i].PaintType ==Rallato.PORep.EPaintType.Crown || 
					paintCodes[i].PaintType == Rallato.PORep.EPaintType.END_OF_PRIMARY_TEETH_MAXIL || 
					paintCodes[i].PaintType == Rallato.PORep.EPaintType.FULL_PONTIC || 
					paintCodes[i].PaintType == Rallato.PORep.EPaintType.PARTIAL_ADJACENT || 
					paintCodes[i].PaintType == Rallato.PORep.EPaintType.PARTIAL_OPPOSING || 
					paintCodes[i].PaintType == Rallato.PORep.EPaintType.VENEER)
					return true;
			}
			
			return false;
		}

		/// <summary>
		/// Returns true at the first entry that is a root, crown or primary root countersink, or
		/// that IsPaintTypeBridgePonticType accepts; an empty array gives false.
		/// </summary>
		private bool IsPaintTypeCrown_ToothExtracted(PaintInformation[] paintCodes)
		{
			for(int i=0; i<paintCodes.Length; i++)
			{
				if(paintCodes[i].PaintType == Rallato.PORep.EPaintType.ROOT_COUNTERSINK || 
					paintCodes[i].PaintType == Rallato.PORep.EPaintType.CROWN_COUNTERSINK || 
					paintCodes[i].PaintType == Rallato.PORep.EPaintType.PRIMARY_ROOT_COUNTERSINK || 
					IsPaintTypeBridgePonticType(paintCodes[i].PaintType))
					return true;
			}
			
			return false;
		}

		/// <summary>
		/// Reloads the gums/tongue, root, crown, bridge and implant models from the memory map
		/// </summary>
		private void ResetMemoryMapFactory()
		{
			// get the factory instance
			MMFactory mmFactory = MMFactory.Instance;

			// Gums and Tongue
			mmFactory.Load3DGumsTongueModelsFromMemoryMap(ref tongueGums, device);
			// Separate gums/tongue sets go into pritongueGums and mixedtongueGums; every load
			// passes its field by ref, so the factory can replace it, and all loads use the same
			// device.
			mmFactory.LoadPri3DGumsTongueModelsFromMemoryMap(ref pritongueGums, device);
			mmFactory.LoadMixed3DGumsTongueModelsFromMemoryMap(ref mixedtongueGums, device);

			// Load NewRoot Models
			mmFactory.LoadNewRootModelsFromMemoryMap(ref newRoots, device);

			// Load new Crown Models
			mmFactory.LoadNewCrownModelsFromMemoryMap(ref newCrowns, device);
			
			// Load bridge models
			mmFactory.LoadBridgeModelsFromMemoryMap(ref toothAdornments, device);

			// Load implant models
			mmFactory.LoadImplantModelsFromMemoryMap(ref implants, device);
		}

	}//World

	#endregion

}//namespace Rallato.Chart.Engine3D 
