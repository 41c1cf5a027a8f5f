/*
 * Declares one Run call that turns reference and sample compound lists, with alignment settings,
 * into a differential compound list.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System.Collections.Generic;

    public interface ICompoundCorrelationEngine
    {
        IDifferentialCompoundList Run(IList<ICompound> reference, IList<ICompound> sample, IPSetAlignmentInfo parameterSet);
    }
}
