/*
 * Declares export options that choose an MS level, a storage mode and whether to compute
 * deisotoping, with a typed Clone and Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetMzDataExportOptions : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    MSLevel MSLevelType { get; set; }
    MSStorageMode MSStorageModeToUse { get; set; }
    bool ComputeDeisotope { get; set; }
    new IPSetMzDataExportOptions Clone();
    new bool Equals(IPSetMzDataExportOptions other);
    }  // end IPSetMzDataExportOptions

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
