namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A parameter whose value is a display precision.
    /// </summary>
    public interface IPrecisionParameter : IParameter
    {
        IPrecisionInfo Value { get; set; }
    }
}
