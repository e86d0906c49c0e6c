/*
 * Defines flat 24×24 command buttons with a fixed caption and tool tip. Each subclass only passes
 * its caption and tip text to the protected constructor, which registers the tip on the button's
 * own ToolTip. ManuallySetImage lets a caller swap the caption for an image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Controls.Core.Buttons
{
    /// <summary>A small flat button with a fixed caption and tool tip.</summary>
    public class ImageCommandButton : Button
    {
        private readonly ToolTip _toolTip = new ToolTip();

        protected ImageCommandButton(string caption, string toolTip)
        {
            Text = caption;
            Size = new Size(24, 24);
            FlatStyle = FlatStyle.Flat;
            _toolTip.SetToolTip(this, toolTip);
        }

        /// <summary>Shows the image in place of the caption.</summary>
        public void ManuallySetImage(Image image)
        {
            Image = image;
            // With a null image the current Text is kept; with an image the caption is cleared so
            // it is not drawn over the picture.
            Text = image == null ? Text : string.Empty;
        }
    }

    public class AddButton : ImageCommandButton
    {
        public AddButton() : base("+", "Add") { }
    }

    public class CopyButton : ImageCommandButton
    {
        public CopyButton() : base("C", "Copy to clipboard") { }
    }

    public class ConfigureButton : ImageCommandButton
    {
        public ConfigureButton() : base("...", "Setup") { }
    }
}
