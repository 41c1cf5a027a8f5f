/*
 * Finds reference features near a peak, inside X and Y shift windows whose sizes come from
 * functions evaluated at the peak's own position, using a Location2DGrid built once in the
 * constructor to fetch nearby candidates. GetCorrelator picks the one candidate whose intensity
 * ratio best matches an expected ratio, while GetCorrelators returns every candidate in the
 * window.
 */
using System.Collections;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;

namespace CommonAlgorithms
{
    internal class CorrelatorProvider
    {
        Location2DGrid _grid;
        public CorrelatorProvider(IList intensity2Ds, Mathematics.RangeDouble xRange, Mathematics.RangeDouble yRange, Location2DGrid.GridSize gridSize)
        {
            _grid = new Location2DGrid(intensity2Ds, xRange, yRange, gridSize);
        }

        public IIntensity2D GetCorrelator(IIntensity2D pk, float expectedVolumeRatioToRef, IFunction maxXShiftFunction, IFunction maxYShiftFunction, float maxRatioError)
        {
            float maxXShift = (float)maxXShiftFunction.Y(pk.XLocation);
            float maxYShift = (float)maxYShiftFunction.Y(pk.YLocation);

            float minRatioError = float.MaxValue;
            IIntensity2D bestCorrelator = null;
            double dShift;
            // The grid takes Y before X; each candidate it returns is rechecked against the exact
            // window, so only those within both shifts go on.
            foreach (IIntensity2D candidate in _grid.Neighbors(pk.YLocation, pk.XLocation, maxYShift, maxXShift))
            {
                dShift = candidate.YLocation - pk.YLocation;
                dShift = dShift >= 0 ? dShift : -dShift;
                if (dShift > maxYShift) continue;
                dShift = candidate.XLocation - pk.XLocation;
                dShift = dShift >= 0 ? dShift : -dShift;
                if (dShift > maxXShift) continue;

                // The ratio error is the fold difference from the expected ratio and is at least
                // 1: intensities 200 and 100 with expected ratio 4 give 0.5, inverted to 2.
                float ratioError = (float)(pk.Intensity / candidate.Intensity / expectedVolumeRatioToRef);
                if (ratioError < 1) ratioError = 1 / ratioError;
                if (ratioError > maxRatioError) continue;

                // Strict comparison keeps the first candidate on ties; null is returned when no
                // candidate passes.
                if (ratioError < minRatioError)
                {
                    minRatioError = ratioError;
                    bestCorrelator = candidate;
                }
            }

            return bestCorrelator;
        }

        /// <summary>
        /// Uses the same window test with no intensity check, and returns an empty list when
        /// nothing lies inside.
        /// </summary>
        public IList<IIntensity2D> GetCorrelators(IIntensity2D pk, IFunction maxXShiftFunction, IFunction maxYShiftFunction)
        {
            float maxXShift = (float)maxXShiftFunction.Y(pk.XLocation);
            float maxYShift = (float)maxYShiftFunction.Y(pk.YLocation);

            List<IIntensity2D> result = new List<IIntensity2D>(2);
            double dShift;
            foreach (IIntensity2D candidate in _grid.Neighbors(pk.YLocation, pk.XLocation, maxYShift, maxXShift))
            {
                dShift = candidate.YLocation - pk.YLocation;
                dShift = dShift >= 0 ? dShift : -dShift;
                if (dShift > maxYShift) continue;
                dShift = candidate.XLocation - pk.XLocation;
                dShift = dShift >= 0 ? dShift : -dShift;
                if (dShift > maxXShift) continue;

                result.Add(candidate);
            }

            return result;
        }
    }
}
