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
        SearchLibrary,
        Lineup,
        // The other spellings the callers use (compared with >=, so the order above counts).
        OnlyTICandFID = ExtractSignals,
        TICandFIDpeakFind = FindPeaks,
        TICpeakFindAndSpectraExtraction = ExtractSpectra
    }
}
