/*
 * Represents a rectangular block of a parent grid's cells, spanning startRow..endRow and
 * startCol..endCol inclusive, and paints it as one unit. The constructor validates the span,
 * copies color and fonts from the parent, picks the tooth-numbering style and calls ResizeMe.
 * ResizeMe resizes each child cell and derives the block's float and integer bounds plus a square
 * text rectangle from the first and last cells. Paint dispatches on Layout to image,
 * background-with-text or circled-number drawing. The Layout, Text, ForeColor, Font and NumberFont
 * setters invalidate the parent over Bounds on a real change, and the indexer turns block-local
 * coordinates into the parent's.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid
{
    /// <summary>
    /// Summary description for SuperCell.
    /// </summary>
    public class SuperCell : IPerioSuperCell
    {
        #region Members
        private Image image;                //for image layout types
        private int alpha;                  //transparency for image layout types
        private int textAlpha = 255;        //transparency for text
        private ISuperCellParent parent;   //parent grid
        private int startRow, startCol;     //start row/column
        private int endRow, endCol;         //end row/column
        private GridCellLayout layout;      //layout mode
        //for text layout types
        private string text;                //text of the cell
        private Color foreColor;            //color of the text
        private Font font;                  //font of the text
        private Font numberFont;            //smaller font for circled text
        private StringFormat drawFormat;    //string drawing format
        /// <summary>
        /// Square drawing area for circled text, sized in ResizeMe to the shorter side of BoundsF.
        /// PaintCircledText moves its X and Y for one draw and then puts them back.
        /// </summary>
        private RectangleF StringRect;

        private RectangleF m_RectF;        //coordinates of the supercell
        /// <summary>
        /// Integer copy of m_RectF with each edge truncated; used for invalidation, borders and the
        /// background blit.
        /// </summary>
        private Rectangle m_Rect;          //coordinates of the supercell top-left
        /// <summary>
        /// Offscreen target for PaintImage, reused while its size matches the truncated BoundsF.
        /// </summary>
        private Bitmap m_Bmp;

        /// <summary>
        /// Read by PaintBorders; the constructor sets it to true.
        /// </summary>
        public bool ShowBorder;
        /// <summary>
        /// PaintCircledText looks this up by the parsed circled number when international numbering
        /// is on, and only for values up to 32, which matches its 33 entries.
        /// </summary>
        byte[] _internationalToothNumbers = { 0, 18, 17, 16, 15, 14, 13, 12, 11, 21, 22, 23, 24, 25, 26, 27, 28, 38, 37, 36, 35, 34, 33, 32, 31, 41, 42, 43, 44, 45, 46, 47, 48 };
        byte _toothPosition;
        ToothSide _side;
        bool m_UseInternationalToothNumbering;
        #endregion Members

        #region Constructor/Destructor

        /// <summary>
        /// Creates a SuperCell.
        /// </summary>
        /// <param name="container">Parent PerioGrid.</param>
        /// <param name="startR">Start row.</param>
        /// <param name="startC">Start column.</param>
        public SuperCell(ISuperCellParent container, int startR, int startC, int endR, int endC)
        {
            // Rejects negative indices and reversed spans. A start equal to its end is allowed and
            // gives a one-row or one-column block.
            if (startR < 0 || startC < 0 || endR < 0 || endC < 0)
            {
                throw new Exception("Out of bounds in SuperCell constructor");
            }

            if (endR < startR)
            {
                throw new Exception("SuperCell must have positive row size.");
            }

            if (endC < startC)
            {
                throw new Exception("SuperCell must have positive column size.");
            }

            // parent must be set before the lines below, because they read its color and fonts and
            // the Text setter calls Parent.Invalidate.
            this.parent = container;

            startRow = startR;
            startCol = startC;
            endRow = endR;
            endCol = endC;

            foreColor = parent.ForeColor;
            font = parent.Font;
            numberFont = parent.NumberFont;
            // text starts null, so this counts as a change and invalidates the parent over a
            // still-empty Bounds, since ResizeMe has not run yet.
            Text = string.Empty;
            ShowBorder = true;
            // International numbering is used when the current region name is anything other than
            // "US", or when the General/IntlToothNum app setting equals 1.
            // UseInternationalToothNumbering can change it later.
            if (System.Globalization.RegionInfo.CurrentRegion.Name != "US" || Rallato.Shared.Nondb.RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0) == 1)
            {
                UseInternationalToothNumbering = true;
            }
            else
            {
                UseInternationalToothNumbering = false;
            }

            //setup drawing formatters
            drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;
            drawFormat.FormatFlags = StringFormatFlags.NoWrap;

            // Must come last: it needs parent and the span, and it computes the bounds and
            // StringRect that painting depends on.
            ResizeMe();
        }

        #endregion Constructor/Destructor

        #region Drawing Methods
        /// <summary>
        /// Text must hold an integer, because int.Parse throws otherwise. The square StringRect is
        /// centred in BoundsF and moved 4 pixels up for numbers above 16 or down for the rest. The
        /// ellipse is outlined there, and the number is drawn one pixel further down and right.
        /// </summary>
        private void PaintCircledText(Graphics g)
        {
            //save the string rectangle
            float X = StringRect.X;
            float Y = StringRect.Y;


            Color numberColor = GetNumberColor();

            //center the rectangle within the supercell for drawing
            StringRect.X = BoundsF.X + (BoundsF.Width / 2) - (StringRect.Width / 2);
            StringRect.Y = BoundsF.Y + (BoundsF.Height / 2) - (StringRect.Height / 2);

            //draw the ellipse
            byte toothNumer = (byte)int.Parse(Text);
            if (toothNumer > 16)
            {
                StringRect.Y -= 4;
            }
            else
            {
                StringRect.Y += 4;
            }

            g.SmoothingMode = SmoothingMode.HighQuality;

            Pen erenpen = new Pen(numberColor, 1.5f);
            g.DrawEllipse(erenpen, StringRect);
            erenpen.Dispose();

            StringRect.X += 1;
            StringRect.Y += 1;


            //draw the text
            SolidBrush ctbrush = new SolidBrush(numberColor);
            // With international numbering on, numbers 0 to 32 are replaced by the table entry at
            // that index. Larger numbers, or numbering off, draw Text as it is.
            if (UseInternationalToothNumbering && toothNumer <= 32)
            {
                g.DrawString(_internationalToothNumbers[toothNumer].ToString(),
                    numberFont, ctbrush, StringRect, drawFormat);
            }
            else
            {
                g.DrawString(Text,
                    numberFont, ctbrush, StringRect, drawFormat);
            }

            //restore the string rectangle
            StringRect.X = X;
            StringRect.Y = Y;

            //dispose of the brush
            ctbrush.Dispose();
        }

        /// <summary>
        /// Casts parent to PerioGrid, so the parent must be one. Without visual preferences a fixed
        /// light blue is returned.
        /// </summary>
        private Color GetNumberColor()
        {
            Color numberColor;

            // if there are visual preferences, use them
            if (((PerioGrid)parent).VisualPreferences != null)
            {
                numberColor = ((PerioGrid)parent).VisualPreferences.DataEntryPrefs.ToothNumbersColor;
            } // default to blue
            else
            {
                numberColor = Color.FromArgb(74, 176, 238);
            }
            return numberColor;
        }

        /// <summary>
        /// Called on each paint pass; any layout value other than the four handled here throws an
        /// exception.
        /// </summary>
        internal void Paint(Graphics g)
        {
            switch (Layout)
            {
                case GridCellLayout.Image:
                case GridCellLayout.ImageStretch:
                    {
                        PaintImage(g);
                    }
                    break;

                case GridCellLayout.Background:
                    {
                        PaintBackground(g);
                    }
                    break;

                case GridCellLayout.CircledText:
                    {
                        PaintCircledText(g);
                    }
                    break;

                default:
                    {
                        throw new Exception("nyi");
                    }
            }
        }

        /// <summary>
        /// Draws with a shared system pen, so the pen is not disposed here; the outline follows the
        /// truncated integer Bounds.
        /// </summary>
        internal void PaintBorders(System.Drawing.Graphics g)
        {
            //only show border if showborder = true, else do nothing
            if (ShowBorder)
            {
                //draw a simple borders around cell
                Pen sp = SystemPens.ControlText;
                g.DrawRectangle(sp, Bounds);
            }
        }

        /// <summary>
        /// Builds the background and text in an offscreen bitmap the size of Bounds, then copies it
        /// onto g at Bounds. The empty-size check avoids constructing a zero-sized Bitmap, which
        /// throws.
        /// </summary>
        internal void PaintBackground(Graphics g)
        {
            if (!Bounds.Size.IsEmpty)
            {
                //and the background as a pattern on top; background patterns are generally
                //uninteresting, and so drawn manually;
                Bitmap background = new Bitmap(Bounds.Width, Bounds.Height);
                Graphics bg = Graphics.FromImage(background);

                // brush is either system color or process color
                SolidBrush brush;
                // Without visual preferences, the parent back color is used at this block's Alpha.
                // With them, the preference color is used as stored and Alpha has no effect.
                if (((PerioGrid)parent).VisualPreferences == null)
                {
                    brush = new SolidBrush(Color.FromArgb(Alpha, Parent.BackColor));
                }
                else
                {
                    brush = new SolidBrush(((PerioGrid)parent).VisualPreferences.DataEntryPrefs.DE_DataBackgroundEndColor);
                }

                //fill entire bounds with the parent background color
                bg.CompositingMode = CompositingMode.SourceCopy;
                bg.FillRectangle(brush, 0, 0, background.Width, background.Height);

                //paint text on background
                PaintText(bg);

                g.DrawImage(background, Bounds);

                //cleanup
                background.Dispose();
                bg.Dispose();
                brush.Dispose();
            }
        }

        /// <summary>
        /// Draws into a rectangle at the origin with the block's size. g must therefore be a
        /// surface whose origin is the block's top-left corner, as the offscreen bitmap in
        /// PaintBackground is.
        /// </summary>
        internal void PaintText(Graphics g)
        {
            //the text
            SolidBrush sb = new SolidBrush(Color.FromArgb(TextAlpha, ForeColor));

            //alignment
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = System.Drawing.StringAlignment.Center;
            sf.LineAlignment = System.Drawing.StringAlignment.Center;

            //draw the string
            g.DrawString(Text, Font, sb, new RectangleF(0f, 0f, BoundsF.Width, BoundsF.Height), sf);

            //cleanup
            sb.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Redraws into m_Bmp and reallocates it only when the truncated BoundsF size differs. Only
        /// the ImageStretch layout draws anything: the image is stretched to fill m_Bmp, which is
        /// then drawn onto g at ImageRect, the aspect-fitted area. With no Image set, m_Bmp is
        /// drawn without it.
        /// </summary>
        internal void PaintImage(Graphics g)
        {
            //ensure that our target image exists and is properly sized
            if (m_Bmp == null ||
                (m_Bmp.Size.Width != (int)BoundsF.Width || m_Bmp.Size.Height != (int)BoundsF.Height))
            {
                m_Bmp = new Bitmap((int)BoundsF.Width, (int)BoundsF.Height);
            }
            Graphics bg = Graphics.FromImage(m_Bmp);

            //fill image background to be transparent
            Brush b = new SolidBrush(Color.Transparent);
            bg.FillRectangle(b, 0f, 0f, m_Bmp.Width, m_Bmp.Height);

            //the image
            if (Layout == GridCellLayout.ImageStretch)
            {
                if (Image != null)
                {
                    bg.CompositingMode = CompositingMode.SourceCopy;
                    bg.DrawImage(Image, 0, 0, m_Bmp.Width, m_Bmp.Height);
                }
                g.DrawImage(m_Bmp, ImageRect);
            }

            //cleanup
            bg.Dispose();
        }
        #endregion Drawing Methods

        #region Properties

        /// <summary>
        /// The parent of this SuperCell
        /// </summary>
        public ISuperCellParent Parent
        {
            get
            {
                return parent;
            }
        }

        public int StartRow
        {
            get
            {
                return startRow;
            }
        }

        public int StartColumn
        {
            get
            {
                return startCol;
            }
        }

        public int EndRow
        {
            get
            {
                return endRow;
            }
        }

        public int EndColumn
        {
            get
            {
                return endCol;
            }
        }

        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                if (image != value)
                {
                    image = value;
                }
            }
        }

        /// <summary>
        /// Clamped to 0–255, e.g. 300 becomes 255 and -5 becomes 0. Only the background fill
        /// without visual preferences reads it.
        /// </summary>
        [DefaultValue(0)]
        public int Alpha
        {
            get
            {
                return alpha;
            }
            set
            {
                if (value > 255)
                {
                    value = 255;
                }
                if (value < 0)
                {
                    value = 0;
                }
                alpha = value;
            }
        }

        /// <summary>
        /// Clamped to 0–255 like Alpha; PaintText applies it to ForeColor.
        /// </summary>
        [DefaultValue(255)]
        public int TextAlpha
        {
            get
            {
                return textAlpha;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 255)
                {
                    value = 255;
                }
                textAlpha = value;
            }
        }

        [DefaultValue(GridCellLayout.Background)]
        public GridCellLayout Layout
        {
            get
            {
                return layout;
            }
            // Invalidates the parent only on a real change, so it repaints the block in its new
            // layout.
            set
            {
                if (layout != value)
                {
                    layout = value;

                    Parent.Invalidate(Bounds);
                }
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                if (text != value)
                {
                    text = value;

                    Parent.Invalidate(Bounds);
                }
            }
        }

        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                if (foreColor != value)
                {
                    foreColor = value;

                    Parent.Invalidate(Bounds);
                }
            }
        }

        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                if (font != value)
                {
                    font = value;
                    Parent.Invalidate(Bounds);
                }
            }
        }

        public Font NumberFont
        {
            get
            {
                return numberFont;
            }
            set
            {
                if (numberFont != value)
                {
                    numberFont = value;
                    Parent.Invalidate(Bounds);
                }
            }
        }

        /// <summary>
        /// Aspect-fits the image inside BoundsF and centres it. Example: a 100x50 slot (aspect 2)
        /// and a 200x200 image (aspect 1) take the else branch: height 50, width 50, x offset 25, y
        /// offset 0. Without an image, an empty rectangle at the origin is returned.
        /// </summary>
        public RectangleF ImageRect
        {
            get
            {
                if (Image != null)
                {
                    float width, height, x, y;

                    RectangleF rect = BoundsF;
                    float aspectSlot = rect.Width / rect.Height;

                    float aspectImage = (float)Image.Width / image.Height;
                    if (aspectImage >= aspectSlot)
                    {
                        width = rect.Width;
                        height = width / aspectImage;
                    }
                    else
                    {
                        height = rect.Height;
                        width = height * aspectImage;
                    }

                    x = rect.X + (rect.Width - width) / 2;
                    y = rect.Y + (rect.Height - height) / 2;

                    return new RectangleF(x, y, width, height);
                }
                else
                {
                    return new RectangleF(0f, 0f, 0f, 0f);
                }
            }
        }

        public RectangleF BoundsF
        {
            get
            {
                return this.m_RectF;
            }
        }

        public Rectangle Bounds
        {
            get
            {
                return m_Rect;
            }
        }

        /// <summary>
        /// row and col are relative to the block; e.g. with StartRow 3 and StartColumn 2, [1,0]
        /// returns the parent's cell at row 4, column 2. Indices outside 0..Height-1 or 0..Width-1
        /// throw.
        /// </summary>
        public IGridCell this[int row, int col]
        {
            get
            {
                //bounds check
                if (StartRow < 0)
                {
                    throw new Exception("start row < 0");
                }

                if ((row < 0) || (col < 0) || (row >= Height) || (col >= Width))
                {
                    throw new Exception("out of range Row: " + row + " Col:" + col);
                }

                return Parent[(this.StartRow + row), (this.StartColumn + col)];
            }
        }

        /// <summary>
        /// Spans are inclusive, so startCol 2 and endCol 5 give a width of 4.
        /// </summary>
        public int Width
        {
            get
            {
                return endCol - startCol + 1;
            }
        }

        public int Height
        {
            get
            {
                return endRow - StartRow + 1;
            }
        }

        public byte ToothPosition
        {
            get { return _toothPosition; }
            set { _toothPosition = value; }
        }

        public ToothSide Side
        {
            get { return _side; }
            set { _side = value; }
        }

        /// <summary>
        /// Scans only the block's first column and returns the first row whose cell has the given
        /// measurement, or -1 when none matches.
        /// </summary>
        public int RowForMeasurement(Measure measurement)
        {
            for (int row = 0; row < this.Height; row++)
            {
                if (this[row, 0].Measurement == measurement)
                {
                    return row;
                }
            }
            return -1;
        }

        /// <summary>
        /// Scans only the first row in the same way and returns the first matching column, or -1.
        /// </summary>
        public int ColForLaterality(Laterality laterality)
        {
            for (int col = 0; col < this.Width; col++)
            {
                if (this[0, col].Lateralness == laterality)
                {
                    return col;
                }
            }
            return -1;
        }

        public bool UseInternationalToothNumbering
        {
            get { return m_UseInternationalToothNumbering; }
            set { m_UseInternationalToothNumbering = value; }
        }

        #endregion Properties

        #region Miscellaneous Methods

        /// <summary>
        /// Child cells are resized first, so their BoundsF values are current before the block's
        /// bounds are taken from the top-left and bottom-right cells.
        /// </summary>
        public void ResizeMe()
        {
            //resize our cells
            for (int r = 0; r < this.Height; r++)
            {
                for (int c = 0; c < this.Width; c++)
                {
                    this[r, c].ResizeMe();
                }
            }

            // Assigns the field directly, so a changed parent number font is picked up without
            // invalidating the parent.
            this.numberFont = this.Parent.NumberFont;

            //bounds
            if ((Width > 0) && (Height > 0))
            {
                RectangleF tl = this[0, 0].BoundsF;
                RectangleF br = this[Height - 1, Width - 1].BoundsF;
                m_RectF = RectangleF.FromLTRB(tl.X, tl.Y, br.Right, br.Bottom);
            }
            else
            {
                m_RectF = new RectangleF(0f, 0f, 0f, 0f);
            }

            // Truncates each edge: a float span from 10.7 to 50.9 becomes 10 to 50.
            m_Rect = Rectangle.FromLTRB((int)m_RectF.X, (int)m_RectF.Y, (int)m_RectF.Right, (int)m_RectF.Bottom);
            m_Bmp = new Bitmap(Bounds.Height, Bounds.Width);

            // StringRect becomes a square at the BoundsF origin with the shorter side; a 40x60
            // block gives a 40x40 square.
            StringRect = BoundsF;
            if (BoundsF.Height > BoundsF.Width)
            {
                StringRect.Height = StringRect.Width;
            }
            else
            {
                StringRect.Width = StringRect.Height;
            }
        }

        #endregion Miscellaneous Methods
    }
}
