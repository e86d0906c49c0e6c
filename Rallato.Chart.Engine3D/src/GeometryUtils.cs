using System.Drawing;
using System.Reflection;
using System.Resources;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Rallato.Chart.Engine3D
{
    /// <summary>
    /// Builds the tooth groups and loads meshes. The static mesh, materials and textures are shared
    /// by every instance, and each call to Create replaces them.
    /// </summary>
    public class GeometryUtils
    {
        internal static MeshGroup toothlist;	
        internal static MeshGroup primarytoothlist;	

        /// <summary>
        /// The Direct3D mesh
        /// </summary>
        public static Mesh systemMemoryMesh = null;

        /// <summary>
        /// Array of material structures
        /// </summary>
        public static Material[] materials = null;

        /// <summary>
        /// Array of texture objects
        /// </summary>
        public static Texture[] textures = null;

        /// <summary>
        /// Is this mesh still using materials from the mesh or are they using the substituted materials?
        /// </summary>
        public static bool isUsingMeshMaterials = true;

        public static Material m_toothMaterial;
        private Device D3Ddevice;

        private Vector3[] linearPerms;
        private Vector3[] linearPrimarys;

        /// <summary>
        /// Index i of each array holds the chart position of tooth i+1. The upper row sits at y =
        /// 0.93 and the lower row at y = -0.91, all at z = 0. The upper row runs from x = 1.3 to
        /// -1.3 and the lower row runs back again, so numbering continues around the chart.
        /// </summary>
        public GeometryUtils(Device device)
        {
            // Define the 32 Permanent Teeth's co-ordinates to be equally spaced On
            // XY-Plane with z =0

            // Upper right Quadrant 

            linearPerms = new Vector3[] {
			new Vector3(1.3f,.93f,0f),//1
			new Vector3(1.14f,.93f,0f),//2
			new Vector3(.97f,.93f,0f),//3
			new Vector3(.74f,.93f,0f),//4
			new Vector3(.58f,.93f,0f),//5
			new Vector3(.41f,.93f,0f),//6
			new Vector3(.27f,.93f,0f),//7
			new Vector3(.1f,.93f,0f),//8

			// Upper left Quadrant
			new Vector3(-.1f,.93f,0f),//9
			new Vector3(-.27f,.93f,0f),//10
			new Vector3(-.41f,.93f,0f),//11
			new Vector3(-.58f,.93f,0f),//12
			new Vector3(-.74f,.93f,0f),//13
			new Vector3(-.97f,.93f,0f),//14
			new Vector3(-1.14f,.93f,0f),//15
			new Vector3(-1.3f,.93f,0f),//16


			//Lower  Right Quadrant
			new Vector3(-1.3f,-.91f,0f),//17
			new Vector3(-1.14f,-.91f,0f),//18
			new Vector3(-.97f,-.91f,0f),//19
			new Vector3(-.74f,-.91f,0f),//20
			new Vector3(-.58f,-.91f,0f),//21
			new Vector3(-.41f,-.91f,0f),//22
			new Vector3(-.27f,-.91f,0f),//23
			new Vector3(-.1f,-.91f,0f),//24

			// Lower left Quadrant
			new Vector3(.1f,-.91f,0f),//25
			new Vector3(.27f,-.91f,0f),//26
			new Vector3(.41f,-.91f,0f),//27
			new Vector3(.58f,-.91f,0f),//28
			new Vector3(.74f,-.91f,0f),//29
			new Vector3(.97f,-.91f,0f),//30
			new Vector3(1.14f,-.91f,0f),//31
			new Vector3(1.3f,-.91f,0f)//32

			};

            // Define the 20 Primary Teeth's co-ordinates to be equally spaced On
            // XY-Plane with z =0

            linearPrimarys = new Vector3[] {
			//Upper right Quadrant
			new Vector3(.74f,.93f,0f),//1
			new Vector3(.58f,.93f,0f),//2
			new Vector3(.41f,.93f,0f),//3
			new Vector3(.27f,.93f,0f),//4
			new Vector3(.1f,.93f,0f),//5

			//Upper left Quadrant
			new Vector3(-.1f,.93f,0f),//6
			new Vector3(-.27f,.93f,0f),//7
			new Vector3(-.41f,.93f,0f),//8
			new Vector3(-.58f,.93f,0f),//9
			new Vector3(-.74f,.93f,0f),//10


			//Lower right Quadrant
			new Vector3(-.74f,-.91f,0f),//11
			new Vector3(-.58f,-.91f,0f),//12
			new Vector3(-.41f,-.91f,0f),//13
			new Vector3(-.27f,-.91f,0f),//14
			new Vector3(-.1f,-.91f,0f),//15


			// Lower left Quadrant
			new Vector3(.1f,-.91f,0f),//16
			new Vector3(.27f,-.91f,0f),//17
			new Vector3(.41f,-.91f,0f),//18
			new Vector3(.58f,-.91f,0f),//19
			new Vector3(.74f,-.91f,0f)//20
			};

            D3Ddevice = device;
        }

        /// <summary>
        /// Replaces both static groups on every call, building the permanent group first.
        /// </summary>
        public void LoadArt(MeshGroup mg)
        {
            LoadPermanentTeeth();
            LoadPrimaryTeeth();
        }
        /// <summary>
        /// The add order fixes each tooth's index in the group, which equals its ID minus one.
        /// </summary>
        private void LoadPermanentTeeth()
        {
            toothlist = new MeshGroup(D3Ddevice);
            toothlist.Add(new MeshObject(1, D3Ddevice, linearPerms[0]));
            toothlist.Add(new MeshObject(2, D3Ddevice, linearPerms[1]));
            toothlist.Add(new MeshObject(3, D3Ddevice, linearPerms[2]));
            toothlist.Add(new MeshObject(4, D3Ddevice, linearPerms[3]));
            toothlist.Add(new MeshObject(5, D3Ddevice, linearPerms[4]));
            toothlist.Add(new MeshObject(6, D3Ddevice, linearPerms[5]));
            toothlist.Add(new MeshObject(7, D3Ddevice, linearPerms[6]));
            toothlist.Add(new MeshObject(8, D3Ddevice, linearPerms[7]));
            toothlist.Add(new MeshObject(9, D3Ddevice, linearPerms[8]));
            toothlist.Add(new MeshObject(10, D3Ddevice, linearPerms[9]));
            toothlist.Add(new MeshObject(11, D3Ddevice, linearPerms[10]));
            toothlist.Add(new MeshObject(12, D3Ddevice, linearPerms[11]));
            toothlist.Add(new MeshObject(13, D3Ddevice, linearPerms[12]));
            toothlist.Add(new MeshObject(14, D3Ddevice, linearPerms[13]));
            toothlist.Add(new MeshObject(15, D3Ddevice, linearPerms[14]));
            toothlist.Add(new MeshObject(16, D3Ddevice, linearPerms[15]));
            toothlist.Add(new MeshObject(17, D3Ddevice, linearPerms[16]));
            toothlist.Add(new MeshObject(18, D3Ddevice, linearPerms[17]));
            toothlist.Add(new MeshObject(19, D3Ddevice, linearPerms[18]));
            toothlist.Add(new MeshObject(20, D3Ddevice, linearPerms[19]));
            toothlist.Add(new MeshObject(21, D3Ddevice, linearPerms[20]));
            toothlist.Add(new MeshObject(22, D3Ddevice, linearPerms[21]));
            toothlist.Add(new MeshObject(23, D3Ddevice, linearPerms[22]));
            toothlist.Add(new MeshObject(24, D3Ddevice, linearPerms[23]));
            toothlist.Add(new MeshObject(25, D3Ddevice, linearPerms[24]));
            toothlist.Add(new MeshObject(26, D3Ddevice, linearPerms[25]));
            toothlist.Add(new MeshObject(27, D3Ddevice, linearPerms[26]));
            toothlist.Add(new MeshObject(28, D3Ddevice, linearPerms[27]));
            toothlist.Add(new MeshObject(29, D3Ddevice, linearPerms[28]));
            toothlist.Add(new MeshObject(30, D3Ddevice, linearPerms[29]));
            toothlist.Add(new MeshObject(31, D3Ddevice, linearPerms[30]));
            toothlist.Add(new MeshObject(32, D3Ddevice, linearPerms[31]));
        }

        /// <summary>
        /// IDs 33 to 52 continue after the permanent IDs, so the two groups never share an ID. Each
        /// tooth takes the position at the same index of linearPrimarys, indices 0 to 19.
        /// </summary>
        private void LoadPrimaryTeeth()
        {
            primarytoothlist = new MeshGroup(D3Ddevice);
            primarytoothlist.Add(new MeshObject(33, D3Ddevice, linearPrimarys[0]));
            primarytoothlist.Add(new MeshObject(34, D3Ddevice, linearPrimarys[1]));
            primarytoothlist.Add(new MeshObject(35, D3Ddevice, linearPrimarys[2]));
            primarytoothlist.Add(new MeshObject(36, D3Ddevice, linearPrimarys[3]));
            primarytoothlist.Add(new MeshObject(37, D3Ddevice, linearPrimarys[4]));
            primarytoothlist.Add(new MeshObject(38, D3Ddevice, linearPrimarys[5]));
            primarytoothlist.Add(new MeshObject(39, D3Ddevice, linearPrimarys[6]));
            primarytoothlist.Add(new MeshObject(40, D3Ddevice, linearPrimarys[7]));
            primarytoothlist.Add(new MeshObject(41, D3Ddevice, linearPrimarys[8]));
            primarytoothlist.Add(new MeshObject(42, D3Ddevice, linearPrimarys[9]));
            primarytoothlist.Add(new MeshObject(43, D3Ddevice, linearPrimarys[10]));
            primarytoothlist.Add(new MeshObject(44, D3Ddevice, linearPrimarys[11]));
            primarytoothlist.Add(new MeshObject(45, D3Ddevice, linearPrimarys[12]));
            primarytoothlist.Add(new MeshObject(46, D3Ddevice, linearPrimarys[13]));
            primarytoothlist.Add(new MeshObject(47, D3Ddevice, linearPrimarys[14]));
            primarytoothlist.Add(new MeshObject(48, D3Ddevice, linearPrimarys[15]));
            primarytoothlist.Add(new MeshObject(49, D3Ddevice, linearPrimarys[16]));
            primarytoothlist.Add(new MeshObject(50, D3Ddevice, linearPrimarys[17]));
            primarytoothlist.Add(new MeshObject(51, D3Ddevice, linearPrimarys[18]));
            primarytoothlist.Add(new MeshObject(52, D3Ddevice, linearPrimarys[19]));
        }

        #region Helper functions

        /// <summary>
        /// Load a mesh object from the mesh file, an initialize it
        /// </summary>
        /// <param name="device">The device to create the mesh on</param>
        /// <param name="filename">The filename</param>
        /// <returns>A Direct3D Mesh object</returns>
        public static Mesh Create(Device device, string filename)
        {
            /*
             * Create a Vertex Buffer from mesh and get its structure. This will give
             * us the vertex format
             */
            GraphicsStream stream;

            ExtendedMaterial[] extendedMaterials;

            // Loads into system memory and also returns the adjacency stream that OptimizeInPlace
            // needs. The mesh is kept in the static field that the static materials belong to.
            systemMemoryMesh =
                Mesh.FromFile(filename, MeshFlags.SystemMemory,
                              device, out stream, out extendedMaterials);

            // Reorders faces and vertices for the vertex cache and drops unused vertices.
            // Attribute IDs are kept, so materials[i] still matches subset i.
            systemMemoryMesh.OptimizeInPlace(
                MeshFlags.OptimizeVertexCache | MeshFlags.OptimizeCompact, stream);

            /*
             * Create the textures and materials arrays to the 
             * proper length based on the how many materials there
             * were in the mesh file
             */
            textures = new Texture[extendedMaterials.Length];
            materials = new Material[extendedMaterials.Length];
            // Textures come from resources in this assembly named after the texture file, not from
            // files beside the mesh.
            ResourceManager Resourcer = new ResourceManager("Rallato.Chart.TeethTextures", Assembly.GetExecutingAssembly());



            for (int i = 0; i < extendedMaterials.Length; i++)
            {
                materials[i]         = extendedMaterials[i].Material3D;
                // Ambient copies Diffuse so ambient light tints each subset in its own colour.
                materials[i].Ambient = materials[i].Diffuse;

                /*
                 * The materials in the mesh only contain the filename,
                 * so the texture is looked up as a resource by the
                 * name without its extension.
                 */
                if (extendedMaterials[i].TextureFilename != null)
                {
                    // A split limit of 2 keeps everything before the first dot, so "crown.v2.bmp"
                    // becomes "crown". A name with no dot is used whole. Subsets without a texture
                    // name keep a null entry.
                    string[] strTextureFilename = extendedMaterials[i].TextureFilename.Split(
                        new char[] { '.' }, 2);
                    object texobj = Resourcer.GetObject(strTextureFilename[0]);
                    textures[i] = Texture.FromBitmap(device, texobj as Bitmap, Usage.None, Pool.Managed);
                }
            }

            // Closed only after OptimizeInPlace, which reads the adjacency data from it.
            stream.Close();
            stream = null;

            return systemMemoryMesh;
        }


        /// <summary>
        /// Loads the contents of an x file into an array of materials and textures
        /// </summary>
        /// <param name="device">The device to CREATE the objects with</param>
        /// <param name="file">The name of the mesh file to load</param>
        /// <param name="matArray">The array of materials</param>
        /// <param name="textureArray">The array of textures</param>
        /// <returns>A mesh object with all the subsets defined</returns>
        public static Mesh LoadMesh(string file, Device device, out Material[] matArray,
                                    out Texture[] textureArray)
        {
            ExtendedMaterial[] materialArray;
            // Uses the managed pool, unlike Create, and has no optimize step. Results go to the
            // out parameters rather than the static fields, so this leaves what Render draws with
            // untouched.
            Mesh tempMesh = Mesh.FromFile(file,
                                          MeshFlags.Managed, device,
                                          out materialArray);

            matArray     = new Material[materialArray.Length];
            textureArray = new Texture[materialArray.Length];
            ResourceManager Resourcer = new ResourceManager("Rallato.Chart.TeethTextures", Assembly.GetExecutingAssembly());

            if (materialArray != null && materialArray.Length > 0)
            {
                for (int i = 0; i < materialArray.Length; i++)
                {
                    matArray[i] = materialArray[i].Material3D;

                    // Create the texture if there is one
                    if (materialArray[i].TextureFilename != null && materialArray[i].TextureFilename != string.Empty)
                    {
                        // Uses the same resource lookup as Create. An empty name is skipped as
                        // well as null, and textures are created managed with no usage flags.
                        string[] strTextureFilename = materialArray[i].TextureFilename.Split(new char[] { '.' }, 2);
                        object texobj = Resourcer.GetObject(strTextureFilename[0]);
                        textureArray[i] = Texture.FromBitmap(device, texobj as Bitmap, Usage.None, Pool.Managed);
                    }
                }
            }
            return tempMesh;
        }

        /// <summary>
        /// Render a mesh with all the subsets. 
        /// </summary>
        /// <param name="device">The device to render it with</param>
        /// <param name="thing">The mesh to draw</param>
        /// <param name="canDrawOpaque">Can we draw the opaque subsets</param>
        /// <param name="canDrawAlpha">Can we draw the alpha subsets</param>
        public static void Render(Device device, Mesh thing,
                                  bool canDrawOpaque, bool canDrawAlpha)
        {
            // Subset i is always drawn with the static materials[i] and textures[i]. The mesh
            // passed in must therefore be the one last loaded by Create, or share its subset
            // layout.
            Microsoft.DirectX.Direct3D.RenderStateManager rsm = device.RenderState;

            if (canDrawOpaque)
            {
                // Loop through each of the .X file material groups, and draw each one individually using the correct Material and Texture.
                for (int iMaterial = 0; iMaterial < materials.Length; iMaterial++)
                {
                    // When this is false, every subset is drawn with whatever material and texture
                    // are already set on the device.
                    if (isUsingMeshMaterials)
                    {
                        // if we are going to draw alphas later and this is NOT an alpha blended want let's continue
                        if (canDrawAlpha && materials[iMaterial].Diffuse.A < 255)
                            continue;

                        // Set the material and texture for this subset
                        device.Material = materials[iMaterial];
                        device.SetTexture(0, textures[iMaterial]);
                    }


                    // Draw the mesh subset
                    thing.DrawSubset(iMaterial);
                }
            }

            // We want to always draw the ALPHAS after the OPAQUES
            if (canDrawAlpha)
            {
                // Substituted materials have no alpha split, and the opaque pass has already drawn
                // every subset.
                if (isUsingMeshMaterials == false)
                {
                    return;
                }
                // Standard over blending: a subset with alpha 128 shows about half its colour over
                // what lies behind it. These states are not restored on return, so later draws on
                // the device still blend.
                rsm.AlphaBlendEnable   = true;
                rsm.SourceBlend        = Blend.SourceAlpha;
                rsm.DestinationBlend   = Blend.InvSourceAlpha;

                // Draws only subsets with Diffuse.A below 255, exactly those the opaque pass
                // skipped when both flags are set.
                for (int iMaterial = 0; iMaterial < materials.Length; iMaterial++)
                {
                    // If this subset is NOT alpha we want to skip
                    if (materials[iMaterial].Diffuse.A == 255)
                        continue;

                    // Set the material and texture for this subset
                    device.Material = materials[iMaterial];
                    device.SetTexture(0, textures[iMaterial]);

                    // Draw the mesh subset
                    thing.DrawSubset(iMaterial);
                }
            }
        }

        #endregion
    }
}
