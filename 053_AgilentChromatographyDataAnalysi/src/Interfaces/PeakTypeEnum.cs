/*
 * Lists seventeen ways a peak can be classed, from Unknown through shoulders, skims, negative,
 * solvent and manual kinds; values run 0 to 16 in declared order.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces
{
    /// <summary>How a peak was separated from its neighbours and its baseline.</summary>
    public enum PeakTypeEnum
    {
        Unknown,
        NormalPeak,
        AreaSum,
        RearSholderDropLine,
        RearShoulderTangent,
        FrontShoulderDropLine,
        FrontShoulderTangent,
        TangentSkimNormal,
        TangentSkimExpo,
        TangentSkimNewExpo,
        Negative,
        Solvent,
        ReCalcSolventPeak,
        Manual,
        ManualNegative,
        ManualTangentSkimNormal,
        ManualTangentSkimExpo
    }
}
