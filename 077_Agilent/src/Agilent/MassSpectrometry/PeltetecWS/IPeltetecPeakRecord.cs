/*
 * One compound entry of a method. It carries the compound's name, ID and CAS number, its retention
 * time, which ISTD it uses, and its calibration curve fit with per-level amounts. It also gives
 * the one-based time segment, scan type and polarity, quantitation ions as mass ranges, qualifier
 * ions, precursor and reference spectrum. Its bool flags are marshaled as single bytes.
 */
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.PeltetecWS
{
    public interface IPeltetecPeakRecord
    {
        string CompoundName { get; }
        bool IsStandard { [return : MarshalAs(UnmanagedType.U1)] get; }
        double RetentionTimeInMinutes { get; }
        int IstdToUse { get; }
        short ID { get; }
        bool RelativeRetentionTimeReference { [return : MarshalAs(UnmanagedType.U1)] get; }
        bool IdentificationReferencePeak { [return : MarshalAs(UnmanagedType.U1)] get; }

        PeltetecCurveFitType CurveFitType { get; }
        PeltetecCurveFitOrigin CurveFitOrigin {get;}
        int TimeSegmentOneBased { get; }
        PeltetecScanType ScanType { get; }
        PeltetecPolarity Polarity { get; }
        IPeltetecQualifier[] Qualifiers { get; }
        IPeltetecMassRange[] QuanIons { get; }
        string CASNumber { get; }
        double[] CalibrationLevelAmounts { get; }
        double MassWidthMz { get; }
        string ResultsUnits { get; }
        double PrecursorIon { get; }
        IPeltetecReferenceSpectrum ReferenceSpectrum { get; }
    }
}
