/*
 * Plain data holders for a graphics adapter, a device type on it with its caps, and a
 * depth-stencil format paired with a multisample type. The lists are untyped ArrayLists, and
 * ToString gives the adapter description or the device type name.
 */
using System.Collections;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

public class GraphicsAdapterInfo
{
	public int AdapterOrdinal;
	public AdapterDetails AdapterDetails;
	public ArrayList DisplayModeList = new ArrayList();
	public ArrayList DeviceInfoList = new ArrayList();
	public override string ToString()
	{
		return AdapterDetails.Description;
	}
}

public class GraphicsDeviceInfo
{
	public int AdapterOrdinal;
	public DeviceType DevType;
	public Caps Caps;
	public ArrayList DeviceComboList = new ArrayList();
	public override string ToString()
	{
		return DevType.ToString();
	}
}

public class DepthStencilMultiSampleConflict
{
    public DepthFormat DepthStencilFormat;
    public MultiSampleType MultiSampleType;
}
