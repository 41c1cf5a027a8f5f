/*
 * An m/z interval from LowMZ to HighMZ with an operator attached.
 */
namespace Agilent.MassSpectrometry.PeltetecWS
{
    public interface IPeltetecMassRange
    {
        double LowMZ { get; }
        double HighMZ { get; }
        PeltetecOperator Operator { get; }
        
    }
}
