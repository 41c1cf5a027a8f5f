/*
 * A list of formula lists for fragments; ConsolidateResults takes a standard and a best-ID
 * calculator result, BestIDMolecularFormula is settable, and Clone returns this type.
 */
using System.Runtime.CompilerServices;
using Agilent.CyvaVik.Framework.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IFragmentFormulaCalculatorResults : ICoreList<IFormulaList>
    {
        void ConsolidateResults(IFormulaCalculatorResults standardResult, IFormulaCalculatorResults bestIDResult);
        string BestIDMolecularFormula { get; set; }
        IFragmentFormulaCalculatorResults Clone();
    }
}
