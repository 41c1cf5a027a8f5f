/*
 * Declares the integer-backed option sets used for integrator settings and timed events: event
 * kinds, peak width and peak top methods, shoulder handling, baseline correction and tangent skim
 * shape. Each enum defaults to its 0 member, so an unset field means HighestDataPoint,
 * DebugNoCorrection, Straight, WidthCalc.None or ShouldersModeType.No.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    /// <summary>
    /// Paired events share an absolute value with opposite signs, such as Shoulders 11 and
    /// NoShoulders -11, but the sign does not mean on or off: AutoSolvent is -4 and StartIntegrate
    /// is -6. ResetNow and codes 10, 12, 13, 15 and 22 have no partner.
    /// </summary>
    public enum TimedEventType : int
    {
        ResetNow = 0,
        ResetNextValley = 1,
        NoResetNextValley = -1,
        ResetAllValleys = 2,
        NoResetAllValleys = -2,
        TangentSkimNextPeak = 3,
        NoTangentSkimNextPeak = -3,
        AutoSolvent = -4,
        NoAutoSolvent = 4,
        HoldBaseline = 5,
        NoHoldBaseline = -5,
        StartIntegrate = -6,
        StopIntegrate = 6,
        StartAreaSum = 7,
        StopAreaSum = -7,
        SetBaseline = 8,
        ForceBaselineTrace = -8,
        NegativePeaks = 9,
        NoNegativePeaks = -9,
        BackwardBaseline = 10,
        Shoulders = 11,
        NoShoulders = -11,
        SetThreshold = 12,
        SetAreaReject = 13,
        SetPeakWidth = 14,
        AutoTrackWidth = -14,
        SetBaselineSlopeBias = 15,
        FrontShoulder = 16,
        NoFrontShoulder = -16,
        DropLines = 17,
        NoDropLines = -17,
        ClampSignal = 18,
        UnClampSignal = -18,
        MaxBaseline = 19,
        NoMaxBaseline = -19,
        ExponentialTailTangentSkim = 20,
        NoExponentialTailTangentSkim = -20,
        HairTrigger = 21,
        NoHairTrigger = -21,
        SplitPeak = 22,
        Unassigned = 23,
        NoUnassigned = -23,
        SetUserBaseline = 24,
        ReleaseUserBaseline = -24,
        StartUserPeak = 25,
        EndUserPeak = -25,
        SetUserBaselineSignal = 26,
        ReleaseUserBaselineSignal = -26,
        StartUserPeakSignal = 27,
        EndUserPeakSignal = -27,
    }
    public enum WidthCalc
   {
      None = 0,
      AreaOverHeight = 1,
      WidthHalfHeight = 2,
      BaseWidth = 3,
      Composite = 4
   };
    public enum PeakTopCalculation
   {
      HighestDataPoint = 0,
      Parabolic = 1,
      FirstMoment = 2,
      Gaussian = 3
   };
    public enum ShouldersModeType
    {
        No = 0,
        Yes = 1,
        TreatAllShoulders = 2
    }
    public enum BaselineCorrection
    {
        DebugNoCorrection = 0,
        /// <summary>
        /// The members after DebugNoCorrection are numbered implicitly: Classical is 1,
        /// ClassicalNoPenetrations is 2 and Advanced is 3.
        /// </summary>
        Classical,
        ClassicalNoPenetrations,
        Advanced
    }
    public enum TangentSkimModel
    {
        Straight = 0,
        Exponential,
        AlgorithmChoice,
        ExponentialDecayCurveFitting
    }
}
