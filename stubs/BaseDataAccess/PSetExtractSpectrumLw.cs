// Stands in for the data-system data-access parameter set PSetExtractSpectrumLw (BaseDataAccess): the light-weight
// spectrum request that wraps the reader's spectrum filter (BDASpecFilter) and shows its values as an
// IPSetExtractSpectrum.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetExtractSpectrumLw : PSetExtractSpectrum
    {
        public PSetExtractSpectrumLw(IBDASpecFilter specFilter)
        {
            BDASpecFilter = specFilter;
            AverageSpectrum = specFilter.AverageSpectrum;
            CollisionEnergy = specFilter.CollisionEnergy;
            CompensationField = specFilter.CompensationField;
            DesiredMSStorage = specFilter.DesiredMSStorageType;
            UVDeviceName = specFilter.DeviceName;
            DispersionField = specFilter.DispersionField;
            ExtractByCycle = specFilter.ExtractByCycle;
            FragmentorVoltage = specFilter.FragmentorVoltage;
            IonizationMode = specFilter.IonizationMode;
            IonPolarityFilter = specFilter.IonPolarityFilter;
            MassRange = specFilter.MassRange;
            MassUnits = specFilter.MassUnits;
            MSLevelFilter = specFilter.MSLevelFilter;
            MSScanTypeFilter = specFilter.MSScanTypeFilter;
            MzOfInterestFilter = BaseConverter.ConvertArrayToRangeCollectionNoClone(specFilter.MzOfInterestFilter);
            OrdinalNumber = specFilter.OrdinalNumber;
            ScanIds = specFilter.ScanIds == null ? null : new List<int>(specFilter.ScanIds);
            ScanRange = BaseConverter.ConvertArrayToRangeCollectionNoClone(specFilter.ScanRange);
            SpectrumType = specFilter.SpectrumType;
        }

        /// <summary>The reader's filter this request wraps.</summary>
        public IBDASpecFilter BDASpecFilter { get; private set; }
    }
}
