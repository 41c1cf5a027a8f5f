/*
 * Runs the vendor library's GC component deconvolution over a time range of an opened DataAccess
 * file and turns each surviving component into a PeakValues record. It builds peak filters and a
 * one-segment time restriction for the algorithm factory, then sets the component-perception
 * parameters. It relays the library's start, cancel and step events through this class's own
 * events, and only after that runs the deconvolution. Components are then removed by
 * retention-time exclusion window, height and area, and failures on single components are logged
 * and skipped.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.AMDIS;
using BrilaTro.Logging;

namespace BrilaTro
{
    public class Deconvolutor
    {
        public event DeconvolutionStartingEventHandler DeconvolutionStarting;
        public event DeconvolutionCancelledEventHandler DeconvolutionCancelled;
        public event DeconvolutionStepDoneEventHandler DeconvolutionStepDone;
        
        /// <summary>
        /// Blocks until the library's deconvolution finishes, and returns an empty list when no
        /// component survives the filters.
        /// </summary>
        public List<PeakValues> Deconvolute(DataAccess dataAccess, double startTime, double endTime, 
            double excludeStartTime, double excludeEndTime,
            double windowSizeFactor, double retentionTimeBinSize, double signalToNoiseThreshold,
            long maximumPeakCount, long maximumSpecPeakCount, double areaReject, double heightReject,
            bool highSensitivityMode)
        {
            var results = new List<PeakValues>();
            var dataAccessAccess = dataAccess.Access;
            // One segment, named "a", whose two range arguments are both the run range from
            // startTime to endTime.
            PSetTimeRangeCollection timeSegs = new PSetTimeRangeCollection();
            MinMaxRange runRange = new MinMaxRange(startTime, endTime);
            RangeParameter param = new RangeParameter(runRange, runRange);
            timeSegs.AddParameter("a", param);

            // Chromatogram peak filter that uses the caller's signal-to-noise threshold and peak
            // cap, with the absolute area threshold at zero and height filtering off.
            PSetChromPeakFilter nspf = new PSetChromPeakFilter();
            nspf.PeakFilter = PeakFilterType.PeakFilter_SharpnessQualityFactor;
            nspf.SignalToNoiseThreshold = signalToNoiseThreshold;
            nspf.MaximumPeakCount = maximumPeakCount;
            nspf.AllowAreaFilters = true;
            nspf.PeakAreaAbsThreshold = 0.0;
            nspf.FilterOnHeight = false;

            //add cheap spec peak filter
            PSetMSPeakFilter pspf = new PSetMSPeakFilter();
            // Only the spectrum peak count is limited by this filter.
            pspf.MaximumPeakCount = maximumSpecPeakCount;

            QualCoreAlgoFactory qualCoreAlgoFactory = new QualCoreAlgoFactory(false);
            qualCoreAlgoFactory.PSetChromPeakFilterForAgile = nspf;
            qualCoreAlgoFactory.PSetMSPeakFilterForAgile = pspf;
            qualCoreAlgoFactory.PSetTimeRangeRestriction = timeSegs;
            // A one-element array, so its single segment start is 0.0.
            qualCoreAlgoFactory.TimeSegStartPointsForAgile = new double[1];

            // Binds the opened file handle to the factory; the deconvolution below and its events
            // go through this object.
            var chromData = new ChromData(dataAccessAccess, qualCoreAlgoFactory);

            ComponentPerceptionParams compPerceptParams = new ComponentPerceptionParams(SeparationTechnique.GC);

            compPerceptParams.WindowSizeFactor = windowSizeFactor;
            compPerceptParams.RetentionTimeBinSize = retentionTimeBinSize;
            // The perception range repeats startTime and endTime, matching the time restriction
            // set on the factory.
            compPerceptParams.ChromRangeLow = startTime;
            compPerceptParams.ChromRangeHigh = endTime;

            compPerceptParams.PeakShapeFilter = PeakShapeFilterEnum.NO_FILTERING;
            compPerceptParams.EICPeakThreshold = 0.0;  //min. peak-height in peak-shape-eic
            compPerceptParams.ChromPeakThreshold = 0.0; //min peak-height in the main-TIC
            compPerceptParams.ChromSNRThreshold = 2; //sn for peaks in Main-TIC
            compPerceptParams.ApplySmoothing = true; //smoothing flag for peak-detection algo.
            compPerceptParams.SmoothingGaussianWidth = 11; //Gaussian half-width

            // All absolute and relative area and height filters inside the library are zero, so
            // areaReject and heightReject are applied only afterwards in the loop below.
            compPerceptParams.AreaFilterAbsolute = 0.0;
            compPerceptParams.AreaFilterRelative = 0;
            compPerceptParams.HeightFilterAbsolute = 0;
            compPerceptParams.HeightFilterRelative = 0;

            compPerceptParams.EICSNRThreshold = signalToNoiseThreshold;  //eic sn

            compPerceptParams.HighSensitivityMode = highSensitivityMode;

            compPerceptParams.MaxSpectrumPeaksPerChromPeak = 100;
            compPerceptParams.SpectrumPeakThreshold = 0.0;
            compPerceptParams.UseAutoScale = false;

            compPerceptParams.AutoScaleWSFArray = new[] { 10.0, 25.0, 50.0, 100.0, 200.0 };

            compPerceptParams.UseFeatures = false;  //spectrum retrieval mode, spectrum only vs raw data
            compPerceptParams.UseFullComponentRange = true;  //match component range with the peak perception flag
            compPerceptParams.UseL2Norm = false;
            compPerceptParams.UseIntegerMzValues = true;

            compPerceptParams.MzDeltaUnits = MzDeltaUnits.MzUnits;
            // The same asymmetric window of 0.3 below and 0.7 above an integer m/z that
            // DataAccess.GetExtractedIon uses.
            compPerceptParams.LeftMZDelta = 0.3;
            compPerceptParams.RightMZDelta = 0.7;

            // m/z 28 is left out of perception; no other m/z or range is excluded, and MzValues
            // stays null.
            compPerceptParams.ExcludedMZs = new double[] { 28 };
            compPerceptParams.ExcludedMzRanges = new DoubleRangeD[] { };
            compPerceptParams.MzValues = null;

            compPerceptParams.RemoveOverlap = true;
            compPerceptParams.UseLargestPeakShape = false;
            compPerceptParams.ModelShapePercentile = 0.0;
            compPerceptParams.PeakShapeDiffMultiplier = 3.0;
            compPerceptParams.PeakShapeDiffThreshold = 0.8;
            compPerceptParams.RefineComponents = false;
            compPerceptParams.ComponentShapeQualityFilter = 50.0;

            //basically always set to false
            compPerceptParams.Deskew = false;
            compPerceptParams.QuietMode = false;
            //the task scheduler can be used to enable multi-threaded usage of the code, but must be coded
            compPerceptParams.TaskScheduler = null;

            // Each handler wraps the library's event data in this class's own argument type;
            // subscribing before RunDeconvolution is what lets listeners see the start and every
            // step.
            chromData.DeconvolutionStarting += (sender, args) =>
                DeconvolutionStarting?.Invoke(sender, new DeconvolutionStartingEventArgs(args.NumSteps));

            chromData.DeconvolutionCancelled += (sender, args) =>
                DeconvolutionCancelled?.Invoke(sender, new DeconvolutionCancelledEventArgs());
            

            chromData.DeconvolutionStepDone += (sender, args) =>
                DeconvolutionStepDone?.Invoke(sender, new DeconvolutionStepDoneEventArgs(args.Step, args.MZ));

            var components = chromData.RunDeconvolution(compPerceptParams);

            // Removal is inclusive at both ends: with an exclusion window from 2.0 to 3.0,
            // components at 2.0 and 3.0 are both removed, and if excludeStartTime is greater than
            // excludeEndTime nothing is removed.
            components.RemoveAll(c => c.PeakShape.InterpolatedRT >= excludeStartTime 
                                      && c.PeakShape.InterpolatedRT <= excludeEndTime);
            
            foreach (var c in components)
            {
                // A failure while building one component's record is logged, and the loop goes on
                // to the next component.
                try
                {
                    // Components strictly below heightReject, or whose ComponentArea is strictly
                    // below areaReject, are skipped without a record.
                    if (c.PeakShape.MaxY < heightReject) continue;
                    if (c.ComponentArea < areaReject) continue;
                    
                    PeakValues result = new PeakValues();
                    result.ChromatogramBase64 = new ChromatogramPoints(c.PeakShape.XArray, c.PeakShape.YArray)
                        .Base64;
                    result.SpectrumBase64 = new SpectrumPoints(c.Spectrum.MZValues, c.Spectrum.Abundances,
                        AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount).Base64;
                    // Area is read by reflection from the first of these properties that exists on
                    // the component type, so ComponentArea wins when both exist; if neither
                    // exists, Area keeps its default.
                    foreach (var fieldName in new[] { "ComponentArea", "IonPeakAreaSum" })
                    {
                        var propInfo = c.GetType().GetProperty(fieldName);
                        if (propInfo == null) continue;
                        result.Area = (double) propInfo.GetValue(c, null);
                        break;
                    }
                    
                    result.Width = c.SharpestPeak.FullWidthAtHalfMaximum;

                    result.Height = c.PeakShape.MaxY;

                    result.Rt = c.PeakShape.InterpolatedRT;

                    result.BeginX = c.PeakShape.XStart;
                    result.EndX = c.PeakShape.XEnd;
                    // Begin and end intensities and baselines are all zero for deconvoluted peaks;
                    // only the X bounds come from the peak shape.
                    result.BeginY = 0.0;
                    result.EndY = 0.0;
                    result.BeginBl = 0.0;
                    result.EndBl = 0.0;

                    result.Deconvoluted = true;

                    results.Add(result);
                }
                catch (Exception ex)
                {
                    Logging.Logging.Exception(ex, $"{nameof(Deconvolute)}");
                }
            }

            return results;
        }
    }
}
