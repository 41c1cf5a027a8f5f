/*
 * An MFE MS peak with one extra settable double, CorrectedHeight.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.ProcessUnify;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIsotopologueMsPeak : IMfeMsPeak
    {
        double CorrectedHeight { get; set; }
    }
}
