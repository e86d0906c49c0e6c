/*
 * Form base class that, in its default PelneroStyle, fills the client area with a linear gradient
 * from GradientColor1 to GradientColor2 along LinearGradientMode. Each appearance setter stores
 * the new value and invalidates, so a color or direction changed at run time or in the designer is
 * repainted at once. Assigning the current value does nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Rallato.Controls
{
	public class RallatoForm : Form
	{
		/// <summary>
		/// Required designer variable.
        /// </summary>
		private IContainer components;

        private ERallatoBackgroundStyle _eStyle = ERallatoBackgroundStyle.PelneroStyle;

		private LinearGradientMode _linearGradientMode = LinearGradientMode.Vertical;
		/// <summary>
		/// With the default vertical mode, this grey forms the top edge of the gradient and
		/// GradientColor2 the bottom.
		/// </summary>
		private Color _gradientColor1 = Color.FromArgb(209, 209, 209); // lighter, but still grey
        private Color _gradientColor2 = Color.FromName("White");

		public RallatoForm()
		{
			// allows the background color of the control to change to be transparent and take the colors of the form
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// Without ResizeRedraw, a resize would repaint only the newly exposed strip and leave
			// the earlier gradient bands in place. With it, the whole client area is repainted to
			// the new size.
			SetStyle(ControlStyles.ResizeRedraw, true);
            
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }
        #region [ OnPaintBackground ]

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Only PelneroStyle paints the gradient; every other style gets the normal Form
            // background.
            if (BackgroundStyle != ERallatoBackgroundStyle.PelneroStyle)
            {
                base.OnPaintBackground(e);
                return;
            }
            // LinearGradientBrush rejects a rectangle with zero width or height. Painting is
            // therefore skipped when the client area is empty, for example while the form is
            // minimized.
            if (this.ClientRectangle.Height > 0)
            {
                if (this.ClientRectangle.Width > 0)
                {
                    LinearGradientBrush LGB = new LinearGradientBrush(this.ClientRectangle,
                        GradientColor1,
                        GradientColor2,
                        LinearGradientMode);
                    e.Graphics.FillRectangle(LGB, this.ClientRectangle);
                    // A new brush is created on every paint, so it is released here to free its
                    // GDI+ handle.
                    LGB.Dispose();
                }
            }
        }
        #endregion [ OnPaintBackground ]

        #region [ Appearance properties ]
        
        [Category("Appearance")]
        [Description("Used to determine weither group box has classic windows style or is in the dentrix style.")]
        public ERallatoBackgroundStyle BackgroundStyle
        {
            get { return _eStyle; }
            set
            {
                // Comparing first avoids a needless repaint when the same style is assigned again.
                // The other setters below follow the same pattern.
                if (_eStyle != value)
                {
                    _eStyle = value;
                    Invalidate();
                }
            }
        }
        [Category("Appearance")]
        [Description("Determines the linear gradient mode.")]
        public LinearGradientMode LinearGradientMode
        {
            get { return _linearGradientMode; }
            set
            {
                if (_linearGradientMode != value)
                {
                    _linearGradientMode = value;
                    Invalidate();
                }
            }
        }

        public Color GradientColor1
        {
            get { return _gradientColor1; }
            set
            {
                if (_gradientColor1 != value)
                {
                    _gradientColor1 = value;
                    Invalidate();
                }
            }
        }
        public Color GradientColor2
        {
            get { return _gradientColor2; }
            set
            {
                if (_gradientColor2 != value)
                {
                    _gradientColor2 = value;
                    Invalidate();
                }
            }
        }        
        #endregion [ Appearance properties ]

        #region [ Dispose() ]

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion [ Dispose() ]

		#region [ InitializeComponent() ]

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "RallatoForm";
		}
		#endregion [ InitializeComponent() ]
	}
}
