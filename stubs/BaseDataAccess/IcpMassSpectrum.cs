// Stands in for the data-system data-access class IcpMassSpectrum (BaseDataAccess): the mass spectrum of an
// ICP-MS data file (its XY store also holds accumulation times and detector modes).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class IcpMassSpectrum : MassSpectrum
    {
    }
}
