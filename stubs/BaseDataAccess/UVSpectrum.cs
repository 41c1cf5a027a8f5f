// Stands in for the data-system data-access class UVSpectrum (BaseDataAccess): a spectrum of a UV (diode
// array) device. Its description is the one given, else the one of its last processing step.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class UVSpectrum : FXDataBase, IUVSpectrum, ICloneable
    {
        private ISpecDescription m_description;
        public ISpecDescription Description { get { return m_description ?? (XYProcessingHistory == null ? null : XYProcessingHistory.Description as ISpecDescription); } set { m_description = value; } }
        IUVSpecDescription IUVSpectrum.Description { get { return Description as IUVSpecDescription; } }
        public Int32 PeakId { get; set; }
        public Boolean BkgrndIndicator { get; set; }

        /// <summary>UV spectra of one file are all compatible: the first candidate.</summary>
        public IUVSpectrum CompatibleSpectrum(IUVSpectrum[] candidates)
        {
            return candidates == null ? null : Array.Find(candidates, c => c != null);
        }

        public void AssertIsCompatible(IUVSpectrum candidate)
        {
            if (candidate == null)
                throw new ArgumentException("The spectrum is not compatible with this spectrum.");
        }

        public ISpectrum Clone() { return (ISpectrum)MemberwiseClone(); }
        IUVSpectrum IUVSpectrum.Clone() { return (IUVSpectrum)MemberwiseClone(); }
        IFXData IFXData.Clone() { return Clone(); }
        IDescription IFXData.Description { get { return Description; } }
        IXYData IXYData.Clone() { return Clone(); }
        IXYLimits IXYData.Limits { get { return (IXYLimits)Limits; } }
        IXYStore IXYData.XYStore { get { return (IXYStore)XYStore; } set { XYStore = (IFXStore)value; } }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
