/*
 * Describes one report entry: a title, a bitmap graphic and its view flavor.
 */
using System.Drawing;


namespace Rallato.Perio.Common
{

	public interface IReportDetails
	{
		string Title {get;}
		Bitmap Graphic { get; }
		EPerioViewFlavor ViewFlavor { get;}
	}
}
