/*
 * An MS peak extended with a 2D center and width, a compound number, a volume and the m/z of the
 * lowest isotope; IIsotopologueMsPeak builds on it.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Preferences;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;
using Agilent.MassSpectrometry.XmlHandling;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public interface IMfeMsPeak : IMsPeak
    {
        double Center2D { get; set; }
        int CompoundNumber { get; set; }
        double LowestIsotopeMz { get; set; }
        double Volume { get; set; }
        double Width2D { get; set; }

    }
}
