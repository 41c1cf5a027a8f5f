namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
    /// <summary>
    /// Panes of the unknown analysis quantitative method setup: Deconvolution, Identification, LibrarySearch, TargetMatch, Auxiliary and BlankSubtraction
    /// </summary>
    public enum MethodPane
    {
        /// <summary>
        /// Deconvolution
        /// </summary>
        Deconvolution = 0,
        /// <summary>
        /// Identification
        /// </summary>
        Identification,
        /// <summary>
        /// LibrarySearch
        /// </summary>
        LibrarySearch,
        /// <summary>
        /// TargetMatch
        /// </summary>
        TargetMatch,
        /// <summary>
        /// Auxiliary
        /// </summary>
        Auxiliary,
        /// <summary>
        /// BlankSubtraction
        /// </summary>
        BlankSubtraction
    }  

}
