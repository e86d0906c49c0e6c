/*
 * Paints a periodontal chart control that overlays up to five exams on the 32 teeth. Each exam's
 * gingival line gets its own pen, and one mucogingival line plus bleeding, suppuration, furcation
 * and mobility marks are drawn for a single display date. Painting runs in two passes:
 * OnPaintBackground lays down the background, center line, side legend and gingival grid and
 * measures m_TransGingivalLineSize, then OnPaint draws the teeth and PaintPerio traces the data on
 * top using that size. Site values come from the comparison graph's GraphData, with -100 meaning
 * no reading. PaintToBitmap reruns both passes into a bitmap in print mode and restores the
 * control's state afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Rallato.Perio.Engine2D
{
    /// <summary>
    /// Inherits the tooth collection, the transform m_Matrix, the visual preferences VP and the
    /// view flags from Rallato2DPerioTeethBase. The fields here add per-exam visibility, the
    /// comparison source and the offset tables rebuilt by ViewDataChanged.
    /// </summary>
    public class Rallato2DPerioTeethControlForExamComparison : Rallato2DPerioTeethBase
    {
        #region Variables
        /// <summary>
        /// Visibility of exams 1 to 5 in PaintPerioRange; exams 1 and 2 start visible and 3 to 5
        /// hidden. A cleared flag stops only that exam's gingival line; the other exams and the
        /// single-date marks still draw.
        /// </summary>
        protected bool m_ShowData1 = true;
        protected bool m_ShowData2 = true;
        protected bool m_ShowData3 = false;
        protected bool m_ShowData4 = false;
        protected bool m_ShowData5 = false;
        /// <summary>
        /// Gates the mucogingival line drawn per tooth with MGJPen; unlike the exam lines it is
        /// read at DisplayDate only.
        /// </summary>
        protected bool m_ShowMucogingivalJunction = true;
        /// <summary>
        /// Gates the furcation images in the per-site loop of PaintPerioRange.
        /// </summary>
        protected bool m_ShowFurcation = true;
        /// <summary>
        /// Gates the single mobility image drawn per tooth in PaintPerioRange.
        /// </summary>
        protected bool m_ShowMobility = true;

        protected int m_DisplayOptionDateIndex = 0;
        /// <summary>
        /// Date used for every single-exam reading in PaintPerioRange: mucogingival line, bleeding,
        /// suppuration, furcation and mobility. The five exam lines take their dates from
        /// ExamComparisonView.GetDate instead.
        /// </summary>
        protected System.DateTime m_DisplayDate;
        /// <summary>
        /// DrawPocketDepth reads its depths from graphicalPerioData1.
        /// </summary>
        protected Rallato.Perio.Common.IGraphicalPerioData graphicalPerioData1;
        protected Rallato.Perio.Common.IGraphicalPerioData graphicalPerioData2;
        protected Rallato.Perio.Common.IGraphicalPerioData graphicalPerioData3;
        protected Rallato.Perio.Common.IGraphicalPerioData graphicalPerioData4;
        protected Rallato.Perio.Common.IGraphicalPerioData graphicalPerioData5;
        /// <summary>
        /// Source of both the exam dates (ExamComparisonView) and all site readings (GraphData);
        /// set from the constructor's form argument or through MyComparisonGraph.
        /// </summary>
        protected Rallato.Perio.ExamComparison.IComparisonGraph m_ComparisonGraph = null;

        /// <summary>
        /// When true, DrawBackground paints nothing and the target keeps whatever it already holds;
        /// PaintToBitmap sets it for the length of a print render.
        /// </summary>
        protected bool m_ExcludeBackground = false;

        /// <summary>
        /// Offset tables keyed by m_PerioView and rebuilt together in ViewDataChanged.
        /// PaintPerioRange reads m_ptmda in the data view and m_ptma otherwise for the mobility
        /// row, and reads m_ptoa, m_ptboa and m_ptfo per tooth for the line, bleeding and furcation
        /// anchors.
        /// </summary>
        private PerioToothMobilityDataArray m_ptmda;
        private PerioToothOffsetArray m_ptoa;
        private PerioToothBloodOffsetArray m_ptboa;
        private PerioToothMobilityArray m_ptma;
        private PerioToothFurcationOffsetArray m_ptfo;
        #endregion
        #region Constructor

        /// <summary>
        /// The form argument is cast to ComparisonGraph, so any other IPerioChartForm
        /// implementation throws an InvalidCastException here, while a null form stays null. The
        /// ViewDataChanged handler is attached before Init because Init raises OnViewDataChanged,
        /// and that call is what first builds the offset tables.
        /// </summary>
        public Rallato2DPerioTeethControlForExamComparison(bool aDataView, Rallato.Perio.Common.IPerioChartForm perioChartForm)
        {
            InitializeComponent();

            m_ComparisonGraph = (Rallato.Perio.ExamComparison.ComparisonGraph)perioChartForm;

            OnViewDataChanged += new ViewDataChangedEventHandler(ViewDataChanged);

            Init(aDataView);
        }
        #endregion
        #region Initialize

        #region PerioView Properites
        /// <summary>
        /// Prepares the control for one view kind. It picks the gingival step, forces the
        /// ExamComparison flavor, rebuilds the offset tables, turns on double-buffered user
        /// painting, and loads the tooth and implant images for the chosen tooth set.
        /// </summary>
        protected override void Init(bool aDataView)
        {
            m_DataView = aDataView;

            if (m_DataView)
                this.m_GingivalLineSize = 14;
            else
                m_GingivalLineSize = 21;

            // PaintPerio draws data only for the ExamComparison flavor, so Graphical1 is switched
            // over here; any other flavor is left as it is.
            if (m_PerioView == Rallato.Perio.Common.EPerioViewFlavor.Graphical1)
                m_PerioView = Rallato.Perio.Common.EPerioViewFlavor.ExamComparison;

            // Rebuilds the offset tables for the flavor just settled. This must come after the
            // flavor switch, because the tables are built from m_PerioView.
            if (this.OnViewDataChanged != null)
                this.OnViewDataChanged();

            // UserPaint together with AllPaintingInWmPaint and DoubleBuffer makes
            // OnPaintBackground and OnPaint draw into one off-screen buffer, so the two passes
            // appear at once without flicker.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                System.Windows.Forms.ControlStyles.DoubleBuffer, true);

            // A3 is the fallback tooth set whenever the comparison view or the preferences are not
            // yet available.
            Rallato.Perio.Common.EToothSets aToothSet = Rallato.Perio.Common.EToothSets.A3;

            if (m_ComparisonGraph != null && m_ComparisonGraph.ExamComparisonView != null && VP != null)
            {
                aToothSet = VP.ToothStyle;
            }
            this.m_CurrentToothSet = aToothSet;
            m_ImplantImages = new System.Collections.ArrayList();
            InitTeeth();
            SetTeethImageSet(aToothSet);
            SetImplantImages();

            //Assign Tooth Visual Preferences
            for (short idx = 0; idx < 32; idx++) // 0 -> 31
            {
                // Hands VP to each of the 32 teeth built by InitTeeth, so m_ToothCollection must
                // hold at least 32 entries by this point.
                if (m_ComparisonGraph != null && m_ComparisonGraph.ExamComparisonView != null && m_ComparisonGraph.ExamComparisonView.VisualPreferenceData != null)
                    m_ToothCollection[idx].ToothVisualPreferences = this.VP;
            }
        }
        #endregion

        #region CreateControl
        /// <summary>
        /// Resizing routes to Teeth2DControl_Resize, and the temporary Size changes made by
        /// PaintToBitmap raise it too.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // Rallato2DTeethControl
            //
            this.BackColor = SystemColors.Control;
            this.Name = "Rallato2DTeethControl";
            this.Resize += new System.EventHandler(this.Teeth2DControl_Resize);
        }
        #endregion
        #region Receive/Fire Events

        /// <summary>
        /// Rebuilds every view-dependent table from m_PerioView. It runs from Init and whenever the
        /// base raises OnViewDataChanged; painting before it has run would find m_ptoa and the
        /// other tables unset.
        /// </summary>
        protected override void ViewDataChanged()
        {
            if (m_DataView)
                this.m_GingivalLineSize = 14;
            else
                m_GingivalLineSize = 21;

            m_ptmda = new PerioToothMobilityDataArray(m_PerioView);
            // m_pdbf and m_bsf live in the base class; m_bsf supplies the furcation and mobility
            // image scales that PaintPerioRange uses.
            m_pdbf = new PerioDataBorderFactor(m_PerioView);
            // This assignment overrides the choice made above, so m_GingivalLineSize is 21 on exit
            // in either view; PaintBackground and DrawGingivalLines read it as the grid step.
            this.m_GingivalLineSize = 21;

            m_ptoa = new PerioToothOffsetArray(m_PerioView);
            m_ptboa = new PerioToothBloodOffsetArray(m_PerioView);
            m_ptma = new PerioToothMobilityArray(m_PerioView);
            m_ptfo = new PerioToothFurcationOffsetArray(m_PerioView);
            m_bsf = new BitmapSizeFactors(m_PerioView);
        }

        #endregion
        #endregion
        #region Public Methods
        /// <summary>
        /// Renders the chart into a new 300 dpi bitmap of newWidth by newHeight and returns it; the
        /// caller owns the bitmap and must dispose it. m_VirtualClientSize keeps the new size
        /// afterwards, because PaintToBitmap restores the value it finds on entry, which is already
        /// the new size.
        /// </summary>
        public Bitmap CloneCurrentView(bool excludeBackground, int newWidth, int newHeight)
        {
            Bitmap aBmp = null;
            this.m_VirtualClientSize.Height = newHeight;
            this.m_VirtualClientSize.Width = newWidth;
            // The finally block below resets this to false, so the flag never outlives the call,
            // even when rendering throws.
            this.m_ExcludeBackground = excludeBackground;
            try
            {
                aBmp = new Bitmap(newWidth, newHeight);
                // Only the DPI metadata changes; the pixel size stays newWidth by newHeight.
                aBmp.SetResolution(300, 300);

                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(aBmp);
                try
                {
                    if (excludeBackground)
                    {
                        SolidBrush PaintBrush = new SolidBrush(System.Drawing.Color.White);
                        try
                        {
                            RectangleF FillRect = new RectangleF(0, 0, this.Width, this.Height);
                            g.FillRectangle(PaintBrush, FillRect);
                        }
                        finally
                        {
                            PaintBrush.Dispose();
                        }
                    }

                    // PaintToBitmap opens its own Graphics on aBmp; g here is used only for the
                    // white fill.
                    this.PaintToBitmap(aBmp);
                }
                finally
                {
                    g.Dispose();
                }
            }
            finally
            {
                this.m_ExcludeBackground = false;
            }

            return aBmp;
        }
        #endregion
        #region Properties
        #region Public Properties
        /// <summary>
        /// Setters in this region only store the value and none of them repaints, so the caller
        /// must invalidate the control to see a change.
        /// </summary>
        public bool ShowData1
        {
            get
            {
                return m_ShowData1;
            }
            set
            {
                m_ShowData1 = value;
            }
        }
        public bool ShowData2
        {
            get
            {
                return m_ShowData2;
            }
            set
            {
                m_ShowData2 = value;
            }
        }
        public bool ShowData3
        {
            get
            {
                return m_ShowData3;
            }
            set
            {
                m_ShowData3 = value;
            }
        }
        public bool ShowData4
        {
            get
            {
                return m_ShowData4;
            }
            set
            {
                m_ShowData4 = value;
            }
        }
        public bool ShowData5
        {
            get
            {
                return m_ShowData5;
            }
            set
            {
                m_ShowData5 = value;
            }
        }
        public bool ShowMucogingivalJunction
        {
            get
            {
                return m_ShowMucogingivalJunction;
            }
            set
            {
                m_ShowMucogingivalJunction = value;
            }
        }
        /// <summary>
        /// m_ShowBleeding, m_ShowSuppuration and m_ShowProbeDepth are base-class fields that these
        /// properties expose.
        /// </summary>
        public bool ShowBleeding
        {
            get { return m_ShowBleeding; }
            set { m_ShowBleeding = value; }
        }
        public bool ShowSuppuration
        {
            get { return m_ShowSuppuration; }
            set { m_ShowSuppuration = value; }
        }
        public bool ShowFurcation
        {
            get { return m_ShowFurcation; }
            set { m_ShowFurcation = value; }
        }
        public bool ShowMobility
        {
            get { return m_ShowMobility; }
            set { m_ShowMobility = value; }
        }
        public bool ShowProbeDepth
        {
            get { return m_ShowProbeDepth; }
            set { m_ShowProbeDepth = value; }
        }
        public int DisplayOptionDateIndex
        {
            get { return m_DisplayOptionDateIndex; }
            set { m_DisplayOptionDateIndex = value; }
        }
        public System.DateTime DisplayDate
        {
            get { return m_DisplayDate; }
            set { m_DisplayDate = value; }
        }
        /// <summary>
        /// Swapping the graph does not rerun Init, so the tooth set and per-tooth preferences
        /// chosen at construction stay as they were.
        /// </summary>
        public Rallato.Perio.ExamComparison.IComparisonGraph MyComparisonGraph
        {
            get
            {
                return m_ComparisonGraph;
            }
            set
            {
                m_ComparisonGraph = value;
            }
        }

        #endregion
        #endregion

        #region Draw/Paint
        /// <summary>
        /// Fills the client area with either a vertical gradient or two flat bands in the
        /// preference colors, unless m_ExcludeBackground is set. pnt is transformed in place, so
        /// the caller's array holds pixel coordinates on return.
        /// </summary>
        private void DrawBackground(System.Drawing.Graphics WindowGraphics, System.Drawing.PointF[] pnt)
        {
            Rallato.Perio.Common.IVisualPreferences aVP = this.VP;

            // Print rendering sets m_ExcludeBackground, so nothing below runs in print mode.
            if (!this.m_ExcludeBackground)
            {
                if (VP.GradientOnBackground)
                {
                    LinearGradientBrush FillBrush = null;
                    try
                    {
                        System.Drawing.Rectangle FillRect = new Rectangle(this.ClientRectangle.Location, this.ClientRectangle.Size);
                        // PaintBackground passes two points at the model origin, so after this
                        // transform pnt[0].Y is the pixel row of the center line.
                        base.m_Matrix.TransformPoints(pnt);
                        // The brush rectangle spans from the client top to the center row, one row
                        // included. Example: top 0 and center row 200 give a rectangle 201 pixels
                        // tall. For Lower, with bottom 400 and center 200, the height is again 201
                        // and Y becomes -1.
                        if (m_HorizontalStyle != Rallato.Perio.Engine2D.ControlHorizontalStyle.Lower)
                        {
                            FillRect.Height = ((int)pnt[0].Y) - FillRect.Top + 1;
                            FillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(FillRect, aVP.GetColor(Rallato.Perio.Common.ColorPreference.BackGround_Top),
                                aVP.GetColor(Rallato.Perio.Common.ColorPreference.Background_Middle), LinearGradientMode.Vertical);
                        }
                        else
                        {
                            FillRect.Height = FillRect.Bottom - ((int)pnt[0].Y) + 1;
                            FillRect.Y = ((int)pnt[0].Y) - FillRect.Height;
                            FillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(FillRect, aVP.GetColor(Rallato.Perio.Common.ColorPreference.BackGround_Top),
                                aVP.GetColor(Rallato.Perio.Common.ColorPreference.Background_Middle), LinearGradientMode.Vertical);
                        }
                        // TileFlipXY repeats the gradient mirrored beyond the brush rectangle.
                        // Example: with a brush over rows 0 to 200 fading from the top color to
                        // the middle color, rows 201 to 401 fade from the middle color back to the
                        // top color.
                        FillBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
                        
                        WindowGraphics.FillRectangle(FillBrush, this.ClientRectangle);
                    }
                    finally
                    {
                        if (FillBrush != null)
                            FillBrush.Dispose();
                    }
                }
                else
                {
                    RectangleF FillRect = new RectangleF(this.ClientRectangle.Location, this.ClientRectangle.Size);

                    // Without a gradient, the whole area takes the top color first, and then the
                    // band between model rows -720 and 690 takes the middle color.
                    SolidBrush aBrush = new SolidBrush(aVP.GetColor(Rallato.Perio.Common.ColorPreference.BackGround_Top));
                    try
                    {
                        WindowGraphics.FillRectangle(aBrush, this.ClientRectangle);

                        aBrush.Color = aVP.GetColor(Rallato.Perio.Common.ColorPreference.Background_Middle);

                        // Only the Y values are set; X stays as the caller left it, and the band's
                        // X comes from the client rectangle.
                        pnt[0].Y = -720;
                        pnt[1].Y = 690;
                        base.m_Matrix.TransformPoints(pnt);

                        FillRect.Y = pnt[0].Y;
                        FillRect.Height = pnt[1].Y - pnt[0].Y;
                        WindowGraphics.FillRectangle(aBrush, FillRect);
                    }
                    finally
                    {
                        aBrush.Dispose();
                    }

                }
            }
        }
        /// <summary>
        /// Draws the horizontal center line at the row of the caller's model points, spanning 20%
        /// to 80% of the client width. On screen it adds short gradient fades from the background
        /// toward black on each side; in print mode it adds a heavier line across 5% to 95% of the
        /// clip width instead.
        /// </summary>
        private void DrawCenterLine(Graphics WindowGraphics, PointF[] pnt)
        {
            System.Drawing.RectangleF FillRect;
            float Width;
            System.Drawing.Pen aPen = new Pen(Color.Black, 1.5f);
            LinearGradientBrush FillBrush;
            Rallato.Perio.Common.IVisualPreferences aVP = this.VP;
            
            // Transforms the caller's model points; only their Y is kept, since X is replaced by
            // fractions of the width below.
            m_Matrix.TransformPoints(pnt);
            
            // Example: a 1000-pixel-wide client gives a line from x 200 to 800, a left fade over
            // 50 to 200 and a right fade over 800 to 950.
            Width = this.ClientRectangle.Width - this.ClientRectangle.Left;
            pnt[0].X = Width * 0.2f;
            pnt[1].X = Width * 0.8f;

            WindowGraphics.DrawLine(aPen, pnt[0], pnt[1]);

            FillRect = new System.Drawing.RectangleF();
            FillRect.X = Width * 0.05f;
            FillRect.Width = Width * 0.15f;
            FillRect.Y = pnt[1].Y;
            // The rectangle is one pixel tall, so each fade is a thin extension of the line on its
            // own row.
            FillRect.Height = 1;

            if (!this.m_VirtualDraw)
            {
                FillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(FillRect, aVP.GetColor(Rallato.Perio.Common.ColorPreference.Background_Middle), System.Drawing.Color.Black, LinearGradientMode.Horizontal);
                try
                {
                    WindowGraphics.FillRectangle(FillBrush, FillRect);
                    FillRect.X = Width * 0.8f;
                    // The first brush is disposed before the second one replaces it, and the
                    // finally block disposes only the second.
                    FillBrush.Dispose();
                    FillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(FillRect, System.Drawing.Color.Black, aVP.GetColor(Rallato.Perio.Common.ColorPreference.Background_Middle), LinearGradientMode.Horizontal);
                    WindowGraphics.FillRectangle(FillBrush, FillRect);
                }
                finally
                {
                    FillBrush.Dispose();
                }
            }
            else
            {
                // Print mode keeps the 1.5-pixel line drawn above and adds a 2-pixel black line
                // from 5% to 95% of the clip width, for example 50 to 950 on a 1000-pixel bitmap.
                System.Drawing.Pen aPaper = new Pen(Brushes.Black, 2);
                try
                {
                    Width = WindowGraphics.VisibleClipBounds.Width;

                    pnt[0].X = Width * 0.05f;
                    pnt[1].X = Width * 0.95f;

                    WindowGraphics.DrawLine(aPaper, pnt[0], pnt[1]);
                }
                finally
                {
                    aPaper.Dispose();
                }

            }
        }
        /// <summary>
        /// Writes the R and L side markers on the center line's row at the two edges. In the chart
        /// view only, it then writes LINGUAL next to the center line and FACIAL at the outer rows,
        /// on both edges. Text is black in print mode and the medium foreground color on screen.
        /// </summary>
        private void DrawLegend(Graphics WindowGraphics, PointF[] pnt)
        {
            Rallato.Perio.Common.IVisualPreferences aVP = this.VP;
            float aFontSize;
            System.Drawing.Font Fnt;

            // The side-marker size is a quarter of the tooth window width, clamped to 1 to 15
            // points; for example, width 48 gives 12 and width 80 gives 15.
            aFontSize = this.m_ToothWindowSize.Width / 4;
            if (aFontSize < 1)
                aFontSize = 1;
            else if (aFontSize > 15)
                aFontSize = 15;

            SolidBrush aBrush = new SolidBrush(m_VirtualDraw ? Color.Black : aVP.GetColor(Rallato.Perio.Common.ColorPreference.ForeGround_Medium));
            try
            {
                // Right-Left side markers
                Fnt = new Font("Arial", aFontSize, System.Drawing.FontStyle.Bold);
                try
                {
                    StringFormat aStrFmt = new StringFormat();
                    try
                    {
                        // On screen the markers sit on the client edges. In print mode the
                        // caller's X values (0 and the virtual width minus one) are kept. Y is
                        // still the center line row left by DrawCenterLine.
                        if (!this.m_VirtualDraw)
                        {
                            pnt[0].X = this.ClientRectangle.Left;
                            pnt[1].X = this.ClientRectangle.Right;
                        }
                        aStrFmt.Alignment = StringAlignment.Near;
                        aStrFmt.LineAlignment = StringAlignment.Center;
                        // Graphical3 and Graphical4 omit the R marker, and Graphical2 and
                        // Graphical5 omit the L marker; Init switches only Graphical1 to
                        // ExamComparison, so these flavors reach here unchanged.
                        if (m_PerioView != Rallato.Perio.Common.EPerioViewFlavor.Graphical4 && m_PerioView != Rallato.Perio.Common.EPerioViewFlavor.Graphical3)
                        {
                            WindowGraphics.DrawString("R", Fnt, aBrush, pnt[0], aStrFmt);
                        }
                        // The right-to-left direction makes Near alignment anchor the L at its
                        // right edge, which keeps it inside the right border.
                        aStrFmt.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                        if (m_PerioView != Rallato.Perio.Common.EPerioViewFlavor.Graphical5 && m_PerioView != Rallato.Perio.Common.EPerioViewFlavor.Graphical2)
                        {
                            WindowGraphics.DrawString("L", Fnt, aBrush, pnt[1], aStrFmt);
                        }
                    }
                    finally
                    {
                        aStrFmt.Dispose();
                    }
                }
                finally
                {
                    Fnt.Dispose();
                }

                // Lingual-Facial
                aFontSize = (this.m_ToothWindowSize.Width / 10);
                if (aFontSize < 1)
                    aFontSize = 1;
                else if (!this.m_VirtualDraw && aFontSize > 12)
                    aFontSize = 12;
                else if (this.m_VirtualDraw && aFontSize > 6)
                    aFontSize = 6;

                Fnt = new Font("Arial", aFontSize, System.Drawing.FontStyle.Bold);
                try
                {
                    // Model rows -100 and 100 lie just above and below the center line, so LINGUAL
                    // is written on both sides of it; the X of -2400 is replaced after the
                    // transform.
                    pnt[0].X = -2400;
                    pnt[0].Y = -100f;
                    pnt[1].X = -2400;
                    pnt[1].Y = 100f;

                    m_Matrix.TransformPoints(pnt);

                    if (m_VirtualDraw)
                    {
                        pnt[0].X = 0;
                        pnt[1].X = pnt[0].X;
                    }
                    else
                    {
                        pnt[0].X = this.ClientRectangle.Left;
                        pnt[1].X = pnt[0].X;
                    }

                    StringFormat aStrFmt = new StringFormat();
                    try
                    {
                        // Only the chart view draws the lingual and facial labels; the data view
                        // shows none.
                        if (!this.m_DataView)
                        {
                            aStrFmt.Alignment = StringAlignment.Near;
                            aStrFmt.LineAlignment = StringAlignment.Center;
                            WindowGraphics.DrawString("LINGUAL", Fnt, aBrush, pnt[0], aStrFmt);
                            WindowGraphics.DrawString("LINGUAL", Fnt, aBrush, pnt[1], aStrFmt);

                            aStrFmt.Alignment = StringAlignment.Far;

                            if (m_VirtualDraw)
                            {
                                // Far alignment right-aligns the text at the last pixel column of
                                // the print bitmap, or at the client's right edge on screen.
                                pnt[0].X = this.m_VirtualClientSize.Width - 1;
                                pnt[1].X = pnt[0].X;
                            }
                            else
                            {
                                pnt[0].X = this.ClientRectangle.Right;
                                pnt[1].X = pnt[0].X;
                            }

                            WindowGraphics.DrawString("LINGUAL", Fnt, aBrush, pnt[0], aStrFmt);
                            WindowGraphics.DrawString("LINGUAL", Fnt, aBrush, pnt[1], aStrFmt);
                        }

                        // Model rows -1250 and 1250 are the outer rows of the chart, so FACIAL is
                        // written near the top and the bottom on both edges.
                        pnt[0].X = -2400;
                        pnt[0].Y = -1250;
                        pnt[1].X = 2400;
                        pnt[1].Y = 1250;

                        m_Matrix.TransformPoints(pnt);

                        if (m_VirtualDraw)
                        {
                            pnt[0].X = 0;
                            pnt[1].X = pnt[0].X;
                        }
                        else
                        {
                            pnt[0].X = this.ClientRectangle.Left;
                            pnt[1].X = pnt[0].X;
                        }

                        if (!this.m_DataView)
                        {
                            aStrFmt.Alignment = StringAlignment.Near;
                            WindowGraphics.DrawString("FACIAL", Fnt, aBrush, pnt[0], aStrFmt);
                            WindowGraphics.DrawString("FACIAL", Fnt, aBrush, pnt[1], aStrFmt);

                            aStrFmt.Alignment = StringAlignment.Far;

                            if (m_VirtualDraw)
                            {
                                pnt[0].X = this.m_VirtualClientSize.Width - 1;
                                pnt[1].X = pnt[0].X;
                            }
                            else
                            {
                                pnt[0].X = this.ClientRectangle.Right;
                                pnt[1].X = pnt[0].X;
                            }

                            WindowGraphics.DrawString("FACIAL", Fnt, aBrush, pnt[0], aStrFmt);
                            WindowGraphics.DrawString("FACIAL", Fnt, aBrush, pnt[1], aStrFmt);
                        }

                    }
                    finally
                    {
                        aStrFmt.Dispose();
                    }
                }
                finally
                {
                    Fnt.Dispose();
                }
            }
            finally
            {
                aBrush.Dispose();
            }
        }
        /// <summary>
        /// Draws a ladder of horizontal grid rungs, each reflected across the chart's quarters,
        /// that fade out after the fourth rung. Screen rungs use the exam comparison gingiva color
        /// at 1.5 pixels; print rungs are black at 2 pixels.
        /// </summary>
        private void DrawGingivalLines(System.Drawing.Graphics WindowGraphics, PointF[] pnt)
        {
            Rallato.Perio.Common.IVisualPreferences aVP = this.VP;

            int aYCoord;
            Color c;
            Color color2;
            Color color3;
            Color color4;

            // The data view starts lower, at model row 1022, and the chart view at 910. Rungs are
            // drawn while the row stays below 1225, stepping by twice m_GingivalLineSize.
            if (m_DataView)
            {
                aYCoord = 1022;
            }
            else
            {
                aYCoord = 910;
            }
            int num3 = 1;
            // Example with a step of 21: rows 910, 952, 994, 1036, 1078, 1120, 1162 and 1204 give
            // eight rungs, since 1246 ends the loop. The data view gets 1022, 1064, 1106, 1148 and
            // 1190, five rungs.
            while (aYCoord < 1225)
            {
                System.Drawing.Pen aPen = default(Pen);

                if (!this.m_VirtualDraw)
                {
                    // Rungs 1 to 4 use the full color, and rungs 5 to 8 drop alpha to 178, 140, 99
                    // and 68. A ninth rung, possible only with a smaller step, would fall to
                    // default and be opaque again.
                    switch (num3)
                    {
                        default:
                            c = aVP.ExamComparisonPrefs.EC_GingivaLinesColor;
                            aPen = new Pen(c, 1.5f);
                            break;
                        case 5:
                            c = aVP.ExamComparisonPrefs.EC_GingivaLinesColor;
                            aPen = new Pen(System.Drawing.Color.FromArgb(178, c.R, c.G, c.B), 1.5f);
                            break;
                        case 6:
                            color2 = aVP.ExamComparisonPrefs.EC_GingivaLinesColor;
                            aPen = new Pen(System.Drawing.Color.FromArgb(140, color2.R, color2.G, color2.B), 1.5f);
                            break;
                        case 7:
                            color3 = aVP.ExamComparisonPrefs.EC_GingivaLinesColor;
                            aPen = new Pen(System.Drawing.Color.FromArgb(99, color3.R, color3.G, color3.B), 1.5f);
                            break;
                        case 8:
                            color4 = aVP.ExamComparisonPrefs.EC_GingivaLinesColor;
                            aPen = new Pen(System.Drawing.Color.FromArgb(68, color4.R, color4.G, color4.B), 1.5f);
                            break;
                    }
                }
                else
                {
                    aPen = new Pen(System.Drawing.Color.Black, 2);
                }

                // For any style except the enum's zero value, a rung is drawn at row aYCoord and
                // at its reflection 1350 - aYCoord; for example, 910 gives rows 910 and 440.
                if (m_HorizontalStyle != default(Rallato.Perio.Engine2D.ControlHorizontalStyle))
                {
                    pnt[0].X = -2400;
                    pnt[0].Y = aYCoord;
                    pnt[1].X = -2400;
                    pnt[1].Y = aYCoord;

                    // Only the transformed Y is used; each rung spans the full width of the
                    // visible clip.
                    m_Matrix.TransformPoints(pnt);
                    pnt[0].X = WindowGraphics.VisibleClipBounds.Left;
                    pnt[1].X = WindowGraphics.VisibleClipBounds.Right;

                    WindowGraphics.DrawLine(aPen, pnt[0], pnt[1]);

                    pnt[0].X = -2400;
                    pnt[0].Y = (-aYCoord + 1350);
                    pnt[1].X = -2400;
                    pnt[1].Y = (-aYCoord + 1350);

                    m_Matrix.TransformPoints(pnt);
                    pnt[0].X = WindowGraphics.VisibleClipBounds.Left;
                    pnt[1].X = WindowGraphics.VisibleClipBounds.Right;

                    WindowGraphics.DrawLine(aPen, pnt[0], pnt[1]);
                }
                // For any style except Lower, the negated rows -aYCoord and aYCoord - 1350 are
                // drawn; for example, 910 gives -910 and -440. A style that passes both tests gets
                // all four rungs.
                if (m_HorizontalStyle != Rallato.Perio.Engine2D.ControlHorizontalStyle.Lower)
                {
                    pnt[0].X = -2400;
                    pnt[0].Y = -aYCoord;
                    pnt[1].X = -2400;
                    pnt[1].Y = -aYCoord;

                    m_Matrix.TransformPoints(pnt);
                    pnt[0].X = WindowGraphics.VisibleClipBounds.Left;
                    pnt[1].X = WindowGraphics.VisibleClipBounds.Right;

                    WindowGraphics.DrawLine(aPen, pnt[0], pnt[1]);

                    pnt[0].X = -2400;
                    pnt[0].Y = (aYCoord - 1350);
                    pnt[1].X = -2400;
                    pnt[1].Y = (aYCoord - 1350);

                    m_Matrix.TransformPoints(pnt);
                    pnt[0].X = WindowGraphics.VisibleClipBounds.Left;
                    pnt[1].X = WindowGraphics.VisibleClipBounds.Right;

                    WindowGraphics.DrawLine(aPen, pnt[0], pnt[1]);
                }
                aPen.Dispose();
                // The step is in model units, so its spacing in pixels follows m_Matrix.
                aYCoord += this.m_GingivalLineSize * 2;
                num3++;
            }
        }
        /// <summary>
        /// Runs the background pass in a fixed order that shares one two-point array: background,
        /// center line, legend, then the gingival step measurement and the grid. Each helper
        /// transforms the array in place, so every stage rewrites both points before using them.
        /// Any exception is caught and dropped, which leaves the pass partly drawn.
        /// </summary>
        private void PaintBackground(Graphics WindowGraphics)
        {
            System.Drawing.PointF[] aPt = new System.Drawing.PointF[2];
            aPt[0] = new System.Drawing.PointF();
            aPt[1] = new System.Drawing.PointF();

            try
            {
                DrawBackground(WindowGraphics, aPt);
                // Model x values of -1440 and 1440 on row 0; DrawCenterLine keeps only the
                // transformed row.
                aPt[0].X = -1440;
                aPt[0].Y = 0;
                aPt[1].X = 1440;
                aPt[1].Y = 0;

                DrawCenterLine(WindowGraphics, aPt);

                // The legend's X anchors are the bitmap's outer columns in print mode and the clip
                // edges on screen.
                if (m_VirtualDraw)
                {
                    aPt[0].X = 0;
                    aPt[1].X = m_VirtualClientSize.Width - 1;
                }
                else
                {
                    aPt[0].X = WindowGraphics.VisibleClipBounds.Left;
                    aPt[1].X = WindowGraphics.VisibleClipBounds.Right;
                }

                if (this.VP.ShowLeftRightLegend)
                {
                    DrawLegend(WindowGraphics, aPt);
                }
                // Measures one gingival step in pixels by transforming two points that are
                // m_GingivalLineSize model units apart. Example: if m_Matrix scales Y by 0.3, a
                // step of 21 gives 6.3 pixels.
                aPt[0].X = -2400;
                aPt[1].X = -2400;
                aPt[0].Y = 910;
                aPt[1].Y = 910 + m_GingivalLineSize;
                m_Matrix.TransformPoints(aPt);

                // Stored for the later OnPaint pass, where DrawFacialLine and DrawPocketDepth
                // multiply readings by it, so the background pass must run before any data is
                // traced. If an earlier stage throws, this keeps the previous paint's value.
                m_TransGingivalLineSize = aPt[1].Y - aPt[0].Y;

                if (this.VP.ShowGingivaLines)
                {
                    DrawGingivalLines(WindowGraphics, aPt);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Replaces the default background erase with the full background pass.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            PaintBackground(pevent.Graphics);
        }

        /// <summary>
        /// Traces one tooth's facial part of a gingival line through its three sites: left, center
        /// and right. Each site is shifted from the tooth's offset point by the sum of its two
        /// readings times the pixel step. lastPoint and haveLastPoint carry the end of this part to
        /// the next tooth, so the line runs on across the row. A reading of -100 means none.
        /// </summary>
        private void DrawFacialLine(bool atStart, bool atEnd, ref PointF lastPoint,
                                    ref PerioTooth2D tooth, float xTrans,
                                    ref PerioToothOffset pto, ref PointF[] pnt, ref Pen linePen,
                                    int left, int center, int right, System.Drawing.Graphics WindowGraphics, bool negative, bool drawProbeDepth,
                                    int toothNumber, int mjLeft, int mjCenter, int mjRight, bool inputCheck, ref bool haveLastPoint, System.Drawing.SolidBrush pocketDepthSB, System.Drawing.SolidBrush redLimitSB)
        {
            // Half the width of a pocket-depth bar; for example, a scale of 0.25 gives 2.5 pixels
            // on each side.
            float pocketDepthOffset = 10f * xTrans;
            
            // Without inputCheck, a missing reading is treated as 0, so the line still passes the
            // site at the tooth's base offset.
            if (left == -100 && !inputCheck)
            {
                mjLeft = 0;
                left = 0;
            }
            if (center == -100 && !inputCheck)
            {
                center = 0;
                mjCenter = 0;
            }

            if (right == -100 && !inputCheck)
            {
                right = 0;
                mjRight = 0;
            }

            // The negative flag flips the direction of the shift, so the same readings go one way
            // on one row and the other way on the other. -100 is left as it is so that the checks
            // below still see it. Example: left 2 and mjLeft 1 with a 6-pixel step shift the left
            // site 18 pixels, or -18 when negative.
            if (negative)
            {
                if (left != -100)
                {
                    left = -left;
                    mjLeft = -mjLeft;
                }
                if (center != -100)
                {
                    center = -center;
                    mjCenter = -mjCenter;
                }
                if (right != -100)
                {
                    right = -right;
                    mjRight = -mjRight;
                }
            }

            // The start point continues from the previous tooth's end when one was kept.
            // Otherwise, and always for the first tooth in the range, it is the tooth's left edge
            // at the distobuccal offset height.
            if (!atStart)
            {
                if (haveLastPoint)
                {
                    pnt[0].X = lastPoint.X;
                    pnt[0].Y = lastPoint.Y;
                }
                else
                {
                    pnt[0].X = tooth.Left;
                    pnt[0].Y = tooth.Top + xTrans * pto.GetYValue(Rallato.Perio.Common.SiteLocationDentistPOV.DistoBuccal, VP.TeethPointSameDirection) + (left + mjLeft) * this.m_TransGingivalLineSize;
                }
            }
            else
            {
                pnt[0].X = tooth.Left;
                pnt[0].Y = tooth.Top + xTrans * pto.GetYValue(Rallato.Perio.Common.SiteLocationDentistPOV.DistoBuccal, VP.TeethPointSameDirection) + (left + mjLeft) * this.m_TransGingivalLineSize;
            }
            // The left site is pto's facial-left point scaled by xTrans and shifted by the
            // combined reading.
            pnt[1].X = tooth.Left + xTrans * pto.FacialLeftX;
            pnt[1].Y = tooth.Top + xTrans * pto.FacialLeftY + (left + mjLeft) * this.m_TransGingivalLineSize;

            // With inputCheck, a segment is drawn only when both of its ends have readings;
            // without it, every segment is drawn.
            if ((inputCheck && left != -100) || !inputCheck)
            {
                WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
            }

            // For a site with no reading, the bar is anchored at the offset point shifted by the
            // second reading alone.
            if (drawProbeDepth)
            {
                if (left != -100)
                {
                    DrawPocketDepth(WindowGraphics, toothNumber, Rallato.Perio.Common.SiteLocationDentistPOV.DistoBuccal, pnt[1].X, pnt[1].Y, pocketDepthOffset, negative, pocketDepthSB, redLimitSB);
                }
                else
                {
                    pnt[1].Y = tooth.Top + xTrans * pto.FacialLeftY + mjLeft * this.m_TransGingivalLineSize;
                    DrawPocketDepth(WindowGraphics, toothNumber, Rallato.Perio.Common.SiteLocationDentistPOV.DistoBuccal, pnt[1].X, pnt[1].Y, pocketDepthOffset, negative, pocketDepthSB, redLimitSB);
                }
            }

            // Each segment starts where the previous one ended.
            pnt[0].X = pnt[1].X;
            pnt[0].Y = pnt[1].Y;
            pnt[1].X = tooth.Left + xTrans * pto.FacialCenterX;
            pnt[1].Y = tooth.Top + xTrans * pto.FacialCenterY + (center + mjCenter) * this.m_TransGingivalLineSize;

            if ((inputCheck && left != -100 && center != -100) || !inputCheck)
            {
                WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
            }

            if (drawProbeDepth)
            {
                if (center != -100)
                {
                    DrawPocketDepth(WindowGraphics, toothNumber, Rallato.Perio.Common.SiteLocationDentistPOV.Buccal, pnt[1].X, pnt[1].Y, pocketDepthOffset, negative, pocketDepthSB, redLimitSB);
                }
                else
                {
                    pnt[1].Y = tooth.Top + xTrans * pto.FacialCenterY + mjCenter * this.m_TransGingivalLineSize;
                    DrawPocketDepth(WindowGraphics, toothNumber, Rallato.Perio.Common.SiteLocationDentistPOV.Buccal, pnt[1].X, pnt[1].Y, pocketDepthOffset, negative, pocketDepthSB, redLimitSB);
                }
            }

            pnt[0].X = pnt[1].X;
            pnt[0].Y = pnt[1].Y;
            pnt[1].X = tooth.Left + xTrans * pto.FacialRightX;
            pnt[1].Y = tooth.Top + xTrans * pto.FacialRightY + (right + mjRight) * this.m_TransGingivalLineSize;

            // With inputCheck, the end point is kept for the next tooth whenever the right site
            // has a reading, whether or not this segment was drawn. With no right reading, the
            // next tooth starts fresh from its own left edge.
            if ((inputCheck && center != -100 && right != -100) || !inputCheck)
            {
                lastPoint.X = pnt[1].X;
                lastPoint.Y = pnt[1].Y;
                haveLastPoint = true;
                WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
            }
            else if (right != -100)
            {
                lastPoint.X = pnt[1].X;
                lastPoint.Y = pnt[1].Y;
                haveLastPoint = true;
            }
            else
            {
                haveLastPoint = false;
            }

            if (drawProbeDepth)
            {
                if (right != -100)
                {
                    DrawPocketDepth(WindowGraphics, toothNumber, Rallato.Perio.Common.SiteLocationDentistPOV.MesioBuccal, pnt[1].X, pnt[1].Y, pocketDepthOffset, negative, pocketDepthSB, redLimitSB);
                }
                else
                {
                    pnt[1].Y = tooth.Top + xTrans * pto.FacialRightY + mjRight * this.m_TransGingivalLineSize;
                    DrawPocketDepth(WindowGraphics, toothNumber, Rallato.Perio.Common.SiteLocationDentistPOV.MesioBuccal, pnt[1].X, pnt[1].Y, pocketDepthOffset, negative, pocketDepthSB, redLimitSB);
                }
            }

            // On the last tooth of the range, the line is closed with a horizontal run to the
            // tooth's right edge at the final site's height.
            if ((inputCheck && right != -100) || !inputCheck)
            {
                if (atEnd)
                {
                    pnt[0].X = pnt[1].X;
                    pnt[0].Y = pnt[1].Y;
                    pnt[1].X = tooth.Left + tooth.Width;

                    WindowGraphics.DrawLine(linePen, pnt[0], pnt[1]);
                }
            }
        }

        /// <summary>
        /// Draws a bar 2 × xOffset wide, centered on x, whose length is the site's depth times the
        /// pixel step. It extends from y toward positive Y, or toward negative Y when negative is
        /// set. Depths at or above the red-flag limit are drawn partly or wholly with the red-flag
        /// brush, and a reading of -100 draws nothing.
        /// </summary>
        protected override void DrawPocketDepth(Graphics WindowGraphics, int toothNumber, Rallato.Perio.Common.SiteLocationDentistPOV site,
                                                              float x, float y, float xOffset, bool negative, System.Drawing.SolidBrush pocketDepthSB, System.Drawing.SolidBrush redLimitSB)
        {
            float yOffset;
            float SecyOffset;


            int pocketDepthValue = -100;
            // The depth comes from graphicalPerioData1 for this tooth and site, not from the
            // comparison graph.
            pocketDepthValue = graphicalPerioData1.GetPocketDepth(toothNumber, site);

            if (pocketDepthValue != -100)
            {
                if (VP != null)
                {

                    // The red-flag case applies only when a limit is enabled and the depth reaches
                    // it.
                    if (pocketDepthValue >= VP.ProbingDepthRedFlagLimit && VP.HasProbingDepthRedFlagLimit)
                    {
                        if (VP.ShowEntireMeasurementInRedFlagColor)
                        {
                            SecyOffset = pocketDepthValue * m_TransGingivalLineSize;
                            if (negative)
                            {
                                WindowGraphics.FillRectangle(redLimitSB, x - xOffset, y - SecyOffset, xOffset * 2, SecyOffset);
                            }
                            else
                            {
                                WindowGraphics.FillRectangle(redLimitSB, x - xOffset, y, xOffset * 2, SecyOffset);
                            }
                        }
                        else
                        {
                            // Split bar: the first limit-minus-one steps use the normal brush and
                            // the rest use red. Example: limit 5, depth 7 and a 6-pixel step give
                            // 24 normal pixels, then 18 red pixels starting 24 pixels from y.
                            yOffset = (VP.ProbingDepthRedFlagLimit - 1) * m_TransGingivalLineSize;
                            if (negative)
                            {
                                WindowGraphics.FillRectangle(pocketDepthSB, x - xOffset, y - yOffset, xOffset * 2, yOffset);
                            }
                            else
                            {
                                WindowGraphics.FillRectangle(pocketDepthSB, x - xOffset, y, xOffset * 2, yOffset);
                            }

                            SecyOffset = (pocketDepthValue - (VP.ProbingDepthRedFlagLimit - 1)) * m_TransGingivalLineSize;
                            if (negative)
                            {
                                // In the negative case the red part lies beyond the normal part,
                                // spanning from yOffset to yOffset + SecyOffset before y.
                                WindowGraphics.FillRectangle(redLimitSB, x - xOffset, y - (SecyOffset + yOffset), xOffset * 2, SecyOffset);
                            }
                            else
                            {
                                WindowGraphics.FillRectangle(redLimitSB, x - xOffset, y + yOffset, xOffset * 2, SecyOffset);
                            }
                        }
                    }
                    else
                    {
                        SecyOffset = pocketDepthValue * m_TransGingivalLineSize;
                        if (negative)
                        {
                            WindowGraphics.FillRectangle(pocketDepthSB, x - xOffset, y - SecyOffset, xOffset * 2, SecyOffset);
                        }
                        else
                        {
                            WindowGraphics.FillRectangle(pocketDepthSB, x - xOffset, y, xOffset * 2, SecyOffset);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Traces one row of teeth, start to end inclusive, for all enabled exams. For each tooth
        /// it draws every exam's facial and lingual gingival segments and the mucogingival line,
        /// then bleeding, suppuration and furcation images for each site and one mobility image.
        /// Pens and brushes are made once per call and disposed at the end. Per-exam end points
        /// carry over from tooth to tooth, so each exam's line is continuous across the row.
        /// </summary>
        private void PaintPerioRange(int start, int end, int toothOffset, bool subtractIndex, bool subOffset, Graphics WindowGraphics, int mouthAdjustment, bool bottomRow)
        {
            // These flags are passed by ref to the line helpers. They start true because the first
            // tooth's call ignores them (atStart), and on later teeth they hold whatever the
            // helpers left.
            bool haveLastFacialHitPosition = true;
            bool haveLastGingivalFacialHitPosition = true;
            bool haveLastMGJFacialHitPosition = true;

            bool haveLastLingualHitPosition = true;
            bool haveLastGingivalLingualHitPosition = true;
            bool haveLastMGJLingualHitPosition = true;

            PerioTooth2D tooth;
            PerioToothOffset offsetGingivalMargin;
            PerioToothOffset offsetBoneLoss;
            PerioToothOffset offsetFurcation;

            System.Drawing.PointF[] tplPnt = new System.Drawing.PointF[2];
            tplPnt[0] = new System.Drawing.PointF();
            tplPnt[1] = new System.Drawing.PointF();

            // End points of the previous tooth's segment, one facial and lingual pair per exam
            // plus one point for each mucogingival line. PointF is a struct, so the exam points
            // are copied into tempPoint and written back after each exam.
            System.Drawing.PointF firstMGJHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF fifthMGJHitPosition = new System.Drawing.PointF();


            System.Drawing.PointF firstGingivalFacialHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF secondGingivalFacialHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF thirdGingivalFacialHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF fourthGingivalFacialHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF fifthGingivalFacialHitPosition = new System.Drawing.PointF();

            System.Drawing.PointF firstGingivalLingualHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF secondGingivalLingualHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF thirdGingivalLingualHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF fourthGingivalLingualHitPosition = new System.Drawing.PointF();
            System.Drawing.PointF fifthGingivaLingualHitPosition = new System.Drawing.PointF();

            // Scale from tooth offsets to pixels: the teeth rectangle width over 4608; for
            // example, a 1152-pixel rectangle gives 0.25.
            float dtHgt = (m_TeethRect.Width / 4608f);
            int xOffsetDefect;

            // Vertical offset for the mobility image. The top row passes true and the bottom row
            // false, because PaintPerio calls the top row with subOffset false and the bottom row
            // with subOffset true.
            if (m_DataView)
                xOffsetDefect = m_ptmda.GetYOffset(!subOffset);
            else
                xOffsetDefect = m_ptma.GetYOffset(!subOffset);

            if (VP != null)
            {
                int idx;
                float imageSize;
                Rallato.Perio.Common.SiteLocationDentistPOV dt_gt = new Rallato.Perio.Common.SiteLocationDentistPOV();
                Rallato.Perio.Common.ToothSide tSide = new Rallato.Perio.Common.ToothSide();
                Rallato.Perio.Common.Laterality dLaterality = new Rallato.Perio.Common.Laterality();
                System.Drawing.Pen firstLine = null;
                System.Drawing.Pen secondLine = null;
                System.Drawing.Pen thirdLine = null;
                System.Drawing.Pen fourthLine = null;
                System.Drawing.Pen fifthLine = null;
                System.Drawing.Pen RedLine = null;
                System.Drawing.Pen MGJPen = null;
                System.Drawing.SolidBrush pocketDepthSB = null;
                System.Drawing.SolidBrush redLimitSB = null;
                try
                {

                    // Print pens are 4 pixels wide. Screen pens use the default width of 1, except
                    // the mucogingival pen at 1.75.
                    if (m_VirtualDraw)
                    {
                        firstLine = new Pen(VP.ExamComparisonPrefs.EC_FirstColor, 4);
                        secondLine = new Pen(VP.ExamComparisonPrefs.EC_SecondColor, 4);
                        thirdLine = new Pen(VP.ExamComparisonPrefs.EC_ThirdColor, 4);
                        fourthLine = new Pen(VP.ExamComparisonPrefs.EC_FourthColor, 4);
                        fifthLine = new Pen(VP.ExamComparisonPrefs.EC_FifthColor, 4);
                        MGJPen = new Pen(VP.ExamComparisonPrefs.EC_MGJColor, 4);
                    }
                    else
                    {
                        firstLine = new Pen(VP.ExamComparisonPrefs.EC_FirstColor);
                        secondLine = new Pen(VP.ExamComparisonPrefs.EC_SecondColor);
                        thirdLine = new Pen(VP.ExamComparisonPrefs.EC_ThirdColor);
                        fourthLine = new Pen(VP.ExamComparisonPrefs.EC_FourthColor);
                        fifthLine = new Pen(VP.ExamComparisonPrefs.EC_FifthColor);
                        MGJPen = new Pen(VP.ExamComparisonPrefs.EC_MGJColor, 1.75f);
                    }

                    // The pocket-depth brush takes the graphical chart's PD color, while the
                    // red-flag brush and RedLine share the exam comparison red-flag color.
                    pocketDepthSB = new System.Drawing.SolidBrush(VP.GraphicalChartPrefs.GC_PDColor);
                    redLimitSB = new System.Drawing.SolidBrush(VP.ExamComparisonPrefs.EC_RedFlagColor);
                    RedLine = new Pen(VP.ExamComparisonPrefs.EC_RedFlagColor);

                    // Tooth index: the top call gives idx = i, so teeth 1 to 16 for i from 0 to
                    // 15. The bottom call, with toothOffset 31 and subtractIndex set, gives idx =
                    // 31 - i, so teeth 32 down to 17.
                    for (int i = start; i <= end; i++)
                    {

                        // get tooth
                        if (subtractIndex)
                        {
                            idx = toothOffset - i;
                            m_ToothCollection[idx].ToothVisualPreferences = this.VP;
                            tooth = m_ToothCollection[idx];
                        }
                        else
                        {
                            idx = i + toothOffset;
                            m_ToothCollection[idx].ToothVisualPreferences = this.VP;
                            tooth = m_ToothCollection[idx];
                        }
                        // Offset tables are indexed the same way: 31 - i for the bottom row when
                        // mouthAdjustment is 0, and plain i for the top row.
                        if (subOffset)
                        {
                            offsetGingivalMargin = m_ptoa.GetToothOffset(toothOffset - (i + mouthAdjustment));
                            offsetBoneLoss = m_ptboa.GetToothOffset(toothOffset - (i + mouthAdjustment));
                            offsetFurcation = m_ptfo.GetToothOffset(toothOffset - (i + mouthAdjustment));
                        }
                        else
                        {
                            offsetGingivalMargin = m_ptoa.GetToothOffset(i);
                            offsetBoneLoss = m_ptboa.GetToothOffset(i);
                            offsetFurcation = m_ptfo.GetToothOffset(i);
                        }

                        tSide = Rallato.Perio.Common.ToothSide.ToothFacial;
                        dLaterality = Rallato.Perio.Common.Laterality.LateralityLeft;

                        //Point Calculation for Connecting Line
                        int toothn = idx + 1;
                        // Exams 1–5 in order, with dates taken from the comparison view. Each exam
                        // is drawn only when its ShowData flag is set.
                        for (int j = 1; j <= 5; j++)
                        {
                            Rallato.Perio.Common.Measure ptmeasure;
                            Rallato.Perio.Common.Measure measure1 = Rallato.Perio.Common.Measure.RecessionLevelBuccal;
                            // The date for exam j is looked up from the comparison view again on
                            // every tooth.
                            System.DateTime exam_date = this.MyComparisonGraph.ExamComparisonView.GetDate(j);
                            Rallato.Perio.Common.MouthQuadrant quadrant = Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown;

                            // In gingival margin mode the line uses recession readings. Otherwise,
                            // which includes the clinical attachment mode below, it uses
                            // probing-depth readings. Either way, RecessionLevelBuccal is added as
                            // the second reading.
                            if (this.m_ShowGingivalMargin)
                                ptmeasure = Rallato.Perio.Common.Measure.RecessionBuccal;
                            else
                                ptmeasure = Rallato.Perio.Common.Measure.ProbingDepthBuccal;

                            System.Drawing.Pen aLine;
                            // tempPoint and tempPoint1 default to exam 1's saved end points. The
                            // switch swaps in exam j's pair and pen, and clears data_switch when
                            // that exam is hidden.
                            System.Drawing.PointF tempPoint = firstGingivalFacialHitPosition;
                            System.Drawing.PointF tempPoint1 = firstGingivalLingualHitPosition;
                            bool data_switch = true; // switch to drawline

                            // Select appropriate Pen and Start Position
                            switch (j)
                            {
                                case 1:
                                    {
                                        aLine = firstLine;
                                        if (!this.m_ShowData1)
                                            data_switch = false;
                                        break;
                                    }
                                case 2:
                                    {
                                        aLine = secondLine;
                                        tempPoint = secondGingivalFacialHitPosition;
                                        tempPoint1 = secondGingivalLingualHitPosition;
                                        if (!this.m_ShowData2)
                                            data_switch = false;
                                        break;
                                    }
                                case 3:
                                    {
                                        aLine = thirdLine;
                                        tempPoint = thirdGingivalFacialHitPosition;
                                        tempPoint1 = thirdGingivalLingualHitPosition;
                                        if (!this.m_ShowData3)
                                            data_switch = false;
                                        break;
                                    }
                                case 4:
                                    {
                                        aLine = fourthLine;
                                        tempPoint = fourthGingivalFacialHitPosition;
                                        tempPoint1 = fourthGingivalLingualHitPosition;
                                        if (!this.m_ShowData4)
                                            data_switch = false;
                                        break;
                                    }
                                case 5:
                                    {
                                        aLine = fifthLine;
                                        tempPoint1 = fifthGingivaLingualHitPosition;
                                        tempPoint = fifthGingivalFacialHitPosition;
                                        if (!this.m_ShowData5)
                                            data_switch = false;
                                        break;
                                    }
                                default:
                                    aLine = firstLine;
                                    break;
                            }

                            // negative is true for the facial side on the top row and for the
                            // lingual side on the bottom row, so the two sides of one row shift in
                            // opposite directions.
                            if (this.m_ShowGingivalMargin) //  Recession
                            {
                                // Draw Facial
                                if (data_switch)
                                {
                                    #region Draw Facial Gruupline
                                    tSide = Rallato.Perio.Common.ToothSide.ToothFacial;
                                    // inputCheck is true for exam lines, so a site with no reading
                                    // breaks the line instead of dropping it to zero.
                                    DrawFacialLine(i == start, i == end, ref tempPoint,
                                        ref tooth, dtHgt,
                                        ref offsetGingivalMargin, ref tplPnt,
                                        ref aLine,
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight),
                                        WindowGraphics, !bottomRow, false, (byte)(idx + 1),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight), true, ref haveLastGingivalFacialHitPosition, pocketDepthSB, redLimitSB);
                                    #endregion
                                    // Draw Lingual
                                    #region Draw Lingual Gruupline
                                    tSide = Rallato.Perio.Common.ToothSide.ToothLingual;
                                    DrawLingualLine(i == start, i == end, ref tempPoint1,
                                        ref tooth, dtHgt,
                                        ref offsetGingivalMargin, ref tplPnt,
                                        ref aLine,
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight),
                                        WindowGraphics, bottomRow, false, (byte)(idx + 1),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight), true, ref haveLastGingivalLingualHitPosition, pocketDepthSB, redLimitSB);
                                    #endregion
                                }
                            }
                            else if (this.m_ShowClinicalAttachmentLevel)
                            {
                                // The same drawing as the recession branch, but with the
                                // probing-depth readings chosen above and its own pair of
                                // continuation flags.
                                if (data_switch)
                                {
                                    #region Draw Facial Groupline
                                    tSide = Rallato.Perio.Common.ToothSide.ToothFacial;
                                    DrawFacialLine(i == start, i == end, ref tempPoint,
                                        ref tooth, dtHgt,
                                        ref offsetGingivalMargin, ref tplPnt,
                                        ref aLine,
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight),
                                        WindowGraphics, !bottomRow, false, (byte)(idx + 1),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight), true, ref haveLastFacialHitPosition, pocketDepthSB, redLimitSB);
                                    #endregion
                                    // Draw Lingual
                                    #region Draw Lingual Gruupline
                                    tSide = Rallato.Perio.Common.ToothSide.ToothLingual;
                                    DrawLingualLine(i == start, i == end, ref tempPoint1,
                                        ref tooth, dtHgt,
                                        ref offsetGingivalMargin, ref tplPnt,
                                        ref aLine,
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, ptmeasure, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight),
                                        WindowGraphics, bottomRow, false, (byte)(idx + 1),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                        MyComparisonGraph.GraphData.GetSiteData(exam_date, measure1, Convert.ToByte(idx + 1), quadrant, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight), true, ref haveLastLingualHitPosition, pocketDepthSB, redLimitSB);
                                    #endregion
                                }
                            }
                            // Writes the updated end points back to exam j's own variables, since
                            // the helpers changed only the local copies.
                            switch (j)
                            {
                                case 1:
                                    {
                                        firstGingivalFacialHitPosition = tempPoint;
                                        firstGingivalLingualHitPosition = tempPoint1;
                                        break;
                                    }
                                case 2:
                                    {
                                        secondGingivalFacialHitPosition = tempPoint;
                                        secondGingivalLingualHitPosition = tempPoint1;
                                        break;
                                    }
                                case 3:
                                    {
                                        thirdGingivalFacialHitPosition = tempPoint;
                                        thirdGingivalLingualHitPosition = tempPoint1;
                                        break;
                                    }
                                case 4:
                                    {
                                        fourthGingivalFacialHitPosition = tempPoint;
                                        fourthGingivalLingualHitPosition = tempPoint1;
                                        break;
                                    }
                                case 5:
                                    {
                                        fifthGingivalFacialHitPosition = tempPoint;
                                        fifthGingivaLingualHitPosition = tempPoint1;
                                        break;
                                    }
                                default:
                                    firstGingivalFacialHitPosition = tempPoint;
                                    firstGingivalLingualHitPosition = tempPoint1;
                                    break;
                            }
                        }


                        // Draw if MJLine is true
                        if (m_ShowMucogingivalJunction)
                        {
                            #region Facial/Lingual GenralLine
                            // The mucogingival line uses RecessionLevelBuccal at DisplayDate as
                            // its only reading, with zero second readings and inputCheck false, so
                            // sites without a reading are drawn at the tooth's base offset instead
                            // of leaving gaps. Its end points live in firstMGJHitPosition and
                            // fifthMGJHitPosition, which are passed by ref and need no write-back.
                            tSide = Rallato.Perio.Common.ToothSide.ToothFacial;
                            DrawFacialLine(i == start, i == end, ref firstMGJHitPosition,
                                ref tooth, dtHgt,
                                ref offsetGingivalMargin, ref tplPnt,
                                ref MGJPen,
                                MyComparisonGraph.GraphData.GetSiteData(DisplayDate, Rallato.Perio.Common.Measure.RecessionLevelBuccal, Convert.ToByte(idx + 1), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                MyComparisonGraph.GraphData.GetSiteData(DisplayDate, Rallato.Perio.Common.Measure.RecessionLevelBuccal, Convert.ToByte(idx + 1), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                MyComparisonGraph.GraphData.GetSiteData(DisplayDate, Rallato.Perio.Common.Measure.RecessionLevelBuccal, Convert.ToByte(idx + 1), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight),
                                WindowGraphics, !bottomRow, false, (byte)(idx + 1), 0, 0, 0, false, ref haveLastMGJFacialHitPosition, pocketDepthSB, redLimitSB);

                            tSide = Rallato.Perio.Common.ToothSide.ToothLingual;
                            DrawLingualLine(i == start, i == end, ref fifthMGJHitPosition,
                                ref tooth, dtHgt,
                                ref offsetGingivalMargin, ref tplPnt,
                                ref MGJPen,
                                MyComparisonGraph.GraphData.GetSiteData(DisplayDate, Rallato.Perio.Common.Measure.RecessionLevelBuccal, Convert.ToByte(idx + 1), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, global::Rallato.Perio.Common.Laterality.LateralityLeft),
                                MyComparisonGraph.GraphData.GetSiteData(DisplayDate, Rallato.Perio.Common.Measure.RecessionLevelBuccal, Convert.ToByte(idx + 1), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, global::Rallato.Perio.Common.Laterality.LaterallityCenter),
                                MyComparisonGraph.GraphData.GetSiteData(DisplayDate, Rallato.Perio.Common.Measure.RecessionLevelBuccal, Convert.ToByte(idx + 1), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, global::Rallato.Perio.Common.Laterality.LaterallityRight),
                                WindowGraphics, bottomRow, false, (byte)(idx + 1), 0, 0, 0, false, ref haveLastMGJLingualHitPosition, pocketDepthSB, redLimitSB);
                            #endregion
                        }

                        // Draw Bleeding and Suppuration
                        for (dt_gt = global::Rallato.Perio.Common.SiteLocationDentistPOV.DistoBuccal; dt_gt <= global::Rallato.Perio.Common.SiteLocationDentistPOV.MesioLingual; dt_gt += 1)
                        {

                            // Sites up to MesioBuccal count as facial and the remaining sites up
                            // to MesioLingual as lingual.
                            if (dt_gt <= global::Rallato.Perio.Common.SiteLocationDentistPOV.MesioBuccal)
                                tSide = global::Rallato.Perio.Common.ToothSide.ToothFacial;
                            else
                                tSide = global::Rallato.Perio.Common.ToothSide.ToothLingual;

                            // Disto sites map to left laterality, the two center sites to center,
                            // and the mesial sites to right.
                            if (dt_gt == global::Rallato.Perio.Common.SiteLocationDentistPOV.DistoBuccal || dt_gt == global::Rallato.Perio.Common.SiteLocationDentistPOV.DistoLingual)
                                dLaterality = global::Rallato.Perio.Common.Laterality.LateralityLeft;
                            else if (dt_gt == global::Rallato.Perio.Common.SiteLocationDentistPOV.Buccal || dt_gt == global::Rallato.Perio.Common.SiteLocationDentistPOV.Lingual)
                                dLaterality = global::Rallato.Perio.Common.Laterality.LaterallityCenter;
                            else
                                dLaterality = global::Rallato.Perio.Common.Laterality.LaterallityRight;

                            Image theBMP;
                            // Bleeding and suppuration each count as present when their reading is
                            // above zero. The helper picks a bitmap for the pair and returns its
                            // scale; nothing is drawn for a null bitmap or a scale of zero or
                            // less.
                            float yOffsetFactor = GetBitmapForBleedingSuppuration(MyComparisonGraph.GraphData.GetSiteData(DisplayDate, global::Rallato.Perio.Common.Measure.BleedingBuccal, Convert.ToByte(toothn), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, dLaterality) > 0, MyComparisonGraph.GraphData.GetSiteData(DisplayDate, global::Rallato.Perio.Common.Measure.SuppurationBuccal, Convert.ToByte(toothn), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, dLaterality) > 0, out theBMP);

                            if (theBMP != null && yOffsetFactor > 0)
                            {
                                // The image is centered horizontally on the site's bone-loss
                                // offset, with its top at that offset's height.
                                imageSize = dtHgt * theBMP.Width * yOffsetFactor;

                                WindowGraphics.DrawImage(theBMP,
                                    tooth.Left + (dtHgt * offsetBoneLoss.GetXValue(dt_gt)) - (imageSize / 2),
                                    tooth.Top + (dtHgt * offsetBoneLoss.GetYValue(dt_gt, VP.TeethPointSameDirection)),
                                    imageSize,
                                    dtHgt * theBMP.Height * yOffsetFactor);
                            }

                            // A furcation image needs a non-blank reading, a positive X offset for
                            // the site in the furcation table, and the furcation flag switched on.
                            if (offsetFurcation != null && !MyComparisonGraph.GraphData.SiteIsBlank(DisplayDate, global::Rallato.Perio.Common.Measure.FurcationBuccal, Convert.ToByte(toothn), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, dLaterality) // not blank
                                && (offsetFurcation.GetXValue(dt_gt) > 0) && m_ShowFurcation)
                            {
                                Image posBMP = GetBitmapForFurcation(MyComparisonGraph.GraphData.GetSiteData(DisplayDate, Rallato.Perio.Common.Measure.FurcationBuccal, Convert.ToByte(toothn), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide,
                                    dLaterality));

                                if (posBMP != null)
                                {
                                    // The height is scaled by m_bsf.Furcation on top of dtHgt; for
                                    // example, a 40-pixel-tall image with dtHgt 0.25 and a factor
                                    // of 1 comes out 10 pixels tall.
                                    float yOff = dtHgt * posBMP.Height * m_bsf.Furcation;
                                    // A negative height makes DrawImage extend the image upward
                                    // from its anchor, flipped. This applies to lingual sites of
                                    // teeth 1 to 16 and facial sites of teeth 17 to 32.
                                    if ((dt_gt >= Rallato.Perio.Common.SiteLocationDentistPOV.DistoLingual && dt_gt <= Rallato.Perio.Common.SiteLocationDentistPOV.MesioLingual && (idx + 1) < 17) ||
                                        (dt_gt >= Rallato.Perio.Common.SiteLocationDentistPOV.DistoBuccal && dt_gt <= Rallato.Perio.Common.SiteLocationDentistPOV.MesioBuccal && (idx + 1) >= 17))
                                    {
                                        yOff = yOff * (-1);
                                    }

                                    imageSize = dtHgt * posBMP.Width * m_bsf.Furcation;

                                    WindowGraphics.DrawImage(posBMP,
                                           tooth.Left + dtHgt * offsetFurcation.GetXValue(dt_gt) - imageSize / 2,
                                           tooth.Top + dtHgt * offsetFurcation.GetYValue(dt_gt, VP.TeethPointSameDirection),
                                           imageSize, yOff);
                                }
                            }
                        }


                        // Mobility is read with the tSide and dLaterality left by the last pass of
                        // the site loop, which are the lingual side and right laterality. It is
                        // drawn once per tooth at the bone-loss lingual center X and the row's
                        // mobility offset.
                        if (m_ShowMobility)
                        {
                            Image yOffBMP = GetBitmapForMobility(MyComparisonGraph.GraphData.GetSiteData(DisplayDate, Rallato.Perio.Common.Measure.Mobility, Convert.ToByte(toothn), Rallato.Perio.Common.MouthQuadrant.Quadrant_Unknown, tSide, dLaterality));
                            if (yOffBMP != null)
                            {
                                imageSize = dtHgt * yOffBMP.Width * m_bsf.Mobility;
                                WindowGraphics.DrawImage(yOffBMP,
                                     tooth.Left + dtHgt * offsetBoneLoss.LingualCenterX - (imageSize / 2),
                                     tooth.Top + dtHgt * xOffsetDefect,
                                     imageSize,
                                     dtHgt * yOffBMP.Height * m_bsf.Mobility);

                            }
                        }

                    }
                }
                finally
                {
                    // All pens and brushes were created before the tooth loop, and they are
                    // disposed here whether the loop finishes or throws.
                    firstLine.Dispose();
                    secondLine.Dispose();
                    thirdLine.Dispose();
                    fourthLine.Dispose();
                    fifthLine.Dispose();
                    RedLine.Dispose();
                    MGJPen.Dispose();
                    pocketDepthSB.Dispose();
                    redLimitSB.Dispose();
                }
            }
        }
        /// <summary>
        /// Draws data only in the ExamComparison flavor. The upper row is teeth 1 to 16 with their
        /// own offset entries; the lower row is teeth 32 down to 17, mirrored through toothOffset
        /// 31 and flagged as the bottom row.
        /// </summary>
        private void PaintPerio(Graphics WindowGraphics)
        {
            if (m_PerioView == Rallato.Perio.Common.EPerioViewFlavor.ExamComparison)
            {
                PaintPerioRange(0, 15, 0, false, false, WindowGraphics, 0, false);
                PaintPerioRange(0, 15, 31, true, true, WindowGraphics, 0, true);
            }
        }
        private void PaintTeeth(Graphics WindowGraphics)
        {
            // Each tooth gets the current VP again before drawing. Teeth are skipped until the
            // comparison graph and its GraphData exist.
            for (int idx = 0; idx < 32; idx++)
            {
                if (m_ToothCollection[idx] != null && VP != null && MyComparisonGraph != null && MyComparisonGraph.GraphData != null)
                {
                    m_ToothCollection[idx].ToothVisualPreferences = VP;
                    m_ToothCollection[idx].DrawTooth(WindowGraphics, this.m_VirtualDraw,
                        MyComparisonGraph.GraphData.InternationalNumbers, this.VP.ExamComparisonPrefs, false);
                }
            }
            // Data lines are drawn after all the teeth, so they lie on top of the tooth images.
            PaintPerio(WindowGraphics);
        }
        /// <summary>
        /// OnPaintBackground has already run the background pass by the time this runs, so the
        /// pixel step used by the data lines is set.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            PaintMouth();

            PaintTeeth(e.Graphics);
        }
        #endregion

        #region Utility
        /// <summary>
        /// Renders the chart into bmp in print mode. The control is moved to (0,0) and resized to
        /// the bitmap while drawing. Its location and size, m_VirtualDraw, m_VirtualClientSize and
        /// m_ExcludeBackground are restored, and the tooth windows are recomputed, even if drawing
        /// throws.
        /// </summary>
        public bool PaintToBitmap(System.Drawing.Bitmap bmp)
        {
            // Saves every value the print pass changes, so the finally block can put each one
            // back.
            bool saveDraw = m_VirtualDraw;
            System.Drawing.Size sizeSave = m_VirtualClientSize;
            bool saveExclude = m_ExcludeBackground;
            System.Drawing.Point locationSave = this.Location;
            System.Drawing.Size controlSizeSave = this.Size;

            m_VirtualDraw = true;

            try
            {
                // With this set, DrawBackground does nothing, so the white clear below is the only
                // background. The center line, legend and grid still draw, in black.
                m_ExcludeBackground = true;

                // Placing the control at the origin with the bitmap's size lets ResizeTeethWindows
                // recompute the tooth windows for the bitmap's dimensions.
                this.Location = new System.Drawing.Point(0, 0);
                this.Size = bmp.Size;

                m_VirtualClientSize = bmp.Size;

                ResizeTeethWindows();

                System.Drawing.Graphics aGraphics = System.Drawing.Graphics.FromImage(bmp);
                try
                {
                    aGraphics.Clear(System.Drawing.Color.White);

                    // The background pass runs before the teeth, matching the screen order, so
                    // m_TransGingivalLineSize is measured at the bitmap's scale before the data
                    // lines use it.
                    this.PaintBackground(aGraphics);

                    this.PaintTeeth(aGraphics);

                }
                finally
                {
                    aGraphics.Dispose();
                }
            }
            finally
            {
                m_VirtualDraw = saveDraw;
                m_VirtualClientSize = sizeSave;
                m_ExcludeBackground = saveExclude;
                this.Location = locationSave;
                this.Size = controlSizeSave;

                // Recomputes the tooth windows for the restored size, so the on-screen layout
                // matches the control again.
                ResizeTeethWindows();
            }

            // Returns true whenever rendering does not throw.
            return true;
        }
        #endregion

        /// <summary>
        /// The comparison chart selects no teeth, so a selection change needs no action.
        /// </summary>
        internal override void OnSelectionChanged()
        {
        }
    }
}
