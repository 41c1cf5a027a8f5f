/*
 * Computes range widths and midpoints.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class RangeUtil
    {
        /// <summary>
        /// Floating-point ranges are continuous, so the span is just Max - Min.
        /// </summary>
        public static float GetSpan(Range<float> r)
        {
            return r.Max - r.Min;
        }

        public static double GetSpan(Range<double> r)
        {
            return r.Max - r.Min;
        }

        /// <summary>
        /// Integer ranges count both ends inclusively, so Min 3 and Max 7 give 5.
        /// </summary>
        public static int GetSpan(Range<int> r)
        {
            return r.Max - r.Min + 1;
        }

        public static uint GetSpan(Range<uint> r)
        {
            return r.Max - r.Min + 1u;
        }

        /// <summary>
        /// Ushort arithmetic is promoted to int, so this overload returns int.
        /// </summary>
        public static int GetSpan(Range<ushort> r)
        {
            return r.Max - r.Min + 1;
        }

        public static float GetMiddlePoint(Range<float> r)
        {
            return 0.5f * (r.Min + r.Max);
        }
    }

}
