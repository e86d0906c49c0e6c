using System;
using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid
{
    /// <summary>
    /// Sizes of a run of rows or columns. Fixed-size entries keep their initial size; the others
    /// share what is left of the total in proportion to their initial sizes.
    /// </summary>
    public class GridGeometry
    {
        private readonly float[] _initial;
        private readonly bool[] _constant;
        private readonly float[] _sizes;

        protected GridGeometry(float[] initialSizes, bool[] constantSize)
        {
            _initial = initialSizes;
            _constant = constantSize;
            _sizes = (float[])initialSizes.Clone();
        }

        public int Count
        {
            get { return _sizes.Length; }
        }

        public float this[int index]
        {
            get { return _sizes[index]; }
        }

        /// <summary>
        /// Spreads a total length over the entries. A total smaller than the fixed entries leaves
        /// the others at zero.
        /// </summary>
        public void ScaleTo(int total)
        {
            float fixedSum = 0f, variableSum = 0f;
            for (int i = 0; i < _initial.Length; i++)
            {
                if (_constant[i]) fixedSum += _initial[i];
                else variableSum += _initial[i];
            }
            float factor = variableSum > 0f ? Math.Max(0f, total - fixedSum) / variableSum : 0f;
            for (int i = 0; i < _initial.Length; i++)
            {
                _sizes[i] = _constant[i] ? _initial[i] : _initial[i] * factor;
            }
        }

        /// <summary>
        /// Sum of the sizes from the first entry up to and including the given one; -1 gives 0.
        /// </summary>
        public float SumSize(int upToAndIncluding)
        {
            float sum = 0f;
            for (int i = 0; i <= upToAndIncluding && i < _sizes.Length; i++)
            {
                sum += _sizes[i];
            }
            return sum;
        }
    }

    /// <summary>
    /// Row heights of the perio grid, from the row descriptors.
    /// </summary>
    public class RowGeometry : GridGeometry
    {
        public RowGeometry(RowDescriptor[] descriptors)
            : base(Array.ConvertAll(descriptors, d => d.InitialHeight), Array.ConvertAll(descriptors, d => d.ConstantSize))
        {
        }
    }

    /// <summary>
    /// Column widths of the perio grid, from the column descriptors.
    /// </summary>
    public class ColumnGeometry : GridGeometry
    {
        public ColumnGeometry(ColumnDescriptor[] descriptors)
            : base(Array.ConvertAll(descriptors, d => d.InitialWidth), Array.ConvertAll(descriptors, d => d.ConstantSize))
        {
        }
    }
}
