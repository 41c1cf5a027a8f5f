// Stands in for the BaseDataAccess raw-data reader's spectrum filter (shared BaseCommon assembly): what a
// spectrum read asks for. Members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class BDASpecFilter : IBDASpecFilter, IBDASpecFilter2
    {
        public BDASpecFilter()
        {
            ChromPeakIndex = -1;
        }

        public bool AverageSpectrum { get; set; }
        public IRange[] BackgroundScanRanges { get; set; }
        public int ChromPeakIndex { get; set; }
        public IRange CollisionEnergy { get; set; }
        public IRange CompensationField { get; set; }
        public DesiredMSStorageType DesiredMSStorageType { get; set; }
        public string DeviceName { get; set; }
        public IRange DispersionField { get; set; }
        public bool ExtractByCycle { get; set; }
        public IRange FragmentorVoltage { get; set; }
        public IonizationMode IonizationMode { get; set; }
        public IonPolarity IonPolarityFilter { get; set; }
        public IRange MassRange { get; set; }
        public bool MassUnits { get; set; }
        public MSLevel MSLevelFilter { get; set; }
        public MSScanType MSScanTypeFilter { get; set; }
        public IRange[] MzOfInterestFilter { get; set; }
        public long OrdinalNumber { get; set; }
        public int[] ScanIds { get; set; }
        public IRange[] ScanRange { get; set; }
        public int ScanMethodNumber { get; set; }
        public SpecSubType SpectrumSubType { get; set; }
        public SpecType SpectrumType { get; set; }
        public IRange QuadEMV { get; set; }
        public IRange QuadDetectorGain { get; set; }

        public IBDASpecFilter Clone()
        {
            return (IBDASpecFilter)MemberwiseClone();
        }
    }
}
