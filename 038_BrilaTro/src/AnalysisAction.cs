namespace BrilaTro
{
    /// <summary>
    /// Steps of the analysis run.
    /// </summary>
    public enum AnalysisAction
    {
        ExtractSignals,
        FindPeaks,
        ExtractSpectra,
        SearchLibrary
    }
}
