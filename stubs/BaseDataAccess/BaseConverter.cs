// Stands in for the data-system helper BaseConverter (BaseDataAccess): turns the application's parameter sets
// and range collections into the raw-data reader's filters and range arrays and back. "NoClone" hands on the
// same range objects; "WithClone" copies them.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class BaseConverter
    {
        public static IRange[] ConvertRangeCollectionToArrayNoClone(RangeCollection ranges)
        {
            if (ranges == null)
                return null;
            IRange[] array = new IRange[ranges.Count];
            ranges.CopyTo(array, 0);
            return array;
        }

        /// <summary>The reader's ranges in a collection whose units are not specified yet (the caller sets them).</summary>
        public static RangeCollection ConvertArrayToRangeCollectionNoClone(IRange[] ranges)
        {
            RangeCollection collection = new RangeCollection();
            collection.DataUnit = DataUnit.NotSpecified;
            collection.DataValueType = DataValueType.NotSpecified;
            if (ranges != null)
            {
                foreach (IRange range in ranges)
                    collection.Add(range);
            }
            return collection;
        }

        public static RangeCollection ClonedMzRangeCollection(IRange[] ranges)
        {
            RangeCollection collection = new RangeCollection();
            if (ranges != null)
            {
                foreach (IRange range in ranges)
                    collection.Add(range == null ? null : range.Clone());
            }
            return collection;
        }

        public static RangeCollection ConvertBaseRangeCollectionWithClone(BDARangeCollection ranges)
        {
            return ClonedMzRangeCollection(ranges == null ? null : ranges.ToArray());
        }

        public static RangeCollection ConvertBaseRangeCollectionWithClone(BDARangeCollection ranges, DataUnit unit,
            DataValueType valueType, int precisionDigits, DisplayPrecisionType precisionType)
        {
            RangeCollection collection = new RangeCollection();
            collection.InitializeUnitsAndPrecision(unit, valueType, precisionType, precisionDigits);
            if (ranges != null)
            {
                foreach (IRange range in ranges)
                    collection.Add(range == null ? null : range.Clone());
            }
            return collection;
        }

        public static IBDAChromFilter ConvertPSetChromatogram(IPSetExtractChrom psetChrom)
        {
            if (psetChrom == null)
                return null;
            BDAChromFilter filter = new BDAChromFilter();
            filter.ChromatogramType = psetChrom.ChromatogramType;
            filter.ExtractOneChromatogramPerScanSegment = psetChrom.ExtractOneChromatogramPerScanSegment;
            filter.IncludeMassRanges = ConvertRangeCollectionToArrayNoClone(psetChrom.IncludeMassRanges);
            filter.IonPolarityFilter = psetChrom.IonPolarityFilter;
            filter.MSLevelFilter = psetChrom.MSLevelFilter;
            filter.MSScanTypeFilter = psetChrom.MSScanTypeFilter;
            filter.MzOfInterestFilter = ConvertRangeCollectionToArrayNoClone(psetChrom.MzOfInterestFilter);
            filter.ReferenceWavelength = psetChrom.ReferenceWavelength;
            filter.ScanRange = psetChrom.ScanRange;
            filter.ScanSegmentNumber = psetChrom.ScanSegmentNumber;
            filter.SignalWavelength = psetChrom.SignalWavelength;
            filter.UseReference = psetChrom.UseReference;
            filter.YValueInCounts = psetChrom.YValueInCounts;
            return filter;
        }

        public static IBDASpecFilter ConvertPSetSpectrumNoClone(IPSetExtractSpectrum psetSpectrum)
        {
            if (psetSpectrum == null)
                return null;
            BDASpecFilter filter = new BDASpecFilter();
            filter.AverageSpectrum = psetSpectrum.AverageSpectrum;
            filter.CollisionEnergy = psetSpectrum.CollisionEnergy;
            filter.CompensationField = psetSpectrum.CompensationField;
            filter.DesiredMSStorageType = psetSpectrum.DesiredMSStorage;
            filter.DeviceName = psetSpectrum.UVDeviceName;
            filter.DispersionField = psetSpectrum.DispersionField;
            filter.ExtractByCycle = psetSpectrum.ExtractByCycle;
            filter.FragmentorVoltage = psetSpectrum.FragmentorVoltage;
            filter.IonizationMode = psetSpectrum.IonizationMode;
            filter.IonPolarityFilter = psetSpectrum.IonPolarityFilter;
            filter.MassRange = psetSpectrum.MassRange;
            filter.MassUnits = psetSpectrum.MassUnits;
            filter.MSLevelFilter = psetSpectrum.MSLevelFilter;
            filter.MSScanTypeFilter = psetSpectrum.MSScanTypeFilter;
            filter.MzOfInterestFilter = ConvertRangeCollectionToArrayNoClone(psetSpectrum.MzOfInterestFilter);
            filter.OrdinalNumber = psetSpectrum.OrdinalNumber;
            filter.ScanIds = psetSpectrum.ScanIds == null ? null : psetSpectrum.ScanIds.ToArray();
            filter.ScanMethodNumber = (int)psetSpectrum.ScanMethodNumber;
            RangeCollection scanRange = psetSpectrum.ScanRange;
            filter.ScanRange = (scanRange == null || scanRange.IsEmpty()) ? null : ConvertRangeCollectionToArrayNoClone(scanRange);
            filter.SpectrumType = psetSpectrum.SpectrumType;
            return filter;
        }

        /// <summary>The request that reads the spectrum again: its type, acquired time ranges and MS details.</summary>
        public static IPSetExtractSpectrum CreateSpectrumRequest(ISpectrum spectrum)
        {
            if (spectrum == null)
                throw new ArgumentNullException("spectrum");
            PSetExtractSpectrum request = new PSetExtractSpectrum();
            request.ScanIds = new List<int>();
            request.SpectrumType = spectrum is IMassSpectrum ? SpecType.Mass : SpecType.UV;
            ISpecDescription description = spectrum.Description;
            if (description != null && description.AcqTimeRanges != null)
                request.ScanRange = description.AcqTimeRanges.Clone();
            IMassSpecDescription msDescription = description as IMassSpecDescription;
            if (msDescription != null && msDescription.MSDetails != null)
            {
                IMSDetails details = msDescription.MSDetails;
                request.MSLevelFilter = details.MSStage == 2 ? MSLevel.MSMS : MSLevel.MS;
                request.MSScanTypeFilter = details.MSScanType;
                request.IonPolarityFilter = details.IonPolarity;
                request.IonizationMode = details.IonizationMode;
                if (details.MZOfInterest != null)
                    request.MzOfInterestFilter = details.MZOfInterest.Clone();
            }
            return request;
        }

        /// <summary>The reader's peak-spectrum filter for the parameters (MS background source), and the peak as the reader takes it.</summary>
        public static void ConvertAPSEParamtersNoClone(IPSetPeakSpectrumExtraction psetApse, ChromPeak peak,
            out IBDAPeakSpecFilter peakSpecFilter, out IBDAPeak bdaPeak)
        {
            peakSpecFilter = null;
            bdaPeak = peak == null ? null : peak.MakeLwPeak() as IBDAPeak;
            if (psetApse == null)
                return;
            BDAPeakSpecFilter filter = new BDAPeakSpecFilter();
            filter.PeakHeightThreshold = psetApse.PeakHeightThreshold;
            filter.TofSaturationMzRanges = ConvertRangeCollectionToArrayNoClone(psetApse.TofSaturationMzRanges);
            filter.TofSaturationThreshold = psetApse.TofSaturationThreshold;
            filter.UseApexScan = psetApse.UseApexScan;
            filter.UseTofSaturationFilter = psetApse.UseTofSaturationFilter;
            filter.UseTofSaturationMzRange = psetApse.UseTofSaturationMzRange;
            filter.AvoidReturningEmtpySpectrum = psetApse.NeverReturnEmptySpectrum;
            filter.BackgroundSource = psetApse.MsBackgroundSource;
            filter.BackgroundRtRange = psetApse.DesignatedMinMaxTimeRange;
            peakSpecFilter = filter;
        }
    }
}
