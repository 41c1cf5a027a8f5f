/*
 * A calibration list of points that pair a retention index with a retention time, used to convert
 * either value into the other by piecewise linear interpolation. Update must run after the list
 * changes: it sorts the points by index, sets IsValid and recomputes the bounding MinMax. Both
 * converters return -1 while IsValid is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrilaTro
{
    public class RiCalPoints : List<RiCalPoint>
    {
        public bool IsValid;
        public DataRect MinMax;

        public void Update()
        {
            Validate();
            UpdateMinMax();
        }

        private void Validate()
        {
            IsValid = true;
            if (Count < 2)
            {
                IsValid = false;
            }

            // sort
            Sort((l, r) => Math.Sign(l.Ri - r.Ri));

            // verify data order
            for (var i = 1; i < Count; i++)
            {
                // After sorting by Ri, both Ri and Rt must rise strictly, which also rejects
                // duplicates; otherwise a segment could have zero width and the interpolation
                // would divide by zero.
                if (this[i - 1].Ri >= this[i].Ri || this[i - 1].Rt >= this[i].Rt)
                {
                    IsValid = false;
                }
            }
        }

        private void UpdateMinMax()
        {
            // An empty list leaves MinMax at its previous values.
            if (Count == 0)
            {
                return;
            }

            MinMax.X1 = this.Select(p => p.Ri).Min();
            MinMax.X2 = this.Select(p => p.Ri).Max();
            MinMax.Y1 = this.Select(p => p.Rt).Min();
            MinMax.Y2 = this.Select(p => p.Rt).Max();
        }

        public double GetRiFromRt(double rt)
        {
            if (!IsValid)
            {
                return -1;
            }

            var left = this[0];
            var right = left;
            // Stops at the first point whose Rt exceeds rt and uses it with the point before it;
            // values before the first point or past the last use the end segment, so they are
            // extrapolated. For example, points (Ri 100, Rt 2) and (Ri 200, Rt 4) turn rt 3 into
            // 100 + 1 × 100 / 2 = 150.
            for (var i = 1; i < Count; i++)
            {
                left = right;
                right = this[i];
                if (right.Rt > rt)
                {
                    break;
                }
            }

            return left.Ri + (rt - left.Rt) * (right.Ri - left.Ri) / (right.Rt - left.Rt);
        }

        public double GetRtFromRi(double ri)
        {
            if (!IsValid)
            {
                return -1;
            }

            var left = this[0];
            var right = left;
            // Mirrors GetRiFromRt with the roles of Ri and Rt swapped.
            for (var i = 1; i < Count; i++)
            {
                left = right;
                right = this[i];
                if (right.Ri > ri)
                {
                    break;
                }
            }

            return left.Rt + (ri - left.Ri) * (right.Rt - left.Rt) / (right.Ri - left.Ri);
        }
    }
}
