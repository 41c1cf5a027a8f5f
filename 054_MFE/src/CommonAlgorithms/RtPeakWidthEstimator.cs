/*
 * Estimates a typical chromatographic peak width by two routes that share the trimmed mean in
 * EstimatedWidth. The EIC route keeps up to 1000 EICs with an interior, non-spike summit and high
 * signal-to-noise, retrying with looser rules when fewer than 50 qualify, then measures
 * half-height widths on those not above 70% of the global maximum, strict rule first. The reader
 * route takes up to 10 tall, well-separated TIC maxima, picks profile peaks in each scan and
 * follows each peak's bin across neighbouring scans. The EIC route throws when nothing is
 * measured; the reader route falls back to a default.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;
using CKernel;
using CCodeWrappers;

namespace CommonAlgorithms
{
    /// <summary>
    /// Used to estimate the peak width of compounds from LC/MS profile data.
    /// </summary>
    /// <remarks>
    /// <p> First approach is <see cref="MeasurePeakWidth(EICCollection, float[], float)"/>,
    /// which may measure the peak width from given EIC collection. </p>
    /// <p> The second approach is based on peak information from certain
    /// <see cref="Agilent.MassSpectrometry.DataAnalysis.MassHunter.IRawSpectrumAccessor"/>.
    /// It goes through peaks found in the mass spectra located on the largest peaks from
    /// the TIC of the LC/MS data, if the peaks are qualified for peak width estimation.
    /// A peak is qualified when it is not very like a single time-point noise. </p>
    /// For each qualified peak, its signal on adjacent scans is followed to the left and
    /// right side until it drops to a fraction of the peak height; the width is then
    /// measured at half of the maximum height found.
    /// </remarks>
    public class RtPeakWidthEstimator
    {
        /// <summary>
        /// Estimate the peak width of compound peaks from EIC collection.
        /// </summary>
        /// <param name="eics">
        /// The given EIC collection.
        /// </param>
        /// <param name="retentionTimes">
        /// Array of scan retention times of the raw spectra set.
        /// </param>
        /// <param name="maxHeight">
        /// The maximum peak height in <paramref name="eics"/>.
        /// </param>
        /// <returns>
        /// The estimated peak width.
        /// </returns>
        static public float MeasurePeakWidth(EICCollection eics, float[] retentionTimes, float maxHeight)
        {
            EICCollection.SignalBin[] signalBins = eics.SignalBins;
            int scanCount = retentionTimes.Length;
            int eicCount = signalBins.Length;

            List<EicWidthSummitLocation> passedEics = new List<EicWidthSummitLocation>(maxEicsPeakWidth);
            List<float> maxHeights = new List<float>(maxEicsPeakWidth);

            CollectEnoughEics(signalBins, scanCount, maxHeight, maxEicsPeakWidth, passedEics, maxHeights);

            // The fallback clears both lists and rebuilds them with no height floor and a
            // signal-to-noise limit of 30 instead of 100.
            if (passedEics.Count < 50)
                CollectEicsForHighBackgroundCase(signalBins, scanCount, maxHeight, maxEicsPeakWidth, passedEics, maxHeights);

            // An empty result even after the fallback is reported as an error rather than replaced
            // by a default.
            if (passedEics.Count == 0)
            {
                UserMessage errMsg = new UserMessage(ProgramModule.MfeBase, MfeBaseMessage.NoQualifiedEicFoundInPeakWidthEstimate);
                throw new MSDAApplicationException(errMsg);
            }

            float globalMaxHeight = maxHeight;
            // The conservative pass needs at least two scans between the summit and each
            // half-height crossing; the relaxed pass needs only one, which any crossing found
            // already meets.
            List<float> widthsMeasured = MeasurePeakWidth(passedEics, maxHeights, globalMaxHeight, maxEicsPeakWidth, retentionTimes, true);
            if (widthsMeasured.Count == 0)
            {
                widthsMeasured = MeasurePeakWidth(passedEics, maxHeights, globalMaxHeight, maxEicsPeakWidth, retentionTimes, false);
            }
            if (widthsMeasured.Count == 0)
            {
                UserMessage errMsg = new UserMessage(ProgramModule.MfeBase, MfeBaseMessage.NoQualifiedPeakFoundInPeakWidthEstimate);
                throw new MSDAApplicationException(errMsg);
            }

            return EstimatedWidth(widthsMeasured);
        }

        /// <summary>
        /// Estimate the peak width from certain MS profile spectra reader.
        /// </summary>
        /// <param name="profileSpectraReader">
        /// The profile spectra reader.
        /// </param>
        /// <returns>
        /// The estimated peak width.
        /// </returns>
        static public float MeasurePeakWidth(IRawSpectrumAccessor profileSpectraReader)
        {
            // Scan indices of at most 10 TIC maxima; an empty result, as with fewer than three
            // scans or no strict local maximum, leads to the default width.
            IList<int> locations = FindRTPeakLocations(profileSpectraReader.TicIntensities);
            if (locations == null || locations.Count < 1)
                return DefaultPeakWidth(profileSpectraReader);

            List<float> widthes = new List<float>();
            foreach (int loc in locations)
                widthes.AddRange(MeasureRTPeakWidth(profileSpectraReader, loc));

            if (widthes.Count == 0)
                return DefaultPeakWidth(profileSpectraReader);

            return EstimatedWidth(widthes);
        }

        static float DefaultPeakWidth(IRawSpectrumAccessor reader)
        {
            float[] scanTimes = reader.ScanRetentionTimes;
            int last = scanTimes.Length - 1;
            // Average scan spacing times 60 times 5; e.g. 101 scans from 0 to 10 give spacing 0.1,
            // then 6, then 30.
            float averagedDxInScan = (scanTimes[last] - scanTimes[0]) / last;
            const float scanWidthFactor = 60.0f;
            const float peakWidthFactor = 5;
            float averagedDxInSec = averagedDxInScan * scanWidthFactor;
            return averagedDxInSec * peakWidthFactor;
        }

        static List<float> MeasureRTPeakWidth(IRawSpectrumAccessor reader, int scanIndex)
        {
            // Loads the centre scan over the whole m/z range; its first x value is read now
            // because later neighbour loads move the reader to other scans.
            reader.UpdateScan(scanIndex, 0, float.MaxValue);
            double centerFirstXValue = reader.ScanFirstXValue;
            PeakFinderAdapter pickerAdapter = new PeakFinderAdapter();
            pickerAdapter.SetParameters(3000.0, reader.FullSaturationLevel);
            PeakAdapter[] peaks = pickerAdapter.FindPeaks(reader.ScanProfileIntensities);
            int peakCount = peaks.Length;
            float[] peakHeights = new float[peakCount];
            for (int p = 0; p < peakCount; p++)
                peakHeights[p] = -(float)peaks[p].Height;
            // Negated keys sort the peaks by descending height, so the tallest peaks are tried
            // first.
            Array.Sort(peakHeights, peaks);

            List<float> widthes = new List<float>();

            int stableCount = 0;

            // Neighbour scans are cached per side for this centre scan and shared by all its
            // peaks: index d - 1 holds the scan d away, so each neighbour scan is read from the
            // reader at most once per call.
            List<SpectraBuffer> leftSpectraBuffer = new List<SpectraBuffer>();
            List<SpectraBuffer> rightSpectraBuffer = new List<SpectraBuffer>();

            for (int p = 0; p < peakCount; p++)
            {
                PeakAdapter peak = peaks[p];
                // Peaks flagged as suspect by the peak finder are skipped.
                if (peak.Suspect != 0)
                    continue;

                // Bin index of the peak, used to find the same m/z bin in each neighbour buffer
                // through its Bin0 offset.
                int binIndex = (int)(0.5 + peak.CenterX + centerFirstXValue / reader.Metadata.MZBinWidthInNS);
                float width = MeasureRTPeakWidth(reader, scanIndex, binIndex, (float)peak.Height, leftSpectraBuffer, rightSpectraBuffer);
                if (width <= 0)
                    continue;

                widthes.Add(width);

                stableCount++;
                // Stops after 10 successful widths; failed peaks do not count.
                if (stableCount == maxPeaksRTPeakWidth)
                    break;
            }

            return widthes;
        }

        /// <summary>
        /// Walks left then right from the centre scan, at most 30 scans each, until the bin signal
        /// drops to 30% of the peak height, tracking the highest point seen. A side fails (result
        /// -1) if it runs out of scans or steps while still above that level, if the bin falls
        /// outside a scan's data, or if the drop already happens on the adjacent scan. It then
        /// measures from the highest point to where the signal first reaches half of it on each
        /// side, by linear interpolation, and returns the time difference scaled by 60.
        /// </summary>
        static float MeasureRTPeakWidth(IRawSpectrumAccessor reader, int centerScan, int binIndex, float height, IList<SpectraBuffer> neighborSpectraLeft, IList<SpectraBuffer> neighborSpectraRight)
        {
            float crossingHeight = height * heightFactorRTPeakWidth;

            int maxPos = centerScan;
            float maxHeight = height;
            float[] times = reader.ScanRetentionTimes;
            QualityResult result = QualityResult.Continue;

            for (int dscan = 1; dscan <= maxRTStepsForWidth; dscan++)
            {
                int leftScanIndex = centerScan - dscan;
                if (leftScanIndex < 0)
                    break;
                result = CheckSpectraOnSide(reader, neighborSpectraLeft, dscan - 1, leftScanIndex, binIndex, crossingHeight, ref maxPos, ref maxHeight);
                if (result != QualityResult.Continue)
                    break;
            }
            // Result is still Continue here if scan 0 or the 30-step limit was reached before the
            // drop, which also rejects the peak.
            if (result != QualityResult.Pass)
                return -1;
            int n = times.Length - 1;
            result = QualityResult.Continue;
            for (int dscan = 1; dscan <= maxRTStepsForWidth; dscan++)
            {
                int rightScanIndex = centerScan + dscan;
                if (rightScanIndex > n)
                    break;
                result = CheckSpectraOnSide(reader, neighborSpectraRight, dscan - 1, rightScanIndex, binIndex, crossingHeight, ref maxPos, ref maxHeight);
                if (result != QualityResult.Continue)
                    break;
            }
            if (result != QualityResult.Pass)
                return -1;

            // These walks end inside the cached scans: each side already reached a scan at or
            // below 30% of the centre height, mid is at least half of that height, and every scan
            // visited was range-checked during the outward walk.
            float mid = 0.5f * maxHeight;
            float leftCrossingTime = -1, leftCrossingHeight = maxHeight;
            int offset = 1;
            while (true)
            {
                int leftScanIndex = maxPos - offset;
                float newHeight = GetScanHeight(neighborSpectraLeft, neighborSpectraRight, height, leftScanIndex, binIndex, centerScan);
                if (newHeight <= mid)
                {
                    // Interpolates between the scan at or below mid and the higher scan to its
                    // right; e.g. heights 40 and 60 with mid 50 put the crossing halfway between
                    // their times.
                    leftCrossingTime = times[leftScanIndex] + (times[leftScanIndex + 1] - times[leftScanIndex]) * (mid - newHeight) / (leftCrossingHeight - newHeight);
                    break;
                }
                leftCrossingHeight = newHeight;
                ++offset;
            }

            float rightCrossingTime = -1f, rightCrossingHeight = maxHeight;
            offset = 1;
            while (true)
            {
                int rightScanIndex = maxPos + offset;
                float newHeight = GetScanHeight(neighborSpectraLeft, neighborSpectraRight, height, rightScanIndex, binIndex, centerScan);
                if (newHeight <= mid)
                {
                    rightCrossingTime = times[rightScanIndex] - (times[rightScanIndex] - times[rightScanIndex - 1]) * (mid - newHeight) / (rightCrossingHeight - newHeight);
                    break;
                }
                rightCrossingHeight = newHeight;
                ++offset;
            }
            // 60 is the same factor DefaultPeakWidth applies to the scan spacing.
            return 60 * (rightCrossingTime - leftCrossingTime);
        }

        /// <summary>
        /// Reads one neighbour scan's bin height and updates the running maximum. Returns Continue
        /// while above baseLevel; once at or below it, Pass unless this is the adjacent scan
        /// (storageIndex 0), which gives Spike. A bin outside the scan's data gives Failed.
        /// </summary>
        static QualityResult CheckSpectraOnSide(IRawSpectrumAccessor reader, IList<SpectraBuffer> sideSpectra, int storageIndex, int scanIndex, int binIndex, float baseLevel, ref int maxLocation, ref float maxHeight)
        {
            float newHeight = GetScanHeight(reader, sideSpectra, storageIndex, scanIndex, binIndex);
            if (newHeight < 0)
                return QualityResult.Failed;
            if (newHeight > maxHeight)
            {
                maxHeight = newHeight;
                maxLocation = scanIndex;
            }
            if (newHeight > baseLevel)
                return QualityResult.Continue;
            if (storageIndex <= 0)
                return QualityResult.Spike;
            return QualityResult.Pass;
        }

        /// <summary>
        /// Reads a height from the caches only: the centre scan returns the picked peak's height,
        /// and a scan d away uses cache index d - 1 on its side. No range check is done here, so it
        /// relies on the scans having been loaded and checked earlier.
        /// </summary>
        static float GetScanHeight(IList<SpectraBuffer> neighborSpectraLeft, IList<SpectraBuffer> neighborSpectraRight,
            float centerHeight, int scanIndex, int binIndex, int centerScan)
        {
            if (scanIndex == centerScan)
                return centerHeight;
            SpectraBuffer buffer = null;
            if (scanIndex < centerScan)
                buffer = neighborSpectraLeft[centerScan - scanIndex - 1];
            else
                buffer = neighborSpectraRight[scanIndex - centerScan - 1];
            return buffer.Data[binIndex - buffer.Bin0];
        }

        /// <summary>
        /// Loads the scan into the cache when storageIndex is the next free slot; callers step
        /// outward one scan at a time, so the appended buffer lands at storageIndex. Bin0 is the
        /// absolute bin of the scan's first data point, rounded to nearest. Returns -1 when the bin
        /// lies outside that scan's data.
        /// </summary>
        static float GetScanHeight(IRawSpectrumAccessor reader, IList<SpectraBuffer> sideSpectra, int storageIndex, int scanIndex, int binIndex)
        {
            SpectraBuffer spectraBuffer = null;
            if (sideSpectra.Count < storageIndex + 1)
            {
                SpectraBuffer buffer = new SpectraBuffer();
                reader.UpdateScan(scanIndex, 0, float.MaxValue);
                buffer.Data = reader.ScanProfileIntensities;
                buffer.Bin0 = (int)(0.5 + reader.ScanFirstXValue / reader.Metadata.MZBinWidthInNS);
                sideSpectra.Add(buffer);
                spectraBuffer = buffer;
            }
            else
                spectraBuffer = sideSpectra[storageIndex];
            int relativeIndex = binIndex - spectraBuffer.Bin0;
            if (relativeIndex < 0 || relativeIndex >= spectraBuffer.Data.Length)
                return -1;
            return spectraBuffer.Data[relativeIndex];
        }

        /// <summary>
        /// Finds strict local maxima of the TIC (the first and last scans and flat tops never
        /// qualify), merges maxima closer than 7 scans by dropping the lower one, and returns all
        /// survivors in scan order when there are at most 10, otherwise the 10 tallest in
        /// descending height.
        /// </summary>
        static IList<int> FindRTPeakLocations(float[] tic)
        {
            SortedList<int, float> allPeaks = new SortedList<int, float>();
            int scanCount = tic.Length;
            for (int i = 1; i < scanCount - 1; i++)
            {
                float maybePeakHeight = tic[i];
                if (maybePeakHeight > tic[i - 1] && maybePeakHeight > tic[i + 1])
                    allPeaks.Add(i, maybePeakHeight);
            }

            bool needTrim = false;
            do
            {
                needTrim = false;
                int peakCount = allPeaks.Count;
                for (int i = 1; i < peakCount; i++)
                {
                    // Example: maxima at scans 10 (height 5), 14 (8) and 30 (3): 14 - 10 < 7, so
                    // scan 10 is dropped, and 30 - 14 = 16 keeps the rest. After each removal the
                    // search restarts from the beginning; on equal heights the later maximum is
                    // removed.
                    int distance = allPeaks.Keys[i] - allPeaks.Keys[i - 1];
                    if (distance < tooClosedPeakDistance)
                    {
                        if (allPeaks[allPeaks.Keys[i]] > allPeaks[allPeaks.Keys[i - 1]])
                            allPeaks.RemoveAt(i - 1);
                        else
                            allPeaks.RemoveAt(i);

                        needTrim = true;
                        break;
                    }
                }
            } while (needTrim);

            int numOfFinalPeaks = allPeaks.Count;
            if (numOfFinalPeaks <= 10)
                return allPeaks.Keys;

            float[] heightsForSort = new float[numOfFinalPeaks];
            int[] locationsForSort = new int[numOfFinalPeaks];
            for (int i = 0; i < numOfFinalPeaks; i++)
            {
                int loc = allPeaks.Keys[i];
                locationsForSort[i] = loc;
                heightsForSort[i] = -allPeaks[loc];
            }
            Array.Sort(heightsForSort, locationsForSort);
            int[] final = new int[10];

            for (int i = 0; i < 10; i++)
            {
                final[i] = locationsForSort[i];
            }
            return final;

        }

        /// <summary>
        /// Baseline is the EIC minimum; maxSignal and summedSignals are returned relative to it,
        /// and scanIndexForMax is the first index of the largest value, or -1 when no value exceeds
        /// 0.
        /// </summary>
        private static void DoStatistics(float[] eic, out float maxSignal, out float summedSignals, out float baseline, out int scanIndexForMax)
        {
            int scanCount = eic.Length;
            maxSignal = 0;
            baseline = float.MaxValue;
            summedSignals = 0;
            scanIndexForMax = -1;

            for (int k = 0; k < scanCount; k++)
            {
                float value = eic[k];
                baseline = baseline <= value ? baseline : value;
                summedSignals += value;
                if (value > maxSignal)
                {
                    maxSignal = value;
                    scanIndexForMax = k;
                }
            }
            maxSignal -= baseline;
            summedSignals -= baseline * scanCount;
        }

        private static bool EicIsQualified(float[] eic, float heightThreshold, float signalNoiseRatioThreshold, out int summitLocation, out float maxSignal)
        {
            int scanCount = eic.Length;
            float summedSignals, baseline;
            DoStatistics(eic, out maxSignal, out summedSignals, out baseline, out summitLocation);
            // Rejects summits at either end, including the -1 from DoStatistics; the spike test
            // below further requires two scans of room on each side.
            if (summitLocation <= 0 || summitLocation >= scanCount - 1)
                return false;

            if (maxSignal < heightThreshold)
                return false;

            if (PeakIsSpike(eic, baseline, summitLocation))
                return false;

            float signalNoiseRatio = EstimateSignalNoiseRatio(eic, summedSignals, baseline, summitLocation);
            if (signalNoiseRatio < signalNoiseRatioThreshold)
                return false;

            return true;
        }

        /// <summary>
        /// A summit counts as a spike if it lies within two scans of either end or if any point in
        /// summit ± 2 falls below a quarter of the way from baseline to summit; e.g. baseline 0 and
        /// summit 100 give level 25, so a neighbour at 20 marks a spike.
        /// </summary>
        static bool PeakIsSpike(float[] eic, float baseline, int summitLocation)
        {
            int eicLength = eic.Length;
            if (summitLocation < 2 || summitLocation > eicLength - 1 - 2)
                return true;

            float crossingLevel = (eic[summitLocation] - baseline) * 0.25f + baseline;
            int toScan = summitLocation + 2;
            bool hasPointLessCLevel = false;
            for (int i = summitLocation - 2; i <= toScan; i++)
            {
                if (eic[i] < crossingLevel)
                {
                    hasPointLessCLevel = true; break;
                }
            }
            if (hasPointLessCLevel)
                return true;
            return false;
        }

        /// <summary>
        /// Rescans every bin with no height floor and the lower signal-to-noise limit; if more than
        /// eicsNeeded qualify, it keeps the eicsNeeded with the largest maxSignal by sorting
        /// ascending and taking from the end.
        /// </summary>
        static void CollectEicsForHighBackgroundCase(EICCollection.SignalBin[] signalBins, int scanCount, float maxHeight, int eicsNeeded, List<EicWidthSummitLocation> passedEics, List<float> maxHeights)
        {
            int eicCount = signalBins.Length;
            passedEics.Clear();
            maxHeights.Clear();
            for (int rankBy = 0; rankBy < eicCount; rankBy++)
            {
                float[] eic = signalBins[rankBy].EIC(scanCount);
                int summitLocation;
                float maxSignal;
                if (EicIsQualified(eic, 0, lessStrictSignal2NoiseThreshold, out summitLocation, out maxSignal))
                {
                    maxHeights.Add(maxSignal);
                    passedEics.Add(new EicWidthSummitLocation(eic, summitLocation));
                }
            }
            int w = maxHeights.Count;
            if (w <= eicsNeeded)
                return;

            EicWidthSummitLocation[] widthLocationsForSort = new EicWidthSummitLocation[w];
            float[] heightsForSort = new float[w];
            passedEics.CopyTo(widthLocationsForSort);
            maxHeights.CopyTo(heightsForSort);
            Array.Sort(heightsForSort, widthLocationsForSort);
            passedEics.Clear();
            maxHeights.Clear();
            for (int i = 0; i < eicsNeeded; i++)
            {
                int index = w - 1 - i;
                passedEics.Add(widthLocationsForSort[index]);
                maxHeights.Add(heightsForSort[index]);
            }
        }

        /// <summary>
        /// Appends, in signalBins order, EICs whose baseline-corrected maximum reaches 1% of
        /// maxHeight and that pass the strict signal-to-noise limit, stopping once eicsNeeded are
        /// collected.
        /// </summary>
        static void CollectEnoughEics(EICCollection.SignalBin[] signalBins, int scanCount, float maxHeight, int eicsNeeded, List<EicWidthSummitLocation> passedEics, List<float> maxHeights)
        {
            float heightThreshold = maxHeight * heightFractionEicsPeakWidth;

            int eicCount = signalBins.Length;
            for (int rankBy = 0; rankBy < eicCount; rankBy++)
            {
                float[] eic = signalBins[rankBy].EIC(scanCount);
                int summitLocation;
                float maxSignal;
                if (EicIsQualified(eic, heightThreshold, signal2NoiseThreshold, out summitLocation, out maxSignal))
                {
                    passedEics.Add(new EicWidthSummitLocation(eic, summitLocation));
                    maxHeights.Add(maxSignal);
                    if (passedEics.Count == eicsNeeded)
                        break;
                }
            }
        }

        /// <summary>
        /// EICs whose baseline-corrected maximum exceeds 70% of the global maximum are skipped;
        /// non-positive widths mark failed measurements and are dropped.
        /// </summary>
        static List<float> MeasurePeakWidth(List<EicWidthSummitLocation> passedEics, List<float> maxHeights, float globalMaxHeight, int eicsNeeded, float[] retentionTimes, bool conservtive)
        {
            float heightThreshold = globalMaxHeight * heightFractionHighPeakWidth;
            int heightCount = passedEics.Count;
            List<float> widthesMeasured = new List<float>(eicsNeeded);
            for (int i = 0; i < heightCount; i++)
            {
                if (maxHeights[i] > heightThreshold)
                    continue;
                float width = MeasurePeakWidth(passedEics[i], retentionTimes, conservtive);
                if (width > 0)
                    widthesMeasured.Add(width);
            }
            return widthesMeasured;
        }

        /// <summary>
        /// Finds the peak region around the summit and compares the summit with the average
        /// baseline-corrected signal outside it. Walking outward on each side, the region ends at
        /// the first scan that stops falling while below 5% of the height above baseline, or at the
        /// lowest point so far when the signal, still below 75%, climbs more than 10% of the height
        /// above that low point. With no end found the region runs to the array edge. Returns 0
        /// when the region is under 3 scans or outside scans are fewer than twice the region's.
        /// </summary>
        static float EstimateSignalNoiseRatio(float[] eic, float sum, float baseline, int summitLocation)
        {
            int scanCount = eic.Length;
            float level1 = (eic[summitLocation] - baseline) * noiseAnchor + baseline;
            float level2 = (eic[summitLocation] - baseline) * quietFactor;
            float level3 = (eic[summitLocation] - baseline) * busyAnchor + baseline;
            int closeScan = -1;
            int tempMinLocation = summitLocation - 1;
            float tempMin = eic[tempMinLocation];
            for (int k = summitLocation - 1; k >= 0; k--)
            {
                float x = eic[k];
                if (x >= eic[k + 1] && x < level1)
                {
                    closeScan = k; break;
                }
                if (x < level3 && x - tempMin > level2)
                {
                    closeScan = tempMinLocation; break;
                }
                if (x < tempMin)
                {
                    tempMin = x; tempMinLocation = k;
                }
            }

            int farScan = scanCount;
            tempMinLocation = summitLocation + 1;
            tempMin = eic[tempMinLocation];
            for (int k = summitLocation + 1; k < scanCount; k++)
            {
                float x = eic[k];
                if (x >= eic[k - 1] && x < level1)
                {
                    farScan = k; break;
                }
                if (x < level3 && x - tempMin > level2)
                {
                    farScan = tempMinLocation; break;
                }
                if (x < tempMin)
                {
                    tempMin = x; tempMinLocation = k;
                }
            }

            // Example: 100 scans, closeScan 40 and farScan 50 give 41 + 50 = 91 outside scans and
            // 9 region scans, so both size tests pass.
            int scanCountNoiseExcluded = closeScan + 1 + (scanCount - farScan);
            int scanCountPeakRegion = farScan - closeScan - 1;
            if (scanCountNoiseExcluded < 2f * scanCountPeakRegion)
                return 0;
            if (scanCountPeakRegion < 3)
                return 0;

            float sumPeakRangeOnly = 0;
            for (int k = closeScan + 1; k < farScan; k++)
                sumPeakRangeOnly += eic[k];

            sumPeakRangeOnly -= baseline * (farScan - closeScan - 1);

            float averagedNoise = (sum - sumPeakRangeOnly) / scanCountNoiseExcluded;
            // Noise below 0.0001 of the summit value caps the ratio at 10000 instead of dividing
            // by a near-zero value; the ratio uses the raw summit value, not the
            // baseline-corrected one.
            if (eic[summitLocation] > 0 && averagedNoise / eic[summitLocation] < tolerance)
                return 10000f;
            return eic[summitLocation] / averagedNoise;
        }

        /// <summary>
        /// Averages all widths, keeps those within a factor of 3 of that mean and averages them;
        /// e.g. 1, 2 and 30 give mean 11 and bounds 3.67 to 33, so the result is 30. If none
        /// survive, the plain mean is returned. Both callers pass a non-empty list.
        /// </summary>
        static float EstimatedWidth(List<float> widthsMeasured)
        {
            float summedWidth = 0;
            foreach (float w in widthsMeasured)
            {
                summedWidth += w;
            }
            summedWidth /= widthsMeasured.Count;

            float lowThr = summedWidth / OutlierThreshold;
            float hiThr = summedWidth * OutlierThreshold;
            float goodPeakWidthSum = 0;
            int goodPeakWidthCount = 0;

            foreach (float w in widthsMeasured)
            {
                if (w >= lowThr && w <= hiThr)
                {
                    goodPeakWidthCount++;
                    goodPeakWidthSum += w;
                }
            }
            if (goodPeakWidthCount == 0)
                return summedWidth;
            return goodPeakWidthSum / goodPeakWidthCount;
        }

        /// <summary>
        /// On each side of the summit finds the first scan strictly below half the summit value and
        /// interpolates the crossing time between it and its inner neighbour. Returns -1 when a
        /// side never drops below half or the crossing is closer to the summit than the required
        /// scan distance; the result is a plain retention-time difference, without the factor of 60
        /// used by the reader route.
        /// </summary>
        static float MeasurePeakWidth(EicWidthSummitLocation eicWidthSummitLocation, float[] retentionTimes, bool conservtive)
        {
            int scanCount = retentionTimes.Length;
            int summitLocation = eicWidthSummitLocation.SummitLoc;
            float[] eic = eicWidthSummitLocation.Eic;
            float maxHeight = eic[summitLocation];
            int goalScanDistance = conservtive ? minScansForWidth : 1;

            float height = 0.5f * maxHeight;
            int leftCrossingPoint = -1;
            for (int k = summitLocation - 1; k >= 0; k--)
            {
                if (eic[k] < height)
                {
                    leftCrossingPoint = k; break;
                }
            }
            if (leftCrossingPoint < 0)
                return -1;

            if (summitLocation - leftCrossingPoint < goalScanDistance)
                return -1;
            float leftCrossingTime = retentionTimes[leftCrossingPoint] + (retentionTimes[leftCrossingPoint + 1] - retentionTimes[leftCrossingPoint]) * (height - eic[leftCrossingPoint]) / (eic[leftCrossingPoint + 1] - eic[leftCrossingPoint]);

            int rightCrossingPoint = scanCount;
            for (int k = summitLocation + 1; k < scanCount; k++)
            {
                if (eic[k] < height)
                {
                    rightCrossingPoint = k; break;
                }
            }
            if (rightCrossingPoint > scanCount - 1)
                return -1;

            if (rightCrossingPoint - summitLocation < goalScanDistance)
                return -1;
            float rightCrossingTime = retentionTimes[rightCrossingPoint] - (retentionTimes[rightCrossingPoint] - retentionTimes[rightCrossingPoint - 1]) * (height - eic[rightCrossingPoint]) / (eic[rightCrossingPoint - 1] - eic[rightCrossingPoint]);
            return rightCrossingTime - leftCrossingTime;
        }

        /// <summary>
        /// Successful widths needed from one TIC scan before MeasureRTPeakWidth stops.
        /// </summary>
        const int maxPeaksRTPeakWidth = 10;
        const int minScansForWidth = 2;
        /// <summary>
        /// Cap on EICs kept by both collection passes.
        /// </summary>
        const int maxEicsPeakWidth = 1000;
        const float signal2NoiseThreshold = 100;
        const float lessStrictSignal2NoiseThreshold = 30;
        /// <summary>
        /// Fractions of the summit height above baseline used by EstimateSignalNoiseRatio: the 75%
        /// and 5% anchors bound the searches and a 10% rise marks the start of a neighbouring peak.
        /// </summary>
        const float busyAnchor = 0.75f;
        const float quietFactor = 0.1f;
        const float noiseAnchor = 0.05f;
        const float tolerance = 0.0001f;
        const float heightFractionEicsPeakWidth = 0.01f;
        const float heightFractionHighPeakWidth = 0.7f;
        /// <summary>
        /// Fraction of the picked peak height a neighbour bin must fall to before a side passes.
        /// </summary>
        const float heightFactorRTPeakWidth = 0.3f;
        /// <summary>
        /// Minimum scan spacing between kept TIC maxima.
        /// </summary>
        const int tooClosedPeakDistance = 7;
        /// <summary>
        /// Scans examined on each side of a TIC scan.
        /// </summary>
        const int maxRTStepsForWidth = 30;
        /// <summary>
        /// Widths outside mean / 3 to mean * 3 are treated as outliers.
        /// </summary>
        const float OutlierThreshold = 3f;

        /// <summary>
        /// Pairs an EIC with the index of its summit.
        /// </summary>
        class EicWidthSummitLocation
        {
            public EicWidthSummitLocation(float[] eic, int summitLocation)
            {
                Eic = eic;
                SummitLoc = summitLocation;
            }

            public float[] Eic;
            public int SummitLoc;
        }

        /// <summary>
        /// Outcome of one neighbour step: Continue keeps walking, Pass ends the side successfully,
        /// Spike and Failed make the measurement return -1.
        /// </summary>
        enum QualityResult
        {
            Pass,
            Continue,
            Spike,
            Failed
        }

        /// <summary>
        /// A cached neighbour scan: Data holds its profile intensities and Bin0 the absolute bin
        /// index of Data[0].
        /// </summary>
        class SpectraBuffer
        {
            public float[] Data;
            public int Bin0;
        }
    }
}
