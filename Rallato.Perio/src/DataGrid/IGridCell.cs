using System.Drawing;

using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid;

/// <summary>
/// A grid cell carries its tooth position, side, laterality and measure, and its row and column. It
/// also holds an optional super cell with its own row and column inside it, its parent grid, its
/// bounds and its drawing state.
/// </summary>
public interface IGridCell
{
  byte ToothPosition { get; }

  ToothSide Side { get; }

  Laterality Lateralness { get; }

  Measure Measurement { get; }

  bool HasSuperCell();

  Image Image { get; set; }

  GridCellLayout Layout { get; set; }

  IPerioSuperCell SuperCell { get; set; }

  int SuperCellCol { get; }

  int SuperCellRow { get; }

  int Row { get; }

  int Column { get; }

  string Text { get; set; }

  IPerioGrid Parent { get; }

  RectangleF BoundsF { get; }

  Rectangle Bounds { get; }

  Font Font { get; set; }

  Color BackColor { get; set; }

  Color ForegroundColor { get; set; }

  bool Focused { get; set; }

  bool Reversed { get; set; }

  void ResizeMe();

  /// <summary>
  /// OverRedFlag and FromOldExam are separate flags, matching the separate red-flag and old-exam
  /// colors in IPerioGridColors.
  /// </summary>
  bool OverRedFlag { get; set; }
  bool FromOldExam { get; set; }
}
