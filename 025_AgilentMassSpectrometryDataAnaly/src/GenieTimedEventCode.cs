using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region PSetTimedEvent Enum

    /// <summary>
    /// enum WhatIsEvent
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum GenieTimedEventCode
    {
        /// <summary>"Manually set peak slope", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECSP")]
        MECSP = 1,

        /// <summary>"Front-man only", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECFRONT")]
        MECFRONT = 2,

        /// <summary>Arm Reintegration, Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECARM")]
        MECARM = 3,

        /// <summary>"Change peak width (5 sec)", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECWIDTH")]
        MECWIDTH = 4,

        /// <summary>"Prevent peak from being integrated until after next peak.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECREJECT")]
        MECREJECT = 5,

        /// <summary>"Change threshold for peak", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECTHRESHOLD")]
        MECTHRESHOLD = 6,

        /// <summary>"Enable/disable shoulder detection", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECSHOULDERS")]
        MECSHOULDERS = 7,

        /// <summary>"Backwards, Non-Functional", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECBACKWARD")]
        MECBACKWARD = 8,

        /// <summary>"Allow negative peaks.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECNEGATIVE")]
        MECNEGATIVE = 9,

        /// <summary>"Number of 0.1 second slices to use for area smoothing.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECSLICES")]
        MECSLICES = 10,

        /// <summary>"Average area to use for negative peak rejection.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECAREAS")]
        MECAREAS = 11,

        /// <summary>"No more manual events for current file", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECEND")]
        MECEND = 12,

        /// <summary>Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECHOLD")]
        MECHOLD = 13,

        /// <summary>"Manual disable of integration.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECDISABLE")]
        MECDISABLE = 14,

        /// <summary>"Force perpendicular peak split.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECTANGENT")]
        MECTANGENT = 15,

        /// <summary>"Force valley-valley baseline", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECALLVALLEYS")]
        MECALLVALLEYS = 16,

        /// <summary>"New baseline point", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_MECBASELINE")]
        MECBASELINE = 17,

        /// <summary>"Process immediate action now", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECIMMEDIATE")]
        ECIMMEDIATE = 18,

        /// <summary>"New baseline point", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECBASELINE")]
        ECBASELINE = 19,

        /// <summary>"Force valley-valley baseline", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECALLVALLEYS")]
        ECALLVALLEYS = 20,

        /// <summary>"Force perpendicular peak split.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECTANGENT")]
        ECTANGENT = 21,

        /// <summary>"Manual disable of integration.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECDISABLE")]
        ECDISABLE = 22,

        /// <summary>Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECHOLD")]
        ECHOLD = 23,

        /// <summary>"No more manual events for current file", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECEND")]
        ECEND = 24,

        /// <summary>"Average area to use for negative peak rejection.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECAREAS")]
        ECAREAS = 25,

        /// <summary>"Number of 0.1 second slices to use for area smoothing.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECSLICES")]
        ECSLICES = 26,

        /// <summary>"Allow negative peaks.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECNEGATIVE")]
        ECNEGATIVE = 27,

        /// <summary>"Backwards, Non-Functional", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECBACKWARD")]
        ECBACKWARD = 28,

        /// <summary>"Enable/disable shoulder detection", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECSHOULDERS")]
        ECSHOULDERS = 29,

        /// <summary>"Change threshold for peak", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECTHRESHOLD")]
        ECTHRESHOLD = 30,

        /// <summary>"Prevent peak from being integrated until after next peak.", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECREJECT")]
        ECREJECT = 31,

        /// <summary>"Change peak width (5 sec)", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECWIDTH")]
        ECWIDTH = 32,

        /// <summary>"Arm Reintegration", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECARM")]
        ECARM = 33,

        /// <summary>"Front-mand", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECFRONT")]
        ECFRONT = 34,

        /// <summary>"Manual SP", Retained for backwards-compatibiltiy, not used.</summary>
        [DisplayTextResource("TimedEventCode_ECSP")]
        ECSP = 35
    }
    #endregion
}
