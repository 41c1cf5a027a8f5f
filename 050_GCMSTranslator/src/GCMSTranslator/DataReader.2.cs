namespace GCMSTranslator
{
    using System;
    using System.Collections.Generic;
    using Agilent.MassSpectrometry.DataAnalysis;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
    using Agilent.MassSpectrometry.MSDChem;

    public partial class DataReader
    {
        private ISpectrum[] msSpectra;
        private System.Data.DataTable nonMSSignals;
        private System.Data.DataTable nonMSSpectra;

        /// <summary>
        /// Reads every MS scan of the open .D; with a destination file, appends each scan to it at
        /// its acquisition time.
        /// </summary>
        private void GetMSSpectra(MSDChemDataMSFile dataMSFile)
        {
            msSpectra = ((QuantDataAccess)dataAccess).ReadSpectrum(SpecType.Mass, (int[])null);
            if (dataMSFile == null || msSpectra == null)
                return;
            foreach (ISpectrum spectrum in msSpectra)
            {
                IXYStore store = spectrum.XYStore;
                int count = store.Limits.Count;
                double[] mz = new double[count];
                double[] abundance = new double[count];
                for (int i = 0; i < count; i++)
                    store.GetPoint(i, out mz[i], out abundance[i]);
                RangeCollection times = spectrum.Description.AcqTimeRanges;
                double retentionTime = (times != null && times.Count > 0) ? ((IRange)times[0]).Start : 0.0;
                dataMSFile.AppendSpectrum(mz, abundance, retentionTime);
            }
        }

        /// <summary>Reads the table of non-MS signals (chromatograms) of the open .D.</summary>
        private void GetNonMSSignals()
        {
            nonMSSignals = ((QuantDataAccess)dataAccess).FileInformation.GetDeviceTable(StoredDataType.AllNonMS);
        }

        /// <summary>Reads the table of non-MS (UV) spectra of the open .D.</summary>
        private void GetNonMSSpectra()
        {
            nonMSSpectra = ((QuantDataAccess)dataAccess).FileInformation.GetDeviceTable(StoredDataType.Spectra);
        }
    }
}
