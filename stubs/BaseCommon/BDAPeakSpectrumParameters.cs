// Stands in for the BaseDataAccess raw-data reader's peak-spectrum request (shared BaseCommon assembly): the
// peak, its neighbours and the filters a peak spectrum is read with (the chromatogram points handed in are not kept:
// no reader here reads them).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class BDAPeakSpectrumParameters : IBDAPeakSpectrumParameters
    {
        public ILwChromPeak ChromPeak { get; set; }
        public ILwChromPeak NextChromPeak { get; set; }
        public ILwChromPeak PrevChromPeak { get; set; }
        public int PeakIndex { get; set; }
        public IBDAPeakSpecFilter PeakSpecFilter { get; set; }
        public IBDASpecFilter SpecFilter { get; set; }

        public void SetChromXYData(double[] xArray, float[] yArray)
        {
        }
    }
}
