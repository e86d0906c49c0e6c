using System.Collections;
using System.Collections.Generic;
using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid
{
    /// <summary>
    /// The cells of the perio grid, addressed by row and column.
    /// </summary>
    public class CellCollection
    {
        private readonly IGridCell[,] _cells = new IGridCell[RowDescriptor.NumRows, ColumnDescriptor.NumColumns];

        public IGridCell this[int row, int col]
        {
            get { return _cells[row, col]; }
            set { _cells[row, col] = value; }
        }
    }

    /// <summary>
    /// The super cells of the perio grid, in the order they were added.
    /// </summary>
    public class SuperCellCollection : IEnumerable
    {
        private readonly List<SuperCell> _superCells = new List<SuperCell>();

        public void Add(SuperCell superCell)
        {
            _superCells.Add(superCell);
        }

        public int Count
        {
            get { return _superCells.Count; }
        }

        /// <summary>
        /// The measurement super cell of one side of a tooth, or null when there is none.
        /// </summary>
        public IPerioSuperCell GetSuperCellForToothSide(int toothPosition, ToothSide side)
        {
            foreach (SuperCell super in _superCells)
            {
                if (super.ToothPosition == toothPosition && super.Side == side)
                {
                    return super;
                }
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return _superCells.GetEnumerator();
        }
    }
}
