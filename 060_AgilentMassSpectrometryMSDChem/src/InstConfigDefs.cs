using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Device Types
    /// </summary>
    public enum Inlet : short
    {
        /// <summary>
        /// Values follow declaration order starting at zero and are stored as short, so inserting a
        /// member shifts every later code.
        /// </summary>
        GasChromatograph,
        Thermospray,
        ParticleBeam,
        DirectInsertionProbe,
        None,
        Auxiliary,
    }

    /// <summary>
    /// Device Types
    /// </summary>
    public enum InjectionMode : int
    {
        /// <summary>
        /// int.MinValue marks an unset mode, kept apart from the real modes that start at zero.
        /// </summary>
        None = int.MinValue,
        NoOtherDeviceServesAsInjector = 0,
        AnotherDeviceServesAsInjector,
    }

    /// <summary>
    /// Device Types
    /// </summary>
    public enum InjectionSource : Int16
    {
        /// <summary>
        /// Int16.MinValue marks an unset source, kept apart from the real sources that start at
        /// zero.
        /// </summary>
        None = Int16.MinValue,
        AutomaticInjection = 0,
        ManualInjection,
        ValveOrImmediateStart, 
        External,
        Auxiliary, 
        /// <summary>
        /// Explicit values leave 5 unassigned, so codes after Auxiliary do not follow on by one.
        /// </summary>
        HeadspaceSampler = 6,
        MiniThermalDesorber = 7,
        Probe = 8,
    }

    /// <summary>
    /// Target of a full sequence download.
    /// </summary>
    public enum FullSequenceDownloadMode : int
    {
        /// <summary>
        /// Values are fixed explicitly, so the numbers stay stable if members are reordered.
        /// </summary>
        Sampler = 0,
        GasChromatograph = 1,
    }

    /// <summary>
    /// RunOperation for a Driver
    /// </summary>
    public enum RC_OPERATION
    {
        /// <summary>
        /// Stages are numbered in ascending order from zero, which is the null stage.
        /// </summary>
        RUNOP_NULL = 0,

        RUNOP_SAMPLEPREP = 1,

        // Run initial prerun command
        RUNOP_INITIALPRERUN = 2,

        RUNOP_PRERUN = 3,

        RUNOP_FINALPRERUN = 4,

        RUNOP_ARM = 5,

        RUNOP_POSTRUN = 6,
    }

    /// <summary>
    /// Inlet GC model identifier.
    /// </summary>
    public enum InletGCIdentifier : int
    {
        // GC_ID
        None = 3, NONE = None,
        /// <summary>
        /// The underscore prefix is needed because an identifier cannot begin with a digit; the
        /// numeric values are codes rather than model order.
        /// </summary>
        _6890 = 0, 
        _6850 = 4, 
        _7890 = 5, 
        _7820 = 6, 
        _7810 = 7,
        /// <summary>
        /// Value 8 is not assigned by any member.
        /// </summary>
        _9000_SYSTEM = 9,
        _8890 = 10,
        _8860 = 11,
    }
}
