/*
 * Declares comparison of a parameter's value against another parameter's value.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICompareValues
    {
        bool ValueEquals(IParameter other);
    }
}
