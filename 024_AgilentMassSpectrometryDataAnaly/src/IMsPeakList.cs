/*
 * A peak list that is also a result and reports its largest area, read-only.
 */
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;
using Agilent.MassSpectrometry.XmlHandling;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsPeakList : IPeakList, IResult
    {
        double MaxArea { get; }
    }
}
