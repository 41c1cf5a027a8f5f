// Stands in for the BaseDataAccess raw-data reader type IBDASpecFilter (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDASpecFilter
    {
        bool AverageSpectrum { get; set; }
        IRange[] BackgroundScanRanges { get; set; }
        int ChromPeakIndex { get; set; }
        IRange CollisionEnergy { get; set; }
        IRange CompensationField { get; set; }
        DesiredMSStorageType DesiredMSStorageType { get; set; }
        string DeviceName { get; set; }
        IRange DispersionField { get; set; }
        bool ExtractByCycle { get; set; }
        IRange FragmentorVoltage { get; set; }
        IonizationMode IonizationMode { get; set; }
        IonPolarity IonPolarityFilter { get; set; }
        IRange MassRange { get; set; }
        bool MassUnits { get; set; }
        MSLevel MSLevelFilter { get; set; }
        MSScanType MSScanTypeFilter { get; set; }
        IRange[] MzOfInterestFilter { get; set; }
        long OrdinalNumber { get; set; }
        int[] ScanIds { get; set; }
        IRange[] ScanRange { get; set; }
        SpecSubType SpectrumSubType { get; set; }
        SpecType SpectrumType { get; set; }
        IBDASpecFilter Clone();
    }
}
