namespace BrilaTro
{
    /// <summary>
    /// Which scans form a peak spectrum: apex, or upper 25 percent average.
    /// </summary>
    public enum PeakSpectrum
    {
        Apex,
        AverageUpper25Pct,
        // The other spellings the callers use; equal names share one value.
        FullPeakExtraction = Apex, PeakTop = Apex, HalfHalfPeakExtraction = AverageUpper25Pct
    }
}
