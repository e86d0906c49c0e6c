/*
 * Lists four vertex processing modes, declared outside any namespace.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Rallato.POAssist.Progress.Mouth;

public enum VertexProcessingType
{
	Software,
	Mixed,
	Hardware,
	PureHardware
}
