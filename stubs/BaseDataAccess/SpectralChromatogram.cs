// Stands in for the data-system data-access class SpectralChromatogram (BaseDataAccess): a chromatogram
// extracted from spectra of a non-MS device (e.g. a wavelength range of UV spectra).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class SpectralChromatogram : Chromatogram, ISpectralChromatogram
    {
    }
}
