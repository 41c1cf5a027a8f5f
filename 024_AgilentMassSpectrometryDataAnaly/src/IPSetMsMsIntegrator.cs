namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// Declares no settings of its own; only the typed Clone and Equals are added.
    /// </summary>
    public interface
    IPSetMsMsIntegrator : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    // Since we don't need
    // any specific member here, nothing is declared here
    new IPSetMsMsIntegrator Clone();
    /// <summary>
    /// Typed overload that hides the inherited Equals.
    /// </summary>
    new bool Equals(IPSetMsMsIntegrator other);
    }  // end IPSetMsMsIntegrator

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
