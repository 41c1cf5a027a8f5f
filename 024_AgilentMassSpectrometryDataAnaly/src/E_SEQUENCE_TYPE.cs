namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Define SequenceTYPE
    /// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum E_SEQUENCE_TYPE
	{
		/// <summary>
		/// E_SEQUENCE_TYPE_ITEM_PROTEIN		
		/// </summary>
		[DisplayTextResource("E_SEQUENCE_TYPE_ITEM_PROTEIN")]
		
		ITEM_PROTEIN,
		/// <summary>
		/// E_SEQUENCE_TYPE_ITEM_SYNTHETIC_PEPTIDE
		/// </summary>
		[DisplayTextResource("E_SEQUENCE_TYPE_ITEM_SYNTHETIC_PEPTIDE")]
		ITEM_SYNTHETIC_PEPTIDE,
		/// <summary>
		/// E_SEQUENCE_TYPE_ITEM_PROTEIN_DIGEST
		/// </summary>
		[DisplayTextResource("E_SEQUENCE_TYPE_ITEM_PROTEIN_DIGEST")]
		ITEM_PROTEIN_DIGEST,
		/// <summary>
		/// E_SEQUENCE_TYPE_ITEM_OLIGONUCLEOTIDE
		/// </summary>
		[DisplayTextResource("E_SEQUENCE_TYPE_ITEM_OLIGONUCLEOTIDE")]		
		ITEM_OLIGONUCLEOTIDE,
		/// <summary>
		/// E_SEQUENCE_TYPE_ITEM_DNA
		/// </summary>
		[DisplayTextResource("E_SEQUENCE_TYPE_ITEM_DNA")]		
		ITEM_DNA, 
		/// <summary>
		/// E_SEQUENCE_TYPE_ITEM_RNA
		/// </summary>
		[DisplayTextResource("E_SEQUENCE_TYPE_ITEM_RNA")]		
		ITEM_RNA,
		/// <summary>
		/// Members above number 0 to 5 implicitly. A member added after this one would take 0 and
		/// duplicate ITEM_PROTEIN, so new sequence types go above it. This one has no display text
		/// resource.
		/// </summary>
		ITEM_ANY = -1,
    }
}
