// Stand-in for the DirectX SDK sample framework (D3DEnumeration, D3DSettings, DeviceCombo,
// BehaviorFlags) that the 3D chart engine (Rallato.Chart.Engine3D) compiles with. It is source, not a library: it uses
// the engine's own GraphicsAdapterInfo, GraphicsDeviceInfo and VertexProcessingType, so the engine's project
// compiles these files (Compile Include="../stubs/DirectX/SampleFramework/*.cs"). Enumerate lists the
// adapters and devices of the Direct3D stand-in and keeps the combos the confirm callback accepts.
using System.Collections;
using Microsoft.DirectX.Direct3D;

// The code imports these namespaces of the SDK and uses nothing from them.
namespace Microsoft.Samples.DirectX.UtilityToolkit { }
namespace Microsoft.DirectX.Direct3DX { }

/// <summary>One adapter format / back-buffer format / windowed combination of a device.</summary>
public class DeviceCombo
{
    public int AdapterOrdinal;
    public DeviceType DevType;
    public Format AdapterFormat;
    public Format BackBufferFormat;
    public bool IsWindowed;
    public ArrayList DepthStencilFormatList = new ArrayList();
    public ArrayList MultiSampleTypeList = new ArrayList();
    public ArrayList VertexProcessingTypeList = new ArrayList();
    public ArrayList PresentIntervalList = new ArrayList();
}

/// <summary>Lists the adapters, devices and combos the application can use.</summary>
public class D3DEnumeration
{
    public delegate bool ConfirmDeviceCallbackType(Caps caps, VertexProcessingType vertexProcessingType, Format adapterFormat, Format backBufferFormat);

    public ConfirmDeviceCallbackType ConfirmDeviceCallback;
    public ArrayList AdapterInfoList = new ArrayList();
    public int AppMinDepthBits = 15;
    public int AppMinStencilBits = 0;
    public bool AppUsesDepthBuffer = true;

    public void Enumerate()
    {
        AdapterInfoList.Clear();
        foreach (AdapterInformation ai in Manager.Adapters)
        {
            GraphicsAdapterInfo adapterInfo = new GraphicsAdapterInfo();
            adapterInfo.AdapterOrdinal = ai.Adapter;
            adapterInfo.AdapterDetails = ai.Information;
            DisplayMode mode = ai.CurrentDisplayMode;
            adapterInfo.DisplayModeList.Add(mode);

            GraphicsDeviceInfo deviceInfo = new GraphicsDeviceInfo();
            deviceInfo.AdapterOrdinal = ai.Adapter;
            deviceInfo.DevType = DeviceType.Hardware;
            deviceInfo.Caps = Manager.GetDeviceCaps(ai.Adapter, DeviceType.Hardware);

            DeviceCombo combo = new DeviceCombo();
            combo.AdapterOrdinal = ai.Adapter;
            combo.DevType = deviceInfo.DevType;
            combo.AdapterFormat = mode.Format;
            combo.BackBufferFormat = mode.Format;
            combo.IsWindowed = true;
            if (AppUsesDepthBuffer && AppMinDepthBits <= 16 && AppMinStencilBits == 0)
                combo.DepthStencilFormatList.Add(DepthFormat.D16);
            combo.MultiSampleTypeList.Add(MultiSampleType.None);
            foreach (VertexProcessingType vpt in new[] { VertexProcessingType.Software, VertexProcessingType.Mixed, VertexProcessingType.Hardware, VertexProcessingType.PureHardware })
                if (ConfirmDeviceCallback == null || ConfirmDeviceCallback(deviceInfo.Caps, vpt, combo.AdapterFormat, combo.BackBufferFormat))
                    combo.VertexProcessingTypeList.Add(vpt);
            combo.PresentIntervalList.Add(PresentInterval.Immediate);
            combo.PresentIntervalList.Add(PresentInterval.Default);

            if (combo.VertexProcessingTypeList.Count == 0 || (AppUsesDepthBuffer && combo.DepthStencilFormatList.Count == 0))
                continue;
            deviceInfo.DeviceComboList.Add(combo);
            adapterInfo.DeviceInfoList.Add(deviceInfo);
            AdapterInfoList.Add(adapterInfo);
        }
    }
}

/// <summary>The chosen adapter, device and combo (the windowed ones; the stand-in has no full-screen mode).</summary>
public class D3DSettings
{
    public bool IsWindowed;
    public GraphicsAdapterInfo WindowedAdapterInfo;
    public GraphicsDeviceInfo WindowedDeviceInfo;
    public DeviceCombo WindowedDeviceCombo;
    public DisplayMode WindowedDisplayMode;
    public DepthFormat WindowedDepthStencilBufferFormat;
    public MultiSampleType WindowedMultisampleType;
    public int WindowedMultisampleQuality;
    public VertexProcessingType WindowedVertexProcessingType;
    public PresentInterval WindowedPresentInterval;
    public int WindowedWidth;
    public int WindowedHeight;

    public int AdapterOrdinal { get { return WindowedDeviceCombo.AdapterOrdinal; } }
    public AdapterInformation AdapterInfo { get { return Manager.Adapters[AdapterOrdinal]; } }
    public GraphicsDeviceInfo DeviceInfo { get { return WindowedDeviceInfo; } }
    public DeviceCombo DeviceCombo { get { return WindowedDeviceCombo; } }
    public DeviceType DevType { get { return WindowedDeviceInfo.DevType; } }
    public VertexProcessingType VertexProcessingType { get { return WindowedVertexProcessingType; } }
    public MultiSampleType MultisampleType { get { return WindowedMultisampleType; } }
    public int MultisampleQuality { get { return WindowedMultisampleQuality; } }
    public DepthFormat DepthStencilBufferFormat { get { return WindowedDepthStencilBufferFormat; } }
}

/// <summary>The device creation flags, read one by one.</summary>
public class BehaviorFlags
{
    private readonly CreateFlags flags;

    public BehaviorFlags(CreateFlags flags) { this.flags = flags; }

    public bool SoftwareVertexProcessing { get { return (flags & CreateFlags.SoftwareVertexProcessing) != 0; } }
    public bool HardwareVertexProcessing { get { return (flags & CreateFlags.HardwareVertexProcessing) != 0; } }
    public bool MixedVertexProcessing { get { return (flags & CreateFlags.MixedVertexProcessing) != 0; } }
    public bool PureDevice { get { return (flags & CreateFlags.PureDevice) != 0; } }
}
