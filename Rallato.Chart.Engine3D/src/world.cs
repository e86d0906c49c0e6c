/*
 * Builds and holds the 3D dental scene and picks the Direct3D windowed settings used to draw it.
 * FillSceneGraph reads the dentition type (m_toothTypes) and the view level (m_currentLevel) and
 * empties every scene graph. It then places each tooth's two meshes from the static tooth lists at
 * positions from the matching position array. The teeth go into a toothGroup at slot 0 and the
 * soft tissue into a MeshGroup after it, and the result is made the scene graph of theView. Mixed
 * dentition goes instead through FillMixedSceneGraph, which chooses a permanent or primary mesh
 * for each of the 32 positions from the mouth filter's per-tooth state. On the device side,
 * BindToControl must come first, then ChooseInitialSettings (which enumerates devices through
 * ConfirmDevice and calls FindBestWindowedMode), then BuildPresentParamsFromSettings; SetupViews
 * switches to the current level's view and loads textures once.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Rallato.Persist;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared;
using Rallato.Shared.Nondb.MemoryMap;
using Infragistics.Win.UltraWinEditors;

using Rallato.Common.Mouth;

namespace Rallato.Chart.Engine3D
{
    //  this class represents the 3d space we will deal with in this program
    //  it will manage all the operations to take place in 3d and drive the 
    //  processes for some components of the program
    public partial class World 
    {  
        private const float THREE_D_CAM_POS = 3.0f;
        private const float ARCH_VIEW_POS = 3.0f;

        private const int PRIMARY_OFFSET_MAXIL = 29;
        private const int PRIMARY_OFFSET_MANDIB = 23;

        private const int START_PRIMARY_TEETH_MAXIL = 4;
        private const int END_PRIMARY_TEETH_MAXIL = 13;
        private const int START_PRIMARY_TEETH_MANDIB = 20;
        private const int END_PRIMARY_TEETH_MANDIB = 29;
        private const int NUM_TOOTH_ADORNMENTS = 6;
        private const int NUM_IMPLANT_MODELS = 4;
        private const int MAXILLARY_MAX_NUM = 16;
        private const int MAXILLARY_MAX_NUM_PRIM = 10;
        private const int NUMBER_OF_PRIMARY_TEETH = 20;
        /// <summary>
        /// Loop bound for the mixed scene, one slot per permanent position 0..31; it is also
        /// subtracted, with one more, when turning a converted primary id into an index into
        /// m_primarytoothlist.
        /// </summary>
        private const int NUM_PERM_TEETH=32;

        /// <summary>
        /// Subtracted from the Z of every permanent and mixed 3D position in the fill methods;
        /// primary teeth in the pure primary 3D view use PRIM_ARCH_FROM3D_FUDGE instead. For
        /// example, a ThreeDPerms entry with Z = 0 is placed at Z = -1.448647.
        /// </summary>
        internal const float PERM_ARCH_FROM3D_FUDGE = 1.448647f;
        internal const float PRIM_ARCH_FROM3D_FUDGE = 1.2f;

        /// <summary>
        /// Static, so every World instance shares it; it selects which view FillSceneGraph,
        /// FillMixedSceneGraph and SetupViews build, and any value other than ArchView or
        /// ThreeDView leaves the scene graph empty.
        /// </summary>
        public static ELevel m_currentLevel;
        internal System.Collections.ArrayList m_toothPositions;
        internal EntityCollection m_toothMovements;
        internal System.Collections.ArrayList m_positionHasChanged;
        internal System.Collections.ArrayList m_rotationHasChanged;
        internal System.Collections.ArrayList m_rotationRestored;
        /// <summary>
        /// Static list of per-tooth MeshGroups; the fill methods position and unhide entries [0]
        /// and [1] of each. The mixed fill indexes it directly by permanent position 0..31, so it
        /// needs at least 32 groups for that path.
        /// </summary>
        internal static toothGroup m_toothlist;

        internal static MeshGroup m_implantList;
        internal static MeshGroup m_bridgeList;
        internal static MeshGroup m_primaryBridgeList;
        /// <summary>
        /// Primary counterpart of m_toothlist, walked in order against ArchPrimarys/ThreeDPrimarys
        /// and indexed by (primary id - 33) in the mixed fill.
        /// </summary>
        internal static toothGroup m_primarytoothlist;
        /// <summary>
        /// Added to the view unchanged for permanent dentition; unlike the primary list, the fill
        /// methods do not move these meshes.
        /// </summary>
        internal static MeshGroup m_softTissuelist;
        /// <summary>
        /// In FillSceneGraph the first three entries are moved to the top gums, bottom gums and
        /// tongue locations in that order; any further entries keep their current location.
        /// </summary>
        internal static MeshGroup m_primarySoftTissuelist;
        internal static MeshGroup m_mixedSoftTissuelist;
        
        
        
        /// <summary>
        /// Source of each tooth's DentitionState for FillMixedSceneGraph, and the filter handed to
        /// MouthUpdater after a rebuild.
        /// </summary>
        private IChartMouthFilter m_mouthFilter;

        /// <summary>
        /// Set by BindToControl; its client rectangle sizes the back buffer in FindBestWindowedMode
        /// and BuildPresentParamsFromSettings, so it must be bound before either runs.
        /// </summary>
        private Control m_teethWinForm;
        private int m_parentWidth;
        private int m_parentHeight;
      
        private bool m_patientLoaded;
        private bool m_rotating;
        private Vector3 m_rotationAxis;
        private float m_rotation=0f;
        private float m_transparency=1f;
        private bool m_gumsOn;
        /// <summary>
        /// True only between EmptySceneGraph and the end of a fill; both fill methods set it false
        /// even when they caught an exception partway.
        /// </summary>
        private bool m_IsSceneGraphEmpty;
        private bool m_dentitionEventRegistered;
        /// <summary>
        /// Guards texture loading in SetupViews; it is set only after all three texture loads
        /// succeed, so a throw leaves it false and the next call retries all of them.
        /// </summary>
        private bool m_TexturesLoaded;
        private bool m_NeedToLoadModels;
        /// <summary>
        /// The tooth group and soft-tissue group built by the latest fill; each fill replaces both
        /// with new objects.
        /// </summary>
        private toothGroup m_tg;
        private MeshGroup m_mgsT;

        internal Camera m_camera;
        private Vector3 eyePart = new Vector3(0.0f, 0.0f, 0.0f);
        internal int m_leftBound=0;
        internal int m_topBound=0;
        internal int m_rightBound=0;
        internal int m_bottomBound=0;
        private Microsoft.DirectX.Matrix billboardMatrix;
        internal VertexBuffer m_backVerts = null;

        // Protected variables
        protected RenderStateManager renderState;
        protected SamplerStateManagerCollection sampleState;
        protected TextureStateManagerCollection textureStates;

        // member variables
        internal View theView;                       // Top-level object in the Class hierarchy.
        /// <summary>
        /// Each of these views keeps its own scene graph; the fill methods add to the one matching
        /// m_currentLevel and FillSceneGraph then assigns it to theView.m_sceneGraph.
        /// </summary>
        private ArchView archView;
        private ThreeDView threeDview;
        public System.Collections.ArrayList t;       // Collection of individual teeth comprising the scene.
        public System.Collections.ArrayList c;       // Camera collection in use for current View
        public System.Collections.ArrayList gt;      // Collection of 'Gum Tissue'.

        private System.Collections.ArrayList teethMeshList;
        private System.Collections.ArrayList tongueGums;
        private System.Collections.ArrayList pritongueGums;
        private System.Collections.ArrayList mixedtongueGums;
        private System.Collections.ArrayList toothAdornments;
        private System.Collections.ArrayList primaryToothAdornments;
        private System.Collections.ArrayList implants;
        private System.Collections.ArrayList newRoots;
        private System.Collections.ArrayList newCrowns;
        private MMFactory mmf = new MMFactory();
        
        // Protected Members
        protected bool isMultiThreaded;

        // Private Members
        internal int m_curPatID;
        
        //ArrayList of Vector3s that will be used to place each tooth in its location
        //within the Linear View.
        private Vector3[] linearPerms;

        //ArrayList of Vector3s that will be used to place each tooth in its location
        //within the 3d View.
        internal Vector3[] ThreeDPerms;

        //ArrayList of Vector3s that will be used to place each tooth in its location
        //within the 3d View.
        internal Vector3[] ThreeDPrimarys;
        
        //ArrayList of Vector3s that will be used to place each tooth in its location.
        internal Vector3[] ThreeDMixed;
        //ArrayList of Vector3s that will be used to place each tooth in its location
        //within the Arch View.
        internal Vector3[] ArchPerms;

        //ArrayList of Vector3s that will be used to place each tooth in its location
        //within the Arch View.
        internal Vector3[] ArchPrimarys;
        
        //ArrayList of Vector3s that will be used to place each tooth in its location
        //within the Arch View.
        internal Vector3[] ArchMixed;

        /// <summary>
        /// Only the primary locations among these are applied in this file, by FillSceneGraph to
        /// the primary soft tissue.
        /// </summary>
        private Vector3 m_topGumsLocation;
        private Vector3 m_bottomGumsLocation;
        private Vector3 m_bottomSideGumsLocation;
        private Vector3 m_tongueLocation;
        private Vector3 m_skullLocation;
        private Vector3 m_jawLocation;
        private Vector3 m_topPrimaryGumsLoc;
        private Vector3 m_bottomPrimaryGumsLoc;
        private Vector3 m_primaryTongueLoc;
        private Vector3 m_topMixedGumsLoc;
        private Vector3 m_bottomMixedGumsLoc;
        private Vector3 m_mixedTongueLoc;

        //ArrayList of Vector3s that will be used to place each bridge in its location
        //within the 3d View.
        private  Vector3[] Bridge3DPerms;

        //ArrayList of Vector3s that will be used to place each bridge in its location
        //within the Arch View.
        private  Vector3[] BridgeArchPerms;

        //ArrayList of Vector3s that will be used to place each bridge in its location
        //within the 3d View.
        private  Vector3[] Bridge3DPrimarys;

        //ArrayList of Vector3s that will be used to place each bridge in its location
        //within the Arch View.
        private  Vector3[] BridgeArchPrimarys;

        /// <summary>
        /// enumerationSettings is filled by Enumerate in ChooseInitialSettings, graphicsSettings
        /// receives the combo chosen by FindBestWindowedMode, and presentParams is built from
        /// graphicsSettings in BuildPresentParamsFromSettings.
        /// </summary>
        protected D3DEnumeration enumerationSettings;
        protected D3DSettings graphicsSettings;
        protected PresentParameters presentParams;
        private Caps graphicsCaps;
        private CreateFlags behavior;
        private string deviceStats;
        Device device;

        // Protected access to member variables
        protected Caps Caps
        {
            get { return graphicsCaps; }
        }
        protected BehaviorFlags BehaviorFlags
        {
            // Wraps the stored creation flags in a new BehaviorFlags object on every read.
            get { return new BehaviorFlags(behavior); }
        }

        private bool deviceLost = false;
        private bool isDeviceObjectsReset = false;
        private bool isHandlingSizeChanges = false;
        private bool isWindowActive = true;
       
        // Protected member variables
        protected bool active;
        protected bool ready;
        protected bool hasFocus;
        protected bool frameMoving;
        protected bool singleStep;
        protected float appTime;
        protected float elapsedTime;
        private int minDepthBits;
        private int minStencilBits;
        protected int MinDepthBits
        {
            get { return minDepthBits; }
            // Also forwards the value to enumerationSettings, which must already exist; it does
            // not re-run enumeration, so it changes device selection only if set before
            // ChooseInitialSettings.
            set 
            {
                minDepthBits = value;
                enumerationSettings.AppMinDepthBits = value;
            }
        }
        protected int MinStencilBits
        {
            get { return minStencilBits; }
            set
            {
                // Same forwarding as MinDepthBits, for the stencil minimum.
                minStencilBits = value;
                enumerationSettings.AppMinStencilBits = value;
            }
        }

        public bool SceneGraphIsEmpty
        {
            get { return m_IsSceneGraphEmpty; }
        }
        public bool PatientLoaded
        {
            get { return m_patientLoaded; }
        }

        public Device Device
        {
            get { return device; }
        }

        public Camera theCamera
        {
            get { return m_camera; }
            set { m_camera = value; }
        }

        public View TheView
        {
            get { return theView; }
        }

        public ELevel theLevel
        {
            get { return m_currentLevel; }
            set { m_currentLevel = value; }
        }
 
        /// <summary>
        /// Reads and writes the same flag as the rotation state, so setting it marks the mouth as
        /// opening.
        /// </summary>
        public bool OpeningMouth
        {
            get { return m_rotating; }
            set { m_rotating = value; }
        }

        public EToothView Dentition
        {
            get { return m_toothTypes; }
        }

        #region Utilities
        #region Misc Public

        internal bool IsActive
        {
            get
            {
                return this.active;
            }
            set
            {
                this.active = value;
            }
        }

        internal void ToggleGums()
        {
            // Flips the flag, then pushes the new value to theView so rendering follows it.
            if ( m_gumsOn )
                m_gumsOn = false;
            else
                m_gumsOn = true;

            theView.GumsOn = m_gumsOn;
        }

        /// <summary>
        /// Static access to the same dentition field that the Dentition property returns, so
        /// setting it affects every World and the next fill.
        /// </summary>
        public static EToothView DentitionType
        {
            get { return m_toothTypes; }
            set { m_toothTypes = value; }
        }

        internal bool LoadModelsThisTime
        {
            get { return m_NeedToLoadModels; }
            set { m_NeedToLoadModels = value; }
        }
        #endregion

        #region Renderer Utilities

        private void SetViewToothType(EToothView type)
        {
            theView.ViewToothType = type;
        }

        #endregion

        /// <summary>
        /// Returns only the permanent factor, even when primary teeth are shown.
        /// </summary>
        public float FetchFudgeFactor
        {
            get { return PERM_ARCH_FROM3D_FUDGE; }
        }

        public void BindToControl(Control cc)
        {
            m_teethWinForm = cc;
            // Width and height are captured once here; device sizing reads the control's client
            // rectangle at call time instead.
            m_parentWidth = cc.Width;
            m_parentHeight = cc.Height;
        }
        #endregion

        #region Scene Utilities

        public void FillSceneGraph()
        {
            // Decided from the scene as it stood before emptying: true when any tooth group in
            // slot 0 holds more than the two meshes this method positions. When true, MouthUpdater
            // is sent a MouthReseted event after the rebuild.
            bool dontloadModels = false;
            int toothIndex = 0;
            try
            {
                // Slot 0 of a filled scene graph is always the toothGroup, so this reads tooth
                // groups only; an empty graph skips the check.
                if ( theView.m_sceneGraph.Count > 0 )
                {
                    foreach ( MeshGroup mg1 in (theView.m_sceneGraph[0] as toothGroup))
                        if (mg1.getArray().Count > 2)
                        {
                            dontloadModels = true;
                            break;
                        }
                }
                
                // Clears theView, archView and threeDview, so each fill starts from empty lists
                // whatever level was shown before.
                EmptySceneGraph();

                // Mixed dentition is handled in FillMixedSceneGraph; LinearView and unknown levels
                // add nothing here, so theView stays empty after EmptySceneGraph.
                if (m_toothTypes == EToothView.Permanent)
                {
                    switch (m_currentLevel)
                    {
                        case ELevel.LinearView:
                            break;
                        case ELevel.ArchView:
                            m_tg = new toothGroup(device);
                            foreach (MeshGroup curTooth in m_toothlist)
                            {
                                // This new group is discarded once toothmg is reassigned to
                                // curTooth, so m_tg holds the shared entries of the static list
                                // and the locations set here change those shared meshes.
                                MeshGroup toothmg = new MeshGroup(device, 6);
                                // toothIndex walks ArchPerms in the order of m_toothlist, so the
                                // array needs at least as many entries as the list; an
                                // out-of-range index ends up in the catch below with the scene
                                // only partly built.
                                curTooth[0].Location = ArchPerms[toothIndex];
                                curTooth[1].Location = ArchPerms[toothIndex];
                                curTooth[0].Hide = false;
                                curTooth[1].Hide = false;
                                toothmg = curTooth;
                                // Set the position for this tooth, set the hide flags for the cut meshes and the master mesh
                                // Be sure to increment toothIndex.
                                toothIndex++;
                                m_tg.Add(toothmg);
                            }
                            // The teeth go in first and the soft tissue second; EmptySceneGraph
                            // depends on this order when it casts slot 0 to toothGroup.
                            archView.m_sceneGraph.Add(m_tg);
                            m_mgsT = new MeshGroup(device);
                            foreach (MeshObject curTooth in m_softTissuelist)
                            {
                                m_mgsT.Add(curTooth);
                            }
                            archView.m_sceneGraph.Add(m_mgsT);
                            
                            // theView is pointed at the view just built, which is what gets drawn.
                            theView.m_sceneGraph = archView.m_sceneGraph;
                            break;
                        case ELevel.ThreeDView:
                            m_tg = new toothGroup(device);
                            foreach (MeshGroup curTooth in m_toothlist)
                            { 
                                MeshGroup toothmg = new MeshGroup(device, 6);
                               
                                // Permanent 3D positions get the permanent Z offset, as mixed
                                // positions do below and as SwitchTo3DView places them.
                                Vector3 pt = ThreeDPerms[toothIndex];
                                pt.Z = pt.Z - PERM_ARCH_FROM3D_FUDGE;
                                curTooth[0].Location = pt;
                                curTooth[1].Location = pt;
                                curTooth[0].Hide = false;
                                curTooth[1].Hide = false;
                              
                                toothmg = curTooth;
                                // Set the position for this tooth, set the hide flags for the cut meshes and the master mesh
                                // Be sure to increment toothIndex.
                                toothIndex++;
                                m_tg.Add(toothmg);
                            }
                            threeDview.m_sceneGraph.Add(m_tg);
                            m_mgsT = new MeshGroup(device);
                            foreach (MeshObject curTooth in m_softTissuelist)
                            {
                                m_mgsT.Add(curTooth);
                            }
                            threeDview.m_sceneGraph.Add(m_mgsT);

                            theView.m_sceneGraph = threeDview.m_sceneGraph;
                            break;
                        default:
                        // Do nothing;
                            break;
                    }
                }
                else if (m_toothTypes == EToothView.Primary)
                {
                    switch (m_currentLevel)
                    {
                        case ELevel.LinearView:
                            break;
                        case ELevel.ArchView:
                            m_tg = new toothGroup(device);
                            foreach (MeshGroup curTooth in m_primarytoothlist)
                            {
                                MeshGroup toothmg = new MeshGroup(device, 6);
                                // Same walk as the permanent arch case, using ArchPrimarys and the
                                // primary tooth list.
                                curTooth[0].Location = ArchPrimarys[toothIndex];
                                curTooth[1].Location = ArchPrimarys[toothIndex];
                                curTooth[0].Hide = false;
                                curTooth[1].Hide = false;
                                toothmg = curTooth;
                                // Set the position for this tooth, set the hide flags for the cut meshes and the master mesh
                                // Be sure to increment toothIndex.
                                toothIndex++;
                                
                                m_tg.Add(toothmg);
                            }
                            archView.m_sceneGraph.Add(m_tg);
                            m_mgsT = new MeshGroup(device);
                            // Reset so the same counter now tells which soft-tissue mesh is top
                            // gums (0), bottom gums (1) or tongue (2).
                            toothIndex = 0;
                            foreach (MeshObject curTooth in m_primarySoftTissuelist)
                            {
                                if ( toothIndex == 0 )
                                    curTooth.Location = m_topPrimaryGumsLoc;
                                else if ( toothIndex == 1 )
                                    curTooth.Location = m_bottomPrimaryGumsLoc;
                                else if ( toothIndex == 2 )
                                    curTooth.Location = m_primaryTongueLoc;
                                
                                m_mgsT.Add(curTooth);
                                toothIndex++;
                            }
                            archView.m_sceneGraph.Add(m_mgsT);
                            
                            theView.m_sceneGraph = archView.m_sceneGraph;
                            break;
                        case ELevel.ThreeDView:
                            m_tg = new toothGroup(device);
                            foreach (MeshGroup curTooth in m_primarytoothlist)
                            {
                                MeshGroup toothmg = new MeshGroup(device, 6);
                               
                                
                                // Primary teeth in this view use the smaller primary Z offset; for
                                // example, Z = 0 becomes Z = -1.2.
                                Vector3 ppt = ThreeDPrimarys[toothIndex];
                                ppt.Z = ppt.Z - PRIM_ARCH_FROM3D_FUDGE;
                                curTooth[0].Location = ppt;
                                
                                curTooth[1].Location = ppt;
                                curTooth[0].Hide = false;
                                curTooth[1].Hide = false;
                            
                                toothmg = curTooth;
                                // Set the position for this tooth, set the hide flags for the cut meshes and the master mesh
                                // Be sure to increment toothIndex.
                                toothIndex++;
                                m_tg.Add(toothmg);
                            }
                            threeDview.m_sceneGraph.Add(m_tg);
                            m_mgsT = new MeshGroup(device);
                            // Reset for the soft-tissue placement, as in the arch case above.
                            toothIndex = 0;
                            foreach (MeshObject curTooth in m_primarySoftTissuelist)
                            {
                                if (toothIndex == 0)
                                    curTooth.Location = m_topPrimaryGumsLoc;
                                else if (toothIndex == 1)
                                    curTooth.Location = m_bottomPrimaryGumsLoc;
                                else if (toothIndex == 2)
                                    curTooth.Location = m_primaryTongueLoc;

                                m_mgsT.Add(curTooth);
                                toothIndex++;
                            }
                            threeDview.m_sceneGraph.Add(m_mgsT);
                            theView.m_sceneGraph = threeDview.m_sceneGraph;
                            break;
                        default:
                        // Do nothing;
                            break;
                    }
                }
                else if (m_toothTypes == EToothView.Mixed)
                {
                    FillMixedSceneGraph(m_mouthFilter);
                }
                // Runs after the rebuild, so listeners see the new scene; it is skipped when an
                // exception was caught before this point.
                if ( dontloadModels )
                    MouthUpdater(m_mouthFilter, new POAEventArgs(EInfoChangedReason.MouthReseted));
            }
            catch (Exception e)
            {
                // Exceptions are written to the console and not rethrown, so a failed fill leaves
                // a partial scene that is still marked non-empty.
                string msg = e.ToString();
                Console.WriteLine(msg);
            }
            m_IsSceneGraphEmpty = false;
        }

        private void FillMixedSceneGraph(IChartMouthFilter mouthFilter)
        {
            // Forces the dentition type so later fills also take the mixed path.
            m_toothTypes = EToothView.Mixed;
            EmptySceneGraph();
            try
            {
                switch (m_currentLevel)
                {
                    case ELevel.ArchView:
                        m_tg = new toothGroup(device);
                        // Exactly 32 groups are added, one per permanent position i, so m_tg stays
                        // index-aligned with ArchMixed, ThreeDMixed and mouthFilter.AllTeeth.
                        for (int i = 0; i < NUM_PERM_TEETH; i++)
                        {
                            MeshGroup toothmg = new MeshGroup(device, 6);
                            int primary = ToothWindowIdConvert.ToPrimary((short)i);
                            // A Permanent tooth gets its visible permanent meshes. A Primary tooth
                            // with no primary counterpart (ToPrimary below zero) still gets the
                            // permanent meshes, hidden, so the slot is filled. A Primary tooth
                            // with a counterpart gets the visible primary meshes.
                            if (((DisplayTooth)mouthFilter.AllTeeth[i]).DentitionState == EDentitionState.Permanent)
                            {
                                toothmg.Add(m_toothlist[i][0]);
                                toothmg.Add(m_toothlist[i][1]);
                                toothmg[0].Location = ArchMixed[i];
                                toothmg[1].Location = ArchMixed[i];
                                toothmg[0].Hide = false;
                                toothmg[1].Hide = false;
                            }
                            else if (primary < 0 && ((DisplayTooth)mouthFilter.AllTeeth[i]).DentitionState == EDentitionState.Primary)
                            {
                                toothmg.Add(m_toothlist[i][0]);
                                toothmg.Add(m_toothlist[i][1]);
                                toothmg[0].Location = ArchMixed[i];
                                toothmg[1].Location = ArchMixed[i];
                                toothmg[0].Hide = true;
                                toothmg[1].Hide = true;
                            }
                            else
                                if (((DisplayTooth)mouthFilter.AllTeeth[i]).DentitionState == EDentitionState.Primary)
                                {
                                    // The converted id is shifted by NUM_PERM_TEETH + 1 = 33, so
                                    // an id of 33 would select entry 0 and an id of 52 entry 19 of
                                    // the primary list.
                                    toothmg.Add(m_primarytoothlist[primary - NUM_PERM_TEETH - 1][0]);
                                    toothmg.Add(m_primarytoothlist[primary - NUM_PERM_TEETH - 1][1]);
                                    toothmg[0].Location = ArchMixed[i];
                                    toothmg[1].Location = ArchMixed[i];
                                    toothmg[0].Hide = false;
                                    toothmg[1].Hide = false;
                                }
                            // A tooth in any other dentition state adds an empty group, which
                            // keeps the index alignment.
                            m_tg.Add(toothmg);
                        }
                        archView.m_sceneGraph.Add(m_tg);
                        m_mgsT = new MeshGroup(device);
                        // Mixed soft tissue is added without being moved.
                        foreach (MeshObject curTooth in m_mixedSoftTissuelist)
                        {
                            m_mgsT.Add(curTooth);
                        }
                        archView.m_sceneGraph.Add(m_mgsT);
                        break;
                    case ELevel.ThreeDView:
                        m_tg = new toothGroup(device);
                        for (int i = 0; i < NUM_PERM_TEETH; i++)
                        {
                            MeshGroup toothmg = new MeshGroup(device, 6);
                            int primary = ToothWindowIdConvert.ToPrimary((short)i);
                            // The 3D branches match the arch ones but offset Z by the permanent
                            // factor for every tooth, primary meshes included.
                            if (((DisplayTooth)mouthFilter.AllTeeth[i]).DentitionState == EDentitionState.Permanent)
                            {
                                toothmg.Add(m_toothlist[i][0]);
                                toothmg.Add(m_toothlist[i][1]);
                                Vector3 pz = ThreeDMixed[i];
                                pz.Z = pz.Z - PERM_ARCH_FROM3D_FUDGE;
                                toothmg[0].Location = pz;
                                toothmg[1].Location = pz;
                                toothmg[0].Hide = false;
                                toothmg[1].Hide = false;
                            }
                            else if (primary < 0 && ((DisplayTooth)mouthFilter.AllTeeth[i]).DentitionState == EDentitionState.Primary)
                            {
                                toothmg.Add(m_toothlist[i][0]);
                                toothmg.Add(m_toothlist[i][1]);
                                Vector3 pz = ThreeDMixed[i];
                                pz.Z = pz.Z - PERM_ARCH_FROM3D_FUDGE;
                                toothmg[0].Location = pz;
                                toothmg[1].Location = pz;
                                toothmg[0].Hide = true;
                                toothmg[1].Hide = true;
                            }
                            else
                                if (((DisplayTooth)mouthFilter.AllTeeth[i]).DentitionState == EDentitionState.Primary)
                                {
                                    // Same index shift by 33 as in the arch case.
                                    toothmg.Add(m_primarytoothlist[primary - NUM_PERM_TEETH - 1][0]);
                                    toothmg.Add(m_primarytoothlist[primary - NUM_PERM_TEETH - 1][1]);
                                    Vector3 ppt = ThreeDMixed[i];
                                    ppt.Z = ppt.Z - PERM_ARCH_FROM3D_FUDGE;
                                    toothmg[0].Location = ppt;
                                    toothmg[1].Location = ppt;
                                    toothmg[0].Hide = false;
                                    toothmg[1].Hide = false;
                                }
                            m_tg.Add(toothmg);
                        }
                        threeDview.m_sceneGraph.Add(m_tg);
                        m_mgsT = new MeshGroup(device);
                        foreach (MeshObject curTooth in m_mixedSoftTissuelist)
                        {
                            m_mgsT.Add(curTooth);
                        }
                        threeDview.m_sceneGraph.Add(m_mgsT);
                        break;
                    case ELevel.LinearView:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // As in FillSceneGraph, the error is only logged and the scene is still marked
                // non-empty below.
                string msg = e.ToString();
                Console.WriteLine(msg);
            }
            m_IsSceneGraphEmpty = false;
        }

        internal void EmptySceneGraph()
        {
            // Relies on the fill layout: slot 0 is cast to toothGroup and every later slot to
            // MeshGroup, and each group's inner array is cleared before the list itself. A slot of
            // any other type gives null from the cast, and the call on it throws here, because
            // nothing in this method catches it.
            int cnt = theView.m_sceneGraph.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (i == 0)
                {
                    (theView.m_sceneGraph[i] as toothGroup).getArray().Clear();
                }
                else
                {
                    (theView.m_sceneGraph[i] as MeshGroup).getArray().Clear();
                }
            }
            theView.m_sceneGraph.Clear();
            // The same clearing is repeated for archView and threeDview, so no view keeps groups
            // from an earlier fill.
            cnt = archView.m_sceneGraph.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (i == 0)
                {
                    (archView.m_sceneGraph[i] as toothGroup).getArray().Clear();
                }
                else
                {
                    (archView.m_sceneGraph[i] as MeshGroup).getArray().Clear();
                }
            }
            archView.m_sceneGraph.Clear();
            cnt = threeDview.m_sceneGraph.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (i == 0)
                {
                    (threeDview.m_sceneGraph[i] as toothGroup).getArray().Clear();
                }
                else
                {
                    (threeDview.m_sceneGraph[i] as MeshGroup).getArray().Clear();
                }
            }
            threeDview.m_sceneGraph.Clear();
            // Set only once all three lists are cleared; the fill methods set it back to false.
            m_IsSceneGraphEmpty = true;
        }
        #endregion Scene Utilities

        #region DirectX
        public bool ChooseInitialSettings()
        {
            // The callback has to be set before Enumerate, which uses ConfirmDevice to filter each
            // device combination.
            enumerationSettings.ConfirmDeviceCallback =new D3DEnumeration.ConfirmDeviceCallbackType(ConfirmDevice);
            enumerationSettings.Enumerate();
            m_teethWinForm.Cursor = Cursors.Default;
            
            // Neither hardware nor reference is required, so any device type that enumerated can
            // be chosen.
            return FindBestWindowedMode(false, false);
        }

        protected bool ConfirmDevice(Caps caps, VertexProcessingType vertexProcessingType, Format adapterFormat, Format backBufferFormat)
        {
            // Rejects a combination whose back buffer format cannot be a render target that
            // supports post-pixel-shader blending.
            if (!Manager.CheckDeviceFormat(caps.AdapterOrdinal, caps.DeviceType, adapterFormat, Usage.RenderTarget | Usage.QueryPostPixelShaderBlending, ResourceType.Surface, backBufferFormat))
            {
                return false;
            }
            // Pure hardware vertex processing is always refused; other vertex processing types go
            // on to the alpha check.
            if (vertexProcessingType == VertexProcessingType.PureHardware)
                return false;

            // Accepts only devices with alpha-palette or alpha texture support.
            if (caps.TextureCaps.SupportsAlphaPalette)
                return true;
            else if (caps.TextureCaps.SupportsAlpha)
                return true;
            else
                return false;
        }

        public bool FindBestWindowedMode(bool doesRequireHardware, bool doesRequireReference)
        {
            // Get display mode of primary adapter (which is assumed to be where the window
            // will appear)
            DisplayMode adapterDM = Manager.Adapters[0].CurrentDisplayMode;

            // These stay null until a windowed combo matching the desktop format is found; if none
            // is, the method returns false and graphicsSettings is left untouched.
            GraphicsAdapterInfo optimalAdapter = null;
            GraphicsDeviceInfo optimalDev = null;
            DeviceCombo optimalCombo = null;
            bool foundOptimalCombo = false;

            foreach (GraphicsAdapterInfo ai in enumerationSettings.AdapterInfoList)
            {
                foreach (GraphicsDeviceInfo gdi in ai.DeviceInfoList)
                {
                    // Skip any device that doesnt support user's preferences
                    if (doesRequireHardware && gdi.DevType != DeviceType.Hardware)
                        continue;
                    if (doesRequireReference && gdi.DevType != DeviceType.Reference)
                        continue;

                    foreach (DeviceCombo combo in gdi.DeviceComboList)
                    {
                        // A back buffer in the same format as the adapter is the preferred combo.
                        bool isAdapterFormatBAckBufferFormat = (combo.BackBufferFormat == combo.AdapterFormat);
                        // Make sure it works in windowed mode and works with our desktop pixelformat.
                        if (combo.IsWindowed && (combo.AdapterFormat == adapterDM.Format))
                        {
                            // If we haven't found a combo  yet or this combo is a harware device
                            // or it isn't but it matches the back buffer and we don't have a match yet, accept it.
                            if ((optimalCombo == null) ||
                                (optimalCombo.DevType != DeviceType.Hardware && gdi.DevType == DeviceType.Hardware) ||
                                (combo.DevType == DeviceType.Hardware && isAdapterFormatBAckBufferFormat==true))
                            {
                                // Later accepted combos overwrite earlier ones. For example, a
                                // reference combo is taken first, then replaced by a hardware
                                // combo with a different back buffer through the second test. A
                                // later hardware combo with a matching format then replaces it and
                                // ends the search. A second hardware combo without a matching
                                // format passes none of the three tests.
                                optimalAdapter = ai;
                                optimalDev = gdi;
                                optimalCombo = combo;
                                // The search stops at the first hardware combo whose back buffer
                                // matches the adapter format; the breaks below leave the device
                                // and adapter loops too.
                                if ( gdi.DevType == DeviceType.Hardware )
                                {
                                    if (isAdapterFormatBAckBufferFormat)
                                    {
                                        foundOptimalCombo = true;
                                        break;
                                    }
                                }
                                
                            }
                        }
                    }
                    if (foundOptimalCombo)
                        break;
                }
                if (foundOptimalCombo)
                    break;
            }
            if (optimalCombo == null)
                return false;

            graphicsSettings.WindowedAdapterInfo = optimalAdapter;
            graphicsSettings.WindowedDeviceInfo = optimalDev;
            graphicsSettings.WindowedDeviceCombo = optimalCombo;
            graphicsSettings.IsWindowed = true;

            // The window mode is the desktop mode of adapter 0, the same mode the format test
            // above compared against.
            graphicsSettings.WindowedDisplayMode = adapterDM;

            // The back buffer is sized to the bound control's client area, not the whole window.
            int pWidth = m_teethWinForm.ClientRectangle.Right - m_teethWinForm.ClientRectangle.Left;
            int pHeight = m_teethWinForm.ClientRectangle.Bottom- m_teethWinForm.ClientRectangle.Top;
            
            graphicsSettings.WindowedWidth = pWidth;
            graphicsSettings.WindowedHeight = pHeight;

            if (enumerationSettings.AppUsesDepthBuffer)
            {
                // The first entry of each list is taken, so the chosen combo's depth, multisample,
                // vertex processing and present interval lists must be non-empty; the depth format
                // is set only when the app uses a depth buffer.
                graphicsSettings.WindowedDepthStencilBufferFormat = (DepthFormat) optimalCombo.DepthStencilFormatList[0];
            }
            graphicsSettings.WindowedMultisampleType = (MultiSampleType)optimalCombo.MultiSampleTypeList[0];
            graphicsSettings.WindowedMultisampleQuality = 0;
            graphicsSettings.WindowedVertexProcessingType = (VertexProcessingType)optimalCombo.VertexProcessingTypeList[0];
            graphicsSettings.WindowedPresentInterval = (PresentInterval)optimalCombo.PresentIntervalList[0];


            return true;
        }

        public void BuildPresentParamsFromSettings()
        {
            presentParams.Windowed = graphicsSettings.IsWindowed;
            // One back buffer with Discard swapping; the presentation interval is always
            // Immediate, so the interval stored in graphicsSettings is not used here.
            presentParams.BackBufferCount = 1;
            presentParams.MultiSample = graphicsSettings.MultisampleType;
            presentParams.MultiSampleQuality = graphicsSettings.MultisampleQuality;
            presentParams.SwapEffect = SwapEffect.Discard;
            presentParams.EnableAutoDepthStencil = enumerationSettings.AppUsesDepthBuffer;
            presentParams.AutoDepthStencilFormat = graphicsSettings.DepthStencilBufferFormat;
            presentParams.PresentFlag = PresentFlag.None;
            // Sized from the control's client rectangle at the time of the call, which may differ
            // from the size recorded in BindToControl.
            presentParams.BackBufferWidth = m_teethWinForm.ClientRectangle.Right - m_teethWinForm.ClientRectangle.Left;
            presentParams.BackBufferHeight = m_teethWinForm.ClientRectangle.Bottom - m_teethWinForm.ClientRectangle.Top;
            presentParams.BackBufferFormat = graphicsSettings.DeviceCombo.BackBufferFormat;
            presentParams.FullScreenRefreshRateInHz = 0;
            presentParams.PresentationInterval = PresentInterval.Immediate;
            // Moving Window handle Last since we need the rest of them set before
            // we set it since it wipes out device and has to rebuild.
            presentParams.DeviceWindow = m_teethWinForm;
        }

        public void SetupViews()
        {
            try
            {
                    // Levels other than the three cases switch no view, but texture loading below
                    // still runs.
                    switch (m_currentLevel)
                    {
                        case ELevel.ArchView:
                            SwitchToArchView();
                            break;
                        case ELevel.ThreeDView:
                            SwitchTo3DView();
                            break;
                        
                        case ELevel.LinearView:
                            SwitchToLinearView();
                            break;
                    }
            }
            catch (Exception e)
            {
               
                string msg = e.ToString();
                Console.WriteLine(msg);

            }

            // Kept in its own try block so that a failed view switch does not stop texture
            // loading.
            try
            {
                if ( !m_TexturesLoaded )
                {
                    // All three texture sets load together; the flag is set only after the last
                    // one succeeds.
                    theView.LoadPermanentTextures(device);
                    theView.LoadPrimaryTextures(device);
                    theView.LoadAdornmentTextures(device);
                    m_TexturesLoaded = true;
                }
            }
            
            catch (Exception e)
            {
                string msg = e.ToString();
                Console.WriteLine(msg);

            }
        }
        #endregion DirectX

        #region IDisposable Implementation
        /// <summary>
        /// Disposal method kept for precautionary measures; it is currently empty.
        /// </summary>
        /// <param name="systemBuffers"></param>
        /// <param name="localBuffers"></param>
        private void DisposeLocalBuffers(bool systemBuffers, bool localBuffers)
        {
        }

        /// <summary>
        /// Releases/Disposes all device-dependent objects, called by
        /// Device.DeviceLost and Framework.Cleanup.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void InvalidateDeviceObjects(object sender, EventArgs e)
        {
            DisposeLocalBuffers(false, true);
        }

        /// <summary>
        /// Frees all device-dependent data, called by 
        /// Device.Disposing and the Framework class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DeleteDeviceObjects(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
