/*
 * A reference spectrum as mass and intensity arrays, with retention time, base peak position and
 * height, and the covered mass range.
 */
namespace Agilent.MassSpectrometry.PeltetecWS
{
    public interface IPeltetecReferenceSpectrum
    {
        double[] Masses { get; }
        double[] Intensities { get; }
        double RetentionTimeInMinutes { get; }
        double BasePeakMZ { get; }
        double BasePeakIntensity { get; }
        double MinMass { get; }
        double MaxMass { get; }
    }
}
