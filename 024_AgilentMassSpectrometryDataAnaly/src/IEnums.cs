/*
 * Plain enumerations with no resource attributes. Values are implicit from 0, so each type's first
 * member (FindByMFE, Display, AddSequence, OneToOne, Acq) is its default.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	#region BatchExtAlgorithmType

	public enum BatchExtAlgorithmType
	{
		FindByMFE,
		FindByRecursion,
		FindByLMFERecursion,
		FindByFormula,
		FindByIsotope
	}


	#endregion

	#region BioAnnotationAction

	public enum BioAnnotationAction
	{
		Display,
		Clear
	}
	#endregion

	#region CDDUpdateAction, CompoundCompareMode

	public enum CDDUpdateAction
	{
		AddSequence,
		ResolveModProfileConflict
	}

	public enum CompoundCompareMode
	{
		OneToOne,
		OneToAny
	}
	#endregion

    #region Abbreviations

    public enum Abbreviations
    {
        Acq,
        Chrom,
        Cmd,
        Min,
        Max,
        MS,
        Spec,
    }
    #endregion
}
