internal partial class Module1 {
    /// <summary>
    /// Treats the fractional part of mass as the mass defect and tests it against a band centred on
    /// MassSlope * mass with half-width Window1 * mass + Window0. For positive Window1, from the
    /// mass where that half-width reaches 0.5 upward the band spans a whole unit, so every such
    /// mass passes.
    /// </summary>
    internal static bool IsMassDefectInWindow(double MassSlope, double Window0, double Window1, double mass) {
      if (mass >= (0.5 - Window0) / Window1) {
        return true;
      }
      double halfWidth = Window1 * mass + Window0;
      double expectedDefect = MassSlope * mass;
      double upper = expectedDefect + halfWidth;
      double lower = expectedDefect - halfWidth;
      double fraction = mass - (int)mass;
      // The band dips below zero, so it wraps: fractions near 1 are compared as fraction - 1.
      // Example: lower -0.05, upper 0.1 and mass 100.97 give fraction 0.97, and -0.03 >= -0.05
      // passes.
      if (lower <= 0d) {
        return fraction <= upper || fraction - 1d >= lower;
      }
      if (upper <= 1d) {
        // The band lies inside 0..1, so a plain range test is enough.
        return fraction <= upper && fraction >= lower;
      }
      // The band runs past 1, so small fractions wrap upward. Example: lower 0.95, upper 1.04 and
      // fraction 0.02 pass because 0.02 <= 0.04.
      return fraction <= upper - 1d || fraction >= lower;
    }

    internal static int GetMaxBromineCount(float m, float maxMassSpan) {
      // Takes the smaller of a mass-based and a span-based count. Example: m 400 and span 6 give
      // byMass 4 and bySpan 3, so the result is 3.
      int byMass = (int)((double)m * 0.9f / 78.9183379);
      int bySpan = (int)((double)maxMassSpan / 1.9979f);
      return byMass >= bySpan ? bySpan : byMass;
    }

    internal static int GetMaxChlorineCount(float m, float maxMassSpan) {
      // Uses 93% of m below 152 and 90% from 152 up. Example: m 100 gives (int)(93 / 34.97) = 2.
      float fraction = m < 152f ? 0.93f : 0.9f;
      return (int)((double)fraction * (double)m / 34.96885271);
    }

    internal static unsafe IsotopeGrouper.HeightCheckResult CheckClusterHeight(IsotopeGrouper.IsotopeCluster* cluster, int z, IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics, float height, int maxCarbonCount, int minCarbonCount, std.gj* maxRatiosToMinus2Peak, int missingLeadingPeakCount, float maxTruncationError, int SCount) {
      // The upper limit is checked first, so TooHigh wins when both limits fail.
      if (!PassesUpperHeightLimit(cluster, isotopeCharacteristics, height, maxCarbonCount, maxRatiosToMinus2Peak, missingLeadingPeakCount, SCount)) {
        return IsotopeGrouper.HeightCheckResult.TooHigh;
      }
      if (!PassesLowerHeightLimit(cluster, height, minCarbonCount, missingLeadingPeakCount, maxTruncationError)) {
        // A lower-limit failure is forgiven for Inorganic clusters, which still return Ok.
        if (isotopeCharacteristics != IsotopeGrouper.IsotopeCharacteristics.Inorganic) {
          return IsotopeGrouper.HeightCheckResult.TooLow;
        }
        return IsotopeGrouper.HeightCheckResult.Ok;
      }
      return IsotopeGrouper.HeightCheckResult.Ok;
    }

    internal static unsafe IsotopeGrouper.PeakInClusterStatus GetPeakInClusterStatus(IsotopeGrouper.IsotopeCluster* cluster, IsotopeGrouper.Peak* pk, float A2AnomalyFactor, float locationError) {
      float error = GetLocationError(cluster, pk, A2AnomalyFactor);
      // Example: with locationError 0.01, an error of 0.02 is TooFar and -0.02 is TooNear.
      if (error >= -locationError && error <= locationError) {
        return IsotopeGrouper.PeakInClusterStatus.InWindow;
      }
      if (error > locationError) {
        return IsotopeGrouper.PeakInClusterStatus.TooFar;
      }
      return IsotopeGrouper.PeakInClusterStatus.TooNear;
    }

    internal static float GetLocationError(double location0, double lastLocation, double location, float A2AnomalyFactor, int z) {
      float charge = z;
      // Error is the spacing from lastLocation minus the constant step divided by the charge.
      float error = (float)(location - lastLocation - (double)1.0029f / charge);
      if (A2AnomalyFactor <= 1f) {
        return error;
      }
      // With A2AnomalyFactor above 1, the result blends in the error measured from location0,
      // weighted (factor - 1) to 1. Example: factor 3 gives (2 * errorToFirst + error) / 3.
      float errorToFirst = (float)(location - (float)location0 - (double)xz / (double)charge);
      return (float)((errorToFirst * (A2AnomalyFactor - 1d) + error) / A2AnomalyFactor);
    }

    internal static float GetCharacteristicMassLimit(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics) {
      // Characteristics other than Organic and Glycan get -1.
      float limit = -1f;
      if (isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Organic) {
        limit = 2000f;
      }
      else if (isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Glycan) {
        limit = 2250f;
      }
      return limit;
    }

    internal static unsafe void GetCarbonCountRange(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics, double mass, int* min, int* max) {
      float minFraction = -1f;
      float maxFraction = -1f;
      if (isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Organic) {
        minFraction = 0.49f;
        maxFraction = 0.9f;
      }
      else if (isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Glycan) {
        minFraction = 0.4f;
        maxFraction = 0.52f;
      }
      *min = (int)(minFraction * mass / 12d);
      *max = (int)(maxFraction * mass / 12d);
    }

    internal static bool IsBelowMaxRatio(float prevHeight, float thisPeakHeight, float maxPredictedRatio) {
      // The tolerance is 15% of the combined heights and is applied in whichever direction lowers
      // the ratio.
      float tolerance = (float)(((double)prevHeight + thisPeakHeight) * 0.15f);
      float ratio;
      if (thisPeakHeight > prevHeight) {
        ratio = (float)(thisPeakHeight / ((double)tolerance + prevHeight));
      }
      else {
        // When the peak shrinks, at most 40% of its height is removed. Example: prev 100 and this
        // 50 give tolerance 22.5, capped to 20, so ratio 0.3.
        if (tolerance > (double)thisPeakHeight * 0.4f) {
          tolerance = thisPeakHeight * 0.4f;
        }
        ratio = (float)(((double)thisPeakHeight - tolerance) / prevHeight);
      }
      return ratio <= maxPredictedRatio;
    }

    internal static float GetBinomialRatio(int n, int m, float pOver1_p) {
      if (m >= n) {
        return 0f;
      }
      // (n - m) / (m + 1) times p/(1-p) is the ratio of consecutive binomial terms. It is zero
      // once m reaches n.
      return (float)((double)(float)(n - m) * pOver1_p / (float)(m + 1));
    }

    internal static bool IsAboveMinRatio(float prevHeight, float thisPeakHeight, float minPredictedRatio, float maxTruncationError) {
      float tolerance = (float)(((double)prevHeight + thisPeakHeight) * 0.15f);
      if (tolerance > maxTruncationError) {
        tolerance = maxTruncationError;
      }
      double heightLimit = (double)xs * thisPeakHeight;
      if (tolerance > heightLimit) {
        tolerance = (float)heightLimit;
      }
      double thisTolerance = (double)thisPeakHeight * 0.15f;
      // Takes the larger of two estimates: raising this height, or lowering prevHeight by at most
      // 30%.
      float raised = thisTolerance > tolerance ? (float)thisTolerance : tolerance;
      float upRatio = (float)(((double)raised + thisPeakHeight) / prevHeight);
      double prevTolerance = (double)prevHeight * 0.15f;
      float lowered = prevTolerance > tolerance ? (float)prevTolerance : tolerance;
      double prevLimit = (double)prevHeight * 0.3f;
      if (lowered >= prevLimit) {
        lowered = (float)prevLimit;
      }
      float downRatio = (float)(thisPeakHeight / ((double)prevHeight - lowered));
      float ratio = upRatio > downRatio ? upRatio : downRatio;
      if (minPredictedRatio >= 0.05f) {
        return ratio >= minPredictedRatio;
      }
      // Below 0.05 the ratio is scaled by a boost that rises linearly from 1 at 0.05 to 3 at 0.
      float boost = (float)(((double)0.05f - minPredictedRatio) * 2d / 0.05f + 1d);
      return (double)boost * ratio >= minPredictedRatio;
    }

    internal static unsafe void GetCarbonCountLimits(IsotopeGrouper* grouper, float mass, float maxMassSpan, IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics, int* minCarbonCount, int* maxCarbonCount) {
      *maxCarbonCount = GetMaxCarbonCount(mass, maxMassSpan);
      *minCarbonCount = 1;
      // Organic and Glycan replace the default minimum of 1 with the composition range and cap the
      // maximum by it. Other characteristics keep the maximum and raise the minimum only from mass
      // 300 upward.
      if (isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Organic || isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Glycan) {
        int maxByComposition;
        GetCarbonCountRange(isotopeCharacteristics, mass, minCarbonCount, &maxByComposition);
        if (*maxCarbonCount > maxByComposition) {
          *maxCarbonCount = maxByComposition;
        }
      }
      else if (mass >= 800f) {
        *minCarbonCount = (int)((double)mass * 0.1f / 12d);
      }
      else if (mass >= 300f) {
        // Example: mass 500 gives (int)2.08 = 2, and the floor keeps the minimum at no less than
        // 2.
        int count = (int)(mass * 0.05 / 12d);
        *minCarbonCount = count >= 2 ? count : 2;
      }
    }
}
