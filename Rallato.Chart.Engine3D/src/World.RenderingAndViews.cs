/*
 * Handles the Direct3D side of World: drawing and presenting frames, recovering a lost device,
 * mapping 3D points to form pixels, reacting to resizes, and switching the active view between a
 * 3D layout and an arch layout. FullRender calls Render3DEnvironment. That method first recovers a
 * lost device through CheckCooperativeLevel and Reset3DEnvironment, then runs FrameMove when
 * animation is due, draws through Render into theView, and presents. A DeviceLostException from
 * Present sets deviceLost and runs the rebuild in OnDeviceLost. The two view switches share
 * theView, the scene graphs and m_toothPositions, and each re-places every MeshGroup of the first
 * scene-graph entry before resetting the camera.
 */
using System;
using System.Windows.Forms;

// For the DirectX vector and matrix functionality
using Microsoft.DirectX;

// Direct3D namespace
using Microsoft.DirectX.Direct3D;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.Chart.Engine3D
{
	public partial class World
	{
		/// <summary>
		/// Fills a four-vertex quad in the Z=0 plane spanning -size..size on X and Y, with every
		/// normal along +Z. For size 20 that is a 40 by 40 square. The order suits a two-triangle
		/// strip (0,1,2 then 1,2,3). Tu is 1 on the -X side and 0 on the +X side, so the texture is
		/// mirrored horizontally. The array must hold at least four elements.
		/// </summary>
		private void FillPNT(ref CustomVertex.PositionNormalTextured[] backStop, int size, Vector3 basePosition)
		{
			backStop[0].X = -size; // Top left
			backStop[0].Y = -size;
			backStop[0].Z = 0;
			backStop[0].Tu = 1.0f;
			backStop[0].Tv = 1.0f;
			backStop[0].Nx = 0;
			backStop[0].Ny = 0;
			backStop[0].Nz = 1;
			backStop[1].X =  size;	 // Bottom right
			backStop[1].Y = -size;
			backStop[1].Z = 0;
			backStop[1].Tu = 0.0f;
			backStop[1].Tv = 1.0f;
			backStop[1].Nx = 0;
			backStop[1].Ny = 0;
			backStop[1].Nz = 1;
			backStop[2].X = -size;	// Bottom left
			backStop[2].Y =  size;
			backStop[2].Z =  0;
			backStop[2].Tu = 1.0f;
			backStop[2].Tv = 0.0f;
			backStop[2].Nx = 0;
			backStop[2].Ny = 0;
			backStop[2].Nz = 1;
			backStop[3].X =  size;	// Top right
			backStop[3].Y =  size;
			backStop[3].Z =  0;
			backStop[3].Tu = 0.0f;  // Texture coordinates
			backStop[3].Tv = 0.0f;	 // Texture coordinates
			backStop[3].Nx = 0;
			backStop[3].Ny = 0;
			backStop[3].Nz = 1;
		}

		/// <summary>
		/// Draws num_1.png on a 40-unit quad translated to (0,12,0) through billboardMatrix. The
		/// vertex buffer and texture are rebuilt on every call: the previous buffer is disposed
		/// first, and the texture is disposed after drawing.
		/// </summary>
		private void Draw1Number()
		{
			int size = 20;
			Vector3 basePosition = new Vector3(0,12,0);
			CustomVertex.PositionNormalTextured[] BackStop = new CustomVertex.PositionNormalTextured[4];

			FillPNT(ref BackStop, size, basePosition);
			if(m_backVerts != null)
				m_backVerts.Dispose();
			m_backVerts = new VertexBuffer(typeof(CustomVertex.PositionNormalTextured), 4, 
				device, Usage.WriteOnly, CustomVertex.PositionNormalTextured.Format, Pool.Default);
			m_backVerts.SetData(BackStop, 0, LockFlags.None);

			Caps caps = device.DeviceCaps;

			// Blending gives result = source*sourceAlpha + destination*(1-sourceAlpha).
			device.RenderState.AlphaBlendEnable = true;
			device.RenderState.SourceBlend = Blend.SourceAlpha;
			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
			// Alpha testing is switched on only when the device reports GreaterEqual comparison
			// support; otherwise blending alone handles transparency.
			if(caps.AlphaCompareCaps.SupportsGreaterEqual)
			{
				device.RenderState.AlphaTestEnable = true;	// alpha testing
				device.RenderState.ReferenceAlpha = 8;      // the value to compare alpha pixels against
				// Keep the pixels with value >= 8 which is much faster than performing the actual blending
				device.RenderState.AlphaFunction = Compare.GreaterEqual;
			}

			Texture tex = TextureLoader.FromFile(device,"num_1.png");
			Material mat = new Material();
			mat.AmbientColor = new ColorValue(255,255,255);
			mat.DiffuseColor = new ColorValue(255,255,255);

			device.SetTexture(0,tex);
			device.SetStreamSource(0, m_backVerts, 0);
			device.VertexFormat = CustomVertex.PositionNormalTextured.Format;	// Set texture coordinates in this vertex
			// Only the translation row of billboardMatrix is overwritten; its other entries are
			// left as they are.
			billboardMatrix.M41 = basePosition.X;
			billboardMatrix.M42 = basePosition.Y;
			billboardMatrix.M43 = basePosition.Z;
			device.Transform.World = billboardMatrix;

			// Two triangles are drawn from the four strip vertices.
			device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);

			// Restores the world transform, the alpha states and texture slot 0 so later draws are
			// unaffected.
			device.Transform.World = Matrix.Identity;
			device.RenderState.AlphaTestEnable = false;	// alpha testing
			device.RenderState.AlphaBlendEnable = false;
			device.SetTexture(0, null);
			tex.Dispose();
		}

		#region draw 3D scene
		/// <summary>
		/// Clears the back and depth buffers and draws one frame into the back buffer only;
		/// Render3DEnvironment calls Present afterwards.
		/// </summary>
		protected void Render(int Width, int Height)
		{
			// Clear the backbuffer and the zbuffer
			Int32 color = 21*65536 + 42*256 + 110;
			device.Clear(ClearFlags.Target | ClearFlags.ZBuffer,
				color, 1.0f, 0);

			// Begin the scene
			device.BeginScene();

			// Rendering of scene objects can happen here
			if(m_rotating && m_currentLevel == ELevel.ThreeDView)
			{
				// While rotating in the 3D view, the view is drawn with the rotation axis, angle
				// and transparency. Otherwise it receives the width and height of the current
				// bounds.
				theView.Render(m_rotationAxis, m_rotation, m_transparency);
			}
			else
			{ 
				theView.Render(m_rightBound - m_leftBound, m_bottomBound - m_topBound);
			}
			// End the scene and present everything in the back buffer.
			device.EndScene();
		}

		/// <summary>
		/// Runs one frame only when both active and ready are set. Any exception from the frame is
		/// swallowed, so a failed frame never reaches the caller.
		/// </summary>
		internal void FullRender()
		{
			if(active && ready)
			try
			{	// Check I have 3d device
				// While the device is lost, each attempt first waits 100 ms, which spaces out the
				// retries.
				if(deviceLost)
					System.Threading.Thread.Sleep(100);
				// Double check m_active
				if(active)
					Render3DEnvironment();
			}
			catch (Exception ) 
			{ 
			}

		}

		private void OnLostDevice(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds everything tied to the device, but only when e is null, as Render3DEnvironment
		/// passes after Present loses the device. The order is: reset and recreate the device, flag
		/// models for reloading, rebuild device objects and the scene graph, restore, and reload
		/// all texture sets. Last, the teeth are refreshed through MouthUpdater for a valid
		/// patient, or through LoadMovedTeeth otherwise.
		/// </summary>
		private void OnDeviceLost(object sender, EventArgs e)
		{
			if(e == null)
			{
				device.Reset(presentParams);
				CreateDevice();
				m_NeedToLoadModels = true;
				ResetMemoryMapFactory();
				this.InitializeDeviceObjects();
				FillSceneGraph();
				this.RestoreDeviceObjects(this, e);
				theView.GumsOn = this.m_gumsOn;
				theView.LoadPermanentTextures(device);
				theView.LoadPrimaryTextures(device);
				theView.LoadAdornmentTextures(device);
				this.m_TexturesLoaded = true;
				if(m_mouthFilter.Patient.IsValidPatient)
				{
					MouthUpdater(m_mouthFilter, new Rallato.POAssist.POAEventArgs(POAssist.EInfoChangedReason.TeethSpacesTransparencyChanged));
				}
				else
					LoadMovedTeeth();
			}
		}

		/// <summary>
		/// Resets the device with presentParams and clears deviceLost on success; a null device is
		/// refused up front.
		/// </summary>
		public void Reset3DEnvironment()
		{
			if(device == null)
				throw new InvalidOperationException("The device should not be null.");
			try
			{
				device.Reset(presentParams);
				deviceLost = false;
			}
			catch (Exception e) // application lost the device!
			{
				// EventArgs.Empty is not null, so OnDeviceLost skips its rebuild here. A
				// DeviceLostException is absorbed, which leaves deviceLost set so a later frame
				// retries; any other exception is rethrown.
				this.OnDeviceLost(null, EventArgs.Empty);
				if (!(e is DeviceLostException))
					throw;
			}
		}

		private void Render3DEnvironment()
		{
			if(this.deviceLost)	// TestCooperativeLevel to insure it not already reset
			{
				try
				{
					int deviceState;
					// A false result means the device cannot render yet, so a reset is attempted.
					if(!device.CheckCooperativeLevel(out deviceState)) 
					{
						this.Reset3DEnvironment();
						isDeviceObjectsReset = true;
					}
				}
				catch (DeviceLostException)
				{
					// The device is still lost, so this frame is skipped. deviceLost stays true
					// and the next call tries again.
					isHandlingSizeChanges = false;
					isWindowActive = false;
					return;
				}
				catch (DeviceNotResetException)
				{
					// The device can be reset now. It is reset with its own parameters, then the
					// resize handler reruns so the camera projection is rebuilt.
					device.Reset(device.PresentationParameters);
					this.EnvironmentResized(device, new System.ComponentModel.CancelEventArgs());
				}
				this.deviceLost = false;
			}

			// Get the app's time, in seconds. Skip rendering if no time elapsed
			float appTime        = (float)Timer.GetElapsedTime();
			// elapsedTime comes from a second timer call made just after appTime. When it reads
			// zero while animating, the whole frame is skipped.
			float elapsedTime	 = (float)Timer.GetElapsedTime();
			if (elapsedTime == 0.0f && this.frameMoving) 
				return;
     
			// FrameMove (animate) the scene
			if (frameMoving || singleStep)
			{
				// Store the time for the app
	 			this.appTime        = appTime;
				this.elapsedTime    = elapsedTime;

				// a scene animation method
				FrameMove();
           
				// Clearing singleStep means a paused scene gets exactly one FrameMove;
				// EnvironmentResized is what sets it.
				singleStep = false;
			}

			
			// Render the scene as normal
			Render(this.m_rightBound - this.m_leftBound, this.m_bottomBound - this.m_topBound);

			// Show the frame on the primary surface.
			try
			{
				// A lost device on Present sets deviceLost and calls OnDeviceLost with null
				// arguments, which triggers the full rebuild.
				device.Present();
			}
			catch (DeviceLostException)
			{
				deviceLost = true;
				this.OnDeviceLost(this, null);
			}
		}

		#endregion

		#region Animations
		/// <summary>
		/// Copies the camera's view matrix to the device when both exist. Failures are only written
		/// to the console, so the frame goes on.
		/// </summary>
		protected void FrameMove() 
		{
			try
			{
				if (device != null && this.m_camera != null) 
					this.device.Transform.View    = this.m_camera.View;
			}
			catch (Exception e)
			{
				string s = e.ToString();

				System.Console.WriteLine(s);
			}
		}
		#endregion Animations

		#region world to screen
		/// <summary>
		/// Projects the point through the camera's world, view and projection matrices into
		/// normalised coordinates, then maps them to pixels of the teeth form with Y pointing down.
		/// For example, an 800x600 form and a projected (0.5, 0.5) give X = 400 + 0.5*400 = 600 and
		/// Y = 600 - (0.5*300 + 300) = 150. Z is set to 0 and the result is true in every case.
		/// </summary>
		public bool Camera2Screen(Vector3 threeDpos, out Vector3 screenPos)
		{
			Matrix world = m_camera.World;
			Matrix view = m_camera.View;
			Matrix proj = m_camera.Projection;
			Matrix worldviewproj = world * view * proj;
			
			Vector3 xformedTooth = Vector3.TransformCoordinate(threeDpos,worldviewproj);

			int height = graphicsSettings.WindowedHeight;
			// The form's height is the value used for the mapping.
			height = m_teethWinForm.Height;
			int width = m_teethWinForm.Width;
			Vector3 sP = new Vector3();
			float halfwidth = (float)width/2;
			float x =  xformedTooth.X * halfwidth;
			sP.X =  halfwidth +  x;
 
			float halfheight = (float)height/2;
			float y = xformedTooth.Y * halfheight;
			float yy = y +  halfheight;
			sP.Y =  height - yy;
			sP.Z =  0;
			screenPos = sP;
			return true;
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Recomputes the aspect ratio from the teeth form and rebuilds the camera projection on
		/// the device; e.Cancel ends up true on every path. When animation is paused, singleStep is
		/// set and the timer stopped, so the next frame runs FrameMove once.
		/// </summary>
		public void EnvironmentResized(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(m_teethWinForm.Disposing)
				e.Cancel = true;
			// Handle any size change here, like changing the
			// viewport or other st configs
			System.Windows.Forms.Form parentForm = ((Teeth3DControl)m_teethWinForm).getParent();
			float aspectRatio = (float)m_teethWinForm.Width / (float)m_teethWinForm.Height;

			m_camera.SetupCamera(ref device, aspectRatio);
			e.Cancel = true;

			// Prevent access to the device if our window is minimized
			if(parentForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				e.Cancel = true;
			// Prevent access to the device if our window isn't active
			if(this.isWindowActive == false)
				e.Cancel = true;
			if (!frameMoving)
			{
				this.singleStep = true; 
				Timer.StopTimer();
			}
		}

		public void SwitchToLinearView()
		{
		}
		/// <summary>
		/// Makes threeDview current and places each tooth's meshes in the 3D layout. If that view
		/// has no scene graph, one is built first; for Permanent and Primary it is then shared from
		/// the previous view. count walks m_toothPositions and the position tables in step with the
		/// mesh groups of the first scene-graph entry. The method ends by resetting the camera for
		/// the form's aspect ratio.
		/// </summary>
		public void SwitchTo3DView()
		{
			World.m_currentLevel = ELevel.ThreeDView;
			int count = 0;
			if(this.threeDview.m_sceneGraph.Count == 0)
			{
				if(m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Primary)
					this.FillSceneGraph();
				else if(m_toothTypes == EToothView.Mixed)
					this.FillMixedSceneGraph(this.m_mouthFilter);
			}
			if(m_toothTypes != EToothView.Mixed) {
				if(theView.m_sceneGraph.Count > 0)
					this.threeDview.m_sceneGraph = theView.m_sceneGraph;
			}
			theView = this.threeDview;
			m_tg = new toothGroup(device);
			Microsoft.DirectX.Vector3 tmpVec = new Microsoft.DirectX.Vector3(0,0,0);
			// Each MeshGroup needs at least two meshes. Slots 0 and 1 always get the tooth
			// position and rotation, slot 2 gets a bridge position, and any later slots follow the
			// tooth.
			foreach(MeshGroup tg in (toothGroup)theView.m_sceneGraph[0])
			{
				int tgCount = tg.getArray().Count;
				if(m_toothTypes == EToothView.Permanent)
				{
	                tmpVec = (m_toothPositions[count] as toothPos).Loc;
					float adj = 0;
					// The int cast happens before the multiply, so only an absolute Z of at least
					// 1 yields an adjustment of Z/10, signed by the side of Y. For example, Z=2.5
					// with Y=3 gives adj=0.25, while Z=0.7 gives 0.
					if((int)tmpVec.Z*100 != 0)
					{
						if(tmpVec.Y > 0)
							adj = tmpVec.Z/10;
						else
							adj = -tmpVec.Z/10;
					}
					// The arch Y moves into depth as Z = -|Y| - fudge, for either sign of Y; Y is
					// then taken from the 3D table plus adj. For example, Y=-3 gives Z = -3 -
					// PERM_ARCH_FROM3D_FUDGE.
					if(tmpVec.Y > 0)
						tmpVec.Z = -tmpVec.Y - PERM_ARCH_FROM3D_FUDGE;
					else
						tmpVec.Z = tmpVec.Y - PERM_ARCH_FROM3D_FUDGE;
					tmpVec.Y = ThreeDPerms[count].Y + adj;
					tg[0].Location = tmpVec;
					tg[0].Rotation = (m_toothPositions[count] as toothPos).Rot;
					tg[1].Location = tmpVec;
					tg[1].Rotation = (m_toothPositions[count] as toothPos).Rot;
					if(tgCount > 1)
					{
						for(int j = 2; j < tgCount; j++)
						{
							if(j != 2)
							{
								tg[j].Location = tmpVec;
								tg[j].Rotation = (m_toothPositions[count] as toothPos).Rot;
							}
							else
							{
								// Below MAXILLARY_MAX_NUM the bridge index equals count; from
								// there on it is count-1. Counts 16 and 31 and NUM_PERM_TEETH get
								// no bridge position. The continue only skips slot 2 for that
								// tooth, and the loop still places the later slots.
								if(count < MAXILLARY_MAX_NUM)
									tg[j].Location = Bridge3DPerms[count];
								else
								{	
									// back out one for the Perming in the middle
									if((count == 16) || (count == 31))	// 16 ->17, 31 ->32
										continue;
									if(count != NUM_PERM_TEETH)
										tg[j].Location = Bridge3DPerms[count-1];
								}
							}
						}

					}
					count++;
				}
				else if(m_toothTypes == EToothView.Primary)
				{
					// Mesh groups past NUMBER_OF_PRIMARY_TEETH are left untouched, and count stops
					// advancing.
					if(count < NUMBER_OF_PRIMARY_TEETH)
					{
						tmpVec = (m_toothPositions[count] as toothPos).Loc;
						float adj = 0;
						if((int)tmpVec.Z*100 != 0)
						{
							if(tmpVec.Y > 0)
								adj = tmpVec.Z/10;
							else
								adj = -tmpVec.Z/10;
						}
						if(tmpVec.Y >0)
							tmpVec.Z = -tmpVec.Y - PRIM_ARCH_FROM3D_FUDGE;
						else
							tmpVec.Z = tmpVec.Y - PRIM_ARCH_FROM3D_FUDGE;
						tmpVec.Y = ThreeDPrimarys[count].Y + adj;
						tg[0].Location = tmpVec;
						tg[0].Rotation = (m_toothPositions[count] as toothPos).Rot;
						tg[1].Location = tmpVec;
						tg[1].Rotation = (m_toothPositions[count] as toothPos).Rot;
						if(tgCount > 1)
						{
							for(int j = 2; j < tgCount; j++)
							{
								if(j != 2)
								{
									tg[j].Location = tmpVec;
									tg[j].Rotation = (m_toothPositions[count] as toothPos).Rot;
								}
								else
								{
									if(count < MAXILLARY_MAX_NUM)
										tg[j].Location = Bridge3DPrimarys[count];
									else
									{	
										// Primary teeth follow the same bridge rule, with counts
										// 10, 19 and 20 left without a bridge position.
										if((count == 10) || (count == 19))
											continue;
										if(count != 20)
											tg[j].Location = Bridge3DPrimarys[count-1];
									}
								}
							}

						}
						count++;
					}
				}
				else if(m_toothTypes == EToothView.Mixed)
				{
					tmpVec = (m_toothPositions[count] as toothPos).Loc;
					float adj = 0;
					if((int)tmpVec.Z*100 != 0)
					{
						if(tmpVec.Y > 0)
							adj = tmpVec.Z/10;
						else
							adj = -tmpVec.Z/10;
					}
					if(tmpVec.Y > 0)
						tmpVec.Z = -tmpVec.Y - PERM_ARCH_FROM3D_FUDGE;
					else
						tmpVec.Z = tmpVec.Y - PERM_ARCH_FROM3D_FUDGE;
					tmpVec.Y = ThreeDMixed[count].Y + adj;
					tg[0].Location = tmpVec;
					tg[0].Rotation = (m_toothPositions[count] as toothPos).Rot;
					tg[1].Location = tmpVec;
					tg[1].Rotation = (m_toothPositions[count] as toothPos).Rot;
					if(tgCount > 1)
					{
						for(int j = 2; j < tgCount; j++)
						{
							// In Mixed view, the later slots take the ThreeDMixed position
							// unchanged and get no rotation. The bridge slot is skipped at counts
							// 16 and 32.
							if(j != 2)
								tg[j].Location = ThreeDMixed[count];
							else
							{
								if(count < MAXILLARY_MAX_NUM)
									tg[j].Location = Bridge3DPerms[count];
								else
								{	
									if((count == 16) || (count == 32))
										continue;
									tg[j].Location = Bridge3DPerms[count-1];
								}
							}
						}

					}
					count++;
				}
			}

			float aspectRatio = (float)m_teethWinForm.Width / (float)m_teethWinForm.Height;

			m_camera.SetupCamera(ref device, aspectRatio);
			m_camera.SetCameraDefault();
		}

		/// <summary>
		/// Makes archView current and places the meshes directly at m_toothPositions, without the
		/// 3D remapping; texture slot 0 is cleared first. Scene-graph building, sharing and the
		/// camera reset work as in SwitchTo3DView.
		/// </summary>
		public void SwitchToArchView()
		{
			World.m_currentLevel = ELevel.ArchView;
			int count = 0;
			if(archView.m_sceneGraph.Count == 0)
			{
				if(m_toothTypes == EToothView.Permanent || m_toothTypes == EToothView.Primary)
					this.FillSceneGraph();
				else if(m_toothTypes == EToothView.Mixed)
					this.FillMixedSceneGraph(this.m_mouthFilter);
			}
			if(m_toothTypes != EToothView.Mixed) {
				if(theView.m_sceneGraph.Count > 0)
					this.archView.m_sceneGraph = theView.m_sceneGraph;
			}
			theView = this.archView;
			device.SetTexture(0, null);
			m_tg = new toothGroup(device);
			Microsoft.DirectX.Vector3 tmpVec = new Microsoft.DirectX.Vector3(0,0,0);
			foreach(MeshGroup tg in (toothGroup)this.theView.m_sceneGraph[0])
			{
				int tgCount = tg.getArray().Count;
				if(m_toothTypes == EToothView.Permanent)
				{
					tmpVec = (m_toothPositions[count] as toothPos).Loc;
					tg[0].Location = tmpVec;
					tg[0].Rotation = (m_toothPositions[count] as toothPos).Rot;
					tg[1].Location = tmpVec;
					tg[1].Rotation = (m_toothPositions[count] as toothPos).Rot;
					if(tgCount > 1)
					{
						for(int j = 2; j < tgCount; j++)
						{
							if(j != 2)
							{
								tg[j].Location = tmpVec;
								tg[j].Rotation = (m_toothPositions[count] as toothPos).Rot;
							}
							else
							{
								if(count < MAXILLARY_MAX_NUM)
									tg[j].Location = BridgeArchPerms[count];
								else	
								{
									// back out one for the Perm in the middle
									if((count == 16) || (count == 31))	// 16 ->17, 31 ->32
										continue;
									if(count != NUM_PERM_TEETH)
										tg[j].Location = BridgeArchPerms[count-1];
								}
							}
						}

					}
					count++;
				}
				else if(m_toothTypes == EToothView.Primary)
				{
					if(count < NUMBER_OF_PRIMARY_TEETH)
					{
						tmpVec = (m_toothPositions[count] as toothPos).Loc;
						tg[0].Location = tmpVec;
						tg[0].Rotation = (m_toothPositions[count] as toothPos).Rot;
						tg[1].Location = tmpVec;
						tg[1].Rotation = (m_toothPositions[count] as toothPos).Rot;
						if(tgCount > 1)
						{
							for(int j = 2; j < tgCount; j++)
							{
								// For Primary teeth, every slot from 2 on takes ArchPerms[count]
								// and keeps its existing rotation.
								tg[j].Location = ArchPerms[count];
							}
						}
						count++;
					}
				}
				else if(m_toothTypes == EToothView.Mixed)
				{
					tmpVec = (m_toothPositions[count] as toothPos).Loc;
					tg[0].Location = tmpVec;
					tg[0].Rotation = (m_toothPositions[count] as toothPos).Rot;
					tg[1].Location = tmpVec;
					tg[1].Rotation = (m_toothPositions[count] as toothPos).Rot;
					if(tgCount > 1)
					{
						for(int j = 2; j < tgCount; j++)
						{
							if(j != 2)
								tg[j].Location = ArchMixed[count];
							else
							{
								if(count < MAXILLARY_MAX_NUM)
									tg[j].Location = BridgeArchPerms[count];
								else
								{	
									if((count == 16) || (count == 32))
										continue;
									tg[j].Location = BridgeArchPerms[count-1];
								}
							}
						}

					}
					count++;
				}
			}

			Microsoft.DirectX.Vector3 theTooth=new Microsoft.DirectX.Vector3(0,0,0);
			float aspectRatio = (float)m_teethWinForm.Width / (float)m_teethWinForm.Height;

			m_camera.SetupCamera(ref device, aspectRatio);
			m_camera.SetCameraDefault();
		}
		#endregion
	}
}
