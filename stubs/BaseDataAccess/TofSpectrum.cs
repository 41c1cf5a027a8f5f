// Stands in for the data-system data-access class TofSpectrum (BaseDataAccess): a mass spectrum in flight
// times with the calibration that turns them into masses. Recalibration is not part of the stand-in.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class TofSpectrum : MassSpectrum, ITofSpectrum
    {
        public IPSetTofCalibration Calibration { get; set; }
        public new ITofSpectrum Clone() { return (ITofSpectrum)MemberwiseClone(); }
        public void Recalibrate(IPSetTofCalibration newCalibration) { throw new NotSupportedException(); }
        public void ZeroFill() { throw new NotSupportedException(); }
    }
}
