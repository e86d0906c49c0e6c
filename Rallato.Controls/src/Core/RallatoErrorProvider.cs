/*
 * Creates error providers whose icon never blinks. The container constructor chains to the
 * parameterless one to get that style and adds itself to the container. The parent-control
 * constructor must chain to the base instead, so it sets the style itself.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Rallato.Controls.Core.Misc
{
    /// <summary>The error provider of the suite; its icon does not blink.</summary>
    public class RallatoErrorProvider : ErrorProvider
    {
        public RallatoErrorProvider()
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public RallatoErrorProvider(IContainer container) : this()
        {
            container.Add(this);
        }

        public RallatoErrorProvider(ContainerControl parentControl) : base(parentControl)
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }
    }
}
