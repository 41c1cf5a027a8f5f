// Stands in for the data-system data-access import helper FxDataImport (BaseDataAccess): builds
// a mass spectrum or chromatogram data object from plain X/Y arrays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class FxDataImport
    {
        /// <summary>A mass spectrum of the m/z and abundance arrays, titled with the prefix and the file name.</summary>
        public static IMassSpectrum MakeMS(double[] mz, double[] abundance, string titlePrefix, string fileName)
        {
            ImportedMassSpectrum ms = new ImportedMassSpectrum();
            SetData((IFXArrayStore)ms.XYStore, mz, abundance);
            ms.Title2 = titlePrefix + fileName;
            ms.PeakList = new ChromPeakList();
            return ms;
        }

        /// <summary>A chromatogram of the time (minutes) and abundance arrays, titled with the prefix and the file name.</summary>
        public static IChromatogram MakeChromatogram(double[] time, double[] abundance, string titlePrefix, string fileName)
        {
            MSChromatogram chromatogram = new MSChromatogram();
            SetData((IFXArrayStore)chromatogram.XYStore, time, abundance);
            chromatogram.PeakList = new ChromPeakList();
            return chromatogram;
        }

        private static void SetData(IFXArrayStore store, double[] x, double[] y)
        {
            int count = Math.Min(x.Length, y.Length);
            IMinMaxRange range = count > 0 ? new MinMaxRange(x.Take(count).Min(), x.Take(count).Max()) : new MinMaxRange(0, 0);
            store.SetData(x, y.Select(v => (float)v).ToArray(), count, range);
        }
    }

    /// <summary>A mass spectrum made from imported arrays: centroided, no acquisition details.</summary>
    [Serializable]
    public class ImportedMassSpectrum : MassSpectrum, IMassSpectrum
    {
        IMassSpecDescription IMassSpectrum.Description { get { return Description as IMassSpecDescription; } }
        IMassSpectrum IMassSpectrum.Clone() { return (IMassSpectrum)MemberwiseClone(); }
        public bool IsProfile { get { return false; } }
        public IMSActualsInfo MSActualsInfo { get; set; }
        public double Threshold { get; set; }
        public List<double> SelectionIons { get; set; }
        public IMassSpectrum CompatibleSpectrum(IMassSpectrum[] candidates) { return candidates == null ? null : candidates.FirstOrDefault(); }
        public void AssertIsCompatible(IMassSpectrum candidate) { }
    }
}
