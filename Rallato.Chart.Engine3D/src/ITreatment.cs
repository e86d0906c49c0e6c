/*
 * Declares a treatment contract that draws itself onto given Graphics.
 */
using System.Drawing;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared.Nondb.MemoryMap;

namespace Rallato.Chart.Engine3D
{
	internal interface ITreatment
	{
		void Draw(Graphics WinGraphics);
	}
}
