namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Amino acid definition.
    /// </summary>
    public interface IAminoAcid {
        /// <summary>
        /// Gets or sets the amino acid formula.
        /// </summary>
        string AminoAcidFormula { get; set; }

        /// <summary>
        /// Gets or sets the amino acid name.
        /// </summary>
        string AminoAcidName { get; set; }

        /// <summary>
        /// Gets or sets the single letter symbol.
        /// </summary>
        string AminoAcidSingleLetterSymbol { get; set; }

        /// <summary>
        /// Gets or sets the three letter symbol.
        /// </summary>
        string AminoAcidThreeLetterSymbol { get; set; }

        /// <summary>
        /// Gets or sets the item type of the amino acid.
        /// </summary>
        E_ITEMTYPE AminoAcidType { get; set; }
    }
}
