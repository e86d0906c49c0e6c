// Stand-in for Managed DirectX 1.1 (Microsoft.DirectX.Direct3D): a plain renderer. The device keeps
// the states, transforms, lights and buffers it is given and draws nothing; the manager reports one
// windowed adapter with a hardware device whose capabilities the 3D chart engine (Rallato.Chart.Engine3D) accepts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// Direct3D types that mostly keep what they are given. Manager reports one adapter with fixed
    /// capabilities, and a Device built from them clones its presentation parameters and holds
    /// transforms, render and sampler states and lights in plain objects. Its drawing calls return
    /// at once, and Reset raises DeviceLost, stores the new parameters, then raises DeviceReset.
    /// Mesh reads text .x files or builds boxes, and ray-tests their triangles.
    /// </summary>
    public enum DeviceType { Hardware = 1, Reference = 2, Software = 3 }
    public enum Format { Unknown = 0, X8R8G8B8 = 22 }
    public enum DepthFormat { Unknown = 0, D16 = 80 }
    public enum MultiSampleType { None = 0 }
    public enum SwapEffect { Discard = 1, Flip = 2, Copy = 3 }
    [Flags] public enum PresentFlag { None = 0 }
    [Flags] public enum PresentInterval { Default = 0, One = 1, Immediate = unchecked((int)0x80000000) }
    [Flags] public enum CreateFlags { SoftwareVertexProcessing = 0x20, HardwareVertexProcessing = 0x40, MixedVertexProcessing = 0x80, PureDevice = 0x10, MultiThreaded = 0x4 }
    [Flags] public enum Usage { None = 0, RenderTarget = 0x1, WriteOnly = 0x8, Dynamic = 0x200, QueryPostPixelShaderBlending = 0x80000 }
    public enum ResourceType { Surface = 1, Textures = 3 }
    public enum Pool { Default = 0, Managed = 1, SystemMemory = 2 }
    [Flags] public enum LockFlags { None = 0 }
    [Flags] public enum MeshFlags { OptimizeCompact = 0x01000000, OptimizeVertexCache = 0x04000000, SystemMemory = 0x110, Managed = 0x220 }
    [Flags] public enum ClearFlags { Target = 1, ZBuffer = 2, Stencil = 4 }
    public enum PrimitiveType { PointList = 1, LineList = 2, LineStrip = 3, TriangleList = 4, TriangleStrip = 5, TriangleFan = 6 }
    [Flags] public enum VertexFormats { None = 0, Position = 0x2, Transformed = 0x4, Normal = 0x10, Texture1 = 0x100 }
    public enum LightType { Point = 1, Spot = 2, Directional = 3 }
    public enum ShadeMode { Flat = 1, Gouraud = 2, Phong = 3 }
    public enum Blend { Zero = 1, One = 2, SourceAlpha = 5, InvSourceAlpha = 6 }
    public enum Compare { Never = 1, Less = 2, Equal = 3, LessEqual = 4, Greater = 5, NotEqual = 6, GreaterEqual = 7, Always = 8 }
    public enum TextureFilter { None = 0, Point = 1, Linear = 2, Anisotropic = 3 }

    public class DirectXException : Exception
    {
        public DirectXException(string message) : base(message) { }
    }
    public class GraphicsException : DirectXException
    {
        public GraphicsException(string message) : base(message) { }
    }
    public class DeviceLostException : GraphicsException
    {
        public DeviceLostException() : base("The device is lost.") { }
    }
    public class DeviceNotResetException : GraphicsException
    {
        public DeviceNotResetException() : base("The device is lost and can be reset.") { }
    }

    /// <summary>A colour with float components, as Direct3D keeps them.</summary>
    public struct ColorValue
    {
        public float Red, Green, Blue, Alpha;

        public ColorValue(float r, float g, float b) : this(r, g, b, 1f) { }
        public ColorValue(float r, float g, float b, float a) { Red = r; Green = g; Blue = b; Alpha = a; }
    }

    public struct Material
    {
        public ColorValue DiffuseColor, AmbientColor, SpecularColor, EmissiveColor;
        public float SpecularSharpness;

        public Color Diffuse { get { return ToColor(DiffuseColor); } set { DiffuseColor = FromColor(value); } }
        public Color Ambient { get { return ToColor(AmbientColor); } set { AmbientColor = FromColor(value); } }

        private static Color ToColor(ColorValue c)
        {
            return Color.FromArgb(Clamp(c.Alpha), Clamp(c.Red), Clamp(c.Green), Clamp(c.Blue));
        }
        private static int Clamp(float f) { return (int)Math.Max(0, Math.Min(255, Math.Round(f * 255))); }
        private static ColorValue FromColor(Color c) { return new ColorValue(c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f); }
    }

    public struct ExtendedMaterial
    {
        public Material Material3D;
        public string TextureFilename;
    }

    public struct IntersectInformation
    {
        public int FaceIndex;
        public float U, V, Dist;
    }

    public struct Viewport
    {
        public int X, Y, Width, Height;
        public float MinZ, MaxZ;
    }

    public struct DisplayMode
    {
        public int Width, Height, RefreshRate;
        public Format Format;
    }

    public struct AdapterDetails
    {
        public string Description;
        public string DriverName;
    }

    public class AdapterInformation
    {
        internal AdapterInformation(int adapter) { Adapter = adapter; }

        public int Adapter { get; private set; }

        public AdapterDetails Information
        {
            get { return new AdapterDetails { Description = "Stand-in adapter (draws nothing)", DriverName = "none" }; }
        }

        /// <summary>The desktop of the primary screen in 32-bit colour.</summary>
        public DisplayMode CurrentDisplayMode
        {
            get
            {
                Rectangle r = Screen.PrimaryScreen != null ? Screen.PrimaryScreen.Bounds : new Rectangle(0, 0, 1024, 768);
                // The refresh rate and format are fixed at 60 and X8R8G8B8 whatever the desktop
                // uses, unlike Direct3D, which reports the adapter's actual display mode.
                return new DisplayMode { Width = r.Width, Height = r.Height, RefreshRate = 60, Format = Format.X8R8G8B8 };
            }
        }
    }

    public class AdapterListCollection
    {
        /// <summary>
        /// Only one adapter is listed here, unlike Direct3D, which lists each adapter installed in
        /// the machine.
        /// </summary>
        private readonly AdapterInformation[] adapters = { new AdapterInformation(0) };

        public AdapterInformation this[int index] { get { return adapters[index]; } }
        public AdapterInformation Default { get { return adapters[0]; } }
        public int Count { get { return adapters.Length; } }
        public System.Collections.IEnumerator GetEnumerator() { return adapters.GetEnumerator(); }
    }

    public struct FilterCaps
    {
        public bool SupportsMinifyLinear { get { return true; } }
        public bool SupportsMagnifyLinear { get { return true; } }
        public bool SupportsMinifyAnisotropic { get { return false; } }
        public bool SupportsMagnifyAnisotropic { get { return false; } }
    }

    public struct DriverCaps
    {
        public bool SupportsCopyToVideoMemory { get { return false; } }
    }

    public struct TextureCaps
    {
        public bool SupportsAlpha { get { return true; } }
        public bool SupportsAlphaPalette { get { return false; } }
    }

    public struct ComparisonCaps
    {
        public bool SupportsGreaterEqual { get { return true; } }
    }

    /// <summary>The capabilities of the stand-in device: eight lights, linear filtering, alpha textures.</summary>
    public struct Caps
    {
        public int AdapterOrdinal { get; internal set; }
        public DeviceType DeviceType { get; internal set; }
        public int MaxActiveLights { get { return 8; } }
        public FilterCaps TextureFilterCaps { get { return new FilterCaps(); } }
        public DriverCaps DriverCaps { get { return new DriverCaps(); } }
        public TextureCaps TextureCaps { get { return new TextureCaps(); } }
        public ComparisonCaps AlphaCompareCaps { get { return new ComparisonCaps(); } }
    }

    public static class Manager
    {
        private static readonly AdapterListCollection adapters = new AdapterListCollection();

        public static AdapterListCollection Adapters { get { return adapters; } }

        public static Caps GetDeviceCaps(int adapter, DeviceType deviceType)
        {
            // The same fixed capabilities come back for any adapter number and device type, unlike
            // Direct3D, which reads them from the driver.
            return new Caps { AdapterOrdinal = adapter, DeviceType = deviceType };
        }

        /// <summary>The stand-in device takes the 32-bit format for every use it is asked about.</summary>
        public static bool CheckDeviceFormat(int adapter, DeviceType deviceType, Format adapterFormat, Usage usage, ResourceType resourceType, Format checkFormat)
        {
            // Usage and resource type are ignored, so any check passes on adapter 0 when both
            // formats are X8R8G8B8, unlike Direct3D, which checks the format against the requested
            // usage and resource.
            return adapter == 0 && adapterFormat == Format.X8R8G8B8 && checkFormat == Format.X8R8G8B8;
        }
    }

    public class PresentParameters
    {
        public bool Windowed;
        public int BackBufferCount;
        public int BackBufferWidth;
        public int BackBufferHeight;
        public Format BackBufferFormat;
        public MultiSampleType MultiSample;
        public int MultiSampleQuality;
        public SwapEffect SwapEffect;
        public bool EnableAutoDepthStencil;
        public DepthFormat AutoDepthStencilFormat;
        public PresentFlag PresentFlag;
        public int FullScreenRefreshRateInHz;
        public PresentInterval PresentationInterval;
        public Control DeviceWindow;

        public PresentParameters Clone() { return (PresentParameters)MemberwiseClone(); }
    }

    public class Light
    {
        public LightType Type;
        public Vector3 Position, Direction;
        public ColorValue DiffuseColor, AmbientColor, SpecularColor;
        public float Range, Falloff, Attenuation0, Attenuation1, Attenuation2, InnerConeAngle, OuterConeAngle;
        public bool Enabled;
    }

    public class LightsCollection
    {
        private readonly System.Collections.Generic.List<Light> lights = new System.Collections.Generic.List<Light>();

        public Light this[int index]
        {
            get
            {
                while (lights.Count <= index) lights.Add(new Light());
                return lights[index];
            }
        }
    }

    public class Transforms
    {
        public Matrix World = Matrix.Identity;
        public Matrix View = Matrix.Identity;
        public Matrix Projection = Matrix.Identity;
    }

    public class RenderStateManager
    {
        public bool ZBufferEnable = true, ZBufferWriteEnable = true, AlphaBlendEnable, AlphaTestEnable, Lighting = true;
        public Blend SourceBlend = Blend.One, DestinationBlend = Blend.Zero;
        public Compare AlphaFunction = Compare.Always;
        public int ReferenceAlpha;
        public ShadeMode ShadeMode = ShadeMode.Gouraud;
        public Color Ambient;
    }

    public class SamplerStateManager
    {
        public TextureFilter MinFilter = TextureFilter.Point, MagFilter = TextureFilter.Point;
    }

    public class SamplerStateManagerCollection
    {
        private readonly SamplerStateManager[] samplers = { new SamplerStateManager(), new SamplerStateManager(), new SamplerStateManager(), new SamplerStateManager() };

        public SamplerStateManager this[int index] { get { return samplers[index]; } }
    }

    public class TextureStateManagerCollection
    {
    }

    public abstract class Resource : IDisposable
    {
        protected Resource(Device device) { Device = device; }

        public Device Device { get; private set; }
        public bool Disposed { get; private set; }
        public void Dispose() { Disposed = true; }
    }

    public abstract class BaseTexture : Resource
    {
        protected BaseTexture(Device device) : base(device) { }
    }

    public class Texture : BaseTexture
    {
        private Texture(Device device, Size size) : base(device) { Size = size; }

        /// <summary>The size of the image the texture was made from.</summary>
        public Size Size { get; private set; }

        public static Texture FromBitmap(Device device, Bitmap image, Usage usage, Pool pool)
        {
            if (image == null) throw new ArgumentNullException("image");
            // Only the bitmap's size is kept, and usage and pool are ignored; no pixels are
            // copied, unlike Direct3D, which fills the texture with the image.
            return new Texture(device, image.Size);
        }

        internal static Texture FromFile(Device device, string srcFile)
        {
            if (!File.Exists(srcFile)) throw new FileNotFoundException("The texture file was not found.", srcFile);
            using (Image image = Image.FromFile(srcFile))
                return new Texture(device, image.Size);
        }
    }

    public static class TextureLoader
    {
        public static Texture FromFile(Device device, string srcFile) { return Texture.FromFile(device, srcFile); }
    }

    public class VertexBuffer : Resource
    {
        private Array data;

        public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool)
            : base(device)
        {
            data = Array.CreateInstance(typeVertexType, numVerts);
        }

        /// <summary>Copies the vertices into the buffer at the offset (in vertices).</summary>
        public void SetData(object data, int lockAtOffset, LockFlags flags)
        {
            Array src = (Array)data;
            Array.Copy(src, 0, this.data, lockAtOffset, Math.Min(src.Length, this.data.Length - lockAtOffset));
        }
    }

    public static class CustomVertex
    {
        public struct PositionNormalTextured
        {
            public float X, Y, Z, Nx, Ny, Nz, Tu, Tv;
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture1;
        }

        public struct PositionNormal
        {
            public float X, Y, Z, Nx, Ny, Nz;
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal;
            public PositionNormal(Vector3 pos, Vector3 nor) { X = pos.X; Y = pos.Y; Z = pos.Z; Nx = nor.X; Ny = nor.Y; Nz = nor.Z; }
            public Vector3 Position { get { return new Vector3(X, Y, Z); } set { X = value.X; Y = value.Y; Z = value.Z; } }
        }

        public struct TransformedTextured
        {
            public float X, Y, Z, Rhw, Tu, Tv;
            public const VertexFormats Format = VertexFormats.Transformed | VertexFormats.Texture1;
        }
    }

    /// <summary>A mesh: its triangles (positions and normals), which a ray is tested against. A file
    /// is read in the text form of the .x format (the positions and faces of its first Mesh; a face of
    /// more than three corners is cut into a fan); a mesh made by <see cref="Box"/> is a box. Drawing
    /// draws nothing.</summary>
    public class Mesh : IDisposable
    {
        private CustomVertex.PositionNormal[] vertices = new CustomVertex.PositionNormal[0];
        private short[] indices = new short[0];
        private Array locked;

        private Mesh() { }

        public int NumberVertices { get { return vertices.Length; } }
        public int NumberFaces { get { return indices.Length / 3; } }

        public static Mesh FromFile(string filename, MeshFlags options, Device device, out GraphicsStream adjacency, out ExtendedMaterial[] materials)
        {
            // The adjacency stream is left empty, whereas Direct3D fills it with three
            // neighbouring-face entries for each face.
            adjacency = new GraphicsStream();
            return FromFile(filename, options, device, out materials);
        }

        public static Mesh FromFile(string filename, MeshFlags options, Device device, out ExtendedMaterial[] materials)
        {
            if (!File.Exists(filename)) throw new FileNotFoundException("The mesh file was not found.", filename);
            // No materials are read, so the array is always empty, unlike Direct3D, which returns
            // the materials and texture names stored in the file.
            materials = new ExtendedMaterial[0];
            string text = File.ReadAllText(filename);
            if (!text.StartsWith("xof ") || text.Length < 12 || text.Substring(8, 3) != "txt")
                throw new GraphicsException("Only the text form of the .x format is read: " + filename);
            return ReadTextMesh(text);
        }

        /// <summary>The first "Mesh" object of a text .x file (templates skipped): the vertex count,
        /// the positions, the face count, then each face as its corner count and corners.</summary>
        private static Mesh ReadTextMesh(string text)
        {
            string[] tokens = text.Split(new[] { ' ', '\t', '\r', '\n', ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            while (i < tokens.Length && !(tokens[i] == "Mesh" && (i == 0 || tokens[i - 1] != "template")))
                i++;
            while (i < tokens.Length && tokens[i] != "{" && !tokens[i].EndsWith("{"))
                i++;
            i++;
            Func<string> next = () => tokens[i++].Trim('{', '}');
            System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
            Mesh mesh = new Mesh();
            if (i >= tokens.Length)
                return mesh;
            int count = int.Parse(next(), inv);
            mesh.vertices = new CustomVertex.PositionNormal[count];
            for (int v = 0; v < count; v++)
                mesh.vertices[v].Position = new Vector3(float.Parse(next(), inv), float.Parse(next(), inv), float.Parse(next(), inv));
            int faces = int.Parse(next(), inv);
            System.Collections.Generic.List<short> indices = new System.Collections.Generic.List<short>();
            for (int f = 0; f < faces; f++)
            {
                int corners = int.Parse(next(), inv);
                short[] face = new short[corners];
                for (int c = 0; c < corners; c++)
                    face[c] = short.Parse(next(), inv);
                for (int c = 1; c + 1 < corners; c++)
                    indices.AddRange(new[] { face[0], face[c], face[c + 1] });
            }
            mesh.indices = indices.ToArray();
            return mesh;
        }

        /// <summary>A box centred on the origin: 24 vertices (4 a face, each with the face normal), 12 triangles.</summary>
        public static Mesh Box(Device device, float width, float height, float depth)
        {
            Mesh mesh = new Mesh();
            Vector3 h = new Vector3(width / 2, height / 2, depth / 2);
            Vector3[] normals = { new Vector3(1, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, -1, 0), new Vector3(0, 0, 1), new Vector3(0, 0, -1) };
            mesh.vertices = new CustomVertex.PositionNormal[24];
            mesh.indices = new short[36];
            for (int f = 0; f < 6; f++)
            {
                Vector3 n = normals[f];
                // Two axes across the face, so that the corners run round it.
                Vector3 u = new Vector3(n.Y != 0 || n.Z != 0 ? 1 : 0, n.X != 0 ? 1 : 0, 0);
                Vector3 v = Vector3.Cross(n, u);
                for (int c = 0; c < 4; c++)
                {
                    float su = (c == 0 || c == 3) ? -1 : 1, sv = (c < 2) ? -1 : 1;
                    Vector3 p = n + u * su + v * sv;
                    mesh.vertices[f * 4 + c] = new CustomVertex.PositionNormal(new Vector3(p.X * h.X, p.Y * h.Y, p.Z * h.Z), n);
                }
                short b = (short)(f * 4);
                short[] tri = { b, (short)(b + 1), (short)(b + 2), b, (short)(b + 2), (short)(b + 3) };
                Array.Copy(tri, 0, mesh.indices, f * 6, 6);
            }
            return mesh;
        }

        /// <summary>The vertices, for reading and changing; they are written back by <see cref="UnlockVertexBuffer"/>.</summary>
        public Array LockVertexBuffer(Type typeVertex, LockFlags flags, params int[] ranks)
        {
            // The vertex type and ranks are ignored and the copy is always of position-and-normal
            // vertices, unlike Direct3D, which returns an array of the type asked for.
            locked = (CustomVertex.PositionNormal[])vertices.Clone();
            return locked;
        }

        public void UnlockVertexBuffer()
        {
            if (locked != null) vertices = (CustomVertex.PositionNormal[])locked;
            locked = null;
        }

        /// <summary>
        /// Nothing is reordered here, unlike Direct3D, which rearranges faces and vertices as the
        /// flags ask.
        /// </summary>
        public void OptimizeInPlace(MeshFlags flags, GraphicsStream adjacencyIn) { }

        public void DrawSubset(int attributeID) { }

        /// <summary>The nearest triangle the ray meets (Moller-Trumbore), in the mesh's own space.</summary>
        public bool Intersect(Vector3 rayPos, Vector3 rayDir, out IntersectInformation closestHit)
        {
            closestHit = new IntersectInformation();
            bool found = false;
            for (int i = 0; i + 2 < indices.Length; i += 3)
            {
                Vector3 v0 = vertices[indices[i]].Position, e1 = vertices[indices[i + 1]].Position - v0, e2 = vertices[indices[i + 2]].Position - v0;
                Vector3 p = Vector3.Cross(rayDir, e2);
                float det = Vector3.Dot(e1, p);
                if (Math.Abs(det) < 1e-8f) continue;
                Vector3 t = rayPos - v0;
                float u = Vector3.Dot(t, p) / det;
                if (u < 0 || u > 1) continue;
                Vector3 q = Vector3.Cross(t, e1);
                float v = Vector3.Dot(rayDir, q) / det;
                if (v < 0 || u + v > 1) continue;
                float dist = Vector3.Dot(e2, q) / det;
                if (dist < 0 || (found && dist >= closestHit.Dist)) continue;
                closestHit.FaceIndex = i / 3; closestHit.U = u; closestHit.V = v; closestHit.Dist = dist;
                found = true;
            }
            return found;
        }

        public void Dispose() { }
    }

    public class Sprite
    {
    }

    /// <summary>A font that draws text on the device; the stand-in draws nothing.</summary>
    public class Font : IDisposable
    {
        public Font(Device device, System.Drawing.Font font) { }

        /// <summary>
        /// Returns 0 whatever the text, whereas Direct3D returns the height of the drawn text.
        /// </summary>
        public int DrawText(Sprite sprite, string text, Point pos, Color color) { return 0; }

        public void Dispose() { }
    }

    /// <summary>The rendering device: it keeps what it is given and draws nothing.</summary>
    public class Device : IDisposable
    {
        private PresentParameters presentParameters;
        private readonly Caps caps;

        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
        {
            caps = Manager.GetDeviceCaps(adapter, deviceType);
            presentParameters = presentationParameters[0].Clone();
            Transform = new Transforms();
            RenderState = new RenderStateManager();
            SamplerState = new SamplerStateManagerCollection();
            TextureState = new TextureStateManagerCollection();
            Lights = new LightsCollection();
        }

        public event EventHandler DeviceReset;
        public event EventHandler DeviceLost;
        public event CancelEventHandler DeviceResizing;
        public event EventHandler Disposing;

        public Transforms Transform { get; private set; }
        public RenderStateManager RenderState { get; private set; }
        public SamplerStateManagerCollection SamplerState { get; private set; }
        public TextureStateManagerCollection TextureState { get; private set; }
        public LightsCollection Lights { get; private set; }
        public Material Material { get; set; }
        public VertexFormats VertexFormat { get; set; }
        public Caps DeviceCaps { get { return caps; } }
        public PresentParameters PresentationParameters { get { return presentParameters.Clone(); } }

        public Viewport Viewport
        {
            get { return new Viewport { Width = presentParameters.BackBufferWidth, Height = presentParameters.BackBufferHeight, MaxZ = 1f }; }
        }

        public void SetTexture(int stage, BaseTexture texture) { }
        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) { }
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil) { }
        public void Clear(ClearFlags flags, int color, float zdepth, int stencil) { }
        public void BeginScene() { }
        public void EndScene() { }
        public void Present() { }

        /// <summary>The stand-in device is never lost.</summary>
        public bool CheckCooperativeLevel(out int result)
        {
            result = 0;
            return true;
        }

        public void Reset(params PresentParameters[] presentationParameters)
        {
            if (DeviceLost != null) DeviceLost(this, EventArgs.Empty);
            presentParameters = presentationParameters[0].Clone();
            if (DeviceReset != null) DeviceReset(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (Disposing != null) Disposing(this, EventArgs.Empty);
        }
    }
}
