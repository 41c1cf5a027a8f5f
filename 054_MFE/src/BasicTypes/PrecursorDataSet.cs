/*
 * Holds one precursor's m/z, charge, charge carrier and isolation window, together with its
 * isotope line spectrum and any number of product line spectra keyed by collision energy. The
 * precursor spectrum is set internally through SetPrecursorSpectrum. Product spectra are added one
 * per collision energy, and each energy is turned into an integer key in thousandths so that
 * lookups with the same float value find the same entry.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;

namespace BasicTypes
{
    public class PrecursorDataSet : IPrecursorDataSet
    {
        public PrecursorDataSet(double mzOfInterest, int precursorZ, string precursorChargeCarrier, IsolationWindow isolationWindow)
        {
            m_mzOfInterest = mzOfInterest;
            // The charge is narrowed to short for storage and widened back to int by PrecursorZ.
            m_precursorZ = (short)precursorZ;
            m_precursorChargeCarrier = precursorChargeCarrier;
            m_isolationWindow = isolationWindow;
        }

        internal void SetPrecursorSpectrum(IList<SpectralPeak> peaks, RangeDouble timeRange, float fullSaturation)
        {
            m_precursorLineSpectrum = new Spectrum(peaks, timeRange, fullSaturation);
        }

        public IList<SpectralPeak> PrecursorIsotopePeaks
        {
            // Spectrum is a struct, so until SetPrecursorSpectrum runs this reads a default value
            // whose Peaks is null.
            get { return m_precursorLineSpectrum.Peaks; }
        }

        public float PrecursorFullSaturation
        {
            get { return m_precursorLineSpectrum.FullSaturation; }
        }


        public void AddProductLineSpectrum(float collisionEnergy, IList<SpectralPeak> spectrum, RangeDouble timeRange, float fullSaturation)
        {
            //Using uint and multiply by 1000 so that the collision energy, which
            //  is in floating point, can be used as an exact dictionary key.
            uint ce = (uint)(collisionEnergy * 1000 + 0.5f);
            // For example, 20.5 gives 20500.5, which truncates to key 20500; energies within half
            // a thousandth round to the same key, and adding a second spectrum at an existing key
            // makes Dictionary.Add throw ArgumentException.
            m_productLineSpectra.Add(ce, new Spectrum(spectrum, timeRange, fullSaturation));
        }

        public string PrecursorChargeCarrier
        {
            get { return m_precursorChargeCarrier; }
        }

        public int PrecursorZ
        {
            get { return m_precursorZ; }
        }

        public IsolationWindow IsolationWindow
        {
            get { return m_isolationWindow; }
        }

        public ICollection<float> GetCollisionEnergies()
        {
            int nkeys = m_productLineSpectra.Count;
            float[] ce = new float[nkeys];
            int indxce = 0;

            foreach (uint val in m_productLineSpectra.Keys)
                ce[indxce++] = ((float)val) / 1000f;
            return ce;
        }

        public IList<SpectralPeak> GetProductSpectrum(float collisionEnergy)
        {
            // Uses the same rounding as AddProductLineSpectrum; an energy with no stored spectrum
            // makes the dictionary indexer throw KeyNotFoundException.
            uint ce = (uint)(collisionEnergy * 1000 + 0.5f);
            return m_productLineSpectra[ce].Peaks;
        }
        public float GetProductSpectraFullSaturation(float collisionEnergy)
        {
            uint ce = (uint)(collisionEnergy * 1000 + 0.5f);
            return m_productLineSpectra[ce].FullSaturation;
        }
        public double PrecursorMz
        {
            get { return m_mzOfInterest; }
        }

        private double m_mzOfInterest;
        private short m_precursorZ;
        private string m_precursorChargeCarrier;
        private IsolationWindow m_isolationWindow;
        private Spectrum m_precursorLineSpectrum;

        private Dictionary<uint, Spectrum> m_productLineSpectra = new Dictionary<uint, Spectrum>();

        private struct Spectrum
        {
            public IList<SpectralPeak> Peaks;
            public RangeDouble TimeRange;
            public float FullSaturation;
            public Spectrum(IList<SpectralPeak> peaks, RangeDouble timeRange, float fullSaturation)
            {
                Peaks = peaks;
                TimeRange = timeRange;
                FullSaturation = fullSaturation;
            }
        }
    }
}
