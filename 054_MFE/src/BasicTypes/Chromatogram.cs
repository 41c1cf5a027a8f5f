/*
 * Holds a chromatogram as parallel arrays of scan times and intensities, exposed to the CXY base
 * class as X and Y, so base-class lookups such as GetNearestIndex and GetIndexLeftOf search by
 * time. On top of that it offers fractional scan interpolation, an intensity indexer that
 * tolerates one index past the end, and an in-place time shift. It also has two static peak width
 * estimates computed from lists of Signal3D points.
 */
using System;

using Mathematics;

namespace BasicTypes
{
    public class Chromatogram : CXY
    {
        private float[] _rt;
        private float[] _intensities;

        /// <summary>
        /// Stores the given time array itself, not a copy, and starts all intensities at zero.
        /// </summary>
        public Chromatogram(float[] rt)
        {
            _rt = rt;
            _intensities = new float[rt.Length];
        }

        /// <summary>
        /// Both arrays are kept by reference, and their lengths must match or an exception is
        /// thrown.
        /// </summary>
        public Chromatogram(float[] rt, float[] intensities)
        {
            if (rt.Length != intensities.Length)
                throw new Exception();

            _rt = rt;
            _intensities = intensities;
        }

        public override double GetX(int index)
        {
            return _rt[index];
        }

        public override float GetY(int index)
        {
            return _intensities[index];
        }

        public float[] ScanTimes
        {
            get
            {
                return _rt;
            }
        }

        public RangeDouble RTRange
        {
            get { return new RangeDouble(_rt[0], _rt[_rt.Length - 1]); }
        }

        public int GetNearestScan(float rt)
        {
            return GetNearestIndex(rt);
        }

        /// <summary>
        /// Returns a fractional scan index by linear interpolation between the neighbouring scans,
        /// clamped to 0 and the last index. Example with times 10, 12, 14 and rt 13: if the left
        /// index is 1, the result is 1 + (13 - 12) / (14 - 12) = 1.5.
        /// </summary>
        public float RT2Scan(float rt)
        {
            int leftOfIndex = GetIndexLeftOf(rt);
            if (leftOfIndex < 0)
                return 0;
            if (leftOfIndex >= _rt.Length - 1)
                return _rt.Length - 1;

            float rtLeftOf = (float)GetX(leftOfIndex);
            float rtRightOf = (float)GetX(leftOfIndex + 1);
            return leftOfIndex + (rt - rtLeftOf) / (rtRightOf - rtLeftOf);
        }

        public float this[int i]
        {
            get
            {
                // An index equal to Length returns the last intensity instead of throwing; the
                // setter has no such allowance.
                if (i == _intensities.Length)
                    return _intensities[i - 1];
                else
                    return _intensities[i];
            }
            set { _intensities[i] = value; }
        }

        /// <summary>
        /// Takes the height-weighted mean absolute distance of the points from the centroid and
        /// scales it by 2.951329. A null or empty list gives 0.
        /// </summary>
        public static float CalculatePeakWidth(float centroid, System.Collections.Generic.IList<Signal3D> data)
        {
            if (data == null || data.Count < 1)
            {
                return 0;
            }
            double denominator = 0;
            double numerator = 0;
            foreach (Signal3D s in data)
            {
                double height = s.Height;
                double dif = Math.Abs(s.RT - centroid);
                numerator += height * dif;
                denominator += height;
            }
            return (float)(2.951329 * numerator / denominator);
        }

        /// <summary>
        /// This is an enhance version of 'CalculatePeakWidth' to address some
        /// compound whose peak shape widens at the base. Due to this 'abnormal'
        /// peak shape, whole algorithm to score composit peaks can break down.
        /// </summary>
        public static float NewCalculatePeakWidth(float centroid, System.Collections.Generic.IList<Signal3D> data)
        {
            if (data == null || data.Count < 1)
            {
                return 0;
            }
            double denominator = 0;
            double numerator = 0;

            // a quick fix to cut down peak widths overstimate for abnormal peak shape
            // only takes effects on those peaks with more than 5 data points
            int count = data.Count;
            // With five or more points, the threshold is the smaller of 20% of the maximum height
            // and the fifth-largest height, so the five highest points always pass. With fewer
            // points the threshold stays 0. Example heights 100, 90, 50, 30, 10, 5: 20% of 100 is
            // 20 and the fifth largest is 10, so only the point at 5 is dropped.
            float myThreshold = 0f;
            if (count >= 5)
            {
                var intensities = new float[count];
                int index = 0;
                float maxIntensity = 0;
                foreach (var s in data)
                {
                    float intensity = s.Height;
                    maxIntensity = (maxIntensity >= intensity ? maxIntensity : intensity);
                    intensities[index++] = intensity;
                }
                Array.Sort(intensities);
                myThreshold = 0.2f * maxIntensity;
                myThreshold = myThreshold > intensities[count - 5] ? intensities[count - 5] : myThreshold;
            }
            // end of the 'quick fix'

            foreach (Signal3D s in data)
            {
                var height = s.Height;
                // quick fix, continued
                if (height < myThreshold)
                {
                    continue;
                }
                // end of the 'quick fix' continued
                double dif = Math.Abs(s.RT - centroid);
                numerator += height * dif;
                denominator += height;
            }
            return (float)(2.951329 * numerator / denominator);
        }


        public override int Length
        {
            get { return _rt.Length; }
        }

        /// <summary>
        /// Subtracts factor times the shift model's value at each scan time, changing the time
        /// array in place. That array is the one passed to the constructor, so any other holder of
        /// it sees the shifted times.
        /// </summary>
        public void ApplyTimeShiftCorrection(Regression shiftModel, float factor)
        {
            int count = _rt.Length;
            for (int i = 0; i < count; ++i)
            {
                _rt[i] -= factor * (float)shiftModel[_rt[i]];
            }
        }
    }
}
