/*
 * Ties one path to a tooth position and side, and also gives the side as text.
 */
using Rallato.Perio.Common.Enums;

namespace Rallato.Perio.Common
{
	public interface IToothSidePath
	{
		IPath ThePath {get;} 
		ToothSide Side {get;}
		byte ToothPosition{get;}
		string SideString{get;}
	}
}
