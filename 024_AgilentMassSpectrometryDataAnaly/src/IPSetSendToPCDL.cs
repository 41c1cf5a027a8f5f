/*
 * Declares settings for sending compounds to the file named by CdbFilename. They choose which
 * peaks and m/z values to use, a base peak abundance filter, whether to send highlighted or all
 * identified compounds, and update options and conflict handling.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{

    public interface
    IPSetSendToPCDL : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable
    {
        bool FormulaAnnotationPeaks { get; set; }
        bool UseCalculatedMzIfPresent { get; set; }
        string CdbFilename { get; set; }
        SendToPCDLConflictResolution ConflictResolution { get; set; }
        
        bool UseBasePeakAbundanceFilter { get; set; }
        double MinimumBasePeakAbundance { get; set; }
        bool IsSendOnlyHighlightedCompounds { get; set; }
        bool IsSendAllIdentifiedCompounds { get; set; }
        
        SendToPCDLUpdateOptions SendToPCDLUpdateOptions { get; set; }
        /// <summary>
        /// Conflict handling is split into three properties of one enum type: ConflictResolution,
        /// RTConflictResolution and RIConflictResolution.
        /// </summary>
        SendToPCDLConflictResolution RTConflictResolution { get; set; }
        SendToPCDLConflictResolution RIConflictResolution { get; set; }

        new IPSetSendToPCDL Clone();
        new bool Equals(IPSetSendToPCDL other);
    }  // end IPSetSendToPCDL

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
