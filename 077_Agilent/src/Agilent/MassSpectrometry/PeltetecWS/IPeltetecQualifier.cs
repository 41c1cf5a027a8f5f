/*
 * A qualifier ion: its m/z, a target ratio in percent, and an uncertainty and low and high
 * intensity limits in percent.
 */
namespace Agilent.MassSpectrometry.PeltetecWS
{
    public interface IPeltetecQualifier
    {
        double IonMZ { get; }
        double TargetRatioPercent { get; }
        double UncertaintyPercent { get; }
        double LowIntensityPercent { get; }
        double HighIntensityPercent { get; }
    }
}
