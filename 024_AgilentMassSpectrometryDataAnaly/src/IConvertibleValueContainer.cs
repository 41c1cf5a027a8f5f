namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This interface allows PropertySet* objects to convert the * part
    /// of the PropertySet to new units.
    /// </summary>
    public interface IConvertibleValueContainer
    {
        /// <summary>
        /// Returns whether the conversion succeeded.
        /// </summary>
        bool ConvertUnits(IPSetUnits units, IUnitsConverter converter);
        /// <summary>
        /// Reapplies display precision after a conversion, and returns whether it succeeded.
        /// </summary>
        bool UpdatePrecision();
    }
}
