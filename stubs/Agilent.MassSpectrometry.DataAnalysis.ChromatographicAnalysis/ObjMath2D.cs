// Stands in for the chromatographic-analysis 2-D data arithmetic object: Smooth filters an FX data object's Y
// values in place with XYSmooth; the other operations are not reached by the Quant code and throw NotSupportedException.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class ObjMath2D : IObjectMath2D
    {
        /// <summary>Whether point spacing follows the instrument's resolution when two objects are combined.</summary>
        public bool UseInstrumentDependentMinPointSpacing { get; set; }
        public IFXData Add(IFXData operand1, IFXData operand2) { throw new NotSupportedException(); }
        public IFXData Subtract(IFXData operand1, IFXData operand2) { throw new NotSupportedException(); }
        public IFXData Subtract(IFXData operand1, IFXData operand2, bool supressNegativeY) { throw new NotSupportedException(); }
        public IFXData Average(params IFXData[] operand1) { throw new NotSupportedException(); }
        public void Add(ref IFXData operand1, float scalar) { throw new NotSupportedException(); }
        public void Subtract(ref IFXData operand1, float scalar) { throw new NotSupportedException(); }
        public void Subtract(ref IFXData operand1, float scalar, bool suppressNegativeY) { throw new NotSupportedException(); }
        public void Multiply(ref IFXData operand1, float scalar) { throw new NotSupportedException(); }
        public void Divide(ref IFXData operand1, float scalar) { throw new NotSupportedException(); }
        public void Trim(ref IFXData operand1, double xmin, double xmax) { throw new NotSupportedException(); }
        public void Threshold(ref IFXData operand1, float threshold) { throw new NotSupportedException(); }
        public void Smooth(IFXData operand1, IPSetSmoothing parameters)
        {
            IFXArrayStore store = operand1.XYStore as IFXArrayStore;
            if (store == null)
                throw new NotSupportedException("Smoothing needs data held in an FX array store.");
            float[] smoothed = null;
            IXYSmooth smooth = new XYSmooth();
            switch (parameters.SmoothingFunction)
            {
                case SmoothingFunctionType.Gaussian:
                    smooth.GaussianSmooth(store.YArray, parameters.FunctionWidth, parameters.GaussianWidth, ref smoothed);
                    break;
                case SmoothingFunctionType.Sav_Gol_Quadratic_Cubic:
                    smooth.SGSmooth(store.XArray, store.YArray, parameters.FunctionWidth, (int)SGOrd.Cub, 0, ref smoothed);
                    break;
                default:
                    smooth.SGSmooth(store.XArray, store.YArray, parameters.FunctionWidth, (int)SGOrd.Quint, 0, ref smoothed);
                    break;
            }
            Array.Copy(smoothed, store.YArray, smoothed.Length);
        }
        public void AddBoundingPoints(IFXData dataObject) { throw new NotSupportedException(); }
        public void Noise(IFXData operand, RangeCollection noiseRanges, NoiseType typeOfNoise, double noiseMultiplier, double minimumAssignedNoise) { throw new NotSupportedException(); }
        public void Clip(ref IFXData operand, IPSetRangeCollection clippingRanges) { throw new NotSupportedException(); }
        public void Clip(ref IFXData operand, RangeCollection clippingRanges) { throw new NotSupportedException(); }
    }
}
