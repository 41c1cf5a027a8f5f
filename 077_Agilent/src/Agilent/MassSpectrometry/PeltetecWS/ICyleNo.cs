/*
 * Contract for an opened acquisition data file. It exposes sample and tray metadata, instrument
 * and method names, the acquisition start time in UTC, and flags for the data storage mode. It
 * also gives counts of spectra and time segments, the time segments themselves, and single spectra
 * by one-based index. It extends IPeltetecFile for section lookup and IDisposable, adds Close, and
 * marshals every boolean getter as a one-byte value.
 */
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.PeltetecWS
{
    public interface ICyleNo : System.IDisposable, IPeltetecFile
    {
        void Close();
        bool DataStorageModeIsProfile { [return : MarshalAs(UnmanagedType.U1)] get; }
        bool DataStorageModeIsCentroid { [return : MarshalAs(UnmanagedType.U1)] get; }
        bool HasTurboDDSSegments { [return : MarshalAs(UnmanagedType.U1)] get; }
        string ExpectedBarcode { get; }
        string DataName { get; }
        string Operator { get; }
        string SampleID { get; }
        PeltetecSampleType SampleType { get; }
        string InstrumentName { get; }
        string CalibrationLevelOneBased { get; }
        string SampleNotes { get; }
        string AcquisitionMethodName { get; }
        string DataHandlingMethodName { get; }
        string InstrumentType { get; }
        System.DateTime AcquisitionStartTimeInUTC { get; }

        int NumberOfSpectra {get;}
        int NumberOfTimeSegments { get; }

        int FirstScanNumber { get; }
        int FileVersion { get; }
        int MethodVersion { get; }
        int IonizationMode { get; }
        string Rack { get; }
        string VialNumber { get; }
        string VialName { get; }
        string TrayName { get; }
        double InjectionVolumeInMicroLiter { get; }
        int NumberOfInjections { get; }
        double DilutionFactor { get; }

        IPeltetecTimeSegment[] GetTimeSegments();
        IPeltetecSpectrum GetSpectrumByIndex1Based(int spectrumIndexOneBased);
        
        /// <summary>
        /// Same signature as IPeltetecFile.GetSectionNames, so one public method in an implementing
        /// class satisfies both declarations.
        /// </summary>
        string[] GetSectionNames();
    }
}
