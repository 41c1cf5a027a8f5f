using System;
using System.Collections.Generic;
using CommonAlgorithms;
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis.Chromatography;
using Mfe;

namespace BasicTypes
{
    /// <summary>
    /// Extract precursor isotope clusters from MS/MS scans
    /// </summary>
    public class PrecursorIsotopeClusterExtractor
    {
        private CommonAlgorithms.IsotopeGrouper1 m_grouper;

        /// <summary>
        /// The same coefficients are used for both arguments of MZError. The grouper is then built
        /// with the constants 30 and -1.
        /// </summary>
        public PrecursorIsotopeClusterExtractor(Double[] precursorMassCoefficients, Mfe.IsotopeCharacter character)
        {
            ChromMetadata.MZError mzerror = new ChromMetadata.MZError(precursorMassCoefficients, precursorMassCoefficients);
            m_grouper = new CommonAlgorithms.IsotopeGrouper1(mzerror, character, 30, -1f);

        }

        /// <summary>
        /// Returns null when rawPeaks is null. If no cluster matches the precursor,
        /// null is returned as well.
        /// </summary>
        public IList<SpectralPeak> GetIsotopePeaks(double precursorMZ, int precursorZ, IList<SpectralPeak> rawPeaks)
        {
            if(rawPeaks==null)
                return null;

            // extract isotope cluster
            IsotopeCluster precursorCluster = GetPrecursorCluster(precursorMZ, precursorZ, rawPeaks, m_grouper);
            if (precursorCluster == null)
                return null;
            PeakList peaks = precursorCluster.Peaks;
            int length = precursorCluster.Length;
            SpectralPeak[] isotopePeaks = new SpectralPeak[length];
            for (int i = 0; i < length; i++)
            {
                double mz = peaks[i].Location;
                float intensity = (float)peaks[i].Intensity;
                isotopePeaks[i] = new SpectralPeak(mz, intensity);
            }
            return isotopePeaks;
        }

        /// <summary>
        /// Get the precursor isotope cluster (peaks within a window)
        /// </summary>
        /// <param name="mz">Precursor M/Z</param>
        /// <param name="z">Precursor charge</param>
        /// <param name="peaks">The line spectrum peaks</param>
        /// <param name="grouper">The isotope grouper</param>
        private static IsotopeCluster GetPrecursorCluster(double mz, int z, IList<SpectralPeak> peaks, CommonAlgorithms.IsotopeGrouper1 grouper)
        {
            //extracting range
            double lowestMZ = mz - 0.05;
            double highestMZ = mz + 10.0;


            PeakList rawPeaks = new PeakList();
            foreach (SpectralPeak peak in peaks)
            {
                double x = peak.CentroidMZ;
                if (x >= lowestMZ && x <= highestMZ)
                    rawPeaks.Add(new Peak2D(x, x, peak.Height, 0));
            }


            // Peaks are sorted by location before grouping, since the grouper receives them in
            // that order.
            rawPeaks.Sort(PeakList.SortingType.ByLocation);

            //extract isotope clusters
            IList<IsotopeCluster> full;
            // A charge of 0 lets the grouper find the charge itself. Otherwise the absolute charge
            // is passed, so negative charges work too.
            if (z == 0)
                full = grouper.Run(rawPeaks);
            else
                full = grouper.Run(rawPeaks, (byte)Math.Abs(z));

            // Find the cluster whose lowest isotope lies at the precursor mz,
            // preferring the one with the tallest first peak; null if none.
            lowestMZ = mz - 0.05;
            highestMZ = mz + 0.05;
            float hgt = 0;
            float ht;
            IsotopeCluster rslt = null;
            foreach (IsotopeCluster ic in full)
            {
                // The bounds are strict. A cluster needs a first peak taller than 0 to be chosen,
                // so all-zero clusters are never picked.
                if (ic.LowestIsotopeMZ > lowestMZ && ic.LowestIsotopeMZ < highestMZ)
                {
                    ht = ic.Peaks[0].Height;
                    if (ht > hgt)
                    {
                        rslt = ic;
                        hgt = ht;
                    }
                }
            }
            return rslt;
        }
    }

}
