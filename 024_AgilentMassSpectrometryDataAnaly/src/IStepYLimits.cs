namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IStepYLimits.
    /// </summary>
    public interface IStepYLimits : IFXLimits, IXYLimits
    {
        /// <summary>
        /// Hold the minimum value of the input steps.
        /// </summary>
        int StepMin { get; set; }

        /// <summary>
        /// Hold the maximum value of the input steps.
        /// </summary>
        int StepMax { get; set; }
    }
}
