namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A result attached to a data object (peak list, noise, identification ...).
    /// </summary>
    public interface IResult
    {
    }
}
