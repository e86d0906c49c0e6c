/*
 * Turns one tooth's chart paint entries into changes in the 3D tooth scene. ApplyPaintTypes builds
 * a surface mask from the entry and maps its paint type through MapPaintTypeToDBPaintType. It then
 * either attaches Paint3dRecord treatments to the tooth's crown mesh in theView, or, for bridge
 * and implant types, calls AddToothAdornment. AddToothAdornment rebuilds the tooth's MeshGroup
 * from theView's crown and root plus extra bridge and implant meshes, and stores it in archView or
 * threeDview according to m_currentLevel. The Is...Type predicates feed GetTreatmentFillType,
 * which chooses how a treatment is filled. Tooth numbers run 1 to 16 on the TOP arch and 17 to 32
 * on the BOTTOM arch, and number minus one indexes the scene graph.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Microsoft.Win32;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.Direct3DX;

using Rallato.Shared;
using Rallato.Shared.Nondb;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared.Settings.Chart;

using winfrm = System.Windows.Forms;
using PaintType = Rallato.Shared.Nondb.PaintType;



namespace Rallato.Chart.Engine3D
{
    public partial class World
    {
        /// <summary>
        /// Paints one chart entry pi onto tooth dispt. InternalToothNum is 1-based and reads
        /// theView's toothGroup at InternalToothNum - 1, whose member [0] receives treatments and
        /// fill type. The method branches on the mapped paint type: crowns, facings, the three
        /// types mapped to None, and everything else. A Paint3dRecord whose Success is false is
        /// dropped without notice, except for implant types.
        /// </summary>
        private void ApplyPaintTypes(DisplayTooth dispt, PaintInformation pi, int InternalToothNum)
        {
            // Starts empty. A surface bit is set only when the chart marks that surface and every
            // SurfaceRestorationFlag bit tested for it is clear. For example, pi.Distal with
            // HasBuccal set leaves Distal out of the mask.
            PaintType.PaintSurfMaskFlags paintsurf = 0;
            #region Explanation
            //we need to check which surfaces are not restored ie RestorationSurfaceFlag is 0,
            //then check if these surfaces are setup like we want to restore them (paintchecker is checked for that surface)
            //if so, we add mesial/occ/distal etc flag, else we do nothing, and the surface will still show.  
            //                
            //  masks clears out the bits we want to check and lets us check if they are 0
            #endregion

            TreatmentFillType fillType;

            // Mesial is suppressed only by the two stand-alone root bits, not by any Has flag.
            if(pi.Mesial && (pi.SurfaceRestorationFlag & (SurfaceRestorationFlags.StandAloneRootDistal | SurfaceRestorationFlags.StandAloneRootMesial)) == 0)
            {
                paintsurf |= PaintType.PaintSurfMaskFlags.Mesial;
            }
            // Occlusal is the most restrictive test: any of the four Has surface bits or either
            // stand-alone root bit drops it.
            if(pi.Occulsal && (pi.SurfaceRestorationFlag & (SurfaceRestorationFlags.HasBuccal | SurfaceRestorationFlags.HasLingual | SurfaceRestorationFlags.HasMesial | SurfaceRestorationFlags.HasDistal | SurfaceRestorationFlags.StandAloneRootMesial | SurfaceRestorationFlags.StandAloneRootDistal)) == 0)
            {
                paintsurf |= PaintType.PaintSurfMaskFlags.Occlusal;
            }
            // Distal is blocked by the lingual and buccal restoration bits, not by HasDistal.
            if(pi.Distal && (pi.SurfaceRestorationFlag & (SurfaceRestorationFlags.HasLingual | SurfaceRestorationFlags.HasBuccal)) == 0)
            {
                paintsurf |= PaintType.PaintSurfMaskFlags.Distal;
            }
            // Lingual is blocked by HasLingual or the mesial stand-alone root.
            if(pi.Lingual && (pi.SurfaceRestorationFlag & (SurfaceRestorationFlags.HasLingual | SurfaceRestorationFlags.StandAloneRootMesial)) == 0)
            {
                paintsurf |= PaintType.PaintSurfMaskFlags.Lingual;
            }
            // Facial is blocked by HasBuccal or the distal stand-alone root.
            if(pi.Facial && (pi.SurfaceRestorationFlag & (SurfaceRestorationFlags.HasBuccal | SurfaceRestorationFlags.StandAloneRootDistal)) == 0)
            {
                paintsurf |= PaintType.PaintSurfMaskFlags.Facial;
            }
            // Class five is added with no restoration check; the crown branch may strip it again
            // if no record exists for it.
            if(pi.Classfive)
            {
                paintsurf |= PaintType.PaintSurfMaskFlags.ClassFive;
            }            
			// The mapping collapses variants, so the original pi.PaintType is still used below for
			// the fill type and for the None switch. For example, CompleteCrown_AlloyDesign maps
			// to Crown but still gets a Hatched fill.
			EPaintType eDBPaintType = MapPaintTypeToDBPaintType(pi.PaintType);
            // The record is keyed by dispt's own tooth number, narrowed to short, while
            // InternalToothNum is used only to find the scene objects.
            short toothNum = (short)dispt.PelneroToothNumber;
            PaintType.Paint3dRecord tpa;

            if (eDBPaintType == EPaintType.Crown)
            {
                // All three complete crown variants are recorded under CompleteCrown_ToothDesign;
                // the chosen variant survives only through fillType.
                eDBPaintType = EPaintType.CompleteCrown_ToothDesign;
                fillType = GetTreatmentFillType(pi.PaintType);
                // An empty mask skips the combined record, but the restoration-flag loop below can
                // still add crown pieces.
                if (paintsurf != 0)
                {
                    // One record covers every surface in the mask together, unlike the facing
                    // branch, which splits them.
                    tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)paintsurf, (short)pi.ChartStatus);
                    if (tpa.Success)
                    {
                        // Do not bother checking for status here,
                        // bad status here may be overlapped by later crown/bridge/implant treatments
                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;
                    }
                    else if ((paintsurf & (PaintType.PaintSurfMaskFlags.ClassFive)) > 0)
                    {
                        // It was a class 5, but there is no class five crown defined in paint3d,
                        paintsurf &= ~(PaintType.PaintSurfMaskFlags.ClassFive);
                        // Try once without
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)paintsurf, (short)pi.ChartStatus);
                        // Only one retry is made, with the ClassFive bit cleared. If that also
                        // fails, nothing is added for the combined mask.
                        if (tpa.Success)
                        {
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;
                        }
                    }
                }
                // Each restoration flag adds its own record. One record is built per mapping
                // element whose m_SRFlag overlaps the entry's flags, so two overlapping flags give
                // two records, each with the same fillType.
                if (pi.SurfaceRestorationFlag != 0)
                {
                    PaintType.PaintSurfMaskFlags aMask;
                    foreach (SurfaceRestorationMappingElement aMap in SurfaceRestorationMapping.GetMappings())
                    {
                        if ((pi.SurfaceRestorationFlag & aMap.m_SRFlag) > 0)
                        {
                            aMask = aMap.m_PaintSurfMaskFlag;
                            // The mapping's mask is used alone, independent of paintsurf built
                            // above.
                            tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)aMask, (short)pi.ChartStatus);
                            if (tpa.Success)
                            {
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;
                            }
                        }
                    }
                }
            }
            else if (eDBPaintType == EPaintType.Facing)
            {
                // Each surface gets its own single-bit record, so a missing record for one surface
                // does not block the others. The ClassFive bit has no per-surface record in this
                // branch.
                fillType = GetTreatmentFillType(pi.PaintType);
                // Paint as requested
                if (paintsurf != 0)
                {
                    if ((paintsurf & (PaintType.PaintSurfMaskFlags.Mesial)) > 0)
                    {
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)PaintType.PaintSurfMaskFlags.Mesial, (short)pi.ChartStatus);
                        if (tpa.Success)
                        {// Do not bother checking for status here,
                            // bad status here may be overlapped by later crown/bridge/implant treatments
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        }
                    }
                    if ((paintsurf & (PaintType.PaintSurfMaskFlags.Occlusal)) > 0)
                    {
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)PaintType.PaintSurfMaskFlags.Occlusal, (short)pi.ChartStatus);
                        if (tpa.Success)
                        {// Do not bother checking for status here,
                            // bad status here may be overlapped by later crown/bridge/implant treatments
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        }
                    }
                    if ((paintsurf & (PaintType.PaintSurfMaskFlags.Distal)) > 0)
                    {
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)PaintType.PaintSurfMaskFlags.Distal, (short)pi.ChartStatus);
                        if (tpa.Success)
                        {// Do not bother checking for status here,
                            // bad status here may be overlapped by later crown/bridge/implant treatments
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        }
                    }
                    if ((paintsurf & (PaintType.PaintSurfMaskFlags.Lingual)) > 0)
                    {
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)PaintType.PaintSurfMaskFlags.Lingual, (short)pi.ChartStatus);
                        if (tpa.Success)
                        {// Do not bother checking for status here,
                            // bad status here may be overlapped by later crown/bridge/implant treatments
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        }
                    }
                    if ((paintsurf & (PaintType.PaintSurfMaskFlags.Facial)) > 0)
                    {
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)PaintType.PaintSurfMaskFlags.Facial, (short)pi.ChartStatus);
                        if (tpa.Success)
                        {// Do not bother checking for status here,
                            // bad status here may be overlapped by later crown/bridge/implant treatments
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        }
                    }
                }
            }
            else if (eDBPaintType == EPaintType.None)
            {
                // Only PartialDenture, Contact and MissingOutline0 match a case. A paint type of
                // None itself also lands here, matches nothing and adds nothing.
                fillType = GetTreatmentFillType(pi.PaintType);
                switch (pi.PaintType)
                {
                    case EPaintType.PartialDenture:
                        // The original paint type is passed, since the mapped value is None and
                        // would not name a record.
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)EPaintType.PartialDenture, (short)paintsurf, (short)pi.ChartStatus);
                        if (tpa.Success) {
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;
                        }
                        break;
                    case EPaintType.Contact:
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)EPaintType.Contact, (short)paintsurf, (short)pi.ChartStatus);
                        if (tpa.Success) {
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;
                        }
                        break;
                    case EPaintType.MissingOutline0:
                        tpa = new PaintType.Paint3dRecord(toothNum, (short)EPaintType.MissingOutline0, (short)paintsurf, (short)pi.ChartStatus);
                        if (tpa.Success) {
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                            (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;
                        }
                        break;
                }
            }
            else
            {
                fillType = GetTreatmentFillType(pi.PaintType);
                // Built before the type checks so the implant test below can use its Success flag.
                tpa = new PaintType.Paint3dRecord(toothNum, (short)eDBPaintType, (short)paintsurf, (short)pi.ChartStatus);
                //
                // Implant Screw/Blade disappear because tpa.Success == false 
                // what was result of GroupOnly = 1 in paint3d.dat , please refer to Pelnero 0.3.1.10 paintref.cpp around line 1147
                //
                if (tpa.Success || (!tpa.Success && (eDBPaintType == EPaintType.Implant || eDBPaintType == EPaintType.ImplantPlanned)))
                {
                    // Implant types get through even when the record fails, because they are drawn
                    // through adornments and never add tpa. Bridge and plain types reach the inner
                    // branches only when tpa.Success is true.
                    if (IsPaintTypeBridgePonticType(pi.PaintType))
                    {
                        // The adornment's status comes from the tooth's first paint code, not from
                        // pi.ChartStatus, so PaintCodes must hold at least one entry.
                        PaintInformation[] p = dispt.PaintCodes;

                        // Bridge adornments are added only in Permanent or Mixed views; in Primary
                        // view only the treatment record is attached.
                        if (m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Mixed)
                        {
                            // Tooth 16 takes the BOTTOM call here, but AddToothAdornment ignores
                            // the arch for BRIDGE, so only the tooth number decides the mesh.
                            if (InternalToothNum < 16)
                            {
                                AddToothAdornment(InternalToothNum, Etooth_Adornments.BRIDGE, device, EArch.TOP, p[0].ChartStatus);
                            }
                            else
                            {
                                AddToothAdornment(InternalToothNum, Etooth_Adornments.BRIDGE, device, EArch.BOTTOM, p[0].ChartStatus);
                            }
                        }

                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;
                    }
                    else if (IsPaintTypeBridgeRetainerType(pi.PaintType))
                    {
                        // Retainers follow exactly the same steps as pontics; the separate
                        // predicate only keeps the two groups of paint types apart.
                        PaintInformation[] p = dispt.PaintCodes;
                        if (m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Mixed)
                        {
                            if (InternalToothNum < 16)
                            {
                                AddToothAdornment(InternalToothNum, Etooth_Adornments.BRIDGE, device, EArch.TOP, p[0].ChartStatus);
                            }
                            else
                            {
                                AddToothAdornment(InternalToothNum, Etooth_Adornments.BRIDGE, device, EArch.BOTTOM, p[0].ChartStatus);
                            }
                        }

                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;
                    }
                    else if (IsPaintTypeImplantType(pi.PaintType))
                    {
                        // Neither implant branch attaches tpa or sets FillType; the tooth is shown
                        // through the screw or blade mesh that the adornment adds.
                        PaintInformation[] p = dispt.PaintCodes;
                        // Implant adds a screw; the ImplantPlanned branch below adds a screw and a
                        // blade.
                        if (pi.PaintType == EPaintType.Implant)
                        {
                            // Meaning "Implant Screw", "Implant Screw-Placed"
                            if (m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Mixed)
                            {
                                // Here tooth 16 counts as TOP, matching the 1 to 16 range, and the
                                // arch picks which implant model AddToothAdornment loads.
                                if (InternalToothNum <= 16)
                                {
                                    // Top
                                    AddToothAdornment(InternalToothNum, Etooth_Adornments.IMPLANT_SCREW, device, EArch.TOP, p[0].ChartStatus);
                                }
                                else
                                {
                                    // Bottom
                                    AddToothAdornment(InternalToothNum, Etooth_Adornments.IMPLANT_SCREW, device, EArch.BOTTOM, p[0].ChartStatus);
                                }
                            }

                            // Check if preexisting tooth is extracted (or unerupted?)
                            if (dispt.Extracted &&
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1].getArray().Count > 1 &&
                                (IsPaintTypeCrown(dispt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dispt.PaintCodes)))
                            {
                                // Preexisting crown, the tooth is extracted
                                // Hide the tooth and it's root rendered from preexisting tooth
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].ToothRemoved = true;
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][1].ToothRemoved = true;

                                // Crown is forced to be rendered if type is implant while
                                // tooth is in preexisting crown
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].Hide = false;
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].Type = Etooth_Adornments.CROWN;

                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][1].Hide = true;
                            }
                        }
                        else if (pi.PaintType == EPaintType.ImplantPlanned)
                        {
                            // Meaning "Implant Blade", "Implant Blade-Placed"
                            if (m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Mixed)
                            {
                                // Same TOP and BOTTOM split as the screw, so teeth 1 to 16 use the
                                // upper blade model.
                                if (InternalToothNum <= 16)
                                {
                                    // Top
                                    AddToothAdornment(InternalToothNum, Etooth_Adornments.IMPLANT_BLADE, device, EArch.TOP, p[0].ChartStatus);
                                }
                                else
                                {
                                    // Bottom
                                    AddToothAdornment(InternalToothNum, Etooth_Adornments.IMPLANT_BLADE, device, EArch.BOTTOM, p[0].ChartStatus);
                                }
                            }

                            // Check if preexisting tooth is extracted (or unerupted?)
                            if (dispt.Extracted &&
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1].getArray().Count > 1 &&
                                (IsPaintTypeCrown(dispt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dispt.PaintCodes)))
                            {
                                // Preexisting crown, the tooth is extracted
                                // Hide the tooth and it's root rendered from preexisting tooth
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].ToothRemoved = true;
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][1].ToothRemoved = true;

                                // Crown is forced to be rendered if type is implant while
                                // tooth is in preexisting crown
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].Hide = false;
                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].Type = Etooth_Adornments.CROWN;

                                (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][1].Hide = true;
                            }
                        }
                    }
                    else if (tpa.Success)
                    {
                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].AddToothTreatment(tpa);
                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].FillType = fillType;

                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].ToothRemoved = false;
                        (theView.m_sceneGraph[0] as toothGroup)[InternalToothNum - 1][0].Hide = false;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only in ArchView. It walks archView's toothGroup by position and clears Selected on
        /// each group's member [0], then refreshes the Teeth3DControl form. At any other level
        /// nothing is changed and the form is not refreshed.
        /// </summary>
        public void ClearSelectedTeeth()
        {
            if (m_currentLevel == ELevel.ArchView)
            {
                int ind = 0;
                // The enumerated group is not read; ind tracks its position so the crown mesh is
                // fetched through the indexer.
                foreach (MeshGroup aG in archView.m_sceneGraph[0] as toothGroup)
                {
                    MeshObject oMeshObj = (archView.m_sceneGraph[0] as toothGroup)[ind][0];
                    if (oMeshObj.Selected)
                    {
                        // Inside the Selected check, toggling always yields false, so this only
                        // deselects.
                        oMeshObj.Selected = !oMeshObj.Selected;
                    }
                    ind++;
                }
                (m_teethWinForm as Teeth3DControl).UpdateToothForm();
            }
        }

        /// <summary>
        /// A null m_mouthFilter is taken to mean the scene has not been built yet, and the event is
        /// ignored. Otherwise every tooth's crown mesh is marked so its texture is loaded again on
        /// the next draw.
        /// </summary>
        private void ChartAppearance_AppearanceChanged(ChartAppearanceEventArgs e)
        {
            // If it's the very first time, don't bother
            if (m_mouthFilter != null)
            {
                // Only member [0] of each group is reset; roots and adornment meshes keep their
                // current textures.
                for (int ind = 0; ind < (theView.m_sceneGraph[0] as toothGroup).m_tgroup.Count; ind++)
                {
                    // Force all texture be loaded again
                    (theView.m_sceneGraph[0] as toothGroup)[ind][0].TextureSet = false;
                }
            }
        }

        /// <summary>
        /// Only the Primary and Permanet requests are handled; any other request leaves both fields
        /// unchanged, and Mixed is never set here. m_toothTypes and theView.ViewToothType are kept
        /// in step, and both ApplyPaintTypes and AddToothAdornment test m_toothTypes.
        /// </summary>
        private void Dentition_DentitionForAllTeethChanged(EDentitionChangeRequest eRequest)
        {
            // It's only yet possible to treat the majority type unify
            switch (eRequest)
            {
                case EDentitionChangeRequest.Primary:
                    m_toothTypes = EToothView.Primary;
                    theView.ViewToothType = EToothView.Primary;
                    break;
                case EDentitionChangeRequest.Permanet:
                    m_toothTypes = EToothView.Permanent;
                    theView.ViewToothType = EToothView.Permanent;
                    break;
            }
        }

        /// <summary>
        /// Load new bridge/implant elements and add them to any toothGroup object
        /// </summary>
        /// <param name="toothNumber">Internal tooth id ranged from 1-16/17-32</param>
        /// <param name="type">Adornment type</param>
        /// <param name="device">Externally created and maintained 3D device</param>
        internal void AddToothAdornment(int toothNumber, Etooth_Adornments type, Device device, EArch arch, EChartStatus status)
        {
            // A fresh group is built on each call. Only members [0] and [1] of theView's group for
            // this tooth are carried into it, and it replaces the tooth's group at the current
            // level.
            MeshGroup meshGroup = new MeshGroup(device, 6);

            switch (type)
            {
                case Etooth_Adornments.BRIDGE:
                    // Member [0] is the crown and member [1] the root, and the indices set below
                    // rely on that order.
                    meshGroup.Add((theView.m_sceneGraph[0] as toothGroup)[toothNumber - 1][0]);
                    meshGroup.Add((theView.m_sceneGraph[0] as toothGroup)[toothNumber - 1][1]);

                    if (m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Mixed)
                    {
                        // Bridge meshes skip teeth 16 and 32. Tooth 1 uses m_bridgeList[0], 15
                        // uses [14], 17 uses [15] and 31 uses [29], while 16 and 32 get no bridge
                        // mesh.
                        if (toothNumber < 16)
                        {
                            meshGroup.Add(new MeshObject(m_bridgeList[toothNumber - 1]));
                        }
                        else if (toothNumber != 16 && toothNumber != 32)
                        {
                            meshGroup.Add(new MeshObject(m_bridgeList[toothNumber - 2]));
                        }
                    }

                    // The bridge mesh is placed from the table for the current level, using the
                    // same index as the list lookup.
                    if (m_currentLevel == ELevel.ThreeDView)
                    {
                        if (m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Mixed)
                        {
                            if (toothNumber < 16)
                            {
                                meshGroup[2].Location = Bridge3DPerms[toothNumber - 1];
                            }
                            else if (toothNumber != 16 && toothNumber != 32)
                            {
                                meshGroup[2].Location = Bridge3DPerms[toothNumber - 2];
                            }
                        }
                    }
                    else if (m_currentLevel == ELevel.ArchView)
                    {
                        if (m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Mixed)
                        {
                            if (toothNumber < 16)
                            {
                                meshGroup[2].Location = BridgeArchPerms[toothNumber - 1];
                            }
                            else if (toothNumber != 16 && toothNumber != 32)
                            {
                                meshGroup[2].Location = BridgeArchPerms[toothNumber - 2];
                            }
                        }
                    }
                    // Visibility, types and status are set only for teeth other than 16 and 32.
                    // For those two the group holds just crown and root, with their Type left as
                    // it was.
                    if (toothNumber != 16 && toothNumber != 32)
                    {
                        meshGroup[2].Hide = false;
                        meshGroup[2].ToothRemoved = false;

                        meshGroup[0].Type = Etooth_Adornments.CROWN;
                        meshGroup[1].Type = Etooth_Adornments.ROOT;
                        meshGroup[2].Type = Etooth_Adornments.BRIDGE;

                        // Records whether the bridge is planned or completed, using the status
                        // passed in by the caller.
                        meshGroup[2].TP_or_Completed = status;
                    }
                    break;
                case Etooth_Adornments.IMPLANT_SCREW:
                    meshGroup.Add((theView.m_sceneGraph[0] as toothGroup)[toothNumber - 1][0]);
                    meshGroup.Add((theView.m_sceneGraph[0] as toothGroup)[toothNumber - 1][1]);

                    // Unlike BRIDGE, every tooth gets a bridge mesh, and the view type is not
                    // checked. Tooth 16 uses index 14 (16 - 2) and tooth 32 uses index 29 (32 -
                    // 3), the same entries as teeth 15 and 31.
                    if (toothNumber < 16)
                    {
                        meshGroup.Add(new MeshObject(m_bridgeList[toothNumber - 1]));
                    }
                    else if (toothNumber < 32)
                    {
                        meshGroup.Add(new MeshObject(m_bridgeList[toothNumber - 2]));
                    }
                    else if (toothNumber == 32)
                    {
                        meshGroup.Add(new MeshObject(m_bridgeList[toothNumber - 3]));
                    }

                    // Implant model 0 is used for TOP and 1 for BOTTOM; callers pass TOP for teeth
                    // 1 to 16.
                    if (arch == EArch.TOP)
                    {
                        meshGroup.Add(new MeshObject(m_implantList[0]));
                    }
                    else if (arch == EArch.BOTTOM)
                    {
                        meshGroup.Add(new MeshObject(m_implantList[1]));
                    }

                    // Crown, root and bridge are hidden so only the screw shows. ApplyPaintTypes
                    // may unhide the crown afterwards for an extracted tooth that had a crown.
                    meshGroup[0].Hide = true;
                    meshGroup[1].Hide = true;
                    meshGroup[2].Hide = true;

                    meshGroup[3].ToothRemoved = false;
                    meshGroup[3].Hide = false;

                    // For teeth 16 and 32 the bridge member is not placed here; the screw is
                    // always placed at the tooth's own slot.
                    if (m_currentLevel == ELevel.ThreeDView)
                    {
                        if (toothNumber < 16)
                        {
                            meshGroup[2].Location = Bridge3DPerms[toothNumber - 1];
                        }
                        else if (toothNumber != 16 && toothNumber != 32)
                        {
                            meshGroup[2].Location = Bridge3DPerms[toothNumber - 2];
                        }
                        // ThreeDPerms and ArchPerms are indexed by tooth number minus one and so
                        // need all 32 entries.
                        meshGroup[3].Location = ThreeDPerms[toothNumber - 1];
                    }
                    else if (m_currentLevel == ELevel.ArchView)
                    {
                        if (toothNumber < 16)
                        {
                            meshGroup[2].Location = BridgeArchPerms[toothNumber - 1];
                        }
                        else if (toothNumber != 16 && toothNumber != 32)
                        {
                            meshGroup[2].Location = BridgeArchPerms[toothNumber - 2];
                        }
                        meshGroup[3].Location = ArchPerms[toothNumber - 1];
                    }

                    meshGroup[0].Type = Etooth_Adornments.CROWN;
                    meshGroup[1].Type = Etooth_Adornments.ROOT;
                    meshGroup[2].Type = Etooth_Adornments.BRIDGE;
                    meshGroup[3].Type = Etooth_Adornments.IMPLANT_SCREW;
                    break;
                // Same layout as IMPLANT_SCREW, plus a blade model: models 0 and 1 give the screw
                // and 2 and 3 the blade, for five members in all.
                case Etooth_Adornments.IMPLANT_BLADE:
                    meshGroup.Add((theView.m_sceneGraph[0] as toothGroup)[toothNumber - 1][0]);
                    meshGroup.Add((theView.m_sceneGraph[0] as toothGroup)[toothNumber - 1][1]);

                    if (toothNumber < 16)
                    {
                        meshGroup.Add(new MeshObject(m_bridgeList[toothNumber - 1]));
                    }
                    else if (toothNumber < 32)
                    {
                        meshGroup.Add(new MeshObject(m_bridgeList[toothNumber - 2]));
                    }
                    else if (toothNumber == 32)
                    {
                        meshGroup.Add(new MeshObject(m_bridgeList[toothNumber - 3]));
                    }

                    if (arch == EArch.TOP)
                    {
                        meshGroup.Add(new MeshObject(m_implantList[0]));
                    }
                    else if (arch == EArch.BOTTOM)
                    {
                        meshGroup.Add(new MeshObject(m_implantList[1]));
                    }
                    if (arch == EArch.TOP)
                    {
                        meshGroup.Add(new MeshObject(m_implantList[2]));
                    }
                    else if (arch == EArch.BOTTOM)
                    {
                        meshGroup.Add(new MeshObject(m_implantList[3]));
                    }

                    // The first four members are hidden, leaving only the blade visible.
                    meshGroup[0].Hide = true;
                    meshGroup[1].Hide = true;
                    meshGroup[2].Hide = true;
                    meshGroup[3].Hide = true;

                    meshGroup[4].Hide = false;
                    meshGroup[4].ToothRemoved = false;
                    if (m_currentLevel == ELevel.ThreeDView)
                    {
                        if (toothNumber < 16)
                        {
                            meshGroup[2].Location = Bridge3DPerms[toothNumber - 1];
                        }
                        else if (toothNumber != 16 && toothNumber != 32)
                        {
                            meshGroup[2].Location = Bridge3DPerms[toothNumber - 2];
                        }
                        // Screw and blade share the tooth's location.
                        meshGroup[3].Location = ThreeDPerms[toothNumber - 1];
                        meshGroup[4].Location = ThreeDPerms[toothNumber - 1];
                    }
                    else if (m_currentLevel == ELevel.ArchView)
                    {
                        if (toothNumber < 16)
                        {
                            meshGroup[2].Location = BridgeArchPerms[toothNumber - 1];
                        }
                        else if (toothNumber != 16 && toothNumber != 32)
                        {
                            meshGroup[2].Location = BridgeArchPerms[toothNumber - 2];
                        }
                        meshGroup[3].Location = ArchPerms[toothNumber - 1];
                        meshGroup[4].Location = ArchPerms[toothNumber - 1];
                    }

                    meshGroup[0].Type = Etooth_Adornments.CROWN;
                    meshGroup[1].Type = Etooth_Adornments.ROOT;
                    meshGroup[2].Type = Etooth_Adornments.BRIDGE;
                    meshGroup[3].Type = Etooth_Adornments.IMPLANT_SCREW;
                    meshGroup[4].Type = Etooth_Adornments.IMPLANT_BLADE;
                    break;
            }
            // Copies the crown's tooth number to every member, so the meshes built from the bridge
            // and implant lists report the same tooth.
            for (int i = 0; i < meshGroup.m_group.Count; i++)
            {
                meshGroup[i].m_toothNumber = meshGroup[0].m_toothNumber;
            }
            // The group is stored only at the current level; any other level discards it.
            if (m_currentLevel == ELevel.ArchView)
            {
                (archView.m_sceneGraph[0] as toothGroup)[toothNumber - 1] = meshGroup;
            }
            else if (m_currentLevel == ELevel.ThreeDView)
            {
                (threeDview.m_sceneGraph[0] as toothGroup)[toothNumber - 1] = meshGroup;
            }
        }
        /// <summary>
        /// This method maps DBPaint3 flags to DBPaint2 flags
        /// </summary>
        /// <param name="paintType">DBPaint3 flag types</param>
        /// <returns>DBPaint2 flags derived from DBPaint3 types</returns>
        private EPaintType MapPaintTypeToDBPaintType(EPaintType paintType)
        {
            // Every case below assigns a value, so this start value is never returned as it
            // stands.
            EPaintType eDBPaintType = EPaintType.None;

            switch (paintType)
            {
                // The three crown designs become Crown, which ApplyPaintTypes turns back into
                // CompleteCrown_ToothDesign.
                case EPaintType.CompleteCrown_ToothDesign:
                case EPaintType.CompleteCrown_AlloyDesign:
                case EPaintType.CompleteCrown_CeramicAlloy:
                    eDBPaintType = EPaintType.Crown;
                    break;
                case EPaintType.Bridge:
                    eDBPaintType = EPaintType.Bridge;
                    break;
                case EPaintType.CustomTooth: // Custom Tooth
                    eDBPaintType = EPaintType.CustomTooth;
                    break;
                case EPaintType.Clasp: // Clasp
                    eDBPaintType = EPaintType.Clasp;
                    break;
                // Pontics and retainers all become Bridge, which sends them to the generic branch;
                // there the original value picks pontic or retainer handling.
                case EPaintType.PreexistPontic0:
                case EPaintType.Pontic:
                case EPaintType.PreexistPontic:
                case EPaintType.RetainerAbutPreexistPlanned:
                case EPaintType.Retainer:
                case EPaintType.RetainerAbutPreexist:
                    eDBPaintType = EPaintType.Bridge;
                    break;
                case EPaintType.DecayClassFive: // Class 5
                    eDBPaintType = EPaintType.DecayClassFive;
                    break;
                case EPaintType.DecayCrown: // Crown
                    eDBPaintType = EPaintType.DecayCrown;
                    break;
                case EPaintType.DecayMesial: // Mesial
                    eDBPaintType = EPaintType.DecayMesial;
                    break;
                // Existing variants collapse onto their base types: bridge, clasp and custom
                // tooth.
                case EPaintType.ExistingBridge:
                    eDBPaintType = EPaintType.Bridge;
                    break;
                case EPaintType.ExistingClasp:
                    eDBPaintType = EPaintType.Clasp;
                    break;
                case EPaintType.ExistingCustomTooth:
                    eDBPaintType = EPaintType.CustomTooth;
                    break;
                // These three become None so ApplyPaintTypes handles them in its switch on the
                // original type.
                case EPaintType.PartialDenture:
                case EPaintType.Contact:
                case EPaintType.MissingOutline0:
                    eDBPaintType = EPaintType.None;
                    break;
                // Anything not listed passes through unchanged, including Crown, Facing, Implant
                // and ImplantPlanned.
                default: // As is
                    eDBPaintType = paintType;
                    break;
            }
            return eDBPaintType;
        }
        /// <summary>
        /// State type is prior to surface ************internal use only!
        /// </summary>
        /// <param name="paintType">current paint type</param>
        /// <returns>"True" if pontic " false" everything else</returns>
        private bool IsPaintTypeBridgePonticType(EPaintType paintType)
        {
            // Used in ApplyPaintTypes on the original paint type, since all three values map to
            // Bridge.
            if (paintType == EPaintType.Pontic || paintType == EPaintType.PreexistPontic ||
                paintType == EPaintType.PreexistPontic0 )
                return true;
            else return false;
        }
        /// <summary>
        /// State type is prior to surface ************internal use only!
        /// </summary>
        /// <param name="paintType">current paint type</param>
        /// <returns>"True" if retainer " false" everything else</returns>
        private bool IsPaintTypeBridgeRetainerType(EPaintType paintType)
        {
            // The three retainer values, which also map to Bridge before this test is used.
            if (paintType == EPaintType.Retainer || paintType == EPaintType.RetainerAbutPreexist ||
                paintType == EPaintType.RetainerAbutPreexistPlanned)
                return true;
            else return false;
        }
        /// <summary>
        /// This method determines if enumerated type is outlined.
        /// </summary>
        /// <param name="paintType">The paintType passed.</param>
        /// <returns>"True" if this match " false" everything else</returns>
        private bool IsPaintTypeOutlinedType(EPaintType paintType)
        {// if they just want an outlined object
            // Checked first by GetTreatmentFillType. PreexistPontic and RetainerAbutPreexist are
            // outlined, while plain Pontic and Retainer are hatched.
            if (paintType == EPaintType.CustomTooth || paintType == EPaintType.DecayClassFive ||
                paintType == EPaintType.PreexistPontic || paintType == EPaintType.RetainerAbutPreexist ||
                paintType == EPaintType.ExistingCustomTooth)
                return true;
            else return false;
        }
        /// <summary>
        /// This method determines if enumerated type is hatched.
        /// </summary>
        /// <param name="paintType">The paintType passed.</param>
        /// <returns>"True" if this match " false" everything else</returns>
        private bool IsPaintTypeHatchedType(EPaintType paintType)
        {
            // Among the crown designs only the alloy design is hatched; the ceramic alloy is
            // dotted and the tooth design stays solid.
            if (paintType == EPaintType.Pontic || paintType == EPaintType.Retainer ||
                paintType == EPaintType.DecayCrown || paintType == EPaintType.Clasp ||
                paintType == EPaintType.ExistingClasp || paintType == EPaintType.CompleteCrown_AlloyDesign)
                return true;
            else return false;
        }
        /// <summary>
        /// This method determines if enumerated type is dotted.
        /// </summary>
        /// <param name="paintType">The paintType passed.</param>
        /// <returns>"True" if this match " false" everything else</returns>
        private bool IsPaintTypeDottedType(EPaintType paintType)
        {
            if (paintType == EPaintType.CompleteCrown_CeramicAlloy)
                return true;
            else return false;
        }
        /// <summary>
        /// This method determines if enumerated type is hollow.
        /// </summary>
        /// <param name="paintType">The paintType passed.</param>
        /// <returns>"True" if this match " false" everything else</returns>
        private bool IsPaintTypeHollowType(EPaintType paintType)
        {
            // Missing and UnerupterThis get fill None, which draws no fill.
            if (paintType == EPaintType.Missing || paintType == EPaintType.UnerupterThis)
                return true;
            else return false;
        }
        /// <summary>
        /// This method determines if enumerated type is Translucent.
        /// </summary>
        /// <param name="paintType">The paintType passed.</param>
        /// <returns>"True" if this match " false" everything else</returns>
        private bool IsPaintTypeTranslucentType(EPaintType paintType)
        {
            // Partial dentures are the only translucent fill.
            if (paintType == EPaintType.PartialDenture)
                return true;
            else return false;
        }
        /// <summary>
        /// This method determines if enumerated type is Implant.
        /// </summary>
        /// <param name="paintType">The paintType passed.</param>
        /// <returns>"True" if this match " false" everything else</returns>
        private bool IsPaintTypeImplantType(EPaintType paintType)
        {
            // Covers exactly the two types the generic branch lets through when their record
            // fails.
            if (paintType == EPaintType.Implant || paintType == EPaintType.ImplantPlanned)
                return true;
            else return false;
        }
        /// <summary>
        /// This method is only for showing the difference between TP and completed items
        /// </summary>
        /// <param name="paintType">The paintType passed used to figure out what treatment type to return</param>
        /// <returns>Returns a TreatmentFillType</returns>
        private TreatmentFillType GetTreatmentFillType(EPaintType paintType)
        {// This method is only for showing the difference between TP and completed items

            // The first match wins. The shown sets do not overlap, so order matters only if a type
            // is added to two lists. For example, Pontic gives Hatched, PreexistPontic gives
            // Outlined and PreexistPontic0 gives Solid.
            if (IsPaintTypeOutlinedType(paintType))
            {// Outlined setting
                return TreatmentFillType.Outlined;
            }
            else if (IsPaintTypeHatchedType(paintType))
            {// Hatched setting
                return TreatmentFillType.Hatched;
            }
            else if (IsPaintTypeDottedType(paintType))
            {// Dotted setting
                return TreatmentFillType.Dotted;
            }
            else if (IsPaintTypeHollowType(paintType))
            {// Hollow setting
                // Hollow types return TreatmentFillType.None rather than a fill style of their
                // own.
                return TreatmentFillType.None;
            }
            else if (IsPaintTypeTranslucentType(paintType))
            {// Translucent setting
                return TreatmentFillType.SolidTranslucent;
            }
            else 
            {// Standard filling
                // Any type not in the five predicates, such as CompleteCrown_ToothDesign or
                // Implant, gets a solid fill.
                return TreatmentFillType.Solid;
            }
        }

        /// <summary>
        /// The four crown values get thin lines and everything else thick ones. Unlike the fill
        /// choice, plain Crown is matched here directly.
        /// </summary>
        private TreatmentPenType GetTreatmentPenType(EPaintType paintType)
        {// Pen thickness
            switch (paintType)
            { // Cast into thin lines
                case EPaintType.Crown:
                case EPaintType.CompleteCrown_ToothDesign:
                case EPaintType.CompleteCrown_AlloyDesign:
                case EPaintType.CompleteCrown_CeramicAlloy:
                    return TreatmentPenType.Thin;
                default:
                    return TreatmentPenType.Thick;
            }
        }
    }
}
