/*
 * An MS peak extended with a label, a maximum Y, an accumulation time, an ion detector mode and a
 * rejection flag, all settable.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public interface IIcpMsPeak : IMsPeak
    {
        string Label { get; set; }
        double MaxY { get; set; }

        double AccumulationTime { get; set; }
        IonDetectorMode IonDetectorMode { get; set; }
        bool RejectionFlag { get; set; }
    }
}
