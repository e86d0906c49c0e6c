/*
 * Holds one cell of the perio grid and paints it. The constructor records the cell's place and
 * asks the parent grid for its bounds, so the grid's row and column sizes must be ready before
 * cells are made. Setting the text, image or layout invalidates the cell's stored bounds on the
 * parent so the next paint picks up the change. Paint chooses the fill, the content and the focus
 * outline from the cell's flags, and the text color comes from red-flag and old-exam colors that
 * all cells share.
 */
using System;
using System.Drawing;
using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid
{
    /// <summary>
    /// One cell of the perio grid: its place (row, column, tooth, side, laterality, measurement),
    /// what it shows (text or image) and how (colors, focus, red flag, value from the old exam).
    /// Its bounds follow the grid's row and column geometry.
    /// </summary>
    public class GridCell : IGridCell, IDisposable
    {
        // Data entry colors shared by all cells; SetColors on any cell sets them.
        private static Color _redFlagColor = Color.Red;
        /// <summary>
        /// Static, so a SetColors call changes how every cell paints, including cells already on
        /// screen once they repaint.
        /// </summary>
        private static Color _redFlagForOldExamColor = Color.IndianRed;
        private static Color _fromOldExamColor = Color.Gray;

        private readonly int _row;
        private readonly int _column;
        private readonly IPerioGrid _parent;
        private readonly byte _toothPosition;
        private readonly Laterality _lateralness;
        private readonly ToothSide _side;
        private readonly Measure _measurement;

        private string _text = string.Empty;
        private Image _image;
        private GridCellLayout _layout = GridCellLayout.Text;
        /// <summary>
        /// Set by whoever groups cells into super cells; SuperCellRow and SuperCellCol are measured
        /// from its start row and column.
        /// </summary>
        private IPerioSuperCell _superCell;
        private Font _font;
        private Color _backColor = Color.Transparent;
        private Color _foregroundColor = Color.Empty;
        private bool _focused;
        private bool _reversed;
        private RectangleF _boundsF;
        private Rectangle _bounds;

        public GridCell(int row, int column, IPerioGrid parent, byte toothPosition, Laterality lateralness, ToothSide side, Measure measurement)
        {
            _row = row;
            _column = column;
            _parent = parent;
            _toothPosition = toothPosition;
            _lateralness = lateralness;
            _side = side;
            _measurement = measurement;
            ResizeMe();
        }

        #region Place

        public byte ToothPosition { get { return _toothPosition; } }
        public ToothSide Side { get { return _side; } }
        public Laterality Lateralness { get { return _lateralness; } }
        public Measure Measurement { get { return _measurement; } }
        public int Row { get { return _row; } }
        public int Column { get { return _column; } }
        public IPerioGrid Parent { get { return _parent; } }

        public bool HasSuperCell()
        {
            return _superCell != null;
        }

        public IPerioSuperCell SuperCell
        {
            get { return _superCell; }
            set { _superCell = value; }
        }

        /// <summary>
        /// Row and column within the super cell; -1 when the cell belongs to none.
        /// </summary>
        public int SuperCellRow
        {
            // Offset from the super cell's first row; for example, a cell on row 7 in a super cell
            // starting at row 5 gives 2.
            get { return _superCell == null ? -1 : _row - _superCell.StartRow; }
        }

        public int SuperCellCol
        {
            get { return _superCell == null ? -1 : _column - _superCell.StartColumn; }
        }

        public RectangleF BoundsF { get { return _boundsF; } }
        public Rectangle Bounds { get { return _bounds; } }

        /// <summary>
        /// Recomputes the bounds from the grid's current row heights and column widths.
        /// </summary>
        public void ResizeMe()
        {
            // The sums through the previous column and row give the cell's left and top edges, so
            // the cell begins where the preceding column and row end.
            float x = _parent.ColumnHeightSum(_column - 1);
            float y = _parent.RowHeightSum(_row - 1);
            _boundsF = new RectangleF(x, y, _parent.ColumnWidth(_column), _parent.RowHeight(_row));
            // Each edge is truncated separately, so a cell from 10.6 to 30.2 becomes 10 to 30 with
            // width 20, and neighbouring integer cells share edges without gaps.
            _bounds = Rectangle.FromLTRB((int)_boundsF.Left, (int)_boundsF.Top, (int)_boundsF.Right, (int)_boundsF.Bottom);
        }

        #endregion

        #region Content and look

        public string Text
        {
            get { return _text; }
            set
            {
                // Null is stored as empty, and an unchanged value causes no repaint.
                string text = value ?? string.Empty;
                if (text != _text)
                {
                    _text = text;
                    // Invalidates the stored bounds, which only follow the grid after ResizeMe has
                    // run.
                    _parent.Invalidate(_bounds);
                }
            }
        }

        public Image Image
        {
            get { return _image; }
            set
            {
                // Repaints on every set, even when the same image is set again.
                _image = value;
                _parent.Invalidate(_bounds);
            }
        }

        public GridCellLayout Layout
        {
            get { return _layout; }
            set
            {
                _layout = value;
                _parent.Invalidate(_bounds);
            }
        }

        public Font Font
        {
            // With no font of its own the cell follows the parent's font, and setting null returns
            // to it.
            get { return _font ?? _parent.Font; }
            set { _font = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            // Unlike Text, Image and Layout, this setter does not invalidate, so the caller must
            // repaint the cell.
            set { _backColor = value; }
        }

        /// <summary>
        /// Empty means the grid's foreground color.
        /// </summary>
        public Color ForegroundColor
        {
            get { return _foregroundColor.IsEmpty ? _parent.ForegroundColor : _foregroundColor; }
            set { _foregroundColor = value; }
        }

        public bool Focused
        {
            get { return _focused; }
            // Does not invalidate either; the focus fill and outline appear on the next paint.
            set { _focused = value; }
        }

        /// <summary>
        /// A reversed cell shows its text over its back color (a negative value); clearing it
        /// goes back to a transparent back.
        /// </summary>
        public bool Reversed
        {
            get { return _reversed; }
            set
            {
                _reversed = value;
                // Setting true leaves the back color as it is, so a caller wanting a visible
                // reverse sets BackColor as well.
                if (!value)
                {
                    _backColor = Color.Transparent;
                }
            }
        }

        public bool OverRedFlag { get; set; }
        public bool FromOldExam { get; set; }

        /// <summary>
        /// Takes the red-flag and old-exam colors of the data entry preferences for all cells.
        /// </summary>
        public void SetColors(IDataEntryPreferences preferences)
        {
            if (preferences == null)
            {
                return;
            }
            _redFlagColor = preferences.DE_RedFlagColor;
            _redFlagForOldExamColor = preferences.DE_RedFlagForOldExamColor;
            _fromOldExamColor = preferences.DE_DataFromOldExamColor;
        }

        #endregion

        #region Painting

        private Color TextColor
        {
            get
            {
                // A red flag wins over the old-exam color: a red-flagged value from the old exam
                // takes the old-exam red-flag color, and only an unflagged one is grey.
                if (OverRedFlag)
                {
                    return FromOldExam ? _redFlagForOldExamColor : _redFlagColor;
                }
                return FromOldExam ? _fromOldExamColor : ForegroundColor;
            }
        }

        /// <summary>
        /// Paints the back color, the image or text of the layout, and the focus rectangle.
        /// </summary>
        public void Paint(Graphics g)
        {
            // A cell squeezed to zero width or height by ScaleTo is not drawn at all.
            if (_bounds.Width <= 0 || _bounds.Height <= 0)
            {
                return;
            }

            // The focus fill replaces the cell's own back color, which is drawn only when not
            // fully transparent.
            if (_focused)
            {
                using (Brush focusBrush = new SolidBrush(_parent.FocusBrushColor))
                {
                    g.FillRectangle(focusBrush, _boundsF);
                }
            }
            else if (_backColor.A != 0)
            {
                using (Brush back = new SolidBrush(_backColor))
                {
                    g.FillRectangle(back, _boundsF);
                }
            }

            switch (_layout)
            {
                case GridCellLayout.Image:
                case GridCellLayout.ImageStretch:
                    // Both image layouts draw the image stretched to the bounds; without an image
                    // the cell falls back to its text.
                    if (_image != null)
                    {
                        g.DrawImage(_image, _boundsF);
                    }
                    else
                    {
                        PaintText(g);
                    }
                    break;
                default:
                    PaintText(g);
                    break;
            }

            if (_focused)
            {
                using (Pen focusPen = new Pen(_parent.FocusPenColor))
                {
                    // One less than the size because DrawRectangle draws the right and bottom
                    // edges one pixel past the given width and height, which would fall outside
                    // the cell.
                    g.DrawRectangle(focusPen, _bounds.X, _bounds.Y, _bounds.Width - 1, _bounds.Height - 1);
                }
            }
        }

        private void PaintText(Graphics g)
        {
            if (string.IsNullOrEmpty(_text))
            {
                return;
            }
            using (Brush brush = new SolidBrush(TextColor))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // Text is centered in both directions on one line; DrawString clips it at the cell
                // bounds instead of wrapping.
                format.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(_text, Font, brush, _boundsF, format);
            }
        }

        #endregion

        public void Dispose()
        {
            // Only drops the reference; the Image is not disposed here, so its lifetime stays with
            // whoever supplied it.
            _image = null;
        }
    }
}
