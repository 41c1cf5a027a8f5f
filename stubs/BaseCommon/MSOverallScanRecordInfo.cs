// Stands in for the BaseDataAccess raw-data reader's summary of the scan records behind a chromatogram or spectrum
// (shared BaseCommon assembly); members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MSOverallScanRecordInfo
    {
        public IonPolarity IonPolarity { get; set; }

        public int MethodNumber { get; set; }

        public int ScanID { get; set; }
        public int ParentScanID { get; set; }
        public int TimeSegmentID { get; set; }
        public MSLevel MSLevel { get; set; }
        public MSScanType MSScanType { get; set; }
        public MSStorageMode MSStorageModeInfo { get; set; }
        public IonizationMode IonizationMode { get; set; }
        public FragmentationMode FragmentationMode { get; set; }
        public int ChargeState { get; set; }
        public double CollisionEnergy { get; set; }
        public double FragmentorVoltage { get; set; }
        public float CompensationField { get; set; }
        public float DispersionField { get; set; }
        public double AbundanceLimit { get; set; }
        public double Threshold { get; set; }
        public double SamplingPeriod { get; set; }
        public bool IsCollisionEnergyDynamic { get; set; }
        public bool IsFragmentorDynamic { get; set; }
        public bool IsCEAssignedFromAcqMethod { get; set; }
        public bool IsFVAssignedFromAcqMethod { get; set; }
        public bool IsPrimaryMrm { get; set; }
        public BDARangeCollection MzOfInterestRanges { get; set; }

        /// <summary>Which scan-record fields the read was filtered on.</summary>
        public bool FilteredOnIonPolarity { get; set; }
        public bool FilteredOnIonizationMode { get; set; }
        public bool FilteredOnFragmentor { get; set; }
        public bool FilteredOnCollisionEnergy { get; set; }
        public bool FilteredOnDispersionField { get; set; }
        public bool FilteredOnCompensationField { get; set; }
        public bool FilteredOnQuadDetectorGain { get; set; }
        public bool FilteredOnQuadEMV { get; set; }

        public void GetFilteredOnDetails(out bool ionPolarity, out bool ionizationMode, out bool fragmentor,
            out bool collisionEnergy, out bool dispersionField, out bool compensationField,
            out bool quadDetectorGain, out bool quadEMV)
        {
            ionPolarity = FilteredOnIonPolarity;
            ionizationMode = FilteredOnIonizationMode;
            fragmentor = FilteredOnFragmentor;
            collisionEnergy = FilteredOnCollisionEnergy;
            dispersionField = FilteredOnDispersionField;
            compensationField = FilteredOnCompensationField;
            quadDetectorGain = FilteredOnQuadDetectorGain;
            quadEMV = FilteredOnQuadEMV;
        }

        public MSOverallScanRecordInfo Clone()
        {
            return (MSOverallScanRecordInfo)MemberwiseClone();
        }
    }
}
