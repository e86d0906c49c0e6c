using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Controls
{
    /// <summary>A small square button that shows a chevron ("»") in place of its text, for "select..." actions.</summary>
    public class CheveronButton : Button
    {
        public CheveronButton()
        {
            Size = new Size(24, 24);
            MinimumSize = new Size(15, 15);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            string text = Text;
            Text = string.Empty;
            base.OnPaint(pevent);
            Text = text;
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(pevent.Graphics, "\u00BB", Font, ClientRectangle, color,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
