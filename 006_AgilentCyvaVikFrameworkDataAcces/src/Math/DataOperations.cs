using System;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math
{
    /// <summary>
    /// Stateless helpers over IData; each operation returns a new data object and leaves its inputs
    /// unchanged, and equidistant inputs produce equidistant results where the x axis is kept.
    /// </summary>
    public class DataOperations
    {
        /// <summary>
        /// The relative precision used when checking the x axes of two data sets for consistency.
        /// </summary>
        public const double RelativePrecision = 2.0000000000000003e-14;

        /// <summary>
        /// Adds the y values of the two data objects and returns a new data object.
        /// The x values of data1 are used. If data1 is equidistant the
        /// result will also be equidistant.
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <returns></returns>
        public static IData Add(IData data1, IData data2)
        {
            IData returnValue = null;

            // Both sets must share length and x axis, so the y values can be paired by index; null
            // or mismatched input yields null instead of an exception.
            if (AreConsistent(data1, data2) == false)
                return returnValue;

            var yvals = new double[data1.YValues.Count()];

            for (int i = 0; i < data1.YValues.Count(); i++)
                yvals[i] = data1.YValues[i] + data2.YValues[i];

            // An equidistant result is built from XMin and XStep only, so no explicit x array is
            // copied.
            var data = data1 as IEquidistantData;

            if (data != null)
            {
                var d = data;
                returnValue = new EquidistantData(yvals, d.XMin, d.XStep);
            }
            else
                returnValue = new Data(data1.XValues, yvals);

            return returnValue;
        }

        /// <summary>
        /// Subtracts the y values of the second from the first.
        /// The x values of data1 are used. If data1 is equidistant the
        /// result will also be equidistant.
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <returns></returns>
        public static IData Sub(IData data1, IData data2)
        {
            IData returnValue = null;

            // Same rule as Add: the y values are subtracted index by index, so the x axes must
            // match within RelativePrecision.
            if (AreConsistent(data1, data2) == false)
                return returnValue;

            var yvals = new double[data1.YValues.Count()];

            for (int i = 0; i < data1.YValues.Count(); i++)
                yvals[i] = data1.YValues[i] - data2.YValues[i];

            var data = data1 as IEquidistantData;

            if (data != null)
            {
                var d = data;
                returnValue = new EquidistantData(yvals, d.XMin, d.XStep);
            }
            else
                returnValue = new Data(data1.XValues, yvals);

            return returnValue;
        }

        /// <summary>
        /// Calculates linear interpolation between two spectra at a given timestamp t (or UVVis wavelength) between t1 and t2.
        /// </summary>
        /// <returns>Interpolated Data object, using the same x-axis values as the first spectrum.</returns>
        public static IData InterpolateLinear(double t1, IData data1, double t2, IData data2, double t)
        {
            IData returnValue = null;
            if (AreConsistent(data1, data2) == false)
                return null;

            // Only interpolation is allowed; a t outside [t1, t2] yields null rather than
            // extrapolating.
            if (t < t1 || t > t2)
            {
                return null;
            }

            // Returns data1 itself rather than a copy, and this check also avoids dividing by zero
            // in the weights below.
            if (t1 == t2)
            {
                return data1;
            }

            // The weights c and d always sum to 1. For example, t1=0, t2=10 and t=2.5 give c=0.75
            // and d=0.25, so the result is 3/4 data1 plus 1/4 data2.
            double c = (t2 - t) / (t2 - t1);
            double d = (t - t1) / (t2 - t1);

            var yvals = new double[data1.YValues.Count()];

            for (int i = 0; i < data1.YValues.Count(); i++)
                yvals[i] = c * data1.YValues[i] + d * data2.YValues[i];

            var data = data1 as IEquidistantData;
            if (data != null)
            {
                var d1 = data;
                returnValue = new EquidistantData(yvals, d1.XMin, d1.XStep);
            }
            else
                returnValue = new Data(data1.XValues, yvals);

            return returnValue;
        }

        /// <summary>
        /// Applies linear scaling to the intensity values of the given data.
        /// </summary>
        /// <param name="data">the data to work on</param>
        /// <param name="scale">scale factor</param>
        /// <returns>resulting scaled data</returns>
        public static IData ScaleLinear(IData data, double scale)
        {
            // Null passes through as null. The x axis is kept unchanged and only the y values are
            // multiplied.
            if (data == null)
                return null;

            var yvals = new double[data.YValues.Count()];

            for (int i = 0; i < data.YValues.Count(); i++)
                yvals[i] = data.YValues[i] * scale;

            var data1 = data as IEquidistantData;
            if (data1 != null)
            {
                var d = data1;
                return new EquidistantData(yvals, d.XMin, d.XStep);
            }

            return new Data(data.XValues, yvals);
        }

        /// <summary>
        /// Equalizes two data sets by taking x-axis dimensions into account. The y values of data1
        /// are resampled onto an equidistant x axis.
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static IEquidistantData Equalize(IData data1, IData data2, EqualizeMode mode = EqualizeMode.Overlap)
        {
            // Both inputs are expanded to explicit x arrays so the bounds and the spline can read
            // XValues the same way for equidistant and non-equidistant data.
            var d1 = UnreelData(data1);
            var d2 = UnreelData(data2);
            // At least two points per set are needed, because the step is derived as (last -
            // first) / (count - 1).
            if (d1.XValues.Length < 2 || d2.XValues.Length < 2)
                return null;

            var xvals1 = d1.XValues;
            var yvals1 = d1.YValues;

            double xlow, xhigh;
            int steps;
            double xstep;

            GetEqualizeBounds(d1, d2, mode, out xlow, out xhigh, out steps, out xstep);

            // A grid of one point or fewer has no usable step, for example when the Overlap range
            // collapses or the sets do not overlap.
            if (steps <= 1)
                return null;

            var newXValues = new double[steps];
            // The grid is built by repeated addition of xstep, so the rounding error grows with
            // the index; the last point may differ slightly from xhigh.
            newXValues[0] = xlow;
            for (int i = 1; i < steps; i++)
                newXValues[i] = newXValues[i - 1] + xstep;

            var cspl = new CubicSpline();
            // Only data1 is resampled; data2 contributes only to the choice of grid bounds and
            // step.
            var newYValues = cspl.FitAndEval(xvals1, yvals1, newXValues, 0.0, double.NaN, false);

            return new EquidistantData(newYValues, newXValues[0], xstep);
        }

        /// <summary>
        /// Extracts a range of points of the input data and returns the result in a new data object.
        /// </summary>
        /// <param name="data">data to work on</param>
        /// <param name="xstart">lower x value limit</param>
        /// <param name="xend">upper x value limit</param>
        /// <returns>new data object with the extracted range</returns>
        public static IData Extract(IData data, double xstart, double xend)
        {
            IData returnValue = null;
            var equidistant = data as IEquidistantData;
            // Both limits snap to the nearest existing point. If either limit is outside the data,
            // or the range covers fewer than two points, the result is null.
            var istart = GetIndexFromXvalue(data, xstart);
            var iend = GetIndexFromXvalue(data, xend);

            if (istart < 0 || iend < 0 || iend <= istart)
                return null;

            // Both end indices are inclusive, so istart=2 and iend=5 give 4 points.
            var len = iend - istart + 1;

            if (equidistant == null)
            {
                var xvalsExtracted = new double[len];
                var yvalsExtracted = new double[len];

                for (int i = 0; i < len; i++)
                {
                    xvalsExtracted[i] = data.XValues[istart + i];
                    yvalsExtracted[i] = data.YValues[istart + i];
                }

                returnValue = new Data(xvalsExtracted, yvalsExtracted);
            }
            else
            {
                // The new start is taken from the grid position of istart, not from xstart, so it
                // lies exactly on the original grid.
                var xmin = equidistant.XMin + equidistant.XStep*istart;
                var yvalsExtracted = new double[len];

                for (int i = 0; i < len; i++)
                    yvalsExtracted[i] = data.YValues[istart + i];

                returnValue = new EquidistantData(yvalsExtracted, xmin, equidistant.XStep);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the index of x values for given y values set.
        /// </summary>
        /// <param name="data">data set to search in</param>
        /// <param name="xvalue">x value for which the index is searched</param>
        /// <returns>index of <paramref name="xvalue"/> or -1 if <paramref name="xvalue"/> is not present in the data</returns>
        public static int GetIndexFromXvalue(IData data, double xvalue)
        {
            var equi = data as IEquidistantData;
            
            // The linear search assumes the x values are ascending. It returns the index whose x
            // is closer to xvalue, and ties go to the lower index.
            if (equi == null)
            {
                for (int i = 0; i < data.XValues.Length; i++)
                {
                    if (data.XValues[i] >= xvalue)
                    {
                        // Returns -1 for an xvalue below the first x; an xvalue equal to
                        // XValues[0] gives index 0.
                        if (i == 0)
                        {
                            return data.XValues[0] == xvalue ? 0 : -1;
                        }

                        if (System.Math.Abs(data.XValues[i] - xvalue) < System.Math.Abs(data.XValues[i - 1] - xvalue))
                            return i;

                        return i - 1;
                    }
                }
            }
            else
            {
                // Rounds to the nearest grid index. For example, XMin=0, XStep=0.5 and xvalue=1.2
                // give round(2.4)=2. A value just beyond the last point can still round onto the
                // last index.
                if (xvalue >= equi.XMin)
                {
                    var index = (int) System.Math.Round((xvalue - equi.XMin)/equi.XStep);
                    if (index < equi.YValues.Length)
                        return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the extents of the y values in data
        /// </summary>
        /// <param name="data">data to work on</param>
        /// <param name="min">[out] minimum value</param>
        /// <param name="max">[out] maximum value</param>
        public static void GetYMinMax(IData data, out double min, out double max)
        {
            // Passing the full length as exclusiveEnd covers every point. For empty data the
            // results stay at MaxValue for min and MinValue for max.
            GetYMinMax(data, out min, out max, 0, data.YValues.Length);
        }

        /// <summary>
        /// Gets the extents of the given y values (index-range) in data
        /// </summary>
        /// <param name="data">data to work on</param>
        /// <param name="min">minimum value</param>
        /// <param name="max">maximum value</param>
        /// <param name="inclusiveStart">start of the range to search</param>
        /// <param name="exclusiveEnd">end of the range to search</param>
        public static void GetYMinMax(IData data, out double min, out double max, int inclusiveStart, int exclusiveEnd)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var istart = System.Math.Max(inclusiveStart, 0);
            // An exclusiveEnd of zero or less means "up to the end", and a negative start is
            // clamped to 0. An end below the start gives an empty range.
            var iend = exclusiveEnd > 0 ? exclusiveEnd : data.YValues.Length;
            iend = System.Math.Max(iend, istart);

            // These seeds are returned unchanged when the range is empty, so callers can see min >
            // max in that case.
            var mi = double.MaxValue;
            var ma = double.MinValue;

            for (int i = istart; i < iend; i++)
            {
                mi = System.Math.Min(data.YValues[i], mi);
                ma = System.Math.Max(data.YValues[i], ma);
            }

            min = mi;
            max = ma;
        }

        /// <summary>
        /// Gets my Xvalue at the given index.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static double? GetXfromIndex(IData data, int index)
        {
            // The index check comes before the null check, so a negative index returns null even
            // for null data.
            if (index < 0)
                return null;

            if (data == null)
                throw new ArgumentNullException("data");

            var lastIndex = data.YValues.Length - 1;
            if (index > lastIndex)
                return null;

            var equi = data as IEquidistantData;
            // For equidistant data the x value is computed from XMin and XStep rather than read
            // from XValues.
            return equi == null ? data.XValues[index] : equi.XMin + equi.XStep*index;
        }

        /// <summary>
        /// Gets the Y value at the given index.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static double? GetYfromIndex(IData data, int index)
        {
            if (index < 0)
                return null;

            var lastIndex = data.YValues.Length - 1;
            if (index > lastIndex)
                return null;

            return data.YValues[index];
        }

        /// <summary>
        /// Interpolates a given data set using spline interpolation.
        /// </summary>
        /// <param name="data">data set to be interpolated</param>
        /// <param name="samples">number of samples in the new data</param>
        /// <param name="startX">x position where to start the calculation (null for derive from <paramref name="data"/>)</param>
        /// <param name="endX">x position at which to end the calculation (null for derive from <paramref name="data"/>)</param>
        /// <returns>interpolated data</returns>
        public static IEquidistantData Spline(IData data, int samples, double? startX=null, double? endX=null)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // At least two samples are needed to define the spacing (end - start) / (samples - 1).
            if (samples < 2)
                return null;

            double[] xvals;
            double xstart;
            double xend;

            var equi = data as IEquidistantData;
            if (equi == null)
            {
                xvals = data.XValues;
                xstart = data.XValues[0];
                xend = data.XValues[data.XValues.Length-1];
            }
            else
            {
                xvals = UnreelData(data).XValues;
                xstart = equi.XMin;
                xend = xstart + equi.XStep * (equi.YValues.Length - 1);
            }


            // A requested start or end outside the data range returns null, so this method never
            // extrapolates.
            if (startX != null)
            {
                // The end check compares against xstart as already narrowed by startX, so endX
                // must not be below the requested start.
                if (startX.Value < xstart || startX.Value > xend)
                    return null;
                xstart = startX.Value;
            }

            if (endX != null)
            {
                if (endX.Value > xend || endX.Value < xstart)
                    return null;
                xend = endX.Value;
            }

            if (xstart >= xend)
                return null;

            // For example, a range from 0 to 10 with 5 samples gives a spacing of 2.5 and points
            // 0, 2.5, 5, 7.5, 10.
            var intervalls = (xend - xstart)/(samples - 1);

            var yvals = new double[samples];
            // The array named yvals holds the target x positions, not y values; the spline results
            // are returned in yint.
            yvals[0] = xstart;
            for (int i = 1; i < samples; i++)
                yvals[i] = yvals[i-1] + intervalls;

            var cspl = new CubicSpline();
            var yint = cspl.FitAndEval(xvals, data.YValues, yvals, 0.0, double.NaN, false);

            return new EquidistantData(yint, yvals[0], intervalls);
        }

        /// <summary>
        /// Extrapolates a set of y-Values over a given x-range using spline functions.
        /// </summary>
        /// <param name="data">input data</param>
        /// <param name="rangeToExtrapolateData">range of x-coordinates the y-Values should be extrapolated</param>
        /// <returns>extrapolated y-Values</returns>
        public static double[] ExtrapolateData(IData data, double[] rangeToExtrapolateData)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            
            if (rangeToExtrapolateData == null)
                throw new ArgumentNullException("rangeToExtrapolateData");

            var equi = data as IEquidistantData;
            var xvals = equi == null ? data.XValues : UnreelData(data).XValues;

            var cspl = new CubicSpline();
            // Unlike Spline and Equalize, both boundary arguments here are NaN, and the target x
            // values are not checked against the data range.
            var extrapolatedData = cspl.FitAndEval(xvals, data.YValues, rangeToExtrapolateData, double.NaN, double.NaN, false);
            return extrapolatedData;
        }

        /// <summary>
        /// Applies linear transformation between given set of points
        /// </summary>
        /// <param name="data">data to work on</param>
        /// <param name="d0from">lower bound in from-Range</param>
        /// <param name="d1from">upper bound in from-Range</param>
        /// <param name="d0to">lower bound in to-Range</param>
        /// <param name="d1to">upper bound in to-Range</param>
        /// <param name="axis">axis to transfrom</param>
        /// <returns>Transformed data object.</returns>
        public static IData Transform(IData data, double d0from, double d1from, double d0to, double d1to, Axis axis)
        {
            if (data == null)
                return null;

            var equi = data as IEquidistantData;
            var xmin = 0.0;
            var xstep = 0.0;
            if (equi != null)
            {
                xmin = equi.XMin;
                xstep = equi.XStep;
            }
                

            // The scale and offset map d0from to d0to and d1from to d1to. For example, mapping
            // 0..10 onto 100..200 gives scale 10 and offset 100. Equal from-bounds divide by zero.
            var scale = (d1to - d0to)/(d1from - d0from);
            var offset = d1to - scale*d1from;

            double[] newYValues;
            double[] newXValues;

            if (axis == Axis.Y)
            {
                // For the Y axis the x array, or XMin and XStep, is kept unchanged.
                newXValues = data.XValues;
                newYValues = new double[data.YValues.Count()];

                for (int i = 0; i < data.YValues.Count(); i++)
                    newYValues[i] = scale*(data.YValues[i]) + offset;
            }
            else
            {
                newYValues = data.YValues;

                if (equi != null)
                {
                    // transform start and step of the x axis
                    newXValues = null;
                    // A linear map keeps equal spacing, so only the start and the step need to be
                    // transformed. A negative scale makes XStep negative.
                    xmin = scale*equi.XMin + offset;
                    xstep = scale*equi.XStep;
                }
                else
                {
                    // x-axis values need to be applied to every element
                    newXValues = new double[data.YValues.Count()];
                    for (int i = 0; i < data.YValues.Count(); i++)
                        newXValues[i] = scale*(data.XValues[i]) + offset;
                }
            }

            return equi != null ? new EquidistantData(newYValues, xmin, xstep) : new Data(newXValues, newYValues);
        }

        /// <summary>
        /// Converts any data to explicit x values. The YValues array is passed on as it is, and
        /// equidistant x values are computed as XMin + XStep * i.
        /// </summary>
        public static IData UnreelData(IData data)
        {
            double[] xvals;

            var equi = data as IEquidistantData;
            if (equi == null)
                xvals = data.XValues;
            else
            {
                xvals = new double[equi.YValues.Length];
                for (int i = 0; i < equi.YValues.Length; i++)
                    xvals[i] = equi.XMin + equi.XStep*i;
            }

            return new Data(xvals, data.YValues);
        }

        /// <summary>
        /// Test consistence of the x-axis of two data sets.
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <returns>True if data1 and data2 have equal x axis values, false otherwise</returns>
        public static bool AreConsistent(IData data1, IData data2)
        {
            if (data1 == null || data2 == null)
                return false;

            // Equal point counts are checked first, so the index-wise operations that follow
            // cannot run past either array.
            if (data1.YValues.Length != data2.YValues.Length)
                return false;

            // Equidistant check
            var d1_equidistant = data1 as IEquidistantData;
            var d2_equidistant = data2 as IEquidistantData;
            if (d1_equidistant != null && d2_equidistant != null)
            {
                if (FloatingPointOperations.AreNumbersEqual(d1_equidistant.XMin, d2_equidistant.XMin,
                        NumericComparison.RelativePrecision, RelativePrecision) == false)
                    return false;
                if (FloatingPointOperations.AreNumbersEqual(d1_equidistant.XStep, d2_equidistant.XStep,
                        NumericComparison.RelativePrecision, RelativePrecision) == false)
                    return false;
            }
            else if (d1_equidistant != null)
            {
                // For mixed kinds, the explicit axis is compared by its first point and its
                // average step. Interior points that are unevenly spaced are not detected.
                if (FloatingPointOperations.AreNumbersEqual(d1_equidistant.XMin, data2.XValues[0],
                        NumericComparison.RelativePrecision, RelativePrecision) == false)
                    return false;
                if (FloatingPointOperations.AreNumbersEqual(d1_equidistant.XStep,
                        (data2.XValues[(data2.XValues.Length - 1)] - data2.XValues[0])/(data2.XValues.Length - 1),
                        NumericComparison.RelativePrecision, RelativePrecision) == false)
                    return false;
            }
            else if (d2_equidistant != null)
            {
                if (FloatingPointOperations.AreNumbersEqual(d2_equidistant.XMin, data1.XValues[0],
                        NumericComparison.RelativePrecision, RelativePrecision) == false)
                    return false;
                if (FloatingPointOperations.AreNumbersEqual(d2_equidistant.XStep,
                        (data1.XValues[(data1.XValues.Length - 1)] - data1.XValues[0])/(data1.XValues.Length - 1),
                        NumericComparison.RelativePrecision, RelativePrecision) == false)
                    return false;
            }
            else
            {
                // Two explicit axes are compared only at their first and last points. Interior
                // values that differ still count as consistent.
                if (FloatingPointOperations.AreNumbersEqual(data1.XValues[0], data2.XValues[0],
                        NumericComparison.RelativePrecision, RelativePrecision) == false)
                    return false;
                if (FloatingPointOperations.AreNumbersEqual(data1.XValues[(data1.XValues.Length - 1)],
                        data2.XValues[(data2.XValues.Length - 1)],
                        NumericComparison.RelativePrecision, RelativePrecision) == false)
                    return false;
            }
            return true;
        }

        private static void GetEqualizeBounds(IData data1, IData data2, EqualizeMode mode, out double xlow, out double xhigh, out int steps, out double xstep)
        {
            xlow = 0;
            xhigh = 0;
            steps = 0;
            xstep = 0;
            switch (mode)
            {
                case EqualizeMode.Combined:
                    // determine the common x range
                    xlow = System.Math.Min(data1.XValues[0], data2.XValues[0]);
                    xhigh = System.Math.Max(data1.XValues[(data1.XValues.Length - 1)], data2.XValues[(data2.XValues.Length - 1)]);

                    // determine the highest precision
                    var step1 = (data1.XValues[(data1.XValues.Length - 1)] - data1.XValues[0])/(data1.XValues.Length - 1);
                    var step2 = (data2.XValues[(data2.XValues.Length - 1)] - data2.XValues[0])/(data2.XValues.Length - 1);
                    xstep = System.Math.Min(step1, step2);
                    // The point count is rounded down so the grid never passes xhigh. For example,
                    // a range of 0..9.9 with step 1 gives 10 points, from 0 to 9.
                    steps = (int) System.Math.Floor((xhigh - xlow)/xstep) + 1;
                    break;
                case EqualizeMode.Overlap:
                    // determine the common x range
                    xlow = System.Math.Max(data1.XValues[0], data2.XValues[0]);
                    // The start is moved onto the first point of data2 at or after the overlap
                    // start, so the grid starts on a sample of data2.
                    for (int i = 0; i < data2.XValues.Length - 1; i++)
                    {
                        if (data2.XValues[i] >= xlow)
                        {
                            xlow = data2.XValues[i];
                            break;
                        }
                    }

                    xhigh = System.Math.Min(data1.XValues[(data1.XValues.Length - 1)], data2.XValues[(data2.XValues.Length - 1)]);
                    for (int i = 0; i < data2.XValues.Length - 1; i++)
                    {
                        // The end is moved back onto the last point of data2 within the overlap.
                        // The loop skips the last element, so if only that point exceeds xhigh,
                        // the end stays at the computed minimum.
                        if (data2.XValues[i] > xhigh)
                        {
                            if (i > 0)
                                xhigh = data2.XValues[i - 1];
                            break;
                        }
                    }


                    // determine the highest precision
                    double _s1 = (data1.XValues[(data1.XValues.Length - 1)] - data1.XValues[0])/(data1.XValues.Length - 1);
                    double _s2 = (data2.XValues[(data2.XValues.Length - 1)] - data2.XValues[0])/(data2.XValues.Length - 1);
                    xstep = System.Math.Min(_s1, _s2);
                    steps = (int) System.Math.Floor((xhigh - xlow)/xstep) + 1;
                    break;
                case EqualizeMode.First:
                    xlow = data1.XValues[0];
                    xhigh = data1.XValues[(data1.XValues.Length - 1)];
                    xstep = (data1.XValues[(data1.XValues.Length - 1)] - data1.XValues[0])/(data1.XValues.Length - 1);
                    // For First and Second, the point count matches the chosen set, and only its
                    // even average step is used.
                    steps = data1.XValues.Length;
                    break;
                case EqualizeMode.Second:
                    xlow = data2.XValues[0];
                    xhigh = data2.XValues[(data2.XValues.Length - 1)];
                    xstep = (data2.XValues[(data2.XValues.Length - 1)] - data2.XValues[0])/(data2.XValues.Length - 1);
                    steps = data2.XValues.Length;
                    break;
            }
        }
    }
}
