/*
 * Draws one tooth image into a Graphics through a Matrix, with switches for lingual inversion, a
 * color override and data view, and returns the set's name.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Rallato.Common.Perio.Dialogs
{
    public interface IRallatoToothImageSet
    {
        void DrawTooth(int InternalToothNum, int ToothImageId, Graphics g, Matrix matrix, bool InvertLingual, bool useNewColor, Color newColor, bool dataView);

        string Name();
    }
}
