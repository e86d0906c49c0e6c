/*
 * Declares a drawing contract taking a Graphics surface, pen and brush.
 */
using System.Drawing;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared.Nondb.MemoryMap;

namespace Rallato.Chart.Engine3D
{
	internal interface IPaintShape
	{
		void Draw( Graphics g, Pen DrawPen, Brush DrawBrush );
	}
}
