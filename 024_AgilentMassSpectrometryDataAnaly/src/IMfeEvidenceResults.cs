/*
 * Special MS peak results whose base peak is an IMsPeakInfo, with a typed Clone.
 */
using Agilent.CyvaVik.Framework.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMfeEvidenceResults : ISpecialMsPeakResults, IResult
    {
        new IMsPeakInfo BasePeak { get; }
        new IMfeEvidenceResults Clone();
    }
}
