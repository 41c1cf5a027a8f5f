using System;
using System.Diagnostics.CodeAnalysis;

using Agilent.MassSpectrometry.DataAnalysis ;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// MS Data writer Wrapper interface for MsDataWriterWrapper and MsDataWriterArcherFormatWrapper classes
    /// </summary>
    internal interface IMsDataWriterWrapper : IBaseDataWriter, IDisposable
    {

        /// <summary>
        /// Create Mass Spec Data file following .D Structure and  Creates a Data provider instance and attaches it to the archer dataset.
        /// </summary>
        /// <param name="dataFileName">  Path and file name of the .D Structure File </param>
        /// <param name="schemaFile"> Schema file used for creating the structure file </param>
        void CreateArcherDataFile(string dataFileName, string schemaFile);

        /// <summary>
        /// Creates a MS data writer instance and opens a data file with the given path and name of the file.
        /// </summary>
        /// <param name="dataFileName">  Path and file name of the .D Structure File </param>
        /// <param name="schemaFile"> Schema file used for creating the structure file </param>
        void OpenDataFile(string dataFileName, string schemaFile);

        /// <summary>
        /// Closes the MS data writer instance
        /// </summary>
        void CloseDataFile();


        /// <summary>
        /// Begins schema writing and data writing.
        /// </summary>
        /// <param name="msdevices">Synchronize Variables Interface</param>
        /// <param name="scanheaderInfo">Limits of the data set and the captured data</param>
        /// <param name="bIRMInfoPresent">Boolean specifying if IRM Coefficients is present in the binary file</param>
        void BeginWritingData(Device msdevices, ScanHeader scanheaderInfo, Boolean bIRMInfoPresent);

        /// <summary>
        /// Writes the file and scan information in to the file.
        /// </summary>
        /// <param name="fileData">Array of BinaryFileInfo structure of size specifying the number of scans available</param>
        /// <param name="scanRecord">Array of Scan Details structure of size specifying the number of scans available</param>
        /// <param name="calibCoefficients">Array of RunTimeCalibCoeff of size specifying the number of scans available</param>
        void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecord, RunTimeCalibCoeff[] calibCoefficients);

        /// <summary>
        /// Writes delayed data to a MS .D structure
        /// </summary>
        /// <param name="spectraID">SpectrumID</param>
        /// <param name="runtimeIRMCoeff">RuntimeIRM Coefficients</param>
        void WriteDelayedRuntimeIRMCoefficients(int spectraID, DefaultCalibCoeff runtimeIRMCoeff);

        /// <summary>
        /// Adds a time segment to the timesegment.xml
        /// </summary>
        /// <param name="timesegment"> TimeSegment structure containing information about the segment</param>
        void AddTimeSegment(Timesegment timesegment);

        /// <summary>
        /// Updates a given segment ID with number of scans,end time and irm status
        /// </summary>
        /// <param name="timeSegmentID">Time segment ID</param>
        /// <param name="numberOfScans">Number of spectras in the time segment</param>
        /// <param name="endtime">End Time of the segment</param>
        /// <param name="irmStatus">IRM status of the time segment</param>
        void UpdateTimeSegment(int timeSegmentID, int numberOfScans, Double endtime, IRMStatus irmStatus);

        /// <summary>
        /// Ends time segmentation by adding details about EndTime,Number of Scans and IRM status IFF number of scans > 0; else this call is a no-op
        /// </summary>
        /// <param name="timeSegmentID">TimesegmentID</param>
        /// <param name="numberOfScans">Number of Scans</param>
        /// <param name="endtime">End Time of the time Segment</param>
        /// <param name="irmStatus">IRM status of the time Segment</param>
        void EndTimeSegment(int timeSegmentID, int numberOfScans, Double endtime, IRMStatus irmStatus);

        /// <summary>
        /// Writes the actual information to Contents XML and Periodic/Scan Actuals to Schema Files 
        /// </summary>
        /// <param name="actualDefintionsXmlFile">File containing the Actuals Details</param>
        /// <param name="lPeriodicActualIDs">Periodic Actual ID</param>
        /// <param name="lScanActualIDs">Scan Actual ID</param>
        void WriteActualDefinitions(string actualDefintionsXmlFile, out int[] lPeriodicActualIDs, out int[] lScanActualIDs);

        /// <summary>
        /// Writes Periodic Actuals to the file and disposes the doument handle
        /// </summary>
        /// <param name="actualsInfo">Scan Actuals of type ActualInfo</param>
        /// <param name="numberOfValuesToWrite">Number of Scans</param>
        void WritePeriodicActuals(ActualInfo[] actualsInfo, int numberOfValuesToWrite);
    }
}
