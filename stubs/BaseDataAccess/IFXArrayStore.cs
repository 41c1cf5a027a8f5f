// Stands in for the data-system data-access interface IFXArrayStore: an FX store held in plain arrays.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IFXArrayStore : IFXStore
    {
        /// <summary>
        /// Takes the X and Y arrays (count points; a negative count means all of x) with the
        /// X range they span.
        /// </summary>
        void SetData(double[] x, float[] y, int count, IMinMaxRange xRange);

        double[] XArray { get; }
        float[] YArray { get; }
        double[] GetXArray();
        float[] GetYArray();
    }
}
