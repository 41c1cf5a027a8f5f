using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO;

namespace GCMSTranslator
{
    /// <summary>
    /// This class represents the contents of a target compound list.
    /// A target compound list is an export format of the Target Compound List
    /// which has been integrated into MassHunter Quant software.
    /// It defines what compounds the Quant software is supposed to look for in the
    /// sample data file and some additional information.
    /// </summary>
    class CompoundExchangeFormatFile
    {
        /// <summary>
        /// A qualifier ion: its m/z and its response relative to the target ion (percent).
        /// </summary>
        internal class Qualifier
        {
            internal Qualifier(double massToCharge, double relativeResponse)
            {
                this.massToCharge = massToCharge;
                this.relativeResponse = relativeResponse;
            }
            internal double MassToCharge
            {
                get { return this.massToCharge; }
            }
            internal double RelativeResponse
            {
                get { return this.relativeResponse; }
            }
            private double massToCharge = 1;
            private double relativeResponse = 1;
        }

        internal class Compound
        {
            /// <summary>The target ion is the base peak of the compound's spectrum; its other peaks are qualifiers.</summary>
            internal Compound(ICefCompound cefCompound)
            {
                this.name = cefCompound.Name;
                this.targetRetentionTimeInMinutes = cefCompound.RetentionTimeInMinutes;
                ICefSpectrum spectrum = cefCompound.GetSpectrum();
                if (spectrum == null || spectrum.Peaks == null || spectrum.Peaks.Count == 0)
                    return;
                ICefPeak basePeak = spectrum.Peaks[0];
                foreach (ICefPeak peak in spectrum.Peaks)
                    if (peak.Intensity > basePeak.Intensity)
                        basePeak = peak;
                this.targetSignalMassToCharge = basePeak.MZ;
                foreach (ICefPeak peak in spectrum.Peaks)
                    if (peak != basePeak && basePeak.Intensity > 0)
                        this.qualifiers.Add(new Qualifier(peak.MZ, 100.0 * peak.Intensity / basePeak.Intensity));
            }
            internal string Name
            {
                get { return this.name; }
            }
            internal double TargetSignalMassToCharge
            {
                get { return this.targetSignalMassToCharge; }
            }
            internal double TargetRetentionTimeInMinutes
            {
                get { return this.targetRetentionTimeInMinutes; }
            }
            internal List<Qualifier> Qualifiers
            {
                get { return this.qualifiers; }
            }
            private string name = string.Empty;
            private double targetSignalMassToCharge = 1;
            private double targetRetentionTimeInMinutes = 1;
            private List<Qualifier> qualifiers = new List<Qualifier>();
        }

        private ICefFile cefFile;

        /// <summary>
        /// Opens the compound exchange (CEF) file; its compounds are then read one by one.
        /// </summary>
        internal void Load(string fileName)
        {
            cefFile = CefFileReader.Open(fileName);
        }

        /// <summary>
        /// The next compound of the file, or null after the last one (the file is then released).
        /// </summary>
        internal Compound GetNextCompound()
        {
            ICefCompound cefCompound = cefFile == null ? null : cefFile.GetNextCompound();
            if (cefCompound == null)
            {
                if (cefFile != null)
                    cefFile.Dispose();
                cefFile = null;
                return null;
            }
            return new Compound(cefCompound);
        }

    }
}
