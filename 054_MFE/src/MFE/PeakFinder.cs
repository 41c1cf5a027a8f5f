/*
 * Runs a FinderEngine over one MSProfile and turns the detected peaks into a PeakList of Peak2D
 * entries. The constructor chooses the picker; a TofPF request falls back to PeakExtractor when
 * the m/z peak width at 300 exceeds 0.15. FindPeaks chooses a time-to-m/z mapper depending on
 * whether the profile has a calibration, and keeps the profile so the Peek and Peak methods can
 * wrap the engine's intermediate arrays as clones of it. Those methods therefore require a prior
 * FindPeaks call.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;

using BasicTypes;

namespace Mfe
{
    public class PeakFinder
    {
        /// <summary>
        /// Peaks whose m/z lies within ±15 are skipped, as in PackPeaks of PeakFinderParallelizer.
        /// </summary>
        public static readonly double NoninterestingMZ = 15;

        #region members
        private IFunction m_peakWidthInMZ;

        private FinderEngine m_engine;

        private float m_tofDataTimeInterval;

        private MSProfile m_rawSpectrum;
        #endregion

        public PeakFinder(SpectralPeakFinderParameters userParameters, IFunction peakWidthInMZ, float tofDataTimeInterval)
        {
            ISpectralPeakPicker picker = null;
            switch (userParameters.Algorithm)
            {
                case PeakFinderAlgorithmName.PeakExtractor:
                    picker = new PeakExtractor();
                    break;
                case PeakFinderAlgorithmName.TofPF:
                    // For example, a width function giving 0.2 at m/z 300 selects PeakExtractor
                    // even though TofPF was requested.
                    if (peakWidthInMZ.Y(300) > 0.15f)
                    {
                        picker = new PeakExtractor();
                    }
                    else
                    {
                        picker = new TofPF();
                    }
                    break;
            }
            m_engine = new FinderEngine(userParameters, picker);
            m_tofDataTimeInterval = tofDataTimeInterval;
            m_peakWidthInMZ = peakWidthInMZ;
        }

        public PeakList FindPeaks(MSProfile raw)
        {
            DateTime start = DateTime.Now;
            m_rawSpectrum = raw;
            ITimeMzMapper timeMZMapper = null;
            // Without a calibration, m/z is derived from a constant time interval starting at the
            // profile's X0.
            if (raw.Calib == null)
            {
                timeMZMapper = new ConstantMzIntervalMapper(m_tofDataTimeInterval, raw.X0, m_peakWidthInMZ);
            }
            else
            {
                timeMZMapper = new CalibTimeMZMapper(raw.Calib, m_tofDataTimeInterval, raw.X0, m_peakWidthInMZ);
            }
            IList<PeakAdapter> peaks = m_engine.FindPeaks(raw.DataArray, timeMZMapper, raw.FullSaturationLevel);
            PeakList pkList = new PeakList();
            foreach (PeakAdapter p in peaks)
            {
                Peak.Tag tag = Peak.Tag.Normal;
                // Suspect values 0 to 3 map directly onto the Peak.Tag byte values; any other
                // value throws.
                switch (p.Suspect)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        tag = (Peak.Tag)(byte)p.Suspect;
                        break;
                    default:
                        throw new Exception ();
                }
                Peak2D pk = new Peak2D(p.CenterX, p.CenterX, (float)p.Height, tag);
                pkList.Add(pk);
            }
            TimeSpan span = DateTime.Now - start;
            return pkList;
        }

        /// <summary>
        /// Each of these wraps one engine buffer in a clone of the last profile passed to
        /// FindPeaks.
        /// </summary>
        public MSProfile PeekBaseline()
        {
            return m_rawSpectrum.Clone(m_engine.PeekBaseline());
        }

        public MSProfile PeekBaselineRemovedData()
        {
            return m_rawSpectrum.Clone(m_engine.PeekBaselineRemovedData());
        }

        public MSProfile PeekSmoothedData()
        {
            return m_rawSpectrum.Clone(m_engine.PeekSmoothedData());
        }

        public MSProfile PeakIntensityThresholdLevel()
        {
            return m_rawSpectrum.Clone(m_engine.PeakIntensityThresholdLevel());
        }

        public MSProfile PeakFullyProcessedData()
        {
            return m_rawSpectrum.Clone(m_engine.PeakFullyProcessedData());
        }
    }
}
