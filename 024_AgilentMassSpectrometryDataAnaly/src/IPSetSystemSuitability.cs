namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameters of the system-suitability calculation: the pharmacopoeia whose rules apply, the column void
    /// time and the column length.
    /// </summary>
    public interface IPSetSystemSuitability : IParameterSet
    {
        Pharmacopoeia PharmacopoeiaType { get; set; }

        double ColumnVoidTime { get; set; }

        double ColumnLength { get; set; }
    }
}
