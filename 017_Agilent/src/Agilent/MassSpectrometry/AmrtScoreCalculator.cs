using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CommonAlgorithms;
using CsUtils.MsUtils.BaseTof;
using Agilent.MassSpectrometry.DataAnalysis;
using MoreLinq;
using BasicDataTypes = BasicTypes;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Utility class for calculating formula-centric AMRT match scores using exact mass detection.
    /// </summary>
    public class AmrtScoreCalculator
    {
        private static double s_LowThreshPfAbsThresh = 10.0;
        private static double s_LowMzSearchRangePad = 1.1;
        private static double s_HighMzSearchRangePad = 0.2;

        #region Public methods
        /// <summary>
        /// Calculate all AMRT match scores for an in-memory observed spectrum.
        /// </summary>
        /// <param name="obsSpectrum">Observed spectrum.</param>
        /// <param name="calcSpectrum">Calculated isotopic cluster with known charge state.</param>
        /// <param name="ionFormula">Formula for the ion whose isotopic cluster is contained in <paramref name="calcSpectrum"/></param>
        /// <param name="ionAdducts">Adducts on the parent ion, such as <b>+2Na</b>.</param>
        /// <param name="ionLosses">Losses from the parent ion in the same format as <paramref name="ionAdducts"/>.</param>
        /// <param name="signedChargeState"> +/- charge state</param>
        /// <param name="groupingParameters">Isotope grouping params.</param>
        /// <param name="expectedDeviations"></param>
        /// <param name="weightingParameters"></param>
        /// <returns>The best scoring match for <paramref name="calcSpectrum"/> within <paramref name="obsSpectrum"/>.</returns>
        public IAmrtMatch CalculateAmMatchScores(IMsXyData obsSpectrum, IMsXyData calcSpectrum, string ionFormula, string ionAdducts, string ionLosses, int signedChargeState,
            IIonGroupingParameters groupingParameters, IExpectedDeviationParameters expectedDeviations, IScoreWeightingParameters weightingParameters)
        {
            return DoCalculateAmMatchScores(obsSpectrum, calcSpectrum, ionAdducts, ionLosses, signedChargeState, groupingParameters, expectedDeviations, weightingParameters);
        }

        /// <summary>
        /// Calculate all AMRT match scores for a pre-observed cluster
        /// </summary>
        /// <param name="obsCluster"></param>
        /// <param name="calcCluster"></param>
        /// <param name="ionAdducts"></param>
        /// <param name="ionLosses"></param>
        /// <param name="signedChargeState"></param>
        /// <param name="groupingParameters"></param>
        /// <param name="expectedDeviations"></param>
        /// <param name="weightingParameters"></param>
        /// <returns></returns>
        public IAmrtMatch CalculateAmMatchScores(ILwMsPeakList obsCluster, IMsXyData calcCluster, string ionAdducts, string ionLosses, int signedChargeState,
            IIonGroupingParameters groupingParameters, IExpectedDeviationParameters expectedDeviations, IScoreWeightingParameters weightingParameters)
        {
            return DoCalculateAmMatchScores(obsCluster, calcCluster, ionAdducts, ionLosses, signedChargeState, groupingParameters, expectedDeviations, weightingParameters);
        }


        /// <summary>
        /// Calculate only the ion parts of the match scores.
        /// </summary>
        /// <param name="synthetic">Synthetic mass spectrum</param>
        /// <param name="observed">Observed mass spectrum</param>
        /// <param name="isUnitMass"></param>
        /// <returns>An <see cref="IAmrtMatch"/> with only ion scores calculated. No rt score, zshift, or scale.</returns>
        public IAmrtMatch CalculateDotProduct(IMsXyData synthetic, IMsXyData observed, bool isUnitMass = false)
        {
            var ret = new AmrtMatch();
            BasicDataTypes.PeakList syn = new BasicDataTypes.PeakList();
            syn.AddRange(synthetic.MzArray.Zip(synthetic.AbundArray, (mz, a) => new BasicTypes.Peak(mz, a)).ToList());
            BasicDataTypes.PeakList obs = new BasicDataTypes.PeakList();
            obs.AddRange(observed.MzArray.Zip(observed.AbundArray, (mz,a)=>new BasicTypes.Peak(mz,a)).ToList());
            // m/z tolerance is 0.2 for unit-mass data and 0.02 otherwise.
            float mzTol = isUnitMass ? (float)0.2 : (float)0.02;
            var aligner = new PeakListAligner(syn, obs, mzTol, true);
            float[] alignedSynth, alignedObs;
            aligner.GetPairedIntensities(out alignedSynth, out alignedObs);
            // Fewer than two aligned pairs give all-zero ion scores instead of a dot product.
            if (alignedSynth.Length < 2)
            {
                ret.SetIonScores(0, 0, 0, 0);
                return ret;
            }
            float score;
            // Every aligned pair gets the same intensity threshold of 0.075.
            var threshs = Enumerable.Repeat<float>(0.075f, alignedSynth.Length).ToArray();
            var matcher = new IntensityMatcher(alignedSynth, alignedObs, threshs);
            var massScore = 100.0 * matcher.CalculateMatchingScore(IntensityMatcher.Method.DotProduct, out score);
            // The dot-product score fills both the abundance slot and the combined ion slot; mass
            // and spacing stay 0.
            ret.SetIonScores(0, massScore, 0, massScore);
            return ret;
        }

        /// <summary>
        /// Find a cluster in a profile spectrum where all peaks are real (no FilterApex overlap)
        /// and which fits the calculated isotope pattern.
        /// </summary>
        /// <param name="obsSpectrum">Profile mode spectrum</param>
        /// <param name="expIsoPattern">Calculated cluster</param>
        /// <param name="groupingParameters"></param>
        /// <param name="peakExtractParameters"></param>
        /// <param name="keyPeakIdx">The keypeak index in the full list.  -1 if the cluster does not pass all sanity checks.</param>
        /// <returns>Pattern-consistent observed peaks</returns>
        public ILwMsPeakList ObservedClusterMatchingAPattern(IMsXyData obsSpectrum, IMsXyData expIsoPattern,
            IIonGroupingParameters groupingParameters, IMsPeakExtractParamters peakExtractParameters, out int keyPeakIdx)
        {
            keyPeakIdx = -1;
            var mzShift = peakExtractParameters.KeyPeakMzRangeExpansion;
            var mzTol = peakExtractParameters.KeyPeakAbsMzTolerance;
            var peakThresh = (float)peakExtractParameters.KeyPeakAbsThreshold;

            // Find the index of the most abundance peak & the smallest m/z spacing in the calculated pattern
            float[] apc = expIsoPattern.AbundArray;
            double[] mapc = expIsoPattern.MzArray;
            float maxAbund = apc[0];
            double maxAbundMz = mapc[0];
            int maxAbundIdx = 0;
            // Starts at 1.0, so patterns with wider spacing still report a spacing of 1, which
            // means z=1.
            double smallestMzSpacing = 1.0;
            for (int i = 1; i < apc.Length; i++)
            {
                double spacing = mapc[i] - mapc[i - 1];
                if (spacing < smallestMzSpacing)
                {
                    smallestMzSpacing = spacing;
                }
                if (apc[i] > maxAbund)
                {
                    maxAbund = apc[i];
                    maxAbundMz = mapc[i];
                    maxAbundIdx = i;
                }
            }

            // Find all the peaks in the extended isotope pattern range
            // These include all peaks that FilterApex would allow in the non-padding zone
            var z = (int)Math.Round(1.0 / smallestMzSpacing, 0);
            var obsPeaks = AllPeaksInXRegion(obsSpectrum, peakExtractParameters.MinProfilePeakValley,
                expIsoPattern.MinMz - mzShift, expIsoPattern.MaxMz + mzShift);
            if (obsPeaks == null || obsPeaks.Count == 0)
            {
                return null;
            }

            // Find the Key peak FilterApex would find in the observed cluster
            // Give up if the peak is too small or too far away from the isotope pattern base peak.
            var obsKeyPeak = obsPeaks.ClosestPeak(maxAbundMz);
            // The key peak must reach the height threshold and lie within tolerance of the tallest
            // calculated m/z. Epsilon lets an exact boundary pass.
            if (obsKeyPeak == null || obsKeyPeak.Height < peakThresh || Math.Abs(maxAbundMz - obsKeyPeak.CenterX) > mzTol + double.Epsilon)
            {
                return null;
            }

            // Look for a cluster of peaks around the abundance peak in calculated cluster
            var obsCluster = FilterAndGroupForIsotopes(obsPeaks, ref obsKeyPeak, expIsoPattern, z, groupingParameters);
            // FilterAndGroupForIsotopes may replace obsKeyPeak; a charge that disagrees with the
            // pattern's spacing rejects the cluster.
            if (z != obsKeyPeak.Z)
            {
                return null;
            }

            obsCluster = RemoveUnlikelyPeakStrings(obsCluster, obsKeyPeak, groupingParameters.IsotopeModel);

            // Trim away cluster peaks that would never be part of a FilterApex cluster.
            obsCluster = TrimClusterToFitFormula(obsCluster, expIsoPattern, maxAbundIdx, obsKeyPeak);
            // The order matters: trimming first, then padding so indices follow the pattern, then
            // truncating to the pattern length.
            obsCluster = PadWithMissingPredictedPeaks(obsCluster, expIsoPattern, false);
            obsCluster = TrimObsToCalcLength(obsCluster, expIsoPattern);

            // Locate the key peak in the cluster
            for (int i = 0; i < obsCluster.Count; i++)
            {
                // A height of at least 0 skips the placeholders inserted by padding.
                if (obsCluster[i].CenterX == obsKeyPeak.CenterX && obsCluster[i].Height >= 0)
                {
                    keyPeakIdx = i;
                    break;
                }
            }

            return obsCluster;
        }

        /// <summary>
        /// Calculates the rt match score.
        /// </summary>
        /// <param name="observedRt">Retention Time Of The Match</param>
        /// <param name="expectedRt">Expected RT</param>
        /// <param name="expectedRtDeviation">Expected deviation</param>
        /// <returns>The RT match score</returns>
        public double CalculateRtMatchScore(double observedRt, double expectedRt, double expectedRtDeviation)
        {
            if (double.IsNaN(observedRt) || double.IsNaN(expectedRt))
            {
                throw new ArgumentException("Retention times must not be NaN");
            }

            return CalculateRtScore(observedRt, expectedRt, expectedRtDeviation);
        }

        /// <summary>
        /// Combine ion and rt match scores separately using their respective weighting factors
        /// </summary>
        /// <param name="match">A partial match.  match may be modified if its an <see cref="AmrtMatch"/></param>
        /// <param name="rtScore"></param>
        /// <param name="weightingParameters"></param>
        public void CombineIonAndRtScores(ref IAmrtMatch match, double rtScore, IScoreWeightingParameters weightingParameters)
        {
            var matchImpl = match as AmrtMatch;
            // A null match passes this check but then fails when its scores are read.
            if (match != null && matchImpl == null)
            {
                throw new NotImplementedException("Non-AmrtMatch objects not yet supported");
            }
            var massScore = match.MassScore;
            var abundScore = match.IonAbundanceScore;
            var spacingScore = match.IonSpacingScore;
            double ionScore, overallScore;
            CombineScores(massScore, abundScore, spacingScore, rtScore, weightingParameters, out ionScore, out overallScore);
            matchImpl.SetRtScore(rtScore);
            matchImpl.SetIonScores(massScore, abundScore, spacingScore, ionScore); 
            matchImpl.SetOverallScore(overallScore);
        }


        /// <summary>
        /// Find the best cluster of observed ions to match to a calculated cluster
        /// </summary>
        /// <param name="obsSpectrum">Observed mass spectrum</param>
        /// <param name="expIsoPattern">Calculated cluster(s)</param>
        /// <param name="expectedDeviations">Expected mass + intensity deviations</param>
        /// <param name="weightingParameters">Weighting factors to use in combining the mass and intensity scores.</param>
        /// <param name="peakExtractParameters">Parameters used for peak detection/characterization</param>
        /// <param name="ignoreAbundance">Include or ignore minimal isotope abundance</param>
        /// <param name="keyPeakIdx">The index of the largest peak in the best observed cluster</param>
        /// <returns>Cluster of observed peaks that best matches a calculated pattern</returns>
        public ILwMsPeakList BestClusterMatchingAPattern(IMsXyData obsSpectrum, IMsXyData expIsoPattern, IExpectedDeviationParameters expectedDeviations,
            IScoreWeightingParameters weightingParameters, IMsPeakExtractParamters peakExtractParameters, bool ignoreAbundance, out int keyPeakIdx)
        {
            keyPeakIdx = -1;
            IExpectedDeviationParameters2 expectedDeviations2 = expectedDeviations as IExpectedDeviationParameters2;
            if (expectedDeviations2 == null)
            {
                throw new ArgumentException("expectedDeviations must be IExpectedDeviationParameters2 and non-null");
            }
            var minAbundThresh = (float)expectedDeviations2.MinIsotopeIonAbundance;
            if (ignoreAbundance)
            {
                // -1 lets every abundance pass the minimum-isotope check.
                minAbundThresh = -1f;
            }

            double precursorMassTol = 0.0;
            if (expectedDeviations2.MassMatchIsAbsolute)
            {
                // Precursor tolerance is 125% of the configured match tolerance. Example: 5 ppm at
                // m/z 400 gives 0.0025.
                precursorMassTol = 1.25 * (expectedDeviations2.MassMatchToleranceMDa / 1000.0);
            }
            else
            {
                precursorMassTol = 1.25 * (expectedDeviations2.MassMatchTolerancePpm * expIsoPattern.MzArray[0] / 1000000.0);
            }

            // First we need all the peaks in the calculated cluster plus a margin on either side.
            var mzShift = peakExtractParameters.KeyPeakMzRangeExpansion;
            var mzTol = peakExtractParameters.KeyPeakAbsMzTolerance;
            var valley = peakExtractParameters.MinProfilePeakValley;
            var peakThresh = (float)peakExtractParameters.KeyPeakAbsThreshold;
            var obsPeaks = AllPeaksInXRegion(obsSpectrum, valley, expIsoPattern.MinMz - mzShift, expIsoPattern.MaxMz + mzShift);
            if (obsPeaks == null || obsPeaks.Count == 0)
            {
                return null;
            }

            // Set up the call to ClusterFinder
            IList<double> obsMz = new List<double>();
            IList<float> obsAbund = new List<float>();
            for (int i = 0; i < obsPeaks.Count; i++)
            {
                var p = obsPeaks[i];
                obsMz.Add(p.CenterX);
                obsAbund.Add((float)p.Height);
            }
            IList<double> calcMz = expIsoPattern.MzArray;
            IList<float> calcAbund = expIsoPattern.AbundArray;
            float maxAbund = 0;
            int maxAbundIdx = -1;
            // maxAbundIdx stays -1 if no calculated abundance is positive.
            for (int i = 0, iMax = calcAbund.Count; i < iMax; i++)
            {
                if (calcAbund[i] > maxAbund)
                {
                    maxAbund = calcAbund[i];
                    maxAbundIdx = i;
                }
            }
            var obsTol = new double[2];
            obsTol[0] = expectedDeviations.MzDeviationMDa / 1000.0;
            obsTol[1] = expectedDeviations.MzDeviationPpm / 1000000.0;
            var obsAbundTol = (float)(expectedDeviations.AbundanceDeviationPct / 100.0);
            double tempoTol0 = obsTol[0];
            double tempoTol1 = obsTol[1];
            tempoTol0 = tempoTol0 / MassErrorToSpacingErroConvertor.Factor;
            tempoTol1 = tempoTol1 / MassErrorToSpacingErroConvertor.Factor;
            obsTol[0] = tempoTol0;
            obsTol[1] = tempoTol1;

            var clusterKeeper = new BestClusterKeeper(CalculateMassScore, CombineScores, expectedDeviations, weightingParameters, ignoreAbundance, obsTol, obsAbundTol, calcMz, calcAbund, obsMz, obsAbund);
            ClusterFinder.FindBestMatchedPeaks(clusterKeeper, obsMz, obsAbund, calcMz, calcAbund, maxAbundIdx, obsTol, obsAbundTol, precursorMassTol, minAbundThresh);
            var bestCluster = clusterKeeper.BestCluster;
            keyPeakIdx = -1;
            if (bestCluster == null)
            {
                return null;
            }

            // Package up the results in an ILwPeakList
            var ret = new LwMsPeakList();
            for (int i = 0, iMax = bestCluster.Count; i < iMax; i++)
            {
                var bestIdx = bestCluster[i];
                // Negative entries mark calculated positions with no matching observed peak. They
                // are skipped, so returned indices need not line up with the calculated pattern.
                if (bestIdx < 0)
                {
                    continue;
                }
                ILwMsPeak pk = new LwMsPeak();
                pk.CenterX = obsMz[bestIdx];
                pk.Height = obsAbund[bestIdx];
                pk.ApexY = pk.Height;
                pk.Z = (short)clusterKeeper.ChargeCount;
                pk.XIsMz = true;
                // The key peak must still pass the height and m/z checks, or the whole match is
                // rejected.
                if (i == maxAbundIdx)
                {
                    if (pk.Height < peakThresh || Math.Abs(expIsoPattern.MzArray[i] - pk.CenterX) > mzTol + double.Epsilon)
                    {
                        return null;
                    }
                    keyPeakIdx = ret.Count;
                }
                ret.Add(pk);
            }
            return ret;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Calculate the match scores for an in-memory isotope cluster 
        /// </summary>
        /// <param name="obsSpectrum">Observed spectrum</param>
        /// <param name="calcCluster">Calculated cluster for the closest charge state.</param>
        /// <param name="ionAdducts">Non-neutral. Adducts as strings "C2H5NO2+H+2Na"</param>
        /// <param name="ionLosses">Non-neutral. Losses in the same format as <paramref name="ionAdducts"/></param>
        /// <param name="signedZ">signed charge state.  Positive is cation, negative is anion</param>
        /// <param name="groupingParameters">Accepted isotopic models</param>
        /// <param name="deviationParameters">Pairs of mass and abundance deviations, relative to 
        /// the equally weighted combined mean and standard abundance deviation</param>
        /// <param name="weightingParameters"></param>
        /// <returns>Composite scoring for match of <paramref name="calcCluster"/> to the specified charge and peaks from PF of <paramref name="obsSpectrum"/>.
        /// A null object on non-fatal error, such as failure to find profile peaks.</returns>
        private IAmrtMatch DoCalculateAmMatchScores(IMsXyData obsSpectrum, IMsXyData calcCluster, string ionAdducts, string ionLosses, int signedZ,
            IIonGroupingParameters groupingParameters, IExpectedDeviationParameters deviationParameters, IScoreWeightingParameters weightingParameters)
        {
            ValidateInputs(obsSpectrum, calcCluster);

            try
            {
                // Peak extract params.
                IMsPeakExtractParamters peakExtractParms = new MsPeakExtractParameters();
                peakExtractParms.KeyPeakMzRangeExpansion = s_LowMzSearchRangePad;
                // Key peak height floor of 25 counts.
                peakExtractParms.KeyPeakAbsThreshold = 25;
                // The tolerance is 5 times the combined absolute and relative deviation at the
                // first calculated m/z. Example: 2 mDa + 5 ppm at 500 gives 0.0225.
                double relDevMDa = deviationParameters.MzDeviationMDa / 1000;
                relDevMDa += deviationParameters.MzDeviationPpm * calcCluster.MzArray[0] / 1000000;
                peakExtractParms.KeyPeakAbsMzTolerance = 5 * relDevMDa;
                int obsClusterKeyPkIdx;
                var keyPeak = ObservedClusterMatchingAPattern(obsSpectrum, calcCluster, groupingParameters, peakExtractParms, out obsClusterKeyPkIdx);
                return DoCalculateAmMatchScores(keyPeak, calcCluster, ionAdducts, ionLosses, signedZ, groupingParameters, deviationParameters, weightingParameters);
            }
            catch (Exception e)
            {
                var msg = e.Message;
                throw;
            }
        }

        /// <summary>
        /// Scoring for match of calcCluster & observed peaks
        /// </summary>
        /// <param name="obsCluster">peak picked observed peaks that match  calcCluster </param>
        /// <param name="calcCluster">Calculated cluster </param>
        /// <param name="ionAdducts">Non-neutral. Adducts as strings "C2H5NO2+H+2Na"</param>
        /// <param name="ionLosses">Non-neutral. Losses in the same format as <paramref name="ionAdducts"/></param>
        /// <param name="signedZ">+/- charge state</param>
        /// <param name="groupingParameters">Accepted isotopic models</param>
        /// <param name="deviationParameters">Pairs of mass and abundance deviations, relative to 
        /// the equally weighted combined mean and standard abundance deviation</param>
        /// <param name="weightingParameters"></param>
        /// <returns>Composite scoring for match of <paramref name="calcCluster"/> to the specified charge and peaks of <paramref name="obsCluster"/>.
        /// A null object on non-fatal error, such as an empty observed cluster.</returns>
        private IAmrtMatch DoCalculateAmMatchScores(ILwMsPeakList obsCluster, IMsXyData calcCluster, string ionAdducts, string ionLosses, int signedZ,
            IIonGroupingParameters groupingParameters, IExpectedDeviationParameters deviationParameters, IScoreWeightingParameters weightingParameters)
        {
            try
            {
                if (obsCluster == null || obsCluster.Count == 0)
                {
                    return null;
                }

                // Find the height of the tallest calculated peak and it's m/z
                var calcAbund = calcCluster.AbundArray;
                var upperAbund = calcCluster.MzArray;
                var mostAbund = calcAbund[0];
                var mostAbundMz = upperAbund[0];
                for (var i = 1; i < calcAbund.Length; i++)
                {
                    if (calcAbund[i] > mostAbund)
                    {
                        mostAbund = calcAbund[i];
                        mostAbundMz = upperAbund[i];
                    }
                }

                // Figure out how much to scale the calculated abundances up/down to match the observed spectrum
                double testScale = 1;
                var obsSum = 0.0;
                var prodSum = 0.0;
                if (obsCluster.ClosestPeak(mostAbundMz) != null)
                {
                    // Uses the same index for obsCluster and calcAbund, so the cluster must be no
                    // longer than the calculated pattern.
                    for (var i = 0; i < obsCluster.Count; i++)
                    {
                        if (obsCluster[i] != null && obsCluster[i].Height > 0)
                        {
                            prodSum += obsCluster[i].Height;
                            // The sums are named the other way round: prodSum collects observed
                            // heights and obsSum collects calculated abundances. testScale is
                            // therefore observed over calculated. Example: observed 2000 against
                            // calculated 100 gives a scale of 20.
                            obsSum += calcAbund[i];
                        }
                    }
                    if (obsSum > 0)
                    {
                        testScale = prodSum / obsSum;
                    }
                }

                var absZ = Math.Abs(signedZ);

                // Find the mz of the highest peak in the cluster   
                var biggestCalcIonMz = 0.0;
                var biggestCalcIonAbund = 0.0f;
                // Only looks at calculated peaks inside the observed cluster's length, so the
                // reference may differ from the pattern's overall base peak.
                for (var i = 0; i < obsCluster.Count; i++)
                {
                    if (calcAbund[i] > biggestCalcIonAbund)
                    {
                        biggestCalcIonMz = upperAbund[i];
                        biggestCalcIonAbund = calcAbund[i];
                    }
                }
                // With no positive calculated abundance in range, falls back to the first
                // calculated m/z.
                if (biggestCalcIonMz == 0)
                {
                    biggestCalcIonMz = calcCluster.MzArray[0];
                }

                var mzShift = WeightedMzShift(obsCluster, calcCluster);
                // The mass score compares the base calculated m/z against itself shifted by the
                // weighted mean deviation. So it rates the average offset, not a single peak.
                var upperReferenceMz = biggestCalcIonMz + mzShift;

                // match scores
                var ionMassScore = 0.0;
                var ionAbundScore = 0.0;
                var ionSpacingScore = 0.0;

                ComputeIonScores(deviationParameters, biggestCalcIonMz, upperReferenceMz, absZ, calcCluster,
                                obsCluster, out ionMassScore, out ionAbundScore, out ionSpacingScore);
                double ionScore;
                double overallScore;
                // No RT is known here, so the overall score equals the ion score until
                // CombineIonAndRtScores adds one.
                double rtScore = double.NaN;
                CombineScores(ionMassScore, ionAbundScore, ionSpacingScore, rtScore, weightingParameters, out ionScore, out overallScore);

                // Adducts add and losses subtract their lowest-isotope mass; it is stored with the
                // shift data.
                double massShift = 0;
                if (!string.IsNullOrEmpty(ionAdducts))
                {
                    Molecule mod = Molecule.ParseComplex(ionAdducts);
                    massShift += mod.LowestIsotopeMass;
                }
                if (!string.IsNullOrEmpty(ionLosses))
                {
                    Molecule mod = Molecule.ParseComplex(ionLosses);
                    massShift -= mod.LowestIsotopeMass;
                }

                // Pack up all the scores nice and neat
                var match = new AmrtMatch();
                match.SetScaleFactor(testScale);
                match.SetOverallScore(overallScore);
                match.SetMzShiftData(signedZ, calcCluster.MzArray[0], mzShift, massShift);
                match.SetIonScores(ionMassScore, ionAbundScore, ionSpacingScore, ionScore);
                if (obsCluster != null)
                {
                    for (var i = 0; i < obsCluster.Count; i++)
                    {
                        IIonMatch im = new IonMatch();
                        im.AbundanceCalc = calcAbund[i];
                        im.MzCalc = upperAbund[i];
                        if (obsCluster[i] != null && obsCluster[i].Height >= 0d)
                        {
                            im.MzObs = obsCluster[i].CenterX;
                            im.AbundanceObs = obsCluster[i].Height;
                        }
                        match.Add(im);
                    }
                }
                return match;
            }
            catch (Exception e)
            {
                var msg = e.Message;
                throw;
            }
        }

        /// <summary>
        /// Find all the peaks close to the low end of a isotope pattern.
        /// </summary>
        /// <param name="spectrum">Spectrum to search</param>
        /// <param name="minProfileValley">valley</param>
        /// <param name="minX">m/z search region lower bound</param>
        /// <param name="maxX">m/z search region upper bound</param>
        /// <returns>All profile peaks in the specified region</returns>
        private ILwMsPeakList AllPeaksInXRegion(IMsXyData spectrum, double minProfileValley, double minX, double maxX)
        {
            ILwMsPeakList profilePeaks = null;
            if (spectrum.IsProfileData)
            {
                // Profile peak finding needs at least three points.
                if (spectrum.AbundArray.Length < 3)
                {
                    return null;
                }
                // Extremely low threshold.  Make sure all impossible isotopes are noise.
                var pf = LowThresholdTofPeakFinder((spectrum.CalA), (spectrum.CalTo), minProfileValley);
                var baseline = 0.0;
                var xIsMz = true;
                // Centroids are requested only when the spectrum is not apex-calibrated.
                var apexCentroid = !spectrum.ApexCalibration;
                var filterPeaks = pf.FindPeaksLw(spectrum.MzArray, spectrum.AbundArray, baseline, minX, maxX, apexCentroid, false, false, xIsMz);
                if (filterPeaks != null)
                {
                    profilePeaks = new LwMsPeakList();
                    foreach (var p in filterPeaks)
                    {
                        profilePeaks.Add(p);
                    }
                }
            }
            else
            {
                double[] mz = spectrum.MzArray;
                float[] ab = spectrum.AbundArray;
                int i1 = Array.BinarySearch(mz, minX);
                if (i1 < 0)
                {
                    i1 = ~i1;
                }

                if (i1 >= mz.Length)
                {
                    return null;
                }

                int i2 = Array.BinarySearch(mz, maxX);
                if (i2 < 0)
                {
                    // Any miss maps to the last index at or below maxX, making the range [i1, i2]
                    // inclusive.
                    i2 = ~i2 - 1;
                }

                if (i2 < i1)
                {
                    return null;
                }

                profilePeaks = new LwMsPeakList();
                // Centroid points are kept only at or above the fixed threshold of 10.
                // minProfileValley is not used for centroid data.
                var minProfileValleyImpl = s_LowThreshPfAbsThresh;
                for (int j = i1; j <= i2; j++)
                {
                    if (ab[j] >= minProfileValleyImpl)
                    {
                        ILwMsPeak peak = new LwMsPeak();
                        peak.CenterX = mz[j];
                        peak.Height = ab[j];
                        peak.ApexY = peak.Height;
                        peak.XIsMz = true;
                        profilePeaks.Add(peak);
                    }
                }
            }
            return profilePeaks;
        }

        /// <summary>
        /// Create a TOF peak finder with a very low abundance threshold.
        /// </summary>
        /// <param name="calA">Calibration A</param>
        /// <param name="calTo">Calibration To</param>
        /// <param name="minProfileValley"></param>
        /// <returns></returns>
        private TofPfWrap LowThresholdTofPeakFinder(double calA, double calTo, double minProfileValley)
        {
            var pfWrap = new TofPfWrap();
            var spectrumParms = new SpectrumParamWrapper();
            spectrumParms.XIsTime = false;
            // Calibration is set only when calA is known; otherwise the wrapper keeps its own
            // defaults.
            if (!double.IsNaN(calA))
            {
                spectrumParms.CalA = calA;
                spectrumParms.CalTo = calTo;
            }

            var baselineParms = new BaselineParamWrapper();
            var pkLocateParms = new PeakLocateParamWrapper();
            pkLocateParms.RequiredValley = minProfileValley;
            var pkFilterParms = new PeakFilterParamWrapper();
            // A count of 0 together with a 0% relative threshold leaves only the absolute floor of
            // 10 to limit peaks.
            pkFilterParms.MaxPeakCount = 0;
            pkFilterParms.PkHtThresholdAbs = s_LowThreshPfAbsThresh;
            pkFilterParms.PkHtThresholdPct = 0.0;
            pfWrap.SetParameters(spectrumParms, baselineParms, pkLocateParms, pkFilterParms);

            // Configure the wrapper
            var advancedParms = new AdvancedParamWrapper();
            advancedParms.EP2 = 4.0;
            advancedParms.EP4 = 15.0;
            pfWrap.SetAdvancedParameters(advancedParms);
            return pfWrap;
        }

        /// <summary>
        /// Returns an ILwProfilePeakList containing the set of adjacent peaks around peakOfInterest
        /// which appear to be part of a peak string.
        /// </summary>
        /// <param name="peakList">a profile peaklist (to avoid re-finding these) which has been filtered 
        /// to have noticeable overlap</param>
        /// <param name="peakOfInterest">The base peak of a set to retrieve</param>
        /// <returns></returns>
        private ILwMsPeakList GetIsotopeGroup(ILwMsPeakList peakList, ILwMsPeak peakOfInterest)
        {
            ILwMsPeakList retPeaks = new LwMsPeakList();
            var refPeaks = retPeaks.Peaks;
            if (peakOfInterest != null) 
            {
                int ClusterID = 0;
                if (peakOfInterest.HasValue(LwPeakAttribute.ClusterID))
                {
                    ClusterID = peakOfInterest.ClusterId;
                }
                // ClusterID 0, or no id at all, means ungrouped, and the peak is returned alone.
                if (ClusterID == 0)
                {
                    refPeaks.Add(peakOfInterest);
                }
                else
                {
                    var inputPeaks = peakList.Peaks;
                    foreach (var p in inputPeaks)
                    {
                        if (p.HasValue(LwPeakAttribute.ClusterID) && p.ClusterId == ClusterID)
                            refPeaks.Add(p);
                    }
                }
            }
            return retPeaks;
        }

        /// <summary>
        /// For averagine isotope models, split the cluster where a peak rises to more than
        /// 10 times the previous one after a string of decreasing peaks, and keep the part
        /// that contains the peak of interest.
        /// </summary>
        /// <param name="isotopeCluster"></param>
        /// <param name="peakOfInterest"></param>
        /// <param name="isotopeModel"></param>
        /// <returns></returns>
        private ILwMsPeakList RemoveUnlikelyPeakStrings(ILwMsPeakList isotopeCluster, ILwMsPeak peakOfInterest, IsotopeModel isotopeModel)
        {
            if (isotopeCluster.Count <= 0 || isotopeModel != IsotopeModel.Averagine)
            {
                return isotopeCluster;
            }
            ILwMsPeakList retPeaks = isotopeCluster;
            var refPeaks = retPeaks.Peaks;
            List<int> splitIndexes = new List<int>();

            double allowableIon = 0;
            int decreasingCount = 0;
            int lastDecreaseIndex = -1;
            allowableIon = refPeaks[0].Height;
            decreasingCount = 0;
            for (int i = 0; i < retPeaks.Count; i++)
            {
                // A following peak may rise to at most 1.75 times the last accepted height and
                // still count as part of the same declining string.
                double possibleNextIonHeight = allowableIon * 1.75;
                double currentIonHeight = refPeaks[i].Height;
                if (currentIonHeight < possibleNextIonHeight)
                {// acceptable
                    decreasingCount++;
                    allowableIon = currentIonHeight;
                    lastDecreaseIndex = i;
                }
                else
                {// > 1.75* previous ion
                 // split after the last decreasing peak if this one is much higher
                    if (decreasingCount >= 3 && currentIonHeight > allowableIon * 10 && lastDecreaseIndex >= 0)
                    {
                        splitIndexes.Add(lastDecreaseIndex);
                    }
                    decreasingCount = 1;
                    allowableIon = currentIonHeight;
                }
            }

            int currentIndex = 0;
            for (int i = 0; i < splitIndexes.Count; i++)
            {
                // GetRange takes a start and a count. The count here is splitIndexes[i] + 1
                // measured from currentIndex, which is never advanced, so every segment tried
                // starts at index 0.
                List<ILwMsPeak> output = refPeaks.GetRange(currentIndex, splitIndexes[i] + 1);
                if (output.Contains(peakOfInterest))
                {
                    // This replaces Peaks on the list that was passed in, so the caller's list is
                    // changed as well.
                    retPeaks.Peaks = output;
                    break;
                }
                // If no segment holds the peak of interest, the part after the last split is kept.
                if (i == splitIndexes.Count - 1)
                {
                    retPeaks.Peaks = retPeaks.Peaks.GetRange(splitIndexes[i] + 1, retPeaks.Count - (splitIndexes[i] + 1));
                }
            }
            return retPeaks;
        }

        private ILwMsPeakList TrimClusterToFitFormula(ILwMsPeakList obsCluster, IMsXyData calcCluster, int basePeakIdx,
            ILwMsPeak keyPeak)
        {
            var ret = obsCluster;
            var mzKeyPeak = keyPeak.CenterX;
            var peakAbund = keyPeak.Height;
            double peakCharge = 0.0; // cation
            if (keyPeak.HasValue(LwPeakAttribute.PeakChargeState))
            {
                peakCharge = keyPeak.Z;
            }
            // A missing or non-positive charge is treated as 1, so anions get the same half-Da
            // padding as singly charged cations.
            if (peakCharge <= 0.0)
            {
                peakCharge = 1; // an unkown anion is no harder to guess than a cation
            }
            var upper = calcCluster.MzArray;
            var upperAbund = calcCluster.AbundArray;
            // A negative base index returns the cluster untrimmed.
            if (basePeakIdx >= 0)
            {
                // Find the m/z range of the calculated cluster up to the base peak and
                // beyond it wherever the abundance exceeds the height tolerance.
                var peakHeightTol = 20.0 * upperAbund[basePeakIdx] / peakAbund;
                var minMz = upper[0];
                var maxMz = minMz;
                for (int i = 1; i < upper.Length; i++)
                {
                    if (upperAbund[i] > peakHeightTol || i <= basePeakIdx)
                    {
                        maxMz = upper[i];
                    }
                }
                // Pads the range by half an isotope spacing for the charge. Example: z=2 gives
                // plus or minus 0.25 m/z.
                var expansion = 0.5 / peakCharge;
                minMz -= expansion;
                maxMz += expansion;

                // If for some reason these don't frame the key peak, widen it by a mDa.
                if (minMz > mzKeyPeak)
                {
                    minMz = mzKeyPeak - 0.001;
                }
                if (maxMz < mzKeyPeak)
                {
                    maxMz = mzKeyPeak + 0.001;
                }

                ret = new LwMsPeakList();
                foreach (var p in obsCluster.Peaks)
                {
                    var mz = p.CenterX;
                    if (mz < minMz || mz > maxMz)
                    {
                        continue;
                    }
                    ret.Add(p);
                }
            }
            return ret;
        }

        private ILwMsPeakList PadWithMissingPredictedPeaks(ILwMsPeakList obsList, IMsXyData predPeaks, bool nullPlaceholders)
        {
            var predictedMz = predPeaks.MzArray;
            if (predictedMz.Length <= 1)
            {
                return obsList;
            }
            var minPredSpacing = Double.MaxValue;
            for (int i = 1, iMax = predictedMz.Length; i < iMax; i++)
            {
                var spacing = predictedMz[i] - predictedMz[i - 1];
                if (spacing < minPredSpacing)
                {
                    minPredSpacing = spacing;
                }
            }
            // Observed peaks within 40% of the smallest predicted spacing count as that predicted
            // peak. Example: a spacing of 0.5 gives a zone of plus or minus 0.2.
            var zoneWidth = Math.Abs(0.4 * minPredSpacing);

            // Determine highest observed peak
            var maxObsMz = 0.0;
            if (obsList.Count > 0)
            {
                maxObsMz = obsList[obsList.Count - 1].CenterX;
            }

            var ret = new LwMsPeakList();
            int idxIncrFromObs = 0;
            for (int i = 0, iMax = predictedMz.Length; i < iMax; i++)
            {
                var predMz = predictedMz[i];
                // Predicted peaks beyond the highest observed peak (plus the zone) are dropped
                // rather than padded. This relies on the observed list being sorted by ascending
                // m/z.
                if (predMz > maxObsMz + zoneWidth)
                {
                    break;
                }

                // Each predicted peak takes at most one observed peak. Observed peaks below its
                // zone are skipped for good.
                while (idxIncrFromObs < obsList.Count)
                {
                    var obsMz = obsList[idxIncrFromObs].CenterX;
                    if (obsMz < predMz - zoneWidth)
                    {
                        idxIncrFromObs++;
                        continue;
                    }
                    if (obsMz <= predMz + zoneWidth)
                    {
                        ret.Add(obsList[idxIncrFromObs]);
                    }
                    else
                    {
                        if (nullPlaceholders)
                        {
                            ret.Add(null);
                        }
                        else
                        {
                            var peak = new LwMsPeak();
                            peak.CenterX = predMz;
                            // A height of -1 marks a placeholder for a predicted peak that was not
                            // observed; the later steps skip heights below 0.
                            peak.Height = -1;
                            ret.Add(peak);
                        }
                    }
                    break;
                }
            }

            return ret;
        }

        private ILwMsPeakList TrimObsToCalcLength(ILwMsPeakList observedCluster, IMsXyData calcCluster)
        {
            var ret = new LwMsPeakList();
            try
            {
                var mz = calcCluster.MzArray;
                // Keeps the result no longer than the calculated pattern, so cluster index i lines
                // up with calculated index i for all later steps. Null entries become placeholders
                // with height -1.
                int j = Math.Min(observedCluster.Count, mz.Length);
                for (int i = 0; i < j; i++)
                {
                    var peak = observedCluster[i];
                    if (peak == null)
                    {
                        peak = new LwMsPeak();
                        peak.CenterX = mz[i];
                        peak.Height = -1;
                    }
                    ret.Add(peak);
                }
            }
            catch (Exception e)
            {
                var msg = e.Message;
                throw;
            }
            return ret;
        }

        private double WeightedMzShift(ILwMsPeakList obsCluster, IMsXyData calcCluster)
        {
            double ret = double.NaN;
            try
            {
                if (obsCluster == null || obsCluster.Count == 0)
                {
                    throw new ArgumentException("Observed cluster must have at least one ion");
                }

                // Calculate the average mass deviation for the point of peak intensity
                // We'll weight the m/z deviation by peak abundances to a fixed power.
                int powerSum = 1;
                double wtSum = 0.0;
                double wtMzDev = 0.0;
                double[] calMz = calcCluster.MzArray;
                for (int i = 0; i < obsCluster.Count; i++)
                {
                    ILwMsPeak p = obsCluster[i];

                    // Placeholders (height below 0) and null entries are excluded. If no real peak
                    // remains, the result stays NaN.
                    if (p == null || p.Height < 0d)
                    {
                        continue;
                    }

                    double reportedHt = p.Height;
                    // Assumes observed index i lines up with calculated index i, as the padding
                    // and trimming steps produce.
                    double dev = p.CenterX - calMz[i];
                    double weight = 1.0;
                    for (int j = 1; j <= powerSum; j++)
                    {
                        weight = weight * reportedHt;
                    }
                    wtMzDev = wtMzDev + (weight * dev);
                    wtSum = wtSum + weight;
                }
                if (wtSum > 0.0)
                {
                    ret = wtMzDev / wtSum;
                }
            }
            catch (Exception e)
            {
                var msg = e.Message;
                throw;
            }
            return ret;
        }

        private static void ComputeIonScores(IExpectedDeviationParameters deviationParms, double calcMz,
            double obsMz, int absZ, IMsXyData calcCluster, ILwMsPeakList obsCluster,
            out double massScore, out double abundScore, out double spacingScore)
        {
            // initialize return values
            massScore = 0f;
            abundScore = 0f;
            spacingScore = 0f;

            if (obsCluster == null || obsCluster.Count == 0)
            {
                return;
            }

            massScore = CalculateMassScore(obsMz, calcMz, deviationParms);

            double[] obsTol = new double[2];
            obsTol[0] = deviationParms.MzDeviationMDa / 1000.0;
            obsTol[1] = deviationParms.MzDeviationPpm / 1000000.0;
            var obsAbundTol = (float)(deviationParms.AbundanceDeviationPct / 100.0);
            double tempoTol0 = obsTol[0];
            double tempoTol1 = obsTol[1];
            // Mass tolerances are divided by the converter factor before being used as spacing
            // tolerances. The same conversion is made in BestClusterMatchingAPattern.
            tempoTol0 = tempoTol0 / MassErrorToSpacingErroConvertor.Factor;
            tempoTol1 = tempoTol1 / MassErrorToSpacingErroConvertor.Factor;
            obsTol[0] = tempoTol0;
            obsTol[1] = tempoTol1;
            const bool minThreshWithCalcCharge = false;
            const bool abundanceWeightedSpacing = false;
            const int minIonsOverlap = 1;
            var matcher = new IsotopeMatcher(obsTol, obsAbundTol, minThreshWithCalcCharge, abundanceWeightedSpacing, minIonsOverlap);

            float massMatch = 0;
            float spacingMatch = 0;
            var targetCharge = (byte)absZ;
            if (calcCluster != null && calcCluster.MzArray.Length > 0)
            {
                int numPeaks = 0;
                var peakCount = obsCluster.Count;
                for (int i = 0; i < peakCount; i++)
                {
                    if (obsCluster[i] != null && obsCluster[i].Height >= 0d)
                    {
                        numPeaks++;
                    }
                }
                // With fewer than two real peaks, the abundance and spacing scores stay 0 while
                // the mass score is kept.
                if (numPeaks < 2)  // formerly didn't require more than 1 ion
                {
                    massMatch = 0;
                    spacingScore = 0;
                    return;
                }

                // Assemble arrays
                try
                {
                    var iMax = calcCluster.MzArray.Length;
                    // The first assignment is immediately overwritten. The synthetic list is one
                    // peak longer than the observed cluster, limited by the calculated length.
                    iMax = obsCluster.Count + 1;
                    if (calcCluster.MzArray.Length < iMax)
                    {
                        iMax = calcCluster.MzArray.Length;
                    }

                    var synPeaks = new List<SpectralPeak>();
                    for (int i = 0; i < iMax; i++)
                    {
                        var peak = new SpectralPeak(calcCluster.MzArray[i], calcCluster.AbundArray[i]);
                        synPeaks.Add(peak);
                    }

                    var obsPeaks = new List<SpectralPeak>();
                    int j = obsCluster.Count;
                    for (int i = 0; i < j; i++)
                    {
                        var peak = obsCluster[i];
                        if (peak != null && peak.Height >= 0)
                        {
                            obsPeaks.Add(new SpectralPeak(peak.CenterX, (float)peak.Height));
                        }
                    }
                    matcher.CalculateMatchingScore(synPeaks, obsPeaks, targetCharge, out massMatch, out spacingMatch);
                }
                catch (Exception e)
                {
                    var msg = e.Message;
                    throw;
                }
            }
            // The matcher's match value is reported as the abundance score on a 0-100 scale.
            abundScore = 100.0 * massMatch;
            spacingScore = 100.0 * spacingMatch;
        }

        /// <summary>
        /// Calculate the mass score of the measured m/z from the reference m/z and a mass tolerance factor
        /// </summary>
        /// <param name="measuredMz">peak </param>
        /// <param name="refMz">reference peak </param>
        /// <param name="deviations"> mass error bounds </param>
        /// <returns> mass score to match the m/z versus the reference within expeceted tolerance</returns>
        public static double CalculateMassScore(double measuredMz, double refMz, IExpectedDeviationParameters deviations)
        {
            // The allowed deviation is the sum of the absolute and relative parts, not the larger
            // of the two.
            double fracMda = deviations.MzDeviationMDa / 1000;
            double fracPpm = refMz * deviations.MzDeviationPpm / 1000000;
            double allowedDev = fracMda + fracPpm;

            double obsDev = measuredMz - refMz;

            // Gaussian falloff: score is 100 at zero deviation and 100/e (about 36.8) when the
            // deviation equals the allowed tolerance. Example: refMz 500, 2 mDa + 5 ppm gives
            // allowedDev 0.0045; an obsDev of 0.0045 scores about 36.8. If both deviations are
            // zero the division yields NaN (or 0/0), so callers must supply a nonzero tolerance.
            return 100.0 * Math.Exp(-1.0 * (obsDev * obsDev) / (allowedDev * allowedDev));
        }

        private double CalculateRtScore(double observedRt, double expectedRt, double rtStdDev)
        {
            // NaN expected RT means no RT to score and yields NaN, which CombineScores skips. A
            // known expected RT with a NaN observed RT yields 0, which does count against the
            // match.
            var rt = double.NaN;
            if (!double.IsNaN(expectedRt))
            {
                rt = 0.0;
                if (!double.IsNaN(observedRt))
                {
                    var rtDev = observedRt - expectedRt;
                    //100 * e^(-1 * (sqr(RTDev)) / sqr(StdDevRT))
                    rt = 100.0 * (Math.Exp(-1.0 * (rtDev * rtDev) / (rtStdDev * rtStdDev)));
                }
            }
            return rt;
        }

        /// <summary>
        /// Combine the components of a score weighted by user-provided weights.
        /// </summary>
        /// <param name="massScore">0-100</param>
        /// <param name="abundScore">0-100</param>
        /// <param name="spacingScore">0-100</param>
        /// <param name="rtScore">0-100 or NaN</param>
        /// <param name="wtParams">weighting factors</param>
        /// <param name="ionScore">Combined, weighted ion score from the first three input params</param>
        /// <param name="overallScore">Combined weighed ion+rt score</param>
        private static void CombineScores(double massScore, double abundScore, double spacingScore, double rtScore,
                    IScoreWeightingParameters wtParams, out double ionScore, out double overallScore)
        {
            // normalize the weighting factors relative to to one another but don't 
            // over-write the calling program's user preferences.
            // We assume there's no need to make all factors sum to 1 or 100. 
            double massWt = wtParams.MassScoreWeight;
            double abundWt = wtParams.IonAbundanceScoreWeight;
            double spacingWt = wtParams.IonSpacingScoreWeight;
            double weightSum = massWt + abundWt + spacingWt;

            // Combine the  ion scores for use in whatever downstream applications need them
            double wtdIonScore = 0.0;
            wtdIonScore = wtdIonScore + (massWt * massScore);
            wtdIonScore = wtdIonScore + (abundWt * abundScore);
            wtdIonScore = wtdIonScore + (spacingWt * spacingScore);
            // Weights need not sum to 1; dividing by their sum normalizes them. Example: weights
            // 100, 60, 50 with scores 90, 80, 70 give (9000+4800+3500)/210, about 82.4.
            ionScore = wtdIonScore / weightSum;

            // if applicable, Combine those with the RtScore.
            if (!Double.IsNaN(rtScore))
            {
                // The RT weight joins the denominator only when an RT score is present, so a
                // missing RT never pulls the overall score down.
                double rtWt = wtParams.RtScoreWeight;
                weightSum = weightSum + rtWt;
                wtdIonScore = wtdIonScore + (rtWt * rtScore);
            }
            // Calculate a total score
            overallScore = wtdIonScore / weightSum;
        }

        private void ValidateInputs(IMsXyData obsSpectrum, IMsXyData calcSpectrum)
        {
            if (obsSpectrum == null || calcSpectrum == null)
            {
                throw new ArgumentNullException();
            }

            if (calcSpectrum.IsProfileData)
            {
                throw new ArgumentException("Calculated spectrum must not be profile");
            }

            if (obsSpectrum.MzArray == null || obsSpectrum.MzArray.Length == 0 || obsSpectrum.AbundArray == null
                || obsSpectrum.AbundArray.Length == 0)
            {
                throw new ArgumentException("Observed spectrum is empty");
            }

            if (obsSpectrum.MzArray.Length != obsSpectrum.AbundArray.Length)
            {
                throw new ArgumentException("Observed spectrum has unequal length arrays");
            }

            if (calcSpectrum.MzArray == null || calcSpectrum.MzArray.Length == 0 || calcSpectrum.AbundArray == null
                || calcSpectrum.AbundArray.Length == 0)
            {
                throw new ArgumentException("Calculated spectrum is empty");
            }

            if (calcSpectrum.MzArray.Length != calcSpectrum.AbundArray.Length)
            {
                throw new ArgumentException("Calculated spectrum has unequal length arrays");
            }
        }

        private ILwMsPeakList FilterAndGroupForIsotopes(ILwMsPeakList pkList, ref ILwMsPeak basePeak, IMsXyData isoPattern,
            int absZ, IIonGroupingParameters groupParms)
        {
            double otherPkThresh = OtherPeakThreshold(basePeak, isoPattern);
            double mzLo = isoPattern.MinMz - s_LowMzSearchRangePad;
            double mzHi = isoPattern.MaxMz + s_HighMzSearchRangePad;
            ILwMsPeakList filteredPeaks = new LwMsPeakList();

            // Keep the peaks inside the padded isotope pattern range
            // whose height reaches the threshold for non-key peaks.
            for (int i = pkList.Count - 1; i >= 0; i--)
            {
                ILwMsPeak p = pkList[i];
                if (p.CenterX < mzLo || p.CenterX > mzHi || p.Height < otherPkThresh)
                {
                    continue;
                }
                filteredPeaks.Add(pkList[i]);
            }

            // Reduce the charge state to its odd part for the charge assignment.
            int testZ = absZ;
            // Halves the charge while it is even, so only the odd factor remains. Example: z=4
            // becomes 1, z=6 becomes 3, and z=1 or 3 stays as is. A zero charge would loop forever
            // here, because 0 % 2 is always 0.
            while (testZ % 2 == 0)
            {
                testZ = testZ / 2;
            }

            var grouper = new LwIsotopeGrouper();
            grouper.SetParameters(groupParms);
            // Charge assignment gets both the reduced odd charge and the full charge.
            filteredPeaks = grouper.AssignChargeStates(filteredPeaks, testZ, absZ);

            // The basePeak we passed needn't even be the base peak 
            var potentialKeyPeak = filteredPeaks.ClosestPeak(basePeak.CenterX);
            if (potentialKeyPeak == null)
            {
                potentialKeyPeak = basePeak;
            }
            // Keeps only the peaks that share the key peak's ClusterID; a key peak without a
            // cluster id comes back alone.
            filteredPeaks = GetIsotopeGroup(filteredPeaks, potentialKeyPeak);
            // basePeak is replaced by the closest peak in the reduced group, so the caller's
            // reference changes through the ref parameter. This assumes the group is not empty.
            basePeak = filteredPeaks.ClosestPeak(basePeak.CenterX);
            if (!basePeak.HasValue(LwPeakAttribute.PeakChargeState))
            {
                // A peak the grouper left without a charge takes the requested charge, so the
                // caller's z check can compare against it.
                basePeak.Z = (short)(absZ);
            }

            return filteredPeaks;
        }

        private ILwMsPeakList FilterByIsotopePattern(ILwMsPeakList obsPeaks, IMsXyData expIsoPattern, int absZ, IIonGroupingParameters groupParms)
        {
            var ret = new LwMsPeakList();
            if (obsPeaks.Count == 0 || !expIsoPattern.MzArray.Any())
            {
                return ret;
            }

            var sortedCalcIons = expIsoPattern.MzArray.Zip(expIsoPattern.AbundArray, (x, y) => new { mz = x, abund = y })
                .OrderByDescending(p => p.abund);
            // Find peaks matching the isotopic clusters in the right order
            var mzTol = new FunctionLinear(new[] { groupParms.MzSpacingToleranceMDa / 1000.0, groupParms.MzSpacingTolerancePpm / 1000000.0 });
            foreach (var peak in sortedCalcIons)
            {
                var obsPeak = obsPeaks.ClosestPeak(peak.mz);
                // Tolerance grows linearly with m/z: the mDa part plus the ppm part times m/z. A
                // null closest peak, which an empty list cannot produce here, would throw.
                if (Math.Abs(peak.mz - obsPeak.CenterX) > mzTol.Y(peak.mz))
                {
                    continue;
                }
                if (!obsPeak.HasValue(LwPeakAttribute.PeakChargeState))
                {
                    obsPeak.Z = (short)(absZ);
                }
                ret.Add(obsPeak);
            }

            // Matches are collected in descending calculated abundance, so they are sorted back to
            // ascending m/z. The same observed peak can be added twice.
            ret.Sort(LwPeakAttribute.MZ, SortDirection.Ascending);
            return ret;
        }

        private double OtherPeakThreshold(ILwMsPeak keyPeak, IMsXyData isoPattern)
        {
            if (isoPattern.AbundArray == null || isoPattern.AbundArray.Length == 0)
            {
                throw new ArgumentException("empty isotope pattern");
            }

            var minAbundance = float.MaxValue;
            var maxAbundance = float.MinValue;
            foreach (var ab in isoPattern.AbundArray)
            {
                if (ab < minAbundance)
                {
                    minAbundance = ab;
                }
                if (ab > maxAbundance)
                {
                    maxAbundance = ab;
                }
            }
            // Normalizes the smallest calculated abundance to the tallest one, then clamps it to
            // [0.0005, 0.01]. Example: abundances 100 and 0.3 give 0.003.
            minAbundance = minAbundance / maxAbundance;
            maxAbundance = 1.0f;

            if (minAbundance > 0.01)
            {
                minAbundance = 0.01f;
            }
            else if (minAbundance < 0.0005)
            {
                minAbundance = 0.0005f;
            }
            // The threshold scales with the key peak height, has a floor of 20 counts, and is
            // capped just under the key peak. Example: 0.003 * 50000 gives 150; a key peak of 15
            // gives a floor of 20, which exceeds 15, so the threshold becomes 14.25.
            double ret = minAbundance * keyPeak.Height;
            if (ret < 20)
            {
                ret = 20;
            }
            // Capping at 95% keeps the key peak itself above the threshold, so the filter cannot
            // remove it.
            if (ret > keyPeak.Height)
            {
                ret = 0.95 * keyPeak.Height;
            }

            return ret;
        }

        #endregion
    }
}
