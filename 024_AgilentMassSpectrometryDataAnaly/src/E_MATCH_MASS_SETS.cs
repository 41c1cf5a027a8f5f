namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Define MatchMassSetType
    /// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum E_MATCH_MASS_SETS
	{
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_INTACT_PEPTIDE
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_INTACT_PEPTIDE")]
		ITEM_INTACT_PEPTIDE,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST
		/// </summary>				
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST")]
		ITEM_PROTEIN_DIGEST,
		/// <summary>
		/// Incomplete digest
		/// </summary>
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_INCOMPLETE_DIGEST")]
		ITEM_INCOMPLETE_DIGEST,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_DNA_POINT_MUTATION
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_DNA_POINT_MUTATION")]
		ITEM_DNA_POINT_MUTATION,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_MISSING_AMINO_ACID
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_MISSING_AMINO_ACID")]
		ITEM_MISSING_AMINO_ACID,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_EXTRA_AMINO_ACID
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_EXTRA_AMINO_ACID")]
		ITEM_EXTRA_AMINO_ACID,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_FMOC
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_FMOC")]
		ITEM_FMOC,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_TBOC
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_TBOC")]
		ITEM_TBOC,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_SAMPLE_ARTIFACTS
		/// </summary>				
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_SAMPLE_ARTIFACTS")]
		ITEM_SAMPLE_ARTIFACTS,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_NOT_MATCH
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_NOT_MATCH")]
		ITEM_NOT_MATCH,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_INTACT_PROTEIN
		/// </summary>				
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_INTACT_PROTEIN")]
		ITEM_INTACT_PROTEIN,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_PROTEIN_MODIFICATIONS
		/// </summary>				
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PROTEIN_MODIFICATIONS")]
		ITEM_PROTEIN_MODIFICATIONS,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_PROTEIN_TRUNCATIONS
		/// </summary>				
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PROTEIN_TRUNCATIONS")]
		ITEM_PROTEIN_TRUNCATIONS,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_IMMUNOGLOBULINGLYCOFORMS
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_IMMUNOGLOBULINGLYCOFORMS")]
		ITEM_IMMUNOGLOBULINGLYCOFORMS,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_MASS_MATCH
		/// </summary>				
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_MASS_MATCH")]
		ITEM_MASS_MATCH,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_TOO_MANY_PREDICTED_MODIFICATIONS
		/// </summary>				
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_TOO_MANY_PREDICTED_MODIFICATIONS")]
		ITEM_TOO_MANY_PREDICTED_MODIFICATIONS,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_INTACT_OLIGONUCLEOTIDE
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_INTACT_OLIGONUCLEOTIDE")]
		ITEM_INTACT_OLIGONUCLEOTIDE,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_OLIGONUCLEOTIDE_TRUNCATIONS
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_OLIGONUCLEOTIDE_TRUNCATIONS")]
		ITEM_OLIGONUCLEOTIDE_TRUNCATIONS,
		/// <summary>
		/// E_MATCH_MASS_SETS_ITEM_PREDICTED_MODIFICATIONS
		/// </summary>		
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PREDICTED_MODIFICATIONS")]
		ITEM_PREDICTED_MODIFICATIONS,
		/// <summary>
		/// Match Result Highlight
		/// </summary>
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_No_ENZYME_DIGESTION")]
		ITEM_NO_ENZYME_DIGESTION,
		/// <summary>Different type of protein digestion than in the library. Likely to be artifacts from incomplete reduction.</summary>
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST_NON_REDUCING")]
		ITEM_PROTEIN_DIGEST_NON_REDUCING,
		/// <summary>Non-reducing digest of proteins with unpaired cystein.</summary>
		[DisplayTextResource("E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST_NON_REDUCING_UNPAIRED_CYSTEINS")]
		ITEM_PROTEIN_DIGEST_NON_REDUCING_UNPAIRED_CYSTEINS,
	}
}
