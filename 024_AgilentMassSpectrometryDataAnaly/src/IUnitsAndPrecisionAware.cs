namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// An object whose values carry units and precision, so that a units converter can bring all of them to the
    /// application's units at once (the data-access layer hands each extracted data object to the converter this way).
    /// </summary>
    public interface IUnitsAndPrecisionAware : IConvertibleValueContainer
    {
    }
}
