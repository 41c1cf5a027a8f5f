/*
 * Exposes intensity, time, mass and name, plus a squared metadata distance to another object under
 * CorrelatorParameters.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICorrelatableObject
    {
        float Intensity { get; }
        float Time { get; }
        double Mass { get; }
        string IdName { get; }

        float GetMetadataSquaredDistance(ICorrelatableObject other, CorrelatorParameters parameters);
    }

}
