// Stands in for the data-system data-access class MSChromatogram (BaseDataAccess): implements IMSChromatogram; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MSChromatogram : IMSChromatogram, ICloneable
    {
        public IMSChromDescription Description { get; set; }
        public IMSChromatogram Clone() { return (IMSChromatogram)MemberwiseClone(); }
        public RangeCollection TimeSegments { get; set; }
        /// <summary>The stand-in holds no base-peak masses: 0 (no mass) for every point.</summary>
        public double GetBasePeakMass(int indexPoint) { return 0.0; }
        IChromDescription IChromatogram.Description { get { return (IChromDescription)Description; } }
        IChromatogram IChromatogram.Clone() { return Clone(); }
        IFXData IFXData.Clone() { return Clone(); }
        public MSChromatogram()
        {
            XYStore = new FXArrayStore();
            DataUnits = new DataUnits();
        }

        public IFXStore XYStore { get; set; }
        public IFXLimits Limits { get { return XYStore.Limits; } }
        IDescription IFXData.Description { get { return (IDescription)Description; } }
        public IPeakList PeakList { get; set; }
        public INoiseResult NoiseResult { get; set; }
        public double SamplingPeriod { get; set; }
        public string Title2 { get; set; }
        public bool ClearResults() { throw new NotSupportedException(); }
        public IXYProcessingHistory XYProcessingHistory { get; set; }
        public bool CheckDescriptionType(IDescription description) { throw new NotSupportedException(); }
        public bool XOfMaximumInRange( IRange range, out Double xValue) { throw new NotSupportedException(); }
        public Double DelayTime { get; set; }
        public bool Manufactured { get; set; }
        public void RemoveCompoundInformation() { throw new NotSupportedException(); }
        public void WriteFile(string filePath, string delimitor, bool appendData) { throw new NotSupportedException(); }
        public void WriteXML(System.Xml.XmlWriter writer) { throw new NotSupportedException(); }
        public INormalizationInfo NormalizationInfo { get; set; }
        public void CopyNormalizationInfoFrom(INormalizationInfo info) { throw new NotSupportedException(); }
        public double FindBaselineAdjustedYMax(IRange range) { throw new NotSupportedException(); }
        public IResultList ResultList { get; set; }
        public string Title { get; set; }
        IXYData IXYData.Clone() { return Clone(); }
        public void InitializePlotPreferences(IPlotPreferences prefs) { throw new NotSupportedException(); }
        public bool DefaultSuppressNegativeYValues { get; set; }
        public DrawingMode DefaultDrawingMode { get; set; }
        public IDataUnits DataUnits { get; set; }
        public IUnitsAndPrecision XUnitsAndPrecision { get; set; }
        public IUnitsAndPrecision YUnitsAndPrecision { get; set; }
        IXYLimits IXYData.Limits { get { return (IXYLimits)Limits; } }
        public int Count { get { return XYStore.Limits.Count; } }
        IXYStore IXYData.XYStore { get { return (IXYStore)XYStore; } set { XYStore = (IFXStore)value; } }
        public IAcqMetaData AcquisitionMetaData { get; set; }
        public void ConvertToXUnit(IConvertibleValueContainer valueContainer) { throw new NotSupportedException(); }
        public IPSetUnits CreatePSetUnits() { throw new NotSupportedException(); }
        public IPSetPrecision CreatePSetPrecision() { throw new NotSupportedException(); }
        public string Compoundlabel { get; set; }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; set; }
        public void MakeConsistent() { throw new NotSupportedException(); }
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter) { throw new NotSupportedException(); }
        public bool UpdatePrecision() { throw new NotSupportedException(); }
        public double Convert(DataUnit oldUnit, DataUnit newUnit, double value) { return value * UnitConversion.Factor(oldUnit, newUnit); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, double[] values) { UnitConversion.Convert(oldUnit, newUnit, values); }
        public int Convert(DataUnit oldUnit, DataUnit newUnit, int value) { return (int)Math.Round(value * UnitConversion.Factor(oldUnit, newUnit)); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, int[] values) { for (int i = 0; i < values.Length; i++) values[i] = Convert(oldUnit, newUnit, values[i]); }
        public long Convert(DataUnit oldUnit, DataUnit newUnit, long value) { return (long)Math.Round(value * UnitConversion.Factor(oldUnit, newUnit)); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, long[] values) { for (int i = 0; i < values.Length; i++) values[i] = Convert(oldUnit, newUnit, values[i]); }
        public void Convert(DataUnit currentUnit, DataUnit newUnit, IRange theRange) { UnitConversion.Convert(currentUnit, newUnit, theRange); }
        public void Convert(DataUnit currentUnit, DataUnit newUnit, RangeCollection theCollection) { UnitConversion.Convert(currentUnit, newUnit, theCollection); }
        public double Interpolate(DataUnit oldUnit, DataUnit newUnit, double value) { return value * UnitConversion.Factor(oldUnit, newUnit); }
        public void Interpolate(DataUnit oldUnit, DataUnit newUnit, double[] values) { UnitConversion.Convert(oldUnit, newUnit, values); }
        public void Interpolate(DataUnit oldUnit, DataUnit newUnit, IRange rangeValue) { UnitConversion.Convert(oldUnit, newUnit, rangeValue); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
