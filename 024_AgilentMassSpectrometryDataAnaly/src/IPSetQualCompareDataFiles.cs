namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// Classes implementing this interface represent Preference Sets
    /// </summary>
    public interface
    IPSetQualCompareDataFiles : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
      /// <summary>
      /// One reference file compared against a list of sample files.
      /// </summary>
      string ReferenceFile { get; set; }
      ICoreList<string> SampleFiles { get; set; }
      ICoreList<string> OpenedFiles { get; set; }
      
      /// <summary>
      /// Typed copy that hides ICloneable.Clone.
      /// </summary>
      new IPSetQualCompareDataFiles Clone();
      new bool Equals(IPSetQualCompareDataFiles other);
    }  // end IPSetQualCompareDataFiles

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
