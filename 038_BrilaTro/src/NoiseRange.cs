/*
 * Keeps a list of index ranges over paired x and y arrays, each range with its own spread of y
 * values. The list's noise is the largest spread, or 0 when the list is empty. The display text
 * turns each range's indexes back into x values through the arrays given at construction.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrilaTro
{
    public class NoiseRanges : List<NoiseRange>
    {
        private readonly double[] _xs;
        private readonly double[] _ys;

        public NoiseRanges(double[] xs, double[] ys)
        {
            _xs = xs;
            _ys = ys;
        }

        public double Noise { get { return this.Count != 0 ? this.Max(r => r.Noise) : 0; } }

        public string ToDisplayString()
        {
            return this.Count != 0 ? string.Join(" ", this.Select(ToDisplayString)) : null;
        }

        private string ToDisplayString(NoiseRange range)
        {
            // The indexes must lie within _xs; the output is, for example, 1.20-3.45.
            return $"{_xs[range.MinIndex]:F2}-{_xs[range.MaxIndex]:F2}";
        }

        public override string ToString()
        {
            return string.Join(" ", this);
        }
    }

    public class NoiseRange
    {
        /// <summary>
        /// Counts the steps between the end indexes, not the points; MinIndex 3 and MaxIndex 7 give
        /// 4.
        /// </summary>
        public int Length { get { return MaxIndex - MinIndex; } }
        public int MinIndex;
        public int MaxIndex;
        public double MinY;
        public double MaxY;
        public double MinX;
        public double MaxX;
        public double Noise { get { return MaxY - MinY; } }

        public override string ToString()
        {
            return $"{MinX:F3}-{MaxX:F3}";
        }
    }
}
