/*
 * Orders adornment textures: four bridge states, then screw and blade implants.
 */
namespace Rallato.Chart.Engine3D
{
	public enum eAdornmentTextureOrder
	{
		BRIDGE_TREATMENT_PLAN,
		BRIDGE_COMPLETED,
		BRIDGE_EXISTING,
		BRIDGE_EXISTING_OTHER,
		IMPLANT_SCREW,
		IMPLANT_BLADE
	}
}
