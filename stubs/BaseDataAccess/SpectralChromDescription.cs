// Stands in for the data-system data-access class SpectralChromDescription (BaseDataAccess): the description
// of a chromatogram extracted from spectra: the signal ranges and the reference range (empty until set).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class SpectralChromDescription : ChromDescription, ISpectralChromDescription
    {
        public RangeCollection SignalRanges { get; set; } = new RangeCollection();
        public IRange ReferenceRange { get; set; } = new MinMaxRange();
    }
}
