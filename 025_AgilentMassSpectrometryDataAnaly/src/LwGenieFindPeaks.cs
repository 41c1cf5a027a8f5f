using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// FindPeaks - for retrofitting legacy (CoreReference) AcquistionServices code.
	/// </summary>
	public class LwGenieFindPeaks : ILwIntegrator
	{
        /// <summary>Default constructor.</summary>
		public LwGenieFindPeaks()
		{
		}

        #region ILwIntegrator interface implementation

        /// <summary>
        /// Find Peaks.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="chromatogram"></param>
        /// <returns></returns>
        ILwChromPeakList ILwIntegrator.FindChromPeaks(IFindPeaksParameters parameters,
            ILwXyData chromatogram)
        {
            IPeakList[] peaks = null;

            var rsParameters = parameters as IGenieFindPeaksParameters;
            if (rsParameters == null)
                throw new ArgumentException("parameters must be IGenieFindPeaksParameters");
            // Checked before the cast below. chromData is still only as non-null as the
            // IsChromatogram flag promises.
            if (!chromatogram.IsChromatogram)
                throw new ArgumentException("data object is not an IBDAChromData");

            var chromData = chromatogram as IBDAChromData;

            // Setup for run Integrator
            var pset = rsParameters.Parameters;
            var integrator = new GenieIntegrator.GenieIntegrator();
            // one of Hydra9 features was to allow User to request none of the
            //   12 TECs be sent to Integrator.
            if (pset != null)
            {
                // Apply GetAndSet parameters from pset
                GenieIntegrator.GetAndSet getAndSet = integrator.m_pGenieGetAndSet;
                getAndSet.detect_threshold = pset.InitialThreshold;
                getAndSet.exp_pk_width = pset.InitialPeakWidth;
                getAndSet.area_reject = pset.InitialAreaReject;
                getAndSet.shoulders_enabled = pset.InitialEnableShoulders;

                // Apply TimedEvents from pset
                integrator.m_TimedEventList.Clear();
                for (int i = 0; i < pset.TimedEvents.Count; i++)
                {
                    var pset_te = pset.TimedEvents[i];
                    var genie_te = new GenieIntegrator.TimedEvent();
                    // The code is handed on by its name: the integrator numbers its codes
                    // differently (it also has ECOFFSET).
                    genie_te.event_code = (GenieIntegrator.TimedEventCode)Enum.Parse(
                        typeof(GenieIntegrator.TimedEventCode), pset_te.Code.ToString());
                    genie_te.time = pset_te.Time;
                    genie_te.value = pset_te.Value;
                    integrator.m_TimedEventList.Add(genie_te);
                }
            }

            // We need a list of ranges, if filtering on time has been selected
            RangeCollection peakTimeRangesToKeep = null;
            var pset_ranges = rsParameters.TimeRangeRestrictions;
            if (pset_ranges != null && pset_ranges.UseRanges)
            {
                peakTimeRangesToKeep = pset_ranges.Ranges;
            }

            // Call Integrator Integrator to get core peak list
            // Prepare args for Integrator
            IFXData fxData = new LwFxData(chromData);
            // dataExclusionRange is obsolete and should not be used, but the
            //   Integrator still demands is should be passed.
            IRange dataExclusionRange = new MinMaxRange(0.0, 0.0);
            dataExclusionRange.DataUnit = DataUnit.None;
            dataExclusionRange.DataValueType = DataValueType.LongInt;

            // peaks is filled by the integrator.
            integrator.da_command_integrate_CGRAM(new IFXData[] { fxData }, out peaks,
                dataExclusionRange, 0);

            // The above calls Integrator with 2 arrays, but we only need the 1st.
            IPeakList peakList = null;
            // Only a result of exactly one list is used. Any other shape leads to an empty return.
            if (peaks != null && 1 == peaks.Length)
                peakList = peaks[0];

            ILwChromPeakList newPeakList =
                ConvertPeakList(peakList, chromData, rsParameters, peakTimeRangesToKeep);
            return newPeakList;
        }

        /// <summary>Does this Integrator support Manual Peak operations.</summary>
        bool ILwIntegrator.SupportsManualIntegration
        {
            // Callers must test this before calling ManualPeak, which always throws.
            get { return false; }
        }
        /// <summary>Manual Integration not supported by this Integrator.</summary>
        ILwChromPeak ILwIntegrator.ManualPeak(ILwXyData chromatogram,
            IFindPeaksParameters parameters,
            double base1X, double base2X, double base1Y, double base2Y,
            ref ILwChromPeakList peakList)
        {
 	        throw new NotSupportedException("Manual integration is not supported by this integrator.");
        }
        #endregion

        // Convert the Peak type, the others props are all the same, derrived from ICorePeak
        private ILwChromPeakList ConvertPeakList(IPeakList peakList,
            IBDAChromData chromData,
            IGenieFindPeaksParameters genieParameters,
            RangeCollection rtRangeLimits)
        {
            ILwChromPeakList lwPeakList = new LwChromPeakList();
            // An empty integrator result yields an empty list, never null.
            if (peakList == null || peakList.Count == 0)
                return lwPeakList;

            bool doIncludeTimeRanges = rtRangeLimits != null && rtRangeLimits.Count > 0;

            // Starting at MinValue lets negative heights or areas still become the maximum. The
            // list has at least one peak here, so both values are always overwritten.
            double maxPkHeight = double.MinValue;
            double maxPkArea = double.MinValue;
            double minPkHeight = 0.0;
            double minPkArea = 0.0;

            // genieParameters is dereferenced here without a null check, so the later null test
            // cannot protect this line.
            var filter = genieParameters.PeakFilterParameters;

            bool filterOnHeight = filter.FilterOnHeight;
            bool filtAbsHeight = ((filter.PeakFilter & PeakFilterType.PeakHeightAbsThreshold)
                                  > 0);
            bool filterPctHeight = ((filter.PeakFilter & PeakFilterType.PeakHeightPctThreshold)
                                  > 0);
            bool filterAbsArea = ((filter.PeakFilter & PeakFilterType.PeakAreaAbsThreshold)
                                  > 0);
            bool filterPctArea = ((filter.PeakFilter & PeakFilterType.PeakAreaPctThreshold)
                                  > 0);

            // Get max height and area - find them all, regardless of which filter is chosen
            double area;
            // This pass runs over every peak before filtering, so percent cutoffs are relative to
            // the full integrator output.
            for (int i = 0; i < peakList.Count; ++i)
            {
                var peak = peakList[i] as IChromPeak;
                area = peak.Area;
                if (area > maxPkArea)
                    maxPkArea = area;
                if (peak.Height > maxPkHeight)
                    maxPkHeight = peak.Height;
            }

            // Determine % or absolute pk height cutoff values and % or absolute pk area cutoff values
            if (filtAbsHeight)
                minPkHeight = filter.PeakHeightAbsThreshold;
            if (filterPctHeight)
            {
                // The percentage is taken of the tallest peak in the whole list, before any
                // time-range filtering. For example, a max height of 2000 with 5% gives a cutoff
                // of 100. When both absolute and percent filters are on, the larger cutoff
                // applies.
                double minHeight = (maxPkHeight * filter.PeakHeightPctThreshold) / 100.0;
                if (minHeight > minPkHeight)
                    minPkHeight = minHeight;
            }
            if (filterAbsArea)
                minPkArea = filter.PeakAreaAbsThreshold;
            if (filterPctArea)
            {
                double minArea = (maxPkArea * filter.PeakAreaPctThreshold) / 100.0;
                if (minArea > minPkArea)
                    minPkArea = minArea;
            }

            // With no integrator parameter set, data scale factor use defaults to true, so the
            // area is left unchanged.
            bool useDataScaleFactor = (genieParameters != null && genieParameters.Parameters != null) ?
                genieParameters.Parameters.UseDataScaleFactor : true;

            for (int i = 0; i < peakList.Count; ++i)
            {
                var gcPeak = peakList[i] as IChromPeak;
                bool useThisPeak = true;

                // Filter by all of the restricting parameters - peak retention time ranges
                //   peak height, peak area, peak count.
                if (doIncludeTimeRanges)
                {
                    // When time ranges are active, a peak is rejected unless its centre lies in at
                    // least one range.
                    useThisPeak = false;
                    double centerTime = gcPeak.CenterX;
                    for (int j = 0; j < rtRangeLimits.Count; j++)
                    {
                        var range = rtRangeLimits[j];
                        // Range ends are inclusive. A peak whose CenterX falls in any one range is
                        // kept.
                        if (centerTime >= range.Start && centerTime <= range.End)
                        {
                            useThisPeak = true;
                            break;
                        }
                    }
                }

                if (useThisPeak)
                {
                    // Filter by height or area - if filterOnHeight, is false, filter on area.
                    if (filterOnHeight)
                    {
                        // A peak equal to the cutoff is kept. Only one of height or area is
                        // tested, chosen by FilterOnHeight, even when both kinds of threshold
                        // flags are set.
                        if (gcPeak.Height < minPkHeight)
                            continue;
                    }
                    else
                    {
                        if (gcPeak.Area < minPkArea)
                            continue;
                    }

                    // The direct cast throws InvalidCastException if the integrator returns a peak
                    // type other than ChromPeak.
                    ILwChromPeak lwPeak = ((ChromPeak)gcPeak).MakeLwPeak();
                    SetResultAttributesOfPeaks(chromData, lwPeak, useDataScaleFactor);
                    lwPeakList.Add(lwPeak);

                    // Filter on peak count.
                    if ((filter.PeakFilter & PeakFilterType.MaximumCount) > 0)
                    {
                        long maxPeakCount = filter.MaximumPeakCount;
                        // The cap is checked after every add, so the list never grows past
                        // maxPeakCount + 1. Each overflow keeps the largest-area peaks, then
                        // restores retention-time order for the next add and for the caller.
                        if (lwPeakList.Count > maxPeakCount)
                        {
                            // Sort list by largest Area peaks
                            lwPeakList.Sort(LwPeakAttribute.Area, SortDirection.Descending);
                            // Cut list down to maximum peak count
                            lwPeakList.Truncate((int)maxPeakCount);
                            // Reset the sort to retention time
                            lwPeakList.Sort(LwPeakAttribute.Retention, SortDirection.Ascending);
                        }
                    }

                }
            }
            return lwPeakList;
        }

        /// <summary>Some values in a PeakList are not filled in by
        /// the RS command processor.  FindPeaks is supposed to be
        /// self sufficient, and not rely on this.  There was a bug on
        /// the datafile version, where the ApexY value was mistakenly
        /// set to the MS response of CenterX instead of the intensity
        /// value at that point.  Here we hardfix that so we don't have to
        /// wait for a build fix on the RS side.</summary>
        private void SetResultAttributesOfPeaks(IBDAChromData chromData, ILwChromPeak peak, bool useDataScaleFactor)
        {
            double[] xArray = chromData.XArray;
            float[] yArray = chromData.YArray;
            // The Y values are read from the source chromatogram at the nearest sampled X. Each
            // index stays within 0 and Length-1 as long as xArray is not empty.
            int index = IndexAtX(peak.CenterX, xArray);
            peak.ApexY = yArray[index];

            index = IndexAtX(peak.StartX, xArray);
            peak.StartY = yArray[index];
            peak.StartIndex = index;

            index = IndexAtX(peak.EndX, xArray);
            peak.EndY = yArray[index];
            peak.EndIndex = index;

            // Area is not sent back in Hydra 8 because
            //    data scale factor is not accounted for.
            if (!useDataScaleFactor)
                peak.Area = peak.Area / 10.0;
        }


        private int IndexAtX(double x, double[] xArray)
        {
            // Array.BinarySearch needs xArray sorted ascending. On a miss it returns the bitwise
            // complement of the first index whose value is larger than x.
            int index = Array.BinarySearch(xArray, x);
            if (index >= 0)
                return index;
            // After the complement, index is where x would be inserted. Clamp it to either end, or
            // pick whichever neighbour is nearer. For example, with xArray {1.0, 2.0, 3.0} and x =
            // 2.4, the insertion index is 2. |3.0-2.4| = 0.6 is not less than |2.0-2.4| = 0.4, so
            // the method returns 1.
            index = ~index;
            if (index >= xArray.Length)
                return index - 1;
            if (index == 0)
                return index;
            // When x is equally far from both neighbours, the lower index wins, because the test
            // is strictly less-than.
            if (Math.Abs(xArray[index] - x) < Math.Abs(xArray[index - 1] - x))
                return index;
            return index - 1;
        }

    }
}
