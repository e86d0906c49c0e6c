/*
 * Draws outlined and filled rectangles with rounded corners on the wrapped Graphics. Both methods
 * build the same path of four corner arcs, draw or fill it, and then dispose it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Rallato.Controls
{
    /// <summary>Draws and fills rectangles with rounded corners on a Graphics.</summary>
    public class GraphicsExtender
    {
        private readonly Graphics _graphics;

        public GraphicsExtender(Graphics graphics)
        {
            _graphics = graphics;
        }

        public void DrawRoundRectangle(Pen pen, float x, float y, float width, float height, float radius)
        {
            using (GraphicsPath path = RoundRectangle(x, y, width, height, radius))
                _graphics.DrawPath(pen, path);
        }

        public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius)
        {
            using (GraphicsPath path = RoundRectangle(x, y, width, height, radius))
                _graphics.FillPath(brush, path);
        }

        private static GraphicsPath RoundRectangle(float x, float y, float width, float height, float radius)
        {
            // The diameter is twice the radius, capped by the shorter side and kept at least 0.1.
            // For example, radius 5 on a 40 by 8 rectangle gives min(10, 8) = 8.
            float diameter = System.Math.Max(0.1f, System.Math.Min(radius * 2, System.Math.Min(width, height)));
            GraphicsPath path = new GraphicsPath();
            // The arcs go clockwise: top-left, top-right, bottom-right, bottom-left. Each new arc
            // is joined to the previous one by a straight edge, and CloseFigure adds the left
            // edge.
            path.AddArc(x, y, diameter, diameter, 180, 90);
            path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
            path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 0, 90);
            path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
