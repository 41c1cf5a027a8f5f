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
        /// Reads every MS scan of the open .D; with a destination file, appends each scan's measured
        /// ions (the zero points the reader adds between peaks left out) at its acquisition time.
        /// </summary>
        private void GetMSSpectra(MSDChemDataMSFile dataMSFile)
        {
            msSpectra = ((DataAccess)dataAccess).ReadSpectrum(SpecType.Mass, (int[])null);
            if (dataMSFile == null || msSpectra == null)
                return;
            foreach (ISpectrum spectrum in msSpectra)
            {
                IXYStore store = spectrum.XYStore;
                int count = store.Limits.Count;
                List<double> mz = new List<double>(count);
                List<double> abundance = new List<double>(count);
                for (int i = 0; i < count; i++)
                {
                    double x, y;
                    store.GetPoint(i, out x, out y);
                    if (y == 0.0)
                        continue;
                    mz.Add(x);
                    abundance.Add(y);
                }
                IRange time = spectrum.Description.OverallAcqTimeRange;
                dataMSFile.AppendSpectrum(mz.ToArray(), abundance.ToArray(), time != null ? time.Start : 0.0);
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
