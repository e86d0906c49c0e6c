/*
 * Creates the Direct3D device for the teeth form, sets up its camera, texture filtering and
 * lights, and loads the tooth, gum, tongue, implant and bridge meshes the views draw.
 * InitializeGraphics starts the timer, then InitializeEnvironment, which calls CreateDevice,
 * InitializeDeviceObjects and RestoreDeviceObjects in that order, and finally LoadMovedTeeth.
 * CreateDevice subscribes RestoreDeviceObjects to the device's DeviceReset event, so the same
 * camera and light setup runs again after every reset. Mesh loading either goes through the shared
 * memory-map factory or reads .x files, depending on MeshObject.MMF. All of this shares the device
 * field, which every mesh group and view is built against.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX; 
using Microsoft.DirectX.Direct3D;
using Rallato.Shared;
using Rallato.Controls;
using System.Threading;
using System.ComponentModel; 

namespace Rallato.Chart.Engine3D
{
	public partial class World
	{
		/// <summary>
		/// Runs directly from InitializeEnvironment and again on each DeviceReset. A reset loses
		/// device state, so the camera, sampler filters, shading mode and lights are all reapplied
		/// here. It ends by invalidating the form so the scene is repainted with the restored
		/// state.
		/// </summary>
		protected void RestoreDeviceObjects(object sender, EventArgs e)
		{
			active = true;
			// Both sides are cast to float so the division is not done in integers. An 800 by 600
			// form gives 1.333, where integer division would give 1.
			float aspectRatio = (float)(m_teethWinForm.Width) / (float)(m_teethWinForm.Height);
			m_camera.SetupCamera( ref device, aspectRatio );

			// Prefers anisotropic filtering over linear for minification and magnification alike.
			// If the caps report neither, that filter is left at whatever the device already had.
			if (device.DeviceCaps.TextureFilterCaps.SupportsMinifyAnisotropic) 
				device.SamplerState[0].MinFilter = TextureFilter.Anisotropic;
			else if (device.DeviceCaps.TextureFilterCaps.SupportsMinifyLinear) 
				device.SamplerState[0].MinFilter = TextureFilter.Linear;
			if (device.DeviceCaps.TextureFilterCaps.SupportsMagnifyAnisotropic) 
				device.SamplerState[0].MagFilter = TextureFilter.Anisotropic;
			else if (device.DeviceCaps.TextureFilterCaps.SupportsMagnifyLinear) 
				device.SamplerState[0].MagFilter = TextureFilter.Linear;

			device.RenderState.ShadeMode = ShadeMode.Gouraud;


			// The six light slots are only filled when the device reports at least five active
			// lights, or -1 for no limit. Otherwise the else branch below lights the scene with
			// ambient light alone.
			if (device.DeviceCaps.MaxActiveLights >= 5 || device.DeviceCaps.MaxActiveLights == -1/*infinite*/)
			{
				// The sun
				device.Lights[0].Type = LightType.Directional;
				device.Lights[0].Direction = new Vector3(8.6f,-24.1f,32.5f);
				device.Lights[0].Position = new Vector3(11.6f,0.2f,-210.1f);
				device.Lights[0].DiffuseColor = new ColorValue(150,150,150);
				device.Lights[0].AmbientColor = new ColorValue(150,150,150);
				device.Lights[0].Range = 300.0f;
				device.Lights[0].Attenuation0 = 2.5f;
				device.Lights[0].Attenuation1 = 0.0f;
				device.Lights[0].InnerConeAngle = 1.0f;
				device.Lights[0].OuterConeAngle = 1.5f;
				
				device.Lights[0].Enabled = true;


				// Point light.
				device.Lights[1].Type = LightType.Point;
				// The point light sits on the z axis at the camera's BehindLookat distance, so its
				// place follows the camera settings at the time of the reset.
				device.Lights[1].Position = new Vector3(0,0,m_camera.BehindLookat);
				device.Lights[1].Direction = new Vector3(0,0,m_camera.CameraPos);
				device.Lights[1].DiffuseColor = new ColorValue(200,200,200);
				device.Lights[1].Range = 300.0f;
				device.Lights[1].Attenuation0 = 1.0f;
				device.Lights[1].Attenuation1 = 0.0f;
				device.Lights[1].Attenuation2 = 0.0f;
				device.Lights[1].InnerConeAngle = 5.0f;
				device.Lights[1].OuterConeAngle = 10.0f;
				device.Lights[1].Enabled = true;

				// 3rd light
				device.Lights[2].Type = LightType.Point;
				device.Lights[2].DiffuseColor = new ColorValue(50,50,50);
				device.Lights[2].AmbientColor = new ColorValue(15,15,15);
				device.Lights[2].Range = 140.0f;
				device.Lights[2].Attenuation0 = 0.5f;
				device.Lights[2].Attenuation1 = 0.0f;
				device.Lights[2].InnerConeAngle = 1.0f;
				device.Lights[2].OuterConeAngle = 1.5f;
				device.Lights[2].Position = new Vector3(14.8f,23.6f,-120.4f);
				device.Lights[2].Enabled = true;

				// 4th light
				device.Lights[3].Type = LightType.Point;
				device.Lights[3].DiffuseColor = new ColorValue(100,100,100);
				device.Lights[3].AmbientColor = new ColorValue(15,15,15);
				device.Lights[3].Range = 200.0f;
				device.Lights[3].Attenuation0 = 1.0f;
				device.Lights[3].Attenuation1 = 0.0f;
				device.Lights[3].InnerConeAngle = 1.0f;
				device.Lights[3].OuterConeAngle = 1.5f;
				device.Lights[3].Position = new Vector3(10.4f,-4.8f,-150.2f);
				device.Lights[3].Enabled = true;

				// 5th light
				device.Lights[4].Type = LightType.Point;
				device.Lights[4].DiffuseColor = new ColorValue(75,75,75);
				device.Lights[4].AmbientColor = new ColorValue(15,15,15);
				device.Lights[4].Range = 100.0f;
				device.Lights[4].Attenuation0 = 2.0f;
				device.Lights[4].Attenuation1 = 0.0f;
				device.Lights[4].InnerConeAngle = 1.0f;
				device.Lights[4].OuterConeAngle = 1.5f;
				device.Lights[4].Position = new Vector3(10.4f,16.0f,-80.1f);
				device.Lights[4].Enabled = true;

				// 6th light
				device.Lights[5].Type = LightType.Point;
				device.Lights[5].DiffuseColor = new ColorValue(50,50,50);
				device.Lights[5].AmbientColor = new ColorValue(15,15,15);
				device.Lights[5].Range = 200.0f;
				device.Lights[5].Attenuation0 = 0.5f;
				device.Lights[5].Attenuation1 = 0.0f;
				device.Lights[5].InnerConeAngle = 1.0f;
				device.Lights[5].OuterConeAngle = 1.5f;
				device.Lights[5].Position = new Vector3(14.8f,4.8f,-120.2f);
				// Slot 5 is configured but left disabled, so five lights are on at once, which
				// matches the five-light threshold above.
				device.Lights[5].Enabled = false;
			}
			else
			{
				// With no per-light setup, a white ambient colour keeps the geometry visible.
				device.RenderState.Ambient = System.Drawing.Color.White;
			}
			m_teethWinForm.Invalidate();
		}

		/// <summary>
		/// Builds the present parameters, picks the vertex-processing behaviour and creates the
		/// device on the teeth form. It throws ApplicationException when the vertex processing type
		/// matches none of the four known values. That exception, like a failing Device
		/// constructor, reaches the outer catch in InitializeEnvironment.
		/// </summary>
		private void CreateDevice()
		{

			// The settings-based parameters come first because the back buffer fields set after it
			// overwrite what it chose. The result is one X8R8G8B8 back buffer sized to the form.
			BuildPresentParamsFromSettings();

			presentParams.BackBufferCount = 1;
			presentParams.BackBufferFormat = Format.X8R8G8B8;
			presentParams.BackBufferWidth = m_teethWinForm.Width;
			presentParams.BackBufferHeight = m_teethWinForm.Height;

			AdapterInformation adapterInfo = Manager.Adapters.Default;
  
			// Starts at zero so exactly one vertex-processing mode is chosen below. PureHardware
			// adds PureDevice on top of hardware processing.
			CreateFlags flags = (CreateFlags) 0;

			if (graphicsSettings.VertexProcessingType == VertexProcessingType.Software)
				flags = CreateFlags.SoftwareVertexProcessing;
			else if (graphicsSettings.VertexProcessingType == VertexProcessingType.Mixed)
				flags = CreateFlags.MixedVertexProcessing;
			else if (graphicsSettings.VertexProcessingType == VertexProcessingType.Hardware)
				flags = CreateFlags.HardwareVertexProcessing;
			else if (graphicsSettings.VertexProcessingType == VertexProcessingType.PureHardware)
				flags = CreateFlags.HardwareVertexProcessing | CreateFlags.PureDevice;
			else
				throw new ApplicationException();

			// MultiThreaded is ORed onto the processing mode rather than replacing it.
			if (isMultiThreaded) flags |= CreateFlags.MultiThreaded;
			device = new Device(graphicsSettings.AdapterOrdinal, graphicsSettings.DevType, m_teethWinForm, flags,presentParams);

			active = true;
			ready = true;


			// The final flags, including MultiThreaded when set, are kept in behavior for use
			// elsewhere in World.
			behavior = flags;
			BehaviorFlags behaviorflags = new BehaviorFlags(flags);
		
			// Disposing gets two handlers, DeleteDeviceObjects and device_Disposing, and both run
			// when the device is disposed.
			device.DeviceReset += new EventHandler(RestoreDeviceObjects);
			device.Disposing += new EventHandler(DeleteDeviceObjects);
			device.DeviceResizing += new CancelEventHandler(EnvironmentResized);
			device.Disposing += new System.EventHandler(this.device_Disposing);
			this.renderState = device.RenderState;
		}
		/// <summary>
		/// Creates the device and its objects. Failures are handled on two levels. A failure in
		/// InitializeDeviceObjects or RestoreDeviceObjects is caught by the inner handler, which
		/// tears down and nulls the device without rethrowing, so no retry happens. A failure in
		/// device creation or state caching instead reaches the outer catch, which may retry with
		/// another mode.
		/// </summary>
		public void InitializeEnvironment()
		{
			AdapterInformation adapterInfo = graphicsSettings.AdapterInfo;
			GraphicsDeviceInfo deviceInfo = graphicsSettings.DeviceInfo;
			try
			{
				CreateDevice();

				// Caches the device's render, sampler and texture state and its caps in fields, so
				// later code can reach them without going through device.
				this.renderState = device.RenderState;
				this.sampleState = device.SamplerState;
				this.textureStates = device.TextureState;
				this.graphicsCaps = device.DeviceCaps;
        	
				// A short label for the device type. A type other than these three leaves
				// deviceStats unchanged.
				if(deviceInfo.DevType == DeviceType.Reference)
					deviceStats = "REF";
				else if(deviceInfo.DevType == DeviceType.Hardware)
					deviceStats = "HAL";
				else if(deviceInfo.DevType == DeviceType.Software)
					deviceStats = "SW";

				try
				{
					// Objects must exist before RestoreDeviceObjects sets up the camera and
					// lights. The reset handler is called directly here because DeviceReset is
					// only raised on a later reset.
					InitializeDeviceObjects();
					// Initialize the app's device-dependent objects
					this.RestoreDeviceObjects(null, null);
					active = true;
					return;
				}
				catch(Exception e)
				{
					string err = e.StackTrace;
					System.Console.WriteLine(e.ToString());
					// Invalidate and Delete are called with null arguments, as event handlers
					// invoked by hand. If either throws, the exception escapes to the outer catch
					// and can trigger the retry.
					this.InvalidateDeviceObjects(null, null);
					this.DeleteDeviceObjects(null, null);
					// If the app fails to initialize the 3-D objects,
					// delete them.
					device.Dispose();
					// After this, device is null and the method returns normally, so callers must
					// not assume a device exists.
					device = null;
				}
			}
			catch
			{
				// If that failed and the device is HAL, try again
				// with the best windowed mode.
				if((deviceInfo.DevType == DeviceType.Hardware) &&
					(this.FindBestWindowedMode(false /* bUsePureHAL? */, true /* bOldDevice? */) == true))
				{
					// The retry calls this method again, which rereads graphicsSettings. Retrying
					// continues only while the device type is Hardware and FindBestWindowedMode
					// returns true.
					InitializeEnvironment();
				}
			}
		}

		/// <summary>
		/// Builds both view objects on the current device and selects one by the static level.
		/// LinearView and any other level leave theView as it was.
		/// </summary>
		protected void InitializeDeviceObjects()
		{
			this.archView = new ArchView(device);
			this.threeDview = new ThreeDView(device);
			switch (World.m_currentLevel)
			{
				case ELevel.ArchView: this.theView = archView;
					break;
				case ELevel.ThreeDView: this.theView = threeDview;
					break;
				case ELevel.LinearView:
					break;
				default:
					break;
			}
			// The flag is not cleared here, so every call while it is set reloads all the meshes.
			if (m_NeedToLoadModels)
				Load3DModelsFromDisk();

		}

		/// <summary>
		/// LoadMovedTeeth must come after InitializeEnvironment, because it indexes
		/// m_toothPositions entries that Load3DModelsFromDisk adds.
		/// </summary>
		public void InitializeGraphics()
		{
			Timer.StartTimer();
			this.InitializeEnvironment();	
			LoadMovedTeeth();
		}

		/// <summary>
		/// Resets each tooth to its arch position from the table for the current tooth view, with
		/// rotation (0,0,0,1), the identity quaternion. Views other than these three change
		/// nothing. An entry that is not a toothPos makes the as cast yield null, and the
		/// assignment then throws.
		/// </summary>
		private void LoadMovedTeeth()
		{
			if (World.m_toothTypes == EToothView.Permanent)
			{
				for (int i =0; i < NUM_PERM_TEETH; i++)
				{
					(m_toothPositions[i] as toothPos).Loc = ArchPerms[i];
					(m_toothPositions[i] as toothPos).Rot = new Quaternion(0,0,0,1);
				}
			}
			else if (World.m_toothTypes == EToothView.Mixed)
			{
				// Mixed reuses the permanent tooth count but takes its positions from ArchMixed.
				for (int i =0; i < NUM_PERM_TEETH; i++)
				{
					(m_toothPositions[i] as toothPos).Loc = ArchMixed[i];
					(m_toothPositions[i] as toothPos).Rot = new Quaternion(0,0,0,1);
				}
			}
			else if (World.m_toothTypes == EToothView.Primary)
			{
				for (int i =0; i <NUMBER_OF_PRIMARY_TEETH; i++)
				{
					(m_toothPositions[i] as toothPos).Loc = ArchPrimarys[i];
					(m_toothPositions[i] as toothPos).Rot = new Quaternion(0,0,0,1);
				}
			}

		}

		/// <summary>
		/// A second reset routine with the same camera and filter setup as RestoreDeviceObjects but
		/// a different light layout. In this layout the sun is slot 4 and slot 5 is a spotlight
		/// placed at the camera radius. It marks the device objects as reset and then renders a
		/// full frame at once, rather than only invalidating the form.
		/// </summary>
		private void OnDeviceReset(object sender, EventArgs e)
		{
			active = true;
			float aspectRatio = (float)(m_teethWinForm.Width) / (float)(m_teethWinForm.Height);

			m_camera.SetupCamera( ref device, aspectRatio );

			if (device.DeviceCaps.TextureFilterCaps.SupportsMinifyAnisotropic) 
				device.SamplerState[0].MinFilter = TextureFilter.Anisotropic;
			else if (device.DeviceCaps.TextureFilterCaps.SupportsMinifyLinear) 
				device.SamplerState[0].MinFilter = TextureFilter.Linear;
			if (device.DeviceCaps.TextureFilterCaps.SupportsMagnifyAnisotropic) 
				device.SamplerState[0].MagFilter = TextureFilter.Anisotropic;
			else if (device.DeviceCaps.TextureFilterCaps.SupportsMagnifyLinear) 
				device.SamplerState[0].MagFilter = TextureFilter.Linear;


			device.RenderState.ShadeMode = ShadeMode.Gouraud;

			// This branch runs when more than one light is supported, or on -1, and then
			// configures all six slots.
			if (device.DeviceCaps.MaxActiveLights > 1 || device.DeviceCaps.MaxActiveLights == -1/*infinite*/)
			{


				// Point light.
				device.Lights[0].Type = LightType.Point;
				device.Lights[0].DiffuseColor = new ColorValue(100,100,100);
				device.Lights[0].AmbientColor = new ColorValue(15,15,15);
				device.Lights[0].Range = 200.0f;
				device.Lights[0].Attenuation0 = 1.0f;
				device.Lights[0].Attenuation1 = 0.0f;
				device.Lights[0].InnerConeAngle = 1.0f;
				device.Lights[0].OuterConeAngle = 1.5f;
				device.Lights[0].Position = new Vector3(10.4f,-4.8f,-150.2f);
				device.Lights[0].Enabled = true;

				// 3rd light
				device.Lights[1].Type = LightType.Point;
				device.Lights[1].DiffuseColor = new ColorValue(75,75,75);
				device.Lights[1].AmbientColor = new ColorValue(15,15,15);
				device.Lights[1].Range = 100.0f;
				device.Lights[1].Attenuation0 = 2.0f;
				device.Lights[1].Attenuation1 = 0.0f;
				device.Lights[1].InnerConeAngle = 1.0f;
				device.Lights[1].OuterConeAngle = 1.5f;
				device.Lights[1].Position = new Vector3(10.4f,16.0f,-80.1f);
				device.Lights[1].Enabled = true;

				// 4th light
				device.Lights[2].Type = LightType.Point;
				device.Lights[2].DiffuseColor = new ColorValue(50,50,50);
				device.Lights[2].AmbientColor = new ColorValue(15,15,15);
				device.Lights[2].Range = 140.0f;
				device.Lights[2].Attenuation0 = 0.5f;
				device.Lights[2].Attenuation1 = 0.0f;
				device.Lights[2].InnerConeAngle = 1.0f;
				device.Lights[2].OuterConeAngle = 1.5f;
				device.Lights[2].Position = new Vector3(14.8f,23.6f,-120.4f);
				device.Lights[2].Enabled = true;

				// 5th light
				device.Lights[3].Type = LightType.Point;
				device.Lights[3].DiffuseColor = new ColorValue(50,50,50);
				device.Lights[3].AmbientColor = new ColorValue(15,15,15);
				device.Lights[3].Range = 200.0f;
				device.Lights[3].Attenuation0 = 0.5f;
				device.Lights[3].Attenuation1 = 0.0f;
				device.Lights[3].InnerConeAngle = 1.0f;
				device.Lights[3].OuterConeAngle = 1.5f;
				device.Lights[3].Position = new Vector3(14.8f,4.8f,-120.2f);
				// As in RestoreDeviceObjects, one configured slot is left disabled, here slot 3.
				device.Lights[3].Enabled = false;

				// The sun
				device.Lights[4].Type = LightType.Directional;
				device.Lights[4].Direction = new Vector3(8.6f,-24.1f,32.5f);
				device.Lights[4].Position = new Vector3(11.6f,0.2f,-210.1f);
				device.Lights[4].DiffuseColor = new ColorValue(150,150,150);
				device.Lights[4].AmbientColor = new ColorValue(150,150,150);
				device.Lights[4].Range = 300.0f;
				device.Lights[4].Attenuation0 = 2.5f;
				device.Lights[4].Attenuation1 = 0.0f;
				device.Lights[4].InnerConeAngle = 1.0f;
				device.Lights[4].OuterConeAngle = 1.5f;
				device.Lights[4].Enabled = true;

				// Spotlight.
				device.Lights[5].Type = LightType.Spot;
				device.Lights[5].Position = new Vector3(0,0,m_camera.Radius);
				device.Lights[5].Direction = new Vector3(0,0,0);
				device.Lights[5].DiffuseColor = new ColorValue(200,200,200);
				device.Lights[5].Range = 300.0f;
				device.Lights[5].Attenuation0 = 1.0f;
				device.Lights[5].Attenuation1 = 0.0f;
				device.Lights[5].Attenuation2 = 0.0f;
				device.Lights[5].InnerConeAngle = 5.0f;
				device.Lights[5].OuterConeAngle = 10.0f;
				
				device.Lights[5].Enabled = true;
				
			}
			else
			{
				device.RenderState.Ambient = System.Drawing.Color.White;
			}

			// Set before FullRender so that the render sees the device objects as restored.
			this.isDeviceObjectsReset = true;
			this.FullRender();
		}
 
		/// <summary>
		/// Adds tooth position entries, rebuilds every mesh group on the current device and fills
		/// them either from the memory-map factory or from .x files. Positions are appended and the
		/// list is not cleared here, so each call adds another full set. Any exception is written
		/// to the console and swallowed, so loading stops at the failing step and the groups after
		/// it stay empty.
		/// </summary>
		internal void Load3DModelsFromDisk()
		{
		
			// Permanent and Mixed both get NUM_PERM_TEETH entries and Primary gets
			// NUMBER_OF_PRIMARY_TEETH. Any other view adds none.
			if (World.m_toothTypes == EToothView.Permanent||World.m_toothTypes == EToothView.Mixed)
			{
				for (int i =0; i < NUM_PERM_TEETH; i++)
					m_toothPositions.Add(new toothPos());
			}
			else
				if (World.m_toothTypes == EToothView.Primary)
			{
				for (int i =0; i < NUMBER_OF_PRIMARY_TEETH; i++)
					m_toothPositions.Add(new toothPos());
			}
			// New groups are created on each call, bound to the current device. The implant and
			// bridge groups are sized by the model and tooth counts.
			m_toothlist = new toothGroup(device);
			m_primarytoothlist = new toothGroup(device);
			m_softTissuelist = new MeshGroup(device);
			m_primarySoftTissuelist = new MeshGroup(device);
			m_mixedSoftTissuelist = new MeshGroup(device);
			m_implantList = new MeshGroup(device,NUM_IMPLANT_MODELS);
			m_bridgeList = new MeshGroup(device,NUM_PERM_TEETH );
			m_primaryBridgeList = new MeshGroup(device, NUMBER_OF_PRIMARY_TEETH );
			// The raw mesh collections are emptied first, so the index-based lookups in the MMF
			// loaders see only meshes from this load.
			teethMeshList.Clear();
			tongueGums.Clear();
			pritongueGums.Clear();
			mixedtongueGums.Clear();
			toothAdornments.Clear();
			implants.Clear();
			newRoots.Clear();
			newCrowns.Clear();
			try
			{
				if( MeshObject.MMF )
				{
					Rallato.Shared.Nondb.MemoryMap.MMFactory factory = Rallato.Shared.Nondb.MemoryMap.MMFactory.Instance;
					// If the factory already holds vertex data, meshes are built from it on this
					// device and copied in. Otherwise each collection is filled from the memory
					// map through a ref parameter.
					if( factory.VertexDataLoaded )
					{
						factory.LoadMeshesFromVertexData(device);
						tongueGums.AddRange(factory.GumsTongueMeshes);
						pritongueGums.AddRange(factory.PriGumsTongueMeshes);
						mixedtongueGums.AddRange(factory.MixedGumsTongueMeshes);
						implants.AddRange(factory.ImplantMeshes);
						toothAdornments.AddRange(factory.BridgeMeshes);
						newRoots.AddRange(factory.NewRootMeshes);
						newCrowns.AddRange(factory.NewCrownMeshes);
					}
					else
					{
						factory.Load3DGumsTongueModelsFromMemoryMap( ref tongueGums, device );
						factory.LoadPri3DGumsTongueModelsFromMemoryMap( ref pritongueGums, device );
						factory.LoadMixed3DGumsTongueModelsFromMemoryMap( ref mixedtongueGums, device );
						factory.LoadNewRootModelsFromMemoryMap( ref newRoots, device );
						factory.LoadNewCrownModelsFromMemoryMap( ref newCrowns, device );
						factory.LoadBridgeModelsFromMemoryMap( ref toothAdornments, device );
						factory.LoadImplantModelsFromMemoryMap( ref implants, device );
					}
					// The MMF loaders read the raw collections filled above, so they must run
					// after them.
					this.LoadToothAdornmentsMMF();
					this.LoadPermanentTeethMMF();
					this.LoadPrimaryTeethMMF();
					this.LoadPermanentSoftTissuesMMF();
					this.LoadPrimarySoftTissuesMMF();
					this.LoadMixedSoftTissuesMMF();
				}
				else
				{
					this.LoadToothAdornments();
					this.LoadPermanentTeeth();
					this.LoadPrimaryTeeth();
					this.LoadPermanentSoftTissues();
					this.LoadPrimarySoftTissues();
					this.LoadMixedSoftTissues();
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
		}
		/// <summary>
		/// Adds the top gums, bottom gums and tongue meshes, read from .x files, to the permanent
		/// soft tissue group. A load failure is logged, and any meshes added before it stay in the
		/// group.
		/// </summary>
		private void LoadPermanentSoftTissues()
		{
		
			try
			{

				m_softTissuelist.Add(new MeshObject("topgums.x", device, m_topGumsLocation,new Vector3(0,1,0),0,1,1,1));
				m_softTissuelist.Add(new MeshObject("bottomgums.x", device, m_bottomGumsLocation,new Vector3(0,1,0),0,1,1,1));
				m_softTissuelist.Add(new MeshObject("tongue.x", device, m_tongueLocation));
				
				
			}
			catch(Exception e)
			{
				string err = e.ToString();
				Console.WriteLine(err);
			}
		}

		/// <summary>
		/// Wraps the first three entries of tongueGums as top gums, bottom gums and tongue, in that
		/// order, so the factory must fill them in that order. If there are fewer than three
		/// entries, or an entry is not a Mesh, the error is logged and the meshes added before it
		/// remain.
		/// </summary>
		private void LoadPermanentSoftTissuesMMF()
		{
		
			try
			{
				// A scale of (1,1,1) keeps each mesh at its stored size.
				Vector3 scale = new Vector3(1,1,1);
				m_softTissuelist.Add(new MeshObject( device, m_topGumsLocation,new Vector3(0,1,0),0,scale, (Mesh)tongueGums[0] ));
				m_softTissuelist.Add(new MeshObject( device, m_bottomGumsLocation,new Vector3(0,1,0),0,scale, (Mesh)tongueGums[1] ));
				m_softTissuelist.Add(new MeshObject( device, m_tongueLocation,new Vector3(0,1,0),0,scale, (Mesh)tongueGums[2] ));
				
				
			}
			catch(Exception e)
			{
				string err = e.ToString();
				Console.WriteLine(err);
			}
		}
		/// <summary>
		/// The mixed-dentition counterpart of LoadPermanentSoftTissuesMMF. It takes entries 0 to 2
		/// of mixedtongueGums for top gums, bottom gums and tongue, and handles errors the same
		/// way.
		/// </summary>
		private void LoadMixedSoftTissuesMMF()
		{
		
			try
			{
				Vector3 scale = new Vector3(1,1,1);
				m_mixedSoftTissuelist.Add(new MeshObject(device, m_topMixedGumsLoc, new Vector3(0,1,0),0,scale, (Mesh)mixedtongueGums[0] ));
				m_mixedSoftTissuelist.Add(new MeshObject( device, m_bottomMixedGumsLoc,new Vector3(0,1,0),0,scale, (Mesh)mixedtongueGums[1]));
				m_mixedSoftTissuelist.Add(new MeshObject( device, m_mixedTongueLoc,new Vector3(0,1,0),0,scale, (Mesh)mixedtongueGums[2]));
				
				
			}
			catch(Exception e)
			{
				string err = e.ToString();
				Console.WriteLine(err);
			}
		}
	}
}
