/*
 * Computes multipliers that compare each sample peak's spectrum with a master peak from the
 * current peak's sample in the same lineup. CalculateMultiplier filters the caller's list in place
 * and splits off the master peaks. For each other peak it picks a mass and derives Multiplier from
 * intensity fractions at that mass. ResetMultiplier clears both stored values, so the next
 * calculation chooses the mass again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrilaTro.Logging;

namespace BrilaTro
{
  public static class InlineMultiplierService
  {
    public static void ResetMultiplier(List<Peak> peaks)
    {
      peaks.ForEach(delegate (Peak p)
                    {
                      p.MultiplierMass = null;
                      p.Multiplier = null;
                    });
    }

    public static void CalculateMultiplier(Peak current, List<Peak> selectedPeaks)
    {
      selectedPeaks.RemoveAll((Peak p) => p.ChromatogramType != ChromatogramType.Sample);
      selectedPeaks.RemoveAll((Peak p) => !p.Deconvoluted);
      selectedPeaks.RemoveAll((Peak p) => !p.HasSpectrum);
      List<Peak> masterPeaks = selectedPeaks.Where((Peak p) => p.Chromatogram.Sample == current.Chromatogram.Sample).ToList();
      selectedPeaks.RemoveAll((Peak p) => p.Chromatogram.Sample == current.Chromatogram.Sample);
      foreach (Peak master in masterPeaks)
      {
        List<Peak> lineupPeaks = selectedPeaks.Where((Peak p) => p.Lineup == master.Lineup).ToList();
        if (!lineupPeaks.Any())
        {
          Logging.Logging.Warning("No valid peaks to calculate multiplier on", "CalculateMultiplier");
        }

        // The master is set to 1.0 even when the warning above fired and no lineup peaks exist.
        master.Multiplier = 1.0;
        foreach (Peak item in lineupPeaks)
        {
          item.Multiplier = null;
          List<DataPoint> masterPoints = master.Spectrum.SpectrumPoints.DataPoints.ToList();
          List<DataPoint> peakPoints = item.Spectrum.SpectrumPoints.DataPoints.ToList();
          // A stored mass of at least 1.0 is reused, while null or a smaller value triggers a new
          // choice.
          double mass = item.MultiplierMass ?? 0.0;
          if (mass < 1.0)
          {
            // Takes the exactly shared X with the largest intensity product, so master
            // (100,5),(120,2) against peak (100,1),(120,4) gives products 5 and 8 and picks 120,
            // and no shared X gives 0.0.
            mass = masterPoints.Join(peakPoints,
                                     (DataPoint m) => m.X,
                                     (DataPoint p) => p.X,
                                     (DataPoint m, DataPoint p) => new Tuple<DataPoint, DataPoint, double>(m, p, m.Y * p.Y))
                               .OrderByDescending((Tuple<DataPoint, DataPoint, double> i) => i.Item3)
                               .FirstOrDefault()?.Item2.X ?? 0.0;
          }
          if (mass < 1.0)
          {
            Logging.Logging.Warning($"No corresponding mass mass found for peak @ {item.Rt:F2}min", "CalculateMultiplier");
            item.MultiplierMass = null;
            continue;
          }

          item.MultiplierMass = mass;
          double masterTotal = masterPoints.Sum((DataPoint p) => p.Y);
          double masterAtMass = masterPoints.Where((DataPoint p) => Math.Abs(p.X - mass) < 0.001).Sum((DataPoint p) => p.Y);
          double peakTotal = peakPoints.Sum((DataPoint p) => p.Y);
          double peakAtMass = peakPoints.Where((DataPoint p) => Math.Abs(p.X - mass) < 0.001).Sum((DataPoint p) => p.Y);
          Logging.Logging.Info($"Peak @ {item.Rt:F2}min multiplier based om mass {mass}. Master @ {master.Rt:F2}min", "CalculateMultiplier");
          // Gives the peak's intensity fraction at the mass divided by the master's, so 10/5/8*2 =
          // 0.5.
          item.Multiplier = masterTotal / masterAtMass / peakTotal * peakAtMass;
        }
      }
    }
  }
}
