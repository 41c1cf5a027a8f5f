// Stands in for the data-system data-access class Chromatogram (BaseDataAccess): a chromatogram of a non-MS
// device signal (X the retention time). Its description is the one given, else the one of its last
// processing step.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class Chromatogram : FXDataBase, IChromatogram, ICloneable
    {
        private IChromDescription m_description;
        public IChromDescription Description { get { return m_description ?? (XYProcessingHistory == null ? null : XYProcessingHistory.Description as IChromDescription); } set { m_description = value; } }
        protected override bool XIsTime { get { return true; } }
        public IChromatogram Clone() { return (IChromatogram)MemberwiseClone(); }
        IFXData IFXData.Clone() { return Clone(); }
        IDescription IFXData.Description { get { return Description; } }
        IXYData IXYData.Clone() { return Clone(); }
        IXYLimits IXYData.Limits { get { return (IXYLimits)Limits; } }
        IXYStore IXYData.XYStore { get { return (IXYStore)XYStore; } set { XYStore = (IFXStore)value; } }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
