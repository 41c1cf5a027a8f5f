/*
 * Supplies the extracted-ion parts of a Chromatogram. Each Y value is the scan spectrum's
 * intensity summed through the filter, and the title comes from PlotTitles.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // Used for extracted-ion chromatogram.
    // Only unprocessed data are supported.
    internal class EIC : Chromatogram
    {
        internal EIC(INumericFormat numberFormat)
            : base(numberFormat)
        {
        }

        protected override double GetYValue(MSScanData scanData, ScanRecord scanRecord, ChromatogramFilter chromFilter)
        {
            // The spectrum is read only when the record has none cached: StorageBin first,
            // CentroidBin only if that still leaves SpectrumData null.
            if (scanRecord.SpectrumData == null)
            {
                scanRecord.ReadSpectrumUsingCachedHeader(scanData, MSStorageMode.StorageBin);
                if (scanRecord.SpectrumData == null)
                {
                    scanRecord.ReadSpectrumUsingCachedHeader(scanData, MSStorageMode.CentroidBin);
                }
            }
            // If neither mode yields data, SpectrumData is null here and this call throws
            // NullReferenceException.
            return scanRecord.SpectrumData.GetSummedYValue(chromFilter);
        }

        protected override ChromType GetChromType()
        {
            return ChromType.ExtractedIon;
        }

        protected override string GetTitle(MSScanData scanData, Agilent.MassSpectrometry.DataAnalysis.IPSetExtractChrom filter)
        {
            PlotTitles titles = new PlotTitles(this.NumberFormat);
            return titles.GetChromTitle(filter, scanData.DataDirectory, this.Count);
        }
    }
}
