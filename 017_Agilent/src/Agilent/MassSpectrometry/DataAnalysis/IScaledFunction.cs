/*
 * Extends IFunction with Scale, returning a function multiplied by factor.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IScaledFunction : IFunction 
    {
        IFunction Scale(double factor);
    }
}
