namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The units chosen for each kind of value.
    /// </summary>
    public interface IPSetUnits : IParameterSet
    {
        DataUnit GetUnits(DataValueType valueType);

        DataUnit ChromXValueUnitType { get; set; }

        DataUnit IonAbundanceUnitType { get; set; }
    }
}
