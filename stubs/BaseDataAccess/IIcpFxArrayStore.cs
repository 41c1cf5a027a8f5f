// Stands in for the data-system data-access interface IIcpFxArrayStore (BaseDataAccess): the XY store of ICP-MS
// data, which also takes the accumulation times, standard deviations and detector modes of its points.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIcpFxArrayStore : IFXArrayStore
    {
        void SetData(double[] x, float[] y, float[] accumulationTimes, float[] standardDeviations, IonDetectorMode[] detectorModes, int count, IMinMaxRange xRange);
    }
}
