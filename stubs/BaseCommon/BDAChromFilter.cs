// Stands in for the BaseDataAccess raw-data reader's chromatogram filter (shared BaseCommon assembly); members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class BDAChromFilter : IBDAChromFilter
    {
        public IBDAChromFilter Clone()
        {
            return (IBDAChromFilter)MemberwiseClone();
        }
    }
}
