using System;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Integrators.Tests
{
    static class Chromatograms
    {
        public const double Sigma = 0.03; // min

        // Two Gaussian peaks (apex 2.0 and 4.0 min, heights 10000 and 5000) on a flat baseline of 100,
        // sampled every 0.005 min from 0 to 6 min.
        public static double[] X => Enumerable.Range(0, 1201).Select(i => i * 0.005).ToArray();

        public static float[] Y => X.Select(x => (float)(100 + G(x, 2.0, 10000) + G(x, 4.0, 5000))).ToArray();

        static double G(double x, double apex, double h) => h * Math.Exp(-(x - apex) * (x - apex) / (2 * Sigma * Sigma));

        // As the raw-data reader hands a chromatogram to the light-weight integrators.
        public static BDAChromData TwoPeaks() => new BDAChromData(X, Y) { ChromatogramType = ChromType.TotalIon };
    }
}
