using System.Windows.Forms;
using System.Drawing;

namespace Rallato.Controls
{
    /// <summary>
    /// Juicy function: the goal here was to implement in WinForms the ability to 
    /// draw a border around a combo box's selection arrow. The border without a base
    /// Windows XP theme (i.e. XP, 98, ME, 95, NT, !Vista) can be achieved using the 
    /// FlatStyle property and setting this to FlatStyle.Flat. This combo wasn't intended
    /// to be used with the Vista theme - but might look acceptable.
    /// 
    /// Borders are implemented through the Win32 message WM_PAINT.
    /// 
    /// Notes from http://msdn2.microsoft.com/en-us/library/system.windows.forms.ComboBox.aspx: 
    /// 
    /// The default behavior of this class when used with XP/Vista themes is that neither 
    /// scroll bars or borders are drawn. As of .Net 2.0 borders are not drawn by default. 
    /// This is intentional, and is due to the default behavior of client controls. 
    /// See http://www.flipcode.com/archives/Article_StudyOfClassicalCombobox.shtml
    /// 
    /// Examples of when one would like to draw a border around the selection button:
    /// 
    /// 1. XP/Vista theme can cause problems with standard combo boxes on some systems
    /// 2. Older UI's use borders to make components stand out, e.g. usability - see 
    /// the form days/visits/studies for more evidence
    /// 
    /// </summary>

    public class BorderedComboBox : ComboBox
    {

        // Specify that this (combo box) client area is to be redrawn, and all child 
        // controls are to be repainted. This forces a re-render of the combo and the
        // corresponding selection button.

        const int WM_PAINT = 0xF;

        /// <summary>
        /// Overload base WndProc method to handle the re-render events
        /// </summary>
        /// <param name="m"></param>Message handle to process

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Grab the horizontal scroll bar arrow width, to correctly draw
            // a border around the combo button PE. 

            int buttonWidth = SystemInformation.HorizontalScrollBarArrowWidth;
                                    
            switch(m.Msg)
            {
                // Check for presence of re-render message
                case WM_PAINT:

                    // Grab the rendering a graphics object and draw a border around the selection button
                    using (Graphics gfx = Graphics.FromHwnd(this.Handle))
                    {                        
                        using (Pen pen = new Pen(this.BorderColor, this.BorderWidth))
                        {
                            // Now draw a border around the combo box:
                            gfx.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);

                            if (DrawBorderAroundSelectionArrow)
                            {
                                // Draw a border between the contol and the combo selection button 
                                gfx.DrawLine(pen, Width - buttonWidth, 0, Width - buttonWidth, Height);
                            }
                        }
                    }

                    break;
            }
        }

        // Properties ---------------------------------------------------- 

        /// <summary>
        ///  The color of the border outline
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// The width of the border outline
        /// </summary>
        public float BorderWidth { get; set; }

        /// <summary>
        /// Determines whether to draw a border around the selection button as well as the combo control.
        /// </summary>
        public bool DrawBorderAroundSelectionArrow { get; set; }

        /// <summary>
        /// Initialise a new combo box instance
        /// </summary>
        public BorderedComboBox(): base()
        {
            // Default values for border attributes:
            BorderColor = Color.Black;
            BorderWidth = 1.0f;   
            DrawBorderAroundSelectionArrow = true;
        }

    }
}
