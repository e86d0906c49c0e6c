using System.Drawing;

namespace Rallato.Perio.DataGrid;

/// <summary>
/// A grid gives per-row heights and per-column widths with running sums. It also offers cell lookup
/// by row and column, its drawing colors and font, and repainting of one area or the whole grid.
/// </summary>
public interface IPerioGrid
{
  int Height { get; set; }

  float RowHeight(int rowNumber);

  float ColumnWidth(int colNumber);

  float RowHeightSum(int upToAndIncludingRowNumber);

  float ColumnHeightSum(int upToAndIncludingColumnNumber);

  IGridCell this[int row, int col] { get; }

  Color ForegroundColor { get; }

  Color FocusBrushColor { get; }

  Color FocusPenColor { get; }

  Font Font { get; }

  Color BackColor { get; }

  IPerioGridColors Colors { get; }

  void Invalidate(Rectangle bounds);

  void Invalidate();
}
