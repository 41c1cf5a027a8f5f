// Stands in for the data-system data-access class FXArrayStore (BaseDataAccess): implements IFXArrayStore; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class FXArrayStore : IFXArrayStore, ICloneable
    {
        public FXArrayStore()
        {
            XArray = new double[0];
            YArray = new float[0];
            Limits = new FXLimits();
        }

        public void SetData(double[] x, float[] y, int count, IMinMaxRange xRange)
        {
            int n = count < 0 ? x.Length : count;
            XArray = new double[n];
            YArray = new float[n];
            Array.Copy(x, XArray, n);
            Array.Copy(y, YArray, n);
            FXLimits limits = Limits as FXLimits ?? new FXLimits();
            limits.Capacity = n;
            limits.Count = n;
            limits.XMin = xRange != null ? xRange.Min : (n > 0 ? XArray[0] : 0.0);
            limits.XMax = xRange != null ? xRange.Max : (n > 0 ? XArray[n - 1] : 0.0);
            int iMax = n > 0 ? YMaxIndex() : -1;
            int iMin = n > 0 ? YMinIndex(0, n - 1) : -1;
            limits.YMax = iMax >= 0 ? YArray[iMax] : 0.0;
            limits.YMin = iMin >= 0 ? YArray[iMin] : 0.0;
            limits.XAtMaxY = iMax >= 0 ? XArray[iMax] : 0.0;
            limits.MeasuredXMin = limits.XMin;
            limits.MeasuredXMax = limits.XMax;
            Limits = limits;
        }
        public double[] XArray { get; set; }
        public double[] GetXArray() { return XArray; }
        public float[] GetYArray() { return YArray; }
        public float[] YArray { get; set; }
        public IFXLimits Limits { get; set; }
        public float DefaultYValue { get; set; }
        public double XUncertainty { get; set; }
        public UncertaintyType UncertaintyType { get; set; }
        public RangeCollection ContiguousXRanges { get; set; }
        public int IndexAtX(double x, ClosestType closeType)
        {
            if (XArray.Length == 0)
                return -1;
            int i = Array.BinarySearch(XArray, x);
            if (i >= 0)
                return i;
            i = ~i;
            int below = i - 1, above = i < XArray.Length ? i : -1;
            if (closeType == ClosestType.ClosestNotGreater)
                return below;
            if (closeType == ClosestType.ClosestNotLess)
                return above;
            if (below < 0) return above;
            if (above < 0) return below;
            return (x - XArray[below] <= XArray[above] - x) ? below : above;
        }
        public int YMinIndex(int minPoint, int maxPoint)
        {
            int best = -1;
            for (int i = Math.Max(0, minPoint); i <= Math.Min(maxPoint, YArray.Length - 1); i++)
                if (best < 0 || YArray[i] < YArray[best]) best = i;
            return best;
        }
        public int YMaxIndex(int minPoint, int maxPoint)
        {
            int best = -1;
            for (int i = Math.Max(0, minPoint); i <= Math.Min(maxPoint, YArray.Length - 1); i++)
                if (best < 0 || YArray[i] > YArray[best]) best = i;
            return best;
        }
        public int YMaxIndex() { return YMaxIndex(0, YArray.Length - 1); }
        public IFXStore Clone() { return (IFXStore)MemberwiseClone(); }
        public XSamplingType XSamplingType { get; set; }
        IXYLimits IXYStore.Limits { get { return (IXYLimits)Limits; } }
        public double GetX(int index) { return XArray[index]; }
        public double GetY(int index) { return YArray[index]; }
        public double GetAccumulationTime(int index) { throw new NotSupportedException(); }
        public void GetPoint(int index, out double x, out double y) { x = XArray[index]; y = YArray[index]; }
        public int IndexOfMaximumY(double xMin, double xMax)
        {
            int best = -1;
            for (int i = 0; i < XArray.Length; i++)
                if (XArray[i] >= xMin && XArray[i] <= xMax && (best < 0 || YArray[i] > YArray[best])) best = i;
            return best;
        }
        IXYStore IXYStore.Clone() { return Clone(); }
        public IDataUnits DataUnits { get; set; }
        public IUnitsAndPrecision XUnitsAndPrecision { get; set; }
        public IUnitsAndPrecision YUnitsAndPrecision { get; set; }
        public DisplayPrecisionType PrecisionType { get; set; }
        public long PrecisionDigits { get; set; }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; set; }
        public void MakeConsistent() { throw new NotSupportedException(); }
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter) { throw new NotSupportedException(); }
        public bool UpdatePrecision() { throw new NotSupportedException(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
