/*
 * Declares two read-only COM-visible interfaces, one for a single spectrum and one for a time
 * segment of scans, so COM clients can read their values. Both are dual, so callers can bind early
 * through the vtable or late through IDispatch using the fixed DispId on each member.
 */
using System;
using System.Runtime.InteropServices;

#region COMVisible ClassInterfaces
namespace Agilent.MassSpectrometry.PeltetecWS
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPeltetecSpectrum
    {                
        /// <summary>
        /// DispIds are part of the late-bound contract, so changing or reusing one breaks clients
        /// that call members by number.
        /// </summary>
        [DispId(1000)]
        Double RetentionTimeInMinutes { get; }

        [DispId(1001)]
        Double BasePeakMZ { get; }

        [DispId(1002)]
        Double BasePeakIntensity { get; }

        [DispId(1003)]
        Double TIC { get; }              

        [DispId(1004)]
        Int32 ScanNumber { get; }

        [DispId(1005)]
        Int32 CycleNumber { get; }

        [DispId(1007)]
        Int32 SegmentIndexOneBased { get; }

        [DispId(1008)]
        Double MinMass { get; }

        [DispId(1009)]
        Double MaxMass { get; }

        /// <summary>
        /// Enum-typed values cross COM as their integer values, so the translator alias names in
        /// PeltetecScanType yield the same numbers as their primary names.
        /// </summary>
        [DispId(1010)]
        PeltetecScanType ScanType { get; }

        [DispId(1011)]
        PeltetecIonizationMode IonizationMode { get; }

        [DispId(1012)]
        PeltetecPolarity Polarity { get; }

        [DispId(1013)]
        Double[] GetMasses();

        [DispId(1014)]
        Double[] GetIntensities();

        [DispId(1015)]
        Double MassOfInterest { get; }

        [DispId(1016)]
        Double MeasuredMassRangeMin { get; }

        [DispId(1017)]
        Double MeasuredMassRangeMax { get; }

        [DispId(1018)]
        Int32 ChargeState { get; }

        [DispId(1019)]
        Double FragmentorVoltage { get; }

        [DispId(1020)]
        Double CollisionEnergy { get; }

        [DispId(1021)]
        Double MassThreshold { get; }

        [DispId(1022)]
        Double NumberOfDataPointsPerDalton { get; }

        /// <summary>
        /// MarshalAs U1 returns the flag as a single byte rather than in the default COM boolean
        /// form.
        /// </summary>
        [DispId(1023)]
        Boolean HasIonTime { [return: MarshalAs(UnmanagedType.U1)] get; }

        [DispId(1024)]
        Int32 IonTimeInMicroSeconds { get; }

        [DispId(1025)]
        Double DDSTriggerPeak { get; }

        [DispId(1026)]
        UInt16 DDSMSLevel { get; }

        [DispId(1027)]
        UInt32 DDSParentScanNumber { get; }
    }

    /// <summary>
    /// Every member here is a getter, so COM clients can read segment data through this interface
    /// but cannot change it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPeltetecTimeSegment
    {       
        [DispId(1000)]
        Double StartTimeInMinutes { get; }

        [DispId(1001)]
        Double EndTimeInMinutes { get; }

        [DispId(1002)]
        Int32 FirstScanNumber { get; }

        [DispId(1003)]
        Int32 LastScanNumber { get; }

        [DispId(1004)]
        Int32 SegmentIndexOneBased { get; }

        [DispId(1005)]
        Int32 NumberOfScans { get; }

        [DispId(1006)]
        Int32 ScanNumberWithMaxTICInSegment { get; }

        [DispId(1007)]
        PeltetecScanType ScanTypeGroup { get; }

        /// <summary>
        /// This flag uses the same single-byte boolean marshaling as HasIonTime on the spectrum
        /// interface.
        /// </summary>
        [DispId(1008)]
        Boolean FixedCycleLength { [return: MarshalAs(UnmanagedType.U1)] get; }

        [DispId(1009)]
        Double MassThreshold { get; }

    }
    #endregion
}
