/*
 * Runs peak finding and manual peak integration on a chromatogram through the IFindPeaks
 * interface, using a LocalIntegrator configured for version 1 or version 2 behaviour at
 * construction. The automatic path goes through the FindPeaksChromBase base class: it hands over
 * the application-unit data, reads back standard-unit X/Y arrays, and integrates them. It then
 * trims the peaks to the permitted retention-time ranges, copies width and base-peak attributes,
 * post-processes the list, and records processing history. The two manual paths build a fresh
 * integrator config per call from the same settings, integrate one user-defined baseline segment,
 * remove the peaks it overlaps and report whether it survived filtering. m_algorithmName is shared
 * state: both manual paths set it, and FindPeaks reads it when writing history.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class CoreAgileIntegratorWrapper : FindPeaksChromBase, IFindPeaks
    {
        /// <summary>
        /// Algorithm name written into processing history. Both manual paths overwrite it, and the
        /// field keeps that value for later calls on this instance.
        /// </summary>
        private string m_algorithmName = "Integrate";
        private string m_algorithmVariationName = "Agile";

        /// <summary>
        /// Recorded in processing history; the constructor raises it for V2 together with the
        /// variation name.
        /// </summary>
        private string m_algorithmVersion = "1.0.0.0";

        private string m_algorithmAuthor = "Agilent Technologies, Inc.";

        /// <summary>
        /// Used only by the automatic FindPeaks path; the manual paths construct their own
        /// configured integrator on every call.
        /// </summary>
        private AgileIntegrator.LocalIntegrator m_localIntegrator = null;

        /// <summary>
        /// Selects which LocalIntegrator call path and config shape is used everywhere in this
        /// class.
        /// </summary>
        private bool m_useVersion2 = false;

        /// <summary>
        /// Only AgileIntegratorVersion.V2 switches on the version-2 path and labels; any other
        /// value keeps the version-1 defaults.
        /// </summary>
        public CoreAgileIntegratorWrapper(AgileIntegratorVersion version)
            : base(DataUnit.Time, 0.0)
        {
            m_localIntegrator = new AgileIntegrator.LocalIntegrator();

            m_useVersion2 = version == AgileIntegratorVersion.V2;

            if (m_useVersion2)
            {
                m_algorithmVersion = "2.0.0.0";
                m_algorithmVariationName = "Agile2";
            }
        }

        void IFindPeaks.FindPeaks(IFXData appData, IFindPeaksParameters parameters, out IPeakList peakList)
        {
            // cast the input parameters to our appropriate type
            CoreAgileParameters fxPeakParameters = parameters as CoreAgileParameters;

            double[] timeSegments = null;
            int smoothFnWidth = 0;

            ICoreAgileFindPeaksParameters iCoreAgileParams = fxPeakParameters;

            timeSegments = iCoreAgileParams.AgileIntegratorSettings.TimeSegments.ToArray();

            // The smoothing width is truncated to an int by the cast, e.g. 4.9 becomes 4.
            smoothFnWidth = (int)iCoreAgileParams.AgileIntegratorSettings.SmoothFunctionWidth;

            if (timeSegments == null)
            {
                // An empty array is passed on to the integrator when there are no time segments.
                timeSegments = new double[0];
            }

            // The application-unit chromatogram must be handed to the base class first, because
            // Chrom_StandardUnits and the range limits are read from the base afterwards.
            base.Chrom_AppUnits = appData;

            IPSetRangeCollection timeRestrictions = iCoreAgileParams.TimeRangeRestrictions;

            // Range limits are handed to the base only when restrictions exist and UseRanges is
            // set.
            if (timeRestrictions != null && timeRestrictions.UseRanges)
            {
                base.RtRangeLimits_AppUnits = timeRestrictions.Ranges;
            }

            IFXData fxData = base.Chrom_StandardUnits;

            // If the XY store is not an IFXArrayStore, this is null and GetXArray throws.
            IFXArrayStore storeArrays = (fxData.XYStore as IFXArrayStore);

            double[] xArray = storeArrays.GetXArray();
            float[] yArray = storeArrays.GetYArray();

            PeakListProvider providerClass = new PeakListProvider();

            // Version 2 wraps segments, width and a peak-shape finder into an AgileConfig. Version
            // 1 passes segments and width straight to FindPeaks. Both paths use the same
            // PeakListProvider to create the result objects.
            if (m_useVersion2)
            {
                AgileIntegrator.AgilePeakShape shapeFinder = new AgileIntegrator.AgilePeakShape();
                AgileIntegrator.AgileConfig configData = new AgileIntegrator.AgileConfig(timeSegments, 
                                                                                         smoothFnWidth,
                                                                                         shapeFinder);
                peakList = m_localIntegrator.FindPeaks(xArray, yArray, configData, providerClass);
            }
            else
            {
                peakList = m_localIntegrator.FindPeaks(xArray, yArray, timeSegments, smoothFnWidth, providerClass);
            }

            // Null means no retention-time limits are in force, so no peaks are removed here.
            RangeCollection peakRanges = base.RtRangeLimits_StdUnits;

            // if the results are ranged, we need to apply a custom filter here to remove the too-early 
            // or too-late-eluting peaks since the Peak Finder will have been seeded with ranges that went 
            // outside of our bounds.
            if (peakRanges != null)
            {
                FilterTimeRanges(peakList, peakRanges);
            }

            // Poke the width values into place
            foreach (IPeak peak in peakList)
            {
                // Only peaks that are ChromPeak instances and carry the minimum half-height width
                // attribute get InitialWidthInMinutes. All others are left unchanged.
                IResultAttributes genericAttrProvider = peak as IResultAttributes;

                if (peak is ChromPeak
                    && genericAttrProvider.HasValue(ResultAttribute.MinWidthAtHalfHeightInMinutes))
                {
                    (peak as ChromPeak).InitialWidthInMinutes =
                            (double)genericAttrProvider.Value(ResultAttribute.MinWidthAtHalfHeightInMinutes);
                }
            }

            // Base-peak m/z can only be looked up on MS chromatograms; other data skips this step.
            IMSChromatogram massSpecChromatogram = appData as IMSChromatogram;

            if (massSpecChromatogram != null)
            {
                // add base peak masses (not provided by the 2D FindPeaks algorithm)
                foreach (IMsMsChromPeak p in peakList)
                {
                    // The lookup uses the peak's apex index. Only a positive result is stored, so
                    // 0 or a negative value leaves BasePeakMz as it was.
                    double basePeakMz = massSpecChromatogram.GetBasePeakMass(p.MfApexIndex);
                    if (basePeakMz > 0)
                        p.BasePeakMz = basePeakMz;
                }
            }

            // The filter settings come from the caller's parameters. Filtering runs after the
            // time-range trimming and attribute copying above.
            base.FilterAndPostProcessPeakList(ref peakList, parameters.PeakFilterParameters);

            // Record the processing history
            IFXData processedData = appData;
            string methodName = m_algorithmName;
            // The application-unit data is recorded as both parent and result. A null
            // time-restriction set is dropped by UpdateProcessingHistory.
            UpdateProcessingHistory(processedData, methodName,
                iCoreAgileParams.AgileIntegratorSettings, iCoreAgileParams.PeakFilterParameters, iCoreAgileParams.TimeRangeRestrictions);
        }

        /// <summary>
        /// Tells callers that ManualPeak can be used on this finder.
        /// </summary>
        bool IFindPeaks.SupportsManualPeakFinding { get { return true; } }

        /// <summary>
        /// Integrates a manually defined peak between the given baseline points and removes the existing
        /// peaks that it overlaps.
        /// </summary>
        /// <param name="chrom"></param>
        /// <param name="parameters"></param>
        /// <param name="peakList"></param>
        /// <param name="newlyAddedPeakKey"></param>
        public int[] FindManualPeak(IFXData chrom, IFindPeaksParameters parameters,
            ref IPeakList peakList, out int newlyAddedPeakKey)
        {
            // A parameters object of another type gives null here and throws on the next line.
            FindPeaksManualAgileParameters fxPeakParameters = parameters as FindPeaksManualAgileParameters;
            IPSetManualIntegration p = fxPeakParameters.ManualPeakParameters;

            base.Chrom_AppUnits = chrom;

            IFXData stdData = base.Chrom_StandardUnits;

            // Convert the retention time values from the application's time units into the Core Agile units
            double baseline1X = base.AppRtToStdRt(p.Baseline1X);
            double baseline2X = base.AppRtToStdRt(p.Baseline2X);

            // all of the existing peaks need to be updated to not overlap our manual zone, so we get the std-format peak list
            base.AppPeakListToStdPeakList(ref peakList);

            IFXArrayStore storeArrays = (stdData.XYStore as IFXArrayStore);

            double[] xArray = storeArrays.GetXArray();
            float[] yArray = storeArrays.GetYArray();

            // Same time-segment and smoothing settings as the automatic path, but taken from the
            // manual parameters' peak-finder set.
            double[] timeSegments = fxPeakParameters.PeakFinderParameters.TimeSegments.ToArray();
            int smoothFnWidth = (int)fxPeakParameters.PeakFinderParameters.SmoothFunctionWidth;

            if (timeSegments == null)
            {
                timeSegments = new double[0];
            }

            // A new integrator is configured per call; version 2 adds the peak-shape finder,
            // version 1 uses the two-argument config.
            AgileIntegrator.LocalIntegrator integrator = null;
            if (m_useVersion2)
            {
                AgileIntegrator.AgilePeakShape shapeFinder = new AgileIntegrator.AgilePeakShape();
                AgileIntegrator.AgileConfig configData = new AgileIntegrator.AgileConfig(timeSegments, 
                                                                                         smoothFnWidth, 
                                                                                         shapeFinder);

                integrator = new AgileIntegrator.LocalIntegrator(configData);
            }
            else
            {
                AgileIntegrator.AgileConfig configData = new AgileIntegrator.AgileConfig(timeSegments, 
                                                                                         smoothFnWidth);
                integrator = new AgileIntegrator.LocalIntegrator(configData);
            }

            // A null list is replaced with an empty one, so DoManualIntegration and overlap
            // removal always get a list, and the caller receives it through ref.
            if (peakList == null)
            {
                peakList = new ChromPeakList<ChromPeak>(); 
            }

            IMsMsChromPeak newPeak = AgileIntegrator.Peak.DoManualIntegration(xArray, 
                                                                          yArray,
                                                                          baseline1X, baseline2X,
                                                                          p.Baseline1Y, p.Baseline2Y,
                                                                          integrator,
                                                                          new PeakListProvider(), peakList);

            // for now we keep all manual peaks. CDS users will be able to decide to hide/delete these as needed
            newPeak.PeakType = PeakFlags.Manual;

            // Overlap removal runs before the new peak is added, so the new peak is not compared
            // against itself. Its result becomes this method's return array.
            List<int> deleteThese = peakList.RemoveOverlappingPeaks(newPeak);

            if (newPeak != null)
            {
                // Copies the minimum half-height width into InitialWidthInMinutes, as the
                // automatic path does. The cast assumes the new peak is a ChromPeak.
                IResultAttributes genericAttrProvider = newPeak as IResultAttributes;

                if (genericAttrProvider.HasValue(ResultAttribute.MinWidthAtHalfHeightInMinutes))
                {
                    (newPeak as ChromPeak).InitialWidthInMinutes = (double)genericAttrProvider.Value(ResultAttribute.MinWidthAtHalfHeightInMinutes);
                }
            }

            peakList.Add(newPeak);

            // record the peak ID number so the manual integrator dialog can know which manually-integrated peak 
            // to show first. -1 would mean the newly added peak got removed or hidden by the peak filtering.
            newlyAddedPeakKey = newPeak.ID;


            ((IPeakHiding)peakList).FilterPeaks(fxPeakParameters.PeakFilterParameters);

            if (peakList.Contains(newPeak) == false || newPeak.Visible == false)
            {
                newlyAddedPeakKey = -1;
            }

            // The filter argument is null because the list was already filtered just above.
            base.FilterAndPostProcessPeakList(ref peakList, null);

            m_algorithmName = "Manual Integrate";

            // Record the processing history
            IFXData processedData = stdData;
            string methodName = m_algorithmName;
            UpdateProcessingHistory(processedData, methodName,
                fxPeakParameters.PeakFinderParameters,
                fxPeakParameters.PeakFilterParameters,
                fxPeakParameters.ManualPeakParameters);

            return deleteThese.ToArray();
        }

        // We're using standard data units, so no parent ion conversions are required
        IPeak IFindPeaks.ManualPeak(IFXData fxData, IFindPeaksParameters parameters, ref IPeakList peakList)
        {
            FindPeaksManualAgileParameters fxPeakParameters = parameters as FindPeaksManualAgileParameters;
            IPSetManualIntegration p = fxPeakParameters.ManualPeakParameters;

            IFXArrayStore storeArrays = (fxData.XYStore as IFXArrayStore);

            double[] xArray = storeArrays.GetXArray();
            float[] yArray = storeArrays.GetYArray();

            double[] timeSegments = fxPeakParameters.PeakFinderParameters.TimeSegments.ToArray();
            int smoothFnWidth = (int)fxPeakParameters.PeakFinderParameters.SmoothFunctionWidth;

            if (timeSegments == null)
            {
                timeSegments = new double[0];
            }

            AgileIntegrator.LocalIntegrator integrator = null;
            if (m_useVersion2)
            {
                AgileIntegrator.AgilePeakShape shapeFinder = new AgileIntegrator.AgilePeakShape();
                AgileIntegrator.AgileConfig configData = new AgileIntegrator.AgileConfig(timeSegments,
                                                                                         smoothFnWidth,
                                                                                         shapeFinder);
                integrator = new AgileIntegrator.LocalIntegrator(configData);
            }
            else
            {
                AgileIntegrator.AgileConfig configData = new AgileIntegrator.AgileConfig(timeSegments,
                                                                                         smoothFnWidth);
                integrator = new AgileIntegrator.LocalIntegrator(configData);
            }

            if (peakList == null)
            {
                peakList = new ChromPeakList<ChromPeak>();
            }

            IMsMsChromPeak newPeak = AgileIntegrator.Peak.DoManualIntegration(xArray, yArray,
                                                              p.Baseline1X, p.Baseline2X,
                                                              p.Baseline1Y, p.Baseline2Y,
                                                              integrator,
                                                              new PeakListProvider(), peakList);
            // we keep the manual peaks, user can decide whether to show/save/delete them later
            newPeak.PeakType = PeakFlags.Manual;

            // Overlapping peaks are removed before the new peak is added so they do not coexist
            // with it.
            peakList.RemoveOverlappingPeaks(newPeak);

            peakList.Add(newPeak);

            ((IPeakHiding)peakList).FilterPeaks(fxPeakParameters.PeakFilterParameters);

            m_algorithmName = "Manual Integrate";

            // Record the processing history
            IFXData processedData = fxData;
            string methodName = m_algorithmName;

            UpdateProcessingHistory(processedData, methodName,
                fxPeakParameters.PeakFinderParameters,
                fxPeakParameters.PeakFilterParameters,
                fxPeakParameters.ManualPeakParameters);

            // The new peak is returned only if it is still in the list and visible after
            // FilterPeaks.
            if (peakList.Contains(newPeak) && newPeak.Visible)
            {
                return newPeak; 
            }

            // the new peak was filtered
            return null; 
        }

        /// <summary>
        /// Gets the x and y arrays of the fxData chromatogram. quantDataFormat is always set to false.
        /// </summary>
        /// <param name="fxData"></param>
        /// <param name="xArray"></param>
        /// <param name="yArray"></param>
        /// <param name="quantDataFormat"></param>
        private void 
        GetChromArrays(IFXData fxData, out double[] xArray, out float[] yArray , out bool quantDataFormat)
        {
            quantDataFormat = false;

            xArray = null;
            yArray = null;

            IFXArrayStore storeArrays = (fxData.XYStore as IFXArrayStore);

            // fill the xArray with the retention times (yArray is a raw intensities array)
            xArray = storeArrays.GetXArray();
            yArray = storeArrays.GetYArray();
        }

        /// <summary>
        /// Records one history entry with resultObject as its only parent. For example, FindPeaks
        /// passes settings, filter and time restrictions; if the restrictions are null, two
        /// parameter sets are stored.
        /// </summary>
        private void UpdateProcessingHistory(IFXData resultObject, string algorithmName, params IParameterSet[] psets)
        {
            List<IParameterSet> parSetList = new List<IParameterSet>();

            for (int i = 0; i < psets.Length; i++)
            {
                // Null sets are skipped, so optional parameter sets can be passed without checks
                // at the call site.
                if (psets[i] != null)
                {
                    // multiple types could be passed in: PSetCoreAgile, PSetPeakFilter, PSetManualIntegration
                    parSetList.Add(psets[i]);
                }
            }

            List<IFXData> parentData = new List<IFXData>();
            parentData.Add(resultObject);

            IAlgorithmInfo algInfo = new AlgorithmInfo(algorithmName, m_algorithmVariationName,
                m_algorithmVersion, m_algorithmAuthor, parSetList);

            XYProcessingHistory.CreateAndFillProcessingHistory(algInfo, parentData, resultObject);
        }

        /// <summary>
        /// Any peaks which do not have retention time values within the permitted range will be removed
        /// from the peak list.
        /// </summary>
        /// <param name="peakList"></param>
        /// <param name="ranges"></param>
        private void FilterTimeRanges(IPeakList peakList, RangeCollection ranges)
        {
            // The index only advances when a peak is kept, because RemoveAt shifts later peaks
            // down. Example: peaks at 1.0 and 5.0 with range [0.5, 2.0]: i=0 is kept and i becomes
            // 1; 5.0 is removed and the loop ends at Count 1.
            for (int i = 0; i < peakList.Count; )
            {
                IChromPeak chromPk = (peakList[i] as IChromPeak);

                // Entries that are not IChromPeak are always kept.
                if (chromPk != null)
                {
                    bool keepThisOne = false;

                    for (int j = 0; j < ranges.Count; j++)
                    {
                        // Both bounds are inclusive; a peak centred exactly on a range end is
                        // kept. An empty range collection removes every chromatographic peak.
                        if (ranges[j].Start <= chromPk.CenterX && ranges[j].End >= chromPk.CenterX)
                        {
                            keepThisOne = true;
                            break;
                        }
                    }

                    if (keepThisOne == false)
                    {
                        peakList.RemoveAt(i);
                        continue;
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// Converts the list of results from the low-level code into a minimal IPeakList object with the
        /// necessary attributes exposed 
        /// </summary>
        /// <param name="peaks"></param>
        /// <param name="quantDataFormat"></param>
        private IPeakList ConvertPeakList(List<AgileIntegrator.Peak> peaks, 
                                          bool quantDataFormat)
        {
            // Stays null when quantDataFormat is true, so the method then returns null. Otherwise
            // every low-level peak becomes a new MsMsChromPeak.
            IChromPeakList newPeaks = null;

            if (!quantDataFormat)
            {
                newPeaks = new ChromPeakList<MsMsChromPeak>();

                foreach (AgileIntegrator.Peak p in peaks)
                {
                    IMsMsChromPeak range = new MsMsChromPeak();

                    ConvertPeakToChromPeak(p, range);
                    newPeaks.Add(range);
                }
            }

            return newPeaks;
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
            // Width is derived from the boundaries, e.g. StartX 2.10 and EndX 2.34 give 0.24.
            chromPeak.Width = peak.EndX - peak.StartX;

            // Coefficient order is start baseline Y first, then slope.
            chromPeak.BaselineCoefficients = new double[] { peak.StartBaselineY, peak.BaselineSlope };

            chromPeak.Base1Start = peak.Base1Start;
            chromPeak.Base1End = peak.Base1End;
            chromPeak.Base2Start = peak.Base2Start;
            chromPeak.Base2End = peak.Base2End;

            ConvertPeakStatus(peak.AgilePeakStatus, chromPeak);
        }

        /// <summary>
        /// Maps the integrator status onto PeakStatus and a PeakErrorFlags bitmask. AgilePeak_OK
        /// gives Accepted with NoError. Any other value gives Inspect and ORs one flag per set
        /// status bit. For example, EdgeIsSignal together with MinAreaFailure gives BaselineProblem
        /// | IgnoredMinimums.
        /// </summary>
        private void ConvertPeakStatus(AgileIntegrator.AgilePeakStatus peakStatus, IMsMsChromPeak chromPeak)
        {
            // build the PeakError bitmask
            chromPeak.PeakError = PeakErrorFlags.NoError;

            if (peakStatus == AgileIntegrator.AgilePeakStatus.AgilePeak_OK)
            {
                chromPeak.PeakStatus = PeakStatus.Accepted;
                return;
            }
            else
            {
                chromPeak.PeakStatus = PeakStatus.Inspect;

                if ((peakStatus & AgileIntegrator.AgilePeakStatus.AgilePeak_EdgeIsSignal) > 0)
                {
                    chromPeak.PeakError |= PeakErrorFlags.BaselineProblem;
                }

                if ((peakStatus & AgileIntegrator.AgilePeakStatus.AgilePeak_MinLengthFailure) > 0)
                {
                    chromPeak.PeakError |= PeakErrorFlags.NotFound;
                }

                if ((peakStatus & AgileIntegrator.AgilePeakStatus.AgilePeak_MinAreaFailure) > 0)
                {
                    chromPeak.PeakError |= PeakErrorFlags.IgnoredMinimums;
                }


                if ((peakStatus & AgileIntegrator.AgilePeakStatus.AgilePeak_MinHeightFailure) > 0)
                {
                    chromPeak.PeakError |= PeakErrorFlags.PredictionError;
                }

                if ((peakStatus & AgileIntegrator.AgilePeakStatus.AgilePeak_PeakWidthThresholdError) > 0)
                {
                    chromPeak.PeakError |= PeakErrorFlags.OverlappingPeaks;
                }

                if ((peakStatus & AgileIntegrator.AgilePeakStatus.AgilePeak_PeakDuplicatedStart) > 0)
                {
                    chromPeak.PeakError |= PeakErrorFlags.PostProcessFiltered;
                }
            }

        }

        /// <summary>
        /// Factory and callback object through which the integrator creates peak lists and peaks of
        /// this layer's types and sets list-level baseline values.
        /// </summary>
        private class PeakListProvider : AgileIntegrator.IPeakListProvider
        {
            IPeakList AgileIntegrator.IPeakListProvider.MakeChromPeakList()
            {
                return new ChromPeakList<ChromPeak>();
            }

            IMsMsChromPeak AgileIntegrator.IPeakListProvider.MakeChromPeak()
            {
                return new MsMsChromPeak();
            }

            void AgileIntegrator.IPeakListProvider.SetBaselineStdDev(IPeakList peakList, double baselineStdDev)
            {
                // Only a ChromPeakList<MsMsChromPeak> receives the value; any other list type is
                // left unchanged.
                ChromPeakList<MsMsChromPeak> specificList = peakList as ChromPeakList<MsMsChromPeak>;

                if (specificList != null)
                {
                    specificList.BaselineStdDev = baselineStdDev;
                }
            }

            void AgileIntegrator.IPeakListProvider.SetBaselineOffset(IPeakList peakList, double baselineOffset)
            {
                // Same type restriction as SetBaselineStdDev: other list types ignore the offset.
                ChromPeakList<MsMsChromPeak> specificList = peakList as ChromPeakList<MsMsChromPeak>;

                if (specificList != null)
                {
                    specificList.BaselineOffset = baselineOffset;
                }
            }

            void AgileIntegrator.IPeakListProvider.SetSaturationFlag(IMsMsChromPeak peak, bool saturated)
            {
                // Only ChromPeak instances can carry the saturation warning; other peak types are
                // ignored.
                ChromPeak specificPeak = peak as ChromPeak;

                if (peak != null && specificPeak != null)
                {
                    specificPeak.SaturationWarning = saturated;
                }
            }
        }
    }

    /// <summary>
    /// Holds the parameter sets (peak finder, peak filter and manual integration settings) used for
    /// manual Agile integration.
    /// </summary>
    public class FindPeaksManualAgileParameters : IFindPeaksParameters
    {
        private IPSetCoreAgile m_agilePset;
        private IPSetPeakFilter m_filterParams;
        private IPSetManualIntegration m_manIntParams;

        /// <summary>
        /// Matches the exact runtime type, not base types or interfaces. Sets are checked in field
        /// order, and null is returned when none matches.
        /// </summary>
        IParameterSet IFindPeaksParameters.ParameterSetByType(Type desiredType)
        {
            if (m_agilePset != null && m_agilePset.GetType() == desiredType)
            {
                return m_agilePset;
            }

            if (m_filterParams != null && m_filterParams.GetType() == desiredType)
            {
                return m_filterParams;
            }

            if (m_manIntParams != null && m_manIntParams.GetType() == desiredType)
            {
                return m_manIntParams;
            }

            return null;
        }

        List<IParameterSet> IFindPeaksParameters.ParameterSets
        {
            get
            {
                // Always three entries in a fixed order; unset fields appear as nulls.
                List<IParameterSet> returnList = new List<IParameterSet>();

                returnList.Add(m_agilePset);
                returnList.Add(m_filterParams);
                returnList.Add(m_manIntParams);

                return returnList;
            }
            set
            {
                // Candidates are collected in locals so that nothing is stored unless all checks
                // pass. A failing assignment leaves the current fields untouched.
                IPSetCoreAgile agilePset = null;
                IPSetPeakFilter filterParams = null;
                IPSetManualIntegration manIntParams = null;

                for (int i = 0; i < value.Count; i++)
                {
                    if (value[i] is IPSetRTEIntegrator && agilePset == null)
                    {
                        agilePset = value[i] as IPSetCoreAgile;
                    }
                    else if (value[i] is PSetChromPeakFilter && filterParams == null)
                    {
                        filterParams = value[i] as PSetChromPeakFilter;
                    }
                    else if (value[i] is IPSetManualIntegration && manIntParams == null)
                    {
                        manIntParams = value[i] as IPSetManualIntegration;
                    }
                    else
                    {
                        // Reached for any set that matches no branch, including a second set of a
                        // kind already taken. A null element also lands here and throws
                        // NullReferenceException on GetType.
                        throw new System.ArgumentException("Unexpected type of ParameterSet: " + value[i].GetType().ToString());
                    }
                }

                // All three sets are required.
                if (filterParams == null || manIntParams == null || agilePset == null)
                {
                    throw new System.ArgumentException("Missing a required ParameterSet");
                }

                m_filterParams = filterParams;
                m_manIntParams = manIntParams;
                m_agilePset = agilePset;
            }
        }

        /// <summary>
        /// The property setters do no validation, so they can store null or bypass the checks of
        /// the ParameterSets setter.
        /// </summary>
        public IPSetCoreAgile PeakFinderParameters
        {
            get
            {
                return m_agilePset;
            }
            set
            {
                m_agilePset = value;
            }
        }

        public IPSetPeakFilter PeakFilterParameters
        {
            get
            {
                return m_filterParams;
            }
            set
            {
                m_filterParams = value;
            }
        }

        public IPSetManualIntegration ManualPeakParameters
        {
            get
            {
                return m_manIntParams;
            }
            set
            {
                m_manIntParams = value;
            }
        }
    }
}
