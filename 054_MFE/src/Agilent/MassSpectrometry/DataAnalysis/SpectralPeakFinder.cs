/*
 * Wraps an Mfe.FinderEngine so that a spectrum given as parallel m/z and intensity arrays can be
 * peak-picked. The constructor chooses the picker from the requested algorithm and builds the
 * engine once. FindPeaks converts the intensities to float, builds an array-backed index-to-m/z
 * mapper, runs the engine and copies each result into a Peak struct. PeekSmoothedData hands back
 * the engine's smoothed data array.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class SpectralPeakFinder
    {
        #region members
        private IFunction m_peakWidthInMZ;

        private Mfe.FinderEngine m_engine;
        #endregion

        public struct Peak
        {
            public float Height;
            public double MZ;
            public float Width;
            public Peak(double mz, float height, float width)
            {
                Height = height;
                MZ = mz;
                Width = width;
            }
        }

        public SpectralPeakFinder(SpectralPeakFinderParameters userParameters, IFunction peakWidthInMZ)
        {
            m_peakWidthInMZ = peakWidthInMZ;
            // If Algorithm matches neither case, picker stays null and the engine is built with a
            // null picker.
            Mfe.ISpectralPeakPicker picker = null;
            switch (userParameters.Algorithm)
            {
                case PeakFinderAlgorithmName.PeakExtractor:
                    picker = new Mfe.PeakExtractor();
                    break;
                case PeakFinderAlgorithmName.TofPF:
                    picker = new Mfe.TofPF();
                    break;
            }
            m_engine = new Mfe.FinderEngine(userParameters, picker);
        }

        public IList<Peak> FindPeaks(double[] mzValues, double[] intensities, float fullSaturatonLevel)
        {
            // Only the intensities length sizes the float copy; the m/z array is indexed by the
            // mapper, so both arrays should line up sample for sample.
            int n = intensities.Length;
            int len = mzValues.Length;
            float[] intensites = new float[n];
            for (int i = 0; i < n; i++)
            {
                intensites[i] = (float)intensities[i];
            }
            // The mapper interpolates m/z at fractional sample indexes from mzValues and derives
            // peak widths in samples from m_peakWidthInMZ.
            Mfe.ITimeMzMapper timeMZMapper = new Mfe.XYArrayTimeMZMapper(mzValues, m_peakWidthInMZ);
            IList<global::PeakAdapter> peakAdapters = m_engine.FindPeaks(intensites, timeMZMapper, fullSaturatonLevel);
            int count = peakAdapters.Count;
            List<Peak> ret = new List<Peak>(count);
            foreach (global::PeakAdapter pa in peakAdapters)
            {
                // CenterX goes into MZ unchanged, while height and width are narrowed from double
                // to float.
                Peak pk = new Peak(pa.CenterX, (float)pa.Height, (float)pa.Width);
                ret.Add(pk);
            }
            return ret;
        }

        public float[] PeekSmoothedData()
        {
            return m_engine.PeekSmoothedData();
        }
    }
}
