// Stands in for the data-system data-access class IcpMsChromatogram (BaseDataAccess): the MS chromatogram of
// an ICP-MS data file, named by its element.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class IcpMsChromatogram : MSChromatogram, IIcpMsChromatogram
    {
        public string Element { get; set; }
    }
}
