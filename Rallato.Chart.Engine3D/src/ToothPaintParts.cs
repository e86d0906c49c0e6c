/*
 * Numbers five tooth paint parts explicitly from 501 to 505.
 */
namespace Rallato.Chart.Engine3D
{
	internal enum ToothPaintParts
	{
		Lingual = 501,
		Occlusal = 502,
		FacialRoot = 503,
		FacialCrown = 504,
		LingualRoot = 505
	}
}
