// Stands in for the data-system data-access class FXDataBase (BaseDataAccess): the base of the data objects
// (spectra and chromatograms). It holds the XY store, units, results and acquisition metadata they share,
// and the device delay their times are at: AdjustToDelay moves the times from the current delay to a new
// one (the X values of a chromatogram, the acquired time ranges of a spectrum). Members the callers do not
// reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public abstract class FXDataBase : IDelayTimeContainer
    {
        protected FXDataBase()
        {
            XYStore = new FXArrayStore();
            DataUnits = new DataUnits();
        }

        public IAcqMetaData AcquisitionMetaData { get; set; }
        /// <summary>The label of the Y values below the Y unit (the signal the reader names).</summary>
        public string SubYValueLabel { get; set; }
        /// <summary>The device delay (minutes) the times of this object are at.</summary>
        public Double DelayTime { get; set; }

        /// <summary>True where X is the retention time (chromatograms).</summary>
        protected virtual bool XIsTime { get { return false; } }

        public bool AdjustToDelay(double newDelay)
        {
            if (newDelay == DelayTime)
                return false;
            IFXArrayStore store = XYStore as IFXArrayStore;
            if (XIsTime && store != null && store.XArray != null)
            {
                double f = UnitConversion.Factor(DataUnit.Minutes, DataUnits.XUnit);
                DelayCalculator.Adjust(DelayTime * f, newDelay * f, DataUnits.XUnit, store.XArray);
                if (store.XArray.Length > 0)
                {
                    Limits.XMin = store.XArray[0];
                    Limits.XMax = store.XArray[store.XArray.Length - 1];
                }
            }
            ISpecDescription spec = ((IFXData)this).Description as ISpecDescription;
            if (spec != null)
            {
                DelayCalculator.Adjust(DelayTime, newDelay, DataUnit.Minutes, spec.AcqTimeRanges);
                DelayCalculator.Adjust(DelayTime, newDelay, spec.OverallAcqTimeRange);
            }
            DelayTime = newDelay;
            return true;
        }

        /// <summary>Takes the delay a PSetDeviceDelayInfo gives for this object's device.</summary>
        public bool AdjustToDelay(IPSetDeviceDelayInfo delayTimes)
        {
            PSetDeviceDelayInfo info = delayTimes as PSetDeviceDelayInfo;
            return info != null && AdjustToDelay(info.Delay);
        }

        public IFXStore XYStore { get; set; }
        public IFXLimits Limits { get { return XYStore.Limits; } }
        public IPeakList PeakList { get; set; }
        public INoiseResult NoiseResult { get; set; }
        public double SamplingPeriod { get; set; }
        public string Title2 { get; set; }
        public bool ClearResults() { throw new NotSupportedException(); }
        public IXYProcessingHistory XYProcessingHistory { get; set; }
        public bool CheckDescriptionType(IDescription description) { throw new NotSupportedException(); }
        public bool XOfMaximumInRange( IRange range, out Double xValue) { throw new NotSupportedException(); }
        public bool Manufactured { get; set; }
        public void RemoveCompoundInformation() { throw new NotSupportedException(); }
        public void WriteFile(string filePath, string delimitor, bool appendData) { throw new NotSupportedException(); }
        /// <summary>Writes each point of the XY store as an empty element d with attributes x and y.</summary>
        public void WriteXML(System.Xml.XmlWriter writer)
        {
            for (int i = 0; i < Count; i++)
            {
                writer.WriteStartElement("d");
                writer.WriteAttributeString("x", XYStore.GetX(i).ToString("R"));
                writer.WriteAttributeString("y", XYStore.GetY(i).ToString("R"));
                writer.WriteEndElement();
            }
        }
        public INormalizationInfo NormalizationInfo { get; set; }
        public void CopyNormalizationInfoFrom(INormalizationInfo info) { throw new NotSupportedException(); }
        public double FindBaselineAdjustedYMax(IRange range) { throw new NotSupportedException(); }
        /// <summary>The results of this object: they hold its PeakList.</summary>
        public IResultList ResultList { get { return new ResultList(this); } set { throw new NotSupportedException(); } }
        public string Title { get; set; }
        public void InitializePlotPreferences(IPlotPreferences prefs) { throw new NotSupportedException(); }
        public bool DefaultSuppressNegativeYValues { get; set; }
        public DrawingMode DefaultDrawingMode { get; set; }
        public IDataUnits DataUnits { get; set; }
        public IUnitsAndPrecision XUnitsAndPrecision { get; set; }
        public IUnitsAndPrecision YUnitsAndPrecision { get; set; }
        public int Count { get { return XYStore.Limits.Count; } }
        public void ConvertToXUnit(IConvertibleValueContainer valueContainer) { throw new NotSupportedException(); }
        public IPSetUnits CreatePSetUnits() { throw new NotSupportedException(); }
        public IPSetPrecision CreatePSetPrecision() { throw new NotSupportedException(); }
        public string Compoundlabel { get; set; }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; set; }
        public void MakeConsistent() { throw new NotSupportedException(); }
        /// <summary>
        /// Brings the retention times of a chromatogram to the application's chromatogram X unit
        /// (none given: left as they are). True when the values changed.
        /// </summary>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            DataUnit target = units == null ? DataUnit.Unspecified : units.ChromXValueUnitType;
            if (!XIsTime || target == DataUnit.Unspecified || target == DataUnit.NotSpecified || target == DataUnits.XUnit)
                return false;
            IFXArrayStore store = XYStore as IFXArrayStore;
            if (store != null && store.XArray != null)
            {
                converter.Convert(DataUnits.XUnit, target, store.XArray);
                if (store.XArray.Length > 0)
                {
                    Limits.XMin = store.XArray[0];
                    Limits.XMax = store.XArray[store.XArray.Length - 1];
                }
            }
            DataUnits.XUnit = target;
            return true;
        }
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
    }
}
