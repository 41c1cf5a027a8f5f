/*
 * Holds a spectrum as compact integer points: X is a rounded mass and Y is an intensity scaled so
 * the tallest peak is 1000, while Height keeps that peak's absolute value so DataPoints can
 * restore real intensities. Constructors either normalize raw arrays through Normalize1000,
 * keeping only the maxLength tallest peaks, or decode Base64 text. The Base64 property writes
 * Height, the X values and the Y values as three space-separated fields and reads them back.
 * Average, Subtract and Sum turn points back into absolute intensities, combine them per X and
 * rescale the result to 1000.
 */
using System;
using System.Linq;

namespace BrilaTro
{
    public class SpectrumPoints : ICloneable
    {
        public const double HydrogenMassDefectOffset = 0.2;

        const int NormalizeValue = 1000;

        public SpectrumPoints()
        {
        }

        /// <summary>
        /// Null or empty xs leaves NormPoints null and Height 0.
        /// </summary>
        public SpectrumPoints(double[] xs, float[] ys, int maxLength)
        {
            if (xs == null || xs.Length < 1)
            {
                return;
            }

            Height = ys.Max();
            Normalize1000(xs, ys, out NormPoints, maxLength);
        }

        
        /// <summary>
        /// Height stays 0 here, so DataPoints gives zero intensities for a spectrum built this way.
        /// </summary>
        public SpectrumPoints(string ushortB64X, string ushortB64Y)
        {
            var xs = Base64Converter.Base64ToUShortArray(ushortB64X);
            var ys = Base64Converter.Base64ToUShortArray(ushortB64Y);
            NormPoints = xs.Zip(ys, (x, y) => new ShortPoint(x, y)).ToArray();
        }


        public SpectrumPoints(double[] xs, double[] ys, int maxLength)
        {
            Height = ys.Length == 0 ? 0 : ys.Max();
            Normalize1000(xs, Array.ConvertAll(ys, d => (float) d), out NormPoints, maxLength);
        }


        public SpectrumPoints(string base64)
        {
            Base64 = base64;
        }

        public static SpectrumPoints CreateSpectrumPoints(string base64)
        {
            return !string.IsNullOrWhiteSpace(base64) ? new SpectrumPoints(base64) : null;
        }

        /// <summary>
        /// Undoes normalization: Y 500 with Height 80 gives 500 * 80 / 1000 = 40.
        /// </summary>
        public DataPoint[] DataPoints =>
            NormPoints.Select(p => new DataPoint(p.X, p.Y * Height / NormalizeValue)).ToArray();


        public string AsText()
        {
            // Each point prints as X with one decimal and Y as a whole number, for example
            // "100.0:250".
            return string.Join(" ", NormPoints.Select(p => $"{p.X:0.0}:{p.Y:0}"));
        }

        public string Base64
        {
            get
            {
                return Base64Converter.ToBase64(new[] {Height}) + " " +
                       Base64Converter.ToBase64(NormPoints?.Select(p => p.X).ToArray())
                       + " "
                       + Base64Converter.ToBase64(NormPoints?.Select(p => p.Y).ToArray());
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    NormPoints = null;
                    return;
                }

                var vs = value.Split(' ');

                // Height is the first decoded double, or 0 if that field decodes to nothing.
                Height = Base64Converter.Base64ToDoubleArray(vs[0]).FirstOrDefault();
                NormPoints = vs.Length < 2
                    ? null
                    : Base64Converter.Base64ToUShortArray(vs[1])
                        .Zip(Base64Converter.Base64ToUShortArray(vs[2]), (x, y) => new ShortPoint(x, y))
                        .ToArray();
            }
        }


        /// <summary>
        /// Takes the DominantCount tallest points and keeps those above NormalizeValue *
        /// DominantThresholdPercent / 100, which is 1000 * 10 / 100 = 100 with the defaults in
        /// integer arithmetic. It then returns them sorted by X.
        /// </summary>
        public ShortPoint[] DominantPoints => NormPoints.OrderByDescending(p => p.Y).Take(DominantCount)
            .Where(p => p.Y > NormalizeValue * DominantThresholdPercent/ 100)
            .OrderBy(p => p.X).ToArray();

        /// <summary>
        /// X is already an integer, so X + 0.5 - 0.2 truncates back to X: 100 gives (int)100.3 =
        /// 100.
        /// </summary>
        public int[] DominantMasses => DominantPoints.Select(p =>
            (int) (p.X + 0.5 - HydrogenMassDefectOffset)).ToArray();

        public string Dominant => string.Join(" ", DominantMasses);

        /// <summary>
        /// Integer percentage of total normalized intensity held by the dominant peaks: 600 out of
        /// 1200 gives 50.
        /// </summary>
        public int DominantPercent => DominantPoints.Sum(p => p.Y) * 100 / NormPoints.Sum(p => p.Y);

        public string RepeatingDelta { get; set; }

        /// <summary>
        /// Static and mutable, so a change here alters the dominant peaks of every instance.
        /// </summary>
        public static int DominantThresholdPercent = 10;

        public static int DominantCount = 5;

        public ShortPoint[] NormPoints;

        public double Height;

        private void Normalize1000(double[] dxs, float[] fys, out ShortPoint[] normPoints, int maxLength)
        {
            var ymax = fys.Length == 0 ? 0 : fys.Max();

            // A near-zero maximum is replaced by float.MaxValue, so every Y becomes 0 and the
            // result is empty.
            if (Math.Abs(ymax) < 0.01)
            {
                ymax = float.MaxValue;
            }

            // With ys 50, 200 and 10, ymax is 200 and the scaled values are 250, 1000 and 50; x
            // 100.6 becomes (ushort)100.9 = 100. Points that truncate to 0 are dropped, points
            // sharing an X keep the largest Y, and the maxLength tallest are kept before
            // re-sorting by X.
            normPoints = dxs.Zip(fys, (x, y) =>
            {
                return new
                {
                    x = (ushort) (x + 0.5 - HydrogenMassDefectOffset),
                    y = (ushort) (y * NormalizeValue / ymax)
                };
            }).Where(s => s.y > 0).GroupBy(s => s.x).Select(g => new ShortPoint(g.Key, g.Max(p => p.y))).OrderByDescending(p => p.Y).Take(maxLength).OrderBy(p => p.X).ToArray();
        }

        public SpectrumPoints Average(SpectrumPoints s)
        {
            var points_1 = NormPoints.Select(p => new {p.X, Y = Height * p.Y / NormalizeValue});
            var points_2 = s.NormPoints.Select(p => new {p.X, Y = s.Height * p.Y / NormalizeValue});
            // Intensities are summed per X and halved, so 100 and 50 give 75, and a peak present
            // in only one spectrum at 100 gives 50.
            var resultPoints = points_1.Concat(points_2)
                .GroupBy(p => p.X)
                .Select(g => new {Mz = g.Key, Intensity = g.Sum(p => p.Y) / 2})
                .ToArray();
            // The largest averaged intensity becomes the new Height and maps back to 1000.
            var resultHeight = resultPoints.Max(p => p.Intensity);
            return new SpectrumPoints
            {
                Height = resultHeight,
                NormPoints = resultPoints.Select(p => new {p.Mz, Intensity = p.Intensity * NormalizeValue / resultHeight})
                    .Where(p => p.Intensity > 0)
                    .Select(p => new ShortPoint(p.Mz, (ushort) p.Intensity))
                    .ToArray(),
            };
        }

        public static SpectrumPoints Subtract(SpectrumPoints s1, SpectrumPoints s2)
        {
            var points_1 = s1.NormPoints.Select(p => new {p.X, Y = s1.Height * p.Y / NormalizeValue});
            // Negating s2 makes the per-X sum a difference, clamped at 0: 80 - 30 = 50 and 20 - 40
            // = 0, and zero points are then dropped.
            var points_2 = s2.NormPoints.Select(p => new {p.X, Y = -s2.Height * p.Y / NormalizeValue});
            var resultPoints = points_1.Union(points_2)
                .GroupBy(p => p.X)
                .Select(g => new {key = g.Key, Y = Math.Max(g.Sum(p => p.Y), 0)}).OrderBy(g => g.key).ToArray();


            var resultHeight = resultPoints.Max(p => p.Y);
            return new SpectrumPoints
            {
                Height = resultHeight,
                NormPoints = resultPoints.Select(p => new {p.key, Intensity = p.Y * NormalizeValue / resultHeight})
                    .Where(p => p.Intensity > 0)
                    .Select(p => new ShortPoint(p.key, (ushort) p.Intensity))
                    .ToArray(),
            };
        }

        public object Clone()
        {
            // Copies the points array and Height only; RepeatingDelta is not carried over.
            return new SpectrumPoints {NormPoints = (ShortPoint[]) NormPoints.Clone(), Height = Height};
        }


        public bool HasData()
        {
            return NormPoints?.Any() ?? false;
        }

        public static SpectrumPoints Sum(SpectrumPoints[] points, int maxLength)
        {
            // DataPoints already restores absolute intensity, so each spectrum contributes its
            // absolute values.
            var resultPoints = points.SelectMany(p =>
                    p.DataPoints.Select(i => new
                    {
                        i.X,
                        Y = i.Y
                    }))
                .GroupBy(p => p.X)
                .Select(g => new
                {
                    g.Key,
                    Y = g.Sum(p => p.Y)
                })
                .OrderBy(g => g.Key)
                .ToArray();
            // Passing through the double constructor rescales to 1000 and trims to the maxLength
            // tallest peaks.
            return new SpectrumPoints(resultPoints.Select(p => p.Key).ToArray(),
                resultPoints.Select(p => p.Y).ToArray(), maxLength);
        }

        public static SpectrumPoints Average(SpectrumPoints[] points, int maxLength)
        {
            // Each X is averaged only over the spectra that have a point there: 30 and 60 from two
            // of three spectra give 45.
            var res = points.SelectMany(p =>
                    p.DataPoints.Select(i => new
                    {
                        i.X,
                        Y = i.Y
                    }))
                .GroupBy(p => p.X)
                .Select(g => new
                {
                    g.Key,
                    Y = g.Average(p => p.Y)
                })
                .OrderBy(g => g.Key)
                .ToArray();

            return new SpectrumPoints(res.Select(p => p.Key).ToArray(),
                res.Select(p => p.Y).ToArray(), maxLength);
        }
    }
}
