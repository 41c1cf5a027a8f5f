// Stands in for the data-system data-access class MSDetails (BaseDataAccess): implements IMSDetails; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MSDetails : IMSDetails, ICloneable
    {
        public bool FilteredOnIonPolarity { get; set; }
        public bool FilteredOnIonizationMode { get; set; }
        public bool FilteredOnFragmentor { get; set; }
        public bool FilteredOnCollisionEnergy { get; set; }
        public bool FilteredOnCompensationField { get; set; }
        public bool FilteredOnDispersionField { get; set; }
        public bool FilteredOnQuadEMV { get; set; }
        public bool FilteredOnQuadDetectorGain { get; set; }
        public bool CalibratedOnApex { get; set; }
        public bool CollisionEnergyIsDynamic { get; set; }
        public double CollisionEnergy { get; set; }
        public float CompensationField { get; set; }
        public float DispersionField { get; set; }
        public bool FragmentorIsDynamic { get; set; }
        public double FragmentorVoltage { get; set; }
        public bool IsCollisionEnergyFromAcqMethod { get; set; }
        public bool IsFragmentorVoltageFromAcqMethod { get; set; }
        public FragmentationMode FragmentationMode { get; set; }
        public IonPolarity IonPolarity { get; set; }
        public IonizationMode IonizationMode { get; set; }
        public double IsotopeWidth { get; set; }
        public int NominalMassResolution { get; set; }
        public MSScanType MSScanType { get; set; }
        public int MSStage { get; set; }
        public MSStorageMode MSStorageMode { get; set; }
        public RangeCollection MZOfInterest { get; set; }
        public IMSDetails Clone() { return (IMSDetails)MemberwiseClone(); }
        public double AbundanceLimit { get; set; }
        public int NumScanForExtractSpectrum { get; set; }
        public int ChargeState { get; set; }
        public int ScanID { get; set; }
        public int ParentScanID { get; set; }
        public bool IsPrimary { get; set; }
        public void WriteXml(XmlWriter writer) { throw new NotSupportedException(); }
        public string DARAvgAbundance { get; set; }
        public string DARValue { get; set; }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; set; }
        public void MakeConsistent() { throw new NotSupportedException(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
