/*
 * Adapts the agile LocalIntegrator to the ILwIntegrator and IFindPeaks interfaces, in a V1 or V2
 * mode fixed at construction. Automatic peak finding takes the time segments and smoothing width
 * from the agile settings and runs the shared integrator. It then passes the raw peak list through
 * ConvertAndFilter, which drops invalid peaks and applies retention-time ranges, a height or area
 * threshold and a maximum count. The two manual-integration entry points build a fresh integrator,
 * integrate between two baseline points and replace any overlapping peak in the caller's list. The
 * IFindPeaks path also records a processing-history entry from the algorithm name, variation,
 * version and author fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class LwAgileIntegratorWrapper : ILwIntegrator, IFindPeaks
    {
        /// <summary>
        /// Created once in the constructor and reused by every FindChromPeaks call; the
        /// manual-integration methods build their own integrator on each call instead.
        /// </summary>
        private AgileIntegrator.LocalIntegrator m_localIntegrator;

        /// <summary>
        /// The Display name of the algorithm used for reporting purposes.
        /// </summary>
        private string m_algorithmName = "Integrate";

        /// <summary>
        /// The Variation name of the algorithm used for reporting purposes.
        /// </summary>
        private string m_algorithmVariationName = "Agile";

        /// <summary>
        /// The Version Number of the algorithm used for reporting purposes.
        /// </summary>
        private string m_algorithmVersion = "1.0.0.0";

        /// <summary>
        /// The Author of the algorithm used for reporting purposes.
        /// </summary>
        private string m_algorithmAuthor = "Agilent Technologies, Inc.";

        /// <summary>
        /// True only for AgileIntegratorVersion.V2; any other value takes the V1 paths throughout
        /// the class.
        /// </summary>
        private bool m_useVersion2;

        public LwAgileIntegratorWrapper(AgileIntegratorVersion version)
        {
            m_localIntegrator = new LocalIntegrator();
            m_useVersion2 = version == AgileIntegratorVersion.V2;
            if (m_useVersion2)
            {
                m_algorithmVersion = "2.0.0.0";
                m_algorithmVariationName = "Agile2";
            }
        }

        /// <summary>
        /// Finds peaks on a chrom data using the parameter sets
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="chromatogram"></param>
        /// <returns>A peak list</returns>
        ILwChromPeakList ILwIntegrator.FindChromPeaks(IFindPeaksParameters parameters, ILwXyData chromatogram)
        {
            // Only chromatogram data is accepted; the data is then read as IBDAChromData for its X
            // and Y arrays.
            if (!chromatogram.IsChromatogram)
            {
                throw new ArgumentException("parameter is not an IBDAChromData");
            }
            // The parameters are read as CoreAgileParameters, whose agile settings supply the time
            // segments and the smoothing width. The width is stored as a long and narrowed to int
            // here.
            CoreAgileParameters split = parameters as CoreAgileParameters;
            double[] timeSegments = null;
            ICoreAgileFindPeaksParameters pSet = split;
            timeSegments = pSet.AgileIntegratorSettings.TimeSegments.ToArray();
            int smoothWidth = (int)pSet.AgileIntegratorSettings.SmoothFunctionWidth;
            if (timeSegments == null)
            {
                timeSegments = new double[0];
            }

            // Ranges stay null unless restrictions exist and UseRanges is set; null tells
            // ConvertAndFilter to keep peaks at any retention time.
            RangeCollection rtRanges = null;
            IPSetRangeCollection newRtRanges = pSet.TimeRangeRestrictions;
            if (newRtRanges != null && newRtRanges.UseRanges)
            {
                rtRanges = newRtRanges.Ranges;
            }

            IBDAChromData chromData = chromatogram as IBDAChromData;
            double[] xArray = chromData.XArray;
            float[] yArray = chromData.YArray;
            // With no Y data or fewer than three points, the integrator is not called and an empty
            // list is returned; for example, two points yield an empty list.
            if (yArray == null || yArray.Length < 3)
            {
                return new LwChromPeakList();
            }

            IPeakList peakList;
            PeakListProvider peakListProvider = new PeakListProvider();
            // V2 wraps the segments and width in an AgileConfig with an AgilePeakShape; V1 passes
            // them straight to the shared integrator.
            if (m_useVersion2)
            {
                var peakShape = new AgilePeakShape();
                var config = new AgileConfig(timeSegments, smoothWidth, peakShape);
                peakList = m_localIntegrator.FindPeaks(xArray, yArray, config, peakListProvider);
            }
            else
            {
                peakList = m_localIntegrator.FindPeaks(xArray, yArray, timeSegments, smoothWidth, peakListProvider);
            }
            // Filtering uses PeakFilterParameters, which on CoreAgileParameters is the same object
            // as Filter. It must be non-null, because ConvertAndFilter reads its flags directly.
            return ConvertAndFilter(peakList, parameters.PeakFilterParameters, rtRanges);
        }

        bool ILwIntegrator.SupportsManualIntegration
        {
            get { return true; }
        }

        /// <summary>
        /// Integrates an area under a peaks baseline endpoints and adds
        /// the delta to the passed peaklist.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="chromatogram"></param>
        /// <param name="base1X"></param>
        /// <param name="base2X"></param>
        /// <param name="base1Y"></param>
        /// <param name="base2Y"></param>
        /// <param name="peakList"></param>
        /// <returns>The resulting newly added or adjusted peak</returns>
        ILwChromPeak ILwIntegrator.ManualPeak(ILwXyData chromatogram, IFindPeaksParameters parameters, double base1X, double base2X,
                                              double base1Y, double base2Y, ref ILwChromPeakList peakList)
        {
            if (!chromatogram.IsChromatogram)
            {
                throw new ArgumentException("parameter is not an IBDAChromData");
            }

            double[] timeSegments;
            int smoothWidth;
            IBDAChromData chromData = chromatogram as IBDAChromData;
            double[] xArray = chromData.XArray;
            float[] yArray = chromData.YArray;
            // Mismatched X and Y lengths make the call return null without touching the peak list.
            if (yArray.Length != xArray.Length)
            {
                return null;
            }
            double tmp;
            // Orders the two baseline points by X and carries each Y with its X; for example,
            // (5.2, 40) and (4.8, 30) become base1 = (4.8, 30) and base2 = (5.2, 40).
            if (base2X < base1X)
            {
                tmp = base1X;
                double tmpB = base1Y;
                base1X = base2X;
                base1Y = base2Y;
                base2X = tmp;
                base2Y = tmpB;
            }
            // Returns null when the baseline segment does not reach inside the data: with X
            // running from 1.0 to 10.0, a base2X of 1.0 or a base1X of 10.0 gives null.
            if (base2X <= xArray[0] || base1X >= xArray[xArray.Length - 1])
            {
                return null;
            }

            // Only FindPeaksManualAgileParameters carry integrator settings; any other parameter
            // type, or null, falls back to no time segments and a smoothing width of 0.
            FindPeaksManualAgileParameters agileParameters = parameters as FindPeaksManualAgileParameters;
            if (agileParameters == null)
            {
                timeSegments = new double[0];
                smoothWidth = 0;
            }
            else
            {
                timeSegments = agileParameters.PeakFinderParameters.TimeSegments.ToArray();
                smoothWidth = (int)agileParameters.PeakFinderParameters.SmoothFunctionWidth;
            }
            if (timeSegments == null)
            {
                timeSegments = new double[0];
            }

            AgileIntegrator.LocalIntegrator integrator;
            // Each manual call builds a new integrator from an AgileConfig; V2 adds an
            // AgilePeakShape, while V1 uses the two-argument config.
            if (m_useVersion2)
            {
                var peakShape = new AgilePeakShape();
                var config = new AgileConfig(timeSegments, smoothWidth, peakShape);
                integrator = new AgileIntegrator.LocalIntegrator(config);
            }
            else
            {
                var config = new AgileConfig(timeSegments, smoothWidth);
                integrator = new AgileIntegrator.LocalIntegrator(config);
            }

            // The lightweight list is converted so that DoManualIntegration can see the existing
            // peaks. The new peak is then marked Normal and turned back into a lightweight peak.
            IChromPeakList peaks = ChromPeakList<ChromPeak>.ConvertLwPeakList(peakList);
            IMsMsChromPeak newPeak = Peak.DoManualIntegration(xArray, yArray, base1X, base2X, base1Y, base2Y, integrator,
                                                             new PeakListProvider(), peaks);
            newPeak.PeakType = PeakFlags.Normal;
            ILwChromPeak newLWPeak = ((ChromPeak)newPeak).MakeLwPeak();

            // The new peak replaces any peak it overlaps in the caller's list. When the list is
            // null, the peak is still returned but nothing is stored.
            if (peakList != null)
            {
                peakList.RemoveOverlappingPeak(newLWPeak);
                peakList.Add(newLWPeak);
            }
            return newLWPeak;
        }

        /// <summary>
        /// Turns raw integrator peaks into a lightweight list, applying the filter set and any
        /// retention-time ranges. Each threshold is the larger of its absolute value and its
        /// percentage of the largest peak; for example, an absolute height of 500 and 10% of a
        /// tallest peak of 8000 give a minimum height of 800. Only one threshold applies per call:
        /// height when FilterOnHeight is set, otherwise area.
        /// </summary>
        private ILwChromPeakList ConvertAndFilter(IPeakList peakList, IPSetPeakFilter filterPset, RangeCollection rtRanges)
        {
            // Set filter thresholds, but use highest threshold of absolute or "Pct of highest"
            double minHeight = 0;
            double minArea = 0;
            bool updateOnHeight = filterPset.FilterOnHeight;
            // Each threshold kind is active only when its bit is set in the PeakFilter flags;
            // unset kinds leave their minimum at 0.
            bool isAbsHeightSet = (filterPset.PeakFilter & PeakFilterType.PeakHeightAbsThreshold) > 0;
            bool isPctHeightSet = (filterPset.PeakFilter & PeakFilterType.PeakHeightPctThreshold) > 0;
            bool isAbsAreaSet = (filterPset.PeakFilter & PeakFilterType.PeakAreaAbsThreshold) > 0;
            bool isPctAreaSet = (filterPset.PeakFilter & PeakFilterType.PeakAreaPctThreshold) > 0;
            // The maxima start at double.MinValue; with an empty list they stay there, but then no
            // peak is ever tested against them.
            double maxHeight = double.MinValue;
            double maxArea = double.MinValue;
            // first remove Nan heights
            for (int i = 0; i < peakList.Count; i++)
            {
                // NaN heights are removed from the integrator's list itself. The index then steps
                // back so that the element shifting into slot i is checked too.
                if (double.IsNaN(peakList[i].Height))
                {
                    peakList.RemoveAt(i);
                    i--;
                }
            }

            // find max height and area
            for (int i = 0; i < peakList.Count; i++)
            {
                IChromPeak cPeak = peakList[i] as IChromPeak;
                double area = cPeak.Area;
                if (area > maxArea)
                {
                    maxArea = area;
                }

                if (cPeak.Height > maxHeight)
                {
                    maxHeight = cPeak.Height;
                }
            }

            if (isAbsHeightSet)
            {
                minHeight = filterPset.PeakHeightAbsThreshold;
            }
            if (isPctHeightSet)
            {
                // Percent thresholds use a 0 to 100 scale, hence the division by 100; for example,
                // 10 with a maximum of 8000 gives 800.
                double pctMin = maxHeight * filterPset.PeakHeightPctThreshold / 100;
                if (pctMin > minHeight)
                {
                    minHeight = pctMin;
                }
            }
            if (isAbsAreaSet)
            {
                minArea = filterPset.PeakAreaAbsThreshold;
            }
            if (isPctAreaSet)
            {
                double pctMin = maxArea * filterPset.PeakAreaPctThreshold / 100;
                if (pctMin > minArea)
                {
                    minArea = pctMin;
                }
            }
            ILwChromPeakList peaks = new LwChromPeakList();
            for (int i = 0; i < peakList.Count; i++)
            {
                bool timeCheck = true;
                IChromPeak cPeak = peakList[i] as IChromPeak;
                double centerX = cPeak.CenterX;
                double startX = cPeak.StartX;
                double endX = cPeak.EndX;
                // Peaks whose end precedes their start, or whose apex lies outside start..end, are
                // dropped before any other test.
                if (endX < startX || centerX < startX || centerX > endX)
                {
                    continue; // Skip invalid peaks
                }

                if (rtRanges != null)
                {
                    timeCheck = false;
                    foreach (IRange range in rtRanges)
                    {
                        // Range bounds are inclusive, so a peak centred exactly on range.End is
                        // kept; a peak that falls in no range is skipped.
                        if (centerX >= range.Start && centerX <= range.End)
                        {
                            timeCheck = true;
                            break;
                        }
                    }
                    if (!timeCheck) // if outside the range, remove the peak.
                    {
                        continue;
                    }
                }

                double peakArea = cPeak.Area;
                double peakHeight = cPeak.Height;

                // For example, with FilterOnHeight set and a minimum of 800, a peak of height 799
                // is dropped whatever its area.
                if (updateOnHeight)
                {
                    if (peakHeight < minHeight)
                    {
                        continue;
                    }
                }
                else
                {
                    if (peakArea < minArea)
                    {
                        continue;
                    }
                }
                // The cast to ChromPeak throws InvalidCastException for any other peak type.
                ILwChromPeak lwPeak = ((ChromPeak)cPeak).MakeLwPeak();
                peaks.Add(lwPeak);
            }

            // When MaximumCount is set and exceeded, the tallest peaks are kept and then reordered
            // by start. With 10 peaks and a maximum of 3, the three tallest remain, listed by
            // ascending start. If the count is not exceeded, the list keeps the integrator's
            // order.
            if ((filterPset.PeakFilter & PeakFilterType.MaximumCount) > 0)
            {
                long numToUse = filterPset.MaximumPeakCount;
                if (peaks.Count > numToUse)
                {
                    peaks.Sort(LwPeakAttribute.Height, SortDirection.Descend);
                    peaks.Truncate((int)numToUse);
                    peaks.Sort(LwPeakAttribute.Start, SortDirection.Ascend);
                }
            }

            return peaks;
        }

        void IFindPeaks.FindPeaks(IFXData appData, IFindPeaksParameters parameters, out IPeakList peakList)
        {
            peakList = null;
        }

        bool IFindPeaks.SupportsManualPeakFinding
        {
            get { return true; }
        }

        public int[] FindManualPeak(IFXData chrom, IFindPeaksParameters parameters, ref IPeakList peakList, out int newlyAddedPeakKey)
        {
            newlyAddedPeakKey = 0;
            return null;
        }

        IPeak IFindPeaks.ManualPeak(IFXData fxData, IFindPeaksParameters parameters, ref IPeakList peakList)
        {
            // Parameters are read as FindPeaksManualAgileParameters; they supply the baseline
            // points, the integrator settings, the peak filter and the sets written to processing
            // history. The arrays come from the data's XYStore read as IFXArrayStore.
            FindPeaksManualAgileParameters findPeaksManualAgileParameters = parameters as FindPeaksManualAgileParameters;
            IPSetManualIntegration manualPeakParameters = findPeaksManualAgileParameters.ManualPeakParameters;
            double[] xArray;
            float[] yArray;
            IFXArrayStore arrayStore = fxData.XYStore as IFXArrayStore;
            xArray = arrayStore.GetXArray();
            yArray = arrayStore.GetYArray();

            // The integrator is configured the same way as in the lightweight ManualPeak, and the
            // baseline points are passed as stored in the manual-integration set.
            double[] timeSegments = findPeaksManualAgileParameters.PeakFinderParameters.TimeSegments.ToArray();
            int smoothWidth = (int)findPeaksManualAgileParameters.PeakFinderParameters.SmoothFunctionWidth;
            if (timeSegments == null)
            {
                timeSegments = new double[0];
            }

            AgileIntegrator.LocalIntegrator integrator;
            if (m_useVersion2)
            {
                var peakShape = new AgilePeakShape();
                var config = new AgileConfig(timeSegments, smoothWidth, peakShape);
                integrator = new AgileIntegrator.LocalIntegrator(config);
            }
            else
            {
                var config = new AgileConfig(timeSegments, smoothWidth);
                integrator = new AgileIntegrator.LocalIntegrator(config);
            }

            IMsMsChromPeak newPeak =
                Peak.DoManualIntegration(xArray, yArray, manualPeakParameters.Baseline1X, manualPeakParameters.Baseline2X,
                    manualPeakParameters.Baseline1Y, manualPeakParameters.Baseline2Y, integrator,
                    new PeakListProvider(), peakList);
            newPeak.PeakType = PeakFlags.Normal;

            // A null list is replaced by a new ChromPeakList, so after the Add below the ref
            // argument holds the new peak.
            if (peakList != null)
            {
                peakList.RemoveOverlappingPeaks(newPeak);
            }
            else
            {
                peakList = new ChromPeakList<ChromPeak>();
            }

            // After adding, the filter set is applied to the whole list through IPeakHiding; the
            // Visible check below then decides whether the new peak is returned.
            peakList.Add(newPeak);
            ((IPeakHiding)peakList).FilterPeaks(findPeaksManualAgileParameters.PeakFilterParameters);
            // This overwrites the field rather than a local, so the instance keeps the name
            // "Manual Integrate" after the call.
            m_algorithmName = "Manual Integrate";
            // Null sets among these three are dropped by UpdateProcessingHistory before they are
            // recorded.
            IParameterSet[] algorithmParameters = new IParameterSet[]
            {
                findPeaksManualAgileParameters.PeakFinderParameters,
                findPeaksManualAgileParameters.PeakFilterParameters,
                findPeaksManualAgileParameters.ManualPeakParameters,
            };
            UpdateProcessingHistory(fxData, m_algorithmName, algorithmParameters);
            // The peak stays in the list even when null is returned; null means it is no longer in
            // the list or is not visible after filtering.
            if (peakList.Contains(newPeak) && newPeak.Visible)
            {
                return newPeak;
            }
            return null;
        }

        /// <summary>
        /// Gets the x and y arrays to the peak detector.
        /// </summary>
        /// <param name="fxData">An <see cref="IFXData"/> object that contains x and y arrays.</param>
        /// <param name="xArray">An array of x values.</param>
        /// <param name="yArray">An array of y values.</param>
        /// <param name="quantDataFormat">A flag to indicate if the format is in quant data format</param>
        private void GetChromArrays(IFXData fxData, out double[] xArray, out float[] yArray, out bool quantDataFormat)
        {
            // quantDataFormat is always reported as false, and both arrays come from the XYStore
            // read as IFXArrayStore.
            quantDataFormat = false;
            xArray = null;
            yArray = null;
            IFXArrayStore arrayStore = fxData.XYStore as IFXArrayStore;
            xArray = arrayStore.GetXArray();
            yArray = arrayStore.GetYArray();
        }

        /// <summary>
        /// Updates the processing history for the chromatogram
        /// </summary>
        /// <param name="resultObject"></param>
        private void UpdateProcessingHistory(IFXData resultObject, string algorithmName, params IParameterSet[] psets)
        {
            // Null sets are skipped, so only the supplied sets are recorded with the algorithm
            // info.
            List<IParameterSet> algorithmParameters = new List<IParameterSet>();
            for (int i = 0; i < psets.Length; i++)
            {
                if (psets[i] != null)
                {
                    algorithmParameters.Add(psets[i]);
                }
            }

            // The result object is both the single processed input and the target that receives
            // the history entry.
            var processingList = new List<IFXData>();
            processingList.Add(resultObject);

            // Variation, version and author come from the fields set up by the constructor, so V2
            // instances report Agile2 and 2.0.0.0.
            IAlgorithmInfo info = new AlgorithmInfo(
                algorithmName,
                m_algorithmVariationName,
                m_algorithmVersion,
                m_algorithmAuthor,
                algorithmParameters);

            XYProcessingHistory.CreateAndFillProcessingHistory(info, processingList, resultObject);
        }

        /// <summary>
        /// Removes peaks in the peaklist that do not fall into any of the ranges in rtRanges.
        /// </summary>
        /// <param name="peakList"></param>
        /// <param name="ranges"></param>
        private void FilterTimeRanges(IPeakList peakList, RangeCollection ranges)
        {
            // Removes peaks in place, advancing the index only when the current entry is kept;
            // entries that are not IChromPeak pass untouched. Range ends are inclusive.
            int i = 0;
            while (i < peakList.Count)
            {
                IChromPeak cp = peakList[i] as IChromPeak;
                if (cp != null)
                {
                    bool accept = false;
                    for (int j = 0; j < ranges.Count; j++)
                    {
                        if (ranges[j].Start <= cp.CenterX && ranges[j].End >= cp.CenterX)
                        {
                            accept = true;
                            break;
                        }
                    }
                    if (!accept)
                    {
                        peakList.RemoveAt(i);
                        continue;
                    }
                }
                ++i;
            }
        }

        private IPeakList ConvertPeakList(List<AgileIntegrator.Peak> peaks, bool quantDataFormat)
        {
            IChromPeakList chromPeakList = null;
            // Only the non-quant format is converted; with quantDataFormat true, the result is
            // null.
            if (!quantDataFormat)
            {
                chromPeakList = new ChromPeakList<MsMsChromPeak>();
                foreach (AgileIntegrator.Peak peak in peaks)
                {
                    MsMsChromPeak chromPeak = new MsMsChromPeak();
                    this.ConvertPeakToChromPeak(peak, chromPeak);
                    chromPeakList.Add(chromPeak);
                }
            }
            return chromPeakList;
        }

        private void ConvertPeakToChromPeak(AgileIntegrator.Peak peak, IMsMsChromPeak chromPeak)
        {
            chromPeak.Area = peak.Area;
            chromPeak.Height = peak.Height;
            chromPeak.StartIndex = peak.StartIndex;
            chromPeak.EndIndex = peak.EndIndex;
            chromPeak.StartX = peak.StartX;
            chromPeak.CenterX = peak.CenterX;
            chromPeak.EndX = peak.EndX;
            chromPeak.StartY = peak.StartY;
            chromPeak.MaxY = peak.MaxY;
            chromPeak.EndY = peak.EndY;
            chromPeak.Symmetry = peak.Symmetry;
            chromPeak.FullWidthAtHalfMaximum = peak.FullWidthHalfMaximum;
            // Width is the X span from start to end. The baseline is stored as two coefficients:
            // start Y first, then slope.
            chromPeak.Width = peak.EndX - peak.StartX;
            chromPeak.BaselineCoefficients = new double[2]
            {
                peak.StartBaselineY,
                peak.BaselineSlope
            };
            chromPeak.Base1Start = peak.Base1Start;
            chromPeak.Base1End = peak.Base1End;
            chromPeak.Base2Start = peak.Base2Start;
            chromPeak.Base2End = peak.Base2End;
            this.ConvertPeakStatus(peak.AgilePeakStatus, chromPeak);
        }

        private void ConvertPeakStatus(AgilePeakStatus peakStatus, IMsMsChromPeak chromPeak)
        {
            // Ok maps to Accepted with no error. Any other status becomes Inspect, and each
            // recognised agile status bit adds its matching error flag; Undetected maps to
            // NotIntegrated and IncludesSaturation maps to HasSaturation.
            chromPeak.PeakError = PeakErrorFlags.NoError;
            if (peakStatus == AgilePeakStatus.Ok)
            {
                chromPeak.PeakStatus = PeakStatus.Accepted;
                return;
            }
            chromPeak.PeakStatus = PeakStatus.Inspect;
            if ((peakStatus & AgilePeakStatus.OutsideBaseline) > 0)
            {
                chromPeak.PeakError |= PeakErrorFlags.OutsideBaseline;
            }
            if ((peakStatus & AgilePeakStatus.Unintegrated) > 0)
            {
                chromPeak.PeakError |= PeakErrorFlags.Unintegrated;
            }
            if ((peakStatus & AgilePeakStatus.StartEqualsEnd) > 0)
            {
                chromPeak.PeakError |= PeakErrorFlags.StartEqualsEnd;
            }
            if ((peakStatus & AgilePeakStatus.Undetected) > 0)
            {
                chromPeak.PeakError |= PeakErrorFlags.NotIntegrated;
            }
            if ((peakStatus & AgilePeakStatus.BaselineOverlap) > 0)
            {
                chromPeak.PeakError |= PeakErrorFlags.BaselineOverlap;
            }
            if ((peakStatus & AgilePeakStatus.IncludesSaturation) > 0)
            {
                chromPeak.PeakError |= PeakErrorFlags.HasSaturation;
            }
        }

        /// <summary>
        /// Supplies the integrator with this wrapper's concrete types:
        /// ChromPeakList&lt;ChromPeak&gt; lists and MsMsChromPeak peaks.
        /// </summary>
        private class PeakListProvider : IPeakListProvider
        {
            IPeakList IPeakListProvider.MakeChromPeakList()
            {
                return new ChromPeakList<ChromPeak>();
            }

            IMsMsChromPeak IPeakListProvider.MakeChromPeak()
            {
                return new MsMsChromPeak();
            }

            void IPeakListProvider.SetBaselineStdDev(IPeakList peakList, double baselineStdDev)
            {
                // Baseline statistics are stored only on lists of type
                // ChromPeakList<MsMsChromPeak>; other list types are left unchanged.
                var peaks = peakList as ChromPeakList<MsMsChromPeak>;
                if (peaks != null)
                {
                    peaks.BaselineStdDev = baselineStdDev;
                }
            }

            void IPeakListProvider.SetBaselineOffset(IPeakList peakList, double baselineOffset)
            {
                var peaks = peakList as ChromPeakList<MsMsChromPeak>;
                if (peaks != null)
                {
                    peaks.BaselineOffset = baselineOffset;
                }
            }

            void IPeakListProvider.SetSaturationFlag(IMsMsChromPeak peak, bool saturated)
            {
                // The saturation flag is set only on peaks that are ChromPeak instances; other
                // peaks are ignored.
                var p = peak as ChromPeak;
                if (peak != null && p != null)
                {
                    p.SaturationWarning = saturated;
                }
            }
        }
    }
}
