// Stands in for the data-system data-access class MSChromatogram (BaseDataAccess): implements IMSChromatogram; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MSChromatogram : FXDataBase, IMSChromatogram, ICloneable
    {
        private IMSChromDescription m_description;
        /// <summary>The description given, else the one of the last processing step.</summary>
        public IMSChromDescription Description { get { return m_description ?? (XYProcessingHistory == null ? null : XYProcessingHistory.Description as IMSChromDescription); } set { m_description = value; } }
        public IMSChromatogram Clone() { return (IMSChromatogram)MemberwiseClone(); }
        public RangeCollection TimeSegments { get; set; }
        protected override bool XIsTime { get { return true; } }
        /// <summary>The stand-in holds no base-peak masses: 0 (no mass) for every point.</summary>
        public double GetBasePeakMass(int indexPoint) { return 0.0; }
        IChromDescription IChromatogram.Description { get { return (IChromDescription)Description; } }
        IChromatogram IChromatogram.Clone() { return Clone(); }
        IFXData IFXData.Clone() { return Clone(); }
        IDescription IFXData.Description { get { return (IDescription)Description; } }
        IXYData IXYData.Clone() { return Clone(); }
        IXYLimits IXYData.Limits { get { return (IXYLimits)Limits; } }
        IXYStore IXYData.XYStore { get { return (IXYStore)XYStore; } set { XYStore = (IFXStore)value; } }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
