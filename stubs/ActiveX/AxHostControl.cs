// Shared base of the ActiveX stand-ins (Flash, Windows Media Player, the browser): a plain control
// in place of an AxHost, since no ActiveX control can be hosted here. It takes the designer's
// OcxState and ContainingControl and shows a placeholder caption.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiveXStandIns
{
    public abstract class AxHostControl : Control, ISupportInitialize
    {
        protected AxHostControl(string caption)
        {
            Caption = caption;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The text the placeholder shows.</summary>
        protected string Caption { get; set; }

        public AxHost.State OcxState { get; set; }
        public ContainerControl ContainingControl { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
