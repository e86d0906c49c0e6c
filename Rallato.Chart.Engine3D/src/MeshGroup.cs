
/*
 * Draws a chart's tooth and tissue meshes and their number labels on one Direct3D device.
 * MeshGroup keeps an ordered list of MeshObject items and passes each render or animation call to
 * every item in list order; the position in the list decides which rotation direction a tooth
 * gets. numberBillboards builds one label texture per tooth number when it is constructed.
 * DrawNumber then draws that texture on a small quad, placed at a caller-given position plus an
 * offset chosen from the tooth number. MeshGroup reads the static World.DentitionType and
 * numberBillboards reads World.m_toothTypes, so results depend on those values at call time.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Mesh = Microsoft.DirectX.Direct3D.Mesh;
using Font = System.Drawing.Font;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// Ordered collection of MeshObject items sharing one device; the list order matters to
	/// AnimateTeeth and AnimateSoftTissue.
	/// </summary>
	public class MeshGroup : IEnumerable
	{
		/// <summary>
		/// List index at or above which AnimateTeeth negates the axis for permanent or mixed
		/// dentition; LAST_PRIMARY_UPPER is the same split for other dentition types.
		/// </summary>
		private const int LAST_PERM_UPPER = 16;
		private const int LAST_PERM_LOWER = 32;
		private const int LAST_PRIMARY_UPPER = 10;
		private const int LAST_PRIMARY_LOWER = 20;
		/// <summary>
		/// Used as the red, green and blue values of the ambient and diffuse material set in
		/// RenderArch.
		/// </summary>
		private const int DEFAULT_MATERIAL_COLOR = 120;

		/// <summary>
		/// getArray returns this same list, so items added through it or through the indexer setter
		/// skip the AddBBox call that Add makes.
		/// </summary>
		public ArrayList m_group = new ArrayList();
		private Device m_device;

		/// <summary>
		/// Casts on read, so a non-MeshObject put in the list through getArray fails here; an index
		/// outside 0..Count-1 throws.
		/// </summary>
		public MeshObject this [int index]
		{
			get
			{
				return (MeshObject)m_group[index];
			}
			set
			{
				m_group[index] = value;
			}
		}

		public ArrayList getArray()
		{
			return m_group;
		}

		public MeshGroup(Device device)
		{
			m_device = device;
		}

		/// <summary>
		/// The capacity only preallocates the list; Count starts at zero.
		/// </summary>
		public MeshGroup(Device device, int capacity)
		{
			m_device = device;
			m_group = new ArrayList (capacity);
		}

		public void Add(MeshObject mesh)
		{
			// The bounding box is built on this group's device before the item joins the list;
			// duplicates are allowed and get AddBBox again.
			mesh.AddBBox(m_device);
			m_group.Add(mesh);
		}

		public void Remove(MeshObject mesh)
		{
			// Removes only the first matching item; an item not in the list is ignored.
			m_group.Remove(mesh);
		}

		public void Clear()
		{
			m_group.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return m_group.GetEnumerator();
		}

		/// <summary>
		/// Draws each item whose Hide is false and which is either not removed or of type
		/// eMT_HEALTHY. For example, a removed healthy item is drawn, but a removed item of any
		/// other type is not, and a hidden item is never drawn.
		/// </summary>
		public void Render()
		{
			int size = m_group.Count;
			int index = 0;

			foreach (MeshObject mesh in m_group)
			{
				if ((!mesh.Hide && !mesh.ToothRemoved) || (mesh.ToothRemoved && !mesh.Hide && (mesh.type == EModelType.eMT_HEALTHY)))
					mesh.Draw2(m_device);
				index++;
			}
		}

		public void RenderCrowns()
		{
			int size = m_group.Count;
			foreach (MeshObject mesh in m_group)
			{
				// Tops are drawn before backs for each item, item by item, not all tops first.
				mesh.DrawTops(m_device);
				mesh.DrawBacks(m_device);
			}
		}

		public void RenderArch()
		{
			// The material is set once on the device and stays set after this method returns, so
			// later draws inherit it unless they set their own.
			Microsoft.DirectX.Direct3D.Material m = new Microsoft.DirectX.Direct3D.Material ();
			m.AmbientColor = new ColorValue(DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR);
			m.DiffuseColor = new ColorValue(DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR);
			m_device.Material = m;

			foreach (MeshObject mesh in m_group)
				mesh.DrawTops2(m_device);
		}

		public void RenderTissues()
		{
			int size = m_group.Count;
			foreach (MeshObject mesh in m_group)
				mesh.DrawMesh(m_device);
		}

		/// <summary>
		/// The index is the caller's and is the same for every item, so all items turn the same
		/// way. For example, index 12 with primary dentition gives 12 &gt;= 10, so every item uses
		/// -axis; with permanent dentition 12 &lt; 16, so every item uses axis.
		/// </summary>
		public void AnimateTeeth(Vector3 axis, float rotation, int index)
		{
			foreach (MeshObject mesh in m_group)
				if ((index < LAST_PRIMARY_UPPER) || (index < LAST_PERM_UPPER && (World.DentitionType == EToothView.Permanent || World.DentitionType == EToothView.Mixed)))
					mesh.DrawRotatedTeeth(m_device, axis, rotation);
				else
					mesh.DrawRotatedTeeth(m_device, -axis, rotation);
		}

		/// <summary>
		/// The list position picks the direction. With 32 items in permanent or mixed dentition,
		/// positions 0 to 15 rotate about axis and 16 to 31 about -axis; with any other dentition
		/// the split is at 10.
		/// </summary>
		public void AnimateTeeth(Vector3 axis, float rotation)
		{
			int index = 0;
			foreach (MeshObject mesh in m_group)
			{
				if (World.DentitionType == EToothView.Permanent || World.DentitionType == EToothView.Mixed)
				{
					if (index < LAST_PERM_UPPER)
						mesh.DrawRotatedTeeth(m_device, axis, rotation);
					else
						mesh.DrawRotatedTeeth(m_device, -axis, rotation);
				}
				else
				{
					if (index < LAST_PRIMARY_UPPER)
						mesh.DrawRotatedTeeth(m_device, axis, rotation);
					else
						mesh.DrawRotatedTeeth(m_device, -axis, rotation);
				}
				index++;
			}
		}

		/// <summary>
		/// Needs at least three items: item 0 turns about axis and items 1 and 2 about -axis; a
		/// shorter list throws at the missing index.
		/// </summary>
		public void AnimateSoftTissue(Vector3 axis, float rotation, float transparency)
		{
			this [0].DrawSoftTissuesUpper(m_device, axis, rotation, transparency);
			this [1].DrawSoftTissuesLower(m_device, -axis, rotation, transparency);
			this [2].DrawSoftTissuesLower(m_device, -axis, rotation, transparency);
		}
	}

	/// <summary>
	/// Holds prebuilt number textures and one quad, and draws a tooth's label at an offset position
	/// with alpha blending.
	/// </summary>
	public class numberBillboards
	{
		//Master Properties
		private const int NUM_PERM_TEETH = 32;
		private const int NUM_PRIMARY_TEETH = 20;
		/// <summary>
		/// Half the label bitmap size: the permanent labels use a 20 by 20 pixel bitmap.
		/// </summary>
		private const int BITMAP_SIZE = 10;
		private const float CAMERA_POS = -36.5f;
		/// <summary>
		/// Serves both as the quad's edge length in world units and as the primitive count for
		/// DrawPrimitives: four strip vertices form two triangles.
		/// </summary>
		private const int BILLBOARD_POLY_SIZE = 2;
		//Dependent Properties

		private Device m_device;
		/// <summary>
		/// Index i holds the label for tooth i + 1 (teeth 1 to 32); the primary list below holds
		/// teeth 33 to 52 at index number - 33.
		/// </summary>
		private System.Collections.ArrayList m_PermNumberArray;
		private System.Collections.ArrayList m_PrimaryNumberArray;
		/// <summary>
		/// Created on first DrawNumber in Pool.Default and released in the finalizer.
		/// </summary>
		private Microsoft.DirectX.Direct3D.VertexBuffer m_pntBBoardPolys;

		/// <summary>
		/// Starts as identity; DrawNumber overwrites only its translation row, so the quad is never
		/// rotated or scaled.
		/// </summary>
		internal Matrix billboardMatrix;
		internal CustomVertex.PositionNormalTextured[] m_billboardpoly;
		private Vector3 tempEyePos;
		private Vector3 tempLookAt;

		/// <summary>
		/// Builds every texture at once, so the device must be usable when this runs, and labels
		/// follow the number system setting in force at that moment.
		/// </summary>
		public numberBillboards(Device dv)
		{
			m_device = dv;
			m_PermNumberArray = new System.Collections.ArrayList(NUM_PERM_TEETH);
			m_PrimaryNumberArray = new System.Collections.ArrayList(NUM_PRIMARY_TEETH);
			m_billboardpoly = new CustomVertex.PositionNormalTextured[4];
			SetupNumberBillboardPNT(ref m_billboardpoly, BILLBOARD_POLY_SIZE);
			billboardMatrix = Matrix.Identity;
			CreatePermanentNumberBillboards();
			CreatePrimaryNumberBillboards();
		}

		/// <summary>
		/// One transparent texture per permanent tooth, 1 to 32, in the chart's number system, so
		/// list index i holds the label of tooth i + 1.
		/// </summary>
		private void CreatePermanentNumberBillboards()
		{
			// One bitmap and one Graphics are reused for all 32 labels.
			Bitmap img = new Bitmap(2 * BITMAP_SIZE, 2 * BITMAP_SIZE, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(img);
			Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
			System.Drawing.Font myFont = new System.Drawing.Font("Arial Black", 7, FontStyle.Regular);
			for (int i = 1; i <= NUM_PERM_TEETH; i++)
			{
				// Clearing to fully transparent black before each label stops the previous number
				// showing through.
				g.Clear(Color.FromArgb(0, 0, 0, 0));
				string text = Rallato.Shared.Nondb.ToothFormatting.GetToothNum(i, Rallato.Shared.Settings.Chart.ChartAppearance.NumberSystem);
				g.DrawString(text, myFont, Brushes.White, rect, StringFormat.GenericDefault);
				// Each call makes a new texture from the bitmap as it is now, so reusing the
				// bitmap for the next number does not change earlier textures.
				m_PermNumberArray.Add(Texture.FromBitmap(m_device, img, 0, Pool.Managed));
			}
			myFont.Dispose();
			img.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Releases the vertex buffer; any exception is written to the console instead of leaving
		/// the finalizer.
		/// </summary>
		~numberBillboards()
		{
			try
			{
				if (m_pntBBoardPolys != null)
					m_pntBBoardPolys.Dispose();
			}
			catch(Exception e)
			{
				Console.Write(e.ToString());
			}
		}

		/// <summary>
		/// Tooth numbers 1 to 32 select a permanent label and 33 to 52 a primary one; for example
		/// 40 gives primary index 40 - 32 - 1 = 7. A number below 1 or above 52 gives an index
		/// outside the lists and throws.
		/// </summary>
		public void DrawNumber(int toothNumber, Vector3 position)
		{
			if (m_pntBBoardPolys == null)
				m_pntBBoardPolys = new VertexBuffer(typeof(CustomVertex.PositionNormalTextured), 4, m_device, Usage.Dynamic, CustomVertex.PositionNormalTextured.Format, Pool.Default);

			// The quad vertices are copied into the buffer on every call.
			m_pntBBoardPolys.SetData(m_billboardpoly, 0, LockFlags.None);

			Microsoft.DirectX.Direct3D.Caps m_caps = m_device.DeviceCaps;
			// Blending with source alpha lets the transparent label background show what is behind
			// it.
			m_device.RenderState.AlphaBlendEnable = true; //Enable Alpha Blending
			m_device.RenderState.SourceBlend = Blend.SourceAlpha;
			m_device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
			Microsoft.DirectX.Direct3D.Material mtl = new Microsoft.DirectX.Direct3D.Material ();
			mtl.AmbientColor = new ColorValue(255, 255, 255);
			mtl.DiffuseColor = new ColorValue(255, 255, 255);

			Microsoft.DirectX.Direct3D.Texture texture = null;
			if (toothNumber <= NUM_PERM_TEETH)
			{
				texture = (Microsoft.DirectX.Direct3D.Texture)m_PermNumberArray[toothNumber - 1];
			}
			else
			{
				texture = (Microsoft.DirectX.Direct3D.Texture)m_PrimaryNumberArray[toothNumber - NUM_PERM_TEETH - 1];
			}

			m_device.SetTexture(0, texture);
			m_device.SetStreamSource(0, m_pntBBoardPolys, 0);
			m_device.VertexFormat = CustomVertex.PositionNormalTextured.Format;

			// For example, tooth 8 maps to N; outside primary view that adds 1.3 to X and 1.2 to
			// Y, so position (0, 0, 0) becomes (1.3, 1.2, 0).
			Vector3 newPosition = offsetPosition(position, posModifier(toothNumber));
            // M41, M42 and M43 are the translation part of the world matrix, so only the quad's
            // origin moves.
            billboardMatrix.M41 = newPosition.X;
            billboardMatrix.M42 = newPosition.Y;
            billboardMatrix.M43 = newPosition.Z;
			m_device.Transform.World = billboardMatrix;
			// The quad's lower-left corner sits at the new position and it extends
			// BILLBOARD_POLY_SIZE units along +X and +Y.
			m_device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, BILLBOARD_POLY_SIZE);

			//Reset the calculations
			m_device.Transform.World = Matrix.Identity;

			//Turn off Alpha Blending
			m_device.RenderState.AlphaTestEnable = false;
			// Blending is turned off so later draws are opaque again.
			m_device.RenderState.AlphaBlendEnable = false;
		}

		private void CreatePrimaryNumberBillboards()
		{
            // The primary labels use a 20 by 20 bitmap, the same size as the permanent ones.
            Bitmap img = new Bitmap(NUM_PRIMARY_TEETH, NUM_PRIMARY_TEETH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(img);
			Pen outlinePen = new Pen(Color.White, 1.5f);
			outlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            Rectangle rect = new Rectangle(new Point(0, 0), new Size(NUM_PRIMARY_TEETH, NUM_PRIMARY_TEETH));
            // Cleared before the loop and again after each texture, so every label starts on a
            // transparent background.
            g.Clear(Color.FromArgb(0, 0, 0, 0));
			Font myFont = new Font("Arial Black", 7, FontStyle.Regular);
			if (myFont == null)
				myFont = new Font("Arial", 7, FontStyle.Bold);
			// Twenty labels, teeth 33 to 52, added in order so tooth i lands at index i - 33.
			for(int i = 33 ; i < 53 ; i++)
			{
                string text = Rallato.Shared.Nondb.ToothFormatting.GetToothNum(i,Rallato.Shared.Settings.Chart.ChartAppearance.NumberSystem);
                g.DrawString(text, myFont, Brushes.White, rect, StringFormat.GenericDefault);
                m_PrimaryNumberArray.Add(Texture.FromBitmap(m_device, img, 0, Pool.Managed));
                g.Clear(Color.FromArgb(0, 0, 0, 0));
			}
			myFont.Dispose();
			outlinePen.Dispose();
			img.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Fills a quad in the XY plane from (0, 0) to (size, size) with normals along +Z, in strip
		/// order (0,0), (size,0), (0,size), (size,size). U goes from 1 to 0 as X grows and V goes
		/// from 1 to 0 as Y grows; with size 2 the corners are at 0 and 2.
		/// </summary>
		private void SetupNumberBillboardPNT(ref CustomVertex.PositionNormalTextured[] billboardPoly, int size)
		{
			billboardPoly[0].X = 0.0F;
			billboardPoly[0].Y = 0.0F;
			billboardPoly[0].Z = 0.0F;
			billboardPoly[0].Tu = 1.0F;
			billboardPoly[0].Tv = 1.0F;
			billboardPoly[0].Nx = 0.0F;
			billboardPoly[0].Ny = 0.0F;
			billboardPoly[0].Nz = 1.0F;

			billboardPoly[1].X = size;
			billboardPoly[1].Y = 0.0F;
			billboardPoly[1].Z = 0.0F;
			billboardPoly[1].Tu = 0.0F;
			billboardPoly[1].Tv = 1.0F;
			billboardPoly[1].Nx = 0.0F;
			billboardPoly[1].Ny = 0.0F;
			billboardPoly[1].Nz = 1.0F;

			billboardPoly[2].X = 0.0F;
			billboardPoly[2].Y = size;
			billboardPoly[2].Z = 0.0F;
			billboardPoly[2].Tu = 1.0F;
			billboardPoly[2].Tv = 0.0F;
			billboardPoly[2].Nx = 0.0F;
			billboardPoly[2].Ny = 0.0F;
			billboardPoly[2].Nz = 1.0F;

			billboardPoly[3].X = size;
			billboardPoly[3].Y = size;
			billboardPoly[3].Z = 0.0F;
			billboardPoly[3].Tu = 0.0F;
			billboardPoly[3].Tv = 0.0F;
			billboardPoly[3].Nx = 0.0F;
			billboardPoly[3].Ny = 0.0F;
			billboardPoly[3].Nz = 1.0F;
		}

		/// <summary>
		/// Works on a copy of pos and adds a fixed X and Y shift per direction; some directions use
		/// different shifts when World.m_toothTypes is Primary. A direction with no case returns
		/// the position unchanged, and Z is never changed.
		/// </summary>
		private Vector3 offsetPosition(Vector3 pos, eCardinalPoints posModifier)
		{
			Vector3 newPos = new Vector3();
			newPos = pos;
			switch(posModifier)
			{
				case(eCardinalPoints.N):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y += 1f;
						newPos.X += 1.3f;
					}
					else
					{
						newPos.Y += 1.2f;
						newPos.X += 1.3f;
					}
					break;
				case(eCardinalPoints.NNE):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.X += 3.5f;
					}
					else
					{
						newPos.X += 3.0f;
					}
					break;
				case(eCardinalPoints.NNNE):
					newPos.Y += 0.8f;
					newPos.X += 2.5f;
					break;
				case(eCardinalPoints.NE):
					newPos.Y -= 0.5f;
					newPos.X += 3.5f;
					break;
				case(eCardinalPoints.ENE):
					newPos.Y -= 0.8f;
					newPos.X += 3.3f;
					break;
				case(eCardinalPoints.E):
					newPos.X += 3.5f;
					newPos.Y -= 1.3f;
					break;
				case(eCardinalPoints.ESE):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y -= 1.8f;
						newPos.X += 3.3f;
					}
					else
					{
						newPos.Y -= 1.8f;
						newPos.X += 3.4f;
					}
					break;
				case(eCardinalPoints.SE):
					newPos.Y -= 2f;
					newPos.X += 3.2f;
					break;
				case(eCardinalPoints.SSE):
					newPos.Y -= 2.6f;
					newPos.X += 2.5f;
					break;
				case(eCardinalPoints.SSSE):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y -= 3.0f;
						newPos.X += 2.0f;
					}
					else
					{
						newPos.Y -= 3.0f;
						newPos.X += 2.3f;
					}
					break;
				case(eCardinalPoints.SSSSE):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y -= 3.0f;
						newPos.X += 1.8f;
					}
					else
					{
						newPos.Y -= 3.3f;
						newPos.X += 1.8f;
					}
					break;
				case(eCardinalPoints.SL):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y -= 3.0f;
						newPos.X += 1.4f;
					}
					else
					{
						newPos.Y -= 3.5f;
						newPos.X += 0.9f;
					}
					break;
				case(eCardinalPoints.SR):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y -= 3.0f;
						newPos.X += 1.6f;
					}
					else
					{
						newPos.Y -= 3.5f;
						newPos.X += 1.3f;
					}
					break;
				case(eCardinalPoints.SSSSW):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y -= 3.0f;
						newPos.X += 0.7f;
					}
					else
					{
						newPos.Y -= 3.3f;
						newPos.X += 0.2f;
					}
					break;
				case(eCardinalPoints.SSSW):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y -= 3.0f;
						newPos.X += 0.7f;
					}
					else
					{
						newPos.Y -= 3.0f;
						newPos.X -= 0.1f;
					}
					break;
				case (eCardinalPoints.SSW):
					newPos.Y -= 2.5f;
					newPos.X -= 0.4f;
					break;
				case(eCardinalPoints.SW):
					newPos.Y -= 2.0f;
					newPos.X -= 1.0f;
					break;
				case(eCardinalPoints.WSW):
					if(World.m_toothTypes == EToothView.Primary)
					{
						newPos.Y -= 1.8f;
						newPos.X -= 1.1f;
					}
					else
					{
						newPos.Y -= 1.5f;
						newPos.X -= 1.2f;
					}
					break;
				case(eCardinalPoints.W):
					newPos.X -= 1.0f;
					newPos.Y -= 1.3f;
					break;
				case(eCardinalPoints.WNW):
					newPos.Y -= 0.9f;
					newPos.X -= 0.9f;
					break;
				case(eCardinalPoints.NW):
					newPos.Y -= 0.3f;
					newPos.X -= 0.9f;
					break;
				case(eCardinalPoints.NNW):
					newPos.Y += 0.5f;
					newPos.X -= 0.5f;
					break;
				case(eCardinalPoints.NNNW):
					newPos.Y += 0.8f;
					newPos.X += 0.2f;
					break;
			}
			return newPos;
		}
		/// <summary>
		/// Chooses the label direction for a tooth number. Teeth 1 to 32 and 37, 38, 47 and 48 get
		/// a fixed direction whatever the view. The other primary numbers depend on
		/// World.m_toothTypes: for example 33 gives NW in Mixed and W in Primary, but in any other
		/// view it leaves the switch and ends with N. Any number with no case also gives N.
		/// </summary>
		private eCardinalPoints posModifier(int toothNumber)
		{
			switch (toothNumber)
			{
				case 1:
				case 2:
				case 31:
				case 32:
					return eCardinalPoints.W;
				case 33:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.NW;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.W;
                    break;
				case 34:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.NW;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.NW;
                    break;
				case 3:
					return eCardinalPoints.WNW;
				case 35:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.NNW;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.NNW;
                    break;
				case 36:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.NNNW;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.NNNW;
                    break;
				case 4:
				case 5:
					return eCardinalPoints.NW;
				case 6:
					return eCardinalPoints.NNW;
				case 7:
					return eCardinalPoints.NNNW;
				case 8:
				case 9:
				case 37:
				case 38:
					return eCardinalPoints.N;
				case 10:
					return eCardinalPoints.NNNE;
				case 11:
					return eCardinalPoints.NNE;
				case 12:
				case 13:
					return eCardinalPoints.NE;
				case 39:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.NNNE;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.NNNE;
                    break;
				case 40:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.NNE;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.NNE;
                    break;
				case 14:
					return eCardinalPoints.ENE;
				case 15:
				case 16:
				case 17:
				case 18:
					return eCardinalPoints.E;
				case 19:
					return eCardinalPoints.ESE;
				case 41:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.NE;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.NE;
                    break;
				case 42:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.NE;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.E;
                    break;
				case 43:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.SE;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.E;
                    break;
				case 20:
					return eCardinalPoints.SE;
				case 21:
					return eCardinalPoints.SSE;
				case 22:
					return eCardinalPoints.SSSE;
				case 23:
					return eCardinalPoints.SSSSE;
				case 44:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.SE;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.ESE;
                    break;
				case 45:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.SSE;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.SSE;
                    break;
				case 46:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.SSSE;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.SSSE;
                    break;
				case 24:
					return eCardinalPoints.SR;
				case 25:
					return eCardinalPoints.SL;
				case 47:
					return eCardinalPoints.SR;
				case 48:
					return eCardinalPoints.SL;
				case 26:
					return eCardinalPoints.SSSSW;
				case 27:
					return eCardinalPoints.SSSW;
				case 28:
					return eCardinalPoints.SSW;
				case 29:
					return eCardinalPoints.SW;
				case 49:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.SSSW;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.SSSW;
                    break;
				case 50:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.SSW;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.SSW;
                    break;
				case 51:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.SW;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.WSW;
                    break;
				case 52:
					if (World.m_toothTypes == EToothView.Mixed)
						return eCardinalPoints.WSW;
					else if(World.m_toothTypes == EToothView.Primary)
						return eCardinalPoints.W;
                    break;
				case 30:
					return eCardinalPoints.WSW;
			}
			return eCardinalPoints.N;
		}
	};
}
