// Stands in for the data-system class LwFxData (BaseDataAccess): a chromatogram (IFXData) over the points of a
// chromatogram read by the raw-data reader (IBDAChromData).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class LwFxData : MSChromatogram
    {
        public LwFxData(IBDAChromData chromData)
        {
            double[] x = chromData.XArray;
            float[] y = chromData.YArray;
            ((FXArrayStore)XYStore).SetData(x, y, x.Length, null);
        }
    }
}
