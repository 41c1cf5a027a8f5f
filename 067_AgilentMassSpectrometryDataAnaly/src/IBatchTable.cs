/*
 * Column-change events that callers can subscribe to on a batch table without knowing its concrete
 * class.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>Batch table interface: the column change events that callers subscribe to.</summary>
    public interface IBatchTable
    {
        /// <summary>
        /// In BatchDataTable, subscribing stores the combined handler in a dictionary keyed by the
        /// column name.
        /// </summary>
        event System.Data.DataColumnChangeEventHandler LevelNameChanged;
        event System.Data.DataColumnChangeEventHandler MatrixSpikeDilutionChanged;
        event System.Data.DataColumnChangeEventHandler MatrixSpikeGroupChanged;
        event System.Data.DataColumnChangeEventHandler MatrixTypeChanged;
        event System.Data.DataColumnChangeEventHandler SampleInformationChanged;
        event System.Data.DataColumnChangeEventHandler SampleTypeChanged;
        event System.Data.DataColumnChangeEventHandler SurrogateDilutionChanged;
    }
}
