// Stands in for the BaseDataAccess raw-data reader type IBDAPeakSpectrumParameters (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDAPeakSpectrumParameters
    {
        ILwChromPeak ChromPeak { get; set; }
        ILwChromPeak NextChromPeak { get; set; }
        ILwChromPeak PrevChromPeak { get; set; }
        int PeakIndex { get; set; }
        IBDAPeakSpecFilter PeakSpecFilter { get; set; }
        IBDASpecFilter SpecFilter { get; set; }
        void SetChromXYData(double[] xArray, float[] yArray);
    }
}
