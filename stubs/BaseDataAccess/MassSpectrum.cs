// Stands in for the data-system data-access class MassSpectrum (BaseDataAccess): implements ISpectrum; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MassSpectrum : FXDataBase, IMassSpectrum, ICloneable
    {
        IMassSpecDescription IMassSpectrum.Description { get { return Description as IMassSpecDescription; } }
        IMassSpectrum IMassSpectrum.Clone() { return (IMassSpectrum)MemberwiseClone(); }
        public bool IsProfile { get { IMSDetails d = MSDetailsOf(this); return d != null && d.MSStorageMode == MSStorageMode.ProfileSpectrum; } }
        public IMSActualsInfo MSActualsInfo { get; set; }
        public double Threshold { get; set; }
        public List<double> SelectionIons { get; set; }

        /// <summary>The first candidate taken with the same MS stage, scan type and ion polarity.</summary>
        public IMassSpectrum CompatibleSpectrum(IMassSpectrum[] candidates)
        {
            if (candidates == null)
                return null;
            foreach (IMassSpectrum candidate in candidates)
            {
                if (candidate != null && IsCompatible(candidate))
                    return candidate;
            }
            return null;
        }

        public void AssertIsCompatible(IMassSpectrum candidate)
        {
            if (candidate == null || !IsCompatible(candidate))
                throw new ArgumentException("The spectrum is not compatible with this spectrum.");
        }

        private bool IsCompatible(IMassSpectrum candidate)
        {
            IMSDetails mine = MSDetailsOf(this);
            IMSDetails other = MSDetailsOf(candidate);
            if (mine == null || other == null)
                return true;
            return mine.MSStage == other.MSStage && mine.MSScanType == other.MSScanType && mine.IonPolarity == other.IonPolarity;
        }

        private static IMSDetails MSDetailsOf(ISpectrum spectrum)
        {
            IMassSpecDescription description = spectrum.Description as IMassSpecDescription;
            return description == null ? null : description.MSDetails;
        }

        private ISpecDescription m_description;
        /// <summary>The description given, else the one of the last processing step.</summary>
        public ISpecDescription Description { get { return m_description ?? (XYProcessingHistory == null ? null : XYProcessingHistory.Description as ISpecDescription); } set { m_description = value; } }
        public ISpectrum Clone() { return (ISpectrum)MemberwiseClone(); }
        public Int32 PeakId { get; set; }
        public Boolean BkgrndIndicator { get; set; }
        IFXData IFXData.Clone() { return Clone(); }
        IDescription IFXData.Description { get { return (IDescription)Description; } }
        IXYData IXYData.Clone() { return Clone(); }
        IXYLimits IXYData.Limits { get { return (IXYLimits)Limits; } }
        IXYStore IXYData.XYStore { get { return (IXYStore)XYStore; } set { XYStore = (IFXStore)value; } }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
