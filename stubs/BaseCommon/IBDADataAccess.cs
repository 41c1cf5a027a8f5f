// Stands in for the BaseDataAccess raw-data reader type IBDADataAccess (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDADataAccess
    {
        string DataFileName { get; }
        IBDAFileInformation FileInformation { get; }
        IBDAChromData[] GetChromatogram(IBDAChromFilter chromFilter, IRange[] excludeMassRanges);
        IRange[] GetTimeSegmentRanges();
        IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter);
        IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IBDAPeakSpecFilter peakSpecFilter);
        IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IRange startTimeRange, IRange endTimeRange);
        IBDASpecData ReadSpectrum(int rowIndex, bool massUnits, DesiredMSStorageType desiredStorageMode);
        /// <summary>The spectrum of scan row rowIndex in the storage mode the file holds.</summary>
        IBDASpecData ReadSpectrum(int rowIndex, bool massUnits);
        IBDAChromData[] GetChromatogram(IBDAChromFilter chromFilter);
        IBdaMsScanRecordCollection GetScanRecordsInfo(MSScanType scanType);
        IMSScanRecord GetScanRecord(int rowIndex);
        void SaveUserCalibration(Agilent.MassSpectrometry.ITofCal calibration, IBDASpecFilter[] specFilters);
        void SaveUserCalibration(Agilent.MassSpectrometry.ITofCal calibration, IonPolarity ionPolarity);
    }
}
