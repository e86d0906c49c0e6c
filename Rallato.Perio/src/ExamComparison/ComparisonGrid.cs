/*
 * Draws a two-arch tooth chart that compares per-site measurements across two to five exam dates,
 * either on screen or into a separate bitmap. Each paint builds a grid of cell rectangles in
 * CreateControlBmp, 25 rows for most measures or 15 for BPE, by 21 columns. It then runs the
 * painters in a fixed order: background, tooth numbers, bars, column headers, row headers, grid
 * lines and cell values, so later layers draw over earlier ones. Cell values come from GridData
 * and colours from the visual preferences, both reached through the parent view set by
 * SetParentView. The public fields date1 to date5, measure and numOfComparisonDates must be set
 * before painting, because they pick the rows, the labels and the date each row shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Perio.Common;
using Rallato.Perio.DataGrid;

namespace Rallato.Perio.ExamComparison
{
    public class ComparisonGrid : UserControl
    {
        /// <summary>
        /// Exam dates shown in the grid, used in order: date1 heads each block and date2 to date5
        /// follow, as many as numOfComparisonDates asks for. With two dates, date1 and date2 also
        /// feed the change row of arrows.
        /// </summary>
        public DateTime date1, date2, date3, date4, date5;
        /// <summary>
        /// Selects the layout. Measure.BPE uses the 15-row smallRects grid with one row per date
        /// and no DCM/MCD headers; every other measure uses the 25-row grid with separate facial
        /// and lingual rows. The value is also passed to every data lookup.
        /// </summary>
        public Measure measure;
        /// <summary>
        /// The parent view is the only route to GridData and to the visual preferences. Most draw
        /// paths test it for null and fall back to fixed colours, so the control can paint before
        /// SetParentView is called.
        /// </summary>
        public ExamComparisonView _ExamComparisonView;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by CloneCurrentView for the length of one render and read in CreateControlBmp to
        /// skip the background fill. It is reset to false afterwards.
        /// </summary>
        private bool m_ExcludeBackground;

        /// <summary>
        /// Delegates to the parent view: reads return null while no view is set, and writes are
        /// dropped in that case. A non-null GridData therefore implies a non-null view, which
        /// GetCellStr relies on when it reads preferences after its GridData test.
        /// </summary>
        public IExamComparisonData GridData
        {
            get
            {
                return (_ExamComparisonView == null) ? null : _ExamComparisonView.ExamComparisonData;
            }
            set
            {
                if (_ExamComparisonView != null)
                {
                    _ExamComparisonView.ExamComparisonData = value;
                }
            }
        }

        /// <summary>
        /// Number of exam dates compared, 2 by default. PaintRowHeaders, PaintToothValues,
        /// GetBarRect and PaintGridLines all branch on it. Only the values 2 to 5 have row layouts,
        /// and only 2 adds the change row of arrows.
        /// </summary>
        public int numOfComparisonDates = 2;

        public ComparisonGrid()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// The designer size of 848 by 482 is only the starting size; CreateControlBmp recomputes
        /// every cell from whatever size the control has when it paints.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // Name = "ComparisonGrid"
            // 
            this.Name = "ComparisonGrid";
            this.Size = new System.Drawing.Size(848, 482);
        }
        #endregion

        #region Paint Methods
        /// <summary>
        /// Renders the whole chart into a bitmap the size of the control and copies it to the
        /// screen with one DrawImage call. Passing false for bVirtualDraw selects the preference
        /// colours or the built-in screen colours.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Both the bitmap and its Graphics are disposed at the end of each paint. Nothing is
            // cached between paints, so every resize or invalidate rebuilds the layout from
            // scratch.
            using (Bitmap offScreenBmp = new Bitmap(Width, Height))
            using (Graphics offScreenDC = Graphics.FromImage(offScreenBmp))
            {
                CreateControlBmp(this.Height, this.Width, offScreenDC, false);
                e.Graphics.DrawImage(offScreenBmp, 0, 0);
            }
        }

        /// <summary>
        /// Builds the cell layout for the given size, picks a colour set, then runs the painters in
        /// order. The order matters because grid lines and text must draw over the background and
        /// bars. On-screen painting passes bVirtualDraw false and CloneCurrentView passes true; the
        /// two differ only in colours and in skipping the background.
        /// </summary>
        private void CreateControlBmp(float height, float width, Graphics offScreenDC, bool bVirtualDraw)
        {
            RectangleF bounds = new RectangleF( 0, 0, width, height);
            // rects is the 25-row by 21-column layout for non-BPE measures, and smallRects is the
            // 15-row layout for BPE; both use the same column widths. Column 0 holds row labels
            // and columns 5 to 20 hold the 16 teeth of each arch. The first and last rows hold the
            // circled tooth numbers.
            Array rects = Array.CreateInstance(typeof(RectangleF), 25, 21);
            Array smallRects = Array.CreateInstance(typeof(RectangleF), 15, 21);
            // Cells start at x = 10 and y = 5. At the default 848 by 482: width1 = (848 - 20) / 21
            // ≈ 39.43 and height1 = (482 - 17) / 25 = 18.6. The 21 columns then end at 10 + 21 ×
            // 39.43 = 838, leaving a 10-pixel margin on the right.
            float width1 = (bounds.Width - 20) / 21;
            float height1 = (bounds.Height - 17) / 25;
            for (int i = rects.GetLowerBound(0); i <= rects.GetUpperBound(0); i++)
            {
                for (int j = rects.GetLowerBound(1); j <= rects.GetUpperBound(1); j++)
                {
                    float x = 10 + (j * width1);
                    float y = 5 + (i * height1);
                    RectangleF r = new RectangleF (x, y, width1, height1);
                    // The label column is four cells wide, so it overlaps columns 1 to 3 and ends
                    // at the left edge of column 4. Right-aligned labels therefore stop one empty
                    // cell before the first tooth column, column 5.
                    if (j == 0)
                    {
                        r.Width = width1 * 4;
                    }
                    rects.SetValue(r, i, j);
                }
            }
            // The BPE grid has only 15 rows, so its rows are taller: (482 - 10) / 15 ≈ 31.47 at
            // the default height. Column widths stay the same as in rects.
            height1 = (height - 10) / 15;
            for (int i = smallRects.GetLowerBound(0); i <= smallRects.GetUpperBound(0); i++)
            {
                for (int j = smallRects.GetLowerBound(1); j <= smallRects.GetUpperBound(1); j++)
                {
                    float x = 10 + (j * width1);
                    float y = 5 + (i * height1);
                    RectangleF r = new RectangleF (x, y, width1, height1);
                    if (j == 0)
                    {
                        r.Width = width1 * 4;
                    }
                    smallRects.SetValue(r, i, j);
                }
            }
            Color gradientStartColor, gradientEndColor, gridNumberColor, gridLabelColor1, gridLabelColor2, barStartColor, barEndColor, gridLineColor;
            // Screen drawing with a view takes every colour from the exam-comparison preferences
            // except the grid-line colour, which is the same fixed value as in the no-view branch.
            if ((_ExamComparisonView != null) && (!bVirtualDraw))
            {
                IVisualPreferencesProvider visualPrefProvider = _ExamComparisonView.VisualPreferenceData;
                gradientStartColor = visualPrefProvider.VisualPreferences.ExamComparisonPrefs.BackgroundStartColor;
                gridNumberColor = visualPrefProvider.VisualPreferences.ExamComparisonPrefs.ToothNumbersColor;
                gridLabelColor1 = visualPrefProvider.VisualPreferences.ExamComparisonPrefs.EC_DataLabelsColor;
                gridLabelColor2 = visualPrefProvider.VisualPreferences.ExamComparisonPrefs.EC_DataLabelsColor;
                barStartColor = visualPrefProvider.VisualPreferences.ExamComparisonPrefs.EC_CellBackgroundStartColor;
                barEndColor = visualPrefProvider.VisualPreferences.ExamComparisonPrefs.EC_CellBackgroundEndColor;
                gradientEndColor = visualPrefProvider.VisualPreferences.ExamComparisonPrefs.BackgroundEndColor;
                gridLineColor = Color.FromArgb(12, 25, 68);
                
            }
            else if(bVirtualDraw)
            {
                // Virtual drawing, used by CloneCurrentView, gets black text and lines on white
                // bars. Its gradient colours are assigned but never reach the background painter,
                // which is skipped for virtual drawing below.
                gradientStartColor = Color.Blue;
                gradientEndColor = Color.Blue;
                gridNumberColor = Color.Black;
                gridLabelColor1 = Color.Black;
                gridLabelColor2 = Color.Black;
                barStartColor = Color.White;
                barEndColor = Color.White;
                gridLineColor = Color.Black;
            }
            else
            {
                // Built-in screen colours, used when no parent view has been set yet.
                gradientStartColor = Color.FromArgb(38, 59, 135);
                gradientEndColor = Color.FromArgb(11, 23, 64); ;
                gridNumberColor = Color.FromArgb(75, 174, 235);
                gridLabelColor1 = Color.FromArgb(75, 174, 235); ;
                gridLabelColor2 = Color.FromArgb(75, 174, 235); ;
                barStartColor = Color.FromArgb(94, 116, 191); ;
                barEndColor = Color.FromArgb(51, 63, 101); ;
                gridLineColor = Color.FromArgb(12, 25, 68);
            }
            // BPE and the other measures run the same painter sequence and differ only in which
            // layout array they pass. Each painter reads measure again to choose its row indices.
            if (measure == Measure.BPE)
            {
                // The background is painted only for screen drawing, and only when
                // CloneCurrentView has not asked to exclude it.
                if (!m_ExcludeBackground)
                {
                    if(!bVirtualDraw)
                    {
                        PaintGradientBackGround(offScreenDC, smallRects, gradientStartColor, gradientEndColor);
                    }
                }
                PaintTeethNumbers(offScreenDC, smallRects, gridNumberColor);
                PaintGradientBars(offScreenDC, smallRects, barStartColor, barEndColor);
                PaintColHeaders(offScreenDC, smallRects, gridNumberColor);
                PaintRowHeaders(offScreenDC, smallRects, gridLabelColor1, gridLabelColor2);
                PaintGridLines(offScreenDC, smallRects, gridLineColor);
                PaintToothValues(offScreenDC, smallRects, gridLabelColor1, bVirtualDraw);
            }
            else
            {
                if (!m_ExcludeBackground)
                {
                    if (!bVirtualDraw)
                    {
                        PaintGradientBackGround(offScreenDC, rects, gradientStartColor, gradientEndColor);
                    }
                }
                PaintTeethNumbers(offScreenDC, rects, gridNumberColor);
                PaintGradientBars(offScreenDC, rects, barStartColor, barEndColor);
                PaintColHeaders(offScreenDC, rects, gridNumberColor);
                PaintRowHeaders(offScreenDC, rects, gridLabelColor1, gridLabelColor2);
                PaintGridLines(offScreenDC, rects, gridLineColor);
                PaintToothValues(offScreenDC, rects, gridLabelColor1, bVirtualDraw);
            }
        }

        /// <summary>
        /// Left empty because OnPaint covers every pixel with its bitmap, so an erase beforehand
        /// would only be painted over.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // No background!
        }

        /// <summary>
        /// Two styles, chosen by the GradientOnBackground preference. With it, the upper half
        /// shades from the start colour down to the end colour and the lower half shades back
        /// again, mirrored around the midline. Without it, the whole area takes the start colour,
        /// with an end-colour band from the middle of the facial bar to the middle of the lingual
        /// bar.
        /// </summary>
        private void PaintGradientBackGround(Graphics g, Array rects, Color gradientStartColor, Color gradientEndColor)
        {
            // For a Graphics made from a bitmap with no clip set, VisibleClipBounds is the whole
            // bitmap, so these fills cover the entire image.
            RectangleF clipBounds = g.VisibleClipBounds;
            RectangleF gradientRect;           
            if (_ExamComparisonView != null && _ExamComparisonView.VisualPreferenceData.VisualPreferences.GradientOnBackground)
            {
                gradientRect = new RectangleF(0, 0, clipBounds.Width, clipBounds.Height / 2);
                // An angle of 90 makes the LinearGradientBrush run top to bottom, so the colour
                // changes with y only.
                using (Brush backBrush1 = new System.Drawing.Drawing2D.LinearGradientBrush(gradientRect, gradientStartColor, gradientEndColor, 90, true))
                {
                    g.FillRectangle(backBrush1, gradientRect);
                }           
                float newBackgroundMidPoint = clipBounds.Height / 2;
                gradientRect = new RectangleF(0, newBackgroundMidPoint, clipBounds.Width, clipBounds.Height / 2);
                using (Brush backBrush = new System.Drawing.Drawing2D.LinearGradientBrush(gradientRect, gradientEndColor, gradientStartColor, 90, true))
                {
                    g.FillRectangle(backBrush, gradientRect);
                }
                //now let's fill in that one line between the two gradients a solid color
                gradientRect = new RectangleF(0, newBackgroundMidPoint, clipBounds.Width, 1);
                // Both halves reach the end colour at the midpoint, so this solid row matches the
                // edges on either side of it.
                using (Brush backBrush = new SolidBrush(gradientEndColor))
                {
                    g.FillRectangle(backBrush, gradientRect);
                }
            }
            else
            {
                g.FillRectangle(new SolidBrush(gradientStartColor), clipBounds);
                float width = 0;
                float height = 0;
                // GetBarRect returns width and height by ref, and both calls give the same height,
                // so height / 2 is half of either bar. For BPE with two dates at height 482:
                // facial top ≈ 5 + 2 × 31.47 = 67.9, lingual top ≈ 319.7 and bar height ≈ 94.4.
                // The band therefore runs from about 115.1 to 366.9.
                RectangleF facialRect = GetBarRect(rects, true, ref width, ref height);
                RectangleF lingualRect = GetBarRect(rects, false, ref width, ref height);
                gradientRect = new RectangleF(0, facialRect.Top + (height / 2), clipBounds.Width, lingualRect.Top + (height / 2) - (facialRect.Top + (height / 2)));
                g.FillRectangle(new SolidBrush(gradientEndColor), gradientRect);
            }
        }

        /// <summary>
        /// Paint Tooth Numbers
        /// </summary>
        /// <param name="offScreenDC">Graphics object for the grid's background image</param>
        /// <param name="rects">Cells for the background image</param>
        private void PaintTeethNumbers(Graphics offScreenDC, Array rects, Color NumberColor)
        {
            // Writes circled numbers over all 16 tooth columns. The top row gets numbers 1 to 16
            // from left to right, and the bottom row gets 33 - i, which is 32 down to 17 under the
            // same columns. GetToothNum converts each number to the numbering system GridData
            // selects.
            bool isBPE = measure == Measure.BPE;
            for (int i = 1; i < 17; i++)
            {
                RectangleF rectf = (RectangleF)rects.GetValue(0, 4 + i);

                // Nothing is drawn unless the view and its preferences exist, so a chart painted
                // before SetParentView has no tooth numbers.
                if (_ExamComparisonView != null &&
                    _ExamComparisonView.VisualPreferenceData != null &&
                    _ExamComparisonView.VisualPreferenceData.VisualPreferences != null)
                {
                    PaintCircledText(offScreenDC,
                        _ExamComparisonView.VisualPreferenceData.VisualPreferences.GetToothNum(i, GridData.InternationalNumbers),
                        rectf, NumberColor);

                    // The bottom number row is row 14 in the BPE grid and row 24 otherwise, the
                    // last row of each array. Moving Y down 8 pixels draws these circles lower in
                    // their cells than the top row's.
                    RectangleF rectf17 = (RectangleF)rects.GetValue(isBPE ? 14 : 24, 4 + i);
                    rectf17.Y = rectf17.Top + 8;
                    PaintCircledText(offScreenDC,
                        _ExamComparisonView.VisualPreferenceData.VisualPreferences.GetToothNum(33 - i, GridData.InternationalNumbers),
                        rectf17, NumberColor);
                }
                
            }
        }

        /// <summary>
        /// Returns the facial (upper) or lingual (lower) bar band and reports its width and height
        /// by ref. The facial band starts at row 2. The lingual band starts at row 10, 9 or 8 for
        /// BPE with up to three, four or five dates, and at row 17, 15 or 13 otherwise. Height is
        /// one row per date for BPE and two per date otherwise, with three dates as the minimum: 3
        /// or 6 rows for two or three dates.
        /// </summary>
        private RectangleF GetBarRect(Array rects, bool useTop, ref float width, ref float height)
        {
            bool isBPE = measure == Measure.BPE;

            int facialRow = 2;
            int lingualRow = isBPE ? 10 : 17;
            if (numOfComparisonDates == 4)
            {
                lingualRow = isBPE ? 9 : 15;
            }
            if (numOfComparisonDates == 5)
            {
                lingualRow = isBPE ? 8 : 13;
            }

            RectangleF rankingAreaOneS = (RectangleF)rects.GetValue(facialRow, 0);
            RectangleF rankingAreaTwoS = (RectangleF)rects.GetValue(lingualRow, 0);
            RectangleF rankingAreaCol = (RectangleF)rects.GetValue(facialRow, 1);

            float rankHeight = isBPE ? rankingAreaOneS.Height * 3 : rankingAreaOneS.Height * 6;
            if (numOfComparisonDates == 4)
            {
                rankingAreaTwoS = (RectangleF)rects.GetValue(lingualRow, 0);
                rankHeight = isBPE ? rankingAreaOneS.Height * 4 : rankingAreaOneS.Height * 8;
            }
            if (numOfComparisonDates == 5)
            {
                rankingAreaTwoS = (RectangleF)rects.GetValue(lingualRow, 0);
                rankHeight = isBPE ? rankingAreaOneS.Height * 5 : rankingAreaOneS.Height * 10;
            }

            // Column 1 has the plain cell width, so 21 widths reach from the left edge of column 0
            // to the right edge of column 20. At the default width that is 21 × 39.43 ≈ 828,
            // ending 10 pixels short of the right side.
            float rankWidth = rankingAreaCol.Width * 21;
            RectangleF aboveRect = new RectangleF(rankingAreaOneS.Left, rankingAreaOneS.Top, rankWidth, rankHeight);
            RectangleF belowRect = new RectangleF(rankingAreaTwoS.Left, rankingAreaTwoS.Top, rankWidth, rankHeight);
            width = rankWidth;
            height = rankHeight;
            if (useTop)
                return aboveRect;
            return belowRect;
        }

        /// <summary>
        /// Fills the two data bands behind the cell values. With GradientOnBackground, the facial
        /// bar shades downward from start to end colour and the lingual bar shades back upward. The
        /// flat styles below apply otherwise.
        /// </summary>
        private void PaintGradientBars(Graphics g, Array rects, Color startColor, Color endColor)
        {
            float width = 0;
            float height = 0;
            RectangleF facialRect = GetBarRect(rects, true, ref width, ref height);
            RectangleF lingualRect = GetBarRect(rects, false, ref width, ref height);

            bool isBPE = measure == Measure.BPE;

            using (Brush barBrushDown = new System.Drawing.Drawing2D.LinearGradientBrush(facialRect, startColor, endColor, 90, true))
            {
                using (Brush barBrushFlat = new SolidBrush(endColor))
                {
                    using (Brush barBrushUp = new System.Drawing.Drawing2D.LinearGradientBrush(lingualRect, endColor, startColor, 90, true))
                    {
                        using (Brush barBrushDwnFlat = new SolidBrush(startColor))
                        {
                            // Skipped when GetBarRect reports a zero width or height, so a
                            // degenerate control size draws no bars.
                            if (width != 0 && height != 0)
                            {
                                if (_ExamComparisonView != null && _ExamComparisonView.VisualPreferenceData.VisualPreferences.GradientOnBackground)
                                {
                                    g.FillRectangle(barBrushDown, facialRect);
                                    g.FillRectangle(barBrushUp, lingualRect);
                                }
                                else
                                {
                                    // BPE bars have no facial/lingual split, so each is filled
                                    // with the start colour alone.
                                    if (isBPE)
                                    {
                                        g.FillRectangle(barBrushDwnFlat, facialRect);
                                        g.FillRectangle(barBrushDwnFlat, lingualRect);
                                    }
                                    else
                                    {
                                        // Each band is split at half its height, which is exactly
                                        // count rows because the band is twice that tall. Facial
                                        // rows sit in the top half of the upper band and the
                                        // bottom half of the lower band, so facial halves get the
                                        // start colour and lingual halves the end colour, matching
                                        // the row labels. The lower half is one pixel taller,
                                        // reaching under the frame line drawn later along the
                                        // band's bottom.
                                        RectangleF facialRect1 = new RectangleF(facialRect.Left, facialRect.Top, width, height / 2);
                                        RectangleF facialRect2 = new RectangleF(facialRect.Left, facialRect.Top + height / 2, width, height / 2 + 1);
                                        g.FillRectangle(barBrushDwnFlat, facialRect1);
                                        g.FillRectangle(barBrushFlat, facialRect2);

                                        facialRect1 = new RectangleF(lingualRect.Left, lingualRect.Top, width, height / 2);
                                        facialRect2 = new RectangleF(lingualRect.Left, lingualRect.Top + height / 2, width, height / 2 + 1);
                                        g.FillRectangle(barBrushFlat, facialRect1);
                                        g.FillRectangle(barBrushDwnFlat, facialRect2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes MAXILLARY in row 1 and MANDIBULAR in row 23 (row 13 for BPE), left-aligned in the
        /// wide label column. Each header sits between an arch's number row and its data block. For
        /// non-BPE measures each tooth column also gets a header in both arches: DCM over columns 5
        /// to 12 and MCD over columns 13 to 20.
        /// </summary>
        private void PaintColHeaders(Graphics offScreenDC, Array rects, Color color)
        {
            bool isBPE = measure == Measure.BPE;

            int mandIndex = isBPE ? 13 : 23;

            RectangleF r;
            r = (RectangleF)rects.GetValue(1, 0);
            PaintLabelText(offScreenDC, "MAXILLARY", r, color, StringAlignment.Near);
            r = (RectangleF)rects.GetValue(mandIndex, 0);
            PaintLabelText(offScreenDC, "MANDIBULAR", r, color, StringAlignment.Near);

            if (!isBPE)
            {
                Font labelFont = new System.Drawing.Font("Arial", 13, FontStyle.Bold);
                FontSizeCalc fontCalc = new FontSizeCalc();
                float faceHeight = fontCalc.GetFontThatFitsRect(labelFont, "DCM", (RectangleF)rects.GetValue(1, 4));
                labelFont = new Font(labelFont.Name, faceHeight, FontStyle.Bold);

                for (int i = 1; i < 9; i++)
                {
                    r = (RectangleF)rects.GetValue(1, 4 + i);
                    PaintLabelText(offScreenDC, "DCM", r, color, StringAlignment.Center);
                    r = (RectangleF)rects.GetValue(mandIndex, 4 + i);
                    PaintLabelText(offScreenDC, "DCM", r, color, StringAlignment.Center);
                    r = (RectangleF)rects.GetValue(1, 12 + i);
                    PaintLabelText(offScreenDC, "MCD", r, color, StringAlignment.Center);
                    r = (RectangleF)rects.GetValue(mandIndex, 12 + i);
                    PaintLabelText(offScreenDC, "MCD", r, color, StringAlignment.Center);
                }
            }
        }

        /// <summary>
        /// Labels each data row in column 0, right-aligned so the text ends just before the tooth
        /// columns. The rows match the ones PaintToothValues fills. For non-BPE measures, the first
        /// date row of each side block carries Facial or Lingual. The upper arch lists facial first
        /// and the lower arch lingual first, so in both arches the facial rows lie next to the
        /// tooth numbers.
        /// </summary>
        private void PaintRowHeaders(Graphics offScreenDC, Array rects, Color labelColor, Color changeColor)
        {
            bool isBPE = measure == Measure.BPE;
            // A count outside 2 to 5 matches no case and leaves every row unlabelled.
            switch (numOfComparisonDates)
            {
                // Two dates add a Change row between them, which holds the arrows from
                // PaintCellArrows. This is the only case that uses changeColor, which goes to the
                // second date's label. BPE uses rows 2 to 4 and 10 to 12; other measures use rows
                // 2 to 7 and 17 to 22.
                case 2:
                    if (isBPE)
                    {
                        RectangleF r = (RectangleF)rects.GetValue(2, 0);
                        PaintLabelText(offScreenDC, date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(3, 0);
                        PaintLabelText(offScreenDC, "Change", r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(4, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, changeColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(10, 0);
                        PaintLabelText(offScreenDC, date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(11, 0);
                        PaintLabelText(offScreenDC, "Change", r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(12, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, changeColor, StringAlignment.Far);
                    }
                    else
                    {
                        RectangleF r = (RectangleF)rects.GetValue(2, 0);
                        PaintLabelText(offScreenDC, "Facial   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(3, 0);
                        PaintLabelText(offScreenDC, "Change", r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(4, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, changeColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(5, 0);
                        PaintLabelText(offScreenDC, "Lingual   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(6, 0);
                        PaintLabelText(offScreenDC, "Change", r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(7, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, changeColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(17, 0);
                        PaintLabelText(offScreenDC, "Lingual   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(18, 0);
                        PaintLabelText(offScreenDC, "Change", r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(19, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, changeColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(20, 0);
                        PaintLabelText(offScreenDC, "Facial   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(21, 0);
                        PaintLabelText(offScreenDC, "Change", r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(22, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, changeColor, StringAlignment.Far);
                    }
                    break;
                // From three dates on there is no Change row, and dates simply follow one per row.
                // BPE uses rows 2 to 4 and 10 to 12, leaving a gap of rows between its blocks.
                case 3:
                    if (isBPE)
                    {
                        RectangleF r = (RectangleF)rects.GetValue(2, 0);
                        PaintLabelText(offScreenDC, date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(3, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(4, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(10, 0);
                        PaintLabelText(offScreenDC, date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(11, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(12, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                    }
                    else
                    {
                        RectangleF r = (RectangleF)rects.GetValue(2, 0);
                        PaintLabelText(offScreenDC, "Facial   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(3, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(4, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(5, 0);
                        PaintLabelText(offScreenDC, "Lingual   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(6, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(7, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(17, 0);
                        PaintLabelText(offScreenDC, "Lingual   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(18, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(19, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(20, 0);
                        PaintLabelText(offScreenDC, "Facial   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(21, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(22, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                    }
                    break;
                // Four dates: BPE uses rows 2 to 5 and 9 to 12. Other measures use rows 2 to 9 and
                // 15 to 22, where GetBarRect and PaintGridLines place the blocks for four dates.
                case 4:
                    if (isBPE)
                    {
                        RectangleF r = (RectangleF)rects.GetValue(2, 0);
                        PaintLabelText(offScreenDC, date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(3, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(4, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(5, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(9, 0);
                        PaintLabelText(offScreenDC, date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(10, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(11, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(12, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);

                    }
                    else
                    {
                        RectangleF r = (RectangleF)rects.GetValue(2, 0);
                        PaintLabelText(offScreenDC, "Facial   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(3, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(4, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(5, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(6, 0);
                        PaintLabelText(offScreenDC, "Lingual   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(7, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(8, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(9, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(15, 0);
                        PaintLabelText(offScreenDC, "Lingual   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(16, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(17, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(18, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(19, 0);
                        PaintLabelText(offScreenDC, "Facial   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(20, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(21, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(22, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                    }
                    break;
                // Five dates: BPE uses rows 2 to 6 and 8 to 12, leaving one empty row between the
                // blocks. Other measures use rows 2 to 11 and 13 to 22.
                case 5:
                    if (isBPE)
                    {
                        RectangleF r = (RectangleF)rects.GetValue(2, 0);
                        PaintLabelText(offScreenDC, date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(3, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(4, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(5, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(6, 0);
                        PaintLabelText(offScreenDC, date5.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(8, 0);
                        PaintLabelText(offScreenDC, date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(9, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(10, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(11, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(12, 0);
                        PaintLabelText(offScreenDC, date5.ToShortDateString(), r, labelColor, StringAlignment.Far);

                    }
                    else
                    {
                        RectangleF r = (RectangleF)rects.GetValue(2, 0);
                        PaintLabelText(offScreenDC, "Facial   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(3, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(4, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(5, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(6, 0);
                        PaintLabelText(offScreenDC, date5.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(7, 0);
                        PaintLabelText(offScreenDC, "Lingual   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(8, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(9, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(10, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(11, 0);
                        PaintLabelText(offScreenDC, date5.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(13, 0);
                        PaintLabelText(offScreenDC, "Lingual   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(14, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(15, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(16, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(17, 0);
                        PaintLabelText(offScreenDC, date5.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(18, 0);
                        PaintLabelText(offScreenDC, "Facial   " + date1.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(19, 0);
                        PaintLabelText(offScreenDC, date2.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(20, 0);
                        PaintLabelText(offScreenDC, date3.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(21, 0);
                        PaintLabelText(offScreenDC, date4.ToShortDateString(), r, labelColor, StringAlignment.Far);
                        r = (RectangleF)rects.GetValue(22, 0);
                        PaintLabelText(offScreenDC, date5.ToShortDateString(), r, labelColor, StringAlignment.Far);
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills every data cell of both arches, one table row at a time. For each row it picks a
        /// date and side, then paints the 16 upper cells at grid row 2 + row, for teeth 1 to 16
        /// with quadrant UpperRight. It then flips the side and paints the 16 lower cells at grid
        /// row lowRow + row - 1, for teeth 32 down to 17 with quadrant UpperLeft.
        /// </summary>
        private void PaintToothValues(Graphics offScreenDC, Array rects, Color labelColor, bool bVirtualDraw)
        {
            bool isBPE = measure == Measure.BPE;
            ToothSide side = ToothSide.Buccal;
            DateTime currentDate = new DateTime(1971, 1, 1);
            // BPE draws one row per date, but at least 3. Other measures draw a facial and a
            // lingual row per date, 2 × count but at least 6. With two dates, the extra rows above
            // the plain count are the change rows.
            int maxRow = numOfComparisonDates * 2;
            if (isBPE)
            {
                maxRow = numOfComparisonDates;
                if (maxRow < 3)
                {
                    maxRow = 3;
                };
            };
            // lowRow + row - 1 gives the lower-arch grid row. For non-BPE with two dates, lowRow =
            // 24 - 2 × 3 = 18, so rows 0 to 5 land on grid rows 17 to 22. With five dates, lowRow
            // = 14 and rows 0 to 9 land on 13 to 22. For BPE with four dates, lowRow = 14 - 4 = 10
            // and rows 0 to 3 land on 9 to 12.
            int lowRow = 24;
            if (isBPE)
            {
                lowRow = 14 - Math.Max(3, maxRow);
            }
            else
            {
                lowRow = 24 - (2 * Math.Max(numOfComparisonDates, 3));
                if (maxRow < 6)
                {
                    maxRow = 6;
                };
            };
            for (int row = 0; row < maxRow; row++)
            {
                // Maps the row number to a date and a side. The first half of the rows is buccal
                // in the upper arch, and the dates restart at date1 in the second half; for two
                // dates each half is three rows including the change row. BPE reaches only the
                // first half, so all its upper rows are buccal and all its lower rows lingual. A
                // count outside 2 to 5 matches no case, so the date is never taken from date1 to
                // date5.
                switch (numOfComparisonDates)
                {
                    case 2:
                        if (row == 0 || row == 3)
                        {
                            currentDate = this.date1;
                        }
                        else
                        {
                            currentDate = this.date2;
                        }
                        if (row > 2)
                        {
                            side = ToothSide.Lingual;
                        }
                        else
                        {
                            side = ToothSide.Buccal;
                        }
                        break;
                    case 3:
                        if (row == 0 || row == 3)
                        {
                            currentDate = this.date1;
                        }
                        else if (row == 1 || row == 4)
                        {
                            currentDate = this.date2;
                        }
                        else
                        {
                            currentDate = this.date3;
                        }
                        if (row > 2)
                        {
                            side = ToothSide.Lingual;
                        }
                        else
                        {
                            side = ToothSide.Buccal;
                        }
                        break;
                    case 4:
                        if (row == 0 || row == 4)
                        {
                            currentDate = this.date1;
                        }
                        else if (row == 1 || row == 5)
                        {
                            currentDate = this.date2;
                        }
                        else if (row == 2 || row == 6)
                        {
                            currentDate = this.date3;
                        }
                        else
                        {
                            currentDate = this.date4;
                        }
                        if (row > 3)
                        {
                            side = ToothSide.Lingual;
                        }
                        else
                        {
                            side = ToothSide.Buccal;
                        }
                        break;
                    case 5:
                        if (row == 0 || row == 5)
                        {
                            currentDate = this.date1;
                        }
                        else if (row == 1 || row == 6)
                        {
                            currentDate = this.date2;
                        }
                        else if (row == 2 || row == 7)
                        {
                            currentDate = this.date3;
                        }
                        else if (row == 3 || row == 8)
                        {
                            currentDate = this.date4;
                        }
                        else
                        {
                            currentDate = this.date5;
                        }
                        if (row > 4)
                        {
                            side = ToothSide.Lingual;
                        }
                        else
                        {
                            side = ToothSide.Buccal;
                        }
                        break;
                }
                for (byte tooth = 0; tooth < 16; ++tooth)
                {
                    // With two dates, row 1 (and row 4 for non-BPE) is the change row. Instead of
                    // numbers, it draws arrows comparing date1 with date2 across the whole cell.
                    if (numOfComparisonDates == 2 && (row == 1 || (!isBPE && row == 4)))
                    {
                        PaintCellArrows(offScreenDC, date1, date2, measure, (byte)(tooth + 1),
                            MouthQuadrant.UpperRight, side, (RectangleF)rects.GetValue(2 + row, 5 + tooth));
                    }
                    else
                    {
                        RectangleF rectf = (RectangleF)rects.GetValue(2 + row, 5 + tooth);

                        bool usedRedFlag;
                        string str;
                        Color paintColor;

                        // Each tooth cell is split into equal thirds: distal, gingival (the centre
                        // site) and mesial, from left to right, as the grid columns hold the
                        // Laterality sites (Distal left, Mesial right) under the DCM header. The
                        // second and third thirds start one pixel right of the exact third.
                        RectangleF rectDistal = new RectangleF(rectf.Left, rectf.Top, rectf.Width / 3, rectf.Height);
                        RectangleF rectGingiva = new RectangleF(rectf.Left + rectf.Width / 3 + 1, rectf.Top, rectf.Width / 3, rectf.Height);
                        RectangleF rectMesial = new RectangleF(rectf.Left + 2 * rectf.Width / 3 + 1, rectf.Top, rectf.Width / 3, rectf.Height);

                        // Walks the Laterality values from Distal up to Mesial. Any value in
                        // that range without a case below is fetched but drawn nowhere.
                        for (Laterality lab = Laterality.Distal; lab <= Laterality.Mesial; lab++)
                        {
                            // Reset for each site so one flagged site does not colour its
                            // neighbours; GetCellStr only ever sets the flag to true.
                            usedRedFlag = false;
                            str = GetCellStr(currentDate, lab, measure, (byte)(tooth + 1), MouthQuadrant.UpperRight, side, ref usedRedFlag);
                            paintColor = GetPaintCellTextColor(bVirtualDraw, usedRedFlag);
                            switch (lab)
                            {
                                case Laterality.Gingival:
                                    PaintLabelText(offScreenDC, str, rectGingiva, paintColor, StringAlignment.Center);
                                    break;
                                case Laterality.Mesial:
                                    PaintLabelText(offScreenDC, str, rectMesial, paintColor, StringAlignment.Center);
                                    break;
                                case Laterality.Distal:
                                    PaintLabelText(offScreenDC, str, rectDistal, paintColor, StringAlignment.Center);
                                    break;
                            }
                        }
                    }
                };
                // The lower arch uses the opposite side to the upper arch for the same row. For
                // counts 2 to 5 the switch resets side at the start of each row, so the flip lasts
                // only for the lower-arch loop.
                if (side == ToothSide.Buccal)
                {
                    side = ToothSide.Lingual;
                }
                else if (side == ToothSide.Lingual)
                {
                    side = ToothSide.Buccal;
                }
                // Lower-arch teeth run 32 down to 17 from left to right. Column 5 thus holds tooth
                // 32 under tooth 1, matching the 33 - i numbers from PaintTeethNumbers.
                for (byte tooth = 0; tooth < 16; ++tooth)
                {
                    if (numOfComparisonDates == 2 && (row == 1 || (!isBPE && row == 4)))
                    {
                        PaintCellArrows(offScreenDC, date1, date2, measure, (byte)(32 - tooth),
                            MouthQuadrant.UpperLeft, side, (RectangleF)rects.GetValue(lowRow + row - 1, 5 + tooth));
                    }
                    else
                    {
                        RectangleF rectf = (RectangleF)rects.GetValue(lowRow + row - 1, 5 + tooth);

                        bool usedRedFlag;
                        string str;
                        Color paintColor;

                        RectangleF rectDistal = new RectangleF(rectf.Left, rectf.Top, rectf.Width / 3, rectf.Height);
                        RectangleF rectGingiva = new RectangleF(rectf.Left + rectf.Width / 3 + 1, rectf.Top, rectf.Width / 3, rectf.Height);
                        RectangleF rectMesial = new RectangleF(rectf.Left + 2 * rectf.Width / 3 + 1, rectf.Top, rectf.Width / 3, rectf.Height);

                        for (Laterality lab = Laterality.Distal; lab <= Laterality.Mesial; lab++)
                        {
                            usedRedFlag = false;
                            str = GetCellStr(currentDate, lab, measure, (byte)(32 - tooth), MouthQuadrant.UpperLeft, side, ref usedRedFlag);
                            paintColor = GetPaintCellTextColor(bVirtualDraw, usedRedFlag);
                            switch (lab)
                            {
                                case Laterality.Gingival:
                                    PaintLabelText(offScreenDC, str, rectGingiva, paintColor, StringAlignment.Center);
                                    break;
                                case Laterality.Mesial:
                                    PaintLabelText(offScreenDC, str, rectMesial, paintColor, StringAlignment.Center);
                                    break;
                                case Laterality.Distal:
                                    PaintLabelText(offScreenDC, str, rectDistal, paintColor, StringAlignment.Center);
                                    break;
                            }
                        }
                    }
                };
            }
        }

        /// <summary>
        /// When a view exists, the red-flag colour takes priority. Otherwise data text uses the
        /// preference data colour on screen and black for virtual drawing. With no view every cell
        /// is white, flagged or not.
        /// </summary>
        private Color GetPaintCellTextColor(bool bVirtualDraw, bool useRedFlag)
        {
            Color paintColor;
            if (_ExamComparisonView != null)
            {
                if (useRedFlag)
                {
                    paintColor = _ExamComparisonView.VisualPreferenceData.VisualPreferences.ExamComparisonPrefs.EC_RedFlagColor;
                }
                else if(!bVirtualDraw)
                {
                    paintColor = _ExamComparisonView.VisualPreferenceData.VisualPreferences.ExamComparisonPrefs.EC_DataColor;
                }
                else
                {
                    paintColor = Color.Black;
                }
            }
            else
            {
                paintColor = Color.White;
            }
            return paintColor;
        }

        /// <summary>
        /// Paint Gridlines
        /// </summary>
        /// <param name="g">Graphics object for the grid's background image</param>
        private void PaintGridLines(Graphics g, Array rects, Color RectColor)
        {
            // Draws 2-pixel lines for each arch block in three passes. First come horizontal lines
            // along the top of every data row after the first, then vertical lines at the left of
            // tooth columns 5 to 20, then an outer frame. lowOffset is one row below the lower
            // block's first row, and extraCols is the block's row count minus one.
            bool isBPE = measure == Measure.BPE;
            Pen gridPen = new Pen(RectColor, 2.0f);

            int extraCols, i;
            int lowOffset = 18;
            // In BPE the lower block starts at row lowOffset - 1: row 10, 9 or 8 for up to three,
            // four or five dates, matching PaintToothValues. For two dates, extraCols = max(1, 2)
            // = 2, so each block has 3 rows: rows 2 to 4 above and rows 10 to 12 below.
            if (isBPE)
            {
                lowOffset = 11;
                if (numOfComparisonDates == 4)
                {
                    lowOffset = 10;
                }
                else if (numOfComparisonDates == 5)
                {
                    lowOffset = 9;
                }
                RectangleF lineTopLeft = new RectangleF(0, 0, 0, 0);
                RectangleF lineBottomRight = new RectangleF(0, 0, 0, 0);

                extraCols = numOfComparisonDates - 1;
                if (extraCols < 2)
                {
                    extraCols = 2;
                }

                for (i = 0; i < extraCols; i++)
                {
                    lineTopLeft = (RectangleF)rects.GetValue(3 + i, 0);
                    lineBottomRight = (RectangleF)rects.GetValue(3 + i, 20);
                    g.DrawLine (gridPen, lineTopLeft.Left, lineTopLeft.Top, lineBottomRight.Right, lineTopLeft.Top);
                    lineTopLeft = (RectangleF)rects.GetValue(lowOffset + i, 0);
                    lineBottomRight = (RectangleF)rects.GetValue(lowOffset + i, 20);
                    g.DrawLine(gridPen, lineTopLeft.Left, lineTopLeft.Top, lineBottomRight.Right, lineTopLeft.Top);
                }

                for (i = 0; i < 16; i++)
                {
                    lineTopLeft = (RectangleF)rects.GetValue(2, i + 5);
                    lineBottomRight = (RectangleF)rects.GetValue(2 + extraCols, i + 5);
                    g.DrawLine(gridPen, lineTopLeft.Left, lineTopLeft.Top, lineTopLeft.Left, lineBottomRight.Bottom);
                    lineTopLeft = (RectangleF)rects.GetValue(lowOffset - 1, i + 5);
                    lineBottomRight = (RectangleF)rects.GetValue(lowOffset - 1 + extraCols, i + 5);
                    g.DrawLine(gridPen, lineTopLeft.Left, lineTopLeft.Top, lineTopLeft.Left, lineBottomRight.Bottom);
                }
            }
            else  //not isBPE
            {

                // For other measures, extraCols = 2 × count - 1 with a minimum of 5, so a block
                // has 6, 8 or 10 rows. For four dates, lowOffset is 16 and extraCols is 7, giving
                // rows 2 to 9 above and rows 15 to 22 below.
                if (numOfComparisonDates == 4)
                {
                    lowOffset = 16;
                }
                else if (numOfComparisonDates == 5)
                {
                    lowOffset = 14;
                }

                RectangleF lineTopLeft = new RectangleF(0, 0, 0, 0);
                RectangleF lineBottomRight = new RectangleF(0, 0, 0, 0);

                extraCols = 2 * numOfComparisonDates - 1;
                if (extraCols < 5)
                {
                    extraCols = 5;
                }

                for (i = 0; i < extraCols; i++)
                {
                    lineTopLeft = (RectangleF)rects.GetValue(3 + i, 0);
                    lineBottomRight = (RectangleF)rects.GetValue(3 + i, 20);
                    g.DrawLine(gridPen, lineTopLeft.Left, lineTopLeft.Top, lineBottomRight.Right, lineTopLeft.Top);
                    lineTopLeft = (RectangleF)rects.GetValue(lowOffset + i, 0);
                    lineBottomRight = (RectangleF)rects.GetValue(lowOffset + i, 20);
                    g.DrawLine(gridPen, lineTopLeft.Left, lineTopLeft.Top, lineBottomRight.Right, lineTopLeft.Top);
                }

                for (i = 0; i < 16; i++)
                {
                    lineTopLeft = (RectangleF)rects.GetValue(2, i + 5);
                    lineBottomRight = (RectangleF)rects.GetValue(2 + extraCols, i + 5);
                    g.DrawLine(gridPen, lineTopLeft.Left, lineTopLeft.Top, lineTopLeft.Left, lineBottomRight.Bottom);
                    lineTopLeft = (RectangleF)rects.GetValue(lowOffset - 1, i + 5);
                    lineBottomRight = (RectangleF)rects.GetValue(lowOffset - 1 + extraCols, i + 5);
                    g.DrawLine(gridPen, lineTopLeft.Left, lineTopLeft.Top, lineTopLeft.Left, lineBottomRight.Bottom);
                }
            }
            // Each frame runs from the top-left of the block's first label cell to the
            // bottom-right of its last column-20 cell, so it also encloses the row labels.
            RectangleF def = (RectangleF)rects.GetValue(2, 0);
            RectangleF nef = (RectangleF)rects.GetValue(2 + extraCols, 20);
            g.DrawRectangle (gridPen, def.Left, def.Top, nef.Right - def.Left, nef.Bottom - def.Top);
            def = (RectangleF)rects.GetValue(lowOffset - 1, 0);
            nef = (RectangleF)rects.GetValue(lowOffset - 1 + extraCols, 20);
            g.DrawRectangle (gridPen, def.Left, def.Top, nef.Right - def.Left, nef.Bottom - def.Top);
            gridPen.Dispose();
        }

        /// <summary>
        /// Places up to three square icons in the three thirds of a cell, b1 to b3 from left to
        /// right, and a null image leaves its third empty. The icon side is the smaller of a third
        /// of the width and half the height, and each icon is centred in its third. For a 39.43 ×
        /// 18.6 cell, a third is 13.14, which is not below 9.3. The side is therefore 9.3, with
        /// xOffset = (13.14 - 9.3) / 2 ≈ 1.92 and yOffset = (18.6 - 9.3) / 2 = 4.65.
        /// </summary>
        private void PaintDirectionBmps(Graphics g, Image b1, Image b2, Image b3, RectangleF rf)
        {
            float dist = rf.Width / 3;
            //jumbled code to keep bitmap centered at odd heights and widths
            float sSize = dist;
            float xOffset = 0;
            float yOffset = 0;
            // When a third is narrower than half the height, the icon fills the third's width and
            // is centred only vertically. The rf.Height change comes after yOffset is computed and
            // is not read again.
            if (dist < rf.Height / 2)
            {
                yOffset = (rf.Height - sSize) / 2;
                rf.Height = sSize;
            }
            else
            {
                xOffset = (sSize - (rf.Height / 2)) / 2;
                sSize = (rf.Height / 2);
                yOffset = (rf.Height - sSize) / 2;
            };
            RectangleF bmpRF = new RectangleF(rf.Left + xOffset, rf.Top + yOffset, sSize, sSize);
            if (b1 != null)
            {
                g.DrawImage(b1, bmpRF);
            }
            if (b2 != null)
            {
                bmpRF = new RectangleF(rf.Left + dist + xOffset, rf.Top + yOffset, sSize, sSize);
                g.DrawImage(b2, bmpRF);
            }
            if (b3 != null)
            {
                bmpRF = new RectangleF(rf.Left + (2 * dist) + xOffset, rf.Top + yOffset, sSize, sSize);
                g.DrawImage(b3, bmpRF);
            }
        }

        /// <summary>
        /// Paint Text
        /// </summary>
        /// <param name="g">Graphics object for the background image</param>
        /// <param name="Text">String to be displayed</param>
        /// <param name="bounds">RectangleF defining bounds for the string</param>
        /// <param name="NumberColor">Color of teeth numbers</param>
        private void PaintLabelText(Graphics g, String Text, RectangleF bounds, Color NumberColor, StringAlignment alignment)
        {
            // Draws text in 8-point bold Arial whatever the cell size, aligned horizontally as
            // asked and centred vertically. A '+' marks a negative value from GetCellStr. The cell
            // is then first filled with the reverse background and the '+' signs are removed, so
            // "+3" shows as 3 on a filled cell.
            RectangleF strRect = new RectangleF();
            strRect = bounds;
            int posPlus = Text.IndexOf('+');

            Font numberFont = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
            // This smoothing mode stays set on the Graphics for all later drawing calls in the
            // same render.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            SolidBrush numberBrush = new SolidBrush(NumberColor);
            StringFormat format = new StringFormat();
            format.Alignment = alignment;
            format.LineAlignment = StringAlignment.Center;

            if (posPlus > -1)
            {
                SolidBrush backgoundBrush = PaintReverseBackgroundForNegativeGmValue(g, Text, strRect);
                // If the requested text colour matches the reverse background exactly, the text is
                // switched to white so it stays visible.
                if (CompareBrushColors(numberBrush, backgoundBrush))
                {
                    numberBrush = new SolidBrush(Color.White);
                }
                backgoundBrush.Dispose();
                // Removes every '+', not just the first, so "+>" becomes ">".
                while (posPlus > -1)
                {
                    Text = Text.Remove(posPlus, 1);
                    posPlus = Text.IndexOf('+');
                }
            }
            g.DrawString(Text, numberFont, numberBrush, strRect, format);
            numberFont.Dispose();
            numberBrush.Dispose();
        }

        /// <summary>
        /// Compares A, R, G and B one by one. Unlike Color equality, this treats a named colour and
        /// an ARGB colour with the same channels as equal.
        /// </summary>
        private static bool CompareBrushColors(SolidBrush drawBrush, SolidBrush brush)
        {
            return brush.Color.A == drawBrush.Color.A &&
                brush.Color.R == drawBrush.Color.R &&
                brush.Color.G == drawBrush.Color.G &&
                brush.Color.B == drawBrush.Color.B;
        }

        /// <summary>
        /// Fills the whole cell with the gingiva-lines preference colour, or black when there is no
        /// view. It returns the brush so the caller can compare colours, and the caller disposes
        /// it.
        /// </summary>
        private SolidBrush PaintReverseBackgroundForNegativeGmValue(Graphics g, String text, RectangleF strRect)
        {
            SolidBrush backgoundBrush;
            if (_ExamComparisonView != null)
            {
                backgoundBrush = new SolidBrush(_ExamComparisonView.VisualPreferenceData.VisualPreferences.ExamComparisonPrefs.EC_GingivaLinesColor);
            }
            else
            {
                backgoundBrush = new SolidBrush(Color.Black);
            }
            g.FillRectangle(backgoundBrush, strRect);
            return backgoundBrush;
        }


        /// <summary>
        /// Paint circled text
        /// </summary>
        /// <param name="g">Graphics object for the background image</param>
        /// <param name="Text">String to be displayed</param>
        /// <param name="bounds">RectangleF defining bounds for the string</param>
        /// <param name="NumberColor">Color of teeth numbers</param>
        private void PaintCircledText(Graphics g, String Text, RectangleF bounds, Color NumberColor)
        {
            // Every circle has the same diameter: the larger side of "44" measured in 13-point
            // bold Arial, minus 4. One-digit and two-digit numbers therefore get equal rings. The
            // ring is centred on the cell, nudged half a pixel left and one pixel up, and the
            // number is centred in the same cell.
            RectangleF strRect = new RectangleF();
            strRect = bounds;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            Pen circlePen = new Pen(NumberColor, 1.5f);
            Font numberFont = new System.Drawing.Font("Arial", 13, FontStyle.Bold);
            SizeF size = g.MeasureString("44", numberFont);
            float radius = Math.Max(size.Width, size.Height) - 4;
            PointF center = new PointF(strRect.X + strRect.Width / 2, strRect.Y + strRect.Height / 2);
            g.DrawEllipse(circlePen, center.X - .5f - radius / 2, center.Y - 1 - radius / 2, radius, radius);
            circlePen.Dispose();
            SolidBrush numberBrush = new SolidBrush(NumberColor);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            g.DrawString(Text, numberFont, numberBrush, strRect, format);
            numberFont.Dispose();
            numberBrush.Dispose();
        }
        #endregion

        /// <summary>
        /// Sets the parent of this object.
        /// </summary>
        /// <param name="ecv">
        /// This object's parent of type <see cref="Rallato.Perio.ExamComparison.ExamComparisonView"/>.
        /// </param>
        public void SetParentView (ExamComparisonView ecv)
        {
            // All data and preference access goes through this reference. No repaint is requested
            // here, so the new view appears on the next paint.
            _ExamComparisonView = ecv;
        }

        #region GetCellStr
        /// <summary>
        /// Returns a string for the desired cell from the Perio Exam Database
        /// </summary>
        /// <param name="date">The DateTime for the desired perio session</param>
        /// <param name="measure">The desired <see cref="Rallato.Perio.Common.Measure"/> measure</param>
        /// <param name="tooth">The desired tooth [1-32]</param>
        /// <param name="quad">The desired <see cref="Rallato.Perio.Common.MouthQuadrant"/> quadrant</param>
        /// <param name="side">The desired <see cref="Rallato.Perio.Common.ToothSide"/> side of the tooth</param>
        /// <param name="laterality">The desired <see cref="Rallato.Perio.Common.Laterality"/> laterality</param>
        /// <param name="useRedFlag">A boolean flag that says whether to use a red or white font</param>
        /// <returns>The string for the desired cell</returns>
        public string GetCellStr(DateTime date, Laterality laterality, Measure measure, byte tooth, MouthQuadrant quad, ToothSide side, ref bool useRedFlag)
        {
            // Builds the text for one site. Without GridData it returns an empty string, and a
            // blank site gives "_", or an empty string for BPE. A site with data goes through the
            // red-flag test and then the formatting below.
            string s = string.Empty;
            if (GridData != null)
            {
                if (!GridData.SiteIsBlank(date, measure, tooth, quad, side, laterality))
                {
                    int siteData = GridData.GetSiteData(date, measure, tooth, quad, side, laterality);
                    // The flag is set when the measure is ProbeDepth or ClinAttach, that limit is
                    // enabled in the preferences, and the signed value is at or above the limit.
                    // The test runs before any negation below, and the flag is never cleared here.
                    if (measure == Measure.ProbeDepth && _ExamComparisonView.VisualPreferenceData.VisualPreferences.HasProbingDepthRedFlagLimit &&
                        _ExamComparisonView.VisualPreferenceData.VisualPreferences.ProbingDepthRedFlagLimit <= siteData)
                    {
                        useRedFlag = true;
                    }
                    else if (measure == Measure.ClinAttach && _ExamComparisonView.VisualPreferenceData.VisualPreferences.HasClinicalAttachmentLevelRedFlagLimit &&
                        _ExamComparisonView.VisualPreferenceData.VisualPreferences.ClinicalAttachmentLevelRedFlagLimit <= siteData)
                    {
                        useRedFlag = true;
                    }
                    // Values are shown as one character after any sign. Values above 9 become ">",
                    // and a negative value gets a leading '+' before its absolute value, which
                    // PaintLabelText turns into a reverse-coloured cell. For example, 7 gives "7",
                    // 12 gives ">", -3 gives "+3" and -15 gives "+>".
                    if (siteData < 0)
                    {
                        siteData *= -1;
                        if (siteData > 9)
                        {
                            s += "+>";
                        }
                        else
                        {
                            s += "+" + siteData.ToString();
                        }
                    }
                    else if (siteData > 9)
                    {
                        s += ">";
                    }
                    else
                    {
                        s += siteData.ToString();
                    }
                }
                else
                {
                    if (measure != Measure.BPE)
                    {
                        s += "_";
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Draws up to three change arrows in one tooth cell, one per site, comparing date1 with
        /// date2. A site gets an arrow only when neither date is blank there. dir is true when
        /// date1 is earlier. It is passed to GetComparison and picks the down variant when true and
        /// the up variant when false.
        /// </summary>
        public void PaintCellArrows(Graphics offScreenDC, DateTime date1, DateTime date2,
            Measure measure, byte tooth, MouthQuadrant quad, ToothSide side, RectangleF rectf)
        {
            Image gingivaImg = null;
            Image mesialImg = null;
            Image distalImg = null;
            Image imgTemp = null;
            // Covers the same Laterality range as PaintToothValues. Only the Distal, Gingival and
            // Mesial results are kept, and they go to PaintDirectionBmps in that left-to-right
            // order.
            for (Laterality lab = Laterality.Distal; lab <= Laterality.Mesial; lab++)
            {
                if (GridData != null && !GridData.SiteIsBlank(date1, measure, tooth, quad, side, lab)
                    && !GridData.SiteIsBlank(date2, measure, tooth, quad, side, lab))
                {
                    bool dir = date1 < date2;
                    int b = GridData.GetComparison(date1, date2, measure, tooth, quad, side, lab, dir);
                    // GetComparison's result picks the image. Above 2 gives a strong red, 1 or 2 a
                    // light red, -1 or -2 a light green, below -2 a strong green, and 0 no image.
                    if (b > 2)
                    {
                        imgTemp = dir ? Rallato.PerioResources.SharedResources.Red_Dwn() : Rallato.PerioResources.SharedResources.Red_Up();
                    }
                    else if (b > 0 && b <= 2)
                    {
                        imgTemp = dir ? Rallato.PerioResources.SharedResources.Red_Dwn_Light() : Rallato.PerioResources.SharedResources.Red_Up_Light();
                    }
                    else if (b < 0 && b >= -2)
                    {
                        imgTemp = dir ? Rallato.PerioResources.SharedResources.Green_Dwn_Light() : Rallato.PerioResources.SharedResources.Green_Up_Light();
                    }
                    else if (b < -2)
                    {
                        imgTemp = dir ? Rallato.PerioResources.SharedResources.Green_Dwn() : Rallato.PerioResources.SharedResources.Green_Up();
                    }
                    if (lab == Laterality.Gingival)
                    {
                        gingivaImg = imgTemp;
                    }
                    else if (lab == Laterality.Mesial)
                    {
                        mesialImg = imgTemp;
                    }
                    else if (lab == Laterality.Distal)
                    {
                        distalImg = imgTemp;
                    }
                    // Cleared so that a site whose comparison is 0 does not reuse the previous
                    // site's image.
                    imgTemp = null;
                }
            }
            PaintDirectionBmps(offScreenDC, distalImg, gingivaImg, mesialImg, rectf);
        }
        #endregion

        /// <summary>
        /// Caps a color byte at 255.
        /// </summary>
        /// <param name="colorByte">The color byte to be capped. Values greater than 255 will be set to 255.</param>
        /// <returns>The capped color byte.</returns>
        private int CapTo255(int colorByte)
        {
            // Only the upper bound is enforced; values below 0 come back unchanged.
            if (colorByte > 255)
            {
                colorByte = 255;
            }

            return colorByte;
        }

        /// <summary>
        /// Renders the chart at the requested size into a new 300-DPI bitmap and returns it; the
        /// caller owns the bitmap and must dispose it. It uses the virtual colour set: black text
        /// and lines, white bars and no background fill. The size can differ from the control's,
        /// because CreateControlBmp recomputes every cell from newWidth and newHeight.
        /// </summary>
        public Bitmap CloneCurrentView(bool excludeBackground, int newWidth, int newHeight)
        {
            Bitmap offScreenBmp = null;
            // Set before rendering and restored in finally, so even an exception during drawing
            // leaves the flag false for later on-screen paints.
            m_ExcludeBackground = excludeBackground;
            try
            {
                offScreenBmp = new Bitmap(newWidth, newHeight);
                // SetResolution changes the DPI, not the pixel size, and the layout stays in
                // pixels. Fonts given in points follow the DPI, though: an 8-point label draws
                // about 33 pixels tall here, against about 11 on a 96-DPI screen.
                offScreenBmp.SetResolution(300, 300);
                Graphics offScreenDC = Graphics.FromImage(offScreenBmp);
                using (offScreenDC)
                {
                    CreateControlBmp(newHeight, newWidth, offScreenDC, true);
                }
            }
            finally
            {
                m_ExcludeBackground = false;
            }

            return offScreenBmp;
        }
    }
}
