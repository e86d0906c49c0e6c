using System.Drawing;

namespace Rallato.Perio.DataGrid;

/// <summary>
/// The fonts, colors, area repaint and cell lookup that a super cell's container provides.
/// </summary>
public interface ISuperCellParent
{
  Font Font { get; }

  Font NumberFont { get; }

  Color ForeColor { get; }

  Color BackColor { get; }

  void Invalidate(Rectangle bounds);

  IGridCell this[int row, int col] { get; }
}
