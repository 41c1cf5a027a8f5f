using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using Mathematics;

namespace CommonAlgorithms
{
    /// <summary>
    /// Aligns retention times of several peak sets to one reference set by fitting a polynomial of
    /// RT shift against RT and shifting each set back by it.
    /// </summary>
    internal class RTShiftCorrector
    {
        private float _expectedVolumeRation;
        private CorrelatorProvider _grid;
        private IFunction _maxMassShift;

        public static void SampleAlignment(IList[] objects, IFunction mzError, RangeDouble rtRange, IFunction maxRTShift)
        {
            // find the largest set of peaks
            int maxSize = 0;
            // Stays -1 when every list is empty or there are no lists, so objects[maxIndex] below
            // would throw; callers need at least one non-empty list.
            int maxIndex = -1;
            int numberOfObjects = objects.Length;
            for (int i = 0; i < numberOfObjects; ++i)
            {
                // Strict comparison keeps the first list on ties, so the earliest of equally large
                // sets becomes the reference.
                if (objects[i].Count > maxSize)
                {
                    maxSize = objects[i].Count;
                    maxIndex = i;
                }
            }

            // The grid cell width is fixed once from the allowed shift at the middle of the RT
            // range, while matching still uses the full maxRTShift function per peak.
            float maxRelativeShift = (float)maxRTShift.Y(rtRange.Mid);

            // Set the largest set of peaks as the reference set of peaks
            RTShiftCorrector corrector = new RTShiftCorrector(
                        referenceObjects: objects[maxIndex], 
                        mzError: mzError, 
                        rtRange: rtRange, 
                        expectedVolumeRatio: 1, 
                        maxRtShift: maxRelativeShift);
            for (int i = 0; i < numberOfObjects; ++i)
            {
                // The reference set is left unshifted; every other set is moved onto its time
                // axis.
                if (i != maxIndex)
                    corrector.CorrectRTShift(objects[i], maxRTShift, float.MaxValue, rtRange);
            }
        }

        /// <summary>
        /// Creates a new RT Shift Corrector, and specifies the set of peaks to correct from. Once created one can use the
        /// CorrectRTShift method to correct one or more datasets
        /// </summary>
        /// <param name="referenceObjects">The set of IIntensity2D objects to correct from</param>
        /// <param name="mzError">The m/z error of a masspec as a function of m/z location</param>
        /// <param name="rtRange">The total range over which peaks range</param>
        /// <param name="expectedVolumeRatio">the expected ratio of the volume matched peaks should have (almost a 
        ///             straight scaling of all intensities</param>
        /// <param name="maxRtShift">The maximum allowed shift</param>
        private RTShiftCorrector(IList referenceObjects, IFunction mzError, RangeDouble rtRange, float expectedVolumeRatio, float maxRtShift)
        {
            //----------------------------------------------------------------------------------------------------------
            // 1) Calculate the grid that makes up the reference objects
            double minMass = double.MaxValue;
            // Starting at 0 assumes masses are non-negative; an empty reference list leaves the
            // range as MaxValue..0.
            double maxMass = 0;
            foreach (IIntensity2D obj in referenceObjects)
            {
                double temp = obj.YLocation;
                minMass = minMass <= temp ? minMass : temp;
                maxMass = maxMass >= temp ? maxMass : temp;
            }

            // Cells twice the allowed shift wide mean a match within maxRtShift lies in the same
            // or an adjacent cell, e.g. a shift of 0.5 gives cells 1.0 wide.
            Location2DGrid.GridSize gridSize = new Location2DGrid.GridSize(maxRtShift*2, 1);
            this._grid = new CorrelatorProvider(
                    intensity2Ds: referenceObjects,
                    xRange: rtRange,
                    yRange: new RangeDouble(minMass, maxMass), 
                    gridSize: gridSize);

            //----------------------------------------------------------------------------------------------------------
            // 2) Set the constants to be used during matching
            this._maxMassShift = mzError;
            // Passed to the correlator as the intensity ratio a matched pair should show.
            this._expectedVolumeRation = expectedVolumeRatio;
        }

        /// <summary>
        /// Corrects the RT shift is a dataset of peaks that appears to be same as the reference
        /// </summary>
        /// <param name="objects"></param>
        /// <param name="maxRtShift"></param>
        /// <param name="maxNormalizedRatio"></param>
        /// <param name="rtRange"></param>
        /// <returns></returns>
        private Regression CorrectRTShift(IList objects, IFunction maxRtShift, float maxNormalizedRatio, RangeDouble rtRange)
        {
            // Determine if this dataset of peaks can be corrected from the reference
            Regression regress = this.MeasureRTShift(objects, maxRtShift, maxNormalizedRatio, rtRange);

            // Shift the peaks
            if (regress == null)
                regress = Regression.ConstantZeroModel;

            // When the fit was rejected the zero model is applied, so peaks keep their times but
            // still go through ShiftRT.
            foreach (IRTShiftable peak in objects)
            {
                // The -1 factor subtracts the fitted shift, since the model predicts peak RT minus
                // reference RT.
                peak.ShiftRT(regress, -1);
            }

            // The zero model is returned rather than null when no correction was found.
            return regress;
        }

        /// <summary>
        /// Returns null unless matched peaks fall in each of four equal RT sections, so a fit is
        /// never extrapolated from one end of the run.
        /// </summary>
        private Regression MeasureRTShift(IList shiftedPeaks, IFunction maxRtShift, float maxNormalizedRatio, RangeDouble rtRange)
        {
            Regression.ModelSpec spec = RegressionPolynomial.ModelSpecification;
            // Degrees 0 to 3 let the fit pick anything from a constant offset to a cubic drift.
            spec.spec["min degree N1"] = 0;
            spec.spec["max degree N2"] = 3;
            Regression regress = new RegressionPolynomial(spec);

            
            // Try to ensure that we are getting matches that range throughout the whole dataset
            int numberSections = 4;
            int[] sectionCount = new int[numberSections];
            double min = rtRange.Min;
            double inc = rtRange.Span/numberSections;

            foreach (IIntensity2D peak in shiftedPeaks)
            {
                // find similir peak
                IIntensity2D match = this._grid.GetCorrelator(peak, this._expectedVolumeRation, maxRtShift, this._maxMassShift, maxNormalizedRatio);

                if (match != null)
                {
                    // Observation is the shift at this RT, weighted by the geometric mean of the
                    // two intensities so strong pairs count more.
                    regress.AddObservation(peak.XLocation, peak.XLocation - match.XLocation, Math.Sqrt(peak.Intensity*match.Intensity));
                    // E.g. range 0..20 gives inc 5, so RT 12 falls in section 2.
                    int index = (int)((peak.XLocation - min)/inc); // calculate an index of the range
                    // A peak exactly at rtRange.Max would index one past the end, so it joins the
                    // last section; peaks outside the range would still overflow.
                    if (index == numberSections)
                        index = numberSections - 1;
                    sectionCount[index]++;
                }
            }

            //-----------------------------------------------------------
            // Determine if I have a decently distributed match
            foreach (int count in sectionCount)
            {
                if (count == 0)
                    return null;
            }

            // Fitting is deferred until the distribution check passes so a rejected set costs no
            // fit.
            regress.Fit(0.001);
            return regress;
        }
    }
}
