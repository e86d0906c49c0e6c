using System;
using System.Collections;
using System.IO;
using Microsoft.DirectX.Direct3D;

namespace Rallato.Shared.Nondb.MemoryMap
{
	/// <summary>
	/// The memory-map cache the chart programs share: window handles ("3dcharthandle") and the
	/// 3D model groups. A model group is kept in the map as the list of its model files, so a
	/// second chart process loads the same models the first one published.
	/// </summary>
	public class MMFactory
	{
		private const string GUMS_TONGUE = "MMGumsTongue";
		private const string PRI_GUMS_TONGUE = "MMPriGumsTongue";
		private const string MIXED_GUMS_TONGUE = "MMMixedGumsTongue";
		private const string NEW_ROOTS = "MMNewRoots";
		private const string NEW_CROWNS = "MMNewCrowns";
		private const string BRIDGES = "MMBridges";
		private const string IMPLANTS = "MMImplants";

		private static readonly object s_syncroot = new object();
		private static MMFactory s_instance;

		private readonly Cache m_cache = new Cache();

		public MMFactory()
		{
			GumsTongueMeshes = new ArrayList();
			PriGumsTongueMeshes = new ArrayList();
			MixedGumsTongueMeshes = new ArrayList();
			NewRootMeshes = new ArrayList();
			NewCrownMeshes = new ArrayList();
			BridgeMeshes = new ArrayList();
			ImplantMeshes = new ArrayList();
		}

		public static MMFactory Instance
		{
			get
			{
				lock (s_syncroot)
				{
					if (s_instance == null)
						s_instance = new MMFactory();
					return s_instance;
				}
			}
		}

		public ArrayList GumsTongueMeshes { get; private set; }
		public ArrayList PriGumsTongueMeshes { get; private set; }
		public ArrayList MixedGumsTongueMeshes { get; private set; }
		public ArrayList NewRootMeshes { get; private set; }
		public ArrayList NewCrownMeshes { get; private set; }
		public ArrayList BridgeMeshes { get; private set; }
		public ArrayList ImplantMeshes { get; private set; }

		/// <summary>Puts an object into the shared map under objName.</summary>
		public void AddObject(string objName, object inObject)
		{
			m_cache.AddObject(objName, inObject);
		}

		/// <summary>The object kept under objName, or null.</summary>
		public object GetObject(string objName)
		{
			return m_cache.GetObject(objName);
		}

		/// <summary>True when every model group is in the map.</summary>
		public bool VertexDataLoaded
		{
			get
			{
				foreach (string group in new[] { GUMS_TONGUE, PRI_GUMS_TONGUE, MIXED_GUMS_TONGUE, NEW_ROOTS, NEW_CROWNS, BRIDGES, IMPLANTS })
				{
					if (!(m_cache.GetObject(group) is ArrayList))
						return false;
				}
				return true;
			}
		}

		/// <summary>Loads every model group of the map into the mesh lists of this factory.</summary>
		public void LoadMeshesFromVertexData(Device device)
		{
			ArrayList list;
			list = GumsTongueMeshes; Load3DGumsTongueModelsFromMemoryMap(ref list, device);
			list = PriGumsTongueMeshes; LoadPri3DGumsTongueModelsFromMemoryMap(ref list, device);
			list = MixedGumsTongueMeshes; LoadMixed3DGumsTongueModelsFromMemoryMap(ref list, device);
			list = NewRootMeshes; LoadNewRootModelsFromMemoryMap(ref list, device);
			list = NewCrownMeshes; LoadNewCrownModelsFromMemoryMap(ref list, device);
			list = BridgeMeshes; LoadBridgeModelsFromMemoryMap(ref list, device);
			list = ImplantMeshes; LoadImplantModelsFromMemoryMap(ref list, device);
		}

		public void Load3DGumsTongueModelsFromMemoryMap(ref ArrayList meshes, Device device) { LoadGroup(GUMS_TONGUE, ref meshes, device); }
		public void LoadPri3DGumsTongueModelsFromMemoryMap(ref ArrayList meshes, Device device) { LoadGroup(PRI_GUMS_TONGUE, ref meshes, device); }
		public void LoadMixed3DGumsTongueModelsFromMemoryMap(ref ArrayList meshes, Device device) { LoadGroup(MIXED_GUMS_TONGUE, ref meshes, device); }
		public void LoadNewRootModelsFromMemoryMap(ref ArrayList meshes, Device device) { LoadGroup(NEW_ROOTS, ref meshes, device); }
		public void LoadNewCrownModelsFromMemoryMap(ref ArrayList meshes, Device device) { LoadGroup(NEW_CROWNS, ref meshes, device); }
		public void LoadBridgeModelsFromMemoryMap(ref ArrayList meshes, Device device) { LoadGroup(BRIDGES, ref meshes, device); }
		public void LoadImplantModelsFromMemoryMap(ref ArrayList meshes, Device device) { LoadGroup(IMPLANTS, ref meshes, device); }

		// A group is the list of its model files; each existing file becomes one mesh.
		private void LoadGroup(string group, ref ArrayList meshes, Device device)
		{
			if (meshes == null)
				meshes = new ArrayList();
			ArrayList files = m_cache.GetObject(group) as ArrayList;
			if (files == null)
				return;
			foreach (string file in files)
			{
				if (!File.Exists(file))
					continue;
				ExtendedMaterial[] materials;
				meshes.Add(Mesh.FromFile(file, MeshFlags.Managed, device, out materials));
			}
		}
	}
}
