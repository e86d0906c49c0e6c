/*
 * Draws a tooth chart with Direct3D. View holds the device, a scene graph whose first entry is the
 * tooth group, texture tables shared by every instance, and a screen-filling background quad.
 * ArchView renders each group in that first entry as an arch and, when the hardware adapter can
 * copy to video memory, puts a number billboard at each group's first tooth. Textures come from
 * bitmap files named by position or, for adornments, are painted from configured colors, and a
 * failed load stops the rest of that batch. BitmapRegion turns a 32-bit bitmap into a path of
 * one-pixel-high rectangles covering the pixels picked by a color key.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using Rallato.Shared.Nondb;
using Rallato.Chart.Engine3D;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// Summary description for View.
	/// 
	/// </summary>
	/// 
	public class View
	{
		internal Device device = null;								// our rendering device
		internal ArrayList m_sceneGraph = null;						// holds all our teeth or embryo groups
		/// <summary>
		/// Static, so these three tables are shared by every View and ArchView, and a later load
		/// overwrites what an earlier one stored.
		/// </summary>
		internal static Texture[] m_textureArray = new Texture[32];
		internal static Texture [] m_primaryTextureArray = new Texture[20];
		internal static Texture[] m_adornmentTextureArray = new Texture[6];
		protected int m_teethRectWidth;
		protected int m_teethRectHeight;
		protected EToothView m_VtoothTypes = EToothView.Permanent;
		/// <summary>
		/// Must already hold room for four TransformedTextured vertices before RenderBackground
		/// runs; SetupBackPlane only fills it.
		/// </summary>
		internal VertexBuffer m_backVerts;
		internal Texture m_backImage = null;
		internal bool m_gumsOn = true;
		
		public View(Device dv)
		{
			m_sceneGraph = new ArrayList();
			device = dv;
		}
		internal void ClearScene()
		{
			m_sceneGraph.Clear();
		}
		internal bool GumsOn 
		{ 
			get {return m_gumsOn;} 
			set {m_gumsOn = value;}
		}
		internal int SceneWidth
		{
			get {return m_teethRectWidth;}
			set {m_teethRectWidth = value;}
		}
		internal int SceneHeight
		{
			get {return m_teethRectHeight;}
			set {m_teethRectHeight = value;}
		}
		internal EToothView ViewToothType
		{
			get {return m_VtoothTypes;}
			set {m_VtoothTypes = value;}
		}

		/// <summary>
		/// Gives the k-th mesh of the first scene-graph entry, which must be a MeshGroup, the value
		/// locations[k]; the array needs at least as many entries as there are meshes, or the
		/// indexing throws.
		/// </summary>
		internal virtual void SetTeethLocations(ref Vector3[] locations)
		{
			int i = 0;

			foreach(MeshObject tooth in((MeshGroup) m_sceneGraph[0]))
				tooth.Location = locations[i++];
		}
		public virtual void Render(int Width, int Height)
		{
			m_teethRectWidth = Width;
			m_teethRectHeight = Height;
		}
		public virtual void Render(Vector3 axis, float Rotation, float transparency) 
		{
		}
		public virtual void Select(Ray r)
		{
		}
		#region Init Helper Methods
		/// <summary>
		/// Loads T1.bmp to T32.bmp by relative path into slots 0 to 31; the first failing file ends
		/// the loop, so earlier slots keep their new textures and later ones keep what they held
		/// before, null on first use.
		/// </summary>
		internal void LoadPermanentTextures(Device dev)
		{
			string file = "T";
			try
			{
				for( int i = 0; i < 32; i++)
				{
					file += (i+1).ToString();
					file += ".bmp";
					m_textureArray[i] = TextureLoader.FromFile(dev, file);
					file = "T";
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}
		/// <summary>
		/// Same scheme with prefix TP: TP1.bmp to TP20.bmp fill slots 0 to 19, stopping at the
		/// first failure.
		/// </summary>
		internal void LoadPrimaryTextures(Device dev)
		{
			string file = "TP";
			try
			{
				for( int i = 0; i < 20; i++)
				{
					file += (i+1).ToString();
					file += ".bmp";
					m_primaryTextureArray[i] = TextureLoader.FromFile(dev, file);
					file = "TP";
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}
		
		/// <summary>
		/// Returns a new 128×128 ARGB bitmap of one color; the brush and Graphics are released
		/// here, and the bitmap belongs to the caller.
		/// </summary>
		internal Bitmap CreateColorTextureBitmap(Color cr)
		{
			Bitmap bm = new Bitmap (128, 128, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(bm);
			SolidBrush b = new SolidBrush(cr);
			g.FillRectangle(b, 0, 0, 128, 128);
			b.Dispose();
			g.Dispose();
			return bm;
		}
		/// <summary>
		/// Slots 0 to 3 get solid textures in the configured treatment-plan, completed, existing
		/// and existing-other colors when the device can copy to video memory, or else bridge
		/// bitmaps, with slots 1 to 3 loading the same file. Slots 4 and 5 always come from files,
		/// and any failure skips the remaining slots.
		/// </summary>
		internal void LoadAdornmentTextures(Device dev)
		{
			try
			{
				//Bridge Rep fix.  Load color texture if enabled and supported by video card.
				if (dev.DeviceCaps.DriverCaps.SupportsCopyToVideoMemory)
				{
					m_adornmentTextureArray[0] = Texture.FromBitmap (dev, CreateColorTextureBitmap (Rallato.Shared.Settings.Chart.ChartAppearance.TreatmentPlanColor), 0, Pool.Managed);
					m_adornmentTextureArray[1] = Texture.FromBitmap (dev, CreateColorTextureBitmap (Rallato.Shared.Settings.Chart.ChartAppearance.CompletedWorkColor), 0, Pool.Managed);
					m_adornmentTextureArray[2] = Texture.FromBitmap (dev, CreateColorTextureBitmap (Rallato.Shared.Settings.Chart.ChartAppearance.ExistingWorkColor), 0, Pool.Managed);
					m_adornmentTextureArray[3] = Texture.FromBitmap (dev, CreateColorTextureBitmap (Rallato.Shared.Settings.Chart.ChartAppearance.ExistingOtherWorkColor), 0, Pool.Managed);
				}
				else
				{
					m_adornmentTextureArray[0] = TextureLoader.FromFile(dev, "bridgeR.bmp");
					m_adornmentTextureArray[1] = TextureLoader.FromFile(dev, "bridgeB.bmp");
					m_adornmentTextureArray[2] = TextureLoader.FromFile(dev, "bridgeB.bmp");
					m_adornmentTextureArray[3] = TextureLoader.FromFile(dev, "bridgeB.bmp");
				}
				m_adornmentTextureArray[4] = TextureLoader.FromFile(dev, "screw.bmp");
				m_adornmentTextureArray[5] = TextureLoader.FromFile(dev, "blade.bmp");
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}
		#endregion
		#region Background Methods
		/// <summary>
		/// Pre-transformed vertices (Rhw 1, screen pixels) at the viewport's top-left, top-right,
		/// bottom-left and bottom-right, with texture coordinates spanning 0 to 1, so a
		/// two-triangle strip covers the viewport with the whole image. It is rebuilt on each
		/// background draw, so an 800×600 viewport puts vertex 3 at (800, 600) even after a resize.
		/// </summary>
		internal void SetupBackPlane()
		{
			CustomVertex.TransformedTextured[] verts = new CustomVertex.TransformedTextured[4];
			for ( int i = 0; i < 4; i++)
				verts[i].Rhw = 1;

			verts[0].X = 0.0f; verts[0].Y = 0.0f; verts[0].Z = 0.0f; verts[0].Tu = 0.0f; verts[0].Tv = 0.0f;
			verts[1].X = (float)device.Viewport.Width; verts[1].Y = 0.0f; verts[1].Z = 0.0f; verts[1].Tu = 1.0f; verts[1].Tv = 0.0f;
			verts[2].X = 0.0f; verts[2].Y = (float)device.Viewport.Height; verts[2].Z = 0.0f; verts[2].Tu = 0.0f; verts[2].Tv = 1.0f;
			verts[3].X = (float)device.Viewport.Width; verts[3].Y = (float)device.Viewport.Height; verts[3].Z = 0.0f; verts[3].Tu = 1.0f; verts[3].Tv = 1.0f;

			m_backVerts.SetData(verts, 0, LockFlags.None);
		}
		/// <summary>
		/// A failed SetTexture only shows a message box, and the quad is still drawn; the lighting,
		/// shading and ambient values set here stay in the device state for later draws.
		/// </summary>
		internal void RenderBackground()
		{
			SetupBackPlane();
			device.VertexFormat = CustomVertex.TransformedTextured.Format;
			device.SetStreamSource(0, m_backVerts, 0);
			try
			{
				device.SetTexture(0, m_backImage);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.ToString());
			}
			device.RenderState.Lighting = true;
			device.RenderState.ShadeMode = ShadeMode.Gouraud;
			device.RenderState.Ambient = Color.Black;
			device.DrawPrimitives(PrimitiveType.TriangleStrip, 0,2);
		}
		#endregion
	}
public class ArchView : View
	{

		#region Variables and Constants
		private const int BITMAP_SIZE = 10;
		private const int BILLBOARD_POLY_SIZE = 2;
		private const int ELLIPSE_SIZE = 15;
		private const float CAMERA_POS = -36.5f;
		private const int NUM_PERM_TEETH = 32;
		private const int NUM_PRIMARY_TEETH = 20;
		private const int DEFAULT_MATERIAL_COLOR = 120;

		internal Matrix billboardMatrix;
		internal CustomVertex.PositionNormalTextured[] m_billboardpoly;
		private Device m_device = null;

		private System.Drawing.Point [] ScreenPermNumberLocs = new System.Drawing.Point[] {new System.Drawing.Point(230, 220),
																						  new System.Drawing.Point(230, 198),
																						  new System.Drawing.Point(230, 165),
																						  new System.Drawing.Point(235, 138),
																						  new System.Drawing.Point(240, 118),
																						  new System.Drawing.Point(250, 94),
																						  new System.Drawing.Point(275, 75),
																						  new System.Drawing.Point(303, 60),
																						  new System.Drawing.Point(330, 60),
																						  new System.Drawing.Point(360, 75),
																						  new System.Drawing.Point(385, 94),
																						  new System.Drawing.Point(400, 120),
																						  new System.Drawing.Point(405, 145),
																						  new System.Drawing.Point(410, 168),
																						  new System.Drawing.Point(410, 198),
																						  new System.Drawing.Point(410, 220),
																						  new System.Drawing.Point(410, 270),
																						  new System.Drawing.Point(410, 300),
																						  new System.Drawing.Point(405, 330),
																						  new System.Drawing.Point(400, 360),
																						  new System.Drawing.Point(390, 390),
																						  new System.Drawing.Point(370, 410),
																						  new System.Drawing.Point(350, 420),
																						  new System.Drawing.Point(325, 430),
																						  new System.Drawing.Point(300, 430),
																						  new System.Drawing.Point(275, 420),
																						  new System.Drawing.Point(250, 410),
																						  new System.Drawing.Point(235, 390),
																						  new System.Drawing.Point(230, 360),
																						  new System.Drawing.Point(220, 330),
																						  new System.Drawing.Point(220, 300),
																						  new System.Drawing.Point(220, 270) };

		private Texture m_tex = null;
		private ArrayList m_PermNumberArray = new ArrayList(NUM_PERM_TEETH);
		private ArrayList m_PrimaryNumberArray = new ArrayList(NUM_PRIMARY_TEETH);
		private System.Drawing.Font systemFont = new System.Drawing.Font("Arial", 10, FontStyle.Regular);
		private Microsoft.DirectX.Direct3D.Font m_gFont;
		private VertexBuffer m_pntBBoardPolys = null;
		/// <summary>
		/// Stays null when the hardware adapter lacks copy-to-video-memory support; Render checks
		/// it before drawing any number.
		/// </summary>
		private numberBillboards m_teethNumbers = null;
		
		#endregion

		#region Constructor and Destructor
		//*******************************************************************
		public ArchView(Device dv) : base(dv)
		{
			m_device = dv;

			//Grab adapter's capabilities.
			int nAdapter = Microsoft.DirectX.Direct3D.Manager.Adapters.Default.Adapter;
			Caps adapterCaps = Microsoft.DirectX.Direct3D.Manager.GetDeviceCaps(nAdapter, Microsoft.DirectX.Direct3D.DeviceType.Hardware);
			//Only create numerals array of adapter supports video memory. Otherwise, it could cause some problems.
			if (adapterCaps.DriverCaps.SupportsCopyToVideoMemory)
			{
				m_teethNumbers = new numberBillboards (dv);
			}
			else
			{
				m_teethNumbers = null;
			}
		}
		/// <summary>
		/// Runs on the finalizer thread and releases only the billboard vertex buffer; any error
		/// goes to the console instead of escaping.
		/// </summary>
		~ArchView()
		{
			try
			{
				if (m_pntBBoardPolys != null)
				{
					m_pntBBoardPolys.Dispose();
				}
			}
			catch(Exception ex)
			{
				Console.Write(ex.ToString());
			}
		}
		#endregion
		#region Direct3D Init Methods
		/// <summary>
		/// Draws one 20×20 transparent label per primary tooth, indices 33 to 52 formatted with the
		/// configured number system, into a single reused bitmap. Each label is copied to a managed
		/// texture before the bitmap is cleared, so list entry k holds tooth 33 + k.
		/// </summary>
		private void CreatePrimaryNumberBillboards()
		{
			Bitmap bm = new Bitmap(NUM_PRIMARY_TEETH, NUM_PRIMARY_TEETH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(bm);
			Pen outline = new Pen(Color.White, 1.5F);
			outline.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			System.Drawing.Rectangle letterRect = new Rectangle (new Point(0, 0), new Size (NUM_PRIMARY_TEETH, NUM_PRIMARY_TEETH));
			g.Clear(Color.FromArgb(0,0,0,0));
			System.Drawing.Font numberFont = new System.Drawing.Font ("Arial Black", 7, FontStyle.Regular);
			if( numberFont == null )
			{
				numberFont = new System.Drawing.Font("Arial", 7, FontStyle.Bold);
			}

			for( int i = 33; i < 53; i++ )
			{
				string letterToDraw = ToothFormatting.GetToothNum (i, Rallato.Shared.Settings.Chart.ChartAppearance.NumberSystem);
				g.DrawString(letterToDraw, numberFont, Brushes.White, letterRect, StringFormat.GenericDefault);
				m_PrimaryNumberArray.Add(Texture.FromBitmap(m_device, bm, Usage.None, Pool.Managed));
				g.Clear(Color.FromArgb(0,0,0,0));
			}
			numberFont.Dispose();
			outline.Dispose();
			bm.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Builds a size×size quad in the XY plane at z = 0 with normals along +Z, ordered for a
		/// triangle strip. u runs opposite to X and v opposite to Y, so the vertex at the origin
		/// samples (1, 1) and the corner (size, size) samples (0, 0); the array needs four
		/// elements.
		/// </summary>
		private void SetupNumberBillboardPNT(ref CustomVertex.PositionNormalTextured [] billboardPoly, int size)
		{
			billboardPoly[0].X = 0.0f; billboardPoly[0].Y = 0.0f; billboardPoly[0].Z = 0.0f; billboardPoly[0].Tu = 1.0f; billboardPoly[0].Tv = 1.0f;
			billboardPoly[0].Nx = 0.0f; billboardPoly[0].Ny = 0.0f; billboardPoly[0].Nz = 1.0f;

			billboardPoly[1].X = size; billboardPoly[1].Y = 0.0f; billboardPoly[1].Z = 0.0f; billboardPoly[1].Tu = 0.0f; billboardPoly[1].Tv = 1.0f;
			billboardPoly[1].Nx = 0.0f; billboardPoly[1].Ny = 0.0f; billboardPoly[1].Nz = 1.0f;
			
			billboardPoly[2].X = 0.0f; billboardPoly[2].Y = size; billboardPoly[2].Z = 0.0f; billboardPoly[2].Tu = 1.0f; billboardPoly[2].Tv = 0.0f;
			billboardPoly[2].Nx = 0.0f; billboardPoly[2].Ny = 0.0f; billboardPoly[2].Nz = 1.0f;
			
			billboardPoly[3].X = size; billboardPoly[3].Y = size; billboardPoly[3].Z = 0.0f; billboardPoly[3].Tu = 0.0f; billboardPoly[3].Tv = 0.0f;
			billboardPoly[3].Nx = 0.0f; billboardPoly[3].Ny = 0.0f; billboardPoly[3].Nz = 1.0f;
		}
		#endregion
		#region Draw Methods
		/// <summary>
		/// Draws one alpha-blended quad from m_billboardpoly, which must already hold four
		/// vertices; the buffer is made once and refilled on every call. Only the translation row
		/// of billboardMatrix is overwritten, so its rotation or scale is kept; position (1, 2, 3)
		/// sets M41 = 1, M42 = 2, M43 = 3.
		/// </summary>
		private void DrawNumber(Texture tex, Vector3 position)
		{
			if (m_pntBBoardPolys == null)
			{
				m_pntBBoardPolys = new VertexBuffer (typeof(CustomVertex.PositionNormalTextured), 4, m_device, Usage.WriteOnly, CustomVertex.PositionNormalTextured.Format, Pool.Default);
			}
			m_pntBBoardPolys.SetData(m_billboardpoly, 0, LockFlags.None);

			Microsoft.DirectX.Direct3D.Caps viewportCaps = m_device.DeviceCaps;

			m_device.RenderState.AlphaBlendEnable = true;
			m_device.RenderState.SourceBlend = Blend.SourceAlpha;
			m_device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            
			Material mat = new Material();
			mat.AmbientColor = new ColorValue(255, 255, 255);
			mat.DiffuseColor = new ColorValue(255, 255, 255);

			m_device.SetTexture(0, tex);
			m_device.SetStreamSource(0, m_pntBBoardPolys, 0);
			m_device.VertexFormat = CustomVertex.PositionNormalTextured.Format;
			billboardMatrix.M41 = position.X;
			billboardMatrix.M42 = position.Y;
			billboardMatrix.M43 = position.Z;
			m_device.Transform.World = billboardMatrix;

			// The word is in 3D space and the camera is far away so the size may appear small as
			// the camera moves farther away
			m_device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
			// Restores the identity world and turns alpha test and blending off, so later draws
			// are neither moved nor blended.
			m_device.Transform.World = Matrix.Identity;
			m_device.RenderState.AlphaTestEnable = false;
			m_device.RenderState.AlphaBlendEnable = false;
		}
		
		//*******************************************************************
		public override void Render(int Width, int Height)
		{
			// Sets a gray material, no texture and Gouraud shading, then draws each group in the
			// first scene-graph entry. That entry must be a toothGroup, since the as-cast gives
			// null otherwise and the foreach then throws. Each number uses the tooth number and
			// location of its group's first mesh.
			m_device.RenderState.ZBufferEnable = false;
			m_device.RenderState.ZBufferWriteEnable = false;
			
			//set the material to allow the ambient light to reflect off
			Material mat = new Material();
			mat.AmbientColor = new ColorValue(DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR);
			mat.DiffuseColor = new ColorValue(DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR);

			m_device.Material = mat;
			m_device.SetTexture(0, null);
			m_device.RenderState.ShadeMode = ShadeMode.Gouraud;

			m_device.RenderState.ZBufferEnable = true;
			m_device.RenderState.ZBufferWriteEnable = true;

			foreach(MeshGroup group in m_sceneGraph[0] as toothGroup)
			{
				group.RenderArch();
				if(m_teethNumbers != null)
				{
					m_teethNumbers.DrawNumber(group[0].ToothNumber, group[0].Location);
				}
			}
		}
		/// <summary>
		/// Draws screen-space text with m_gFont, which must exist before this runs; only the
		/// permanent dentition draws anything, labelling teeth 1 to 3 at entries 1 to 3 of
		/// ScreenPermNumberLocs.
		/// </summary>
		private void DrawNumbers()
		{
			if( World.DentitionType == EToothView.Permanent ) // Permanent
			{
				for( int i = 1; i <= 3; i++)
				{
					string letterToDraw = ToothFormatting.GetToothNum (i, Rallato.Shared.Settings.Chart.ChartAppearance.NumberSystem);
					m_gFont.DrawText(null, letterToDraw , ScreenPermNumberLocs[i], Color.White);
				}
			}
			else if( World.DentitionType == EToothView.Mixed ) // Mixed
			{
			}
			else if( World.DentitionType == EToothView.Primary ) //Primary
			{
			}
		}
		#endregion
		#region Pick/Select Methods
		public override void Select(Ray r)
		{
		}
		#endregion
		
	}
	/// <summary>
	/// Encapsulates the transparency of user controled alpha channel
	/// </summary>
	public class BitmapRegion
	{
		public BitmapRegion()
		{
		}
		
		///<summary>
		///Returns a System.Drawing.Drawing2D.GraphicsPath from the user specified color and
		///transparency of the source bitmap object
		///</summary>
		public unsafe System.Drawing.Drawing2D.GraphicsPath[] GetGraphicsPath(Bitmap bitmap, Color transparencyKey, TransparencyMode mode)
		{
			// Collects each row's runs of picked pixels as one-pixel-high rectangles in one path:
			// with ColorKeyOpaque a pixel is picked when it equals the key, in any other mode when
			// it differs. The result holds that single path, or is empty when no pixel was picked.
			ArrayList graphicsPaths = new ArrayList();
			System.Drawing.Graphics g = Graphics.FromImage(bitmap);
			System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);

			if(bitmap == null)
				throw new ArgumentNullException("Bitmap", "Bitmap cannot be null!");
			bool isOpaque = mode == TransparencyMode.ColorKeyOpaque;

			// Represents gemo values
			GraphicsUnit pixels = GraphicsUnit.Pixel;
			RectangleF bitmapRect = bitmap.GetBounds(ref pixels);
			// Easier to operate with a Rectangle
			Rectangle countour = new Rectangle((int)bitmapRect.Left, 
				(int)bitmapRect.Top, (int)bitmapRect.Width, (int)bitmapRect.Height);

			// Pixel transparencyKey value
			uint transparency;
			// Packs the key as A, R, G, B from high byte to low, the value a Format32bppArgb pixel
			// gives when read through a uint pointer on a little-endian machine.
			transparency = (uint)((transparencyKey.A << 24) | (transparencyKey.R << 16) | (transparencyKey.G << 8) | (transparencyKey.B << 0));
			// Locks the whole bitmap as 32bpp ARGB, so any source format is compared in that
			// layout; UnlockBits follows the scan.
			System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(countour, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			// Pointer to the lowest-value pixel in the picture image
			uint *pPixel = (uint*)(bitmapData.Scan0.ToPointer());
			int height = (int)bitmapRect.Height;
			int width = (int)bitmapRect.Width;
			System.Drawing.Drawing2D.GraphicsPath currentPath = new System.Drawing.Drawing2D.GraphicsPath();
			bool isPathEmpty = false;
            int i;
            byte *row;
			int j, j0;

			for(i = 0; i < height; i++)
			{
                row = ((byte*)pPixel);
				for(j = 0; j < width; )
				{
					if(!(isOpaque ^ (*pPixel == transparency))) {
						j0 = j;
						// 1. Compiler will check for the result of isOpaque ^ boolean
						// 2. j must be still between 0 and width
						while((j < width) && !(isOpaque ^ (*pPixel == transparency))) {
							j++;
							pPixel++;
						}
						// Set once any rectangle is added; true here means the path has content
						// and is returned.
						isPathEmpty = true;
						// The run covers columns j0 to j − 1; with the key at columns 2 to 4 of
						// row 5 in ColorKeyOpaque mode, this adds (2, 5, 3, 1).
						currentPath.AddRectangle(new System.Drawing.Rectangle((int)j0, i, (int)(j - j0), 1));
                        
					}
					// Steps past the pixel that ended a run, which is never picked, or past an
					// unpicked pixel; after a run reaching the row end j overshoots width, which
					// just ends the row.
					j++;
					pPixel++;
				}
				// The next row starts Stride bytes after this row's start, whatever the inner loop
				// advanced the pointer by.
				pPixel = (uint*)(row + bitmapData.Stride);
			}
			bitmap.UnlockBits(bitmapData);
			if(isPathEmpty) {
				graphicsPaths.Add(currentPath);
			}
			return (System.Drawing.Drawing2D.GraphicsPath[])graphicsPaths.ToArray(typeof(System.Drawing.Drawing2D.GraphicsPath));
		}//GetGraphicsPath
	}//BitmapRegion
}//Namespace
