/*
 * Reads chromatograms described by an extraction parameter set into an array. The second overload
 * also takes a set of masses to exclude.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IReadChromatogram
    {
        IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet);
        IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet);
    }
}
