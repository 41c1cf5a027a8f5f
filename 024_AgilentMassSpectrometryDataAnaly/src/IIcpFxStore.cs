/*
 * An FX and XY data store for ICP data that also gives a standard deviation and a detector mode
 * for each point index.
 */
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIcpFxStore : IFXStore, IXYStore
    {
        double GetStandardDeviation(int index);
        IonDetectorMode GetDetectorMode(int index);
        new IIcpFxStore Clone();
    }

}
