using System;
using System.Linq;

namespace BrilaTro
{
    /// <summary>
    /// A chromatogram trace: the times Xs and the intensities Ys (same length, Xs increasing), a
    /// description and the min/max rectangle of the data.
    /// </summary>
    public class ChromatogramPoints : ICloneable
    {
        public double[] Xs { get; set; } = new double[0];
        public double[] Ys { get; set; } = new double[0];

        public string Description { get; set; }

        /// <summary>X1/X2 = first/last time, Y1/Y2 = lowest/highest intensity; set by UpdateMinMax.</summary>
        public DataRect MinMax;

        public ChromatogramPoints()
        {
        }

        public ChromatogramPoints(double[] xs, double[] ys, string description = null)
        {
            Xs = xs ?? new double[0];
            Ys = ys ?? new double[0];
            Description = description;
            UpdateMinMax();
        }

        public ChromatogramPoints(double[] xs, float[] ys, string description = null)
            : this(xs, ys?.Select(y => (double) y).ToArray(), description)
        {
        }

        public ChromatogramPoints(string base64)
        {
            Base64 = base64;
        }

        public static ChromatogramPoints CreateChromatogramPoints(string base64) =>
            string.IsNullOrWhiteSpace(base64) ? null : new ChromatogramPoints(base64);

        public bool HasData() => Xs.Length > 0;

        public DataPoint[] DataPoints => Xs.Zip(Ys, (x, y) => new DataPoint(x, y)).ToArray();

        /// <summary>
        /// Text form: the Base64 of Xs, a space, the Base64 of Ys (as SpectrumPoints stores its
        /// arrays); the setter reads them back.
        /// </summary>
        public string Base64
        {
            get => Xs.ToBase64() + " " + Ys.ToBase64();
            set
            {
                var vs = (value ?? "").Split(' ');
                Xs = Base64Converter.Base64ToDoubleArray(vs[0]);
                Ys = vs.Length > 1 ? Base64Converter.Base64ToDoubleArray(vs[1]) : new double[Xs.Length];
                UpdateMinMax();
            }
        }

        public object Clone() => new ChromatogramPoints((double[])Xs.Clone(), (double[])Ys.Clone(), Description);

        public void UpdateMinMax()
        {
            if (!HasData())
            {
                MinMax = DataRect.Empty;
                return;
            }

            MinMax = new DataRect(Xs.First(), Ys.Min(), Xs.Last(), Ys.Max());
        }

        /// <summary>Index of the point whose time is nearest to x (-1 without data).</summary>
        public int NearestIndexBy(double x)
        {
            if (!HasData()) return -1;
            int i = Array.BinarySearch(Xs, x);
            if (i >= 0) return i;
            i = ~i;
            if (i == 0) return 0;
            if (i >= Xs.Length) return Xs.Length - 1;
            return x - Xs[i - 1] <= Xs[i] - x ? i - 1 : i;
        }

        /// <summary>The intensity at time x, linear between the two neighbouring points; the end values outside.</summary>
        public double InterpolatedY(double x)
        {
            if (!HasData()) return 0;
            int i = Array.BinarySearch(Xs, x);
            if (i >= 0) return Ys[i];
            i = ~i;
            if (i == 0) return Ys[0];
            if (i >= Xs.Length) return Ys[Xs.Length - 1];
            return Ys[i - 1] + (x - Xs[i - 1]) * (Ys[i] - Ys[i - 1]) / (Xs[i] - Xs[i - 1]);
        }

        /// <summary>Sum of the intensities between times x1 and x2 (both included).</summary>
        public double Sum(double x1, double x2)
        {
            double sum = 0;
            for (int i = 0; i < Xs.Length; i++)
                if (Xs[i] >= x1 && Xs[i] <= x2) sum += Ys[i];
            return sum;
        }

        /// <summary>
        /// Joins several traces into one: the union of their times, the intensities at a shared
        /// time added (null traces are skipped).
        /// </summary>
        public static ChromatogramPoints Sum(params ChromatogramPoints[] traces)
        {
            var sums = new System.Collections.Generic.SortedDictionary<double, double>();
            foreach (var trace in traces.Where(t => t != null))
                for (int i = 0; i < trace.Xs.Length; i++)
                    sums[trace.Xs[i]] = (sums.TryGetValue(trace.Xs[i], out var y) ? y : 0) + trace.Ys[i];
            return new ChromatogramPoints(sums.Keys.ToArray(), sums.Values.ToArray());
        }

        /// <summary>Keeps every factor-th point (a factor below 2 keeps all).</summary>
        public void ReduceDataRate(int factor)
        {
            if (factor < 2) return;
            Xs = Xs.Where((x, i) => i % factor == 0).ToArray();
            Ys = Ys.Where((y, i) => i % factor == 0).ToArray();
            UpdateMinMax();
        }

        /// <summary>Sets negative intensities to zero.</summary>
        public void DropToZero()
        {
            for (int i = 0; i < Ys.Length; i++)
                if (Ys[i] < 0) Ys[i] = 0;
            UpdateMinMax();
        }

        /// <summary>
        /// Zeroes the trace outside x1..x2 and, inside, takes away the baseline from (x1, y1) to
        /// (x2, y2) (negative rests become zero), so only the peak above its baseline is left.
        /// </summary>
        public void DropToZero(double x1, double x2, double y1, double y2)
        {
            for (int i = 0; i < Ys.Length; i++)
            {
                if (Xs[i] < x1 || Xs[i] > x2) { Ys[i] = 0; continue; }
                double bl = x2 > x1 ? y1 + (y2 - y1) * (Xs[i] - x1) / (x2 - x1) : y1;
                Ys[i] = Math.Max(0, Ys[i] - bl);
            }
            UpdateMinMax();
        }

        /// <summary>Shifts the trace down so its lowest intensity is zero.</summary>
        public void SetBaselineToZero()
        {
            if (!HasData()) return;
            double min = Ys.Min();
            for (int i = 0; i < Ys.Length; i++)
                Ys[i] -= min;
            UpdateMinMax();
        }

        public override string ToString() => $"{Description} ({Xs.Length} points)";
    }
}
