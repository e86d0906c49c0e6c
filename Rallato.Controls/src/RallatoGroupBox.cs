/*
 * GroupBox replacement with its own rounded look. The custom background pass lays down the base
 * background and then a rounded gradient fill. The custom paint pass outlines a rounded border and
 * then calls DrawGroupBarText, which measures Text, places it on the edge chosen by
 * TextOrientation and fills a title bar behind it. Placement depends only on the current Width,
 * Height, Font and Text, so every repaint recomputes it.
 */
namespace Rallato.Controls
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
    using System.Drawing.Drawing2D;

    public class RallatoGroupBox : GroupBox
	{
		#region [ Constants ]
        /// <summary>
        /// Title bar thickness is the measured text extent plus this pad on both sides, so 13
        /// pixels of text give a bar 17 pixels thick.
        /// </summary>
        const int TITLEBAR_PAD = 2; // padding for text inside the title.
        #endregion [ Constants ]

        #region [ Member Variables ]

        private ETextOrientation _textOrientation = ETextOrientation.Top;
        private ERallatoBackgroundStyle _eStyle = ERallatoBackgroundStyle.PelneroStyle;

        private LinearGradientMode _linearGradientMode = LinearGradientMode.Vertical;
        private Color _titlebarColor = SystemColors.ControlDark;
		private Color _gradientColor1 = Color.FromArgb(209, 209, 209); // lighter, but still grey
		private Color _gradientColor2 = Color.FromName("White");

		/// <summary>
		/// While false, the title area is filled with TitleBarColor. When true, no bar is filled
		/// and the background gradient shows behind the text.
		/// </summary>
		private bool _useBGGradientInTitle = false;
		private System.ComponentModel.IContainer components;

		#endregion [ Member Variables ]

		#region [ Constructor ]

		public RallatoGroupBox()
        {
            
            // Styles must be set before InitializeComponent. It assigns Color.Transparent to
            // BackColor, which a control without SupportsTransparentBackColor rejects with an
            // exception.
            SetStyles( );

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

        }

        private void SetStyles()
        {

            // UserPaint hands all drawing to the overrides below. AllPaintingInWmPaint runs the
            // background pass from the paint message instead of a separate erase, which together
            // with DoubleBuffer lets the layered fill, border and title reach the screen in one
            // step.
            this.SetStyle(ControlStyles.DoubleBuffer            |
                ControlStyles.AllPaintingInWmPaint      |
                ControlStyles.UserPaint, true);

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

        }
        #endregion [ Constructor ]

        #region [ Control Properties ]

        #region [ Appearance properties ]

        [Category("Appearance")]
        [Description("Used to set the text orienation of the group box title.")]
        public ETextOrientation TextOrientation
        {
            get { return _textOrientation; }
            set
            {
                if (_textOrientation != value)
                {
                    _textOrientation = value;
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [Description("Used to determine weither group box has classic windows style or is in the dentrix style.")]
        public ERallatoBackgroundStyle GroupBoxStyle
        {
            get { return _eStyle; }
            set
            {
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
        [Category("Appearance")]
        [Description("Determines the color of the title bar.")]
        public Color TitleBarColor
        {
            get { return _titlebarColor; }
            set
            {
                if (_titlebarColor != value)
                {
                    _titlebarColor = value;
                    Invalidate();
                }
            }
        }
        [Category("Appearance")]
        [Description("First gradient color.")]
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
        [Category("Appearance")]
        [Description("Second gradient color.")]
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
        [Category("Appearance")]
        [Description("Probally doesn't need to exist anymore, setting titlecolor to transparent does the same thing.")]
        public bool UseBackgroundGradientInTitle
        {
            get { return _useBGGradientInTitle; }
            // Unlike the other setters, this one does not invalidate, so a change shows only at
            // the next repaint.
            set { _useBGGradientInTitle = value; }
        }

        #endregion [ Appearance properties ]

        #endregion [ Control Properties ]

        #region [ You Can't See Me Because I'm Overriden ]

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Any style other than WindowsStyle takes the custom path. RallatoForm checks for
            // PelneroStyle instead.
            if (_eStyle != ERallatoBackgroundStyle.WindowsStyle)
            {
                // The outline uses Width - 1 and Height - 1 so its right and bottom edges fall
                // inside the control. Its radius of 5 matches the background fill.
                GraphicsExtender gfx = new GraphicsExtender(pe.Graphics);
                gfx.DrawRoundRectangle(SystemPens.ControlDarkDark, 0, 0, Width - 1, Height - 1, 5);
                DrawGroupBarText(pe.Graphics, gfx);
            }
            else
                base.OnPaint(pe);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The base pass paints the ordinary background first, which with the transparent
            // BackColor shows the parent. The corners left outside the rounded gradient therefore
            // match the parent.
            base.OnPaintBackground(pevent);

            if (_eStyle != ERallatoBackgroundStyle.WindowsStyle)
            {
                GraphicsExtender gfx = new GraphicsExtender(pevent.Graphics);
                // The brush spans the client rectangle, so in Vertical mode GradientColor1 is the
                // top row and GradientColor2 the bottom, whatever the control's height.
                LinearGradientBrush LGB = new LinearGradientBrush( ClientRectangle,
                    GradientColor1,
                    GradientColor2,
                    LinearGradientMode);
                gfx.FillRoundRectangle(LGB,0,0,Width,Height,5);
                LGB.Dispose();
            }
        }

        private void DrawGroupBarText(Graphics graphics, GraphicsExtender ge)
        {
            if (Text.Length == 0) // nothing to draw
                return;
            if (this.Height < 8 || this.Width < 8) // cant draw
                return;
            // Measuring against the whole control size lets long text wrap to the box width, and
            // the bar thickens for the extra lines.
            SizeF boxSize = new SizeF(Width, Height);
            SizeF stringSize;
            PointF textPoint = new PointF();
            StringFormat sf;
            Brush TitleBarBrush = new SolidBrush(TitleBarColor);
            Brush groupTextBrush;
            int boxheight;
            int boxwidth;

            // Any orientation that is neither Left nor Right takes the horizontal path, and within
            // it anything but Bottom is placed at the top.
            if (_textOrientation != ETextOrientation.Left && _textOrientation != ETextOrientation.Right)
            {   // Text is horizontal (top or bottom)
                sf = new StringFormat();

                stringSize = graphics.MeasureString(Text, Font, boxSize, sf);

                boxheight = (int)(stringSize.Height + TITLEBAR_PAD * 2);

                if (_textOrientation == ETextOrientation.Bottom)
                {
                    // The text is centred across and sits TITLEBAR_PAD above the bottom edge. For
                    // a 200 by 100 box and text 60 by 13, textPoint is (70, 85) and the bar spans
                    // Y 83 to 100.
                    textPoint = new PointF((boxSize.Width - stringSize.Width) / 2, boxSize.Height - stringSize.Height - TITLEBAR_PAD);

                    if (!UseBackgroundGradientInTitle)
                        ge.FillRoundRectangle(TitleBarBrush, 1, textPoint.Y - TITLEBAR_PAD, Width - 2, boxheight, 4);
                }
                else
                {
                    // The top bar uses the float text height rather than the truncated boxheight,
                    // so its height is not rounded down.
                    textPoint = new PointF((boxSize.Width - stringSize.Width) / 2, TITLEBAR_PAD);

                    if (!UseBackgroundGradientInTitle)
                        ge.FillRoundRectangle(TitleBarBrush, 1, 1, Width - 2, stringSize.Height + TITLEBAR_PAD * 2, 4);
                }
            }
            else
            {   // Text is vertical (left or right)
                // DirectionVertical turns the text to run down the side, so the measured width is
                // the bar's thickness.
                sf = new StringFormat(StringFormatFlags.DirectionVertical);

                stringSize = graphics.MeasureString(Text, Font, boxSize, sf);

                boxwidth = (int)(stringSize.Width + TITLEBAR_PAD * 2);

                if (_textOrientation == ETextOrientation.Left)
                {

                    textPoint = new PointF(TITLEBAR_PAD, (boxSize.Height - stringSize.Height) / 2);

                    if (!UseBackgroundGradientInTitle)
                        ge.FillRoundRectangle(TitleBarBrush, 1, 1, boxwidth, Height - 2, 4);
                }
                else
                {
                    // For text 15 wide in a 200-wide box, the text starts at X 181 and the bar at
                    // 200 - 19 = 181, so the bar runs to the right edge.
                    textPoint = new PointF(boxSize.Width - stringSize.Width - TITLEBAR_PAD * 2, (boxSize.Height - stringSize.Height) / 2);
                    if (!UseBackgroundGradientInTitle)
                        ge.FillRoundRectangle(TitleBarBrush, boxSize.Width - boxwidth, 1f, (float)boxwidth, (float)(Height - 2), 4f);
                }
            }

            TitleBarBrush.Dispose();

            groupTextBrush = new SolidBrush(ForeColor);

            // Drawing with the same StringFormat used for measuring keeps the text within the size
            // that placed it, whether it is horizontal or vertical.
            graphics.DrawString(Text, Font, groupTextBrush, textPoint, sf);

            groupTextBrush.Dispose();

        }
        #endregion [ You Can't See Me Because I'm Overriden ]

        protected override void OnDragDrop( DragEventArgs e )
        {
            base.OnDragDrop( e );
        }
        #region [ Dispose() ]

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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.BackColor = Color.Transparent;
			this.ResumeLayout(false);
		}

		#endregion [ InitializeComponent() ]
	}
}
