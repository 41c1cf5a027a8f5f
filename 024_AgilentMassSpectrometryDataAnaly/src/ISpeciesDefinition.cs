using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ISpeciesDefinition
    {
        /// <summary>The species written as a shorthand formula, e.g. "(M+H)+".</summary>
        string ShorthandSpeciesFormula { get; }

        /// <summary>False for a species without base molecule (undetermined or empty).</summary>
        bool IsValid();
    }
}
