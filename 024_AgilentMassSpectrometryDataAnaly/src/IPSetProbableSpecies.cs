namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetProbableSpecies : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    // This interface is implemented by the ion bound
    // or adduct list component. In order to support
    // properties listeted here and two lists. One is
    // charge carriers, another is neutral losses
    ICoreList<ISpeciesDefinition> ChargeCarriers { get; set; }
    /// <summary>
    /// Charge carriers and neutral losses are kept as two separate species lists.
    /// </summary>
    ICoreList<ISpeciesDefinition> NeutralLosses { get; set; }    
    /// <summary>
    /// Gives the charge states to consider.
    /// </summary>
    IRange ChargeStateRange { get; set; }
    bool IncludeDimers { get; set; }
    bool IncludeTrimers { get; set; }

    /// <summary>
    /// Read only; it cannot be set here.
    /// </summary>
    IonPolarity IonPolarity { get; }
    /// <summary>
    /// Typed copy that hides ICloneable.Clone.
    /// </summary>
    new IPSetProbableSpecies Clone();
    new bool Equals(IPSetProbableSpecies other);
    }  // end IPSetProbableSpecies

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
