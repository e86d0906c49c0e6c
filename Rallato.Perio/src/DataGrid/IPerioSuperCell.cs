using System.Drawing;

using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid;

/// <summary>
/// A super cell is a block of grid cells for one tooth position and side. It maps a measure to a
/// row and a laterality to a column, and has a start row, start column, width and height. Its cells
/// are indexed by row and column.
/// </summary>
public interface IPerioSuperCell
{
  ToothSide Side { get; }

  byte ToothPosition { get; }

  string Text { get; set; }

  int RowForMeasurement(Measure measurement);

  int ColForLaterality(Laterality laterality);

  int StartRow { get; }

  int StartColumn { get; }

  int Width { get; }

  int Height { get; }

  IGridCell this[int row, int col] { get; }

  Image Image { get; set; }

  GridCellLayout Layout { get; set; }

  void ResizeMe();
}
