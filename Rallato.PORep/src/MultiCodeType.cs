/*
 * Two code kinds, standard and bridge, stored as 0 and 1.
 */
namespace Rallato.PORep
{
	public enum MultiCodeType
	{
		Standard = 0,
		Bridge = 1
	}
	
}
