/*
 * Pairs peaks of a reference list with peaks of an observed list, scoring each candidate pair by
 * height ratio over m/z distance. AlignedPeaks walks both lists front to back as queues and lazily
 * yields matched pairs, or unmatched peaks with null on the missing side. Each iteration dequeues
 * at least one peak, so every input peak is yielded exactly once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using MoreLinq;
using Peak = BasicTypes.Peak;

namespace CommonAlgorithms
{
  public static class SimplePeakListAligner
  {
    public static double PeakMatchScore(Peak r, Peak o, IFunction tolFunction)
    {
      // The tolerance is evaluated at the reference peak's location and applied symmetrically.
      var tol = tolFunction.Y(r.Location);
      return PeakMatchScore(r, o, -tol, tol);  // symmetric max
    }

    /// <summary>
    /// Returns 0 for a null peak or a shift outside the window. Otherwise it returns the smaller
    /// height over the larger, divided by the distance. For example, heights 50 and 100 at a shift
    /// of 0.01 score 0.5 / 0.01 = 50.
    /// </summary>
    public static double PeakMatchScore(Peak r, Peak o, double tolMin = Double.MinValue, double tolMax = Double.MaxValue)
    {
      var score = 0.0;
      if (r == null || o == null) return score;

      var shift = o.Location - r.Location;
      if (shift > tolMax || shift < tolMin) return score;

      var ht = new[] { r.Height, o.Height };
      return ht.Min() / ht.Max() / Math.Abs(shift);
    }

    public static IEnumerable<Tuple<Peak, Peak>> AlignedPeaks(PeakList reference, PeakList observed, IFunction tolFunction)
    {
      // The queues keep the input order of each list.
      var refQueue = new Queue<Peak>(reference.Peaks.Cast<Peak>());
      var obsQueue = new Queue<Peak>(observed.Peaks.Cast<Peak>());
      while (refQueue.Any() && obsQueue.Any())
      {
        var pkRef = refQueue.First();
        // MaxBy yields all tied maxima; First takes the earliest in queue order.
        var pkObs = obsQueue.MaxBy(p => PeakMatchScore(pkRef, p, tolFunction)).First();
        var scr1 = PeakMatchScore(pkRef, pkObs, tolFunction); // simple pair matching
        var pkRefOther = refQueue.MaxBy(p => PeakMatchScore(p, pkObs, tolFunction)).First();
        var scr2 = PeakMatchScore(pkRefOther, pkObs, tolFunction);
        // A best score of zero or less means no observed peak is within tolerance, so the head
        // reference peak is yielded unmatched.
        if (scr1 <= 0)
        {
          yield return Tuple.Create(refQueue.Dequeue(), (Peak)null);
          continue;
        }
        // When another reference peak fits the chosen observed peak better, earlier reference
        // peaks are emitted unmatched. Observed peaks ahead of the chosen one are emitted
        // unmatched before the pair is made.
        if (scr2 > scr1)
        {
          while (refQueue.Any() && refQueue.First() != pkRefOther)
            yield return Tuple.Create(refQueue.Dequeue(), (Peak)null);
        }
        while (obsQueue.Any() && obsQueue.First() != pkObs)
          yield return Tuple.Create((Peak)null, obsQueue.Dequeue());
        yield return Tuple.Create(refQueue.Dequeue(), obsQueue.Dequeue());
      }
      while (refQueue.Any())
        yield return Tuple.Create(refQueue.Dequeue(), (Peak)null);
      while (obsQueue.Any())
        yield return Tuple.Create((Peak)null, obsQueue.Dequeue());
    }
  }
}
