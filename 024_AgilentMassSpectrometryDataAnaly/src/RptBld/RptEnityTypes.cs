/*
 * Declares the report-builder contracts: interfaces that extend IRptEntity with the properties of
 * each kind of report entity, and enums that classify entities, chromatogram and spectrum
 * subtypes, and report types. The file holds only declarations, so it has no control flow or
 * shared state, and implementing classes supply every value. Spectrum, peak and sequence
 * interfaces refer to one another through CompoundEntity, PeakList, SourceEntity and CpdEntity, so
 * entities can link into a graph.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.RptBld;
using Agilent.CyvaVik.SharedServices.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
    public interface IRptEntitySample : IRptEntity
    {
        string CurrentAppMethodName { get; set; }
        string GlycanTag { get; set; }
    }

    /// <summary>
    /// Most peak values are Nullable, so an implementation can report a missing center, height or
    /// number as null instead of a sentinel such as zero. PeakID alone is a plain int and always
    /// carries a value.
    /// </summary>
    public interface IRptEntityPeak : IRptEntity
    {
        Nullable<int> SourceEntityID { get; }
        IRptEntity SourceEntity { get; set; }
        Nullable<double> CenterX { get; }
        Nullable<double> Height { get; }
        IPeak Peak { get; set; }
        int PeakID { get; }
        Nullable<int> PeakNumber { get; set; }
        Nullable<bool> Special { get; set; }
    }

    public interface IRptEntityLibSpec : IRptEntitySpec, IRptEntity
    {
        Nullable<int> LibID { get; set; }
        ISpectrum TgtSpectrum { get; set; }
        ISpectrum LibrarySpectrum { get; set; }
    }

    /// <summary>
    /// Adds the ion species evidence and the isotope match details for a peak inside a spectrum.
    /// Listing IRptEntity again adds nothing, since IRptEntityPeak already brings it in.
    /// </summary>
    public interface IRptEntitySpecPeak : IRptEntityPeak, IRptEntity
    {
        IRptEntityEvidenceIonSpecies EvidenceIonSpecies { get; set; }
        ICombineIsotope IsotopeDistributionMatchDetails { get; set; }
    }

    public interface IRptEntityLibID : IRptEntity
    {
        Nullable<int> CombinedID { get; set; }
        Nullable<int> SpecID { get; set; }
        Nullable<bool> IsFragMsMatch { get; set; }
        Nullable<double> CollisionEnergy { get; set; }
        Nullable<double> PrecursorMZ { get; set; }
        Nullable<double> MatchScore { get; set; }
        Nullable<double> ForwardScore { get; set; }
        Nullable<double> ReverseScore { get; set; }
        Nullable<int> NumSpecPeaks { get; set; }
        string LibraryPath { get; set; }
        string Notes { get; set; }
        string IonSpecies { get; set; }
        string HitFlags { get; set; }
        string Name { get; set; }
    }

    public interface IRptEntityNoiseRegion : IRptEntity
    {
        Nullable<int> ChromID { get; set; }
        Nullable<double> Start { get; set; }
        Nullable<double> End { get; set; }
    }

    /// <summary>
    /// PeakList is typed as IRptEntity[] rather than a peak interface, so callers need a cast to
    /// reach peak members.
    /// </summary>
    public interface IRptEntitySpec : IRptEntity
    {
        IRptEntityCpd CompoundEntity { get; set; }
        Nullable<int> CompoundID { get; }
        Nullable<int> SourceChromID { get; set; }
        Nullable<int> SourceChromPeakID { get; set; }
        Nullable<int> SourceChromPeakNumber { get; set; }
        string SourceChromShortTitle { get; set; }
        string Structure { get; set; }
        Nullable<double> FragmentationEnergy { get; set; }
        bool HasMatchForBestId { get; set; }
        bool IsCleanMz { get; }
        bool IsLibMz { get; }
        bool IsMass { get; }
        bool IsMz { get; }
        bool IsFragMz { get; }
        bool IsRawMz { get; }
        bool IsUv { get; }
        Nullable<double> MsMsMzOfInterest { get; set; }
        IRptEntity[] PeakList { get; set; }
        RptEntityTypeSpec SubType { get; set; }
        IFXData Spectrum { get; }
    }

    /// <summary>
    /// Each member is a distinct single bit, so values can be OR-ed to describe a set of entity
    /// kinds. For example, Spectrum | SpecPeak gives 0x30000, and Unassigned (zero) means no kind.
    /// </summary>
    [Flags]
    public enum RptEntityType
    {
        Unassigned = 0x0,
        Chromatogram = 0x1,
        ChromPeak = 0x2,
        Coelution = 0x4,
        Compound = 0x8,
        CombinedID = 0x10,
        EvidenceIonSpecies = 0x20,
        Histogram = 0x40,
        IonID = 0x80,
        IonSpeciesID = 0x100,
        LibID = 0x200,
        LibSpec = 0x400,
        NoiseRegion = 0x800,
        Sample = 0x1000,
        Sequence = 0x2000,
        SequenceMatch = 0x4000,
        SequenceTarget = 0x8000,
        Spectrum = 0x10000,
        SpecPeak = 0x20000,
        TimeSegment = 0x40000,
    }

    /// <summary>
    /// This enum is not marked Flags and its values run 0 to 8, so a value names exactly one
    /// chromatogram kind. OR-ing would collide: UVChromatogram | MsChromatogram gives 3, which is
    /// MsFragmentChromatogram.
    /// </summary>
    public enum RptEntityTypeChrom
    {
        Unspecified = 0x0,
        UVChromatogram = 0x1,
        MsChromatogram = 0x2,
        MsFragmentChromatogram = 0x3,
        MsMsChromatogram = 0x4,
        CleanMsChromatogram = 0x5,
        CleanMsMsChromatogram = 0x6,
        Signal = 0x7,
        InstrumentCurve = 0x8
    }

    /// <summary>
    /// Concrete subtypes are single bits from 0x1 to 0x100, and the Any members are masks over
    /// them. Test membership with (SubType &amp; mask) != 0, not with equality.
    /// </summary>
    [Flags]
    public enum RptEntityTypeSpec
    {
        Unspecified = 0x0,
        UVSpectrum = 0x1,
        MsMsSpectrum = 0x2,
        CleanMsSpectrum = 0x4,
        MsSpectrum = 0x8,
        CleanDeconvolutedMassSpectrum = 0x0010,
        DeconvolutedMassSpectrum = 0x0020,
        CleanMsFragmentSpectrum = 0x0040,
        MsFragmentSpectrum = 0x0080,
        LibraryMsSpectrum = 0x0100,
        /// <summary>
        /// Worked value: 0x4 | 0x10 | 0x40 = 0x54. UVSpectrum and LibraryMsSpectrum belong to no
        /// Any mask.
        /// </summary>
        AnyCleanSpectrum = CleanMsSpectrum | CleanDeconvolutedMassSpectrum | CleanMsFragmentSpectrum,
        AnyMsSpectrum = CleanMsSpectrum | MsSpectrum,
        AnyFragmentSpectrum = CleanMsFragmentSpectrum | MsFragmentSpectrum,
        AnyDeconvolutedSpectrum = CleanDeconvolutedMassSpectrum | DeconvolutedMassSpectrum,
        /// <summary>
        /// Worked value: 0x2 | 0x4 | 0x8 = 0xE, so it also matches clean MS spectra.
        /// </summary>
        AnyMsOrMsMsSpectrum = MsMsSpectrum | CleanMsSpectrum | MsSpectrum,
    }

    /// <summary>
    /// Every member has an explicit number, so adding or reordering members leaves existing values
    /// unchanged.
    /// </summary>
    public enum RptBldReportType
    {
        Unassigned = 0,
        Custom = 1,
        CompoundDiscovery = 2,
        TargetScreening = 3,
        SamplePurity = 4,
        IntactProtein = 5,
        ProteinDigest = 6,
        ReleasedGlycan = 7,
        TargetPlusImpurities = 8,
        SequenceConfirmation = 9,
        PlotWindow = 10,
        /// <summary>
        /// 9999 sits well apart from the sequential 0 to 10 range.
        /// </summary>
        CsvRptEntityDump = 9999,
    }

    public interface IRptEntitySequence : IRptEntity
    {
        string SequenceName { get; set; }
        bool IsNullSequence { get; set; }
        bool IsMassTarget { get; set; }
        Nullable<double> TgtMass { get; set; }
    }

    public interface IRptEntitySequenceMatch : IRptEntity
    {
        IRptEntityCpd CpdEntity { get; }
        Nullable<int> CpdEntityID { get; }
        Nullable<int> SeqTargetEntityID { get; set; }
    }

    public interface IRptEntitySequenceTarget : IRptEntity
    {
        Nullable<int> SequenceEntityId { get; set; }
        bool HasMatches { get; set; }
        bool IsNullTarget { get; set; }
    }

}
