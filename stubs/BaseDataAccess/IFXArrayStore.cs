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
        /// <summary>Evenly spaced X values: xStart, xStart + xStep, ... one for each Y value.</summary>
        void SetData(double xStart, double xStep, float[] y, IMinMaxRange xRange);

        double[] XArray { get; }
        float[] YArray { get; }
        double[] GetXArray();
        float[] GetYArray();
    }
}
