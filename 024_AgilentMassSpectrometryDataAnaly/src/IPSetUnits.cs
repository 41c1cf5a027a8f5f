namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The units chosen for each kind of value.
    /// </summary>
    public interface IPSetUnits : IParameterSet
    {
        /// <summary>Hides the base Clone to return this type.</summary>
        new IPSetUnits Clone();

        DataUnit GetUnits(DataValueType valueType);

        DataUnit ChromXValueUnitType { get; set; }

        DataUnit IonAbundanceUnitType { get; set; }
    }
}
