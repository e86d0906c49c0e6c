using System;
using System.Collections;
using System.IO;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Rallato.Common.Mouth;
using Rallato.PORep;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// Model kind of a tooth mesh. The values start at 1, so a mesh whose kind was never set is of none.
	/// </summary>
	public enum EModelType
	{
		eMT_HEALTHY = 1
	}

	/// <summary>
	/// One mesh of the scene (a tooth crown or root, a bridge, an implant, gums or tongue) with its
	/// place, turn, scale and chart state. The mesh is read from its .x file when that file is there;
	/// otherwise a tooth gets a box of its kind's size, so it can still be placed and picked.
	/// </summary>
	public class MeshObject
	{
		/// <summary>True when the meshes come from the memory map (MMFactory) rather than .x files.</summary>
		public static bool MMF = false;

		private const float CROWN_HEIGHT = 0.2f;
		private const float ROOT_HEIGHT = 0.3f;
		private const float TOOTH_DEPTH = 0.1f;
		private const float PRIMARY_SCALE = 0.75f;
		private const int NUM_PERM_TEETH = 32;

		public int m_toothNumber;
		public Mesh theMesh;
		public float Distance;
		public bool Selected;
		public bool Hide;
		public bool ToothRemoved;
		public bool Unerupted;
		public bool TextureSet;
		public Etooth_Adornments Type = Etooth_Adornments.NOT_TOOTH_TYPE;
		public EModelType type;
		public TreatmentFillType FillType = TreatmentFillType.None;
		public EChartStatus TP_or_Completed;

		private Vector3 m_location;
		private Quaternion m_rotation = Quaternion.Identity;
		private Quaternion m_defaultRotation = Quaternion.Identity;
		private Vector3 m_scale = new Vector3(1, 1, 1);
		private EDentitionState m_dentition;
		private Mesh m_bbox;
		private ArrayList m_treatments = new ArrayList();

		/// <summary>A tooth of the linear view: a box of the tooth's kind, built where the tooth stands,
		/// so that a ray in world space can be tested against it directly.</summary>
		public MeshObject(int toothNumber, Device device, Vector3 location)
		{
			m_toothNumber = toothNumber;
			Type = Etooth_Adornments.CROWN;
			theMesh = ToothBox(device, toothNumber, CROWN_HEIGHT);
			Array verts = theMesh.LockVertexBuffer(typeof(CustomVertex.PositionNormal), LockFlags.None, theMesh.NumberVertices);
			for (int i = 0; i < verts.Length; i++)
			{
				CustomVertex.PositionNormal v = (CustomVertex.PositionNormal)verts.GetValue(i);
				v.Position = v.Position + location;
				verts.SetValue(v, i);
			}
			theMesh.UnlockVertexBuffer();
		}

		/// <summary>A tooth part ("Ncrown.x" or "Nroot.x") at its place.</summary>
		public MeshObject(int toothNumber, string fileName, Device device, Vector3 location)
		{
			m_toothNumber = toothNumber;
			bool root = fileName.ToLower().EndsWith("root.x");
			Type = root ? Etooth_Adornments.ROOT : Etooth_Adornments.CROWN;
			theMesh = Load(fileName, device);
			if (theMesh == null)
				theMesh = ToothBox(device, toothNumber, root ? ROOT_HEIGHT : CROWN_HEIGHT);
			m_location = location;
		}

		/// <summary>A tooth part from a mesh already loaded (memory map).</summary>
		public MeshObject(int toothNumber, Device device, Vector3 location, Mesh mesh)
		{
			m_toothNumber = toothNumber;
			theMesh = mesh;
			m_location = location;
		}

		/// <summary>A copy sharing the mesh, for a bridge or implant placed at a tooth.</summary>
		public MeshObject(MeshObject source)
		{
			m_toothNumber = source.m_toothNumber;
			theMesh = source.theMesh;
			Type = source.Type;
			m_location = source.m_location;
			m_rotation = source.m_rotation;
			m_defaultRotation = source.m_defaultRotation;
			m_scale = source.m_scale;
		}

		public MeshObject(string fileName, Device device)
			: this(fileName, device, new Vector3(0, 0, 0))
		{
		}

		public MeshObject(string fileName, Device device, Vector3 location)
			: this(fileName, device, location, new Vector3(0, 1, 0), 0, 1, 1, 1)
		{
		}

		/// <summary>Gums, tongue or implant from a file, turned by angle about axis and scaled.</summary>
		public MeshObject(string fileName, Device device, Vector3 location, Vector3 axis, float angle, float scaleX, float scaleY, float scaleZ)
		{
			theMesh = Load(fileName, device);
			m_location = location;
			m_rotation = m_defaultRotation = Quaternion.RotationAxis(axis, angle);
			m_scale = new Vector3(scaleX, scaleY, scaleZ);
		}

		/// <summary>Gums or tongue from a mesh already loaded (memory map).</summary>
		public MeshObject(Device device, Vector3 location, Vector3 axis, float angle, Vector3 scale, Mesh mesh)
		{
			theMesh = mesh;
			m_location = location;
			m_rotation = m_defaultRotation = Quaternion.RotationAxis(axis, angle);
			m_scale = scale;
		}

		/// <summary>An implant from a mesh already loaded (memory map).</summary>
		public MeshObject(Mesh mesh)
		{
			theMesh = mesh;
		}

		public int ToothNumber
		{
			get { return m_toothNumber; }
		}

		public Vector3 Location
		{
			get { return m_location; }
			set { m_location = value; }
		}

		public Quaternion Rotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		public void RestoreDefaultRotation()
		{
			m_rotation = m_defaultRotation;
		}

		public void SetDentition(EDentitionState dentition)
		{
			m_dentition = dentition;
		}

		/// <summary>Drops the treatments and the fill they gave the tooth.</summary>
		public void ClearToothTreatments()
		{
			m_treatments.Clear();
			FillType = TreatmentFillType.None;
		}

		public void AddToothTreatment(Rallato.Shared.Nondb.PaintType.Paint3dRecord treatment)
		{
			m_treatments.Add(treatment);
		}

		public void DrawMesh(Device device)
		{
			Draw(device, WorldMatrix);
		}

		/// <summary>A tooth of the scene; hidden ones are not drawn.</summary>
		public void Draw2(Device device)
		{
			if (!Hide)
				Draw(device, WorldMatrix);
		}

		/// <summary>The crown parts, in the material already set.</summary>
		public void DrawTops(Device device)
		{
			if (!Hide && Type != Etooth_Adornments.ROOT)
				Draw(device, WorldMatrix);
		}

		/// <summary>As DrawTops, for the arch view, where the caller set the material once for all.</summary>
		public void DrawTops2(Device device)
		{
			DrawTops(device);
		}

		/// <summary>The root parts.</summary>
		public void DrawBacks(Device device)
		{
			if (!Hide && Type == Etooth_Adornments.ROOT)
				Draw(device, WorldMatrix);
		}

		/// <summary>The tooth as its jaw opens: turned by rotation about axis through the origin.</summary>
		public void DrawRotatedTeeth(Device device, Vector3 axis, float rotation)
		{
			if (!Hide)
				Draw(device, WorldMatrix * Matrix.RotationAxis(axis, rotation));
		}

		public void DrawSoftTissuesUpper(Device device, Vector3 axis, float rotation, float transparency)
		{
			DrawSoftTissue(device, axis, rotation, transparency);
		}

		public void DrawSoftTissuesLower(Device device, Vector3 axis, float rotation, float transparency)
		{
			DrawSoftTissue(device, axis, rotation, transparency);
		}

		/// <summary>Draws a box round the tooth, as the mark of a selected tooth.</summary>
		public void AddBBox(Device device)
		{
			if (m_bbox == null)
				m_bbox = ToothBox(device, m_toothNumber, CROWN_HEIGHT + ROOT_HEIGHT);
			device.Transform.World = WorldMatrix;
			m_bbox.DrawSubset(0);
		}

		private void DrawSoftTissue(Device device, Vector3 axis, float rotation, float transparency)
		{
			Material m = device.Material;
			m.DiffuseColor = new ColorValue(m.DiffuseColor.Red, m.DiffuseColor.Green, m.DiffuseColor.Blue, transparency);
			device.Material = m;
			device.RenderState.AlphaBlendEnable = transparency < 1f;
			Draw(device, WorldMatrix * Matrix.RotationAxis(axis, rotation));
			device.RenderState.AlphaBlendEnable = false;
		}

		/// <summary>Scale, then turn, then the place: from the mesh's own space to the world.</summary>
		internal Matrix WorldMatrix
		{
			get { return Matrix.Scaling(m_scale.X, m_scale.Y, m_scale.Z) * Matrix.RotationQuaternion(m_rotation) * Matrix.Translation(m_location); }
		}

		private void Draw(Device device, Matrix world)
		{
			if (theMesh == null)
				return;
			device.Transform.World = world;
			theMesh.DrawSubset(0);
		}

		/// <summary>The mesh of a file in the working folder, or null when the file is not there.</summary>
		private static Mesh Load(string fileName, Device device)
		{
			if (!File.Exists(fileName))
				return null;
			ExtendedMaterial[] materials;
			return Mesh.FromFile(fileName, MeshFlags.Managed, device, out materials);
		}

		/// <summary>A box as wide as the kind of tooth: molar, bicuspid, cuspid or incisor; primary teeth
		/// (33..52) are smaller. Teeth 1..32 are the permanent teeth in the usual numbering.</summary>
		private static Mesh ToothBox(Device device, int toothNumber, float height)
		{
			bool primary = toothNumber > NUM_PERM_TEETH;
			int n = primary ? toothNumber - NUM_PERM_TEETH : toothNumber;
			// Place from the middle of its arch: 0 = central incisor.
			int arch = primary ? (n - 1) % 10 : (n - 1) % 16;
			int fromMiddle = primary ? (arch < 5 ? 4 - arch : arch - 5) : (arch < 8 ? 7 - arch : arch - 8);
			float width;
			if (primary)
				width = fromMiddle >= 3 ? 0.15f : fromMiddle == 2 ? 0.12f : 0.10f;
			else
				width = fromMiddle >= 5 ? 0.15f : fromMiddle >= 2 ? 0.12f : 0.10f;
			float s = primary ? PRIMARY_SCALE : 1f;
			return Mesh.Box(device, width * s, height * s, TOOTH_DEPTH * s);
		}
	}
}
