// Stands in for the Quant core data type QuantXYData: a chromatogram whose X and Y arrays are its own storage.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    [Serializable]
    public class QuantXYData : MSChromatogram
    {
        public double[] GetXArray()
        {
            return ((IFXArrayStore)XYStore).XArray;
        }

        public float[] GetYArray()
        {
            return ((IFXArrayStore)XYStore).YArray;
        }
    }
}
