// Stands in for the data-system data-access class UVSpecDescription (BaseDataAccess): the description of a
// UV spectrum.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class UVSpecDescription : SpecDescription, IUVSpecDescription
    {
    }
}
