using System;
using System.Linq;

namespace BrilaTro.Analysis.Tests
{
    // The batch the BrilaTro test projects share (the UI tests link this file).
    public partial class BatchTests
    {
        // A Gaussian peak of height h at rt on a flat baseline, one point a second (x in minutes).
        internal static ChromatogramPoints Trace(params (double rt, double h)[] peaks)
        {
            var xs = Enumerable.Range(0, 600).Select(i => i / 60.0).ToArray();
            var ys = xs.Select(x => 100 + peaks.Sum(p => p.h * Math.Exp(-Math.Pow((x - p.rt) / 0.03, 2)))).ToArray();
            return new ChromatogramPoints(xs, ys, "TIC");
        }

        internal static Batch TwoSamples(string dataPath)
        {
            var batch = new Batch { BatchPath = dataPath };
            foreach (var name in new[] { "s1", "s2" })
            {
                var sample = batch.SampleList.NewSample();
                sample.SampleName = name;
                sample.FileNameWithoutExtension = name;
                sample.DataPath = dataPath;
                var tic = sample.NewChromatogram(ChromatogramType.Tic);
                tic.ChromatogramPoints = Trace((3, 5000), (6, 2000));
                tic.RiCalPoints = new RiCalPoints { new RiCalPoint(800, 2), new RiCalPoint(1000, 4), new RiCalPoint(1200, 8) };
                tic.RiCalPoints.Update();
            }
            return batch;
        }
    }
}
